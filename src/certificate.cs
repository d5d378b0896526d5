/*
 * Signs a user into a remote signing service and manages, on the Windows side, the certificates
 * the service returns. loadCertificates posts the credentials, checks the reply's signature with
 * validarFirmaLogin and returns a status code plus the certificate list. addCertsConfig and
 * getCertsConfig keep that list in the INI file named in conf.Globals. crearCertificado links a
 * returned certificate to a key container in the configured CSP or KSP provider and places it in
 * CurrentUser\My; buscarCertificadoActivo, removeCertificadoProvider and verDetalleCertificado
 * find such certificates again by reading that link back through GetCertificateContextProperty.
 * The remaining methods post pin changes and certificate associations to the server and turn its
 * error codes into exceptions with Spanish messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Security;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using System.Linq;
using System.Security.Cryptography;
using IniParser;
using IniParser.Model;
using Microsoft.Win32;
using conf = CylaVik.conf;

namespace WelleTro
{
    /// <summary>
    /// Holds only static members, so it keeps no state between calls apart from the certificate
    /// stores and the INI file it reads and writes.
    /// </summary>
    class Certificate
    {
        /// <summary>
        /// Native CryptoAPI call that lists installed cryptographic providers one index at a time,
        /// filling the name buffer and reporting its byte size through pcbProvName.
        /// </summary>
        [DllImport("Advapi32.dll")]
        [STAThread]
        [return: MarshalAs(UnmanagedType.Bool)]
        static internal extern bool CryptEnumProviders(
            int dwIndex,
            IntPtr pdwReserved,
            int dwFlags,
            ref int pdwProvType,
            StringBuilder pszProvName,
            ref int pcbProvName);

        /// <summary>
        /// Native call that opens a certificate store from a provider, encoding and flags; it
        /// returns IntPtr.Zero on failure, with the error kept for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public extern static IntPtr CertOpenStore(int storeProvider, int encodingType, int hcryptProv, int flags, String pvPara);

        /// <summary>
        /// Native call that builds a certificate context from encoded bytes; cbCertEncoded gives
        /// how many bytes of pbCertEncoded are read.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public extern static IntPtr CertCreateCertificateContext([In] uint dwCertEncodingType, [In] byte[] pbCertEncoded, [In] uint cbCertEncoded);

        /// <summary>
        /// Managed copy of the native key provider info structure; field order and types must stay
        /// as they are, because StructureToPtr and PtrToStructure map them by position onto the
        /// native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct CRYPT_KEY_PROV_INFO
        {
            /// <summary>
            /// Container that holds the private key; crearCertificado sets it to user + "-" +
            /// keyStoreUuid.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            internal string pwszContainerName;
            /// <summary>
            /// Provider name; esCertificadoDelProveedor compares it with the configured CSP and KSP
            /// names to recognise this program's certificates.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            internal string pwszProvName;
            internal uint dwProvType;
            internal uint dwFlags;
            internal uint cProvParam;
            internal IntPtr rgProvParam;
            /// <summary>
            /// Key spec; crearCertificado writes 2, the signature key slot (AT_SIGNATURE).
            /// </summary>
            internal uint dwKeySpec;
        }

        /// <summary>
        /// Attaches a property to a certificate context; with property id 2
        /// (CERT_KEY_PROV_INFO_PROP_ID) pvData must point to a marshaled CRYPT_KEY_PROV_INFO.
        /// </summary>
        [DllImport("crypt32.DLL", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool CertSetCertificateContextProperty(IntPtr pCertContext, int dwPropId, int dwFlags, IntPtr pvData);

        /// <summary>
        /// Reads a certificate context property; called with pvData zero it only reports the needed
        /// byte count in pcbData, which GetCertificateContextProperty uses to size its buffer
        /// before a second call.
        /// </summary>
        [DllImport("crypt32.dll")]
        internal static extern bool CertGetCertificateContextProperty(
            IntPtr pCertContext,
            uint dwPropId,
            IntPtr pvData,
            ref uint pcbData
        );

        /// <summary>
        /// Logs a user in against the service at url and returns a two-element array: [0] is "1"
        /// for a plain login or "2" when the server reports hasOTP "true", and [1] is the
        /// availableCertificates array as JSON text. Every failure is thrown as an exception with a
        /// user-facing message, so callers only receive an array on success.
        /// </summary>
        public static String[] loadCertificates(string user, string password, string url, string method, bool OTP, bool soloLogin = false, string masterUser = "")
        {
            string[] response = new string[2];
            response[0] = "";
            response[1] = "";
            string hasOTPGo = "";
            string masterUserGo = "";
            // Optional JSON fragments; each carries its own trailing comma so it can be spliced in
            // before the "message" field, and stays empty when not needed.
            if (OTP)
                hasOTPGo = "\"hasOTP\":\"true\",";
            if (masterUser != "")
                masterUserGo = "\"masterUser\":\"" + masterUser + "\",";
            // message is the value the server receives; validarFirmaLogin verifies the returned
            // signature against message for ECDSA certificates and against messageRaw for RSA
            // ones.
            string message = "MDEwDQYJYIZIAWUDBAIBBQAEICdwidkcC99PLmhiun5KB2BRGUMfXRP3Jt01Kwbxsgap";
            string messageRaw = "J3CJ2RwL308uaGK6fkoHYFEZQx9dE/cm3TUrBvGyBqk=";
            // Only the encrypted form of the password is placed in either request body.
            String encrypPass = Crypt.encrypt(password);
            string data = "{\"user\":\"" + user + "\",\"password\":\"" + encrypPass + "\",\"logicAlias\":\"SignPKCS7Logic\",\"fileName\":\"prueba.txt\"," + hasOTPGo + masterUserGo + "\"message\":\"" + message + "\"}";
            String res = Ajax.send(url, data, method);
            Trace.WriteLine("response ajax1");
            Trace.WriteLine(res);
            JObject response_data;
            try
            {
                response_data = JObject.Parse(res);
            }
            catch (Exception e)
            {
                // The raw reply goes only to the trace; the caller gets a generic
                // invalid-structure message.
                Trace.WriteLine("Error(Certificate.loadCertificates):" + e.Message + " -> " + res);
                throw new Exception("Error la respuesta entregada por el servidor no tiene una estructura valida.");
            }
            string success = (string)response_data["success"];
            string response_message = (string)response_data["errorMessage"];
            string response_code = (string)response_data["errorCode"];
            string operationUuid = (string)response_data["operationUuid"];
            JArray availableCertificates = new JArray();
            // Defaults to "false" so an absent hasOTP field yields status "1".
            string hasOTP = "false";
            if (response_data["hasOTP"] != null)
                hasOTP = (string)response_data["hasOTP"];

            // When the field is missing the cast yields null; when it is present but not an array
            // the cast throws and the empty JArray from above is kept. The null case is why the
            // failure branch checks for null.
            try
            {
                availableCertificates = (JArray)response_data["availableCertificates"];
            }
            catch (Exception e)
            {

            }
            // Success path: the login only counts if the server's signature over the challenge
            // verifies against the last certificate in the returned list.
            if (success != null && success.ToLower() == "true")
            {
                response[1] = availableCertificates.ToString();

                string signedBytes = (string)response_data["message"];//response de ajax / firma
                // A bad signature is reported as a wrong password, the same wording a LOG_ERROR
                // reply produces.
                if (!validarFirmaLogin(message, messageRaw, signedBytes, response[1]))
                {
                    throw new Exception("Contraseña incorrecta");
                }
                if (hasOTP == "true")
                {
                    response[0] = "2";
                    return response;
                }
                response[0] = "1";
                return response;
            }
            else
            {
                // A missing success field or the value "error" is treated as a connection failure
                // before any error code is looked at.
                if (success == null || success.ToLower() == "error")
                    throw new Exception("Error de conexión.");
                // With zero or one certificate the failure is final and errorCode picks the
                // message: LOG_ERROR, LOGIC_ERROR and REVOKED have fixed texts, and anything else
                // includes the server's errorMessage.
                if (availableCertificates == null || availableCertificates.Count <= 1)
                {
                    Trace.WriteLine("Error(Certificate.loadCertificates):" + response_message);
                    if (response_code == "LOG_ERROR")
                    {
                        throw new Exception("Contraseña incorrecta.");
                    }
                    else if (response_code == "LOGIC_ERROR")
                        throw new Exception("No se encontró el usuario.");
                    else if (response_code == "REVOKED")
                        throw new Exception("Certificado revocado, no se pueden iniciar los servicios de firmado.");
                    else
                        throw new Exception("Error al verificar las credenciales. (" + response_message + ")");
                }
                else if (availableCertificates.Count > 1)
                {
                    // With more than one certificate the request is sent once more, naming the
                    // first certificate's keyStoreUuid and the operationUuid from the first reply
                    // together with a fixed message value.
                    string keyStoreUuid = (string)response_data["availableCertificates"][0]["keyStoreUuid"];
                    data = "{\"user\":\"" + user + "\",\"password\":\"" + encrypPass + "\",\"logicAlias\":\"SignPKCS7Logic\",\"fileName\":\"prueba.txt\",\"keyStoreUuid\":\"" + keyStoreUuid + "\",\"operationUuid\": \"" + operationUuid + "\",\"message\":\"3b95a852b194e3611b8729c526011c66c7f1458a2c701059a60f5cfbac353a95\"}";
                    String res2 = Ajax.send(url, data, method);
                    Trace.WriteLine("response ajax2");
                    Trace.WriteLine(res2);

                    // The second reply only needs success "true"; its signature is not passed to
                    // validarFirmaLogin.
                    JObject response_data2 = JObject.Parse(res2);
                    success = (string)response_data2["success"];
                    response_message = (string)response_data2["errorMessage"];
                    if (success.ToLower() != "true")
                    {
                        Trace.WriteLine(response_message);
                        throw new Exception("Error validando la información.");
                    }
                }
            }
            // Reached only after that second request succeeds; both the returned list and hasOTP
            // come from the first reply.
            response[1] = availableCertificates.ToString();
            if (hasOTP == "true")
            {
                response[0] = "2";
                return response;
            }
            response[0] = "1";
            return response;
        }

        /// <summary>
        /// Returns true only when signedBytes verifies under the public key of the last certificate
        /// in the JSON array sCert; any exception, such as an empty array, bad base64 or an
        /// unexpected key type, yields false.
        /// </summary>
        public static bool validarFirmaLogin(string message, string messageRaw, string signedBytes, string sCert)
        {
            bool response = false;
            try
            {
                JArray availableCertificates = JArray.Parse(sCert);
                X509Certificate2 cert = null;
                // Each iteration replaces cert, so only the last entry's certificate is used; with
                // an empty array cert stays null and the next line throws, which the catch turns
                // into false.
                for (int i = 0; i < availableCertificates.Count; i++)
                {
                    cert = new X509Certificate2(Convert.FromBase64String((string)availableCertificates[i]["x509Certificate"]));
                }

                string algoritmo = cert.SignatureAlgorithm.FriendlyName;
                Trace.WriteLine("algorithm");
                Trace.WriteLine(algoritmo);
                // The branch is picked from the certificate's signature algorithm name: for
                // example "sha256ECDSA" takes the ECDSA path and "sha256RSA" the RSA path.
                if (algoritmo.ToLower().Contains("ecdsa"))
                {
                    Trace.WriteLine("cert.PublicKey.Oid.FriendlyName");
                    Trace.WriteLine(cert.PublicKey.Oid.FriendlyName);
                    Trace.WriteLine("cert.GetPublicKey()");
                    Trace.WriteLine(Convert.ToBase64String(cert.GetPublicKey()));
                    // The raw public key bytes from GetPublicKey are appended to a fixed 26-byte
                    // prefix to form the text that ImportECDsa256PublicKey checks and unpacks.
                    // That method needs 91 bytes in total, so the key must be 65 bytes long and
                    // its first byte must equal the last byte of that method's 27-byte prefix.
                    byte[] b64prefix = Convert.FromBase64String("MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgA=");
                    byte[] b64key = cert.GetPublicKey();
                    byte[] combined = new byte[b64prefix.Length + b64key.Length];
                    System.Buffer.BlockCopy(b64prefix, 0, combined, 0, b64prefix.Length);
                    System.Buffer.BlockCopy(b64key, 0, combined, b64prefix.Length, b64key.Length);

                    ECDsa key = new ECDsaCng(ImportECDsa256PublicKey(Convert.ToBase64String(combined)));
                    // message is handed to VerifyHash as an already computed hash, and the
                    // signature must be in the fixed-length r-then-s form that ECDsaCng expects.
                    response = key.VerifyHash(Convert.FromBase64String(message), Convert.FromBase64String(signedBytes));
                }
                else
                {
                    // RSA path: messageRaw is taken as a SHA-256 hash and checked with PKCS#1 v1.5
                    // padding by RSACryptoServiceProvider.VerifyHash; if the key is not an
                    // RSACryptoServiceProvider the cast throws and the method returns false.
                    response = ((RSACryptoServiceProvider)cert.PublicKey.Key).VerifyHash(Convert.FromBase64String(messageRaw), CryptoConfig.MapNameToOID("SHA256"), Convert.FromBase64String(signedBytes));
                }
                Trace.WriteLine("verificar login");
                Trace.WriteLine(response);
            }
            catch (Exception e)
            {
                return false;
            }
            return response;
        }

        /// <summary>
        /// Turns encoded public key text into a CNG public blob: the first 27 bytes must match the
        /// fixed prefix, and the 64 bytes after it are copied behind an 8-byte header, giving a
        /// 72-byte array (8 + 64) for CngKey.Import as an EccPublicBlob.
        /// </summary>
        static CngKey ImportECDsa256PublicKey(string base64)
        {
            var derPublicKeyPrefix = Convert.FromBase64String("MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAE");
            var formatLittleEndian = new byte[] { 0x45, 0x43, 0x53, 0x31, 0x20, 0x00, 0x00, 0x00 };
            var derData = Convert.FromBase64String(base64);
            // 27 prefix bytes plus 64 key bytes make 91; any other length or a prefix mismatch
            // throws InvalidOperationException, which validarFirmaLogin turns into false.
            if (derData.Length != 91) throw new InvalidOperationException();
            if (!derData.Take(derPublicKeyPrefix.Length).SequenceEqual(derPublicKeyPrefix)) throw new InvalidOperationException();

            byte[] array = new byte[formatLittleEndian.Length + 64];
            Buffer.BlockCopy(formatLittleEndian, 0, array, 0, formatLittleEndian.Length);
            Buffer.BlockCopy(derData, derPublicKeyPrefix.Length, array, formatLittleEndian.Length, 64);
            return CngKey.Import(array, CngKeyBlobFormat.EccPublicBlob);
        }

        /// <summary>
        /// Stores the certificate list under [User] jsonCerts in the configured INI file, after
        /// rewriting each x509Certificate from base64 into uppercase hex without separators: for
        /// example bytes 0x30 0x82 become "30-82" from BitConverter and then "3082". The passed
        /// JArray is changed in place, so callers see the hex form afterwards.
        /// </summary>
        public static void addCertsConfig(JArray availableCertificates)
        {
            for (int i = 0; i < availableCertificates.Count; i++)
            {
                string keyStoreUuid = (string)availableCertificates[i]["keyStoreUuid"];
                string sCertb64 = BitConverter.ToString(Convert.FromBase64String((string)availableCertificates[i]["x509Certificate"]));
                sCertb64 = Regex.Replace(sCertb64, @"\-", "");
                availableCertificates[i]["x509Certificate"] = sCertb64;
            }
            // The whole file is read and written back, so its other keys are kept; only jsonCerts
            // is replaced.
            FileIniDataParser parser = new FileIniDataParser();
            IniData data = parser.ReadFile((string)conf.Globals._data_["configNameFile"]);
            string availableCertificatesJson = availableCertificates.ToString();
            // Every whitespace character is removed, not only the indentation from ToString, so
            // the JSON fits on one INI line.
            availableCertificatesJson = Regex.Replace(availableCertificatesJson, "\\t|\\n|\\r|\\s", "");

            data["User"]["jsonCerts"] = availableCertificatesJson;
            // UTF8Encoding(false) writes the file without a byte order mark.
            parser.WriteFile((string)conf.Globals._data_["configNameFile"], data, new UTF8Encoding(false));
        }
        /// <summary>
        /// Returns the jsonCerts text exactly as addCertsConfig wrote it, so its x509Certificate
        /// values are hex rather than base64.
        /// </summary>
        public static string getCertsConfig()
        {
            FileIniDataParser parser = new FileIniDataParser();
            IniData data = parser.ReadFile((string)conf.Globals._data_["configNameFile"]);
            return data["User"]["jsonCerts"];
        }

        /// <summary>
        /// Both files are checked before either is imported, so a missing subordinate file leaves
        /// the stores untouched. The root certificate goes to the CurrentUser Root store and the
        /// subordinate one to CurrentUser CertificateAuthority.
        /// </summary>
        public static void cargarCertificadoCadena(string rutaRoot, string rutaSub)
        {
            if (!System.IO.File.Exists(rutaRoot))
                throw new Exception("No se encontró el certificado Raíz");
            if (!System.IO.File.Exists(rutaSub))
                throw new Exception("No se encontró el certificado Subordinado");

            cargarCertificado(rutaRoot, StoreName.Root, StoreLocation.CurrentUser);
            cargarCertificado(rutaSub, StoreName.CertificateAuthority, StoreLocation.CurrentUser);
        }

        /// <summary>
        /// Loads the certificate file at ruta and adds it to the given store; the store is closed
        /// again right after the add.
        /// </summary>
        public static void cargarCertificado(string ruta, StoreName storeName, StoreLocation storeLocation)
        {
            var cert = new X509Certificate2(ruta);
            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            store.Close();
        }
        /// <summary>
        /// Returns true only when CurrentUser Root holds a certificate with the same Subject as the
        /// file at rutaRoot and CurrentUser CertificateAuthority holds one matching rutaSub;
        /// matching is by subject text alone, not by thumbprint.
        /// </summary>
        public static bool verificarCadenaConfianza(string rutaRoot, string rutaSub)
        {
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            var certCollection = (store).Certificates;
            var cert = new X509Certificate2(rutaRoot);

            bool existe = false;
            foreach (var certificate in certCollection)
            {
                if (certificate.Subject == cert.Subject)
                    existe = true;
            }
            if (!existe)
            {
                return false;
            }
            store.Close();
            store = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            var certCollectionSUB = (store).Certificates;
            cert = new X509Certificate2(rutaSub);

            existe = false;
            foreach (var certificate in certCollectionSUB)
            {
                if (certificate.Subject == cert.Subject)
                    existe = true;
            }
            if (!existe)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Imports the base64 certificate into CurrentUser\My linked to its private key, then
        /// returns the same fields as datosCertificado. The link names container user + "-" +
        /// keyStoreUuid, for example "user1-abc" for user "user1" and keyStoreUuid "abc", in the
        /// CSP provider from conf, or the KSP one when ProviderType is "KSP".
        /// </summary>
        public static string[] crearCertificado(string user, string password, string keyStoreUuid, string sCertb64)
        {
            IntPtr cprovinf = IntPtr.Zero;

            try
            {
                var cert = new X509Certificate2(Convert.FromBase64String(sCertb64));
                // THIS is interesting - you need to build the structure that's
                // used to specify the cert provider (and key set!) to use
                var cspInfo = new CRYPT_KEY_PROV_INFO();
                cspInfo.pwszContainerName = user + "-" + keyStoreUuid;
                cspInfo.dwProvType = 1; //RSA Full
                cspInfo.pwszProvName = (string)conf.Globals._data_["CSPProviderName"];
                // The provider type stays 1 in both cases; only the provider name changes.
                if (conf.Globals.ProviderType == "KSP")
                    cspInfo.pwszProvName = (string)conf.Globals._data_["KSPProviderName"];
                cspInfo.dwFlags = 0x00;
                cspInfo.cProvParam = 0;
                cspInfo.rgProvParam = IntPtr.Zero;
                cspInfo.dwKeySpec = 2;
                // allocate and marshal the structure
                cprovinf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CRYPT_KEY_PROV_INFO)));
                // fDeleteOld is false because the memory was just allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(cspInfo, cprovinf, false);
                // Property 2 is the key provider info; it is set on the in-memory context before
                // Add so the copy placed in the store carries the link. If setting it fails
                // nothing is stored, yet the certificate data is still returned.
                if (CertSetCertificateContextProperty(cert.Handle, 2, 0, cprovinf))
                {
                    var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite);
                    // Every certificate with the same Subject, not just an identical one, is
                    // removed before the new one is added, so re-importing leaves one entry per
                    // subject.
                    var certCollection = new X509Certificate2Collection((store).Certificates);
                    foreach (X509Certificate2 certificate in certCollection)
                    {
                        if (certificate.Subject == cert.Subject)
                        {
                            store.Remove(certificate);
                        }
                    }
                    store.Add(cert);
                    store.Close();
                }
                return datosCertificado(sCertb64);
            }
            catch (Exception e)
            {
                // Any failure, including invalid base64, is rethrown with the "Certificate Import
                // failed" prefix; the finally block still frees the unmanaged structure.
                throw new Exception(string.Format("Certificate Import failed: {0}", e.Message));
            }
            finally
            {
                if (cprovinf != IntPtr.Zero)
                    Marshal.FreeHGlobal(cprovinf);
            }
        }

        /// <summary>
        /// Returns five strings read from the certificate, each null when absent: [0] the simple
        /// name, [1] the subject O or else the issuer CN, [2] the subject E, [3] the subject
        /// description and [4] the subject serialnumber.
        /// </summary>
        public static string[] datosCertificado(string sCertb64)
        {
            string[] datosCertificado = new string[5];
            try
            {
                var cert = new X509Certificate2(Convert.FromBase64String(sCertb64));
                //datos certificado
                datosCertificado[0] = cert.GetNameInfo(X509NameType.SimpleName, false); //Empresa
                var issuer = cert.Issuer;
                // Splits on ',' and then '=', so a value containing either character is cut there;
                // for the issuer "CN=Root1, O=Org1" the parts are "CN=Root1" and " O=Org1", and
                // the trimmed key "cn" selects "Root1".
                var issuerSplit = issuer.Split(new char[] { ',' });
                for (int i = 0; i < issuerSplit.Length; i++)
                {
                    var x = issuerSplit[i].Split(new char[] { '=' });
                    if (x[0].Trim().ToLower() == "cn")
                    {
                        datosCertificado[1] = x[1];
                    }
                }

                var subject = cert.Subject;
                var subjectSplit = subject.Split(new char[] { ',' });
                Console.WriteLine(subject);
                for (int i = 0; i < subjectSplit.Length; i++)
                {
                    var x = subjectSplit[i].Split(new char[] { '=' });
                    if (x[0].Trim().ToLower() == "e")
                    {
                        datosCertificado[2] = x[1];
                    }
                    // Runs after the issuer loop, so an O in the subject overwrites the issuer CN
                    // in slot 1.
                    if (x[0].Trim().ToLower() == "o")
                    {
                        datosCertificado[1] = x[1];
                    }
                    // The description attribute may appear by name or as its OID, so both
                    // spellings are accepted.
                    if (x[0].Trim().ToLower() == "description" || x[0].Trim().ToLower() == "oid.2.5.4.13")
                    {
                        datosCertificado[3] = x[1];
                    }
                    if (x[0].Trim().ToLower() == "serialnumber")
                    {
                        datosCertificado[4] = x[1];
                    }
                }
                return datosCertificado;
            }
            catch (Exception e)
            {
                // Same prefix as crearCertificado, so the caller sees one wording whichever of the
                // two failed.
                throw new Exception(string.Format("Certificate Import failed: {0}", e.Message));
            }
        }

        /// <summary>
        /// Returns "ecdsa" when the signature algorithm name contains "ecdsa" in any letter case
        /// and "rsa" otherwise; unreadable input is traced and also answered with "rsa", so errors
        /// are not passed on.
        /// </summary>
        public static string certificadoAlgoritmo(string sCertb64)
        {

            try
            {
                var x509 = new X509Certificate2(Convert.FromBase64String(sCertb64));
                //datos certificado
                string SignatureAlgorithm = x509.SignatureAlgorithm.FriendlyName;

                Trace.WriteLine("x509.SignatureAlgorithm.FriendlyName:" + SignatureAlgorithm);
                Regex regex = new Regex("ecdsa");
                if (regex.IsMatch(SignatureAlgorithm.ToLower()))
                {
                    return "ecdsa";
                }
                return "rsa";
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error al leer el algoritmo del certificado:" + e.Message);
            }
            return "rsa";
        }

        /// <summary>
        /// Removes from CurrentUser\My every certificate whose key provider is the configured CSP
        /// or KSP one, undoing crearCertificado; certificates without readable key info stay in
        /// place.
        /// </summary>
        public static void removeCertificadoProvider()
        {
            try
            {
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                // The loop walks this copy while store.Remove changes the store itself.
                var certCollection = new X509Certificate2Collection((store).Certificates);
                foreach (X509Certificate2 certificate in certCollection)
                {
                    if (esCertificadoDelProveedor(certificate, "removeCertificadoProvider"))
                        store.Remove(certificate);
                }

                store.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error(removeCertificadoProvider)");
                Trace.WriteLine(e.Message);
                throw new Exception(string.Format("Certificate Import failed: {0}", e.Message));
            }
        }

        /// <summary>
        /// Posts the current and new pin, both encrypted, and returns true when the reply has error
        /// 0. A "Login error" message is checked first and reported as an invalid old password; any
        /// other non-zero error is reported as a failed change.
        /// </summary>
        public static bool changePin(string url, string method, string user, string pin, string newpin)
        {
            string pinencrypt = Crypt.encrypt(pin);
            string newpinencrypt = Crypt.encrypt(newpin);
            string data = "{\"user\":\"" + user + "\",\"pin\":\"" + pinencrypt + "\",\"newpin\":\"" + newpinencrypt + "\"}";
            String res = Ajax.send(url, data, method);
            Trace.WriteLine("response ajax change pin");
            Trace.WriteLine(res);
            try
            {
                JObject response_data = JObject.Parse(res);
                int errorCode = (int)response_data["error"];
                string response_message = (string)response_data["message"];
                if (response_message == "Login error")
                {
                    throw new Exception("La contraseña anterior no es valida.");
                }
                else if (errorCode != 0)
                {
                    throw new Exception("El cambio de contraseña no se pudo completar.");
                }
            }
            catch (Exception e)
            {
                // Only the message is rethrown, so a reply that doesn't parse or lacks a numeric
                // error field surfaces with the JSON library's own text.
                throw new Exception(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Asks the server to associate certificate hijo with padre, sending both passwords
        /// encrypted; a non-zero error is thrown with the server's message, or with a default text
        /// when that message is empty.
        /// </summary>
        public static bool appendCert(string url, string method, string padre, string padrePass, string hijo, string hijoPass)
        {
            string padrePassencrypt = Crypt.encrypt(padrePass);
            string hijoPassencrypt = Crypt.encrypt(hijoPass);
            string data = "{\"padre\":\"" + padre + "\",\"padrePass\":\"" + padrePassencrypt + "\",\"hijo\":\"" + hijo + "\",\"hijoPass\":\"" + hijoPassencrypt + "\"}";
            String res = Ajax.send(url, data, method);
            Trace.WriteLine("response ajax append cert");
            Trace.WriteLine(res);
            try
            {
                JObject response_data = JObject.Parse(res);
                int errorCode = (int)response_data["error"];
                string response_message = (string)response_data["message"];
                if (errorCode != 0)
                {
                    if (response_message == "")
                        throw new Exception("Error asociando el certificado.");
                    else
                        throw new Exception(response_message);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Same exchange as appendCert for detaching hijo from padre; only the parent's password is
        /// sent.
        /// </summary>
        public static bool removeCert(string url, string method, string padre, string padrePass, string hijo)
        {
            string padrePassencrypt = Crypt.encrypt(padrePass);
            string data = "{\"padre\":\"" + padre + "\",\"padrePass\":\"" + padrePassencrypt + "\",\"hijo\":\"" + hijo + "\"}";
            String res = Ajax.send(url, data, method);
            Trace.WriteLine("response ajax remove cert");
            Trace.WriteLine(res);
            try
            {
                JObject response_data = JObject.Parse(res);
                int errorCode = (int)response_data["error"];
                string response_message = (string)response_data["message"];
                if (errorCode != 0)
                {
                    if (response_message == "")
                        throw new Exception("Error retirando el certificado.");
                    else
                        throw new Exception(response_message);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Requests the token for the certificate list; u and p are sent as given, and the result
        /// is the jwtToken field, or null when the reply lacks it.
        /// </summary>
        public static String getListCertsToken(string url, string method, string u, string p)
        {
            string data = "{\"U\":\"" + u + "\",\"P\":\"" + p + "\"}";
            String res = Ajax.send(url, data, method);
            Trace.WriteLine("response ajax getListCerts cert");
            try
            {
                JObject response_data = JObject.Parse(res);
                return (string)response_data["jwtToken"];
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                throw new Exception("Error al cargando el token de la lista de certificados.");
            }
        }

        /// <summary>
        /// Posts the identification document with the token from getListCertsToken, passing extra
        /// arguments to Ajax.send, and returns the whole parsed reply; only a parse failure becomes
        /// an exception here.
        /// </summary>
        public static JObject getListCerts(string url, string method, string token, string Identificacion = "")
        {
            string data = "{\"document\":\"" + Identificacion + "\"}";
            String res = Ajax.send(url, data, method, 30000, token);
            Trace.WriteLine("response ajax getListCerts cert");
            Trace.WriteLine(res);
            try
            {
                return JObject.Parse(res);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                throw new Exception("Error al cargar la lista de certificados.");
            }
        }

        /// <summary>
        /// Lists the child certificates of padre and returns the childrenCertificates array, or
        /// null if the reply lacks it.
        /// </summary>
        public static JArray childrenCert(string url, string method, string padre, string padrePass)
        {
            string padrePassencrypt = Crypt.encrypt(padrePass);
            string data = "{\"padre\":\"" + padre + "\",\"padrePass\":\"" + padrePassencrypt + "\"}";
            String res = Ajax.send(url, data, method);
            Trace.WriteLine("response ajax append cert");
            Trace.WriteLine(res);
            try
            {
                JObject response_data = JObject.Parse(res);
                // A missing error field counts as error 1, so only an explicit 0 lets the list
                // through.
                int errorCode = 1;
                if (response_data["error"] != null)
                    errorCode = (int)response_data["error"];
                string response_message = "";
                if (response_data["message"] != null)
                    response_message = (string)response_data["message"];
                int totalCerts = 0;
                if (response_data["totalCerts"] != null)
                    totalCerts = (int)response_data["totalCerts"];

                if (errorCode != 0)
                {
                    throw new Exception("Error asociando el certificado.");
                }
                return (JArray)response_data["childrenCertificates"];
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Reads the key provider info (property 2) in two calls: the first, with a null buffer,
        /// only returns the needed size in cbData, and the second fills a buffer of that size. The
        /// first call fails when the certificate has no key link, and every failure is rethrown as
        /// one generic exception.
        /// </summary>
        static CRYPT_KEY_PROV_INFO GetCertificateContextProperty(X509Certificate2 certificate)
        {
            try
            {
                var handle = certificate.Handle;

                uint cbData = 0;
                if (!CertGetCertificateContextProperty(handle, 0x2, IntPtr.Zero, ref cbData))
                {
                    throw new Exception("Warning(CertGetCertificateContextProperty) not found");
                }

                IntPtr pvData = Marshal.AllocHGlobal((int)cbData);

                if (!CertGetCertificateContextProperty(handle, 0x2, pvData, ref cbData))
                {
                    throw new Exception("Failed to fetch the Certificate Context Property, possibly due to the certificate being modified during the call.  Please try again!");
                }

                // PtrToStructure copies the strings into managed memory, so the buffer can be
                // freed before the struct is returned.
                var ret = (CRYPT_KEY_PROV_INFO)Marshal.PtrToStructure(pvData, typeof(CRYPT_KEY_PROV_INFO));

                Marshal.FreeHGlobal(pvData);

                return ret;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error(GetCertificateContextProperty)");
                Trace.WriteLine(e.Message);
                throw new Exception("Failed to fetch the Certificate Context Property");
            }
        }

        /// <summary>
        /// Certificado activo: el de CurrentUser\My cuya llave está en el proveedor CSP o KSP de
        /// los parámetros. null cuando los servicios de firmado no están activos.
        /// </summary>
        public static X509Certificate2 buscarCertificadoActivo()
        {
            // The first match in store order wins; "verDetalleCertificado" is only the label
            // written to the trace when a certificate's key info can't be read.
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            var certCollection = (store).Certificates;
            X509Certificate2 activo = null;
            foreach (X509Certificate2 certificate in certCollection)
            {
                if (esCertificadoDelProveedor(certificate, "verDetalleCertificado"))
                {
                    activo = certificate;
                    break;
                }
            }

            store.Close();
            return activo;
        }

        /// <summary>
        /// true cuando la llave del certificado está en el proveedor CSP o KSP de los parámetros;
        /// false también cuando no se puede leer su propiedad (se registra con el nombre de origen).
        /// </summary>
        private static bool esCertificadoDelProveedor(X509Certificate2 certificate, string origen)
        {
            CRYPT_KEY_PROV_INFO cryptKeyProvInfo = new CRYPT_KEY_PROV_INFO();
            try
            {
                cryptKeyProvInfo = GetCertificateContextProperty(certificate);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Erro (" + origen + ")" + e.Message);
                return false;
            }
            Console.WriteLine("CRYPT_KEY_PROV_INFO");
            Console.WriteLine(cryptKeyProvInfo.pwszProvName);
            // Either configured provider name matches, whatever conf.Globals.ProviderType says, so
            // certificates imported under the other setting are still found.
            return cryptKeyProvInfo.pwszProvName == (string)conf.Globals._data_["CSPProviderName"] ||
                cryptKeyProvInfo.pwszProvName == (string)conf.Globals._data_["KSPProviderName"];
        }

        /// <summary>
        /// Shows the standard Windows certificate dialog for the active certificate and does
        /// nothing when none is found; Reset releases the certificate's native handle once the
        /// dialog closes.
        /// </summary>
        public static void verDetalleCertificado()
        {
            try
            {
                X509Certificate2 certificate = buscarCertificadoActivo();
                if (certificate != null)
                {
                    X509Certificate2UI.DisplayCertificate(certificate);
                    certificate.Reset();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error(verDetalleCertificado)");
                Trace.WriteLine(e.Message);
                throw new Exception(string.Format("Certificate info error: {0}", e.Message));
            }
        }
    }

}
