/*
 * Exercises the validation, OTP, certificate, configuration-file and HTTP helpers of FormConfig,
 * Globals, Certificate, SharedMemory and Ajax through xUnit. xUnit builds a new instance for every
 * test, so each test gets shared session state reset and a freshly opened form, which Dispose
 * releases. Tests that change static Globals values (hasOTP, _data_) set them back before ending.
 * Values the validators read from the form are first written into its named text boxes through
 * Sesion.Escribir.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using CylaVik.conf;
using Newtonsoft.Json.Linq;
using OtpNet;
using WelleTro;
using Xunit;

namespace CylaVik.Tests
{
    /// <summary>
    /// The rules and error paths the jobs rest on.
    /// </summary>
    public class ReglasTests : IDisposable
    {
        private readonly FormConfig f;

        public ReglasTests()
        {
            // Reset has to come before Abrir so the form opens over clean shared state rather than
            // whatever a previous test left behind.
            Sesion.Reiniciar();
            f = Sesion.Abrir();
        }

        public void Dispose()
        {
            f.Dispose();
        }

        [Theory]
        [InlineData("", "Clave2024", "Nueva2025", "Nueva2025", "Debe ingresar el usuario.\n")]
        [InlineData("ana", " ", "Nueva2025", "Nueva2025", "Debe ingresar el pin anterior.\n")]
        [InlineData("ana", "Clave2024", "", "Nueva2025", "Debe ingresar el nuevo pin.\n")]
        [InlineData("ana", "Clave2024", "Nueva2025", "", "Debe ingresar la confirmación del nuevo pin.\n")]
        [InlineData("ana", "Clave2024", "Nueva2025", "Nueva2026", "El nuevo pin y su confirmación no son iguales.\n")]
        [InlineData("ana", "Clave2024", " Clave2024", "Clave2024", "El nuevo pin debe ser diferente al anterior.\n")]
        [InlineData("ana", "Clave2024", "Nueva", "Nueva", "El nuevo pin puede tener solo numeros y/o letras con longitud entre 6 y 12 caracteres.\n")]
        public void ReglasDelNuevoPin(string usuario, string anterior, string nuevo, string confirmacion, string mensaje)
        {
            // Throws<Exception> demands exactly Exception, not a subclass. The messages end in
            // "\n" because validation joins its failures into one text. The rows show that a blank
            // " " counts as empty, that " Clave2024" is judged equal to "Clave2024" (trimmed), and
            // that "Nueva" (5 chars) is shorter than the minimum of 6.
            Assert.Equal(mensaje, Assert.Throws<Exception>(() => f.validarChangePin(usuario, anterior, nuevo, confirmacion)).Message);
        }

        [Fact]
        public void PinValido()
        {
            // Valid input passes when no exception is raised.
            f.validarChangePin("ana", "Clave2024", "Nueva2025", "Nueva2025");
        }

        [Fact]
        public void MinutosDeExpiracionEntreCeroYSesenta()
        {
            Sesion.Escribir(f, "textBoxExpira", "60");
            // The result is in seconds: 60 minutes gives 60 × 60 = 3600. A value of 61 breaks the
            // upper bound, while -1 fails a separate check with a different message.
            Assert.Equal(3600, f.validarTiempoExpira());
            Sesion.Escribir(f, "textBoxExpira", "61");
            Assert.Equal("El tiempo en que expira la sesión debe ser un numero entre 0 y 60 minutos.", Assert.Throws<Exception>(() => f.validarTiempoExpira()).Message);
            Sesion.Escribir(f, "textBoxExpira", "-1");
            Assert.StartsWith("El tiempo en que expira la sesión debe ser un numero entero", Assert.Throws<Exception>(() => f.validarTiempoExpira()).Message);
        }

        [Fact]
        public void CamposObligatoriosDelIngreso()
        {
            Globals.hasOTP = "1";
            // With OTP required, all three missing fields are reported together in one message
            // instead of stopping at the first.
            Assert.Equal("Debe ingresar la contraseña.\nDebe ingresar el nombre del usuario.\nDebe ingresar el pin del OTP, de no tenerlo por favor registre su movil en el boton 'Seguridad'.\n",
                Assert.Throws<Exception>(() => f.validarIngresar(" ", "", "")).Message);
            Globals.hasOTP = "0";
            // Gives the expiry box a valid value before calling validarIngresar, and with hasOTP
            // "0" an empty OTP is accepted.
            Sesion.Escribir(f, "textBoxExpira", "0");
            f.validarIngresar("ana", "Clave2024", "");
            // Restores the static flag so later tests see OTP as required.
            Globals.hasOTP = "1";
        }

        [Fact]
        public void SemillaUriYVentanaDelOtp()
        {
            // The seed is deterministic per user and password: the same pair repeats it, and a
            // changed password changes it.
            string semilla = f.OTPCrearSemilla("anatorres", "Clave2024");
            Assert.Equal(semilla, f.OTPCrearSemilla("anatorres", "Clave2024"));
            Assert.NotEqual(semilla, f.OTPCrearSemilla("anatorres", "Clave2025"));
            Assert.Equal("otpauth://totp/CylaVikOTP_anatorres?secret=" + semilla + "&issuer=WELLANO", f.OTPCrearURI("anatorres", semilla));

            Totp totp = new Totp(Base32Encoding.ToBytes(semilla));
            // Codes computed 60 seconds either side of now are accepted, while one computed 120
            // seconds back is rejected, which bounds the tolerance window.
            f.validarOTP(semilla, totp.ComputeTotp(DateTime.UtcNow.AddSeconds(-60)));
            f.validarOTP(semilla, totp.ComputeTotp(DateTime.UtcNow.AddSeconds(60)));
            Assert.Equal("El OTP no corresponde.", Assert.Throws<Exception>(() => f.validarOTP(semilla, totp.ComputeTotp(DateTime.UtcNow.AddSeconds(-120)))).Message);
        }

        [Fact]
        public void TextosRecortadosYCorreoOculto()
        {
            // The ten-character local part "ana.torres" becomes eight asterisks plus its last two
            // characters, and the domain is kept.
            Assert.Equal("********es@correo.example", f.ocultarCorreo("ana.torres@correo.example"));
            Assert.Equal("cert", f.stringTruncate("certificado", 4));
            // Strings shorter than the limit come back unchanged, and null stays null.
            Assert.Equal("abc", f.stringTruncate("abc", 10));
            Assert.Null(f.stringTruncate(null, 3));
            // The five-digit prefix counts the whole framed string: 5 + "|&|" (3) + "abc" (3) =
            // 11.
            Assert.Equal("00011|&|abc", SharedMemory.concatHeader("abc"));
        }

        [Fact]
        public void DatosYAlgoritmoDelCertificado()
        {
            // The test certificate lives under Sesion.Estado in users/luissiif.pfx, with the
            // password shown.
            X509Certificate2 certificado = new X509Certificate2(Path.Combine(Sesion.Estado, "users", "luissiif.pfx"), "cylavik");
            string base64 = Convert.ToBase64String(certificado.RawData);
            // From base64 DER data the result is ordered as name, organization, email, title and
            // identifier.
            Assert.Equal(new[] { "Luis Gomez", "Ministerio de Hacienda", "luis.gomez@hacienda.example", "Funcionario SIIF por Ministerio de Hacienda", "80987654" },
                Certificate.datosCertificado(base64));
            Assert.Equal("rsa", Certificate.certificadoAlgoritmo(base64));
            // ThrowsAny is used because only the message prefix is pinned, not the exception type.
            Assert.StartsWith("Certificate Import failed", Assert.ThrowsAny<Exception>(() => Certificate.datosCertificado("no es base64")).Message);
        }

        [Fact]
        public void CertificadoYaAgregado()
        {
            // The second element has no userId and is skipped without error, and a null array
            // yields false.
            JArray hijos = JArray.Parse("[{\"userId\":\"anarep\"},{\"otro\":1}]");
            Assert.True(f.verificarCertYaAgregado(hijos, "anarep"));
            Assert.False(f.verificarCertYaAgregado(hijos, "rtorres"));
            Assert.False(f.verificarCertYaAgregado(null, "anarep"));
        }

        [Fact]
        public void ExtensionDesconocidaSeCorrigeAlCargarYSeRechazaAlGuardar()
        {
            Sesion.Escribir(f, "txtUserName", "anatorres");
            // Both methods are private, so they are called through reflection, and their
            // exceptions arrive wrapped in TargetInvocationException.
            MethodInfo extension = typeof(FormConfig).GetMethod("activarExtension", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo mantener = typeof(FormConfig).GetMethod("activarMantenerExtension", BindingFlags.NonPublic | BindingFlags.Instance);
            // With the last argument false, the unknown "zip" is replaced by ".p7z" and a null
            // keep-original value is stored as "0".
            extension.Invoke(f, new object[] { "anatorres", "zip", false });
            mantener.Invoke(f, new object[] { "anatorres", null, false });
            Assert.Equal(".p7z", Globals.loadConfig("anatorres")["Env"]["extension"]);
            Assert.Equal("0", Globals.loadConfig("anatorres")["Env"]["extensionoriginal"]);

            // With the last argument true, the same values are rejected, and the stored extension
            // stays ".p7z".
            Assert.Equal("No se reconoce la extensión", Assert.Throws<TargetInvocationException>(() => extension.Invoke(f, new object[] { "anatorres", "zip", true })).InnerException.Message);
            Assert.Equal("No se reconoce mantener extensión original", Assert.Throws<TargetInvocationException>(() => mantener.Invoke(f, new object[] { "anatorres", "2", true })).InnerException.Message);
            Assert.Equal(".p7z", Globals.loadConfig("anatorres")["Env"]["extension"]);
        }

        [Fact]
        public void ActualizacionesDelIniBasicoConservanLasDemasClaves()
        {
            // Parameters the per-user template cannot be built from leave no file behind.
            JObject parametros = Globals._data_;
            // Swaps in a clone without trustChain so the original parameters can be put back
            // untouched afterwards.
            Globals._data_ = (JObject)parametros.DeepClone();
            Globals._data_.Remove("trustChain");
            Assert.ThrowsAny<Exception>(() => Globals.loadConfig("anatorres"));
            Globals._data_ = parametros;

            // Each update writes one key. Reading all three back afterwards shows that no update
            // erases the others.
            Globals.updateUserDefault("anatorres");
            Globals.updateModoOtp("email");
            Globals.updateEnviorment("qa");
            Globals.guardarConfUsuario("anatorres", "anarep");

            var basica = Globals.loadConfigBasic();
            Assert.Equal("qa", basica["App"]["entorno"]);
            Assert.Equal("email", basica["App"]["tipo_otp"]);
            Assert.Equal("anatorres", basica["App"]["user"]);
            var usuario = Globals.loadConfig("anatorres");
            Assert.Equal("anarep", usuario["App"]["lastuser"]);
            // The provider keeps its default even though only lastuser was saved.
            Assert.Equal("CSP", usuario["Env"]["proveedor"]);
        }

        [Fact]
        public void ParametrosDelJsonIncluidoSinServicio()
        {
            JObject qa = Globals.buscarParametrosApp("qa");
            // With no service answering, the app parameters for "qa" equal the embedded local
            // JSON.
            Assert.Equal(Globals.buscarParametrosLocal("qa").ToString(), qa.ToString());
            Assert.Equal("https://certstest.signing-service.example/fydproxy/signCipher", (string)qa["router"]["signCipher"]["fullPath"]);
            // The "local" environment carries a cryptKey different from the one in the loaded
            // parameters.
            Assert.NotEqual((string)Globals._data_["cryptKey"], (string)Globals.buscarParametrosLocal("local")["cryptKey"]);
        }

        [Fact]
        public void AjaxDevuelveElCuerpoDeUnErrorHttpYFallaSinServidor()
        {
            // Needs a local server on port 3005. An HTTP error comes back as its JSON body rather
            // than an exception, while port 9, where nothing answers, raises the connection
            // message.
            Assert.Equal(1, (int)JObject.Parse(Ajax.send("http://127.0.0.1:3005/noexiste", "{}", "POST"))["error"]);
            Assert.Equal("200", (string)JObject.Parse(Ajax.send("http://127.0.0.1:3005/parametersLocal", null, "GET"))["statusCode"]);
            Assert.Equal("Error de conexión con el servidor.", Assert.Throws<Exception>(() => Ajax.send("http://127.0.0.1:9/", "{}", "POST")).Message);
        }
    }
}
