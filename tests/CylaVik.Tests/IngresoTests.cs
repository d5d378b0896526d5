/*
 * Covers sign-in on FormConfig: the page and message each sign-in leads to, the QR page with the
 * OTP seed, activation by app OTP or by a code the service mails, and the OTP reset. The last
 * argument of Sesion.Inscribir picks the start: with false the first sign-in ends on the QR page
 * (tabPage5), and with true it goes straight to the OTP page (tabPage2). Each test gets its own
 * form between two calls to Sesion.Reiniciar.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Windows.Forms;
using CylaVik.conf;
using WelleTro;
using Xunit;

namespace CylaVik.Tests
{
    /// <summary>
    /// Jobs 7 to 11: sign-in, QR enrolment, OTP activation, OTP by e-mail, OTP reset.
    /// </summary>
    public class IngresoTests : IDisposable
    {
        private readonly FormConfig f;

        public IngresoTests()
        {
            Sesion.Reiniciar();
            f = Sesion.Abrir();
        }

        public void Dispose()
        {
            f.Dispose();
            Sesion.Reiniciar();
        }

        [Fact]
        public void PrimerIngresoLlevaAlQr()
        {
            Sesion.Inscribir("anatorres", "Clave2024", false);
            Sesion.Ingresar(f, "anatorres", "Clave2024");

            Sesion.EnPagina(f, "tabPage5");
            Assert.Equal("Ana Torres", Sesion.Campo<Label>(f, "label104").Text);
            // The first sign-in already stores the user in configBasic.
            Assert.Contains("anatorres", File.ReadAllText(Path.Combine(Sesion.Carpeta, "configBasic")));
        }

        /// <summary>
        /// Every rejected sign-in stays on tabPage1. The two messages for empty fields end in a
        /// newline and the others do not, and the expected strings must match that exactly.
        /// </summary>
        [Theory]
        [InlineData("anatorres", "", "Debe ingresar la contraseña.\n")]
        [InlineData("", "Clave2024", "Debe ingresar el nombre del usuario.\n")]
        [InlineData("nadie", "Clave2024", "No se encontró el usuario.")]
        [InlineData("anatorres", "Otra2024", "Contraseña incorrecta.")]
        [InlineData("pedrorev", "Revoca2024", "Certificado revocado, no se pueden iniciar los servicios de firmado.")]
        public void IngresoRechazadoMuestraElMotivo(string usuario, string clave, string mensaje)
        {
            Sesion.Ingresar(f, usuario, clave);

            Sesion.EnPagina(f, "tabPage1");
            Assert.Equal(mensaje, Sesion.Mensaje(f));
        }

        [Fact]
        public void QrDeLaSemillaYContinuar()
        {
            Sesion.Inscribir("anatorres", "Clave2024", false);
            Sesion.Ingresar(f, "anatorres", "Clave2024");

            string semilla = Sesion.Campo<Label>(f, "label49").Text;
            // The seed shown equals the one the form computes from user and password, which is
            // what the other tests turn into a TOTP.
            Assert.Equal(f.OTPCrearSemilla("anatorres", "Clave2024"), semilla);
            Assert.NotNull(Sesion.Campo<PictureBox>(f, "pictureBoxQr").Image);
            Sesion.Clic(f, "label22");
            Sesion.EnPagina(f, "tabPage2");
        }

        [Fact]
        public void OtpActivaLosServiciosYElSegundoIngresoVaAlOtp()
        {
            Sesion.Inscribir("anatorres", "Clave2024", false);
            Sesion.Activar(f, "anatorres", "Clave2024", "5");

            Sesion.EnPagina(f, "tabPage3");
            Assert.Equal("Los servicios de firmado se encuentran activos.", Sesion.Mensaje(f));
            Assert.Equal("Usuario firmante: anatorres", Sesion.Campo<Label>(f, "labelUsuarioActivo").Text);
            // "5" as the last argument of Activar gives 300000 ms, that is 5 × 60000.
            Assert.Equal(300000, Sesion.Campo<Timer>(f, "timer1").Interval);
            Assert.Contains("E=ana.torres@correo.example", Certificate.buscarCertificadoActivo().Subject);
            Assert.Equal("anatorres", Globals.loadConfig("anatorres")["App"]["lastuser"]);
            using (MemoryMappedFile datos = MemoryMappedFile.OpenExisting((string)Globals._data_["sharedMemoryIdData"]))
            {
                byte[] cabecera = new byte[8];
                // Reads the first 8 bytes of the shared memory named in the app parameters; they
                // must decode to text ending with "|&|".
                datos.CreateViewAccessor().ReadArray(0, cabecera, 0, 8);
                Assert.EndsWith("|&|", Encoding.UTF8.GetString(cabecera));
            }

            Sesion.Clic(f, "pictureBox41");
            Sesion.Clic(f, "label36");
            // After an activation the same user skips the QR page and goes to the OTP page.
            Sesion.Ingresar(f, "anatorres", "Clave2024");
            Sesion.EnPagina(f, "tabPage2");
        }

        [Fact]
        public void OtpPorCorreoActivaYRechazaCertificadosSiif()
        {
            Sesion.Clic(f, "pBox_otp_b_off");
            Assert.Equal("email", Globals.modoOtp);

            // With e-mail OTP chosen, a SIIF user is refused at sign-in.
            Sesion.Ingresar(f, "luissiif", "Siif2024");
            Assert.Equal("Los certificados de tipo SIIF no permiten OTP por email. Cambie a la opción OTP -> App", Sesion.Mensaje(f));

            Sesion.Ingresar(f, "anatorres", "Clave2024");
            Sesion.EnPagina(f, "tabPage2");
            Assert.Equal("Ingresa el código OTP enviado al email", Sesion.Campo<Label>(f, "label15").Text);
            // The code is read from the last mail the service wrote to its outbox for this user.
            Sesion.Escribir(f, "textBoxPin", (string)Sesion.UltimoCorreo("anatorres")["code"]);
            Sesion.Clic(f, "label16");
            Assert.True(Globals.serviciosActivosFirma, Sesion.Mensaje(f));
        }

        [Fact]
        public void CodigoPorCorreoPermiteTresIntentos()
        {
            Sesion.Clic(f, "pBox_otp_b_off");
            Sesion.Ingresar(f, "anatorres", "Clave2024");
            string codigo = (string)Sesion.UltimoCorreo("anatorres")["code"];
            // Any code other than the real one will do; 100001 is used when the real one happens
            // to be 100000.
            string errado = codigo == "100000" ? "100001" : "100000";

            Sesion.Escribir(f, "textBoxPin", errado);
            Sesion.Clic(f, "label16");
            // After one miss, 2 attempts remain; the third miss ends the e-mailed code.
            Assert.Equal("El OTP no corresponde, Numero de intentos disponibles : 2.", Sesion.Mensaje(f));
            Sesion.Escribir(f, "textBoxPin", errado);
            Sesion.Clic(f, "label16");
            Sesion.Escribir(f, "textBoxPin", errado);
            Sesion.Clic(f, "label16");
            Assert.Equal("Se completó el numero de intentos, debe dar clic en 'Volver' e ingresar de nuevo.", Sesion.Mensaje(f));

            // The code is gone: the right one is now checked as an app OTP.
            Sesion.Escribir(f, "textBoxPin", codigo);
            Sesion.Clic(f, "label16");
            Assert.False(Globals.serviciosActivosFirma);
        }

        [Fact]
        public void RestablecerOtpEnviaCorreoYVuelveAlQr()
        {
            Sesion.Inscribir("anatorres", "Clave2024", true);
            Sesion.Ingresar(f, "anatorres", "Clave2024");
            Sesion.EnPagina(f, "tabPage2");

            Sesion.Clic(f, "label17");
            // Only the end of the e-mail address is shown, and the rest is masked.
            Assert.Equal("********es@correo.example", Sesion.Campo<Label>(f, "labelCorreoIncompleto").Text);
            Sesion.Clic(f, "label37");
            Assert.Equal("resetOTPC", (string)Sesion.UltimoCorreo("anatorres")["endpoint"]);
            Assert.True(Sesion.Campo<Panel>(f, "extendedPanel_resetotp_entenido").Visible);

            Sesion.Clic(f, "label42");
            Sesion.EnPagina(f, "tabPage5");
            Sesion.Clic(f, "label22");
            // The seed shown again on the QR page is turned into the current TOTP.
            Sesion.Escribir(f, "textBoxPin", Sesion.Totp(Sesion.Campo<Label>(f, "label49").Text));
            Sesion.Clic(f, "label16");
            Assert.True(Globals.serviciosActivosFirma, Sesion.Mensaje(f));
        }
    }
}
