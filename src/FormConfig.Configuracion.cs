/*
 * Handles the configuration form's clicks: paired on/off picture boxes act as radio buttons, some
 * choices are sent to Globals, other clicks switch tabs, and overlay panels are shown or hidden.
 * Each radio choice sets all four images of its pair in one step, so only one option of the pair
 * appears selected. Many handlers just forward to a shared helper. preguntarDesactivar opens a
 * confirmation panel in whichever tab is current, and several labels and images open certificate
 * details through Certificate.verDetalleCertificado.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

using CylaVik.conf;

using QRCoder;
using System.Security.Cryptography.Xml;

namespace WelleTro
{
    public partial class FormConfig : Form
    {

        /// <summary>
        /// Shows the trust chain toggle as on or off. cargar only matters when activar is true, so
        /// cargarCadenaConfianza runs only from the off image's click; other callers can update the
        /// images without loading anything.
        /// </summary>
        void activarCadenaConfianza(bool activar, bool cargar = false)
        {
            // Both images are hidden first; each branch below then makes exactly one of the pair
            // visible.
            pBox_radio_4_off.Visible = false;
            pBox_radio_4_on.Visible = false;
            if (activar)
            {
                pBox_radio_4_off.Visible = false;
                pBox_radio_4_on.Visible = true;
                if (cargar)
                {
                    // Loading happens after the on image is shown, so the toggle already reads as
                    // active while the chain loads.
                    cargarCadenaConfianza();
                }
            }
            else
            {
                pBox_radio_4_off.Visible = true;
                pBox_radio_4_on.Visible = false;
            }
        }

        private void pBox_radio_4_off_Click(object sender, EventArgs e)
        {
            // Clicking the off image turns the chain on and loads it.
            activarCadenaConfianza(true, true);
        }

        private void pBox_radio_4_on_Click(object sender, EventArgs e)
        {
            // Clicking the on image turns the chain off; nothing is loaded or cleared here.
            activarCadenaConfianza(false, false);
        }

        private void imgCadenaOn_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox41_Click(object sender, EventArgs e)
        {
            // This and many handlers below open the same confirmation panel through
            // preguntarDesactivar.
            preguntarDesactivar();
        }

        private void pictureBox42_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage16;
        }

        private void pictureBox37_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage3;
        }

        private void pictureBox40_Click(object sender, EventArgs e)
        {
            iniciarCambiarContrasena(true);
        }

        private void pictureBox38_Click(object sender, EventArgs e)
        {
            // asyncfunction receives the current tab together with the certificate list callback.
            asyncfunction(this.tabControl1.SelectedTab, verListaCertificados);
        }

        private void label82_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage16;
        }

        private void pictureBox46_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage16;
        }

        private void pictureBox28_Click(object sender, EventArgs e)
        {
            preguntarDesactivar();
        }

        private void pictureBox36_Click(object sender, EventArgs e)
        {
            preguntarDesactivar();
        }

        /// <summary>
        /// Opens the deactivation confirmation over the current tab. label27 and pictureBox32 close
        /// it by hiding the panel, while label36 and pictureBox45 confirm by calling desactivar.
        /// </summary>
        void preguntarDesactivar()
        {
            // A WinForms control has only one parent, so adding the panel to the current tab's
            // controls moves it from its previous tab and it opens wherever the user is.
            this.tabControl1.SelectedTab.Controls.Add(this.extendedPanel2);
            this.extendedPanel2.Visible = true;
            // Brings the panel above the tab's other controls so it is not drawn behind them.
            this.extendedPanel2.BringToFront();
        }

        private void label109_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Selects the environment. "prod" turns on the a pair and "qa" turns on the b pair. The
        /// match is case sensitive, so "QA" falls to the default case.
        /// </summary>
        void activarAmbiente(string entorno)
        {
            switch (entorno)
            {
                case "qa":
                    this.pBox_ambiente_a_on.Visible = false;
                    this.pBox_ambiente_a_off.Visible = true;
                    this.pBox_ambiente_b_on.Visible = true;
                    this.pBox_ambiente_b_off.Visible = false;
                    break;
                case "prod":
                    this.pBox_ambiente_a_on.Visible = true;
                    this.pBox_ambiente_a_off.Visible = false;
                    this.pBox_ambiente_b_on.Visible = false;
                    this.pBox_ambiente_b_off.Visible = true;
                    break;
                default:
                    // An unknown value shows an error and returns before Globals is called,
                    // leaving both images and the stored environment unchanged.
                    msgGeneral("Error", "No se reconoce el ambiente");
                    return;
            }
            // Reached only for "qa" or "prod". For example, activarAmbiente("qa") shows a off and
            // b on, then passes "qa" on.
            Globals.updateEnviorment(entorno);
        }

        private void pBox_ambiente_a_off_Click(object sender, EventArgs e)
        {
            activarAmbiente("prod");
        }

        private void pBox_ambiente_b_off_Click(object sender, EventArgs e)
        {
            activarAmbiente("qa");
        }

        private void pBox_otp_a_off_Click(object sender, EventArgs e)
        {
            activarModoOtp("app", true);
        }

        private void pBox_otp_b_off_Click(object sender, EventArgs e)
        {
            activarModoOtp("email", true);
        }

        /// <summary>
        /// Selects the OTP mode: "app" turns on the a pair and "email" turns on the b pair. update
        /// defaults to false, so a caller can set the images from an existing value without writing
        /// it back; the click handlers pass true.
        /// </summary>
        void activarModoOtp(string modo, bool update=false)
        {
            // The trace runs before validation, so unrecognized modes are logged as well.
            Trace.WriteLine("modo: " + modo);
            switch (modo)
            {
                case "app":
                    this.pBox_otp_a_on.Visible = true;
                    this.pBox_otp_a_off.Visible = false;
                    this.pBox_otp_b_on.Visible = false;
                    this.pBox_otp_b_off.Visible = true;
                    break;
                case "email":
                    this.pBox_otp_a_on.Visible = false;
                    this.pBox_otp_a_off.Visible = true;
                    this.pBox_otp_b_on.Visible = true;
                    this.pBox_otp_b_off.Visible = false;
                    break;
                default:
                    msgGeneral("Error", "No se reconoce la modalidad del OTP");
                    // Unknown modes return here, so Globals.updateModoOtp is never called for
                    // them.
                    return;
            }
            if (update)
            {
                Globals.updateModoOtp(modo);
            }
        }

        private void pictureBox20_Click(object sender, EventArgs e)
        {
            // Forwards the same sender and arguments, so btnPrimerIngreso_Click sees this picture
            // box as its sender.
            this.btnPrimerIngreso_Click(sender, e);
        }

        /// <summary>
        /// Cuts value to at most maxLength characters. "abcdef" with 4 gives "abcd", and "abc" with
        /// 4 is returned whole. Null and empty strings are returned as they are. A negative
        /// maxLength with a non-empty string makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public string stringTruncate(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }

        private void label27_Click(object sender, EventArgs e)
        {
            this.extendedPanel2.Visible = false;
        }

        private void label36_Click(object sender, EventArgs e)
        {
            desactivar();
        }

        private void pictureBox45_Click(object sender, EventArgs e)
        {
            desactivar();
        }

        private void pictureBox47_Click(object sender, EventArgs e)
        {
            this.preguntarDesactivar();
        }

        private void pictureBox32_Click(object sender, EventArgs e)
        {
            this.extendedPanel2.Visible = false;
        }

        private void label79_Click_1(object sender, EventArgs e)
        {
            this.extendedPanel3.Visible = false;
        }

        private void label48_Click(object sender, EventArgs e)
        {
            this.extendedPanel3.Visible = false;
        }

        private void pictureBox49_Click(object sender, EventArgs e)
        {
            this.extendedPanel3.Visible = false;
        }

        private void pictureBox52_Click(object sender, EventArgs e)
        {
            this.preguntarDesactivar();
        }

        private void pictureBox53_Click(object sender, EventArgs e)
        {
            this.preguntarDesactivar();
        }

        private void label29_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage16;
        }

        private void pictureBox57_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage16;
        }

        private void label59_Click(object sender, EventArgs e)
        {
            // Moves to the tab that comes before the password change.
            this.tabControl1.SelectedTab = this.tmpAntesDeCambiarContrasena;
        }

        private void pictureBox27_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tmpAntesDeCambiarContrasena;
        }

        private void label23_Click(object sender, EventArgs e)
        {
            this.preguntarDesactivar();
        }

        private void pictureBox18_Click(object sender, EventArgs e)
        {
            this.preguntarDesactivar();
        }

        private void pictureBox55_Click(object sender, EventArgs e)
        {
            this.preguntarDesactivar();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage3;
        }

        private void pictureBox23_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage3;
        }

        private void label109_Click_1(object sender, EventArgs e)
        {
            this.extendedPanel4.Visible = false;
        }

        private void pictureBox62_Click(object sender, EventArgs e)
        {
            this.extendedPanel4.Visible = false;
        }

        private void label67_Click_1(object sender, EventArgs e)
        {
            asyncfunction(this.tabControl1.SelectedTab, verListaCertificados);
            // The panel is hidden as soon as asyncfunction returns.
            this.extendedPanel4.Visible = false;
        }

        private void pictureBox61_Click(object sender, EventArgs e)
        {
            asyncfunction(this.tabControl1.SelectedTab, verListaCertificados);
            this.extendedPanel4.Visible = false;
        }

        private void label83_Click(object sender, EventArgs e)
        {
            // Several labels and the picture box below share this static call to open certificate
            // details.
            Certificate.verDetalleCertificado();
        }

        private void labelUsuarioActivo_Click(object sender, EventArgs e)
        {
            Certificate.verDetalleCertificado();
        }

        /// <summary>
        /// This pair only changes image visibility. Unlike activarModoOtp, no choice is stored
        /// here.
        /// </summary>
        private void radio_otp_asoc_a_off_Click(object sender, EventArgs e)
        {
            this.radio_otp_asoc_a_on.Visible = true;
            this.radio_otp_asoc_a_off.Visible = false;
            this.radio_otp_asoc_b_on.Visible = false;
            this.radio_otp_asoc_b_off.Visible = true;
        }

        private void radio_otp_asoc_b_off_Click(object sender, EventArgs e)
        {
            this.radio_otp_asoc_a_on.Visible = false;
            this.radio_otp_asoc_a_off.Visible = true;
            this.radio_otp_asoc_b_on.Visible = true;
            this.radio_otp_asoc_b_off.Visible = false;
        }

        private void pictureBox59_Click(object sender, EventArgs e)
        {
            this.preguntarDesactivar();
        }

        private void labelNombreActivo_Click(object sender, EventArgs e)
        {
            Certificate.verDetalleCertificado();
        }

        private void labelDescription_Click(object sender, EventArgs e)
        {
            Certificate.verDetalleCertificado();
        }

        private void labelSubordinadaActiva_Click(object sender, EventArgs e)
        {
            Certificate.verDetalleCertificado();
        }

        private void pictureBox35_Click(object sender, EventArgs e)
        {
            Certificate.verDetalleCertificado();
        }

        private void label66_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Managed components are released only when disposing is true, and only if the designer
        /// created a container. base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
