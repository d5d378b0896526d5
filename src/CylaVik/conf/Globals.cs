/*
 * Holds the application's shared static state and loads it from three sources: a basic INI file in
 * a profile folder, parameters fetched from a remote service (or from embedded JSON when that
 * fails), and per-user INI files built from those parameters. init must run first. It fixes the
 * folder path, reads the basic file to learn the environment, loads the parameters into _data_,
 * and then loads the fonts. Per-user files take their defaults from _data_, so they can only be
 * created after that. The update methods re-read the basic file, change one key, write it back and
 * only then change the matching field.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using IniParser.Model;
using Newtonsoft.Json.Linq;

namespace CylaVik.conf
{
    static class Globals
    {
        /**
         * Server
         */
        public static bool stateHttpServer = true;

        /**
         * Signing service
         */
        public static volatile bool serviciosActivosFirma = false;

        /**
         * Enviorment
         * */
        public static string enviorment;

        /**
         * App Version
         * */
        public static string version = "1.2.6.5.14";

        /**
         * Has otp
         * */
        public static string hasOTP = "1";

        /**
         * modo otp -> mensaje_be - app
         * */
        public static string modoOtp;

        /**
         * Finalmente si va a firmar con CSP o PKCS11
         * */
        public static string ProviderType = "CSP";

        /**
         * Path ruta archivo configuración
         * */
        public static string configNameFile = @"c:\CylaVik\conf\config.ini";

        /**
         * Path ruta archivo configuración base
         * */
        public static string configBasic = "configBasic";


        /**
         * Carpeta que contendra los archivos temporales
         * */
        public static string folderTemp = "CylaVik";

        /**
         * Path ruta del folder temporal
         * */
        public static string pathDirTemp = "";

        /**
         * Path ruta archivo configuración
         * */
        public static string pathConfigBasic;

        /// <summary>
        /// Filled by loadConfigBasic from App.user and changed by updateUserDefault; it is empty
        /// until one of them runs.
        /// </summary>
        public static string userDefault = "";

        /// <summary>
        /// Set only by guardarConfUsuario, after the per-user file has been written.
        /// </summary>
        public static string lastUser = "";

        /**
         * Variable global de configuracion
         * */
        public static JObject _data_ = new JObject();

        /**
         * Configuracion letras
         * */
        public static PrivateFontCollection pfc;

        //fonts
        public static Font font_12_regular;
        /// <summary>
        /// These font fields stay null until cargarFuentesTexto assigns them, and any not yet
        /// reached when it fails remain null.
        /// </summary>
        public static Font font_10_regular;
        public static Font font_9_regular;
        public static Font font_18_bold;
        public static Font font_12_bold;
        public static Font font_9_bold;
        public static Font font_8_bold;
        public static Font font_6_bold;
        public static Font font_14_bold;
        public static Font font_10_bold;
        public static Font font_8_regular;


        static public void init()
        {
            pathDirTemp = GetTemporaryDirectory();
            pathConfigBasic = pathDirTemp + "\\" + configBasic;

            // loadConfigBasic sets enviorment, which the parameter lookup below depends on.
            loadConfigBasic();

            /**
             * Cargar los parametros
             * */
           _data_ = buscarParametrosApp(enviorment);

            //cargar las fuentes de la configuracion
            cargarFuentesTexto();

        }

        /// <summary>
        /// Fetches the parameter JSON for env with a 5-second timeout and returns its data member.
        /// Any failure drops to the embedded parameters for the same env. This includes a
        /// statusCode other than "200", an error body that isn't valid JSON, a null reply from
        /// Ajax.send, or an exception that Ajax.send throws.
        /// </summary>
        public static JObject buscarParametrosApp(string env)
        {
            try
            {
                string url = "";
                // An env other than prod, qa or local leaves url empty. The request then fails
                // inside Ajax.send, which returns null, and parsing null throws, so control
                // reaches the local fallback.
                if (env == "prod")
                { //prod
                    url = "https://app01.signing-service.example/fydproxy/parametersProd";
                }
                else if (env == "qa")
                { //qa
                    url = "https://certstest.signing-service.example/fydproxy/parametersQa";
                }
                else if (env == "local")
                { //local
                    url = "http://127.0.0.1:3005/parametersLocal";
                }

                JObject response = JObject.Parse(WelleTro.Ajax.send(url, "", "GET", 5000));

                string statusCode = (string)response["statusCode"];
                string cod = (string)response["cod"];
                string msg = (string)response["msg"];

                // A missing or empty statusCode also fails the "200" test. The server's cod and
                // msg go into the message, which the catch below only traces.
                if (statusCode == null || statusCode == "" || statusCode != "200")
                    throw new Exception("Error en la respuesta del servidor. (statusCode) : " + statusCode + ". (cod) : " + cod + ". (msg) : " + msg);

                // Only the data member is kept; a reply that lacks it yields null here rather than
                // triggering the fallback.
                return (JObject)response["data"];

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Error(main.buscarParametrosApp):" + ex.Message);

                //si ocurre un error con la comunicaion al servidor, busca en los parametros locales que han sido guardados en la aplicacion
                return buscarParametrosLocal(env);
            }
        }

        /// <summary>
        /// Reads the embedded resource whose manifest name matches env and returns the whole parsed
        /// document, not a data member. Each embedded file must therefore be laid out like the
        /// remote data object.
        /// </summary>
        public static JObject buscarParametrosLocal(string env)
        {
            System.Diagnostics.Trace.WriteLine("Buscar PARAMETROS LOCAL");
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            string jsonResponse;
            string filename = "";
            if (env == "prod")
            { //prod
                filename = "CylaVik.conf.produccion.json";
            }
            else if (env == "qa")
            {
                filename = "CylaVik.conf.qa.json";
            }
            else if (env == "local")
            { //local
                filename = "CylaVik.conf.local.json";
            }

            // The reader uses Encoding.Default unless the resource begins with a byte order mark,
            // because detection is enabled.
            using (Stream stream = assembly.GetManifestResourceStream(filename))
            using (StreamReader reader = new StreamReader(stream, Encoding.Default, true))
                jsonResponse = reader.ReadToEnd();

            System.Diagnostics.Trace.WriteLine("response params");
            System.Diagnostics.Trace.WriteLine(jsonResponse);
            return JObject.Parse(jsonResponse);
        }

        /// <summary>
        /// Builds the default per-user INI from _data_, so it only works after init. _data_ must
        /// contain DLL, router.sign, router.decipher and trustChain objects, or the chained
        /// indexing throws.
        /// </summary>
        public static IniData getOriginalConfig()
        {
            IniData data = new IniData();

            data["User"]["name"] = "";
            data["Api"]["host"] = (string)_data_["DLL"]["host"];
            data["Api"]["url"] = (string)_data_["router"]["sign"]["path"];
            data["Api"]["urlDecipher"] = (string)_data_["router"]["decipher"]["path"];
            data["Api"]["port"] = (string)_data_["DLL"]["port"];
            data["Api"]["method"] = (string)_data_["DLL"]["method"];
            data["Api"]["ssl"] = (string)_data_["DLL"]["ssl"];
            data["Dummy"]["apiParamFileName"] = (string)_data_["DLL"]["fileName"];
            data["Dummy"]["apiParamMessage"] = (string)_data_["DLL"]["dummyMessage"];
            data["Dummy"]["apiParamLogicAlias"] = (string)_data_["DLL"]["logicAlias"];
            data["Debug"]["debugActive"] = "1";
            data["Env"]["production"] = "1";
            data["Env"]["proveedor"] = "CSP";
            // The production and QA certificate entries both receive the same trustChain sub and
            // root values.
            data["Env"]["certJsonPathProd_sub"] = (string)_data_["trustChain"]["sub"];
            data["Env"]["certJsonPathProd_root"] = (string)_data_["trustChain"]["root"];
            data["Env"]["certJsonPathQa_root"] = (string)_data_["trustChain"]["root"];
            data["Env"]["certJsonPathQa_sub"] = (string)_data_["trustChain"]["sub"];
            data["Env"]["extension"] = ".p7z";

            return data;
        }

        /// <summary>
        /// Reads the INI named after userName in the profile folder, first creating it from the
        /// defaults if absent. As a side effect it copies Env.proveedor into ProviderType. Errors
        /// are traced and rethrown.
        /// </summary>
        public static IniData loadConfig(string userName)
        {
            try
            {
                var parser = new FileIniDataParserWrapper();

                //Path config
                string pathConfig = pathDirTemp + "\\" + userName;
                System.Diagnostics.Trace.WriteLine("loadconfig path: " + pathConfig);

                if (!File.Exists(pathConfig))
                {

                    createFileConfig(userName);
                }

                var fileData = parser.ReadFile(pathConfig);

                ProviderType = fileData["Env"]["proveedor"];

                return fileData;
            } catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error cargando la configuracion basica: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Creates the basic file with defaults if absent, then reads it and refreshes enviorment,
        /// modoOtp and userDefault. The update methods call it to get the current contents before
        /// editing.
        /// </summary>
        public static IniData loadConfigBasic()
        {
            try
            {
                var parser = new FileIniDataParserWrapper();

                if (!File.Exists(pathConfigBasic))
                {
                    createFileConfigBasic();
                }

                var fileData = parser.ReadFile(pathConfigBasic);

                enviorment = fileData["App"]["entorno"];
                modoOtp = fileData["App"]["tipo_otp"];
                userDefault = fileData["App"]["user"];

                return fileData;
            } catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error cargando la configuracion basica: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Writes only entorno=prod and tipo_otp=app. A fresh install therefore targets production
        /// and has no App.user key until updateUserDefault adds one.
        /// </summary>
        public static void createFileConfigBasic()
        {
            try
            {
                IniData data = new IniData();
                var parser = new FileIniDataParserWrapper();

                data["App"]["entorno"] = "prod";
                data["App"]["tipo_otp"] = "app";

                var utf8WithoutBom = new UTF8Encoding(false);
                parser.WriteFile(pathConfigBasic, data, utf8WithoutBom);

            } catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error creando el archivo de configuracion basica: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Writes a new per-user INI from getOriginalConfig with User.name set to userName and
        /// returns true on success. On any failure it traces the full exception and returns false
        /// instead of throwing.
        /// </summary>
        public static bool createFileConfig(string userName)
        {
            string pathConfig = pathDirTemp + "\\" + userName;
            try
            {
                var parser = new FileIniDataParserWrapper();

                File.Create(pathConfig).Close();

                //Copiar el archivo original
                IniData data = getOriginalConfig();

                data["User"]["name"] = userName;

                var utf8WithoutBom = new UTF8Encoding(false);
                parser.WriteFile(pathConfig, data, utf8WithoutBom);
            
            }catch(Exception e){
            
            System.Diagnostics.Trace.WriteLine(e.ToString());
            // No half-made file stays behind: the next load makes it again.
            File.Delete(pathConfig);
            return false;
            }

            return true;
        }


        /// <summary>
        /// This is a fixed folder in the user profile, for example C:\Users\&lt;user&gt;\CylaVik,
        /// and it persists between runs.
        /// </summary>
        public static string GetTemporaryDirectory()
        {
            string tempDirectory = "";

            try
            {
                System.Diagnostics.Trace.WriteLine("GetTemporaryDirectory 1");

                tempDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

                tempDirectory = Path.Combine(tempDirectory, folderTemp);

                if (!Directory.Exists(tempDirectory))
                {
                    System.Diagnostics.Trace.WriteLine("GetTemporaryDirectory 3");

                    Directory.CreateDirectory(tempDirectory);
                }

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error cargando la ruta del directorio temporal: " + e.Message);
                // Any failure surfaces as this generic exception; the original cause is kept only
                // in the trace line above, not as an inner exception.
                throw new Exception("Error cargando la ruta del directorio temporal");
            }

            return tempDirectory;
        }

        /// <summary>
        /// Loads Muli-Regular.ttf from font\static under the application's base directory. Every
        /// font field, regular and bold, is built from that one family at its own size and style.
        /// </summary>
        public static void cargarFuentesTexto() {
            pfc = new PrivateFontCollection();

            try {
                pfc.AddFontFile(AppDomain.CurrentDomain.BaseDirectory + "font\\static\\Muli-Regular.ttf");
                font_12_regular = new Font(pfc.Families[0], 12f, FontStyle.Regular);
                font_10_regular = new Font(pfc.Families[0], 10f, FontStyle.Regular);
                font_9_regular = new Font(pfc.Families[0], 9f, FontStyle.Regular);
                font_8_regular = new Font(pfc.Families[0], 8f, FontStyle.Regular);
                font_18_bold = new Font(pfc.Families[0], 18f, FontStyle.Bold);
                font_14_bold = new Font(pfc.Families[0], 14f, FontStyle.Bold);
                font_12_bold = new Font(pfc.Families[0], 12f, FontStyle.Bold);
                font_10_bold = new Font(pfc.Families[0], 10f, FontStyle.Bold);
                font_9_bold = new Font(pfc.Families[0], 9f, FontStyle.Bold);
                font_8_bold = new Font(pfc.Families[0], 8f, FontStyle.Bold);
                font_6_bold = new Font(pfc.Families[0], 6f, FontStyle.Bold);
            }
            catch (Exception ex) {
                // On failure the fonts assigned so far keep their values and the rest are left
                // unchanged. The error is traced with the first command-line argument after the
                // executable, if there is one.
                string[] args = Environment.GetCommandLineArgs();
                System.Diagnostics.Trace.WriteLine("Envioe " + (args.Length > 1 ? args[1] : ""));
                System.Diagnostics.Trace.WriteLine("FormConfig_Load Error = " + ex.Message); 
            }
        }


        /// <summary>
        /// Reloads the basic file, which also resets the three fields from disk, then replaces
        /// tipo_otp and writes the file back. modoOtp changes only after the write succeeds, so the
        /// field and the file stay in step.
        /// </summary>
        public static void updateModoOtp(string modoOtpIn)
        {
            try
            {
                var parser = new FileIniDataParserWrapper();

                IniData data = loadConfigBasic();

                data["App"]["tipo_otp"] = modoOtpIn;

                var utf8WithoutBom = new UTF8Encoding(false);
                parser.WriteFile(pathConfigBasic, data, utf8WithoutBom);
                modoOtp = modoOtpIn;

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error actualizando configuracion basica otp: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Same read-edit-write sequence for App.entorno. The new value affects later parameter
        /// lookups, but _data_ is not reloaded here.
        /// </summary>
        public static void updateEnviorment(string env)
        {
            try
            {
                var parser = new FileIniDataParserWrapper();

                IniData data = loadConfigBasic();

                data["App"]["entorno"] = env;

                var utf8WithoutBom = new UTF8Encoding(false);
                parser.WriteFile(pathConfigBasic, data, utf8WithoutBom);
                enviorment = env;

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error actualizando configuracion basica enviorment: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Same read-edit-write sequence for App.user, with userDefault updated last.
        /// </summary>
        public static void updateUserDefault(string user)
        {
            try
            {
                var parser = new FileIniDataParserWrapper();

                IniData data = loadConfigBasic();

                data["App"]["user"] = user;

                var utf8WithoutBom = new UTF8Encoding(false);
                parser.WriteFile(pathConfigBasic, data, utf8WithoutBom);
                userDefault = user;

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error actualizando configuracion basica enviorment: " + e.Message);
                throw e;
            }
        }


        /// <summary>
        /// Loads the per-user file for usermaster, creating it if needed, which also refreshes
        /// ProviderType. It records lastuser under App.lastuser and writes the file back to the
        /// same path loadConfig read from. lastUser is set only after the write succeeds.
        /// </summary>
        public static void guardarConfUsuario(string usermaster, string lastuser)
        {
            try
            {
                var parser = new FileIniDataParserWrapper();

                IniData data = loadConfig(usermaster);

                data["App"]["lastuser"] = lastuser;

                //Path config
                string pathConfig = pathDirTemp + "\\" + usermaster;

                var utf8WithoutBom = new UTF8Encoding(false);
                parser.WriteFile(pathConfig, data, utf8WithoutBom);

                lastUser = lastuser;

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error actualizando configuracion last user: " + e.Message);
                throw e;
            }
        }
        
    }
}
