using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CylaVik.conf;
using Newtonsoft.Json.Linq;
using OtpNet;
using WelleTro;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaVik.Tests
{
    /// <summary>
    /// Drives FormConfig as a user does: clicks and text through the designer's wiring, waiting
    /// for the work that asyncfunction defers to timer2. The signing-service stand-in runs on
    /// 127.0.0.1:3005 with its state in CYLAVIK_STUB_STATE (cylavik.sh test starts it).
    /// </summary>
    static class Sesion
    {
        public static readonly string Estado = Environment.GetEnvironmentVariable("CYLAVIK_STUB_STATE");
        public static readonly string Carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "CylaVik");

        /// <summary>
        /// Clean start for each test: no active certificate, no per-user INI, the basic INI on the
        /// local environment and the parameters loaded again by Globals.init.
        /// </summary>
        public static void Reiniciar()
        {
            Globals.serviciosActivosFirma = false;
            Globals.stateHttpServer = false;
            if (Globals._data_["CSPProviderName"] != null)
                Certificate.removeCertificadoProvider();
            if (Directory.Exists(Carpeta))
                Directory.Delete(Carpeta, true);
            Directory.CreateDirectory(Carpeta);
            File.WriteAllText(Path.Combine(Carpeta, "configBasic"), "[App]\nentorno = local\ntipo_otp = app\n");
            Globals.init();
        }

        public static FormConfig Abrir()
        {
            FormConfig f = new FormConfig();
            f.Show();
            Application.DoEvents();
            // init shows "No se reconoce el ambiente" for the local environment; the user closes it.
            Clic(f, "label47");
            return f;
        }

        public static T Campo<T>(object o, string nombre)
        {
            return (T)o.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Clic(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Esperar(c.FindForm() ?? c);
        }

        public static void Clic(FormConfig f, string control)
        {
            Clic(Campo<Control>(f, control));
        }

        public static void Escribir(FormConfig f, string control, string texto)
        {
            Campo<Control>(f, control).Text = texto;
        }

        public static TabPage Pagina(FormConfig f)
        {
            return Campo<TabControl>(f, "tabControl1").SelectedTab;
        }

        public static void EnPagina(FormConfig f, string pagina)
        {
            Assert.Same(Campo<TabPage>(f, pagina), Pagina(f));
        }

        public static string Mensaje(FormConfig f)
        {
            return Campo<Label>(f, "label46").Text;
        }

        /// <summary>
        /// Pumps messages until the deferred action of asyncfunction (timer2) has run.
        /// </summary>
        public static void Esperar(Control c)
        {
            FormConfig f = c as FormConfig;
            DateTime limite = DateTime.Now.AddSeconds(60);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (f != null && Campo<System.Windows.Forms.Timer>(f, "timer2").Enabled && DateTime.Now < limite);
        }

        public static string Totp(string semilla)
        {
            return new Totp(Base32Encoding.ToBytes(semilla)).ComputeTotp();
        }

        public static string Ruta(string nombre)
        {
            return (string)Globals._data_["router"][nombre]["fullPath"];
        }

        /// <summary>
        /// Step 1 of sign-in: user and password, then "Ingresar".
        /// </summary>
        public static void Ingresar(FormConfig f, string usuario, string clave)
        {
            Escribir(f, "txtUserName", usuario);
            Escribir(f, "txtPassword", clave);
            Clic(f, "label13");
        }

        /// <summary>
        /// Sign-in to the end: QR "Continuar" when shown, the app's TOTP, "Validar".
        /// </summary>
        public static void Activar(FormConfig f, string usuario, string clave, string expira = "0")
        {
            Ingresar(f, usuario, clave);
            if (Pagina(f) == Campo<TabPage>(f, "tabPage5"))
                Clic(f, "label22");
            Escribir(f, "textBoxExpira", expira);
            Escribir(f, "textBoxPin", Totp(f.OTPCrearSemilla(usuario, clave)));
            Clic(f, "label16");
            Assert.True(Globals.serviciosActivosFirma, Mensaje(f));
        }

        /// <summary>
        /// The enrolment state the service keeps: "true" enrols, false resets it.
        /// </summary>
        public static void Inscribir(string usuario, string clave, bool inscrito)
        {
            if (inscrito)
                Certificate.loadCertificates(usuario, clave, Ruta("signCipher"), "POST", true);
            else
                ApiEmail.send(Ruta("resetOTPC"), usuario, "", "", "POST");
        }

        public static void Asociar(string padre, string padreClave, string hijo, string hijoClave)
        {
            try
            {
                Certificate.appendCert(Ruta("appendCertCipher"), "POST", padre, padreClave, hijo, hijoClave);
            }
            catch (Exception)
            {
                // already linked
            }
        }

        public static JArray Hijos(string padre, string clave)
        {
            return Certificate.childrenCert(Ruta("childrenCertCipher"), "POST", padre, clave);
        }

        /// <summary>
        /// Last mail the service wrote to its outbox for that user.
        /// </summary>
        public static JObject UltimoCorreo(string usuario)
        {
            return File.ReadAllLines(Path.Combine(Estado, "outbox.jsonl")).Select(JObject.Parse)
                .Last(l => (string)l["user"] == usuario);
        }
    }
}
