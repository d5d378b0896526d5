/*
 * Runs the session side of the configuration form: a first login that loads the user's
 * certificates and then routes to QR enrollment or to OTP entry, PIN changes, emailed one-time
 * codes, OTP reset requests, listing certificates available for association, and tray and window
 * behavior. Endpoints come from Globals._data_["router"], and the certificate and email work goes
 * through Certificate and ApiEmail. Form fields carry state between steps: SELECTED_USER,
 * sAvailableCertificates, seguridadOTP, semillaIngreso, CERT_SERIALNUMBER and the pending email
 * codes. consultaSinOtp has to run first, because the reset, association and listing handlers read
 * the certificate JSON and serial number it stores. Server-bound actions are wrapped in
 * asyncfunction, which shows a loading panel while they run.
 */
namespace WelleTro
{
    using CylaVik;
    using CylaVik.conf;
    using Newtonsoft.Json.Linq;
    using OtpNet;
    using WelleTro;
    using QRCoder;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class FormConfig : Form
    {
        /// <summary>
        /// Clears every PIN-change field and hides the OTP box with its label and icon. The box is
        /// shown again only when the current session was routed to OTP entry (seguridadOTP).
        /// </summary>
        private void labelCambiarPass_Click(object sender, EventArgs e)
        {
            this.textBoxOldPin.Text = "";
            this.textBoxNewPin.Text = "";
            this.textBoxNewPinConfirm.Text = "";
            this.textBoxCambioOtp.Text = "";
            this.textBoxCambioOtp.Visible = false;
            this.label11.Visible = false;
            this.pictureBox11.Visible = false;
            if (this.seguridadOTP)
            {
                this.textBoxCambioOtp.Visible = true;
                this.label11.Visible = true;
                this.pictureBox11.Visible = true;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            this.txtUserName.Focus();
        }

        private void label3_Click(object sender, EventArgs e)
        {
            this.txtPassword.Focus();
        }

        private void label7_Click(object sender, EventArgs e)
        {
            this.textBoxPin.Focus();
        }

        /// <summary>
        /// Opens PIN change with the OTP variant, which is the one that can show the OTP box.
        /// </summary>
        private void buttonIngresar_Click(object sender, EventArgs e)
        {
            this.iniciarCambiarContrasena(true);
        }

        /// <summary>
        /// Enter moves focus to the password box. Any printable character that is not a letter or
        /// digit is swallowed, while control keys such as Backspace still pass through.
        /// </summary>
        private void txtUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.txtPassword.Focus();
            }
            if (!char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void pictureBoxOnline_Click(object sender, EventArgs e)
        {
            this.desactivar();
        }

        /// <summary>
        /// Ends the signing session. It turns off the global signing flag, removes the loaded
        /// certificates from the provider, switches the tray icon to its inactive look, and wipes
        /// the password, PIN, selected user, certificate JSON, OTP flag and seed. It then closes
        /// _memory if one exists and returns to the first tab.
        /// </summary>
        public void desactivar()
        {
            Globals.serviciosActivosFirma = false;
            this.eliminarCertificados();
            this.notifyIcon1.Text = "CylaVik (WELLANO)";
            this.notifyIcon1.Icon = this.IcoLogoInactivo;
            this.txtPassword.Text = "";
            this.textBoxPin.Text = "";
            SELECTED_USER = "";
            this.sAvailableCertificates = "";
            this.seguridadOTP = false;
            this.semillaIngreso = "";
            if (this._memory != null)
            {
                this._memory.close();
            }
            this.tabControl1.SelectedTab = this.tabPage1;
            this.extendedPanel2.Visible = false;
        }

        /// <summary>
        /// Checks run in a fixed order and throw on the first failure, so only one message is shown
        /// at a time. Blank tests and comparisons use trimmed values, but the regex tests newpin
        /// untrimmed, so a trailing space makes it fail.
        /// </summary>
        public void validarChangePin(string user, string oldpin, string newpin, string newpinconfirm)
        {
            if (user.Trim() == "")
            {
                throw new Exception("Debe ingresar el usuario.\n");
            }
            if (oldpin.Trim() == "")
            {
                throw new Exception("Debe ingresar el pin anterior.\n");
            }
            if (newpin.Trim() == "")
            {
                throw new Exception("Debe ingresar el nuevo pin.\n");
            }
            if (newpinconfirm.Trim() == "")
            {
                throw new Exception("Debe ingresar la confirmación del nuevo pin.\n");
            }
            if (newpin.Trim() != newpinconfirm.Trim())
            {
                throw new Exception("El nuevo pin y su confirmación no son iguales.\n");
            }
            if (newpin.Trim() == oldpin.Trim())
            {
                throw new Exception("El nuevo pin debe ser diferente al anterior.\n");
            }
            // Example: "abc12" is rejected (5 characters), "abc123" and "ABC123xyz789" pass, and
            // "abc-123" is rejected because of the dash.
            Regex myRegExPin = new Regex(@"^[A-Za-z0-9]{6,12}$");
            if (!myRegExPin.IsMatch(newpin))
            {
                throw new Exception("El nuevo pin puede tener solo numeros y/o letras con longitud entre 6 y 12 caracteres.\n");
            }
        }

        /// <summary>
        /// Validates the inputs, optionally checks an app OTP, then asks the server to change the
        /// PIN. Any exception, from validation, the OTP check or the server call, ends up in the
        /// general error panel.
        /// </summary>
        public void cambiarContrasena()
        {
            try
            {
                string user = this.txtUserName.Text;
                string oldpin = this.textBoxOldPin.Text;
                string newpin = this.textBoxNewPin.Text;
                string newpinconfirm = this.textBoxNewPinConfirm.Text;
                string otpNew = this.textBoxCambioOtp.Text;
                string semilla = "";
                string finalUrl = (string)Globals._data_["router"]["pinChangeCipher"]["fullPath"];
                string finalUrlmethod = (string)Globals._data_["router"]["pinChangeCipher"]["method"];
                this.validarChangePin(user, oldpin, newpin, newpinconfirm);
                // The OTP is checked only when all four hold: the session went through OTP entry,
                // Globals.hasOTP is "1", OTP mode is not email, and the OTP box is showing. The
                // no-OTP variant of iniciarCambiarContrasena hides the box, so it skips this
                // block.
                if ((this.seguridadOTP && (Globals.hasOTP == "1")) && ((Globals.modoOtp != "email") && this.textBoxCambioOtp.Visible))
                {
                    if (otpNew.Trim() == "")
                    {
                        throw new Exception("Debe ingresar el OTP");
                    }
                    // The seed is derived from the user and the old PIN, so the code typed here is
                    // checked against that seed.
                    semilla = this.OTPCrearSemilla(user, oldpin);
                    this.validarOTP(semilla, otpNew);
                }
                Certificate.changePin(finalUrl, "POST", user, oldpin, newpin);
                // The success panel is placed inside the PIN tab. Clicking it calls desactivar, so
                // a PIN change always ends the session.
                this.tabPage4.Controls.Add(this.extendedPanel_Felicitaciones);
                this.extendedPanel_Felicitaciones.Visible = true;
                this.extendedPanel_Felicitaciones.BringToFront();
                this.label31.Focus();
            }
            catch (Exception exception)
            {
                this.msgGeneral("Error", exception.Message);
            }
        }

        private void buttonTerminarCambiar_Click(object sender, EventArgs e)
        {
            // Runs the PIN change behind the loading panel on the PIN tab.
            this.asyncfunction(this.tabPage4, new Action(this.cambiarContrasena));
        }

        private void label10_Click(object sender, EventArgs e)
        {
            this.textBoxNewPin.Focus();
        }

        private void textBoxOldPin_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxOldPin.Text == "")
            {
                this.label8.Visible = true;
            }
            else
            {
                this.label8.Visible = false;
            }
        }

        private void textBoxNewPin_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxNewPin.Text == "")
            {
                this.label10.Visible = true;
            }
            else
            {
                this.label10.Visible = false;
            }
        }

        private void textBoxNewPinConfirm_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxNewPinConfirm.Text == "")
            {
                this.label9.Visible = true;
            }
            else
            {
                this.label9.Visible = false;
            }
        }

        private void label8_Click(object sender, EventArgs e)
        {
            this.textBoxOldPin.Focus();
        }

        private void label9_Click(object sender, EventArgs e)
        {
            this.textBoxNewPinConfirm.Focus();
        }

        private void buttonCambiarPass_Click(object sender, EventArgs e)
        {
            this.labelCambiarPass_Click(sender, e);
        }

        /// <summary>
        /// Shows the placeholder label while the OTP box is empty, like the other PIN boxes do.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxCambioOtp.Text == "")
            {
                this.label11.Visible = true;
            }
            else
            {
                this.label11.Visible = false;
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {
            this.textBoxCambioOtp.Focus();
        }

        private void labelTerminarCambiar_Click(object sender, EventArgs e)
        {
            this.buttonTerminarCambiar_Click(sender, e);
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Restores the window from the tray and shows a session-expired balloon for 30 seconds.
        /// </summary>
        public void cambiarFormStateNormal()
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;

            try
            {
                this.notifyIcon1.BalloonTipTitle = "CylaVik (WELLANO)";
                this.notifyIcon1.BalloonTipText = "Tiempo de sesión expirado.";
                // A balloon failure is only traced so the window still comes back.
                this.notifyIcon1.ShowBalloonTip(30000);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("Error time.");
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Runs cambiarFormStateNormal through Invoke, on the thread that owns the form, so callers
        /// on other threads can restore the window.
        /// </summary>
        public void invocarFormStateNormal()
        {
            this.Invoke(new MethodInvoker(this.cambiarFormStateNormal));
        }

        private void FormConfig_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.notifyIcon1.BalloonTipText = "Activo en la barra de notificaciones.";
                this.notifyIcon1.BalloonTipTitle = "CylaVik (WELLANO)";
                // The form hides instead of staying minimized, so only the tray icon remains.
                this.notifyIcon1.ShowBalloonTip(10000);
                this.Hide();
            }
        }

        private void textBoxOldPin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxNewPin.Focus();
            }
        }

        private void textBoxNewPin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxNewPinConfirm.Focus();
            }
        }

        /// <summary>
        /// Enter moves to the OTP box when it is visible. Otherwise Enter submits the PIN change
        /// straight away.
        /// </summary>
        private void textBoxNewPinConfirm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (this.textBoxCambioOtp.Visible)
                {
                    this.textBoxCambioOtp.Focus();
                }
                else
                {
                    this.buttonTerminarCambiar_Click(sender, e);
                }
            }
        }

        private void textBoxCambioOtp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.buttonTerminarCambiar_Click(sender, e);
            }
        }

        /// <summary>
        /// Both exit paths remove the loaded certificates from the provider before the process
        /// ends.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.eliminarCertificados();
            Environment.Exit(0);
        }

        private void FormConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.eliminarCertificados();
            Application.Exit();
        }

        public void eliminarCertificados()
        {
            Certificate.removeCertificadoProvider();
        }

        /// <summary>
        /// Loads the root and intermediate certificate files named in the configuration. It uses
        /// the QA entries when the environment is "qa" and the production entries otherwise, and
        /// reports success or failure in the general panel.
        /// </summary>
        private void cargarCadenaConfianza()
        {
            try
            {
                string rootFile = (string)Globals._data_["rootCertificateProd"];
                string subFile = (string)Globals._data_["subCertificateProd"];
                if (Globals.enviorment == "qa")
                {
                    rootFile = (string)Globals._data_["rootCertificateQa"];
                    subFile = (string)Globals._data_["subCertificateQa"];
                }
                Certificate.cargarCertificadoCadena(rootFile, subFile);
                this.msgGeneral("Información", "Carga exitosa.");
            }
            catch (Exception exception)
            {
                this.msgGeneral("Error", exception.Message);
            }
        }

        public void consultaSinOtpDesdeReset()
        {
            this.consultaSinOtp(true);
        }

        public void consultaSinOtpNormal()
        {
            this.consultaSinOtp(false);
        }

        /// <summary>
        /// First login step. After validarSeguridad accepts the credentials, it resets the email
        /// OTP state, reloads the configuration for the user, and fetches the user's certificates.
        /// The server's first result picks the next view: "1" means the user still has to enroll
        /// the app via QR, and "2" means the user goes to code entry. desdeReset marks a re-query
        /// after an OTP reset.
        /// </summary>
        public void consultaSinOtp(bool desdeReset)
        {
            try
            {
                string user = this.txtUserName.Text;
                string password = this.txtPassword.Text;
                this.validarSeguridad(user, password);
                // A code of 0 means no email code is pending, and 3 is the number of attempts
                // allowed for an emailed code.
                TEMP_OTP_EMAIL_CODE = 0;
                TEMP_OTP_EMAIL_CODE_ATTEMPS = 3;
                this.button4.Visible = true;
                this.label17.Visible = true;
                Globals.updateUserDefault(user);
                loadConfig(user);
                // Actualizar configuración en _data_
                Globals._data_ = Globals.buscarParametrosApp(Globals.enviorment);
                string finalUrl = (string)Globals._data_["router"]["signCipher"]["fullPath"];
                string finalUrlmethod = (string)Globals._data_["router"]["signCipher"]["method"];

                System.Diagnostics.Trace.WriteLine(finalUrl);
                
                string viewNextController = "";
                this.seguridadOTP = false;
                // Returns two strings: [0] is the next-view code and [1] is the certificates as a
                // JSON array, whose first entry is used below.
                string[] lstSelected = Certificate.loadCertificates(user, password, finalUrl, finalUrlmethod, false,true, "");
                viewNextController = lstSelected[0];
                this.sAvailableCertificates = lstSelected[1];
                // The login seed comes from the user and the password. It feeds the QR URI when
                // enrolling.
                this.semillaIngreso = this.OTPCrearSemilla(user, password);
                this.label15.Text = "Ingresa el código OTP generado desde la App de tu movil";
                this.label57.Visible = false;
                this.label58.Visible = false; 
                // Fields of the first certificate: [0] is a name, [1] is shown in label81, [2] is
                // the email address, [3] is a type description, and an optional [4] is the serial
                // number.
                this._aDataCert_principal = this.extraerDatosCertificado(this.sAvailableCertificates);
                this.label105.Text = user;
                this.label104.Text = this._aDataCert_principal[0];
                this.label81.Text = this._aDataCert_principal[1];
                this.label81.Visible = true;
                // The type is the text before "por". For example "Persona Natural por ..." gives
                // "Persona Natural", which also hides label81. A description without "por" is used
                // whole.
                string[] split = this._aDataCert_principal[3].Split(new string[] { "por" }, StringSplitOptions.None);
                string auxTipoCert = "";
                if (split.Length != 0)
                {
                    auxTipoCert = split[0];
                    auxTipoCert = auxTipoCert.Trim();
                }           
                
                if (auxTipoCert.ToLower() == "persona natural")
                {
                    this.label81.Visible = false;
                }
                
                this.label20.Text = auxTipoCert;
                string keyAlgoritm = this.extraerAlgoritmoCertificado(this.sAvailableCertificates);
                CERT_SERIALNUMBER = "";
                this.label69.Text = this.txtUserName.Text;
                // The serial is set only when the certificate data has five fields. Otherwise it
                // stays empty, and verListaCertificados then refuses to list.
                if (this._aDataCert_principal.Length == 5)
                {
                    CERT_SERIALNUMBER = this._aDataCert_principal[4];
                }
                // In email mode (not on a reset re-query), certificates whose type contains the
                // configured SIIF text are rejected. Any other certificate gets an emailed code,
                // and the flow is forced into code entry.
                if (Globals.modoOtp == "email" && !desdeReset)
                {
                    this.label15.Text = "Ingresa el código OTP enviado al email";
                    System.Diagnostics.Trace.WriteLine(_aDataCert_principal[3].Trim().ToLower());
                    string SIIF = (string)Globals._data_["SIIF"];
                    if (this._aDataCert_principal.Length > 3 && this._aDataCert_principal[3].Trim().ToLower().Contains(SIIF.ToLower()))
                    {
                        throw new Exception("Los certificados de tipo "+SIIF+" no permiten OTP por email. Cambie a la opción OTP -> App");
                    }
                    // If sending fails, the exception skips the view switch below and the catch
                    // clears the pending code.
                    this.enviarOtpEmail(user, this._aDataCert_principal);
                    viewNextController = "2";
                    this.button4.Visible = false;
                    this.label17.Visible = false;
                }
                switch (viewNextController)
                {
                    // Enrollment: builds the OTP URI from the user and the login seed, shows the
                    // seed as text and as a QR code, and opens the QR tab. When reached from a
                    // reset, it also hides the reset notice panel.
                    case "1":
                        this.banderaQrAsociar = "normal";
                        this.button4.Visible = false;
                        this.label17.Visible = false;
                        string textToEncode = this.OTPCrearURI(user, this.semillaIngreso);
                        this.label49.Text = this.semillaIngreso;
                        this.generarQr(textToEncode);
                        this.tabControl1.SelectedTab = this.tabPage5;
                        if (desdeReset)
                        {
                            this.extendedPanel_resetotp_entenido.Visible = false;
                        }
                        this.label22.Focus();
                        break;

                    // Code entry. A reset re-query returns here, before SELECTED_USER and
                    // updateConfig, and leaves the current tab as it is.
                    case "2":
                        this.seguridadOTP = true;
                        if (desdeReset)
                        {
                            return;
                        }
                        this.tabControl1.SelectedTab = this.tabPage2;
                        break;
                }
                this.SELECTED_USER = user;
                // Saves the connection settings (host, signing path, environment, provider type,
                // port, SSL flag and key algorithm) for this user.
                this.updateConfig(user, (string)Globals._data_["DLL"]["host"], (string)Globals._data_["router"]["signCipher"]["path"], Globals.enviorment, Globals.ProviderType, (string)Globals._data_["DLL"]["port"], (string)Globals._data_["DLL"]["ssl"], keyAlgoritm);
            }
            catch (Exception e)
            {
                // Clears any pending email code so a failed login cannot leave a code that can be
                // used.
                TEMP_OTP_EMAIL_CODE = 0;
                msgGeneral("Error", e.Message);
            }
        }

        /// <summary>
        /// Builds a six-digit code from four cryptographically random bytes read as an unsigned
        /// integer. value % 899999 lies in 0..899998, so results run from 100000 to 999998. For
        /// example, value 1000000 gives 100001 + 100000 = 200001.
        /// </summary>
        private static int generarCodigoOtp()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                uint value = BitConverter.ToUInt32(bytes, 0);
                return 100000 + (int)(value % 899999u);
            }
        }

        public void enviarOtpEmail(string userName, string[] aDataCert)
        {
            try
            {
                string finalUrl = (string)Globals._data_["router"]["sendEmailC"]["fullPath"];
                string finalUrlmethod = (string)Globals._data_["router"]["sendEmailC"]["method"];
                // The code is stored before sending. Send failures are traced and passed on, so the
                // caller shows them and does not move on to the code-entry view.
                TEMP_OTP_EMAIL_CODE = generarCodigoOtp();

                CylaVik.ApiEmail.sendEmailOtp(finalUrl, userName, aDataCert[0], aDataCert[2], finalUrlmethod, TEMP_OTP_EMAIL_CODE.ToString(), accurateTime);
                // Each label pair holds the full address in a hidden label and shows the masked
                // address, for example "ab****cd@host" style text from ocultarCorreo.
                this.label51.Visible = false;
                this.label56.Visible = true;
                this.label51.Text = aDataCert[2];
                this.label56.Text = this.ocultarCorreo(aDataCert[2]);
                this.label57.Visible = false;
                this.label58.Visible = true;
                this.label57.Text = aDataCert[2];
                this.label58.Text = this.ocultarCorreo(aDataCert[2]);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("Error enviando email OTP : " + exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Sends a PIN-change notice email to a fixed test recipient. It also replaces the pending
        /// login code, and any failure is only traced.
        /// </summary>
        public void testEmailCambioPin()
        {
            try
            {
                string finalUrl = (string)Globals._data_["router"]["sendEmailC"]["fullPath"];
                string finalUrlmethod = (string)Globals._data_["router"]["sendEmailC"]["method"];
                TEMP_OTP_EMAIL_CODE = generarCodigoOtp();
                CylaVik.ApiEmail.sendEmailCambioPin(finalUrl, "usuario de prueba", "usuario.prueba@correo.example", finalUrlmethod);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("Error enviando email cambio pin : " + exception.Message);
            }
        }

        private void btnPrimerIngreso_Click(object sender, EventArgs e)
        {
            this.asyncfunction(this.tabPage1, new Action(this.consultaSinOtpNormal));
        }

        /// <summary>
        /// Moves the shared loading panel onto the given control and schedules the action on timer2
        /// with a 1 ms interval. The handler unsubscribes itself and stops the timer before running
        /// the action, so each call runs its action exactly once. It hides the panel afterwards,
        /// which assumes the action handles its own exceptions. accionTimer2 holds the most
        /// recently scheduled handler.
        /// </summary>
        public void asyncfunction(Control con, Action accion)
        {
            con.Controls.Add(this.panelCarga);
            this.panelCarga.Visible = true;
            this.panelCarga.BringToFront();
            this.timer2.Interval = 1;
            EventHandler propio = null;
            this.accionTimer2 = propio = (a, b) =>
            {
                this.timer2.Tick -= propio;
                this.timer2.Stop();
                accion(); 
                this.panelCarga.Visible = false;
            };
            this.timer2.Tick += this.accionTimer2;
            this.timer2.Start();
        }

        private void label13_Click_1(object sender, EventArgs e)
        {
            this.btnPrimerIngreso_Click(sender, e);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.iniciarCambiarContrasena(false);
        }

        private void label18_Click(object sender, EventArgs e)
        {
            this.button5_Click(sender, e);
        }

        /// <summary>
        /// Opens the PIN tab and remembers the tab that was showing, so the back button
        /// (button1_Click_1) can return to it. conOtp picks which of the two header icons is
        /// visible. The OTP box appears only when conOtp is true and OTP mode is not email.
        /// </summary>
        public void iniciarCambiarContrasena(bool conOtp = true)
        {
            this.pictureBox54.Visible = false;
            this.pictureBox64.Visible = false;
            if (conOtp)
            {
                this.pictureBox64.Visible = true;
            }
            else
            {
                this.pictureBox54.Visible = true;
            }
            this.tmpAntesDeCambiarContrasena = this.tabControl1.SelectedTab;
            this.tabControl1.SelectedTab = this.tabPage4;
            this.textBoxOldPin.Text = "";
            this.textBoxNewPin.Text = "";
            this.textBoxNewPinConfirm.Text = "";
            this.textBoxCambioOtp.Text = "";
            this.textBoxCambioOtp.Visible = false;
            this.label11.Visible = false;
            this.pictureBox11.Visible = false;
            if (conOtp && Globals.modoOtp != "email")
            {
                this.textBoxCambioOtp.Visible = true;
                this.label11.Visible = true;
                this.pictureBox11.Visible = true;
            }
        }

        private void pictureBox12_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaves the QR screen. In "normal" mode it goes to code entry, focusing button12 when an
        /// email code is pending. In "asociar" mode it goes back to the association tab. Any other
        /// value does nothing.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if(this.banderaQrAsociar == "normal")
            {
                this.tabControl1.SelectedTab = this.tabPage2;
                if(TEMP_OTP_EMAIL_CODE > 0)
                {
                    button12.Focus();
                }
            }
            
            else if(this.banderaQrAsociar == "asociar")
            {
                this.tabControl1.SelectedTab = this.tabPage12;
            }

        }

        private void label25_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.validarIngreso();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tmpAntesDeCambiarContrasena;
        }

        private void label28_Click(object sender, EventArgs e)
        {
            this.button1_Click_1(sender, e);
        }

        private void label16_Click(object sender, EventArgs e)
        {
            this.validarIngreso();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            this.volverInicio();
        }

        /// <summary>
        /// Returns to the login tab. It forgets the selected user and password but keeps the user
        /// name.
        /// </summary>
        public void volverInicio()
        {
            this.SELECTED_USER = "";
            this.txtPassword.Text = "";
            this.tabControl1.SelectedTab = this.tabPage1;
        }

        private void label30_Click(object sender, EventArgs e)
        {
            this.volverInicio();
        }

        private void label33_Click(object sender, EventArgs e)
        {
            this.extendedPanel_Felicitaciones_Click(sender, e);
        }

        private void extendedPanel_Felicitaciones_Click(object sender, EventArgs e)
        {
            this.extendedPanel_Felicitaciones.Visible = false;
            this.desactivar();
        }

        private void button10_Click(object sender, EventArgs e)
        {
            this.validarIngreso();
        }

        /// <summary>
        /// Returns the parsed data of the first certificate in the JSON array, or null when the
        /// array is empty. The loop exits after one pass.
        /// </summary>
        public string[] extraerDatosCertificado(string sCertificates)
        {
            string[] res = null;
            JArray json_certs = JArray.Parse(sCertificates);
            for (int i = 0; i < json_certs.Count; i++)
            {
                res = Certificate.datosCertificado((string)json_certs[i]["x509Certificate"]);
                break;
            }
            return res;
        }

        /// <summary>
        /// Returns the key algorithm of the first certificate, or "rsa" when the array is empty.
        /// </summary>
        public string extraerAlgoritmoCertificado(string sCertificates)
        {
            JArray json_certs = JArray.Parse(sCertificates);
            for (int i = 0; i < json_certs.Count; i++)
            {
                return Certificate.certificadoAlgoritmo((string)json_certs[i]["x509Certificate"]);
            }
            return "rsa";
        }

        /// <summary>
        /// Prepares the OTP reset confirmation from the first certificate: its email and name are
        /// kept for envioEmailOtp, and the masked email is shown. With no certificates both stay
        /// empty and the panel still opens.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            this.sEmailResetOtp = "";
            this.sNameResetOtp = "";
            string[] res = null;
            JArray json_certs = JArray.Parse(this.sAvailableCertificates);
            for (int i = 0; i < json_certs.Count; i++)
            {
                res = Certificate.datosCertificado((string)json_certs[i]["x509Certificate"]);
                this.sEmailResetOtp = res[2];
                this.sNameResetOtp = res[0];
                this.labelCorreoCompleto.Visible = false;
                this.labelCorreoIncompleto.Visible = true;
                this.labelCorreoIncompleto.Text = this.ocultarCorreo(res[2]);
                this.labelCorreoCompleto.Text = res[2];
                break;
            }
            this.tabPage2.Controls.Add(this.extendedPanel_resetotp_confirmar);
            this.extendedPanel_resetotp_confirmar.Visible = true;
            this.extendedPanel_resetotp_confirmar.BringToFront();
        }

        public string ocultarCorreo(string email)
        {
            string[] splitter = email.Split(new char[] { '@' });
            int length= splitter[0].Length;
            return splitter[0].Remove(0, length - 2).PadLeft(length, '*') +"@"+ splitter[1];
        }

        private void extendedPanel_resetotp_confirmar_Click(object sender, EventArgs e)
        {
            this.extendedPanel_resetotp_confirmar.Visible = false;
            this.textBoxPin.Text = "";
        }

        private void label34_Click(object sender, EventArgs e)
        {
            this.extendedPanel_resetotp_confirmar.Visible = false;
            this.textBoxPin.Text = "";
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start((string)Globals._data_["soporteURL"]);
        }

        private void label17_Click(object sender, EventArgs e)
        {
            this.button4_Click_1(sender, e);
        }

        /// <summary>
        /// Closes the confirmation and sends the reset request behind the loading panel on the
        /// code-entry tab.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            this.extendedPanel_resetotp_confirmar.Visible = false;
            this.asyncfunction(this.tabPage2, new Action(this.envioEmailOtp));
        }

        /// <summary>
        /// Asks the server to reset the user's OTP, using the name and email stored by
        /// button4_Click_1. On failure it shows the error and returns before the notice panel. On
        /// success it shows the notice panel and its popup image.
        /// </summary>
        public void envioEmailOtp()
        {
            try
            {
                string finalUrl = (string)Globals._data_["router"]["resetOTPC"]["fullPath"];
                string finalUrlmethod = (string)Globals._data_["router"]["resetOTPC"]["method"];
                Trace.WriteLine(finalUrl);
                CylaVik.ApiEmail.send(finalUrl, this.txtUserName.Text, this.sNameResetOtp, this.sEmailResetOtp, finalUrlmethod);
            }
            catch (Exception exception)
            {
                this.msgGeneral("Error", exception.Message);
                return;
            }
            this.tabPage2.Controls.Add(this.extendedPanel_resetotp_entenido);
            this.extendedPanel_resetotp_entenido.Visible = true;
            this.extendedPanel_resetotp_entenido.BringToFront();
            this.extendedImagePopUp2.Visible = true;
            this.extendedImagePopUp2.BringToFront();
        }

        /// <summary>
        /// Opens the association tab. When user is given it must hold at least four parts separated
        /// by "|&amp;|", which fill the target labels. The principal user's first certificate is
        /// shown alongside.
        /// </summary>
        public void verAsociarCertificado(string user = "")
        {
            string user_nodo_master = this.txtUserName.Text;
            string[] res = null;
            if(user != "")
            {
                string[] arrUser = user.Split(new string[] { "|&|" }, StringSplitOptions.None);
                label60.Text = "Contraseña de " + arrUser[0];
                label121.Text = arrUser[0];
                label120.Text = arrUser[1];
                label119.Text = arrUser[2];
                label61.Text = arrUser[3];
            }
            

            this.textBox1.Text = "";
            this.textBox3.Text = "";
            this.pictureBox30.Visible = false;
            this.textBox3.Visible = false;
            this.label73.Visible = false;

            this.tabControl1.SelectedTab = this.tabPage12;

            JArray json_certs = JArray.Parse(this.sAvailableCertificates);
            for (int i = 0; i < json_certs.Count; i++)
            {
                res = Certificate.datosCertificado((string)json_certs[i]["x509Certificate"]);
                label66.Text = "Usuario Principal: " + user_nodo_master;
                this.label65.Text = res[0];
                this.label64.Text = res[1];
                this.label118.Text = res[3];

                break;
            }
        }

        /// <summary>
        /// Fills panel6 with the certificates that can still be associated to the principal user.
        /// It needs the serial number set by consultaSinOtp. Exceptions from the children query or
        /// the list request are not caught here.
        /// </summary>
        public void verListaCertificados()
        {
            string user_nodo_master = this.txtUserName.Text;

            string finalUrl = (string)Globals._data_["router"]["listCerts"]["fullPath"];
            string finalUrlmethod = (string)Globals._data_["router"]["listCerts"]["method"];
            string user;
            string serial;

            string[] res = null;
            int countVeriCertAsoci = 0;
            string user_principal = this.txtUserName.Text;
            string password_principal = this.txtPassword.Text;
            JArray certificadosHijos = null;

            if(CERT_SERIALNUMBER == "")
            {
                this.msgGeneral("Error", "No tiene certificados disponibles.");
                return;
            }
            else
            {
                string finalUrlC = (string)Globals._data_["router"]["childrenCertCipher"]["fullPath"];
                string finalUrlCmethod = (string)Globals._data_["router"]["childrenCertCipher"]["method"];
                System.Diagnostics.Trace.WriteLine( "finalUrl");
                System.Diagnostics.Trace.WriteLine( finalUrl);
                // These are the certificates already associated. Their userIds are used below to
                // skip duplicates.
                certificadosHijos = Certificate.childrenCert(finalUrlC, finalUrlCmethod, user_principal, password_principal);
            }

            radio_otp_asoc_a_on.Visible = true;
            radio_otp_asoc_a_off.Visible = false;
            radio_otp_asoc_b_on.Visible = false;
            radio_otp_asoc_b_off.Visible = true;
            System.Diagnostics.Trace.WriteLine("lista certificados disponibles para pruebas");

            serial = CERT_SERIALNUMBER;
            int pos_y = 0;
            int Unixtimestamp;
            // Seconds since the Unix epoch plus 300, which is five minutes ahead. The result goes
            // through Crypt.encrypt and is sent with the serial.
            Unixtimestamp =(int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            Unixtimestamp += 300;
            string kUnix = Crypt.encrypt(Unixtimestamp.ToString());
            JObject json_datos = Certificate.getListCerts(finalUrl, finalUrlmethod, kUnix, serial);
            JArray json_certs = (JArray)json_datos["certificates"];
            if (json_certs == null){
                this.msgGeneral("Error", "No tiene certificados disponibles.");
                return;
            }
            // Disposing a control removes it from its parent's collection, so this loop empties
            // the panel one child at a time.
            while (this.panel6.Controls.Count > 0)
                this.panel6.Controls[0].Dispose();
            // An entry is skipped when its userId starts with r or R, equals the principal user,
            // or is already associated. Each remaining entry is stacked 85 pixels below the
            // previous one (0, 85, 170…). An entry that throws is skipped without stopping the
            // list.
            for (int i = 0; i < json_certs.Count; i++)
            {
                try
                {
                     user = (string)json_certs[i]["userId"];
                    Regex myRegEx = new Regex(@"^(r|R)");
                    if (myRegEx.IsMatch(user))
                    {
                        continue;
                    }
                    if (user == this.txtUserName.Text)
                    {
                        continue;
                    }
                    if (this.verificarCertYaAgregado(certificadosHijos, user))
                    {
                        continue;
                    }
                    countVeriCertAsoci++;
                    string x509Certificate = (string)json_certs[i]["base64"];
                    res = Certificate.datosCertificado(x509Certificate);
                    this.crearComponenteCertificadoAgregar(user, res[0], res[1], res[3], pos_y);
                    pos_y+=85;
                }
                catch (Exception)
                {
                }
            }
            // Opens the list tab only when at least one certificate was added. Otherwise it shows
            // the no-certificates error.
            if (countVeriCertAsoci > 0)
            {
                this.tabControl1.SelectedTab = this.tabPage15;
                return;
            }
            this.msgGeneral("Error", "No tiene certificados disponibles.");
        }

        /// <summary>
        /// Returns true when any entry's userId equals the searched one, and false for a null
        /// array. Entries that cannot be read are ignored.
        /// </summary>
        public bool verificarCertYaAgregado(JArray certs, string userIdBuscar)
        {
            if(certs == null)
            {
                return false;
            }
            for (int i = 0; i < certs.Count; i++)
            {
                try
                {
                    if ((string)certs[i]["userId"] == userIdBuscar)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        private void label42_Click(object sender, EventArgs e)
        {
            this.button9_Click(sender, e);
        }

        private void extendedPanel_resetotp_entenido_Click(object sender, EventArgs e)
        {
            this.extendedPanel_resetotp_entenido.Visible = false;
            this.tabControl1.SelectedTab = this.tabPage2;
        }

        private void label41_Click(object sender, EventArgs e)
        {
            this.extendedPanel_resetotp_entenido_Click(sender, e);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start((string)Globals._data_["soporteURL"]);
        }

        private void label37_Click(object sender, EventArgs e)
        {
            this.button3_Click_1(sender, e);
        }

        private void test_Tick(object sender, EventArgs e)
        {
            Console.WriteLine("test_Tick");
        }

        /// <summary>
        /// Re-runs the login query after an OTP reset, so the user is sent to QR enrollment if the
        /// server now asks for it.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            this.asyncfunction(this.tabPage2, new Action(this.consultaSinOtpDesdeReset));
        }

        /// <summary>
        /// The panel is attached to whatever tab is selected at call time, so a message raised
        /// after a tab switch appears on the new tab.
        /// </summary>
        public void msgGeneral(string title, string body)
        {
            this.tabControl1.SelectedTab.Controls.Add(this.extendedPanel_General);
            this.extendedPanel_General.Visible = true;
            this.extendedPanel_General.BringToFront();
            this.label45.Text = title;
            this.label46.Text = body;
            this.button11.Focus();
        }

        public void msgGeneralOk(string body)
        {
            this.tabControl1.SelectedTab.Controls.Add(this.extendedPanel3);
            this.extendedPanel3.Visible = true;
            this.extendedPanel3.BringToFront();
            this.label50.Text = body;
            this.label48.Focus();
        }

        /// <summary>
        /// Sends an emailed code for certificate association. It keeps the code in its own field,
        /// so the pending login code is not replaced. Unlike enviarOtpEmail, it shows failures
        /// itself instead of rethrowing them.
        /// </summary>
        public void otpEmailAsociado(string userName, string[] aDataCert)
        {
            try
            {
                string finalUrl = (string)Globals._data_["router"]["sendEmailC"]["fullPath"];
                string finalUrlmethod = (string)Globals._data_["router"]["sendEmailC"]["method"];
                this.ASOCI_TEMP_OTP_EMAIL_CODE = generarCodigoOtp();

                CylaVik.ApiEmail.sendEmailOtp(finalUrl, userName, aDataCert[0], aDataCert[2], finalUrlmethod, ASOCI_TEMP_OTP_EMAIL_CODE.ToString(), accurateTime);
            }
            catch (Exception exception)
            {
                Trace.WriteLine("Error enviando email OTP : " + exception.Message);
                this.msgGeneral("Error", exception.Message);
            }
        }
    }
}
