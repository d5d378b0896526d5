/*
 * Drives the account pages of FormConfig through the Sesion helpers, which click and type into
 * controls by name. Each test checks the outcome in labels, in the service's list of linked users,
 * in the saved configuration, in the registry and in the certificate that
 * Certificate.buscarCertificadoActivo finds. xUnit builds a new instance for every test, so each
 * test gets its own form, opened right after Sesion.Reiniciar; Dispose closes it and resets again.
 * Tests that change the service side either set up the state they need first or put it back in a
 * finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using CylaVik.conf;
using Microsoft.Win32;
using WelleTro;
using Xunit;

namespace CylaVik.Tests
{
    /// <summary>
    /// Jobs 12 to 18, with an active session of anatorres: PIN change, linked certificates,
    /// settings, certificate view, log out and expiry.
    /// </summary>
    public class CuentaTests : IDisposable
    {
        private readonly FormConfig f;

        public CuentaTests()
        {
            Sesion.Reiniciar();
            f = Sesion.Abrir();
        }

        public void Dispose()
        {
            f.Dispose();
            Sesion.Reiniciar();
        }

        /// <summary>
        /// Returns the first button in the named panel whose Name starts with the prefix and whose
        /// left edge equals x, or null when none does. Several buttons in a row share a prefix, so
        /// x picks the column: in panel5, 0 switches the signing user and 300 opens the removal
        /// step, as the tests below show.
        /// </summary>
        private Button Boton(string panel, string nombre, int x)
        {
            return Sesion.Campo<Panel>(f, panel).Controls.OfType<Button>().FirstOrDefault(b => b.Name.StartsWith(nombre) && b.Left == x);
        }

        [Fact]
        public void CambiarContrasenaConOtp()
        {
            Sesion.Activar(f, "anarep", "Firma2024");
            Sesion.Clic(f, "pictureBox40");
            Sesion.EnPagina(f, "tabPage4");
            Sesion.Escribir(f, "textBoxOldPin", "Firma2024");
            Sesion.Escribir(f, "textBoxNewPin", "Nueva2025");
            Sesion.Escribir(f, "textBoxNewPinConfirm", "Nueva2025");
            Sesion.Escribir(f, "textBoxCambioOtp", Sesion.Totp(f.OTPCrearSemilla("anarep", "Firma2024")));
            try
            {
                Sesion.Clic(f, "label21");
                Assert.True(Sesion.Campo<Panel>(f, "extendedPanel_Felicitaciones").Visible, Sesion.Mensaje(f));
                // Loading certificates with the new password gives a non-empty second element, so
                // the service took the change, not only the form.
                Assert.NotEmpty(Certificate.loadCertificates("anarep", "Nueva2025", Sesion.Ruta("signCipher"), "POST", false)[1]);
            }
            finally
            {
                // Runs even when an assertion fails and sets the password back through the
                // service. Without it the service keeps the new password, and tests that sign in
                // with the old one would fail.
                Certificate.changePin(Sesion.Ruta("pinChangeCipher"), "POST", "anarep", "Nueva2025", "Firma2024");
            }
        }

        [Fact]
        public void AsociarCertificadoDelMismoTitular()
        {
            try
            {
                Certificate.removeCert(Sesion.Ruta("removeCertCipher"), "POST", "anatorres", "Clave2024", "anarep");
            }
            catch (Exception)
            {
                // not linked
            }
            // With false, as in IngresoTests, the linked user's first sign-in goes through the QR
            // page. That is why tabPage5 appears below before the OTP is asked for on tabPage12.
            Sesion.Inscribir("anarep", "Firma2024", false);
            Sesion.Activar(f, "anatorres", "Clave2024");

            Sesion.Clic(f, "label52");
            Sesion.EnPagina(f, "tabPage15");
            Assert.Null(Boton("panel6", "rtorres|&|", 280));
            Sesion.Clic(Boton("panel6", "anarep|&|", 280));
            Assert.Equal("anarep", Sesion.Campo<Label>(f, "label121").Text);

            Sesion.Escribir(f, "textBox1", "Firma2024");
            Sesion.Clic(f, "label62");
            Sesion.EnPagina(f, "tabPage5");
            Sesion.Clic(f, "label22");
            Sesion.EnPagina(f, "tabPage12");
            // This OTP is the linked user's, made from that user's own name and password; removing
            // a link further down takes the account owner's OTP instead.
            Sesion.Escribir(f, "textBox3", Sesion.Totp(f.OTPCrearSemilla("anarep", "Firma2024")));
            Sesion.Clic(f, "label62");

            Assert.Equal("Certificado asociado.", Sesion.Campo<Label>(f, "label50").Text);
            Assert.Equal("anarep", (string)Sesion.Hijos("anatorres", "Clave2024")[0]["userId"]);
        }

        [Fact]
        public void FirmarConElCertificadoAsociadoElegido()
        {
            // Creates the link directly through the service, so this test only covers choosing it
            // in the form.
            Sesion.Asociar("anatorres", "Clave2024", "anarep", "Firma2024");
            Sesion.Activar(f, "anatorres", "Clave2024");

            Sesion.Clic(f, "label68");
            Sesion.EnPagina(f, "tabPage13");
            Sesion.Clic(Boton("panel5", "anarep", 0));
            Sesion.Clic(f, "label72");

            Assert.Equal("Usuario firmante: anarep", Sesion.Campo<Label>(f, "labelUsuarioActivo").Text);
            Assert.Equal("Usuario Master: anatorres", Sesion.Campo<Label>(f, "label83").Text);
            // This e-mail differs from the one IngresoTests finds in the account user's own
            // certificate, so the active certificate is the linked user's.
            Assert.Contains("E=ana.torres@andina.example", Certificate.buscarCertificadoActivo().Subject);
        }

        [Fact]
        public void RetirarCertificadoAsociadoConElOtpDeLaCuenta()
        {
            Sesion.Asociar("anatorres", "Clave2024", "anarep", "Firma2024");
            Sesion.Activar(f, "anatorres", "Clave2024");

            Sesion.Clic(f, "label68");
            Sesion.Clic(Boton("panel5", "anarep", 300));
            Assert.Equal("anatorres", Sesion.Campo<Label>(f, "label78").Text);
            Sesion.Escribir(f, "textBox4", Sesion.Totp(f.OTPCrearSemilla("anatorres", "Clave2024")));
            Sesion.Clic(f, "label77");

            Assert.Equal("Certificado retirado.", Sesion.Mensaje(f));
            Assert.Empty(Sesion.Hijos("anatorres", "Clave2024"));
        }

        [Fact]
        public void ConfiguracionGuardaCadaOpcion()
        {
            Sesion.Activar(f, "anatorres", "Clave2024");

            Sesion.Clic(f, "pBox_ambiente_b_off");
            Sesion.Clic(f, "pBox_otp_b_off");
            string basica = File.ReadAllText(Path.Combine(Sesion.Carpeta, "configBasic"));
            Assert.Contains("entorno = qa", basica);
            Assert.Contains("tipo_otp = email", basica);

            string almacenamiento = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Cryptography\Configuration\Local\Default\00010001\KEY_STORAGE";
            // Sets a known one-item provider list first, so the check below sees exactly what the
            // KSP option adds.
            Registry.SetValue(almacenamiento, "Providers", new[] { "Microsoft Software Key Storage Provider" });
            Sesion.Clic(f, "pBox_radio_2_b_off");
            Sesion.Clic(f, "pictureBox_radio_1_off");
            Sesion.Clic(f, "pBox_radio_3_a_off");
            var usuario = Globals.loadConfig("anatorres");
            Assert.Equal(".p7s", usuario["Env"]["extension"]);
            Assert.Equal("1", usuario["Env"]["extensionoriginal"]);
            Assert.Equal("KSP", usuario["Env"]["proveedor"]);
            // The option appends the program's own provider name after the existing entry: one
            // entry before, two after.
            Assert.Equal(new[] { "Microsoft Software Key Storage Provider", (string)Globals._data_["KSPProviderName"] }, (string[])Registry.GetValue(almacenamiento, "Providers", null));
            Assert.NotNull(Certificate.buscarCertificadoActivo());

            Sesion.Clic(f, "pBox_radio_4_off");
            Assert.Equal("Carga exitosa.", Sesion.Mensaje(f));
            X509Store raiz = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            raiz.Open(OpenFlags.ReadOnly);
            // The certificate at the rootCertificateProd path must now be among the current user's
            // trusted roots, compared with Equals.
            Assert.Contains(raiz.Certificates.Cast<X509Certificate2>(), c => c.Equals(new X509Certificate2((string)Globals._data_["rootCertificateProd"])));
        }

        [Fact]
        public void VerCertificadoBuscaElCertificadoActivo()
        {
            Assert.Null(Certificate.buscarCertificadoActivo());
            Sesion.Activar(f, "anatorres", "Clave2024");
            // GetNameInfo returns the simple name without its attribute type, so the prefix is
            // added before comparing it with a CN value.
            Assert.Equal("CN=Ana Torres", "CN=" + Certificate.buscarCertificadoActivo().GetNameInfo(X509NameType.SimpleName, false));
        }

        [Fact]
        public void CerrarSesionExpirarYCerrarRetiranElCertificado()
        {
            Sesion.Activar(f, "anatorres", "Clave2024");
            Sesion.Clic(f, "pictureBox41");
            Assert.True(Sesion.Campo<Panel>(f, "extendedPanel2").Visible);
            Sesion.Clic(f, "label36");
            Sesion.EnPagina(f, "tabPage1");
            Assert.False(Globals.serviciosActivosFirma);
            Assert.Null(Certificate.buscarCertificadoActivo());

            // In IngresoTests a last argument of "5" gives timer1 an Interval of 300000 ms; here
            // the interval is then cut to 1 ms, so expiry comes at the next tick.
            Sesion.Activar(f, "anatorres", "Clave2024", "1");
            Timer sesion = Sesion.Campo<Timer>(f, "timer1");
            sesion.Interval = 1;
            DateTime limite = DateTime.Now.AddSeconds(10);
            // Esperar is called until the timer has turned the services off or 10 seconds pass;
            // the assertions after the loop fail on a timeout.
            while (Globals.serviciosActivosFirma && DateTime.Now < limite)
                Sesion.Esperar(f);
            Assert.False(Globals.serviciosActivosFirma);
            Assert.Null(Certificate.buscarCertificadoActivo());

            Sesion.Activar(f, "anatorres", "Clave2024");
            // The expiry balloon goes with its icon while the message loop still runs: Close ends
            // it with Application.Exit, and a balloon left to the finalizer throws when the run ends.
            Sesion.Campo<NotifyIcon>(f, "notifyIcon1").Visible = false;
            f.Close();
            // Closing the form with an active session must also remove the certificate.
            Assert.Null(Certificate.buscarCertificadoActivo());
        }
    }
}
