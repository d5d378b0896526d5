/*
 * Runs the sign-in side of the configuration form: it prepares the window, checks the login
 * fields, verifies a one-time password, loads the user's signing certificate and then turns on the
 * signing services. `init` runs first and takes a time offset from an NTP server once, then sets
 * the environment, OTP mode, trust-chain state, fonts and tray icon. A login goes from
 * `validarIngreso` or `validarCertHijos` to `validarIngresoAsync`, which checks the PIN (an
 * emailed code or a TOTP), loads certificates, publishes the password and INI settings through
 * `sharedInitConfig`, and starts the expiry timer. `SELECTED_USER` is the signing user and
 * `txtUserName` is the master login, and most methods depend on whether these two differ. The
 * `update*` helpers rewrite single keys of the per-user INI file in `Globals.pathDirTemp`.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CylaVik;
using CylaVik.conf;
using IniParser;
using IniParser.Model;
using Newtonsoft.Json;
using OtpNet;
using QRCoder;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using GuerrillaNtp;
using File = System.IO.File;

namespace WelleTro
{
    public partial class FormConfig : Form
    {
        /// <summary>
        /// Resets the form to a logged-out state and applies styling, so it can be called again
        /// after a session ends. The NTP lookup happens only while `ntpIsSet` is false, so after a
        /// successful sync later calls skip it.
        /// </summary>
        public void init()
        {
            if (ntpIsSet == false)
            {
                // If the sync fails, `ntpIsSet` stays false, so the next `init` call tries the NTP
                // query again.
                try
                {
                    // Only the first resolved address is used. If DNS returns no addresses, the
                    // index throws and the catch below handles it like any other failure.
                    IPAddress[] addresses = Dns.GetHostAddresses("pool.ntp.org");
                    using (var client = new NtpClient(addresses[0], 123))
                    {
                        // The correction offset is the difference between the server's clock and
                        // the local clock, so adding it to the local UTC time gives the server's
                        // view of the current time.
                        offset = client.GetCorrectionOffset();
                    }
                    ntpIsSet = true;
                }
                catch (Exception)
                {
                    // On any failure the offset is zero, so `accurateTime` falls back to the local
                    // clock and TOTP checks still run, just without correction.
                    offset = TimeSpan.Zero;
                }
                // Returns the accurate `UtcNow`
                accurateTime = DateTime.UtcNow + offset;
                // `timer4` is started only inside this branch, so it starts on a call where
                // `ntpIsSet` was false and does not start again once the sync has succeeded.
                timer4.Start();
            }

            // Environment and OTP mode are applied before the trust-chain check, because
            // `verificarCadenaConfianza` reads `Globals.enviorment` to pick which certificate pair
            // to check.
            activarAmbiente(Globals.enviorment);
            activarModoOtp(Globals.modoOtp, false);
            verificarCadenaConfianza();
            this.txtUserName.Text = Globals.userDefault;
            // Styling pass. Some labels (for example `label4` and `label62`) are assigned more
            // than once, and the assignment that runs last is what stays on screen.
            label7.Font = Globals.font_12_regular;
            label4.Font = Globals.font_12_regular;
            label1.Font = Globals.font_12_regular;
            label3.Font = Globals.font_12_regular;
            label13.Font = Globals.font_12_bold;
            label72.Font = Globals.font_12_bold;
            label15.Font = Globals.font_12_bold;
            label16.Font = Globals.font_12_bold;
            label17.Font = Globals.font_12_bold;
            label18.Font = Globals.font_12_bold;
            label25.Font = Globals.font_10_bold;
            label21.Font = Globals.font_12_bold;
            label62.Font = Globals.font_12_bold;
            label12.Font = Globals.font_6_bold;
            label14.Font = Globals.font_6_bold;
            label23.Font = Globals.font_6_bold;
            label59.Font = Globals.font_6_bold;
            labelVersion.Font = Globals.font_6_bold;
            label4.Font = Globals.font_8_bold;
            label19.Font = Globals.font_8_bold;
            label31.Font = Globals.font_18_bold;
            label31.ForeColor = Color.FromArgb(229, 82, 0);
            label32.Font = Globals.font_12_bold;
            label45.Font = Globals.font_18_bold;
            label45.ForeColor = Color.FromArgb(229, 82, 0);
            label46.Font = Globals.font_12_bold;
            label47.Font = Globals.font_12_bold;
            label47.BackColor = Color.FromArgb(229, 82, 0);
            label35.Font = Globals.font_12_bold;
            labelCorreoIncompleto.Font = Globals.font_12_bold;
            labelCorreoCompleto.Font = Globals.font_12_bold;
            label37.Font = Globals.font_12_bold;
            label37.BackColor = Color.FromArgb(229, 82, 0);
            label38.Font = Globals.font_8_bold;
            label53.Font = Globals.font_12_bold;
            label51.Font = Globals.font_12_bold;
            label56.Font = Globals.font_12_bold;
            label57.Font = Globals.font_12_bold;
            label58.Font = Globals.font_12_bold;
            label55.Font = Globals.font_12_bold;
            label55.BackColor = Color.FromArgb(229, 82, 0);
            label43.Font = Globals.font_18_bold;
            label43.ForeColor = Color.FromArgb(229, 82, 0);
            label40.Font = Globals.font_12_bold;
            label42.Font = Globals.font_12_bold;
            label42.BackColor = Color.FromArgb(229, 82, 0);
            label39.Font = Globals.font_8_bold;
            label62.Font = Globals.font_12_bold;
            label62.BackColor = Color.FromArgb(229, 82, 0);
            label63.Font = Globals.font_10_bold;
            label63.ForeColor = Color.FromArgb(229, 82, 31);
            label66.Font = Globals.font_10_bold;
            label66.ForeColor = Color.FromArgb(229, 82, 31);
            label66.BackColor = Color.FromArgb(241, 241, 241);
            label65.Font = Globals.font_10_bold;
            label65.BackColor = Color.FromArgb(241, 241, 241);
            label64.Font = Globals.font_10_regular;
            label64.BackColor = Color.FromArgb(241, 241, 241);
            label118.Font = Globals.font_8_bold;
            label118.ForeColor = Color.FromArgb(109, 110, 113);
            label118.BackColor = Color.FromArgb(241, 241, 241);
            label121.Font = Globals.font_10_bold;
            label121.ForeColor = Color.FromArgb(229, 82, 31);
            label121.BackColor = Color.FromArgb(241, 241, 241);
            label120.Font = Globals.font_10_bold;
            label120.BackColor = Color.FromArgb(241, 241, 241);
            label119.Font = Globals.font_10_regular;
            label119.BackColor = Color.FromArgb(241, 241, 241);
            label61.Font = Globals.font_8_bold;
            label61.ForeColor = Color.FromArgb(109, 110, 113);
            label61.BackColor = Color.FromArgb(241, 241, 241);
            label16.BackColor = Color.FromArgb(229, 82, 0);
            label13.BackColor = Color.FromArgb(229, 82, 0);
            label72.BackColor = Color.FromArgb(229, 82, 0);
            label22.BackColor = Color.FromArgb(229, 82, 0);
            label21.BackColor = Color.FromArgb(229, 82, 0);
            label17.ForeColor = Color.FromArgb(229, 82, 0);
            label18.ForeColor = Color.FromArgb(229, 82, 0);
            label17.BackColor = Color.FromArgb(255, 206, 191);
            label18.BackColor = Color.FromArgb(255, 206, 191);
            label75.Font = Globals.font_12_bold;
            label78.Font = Globals.font_12_bold;
            label78.ForeColor = Color.FromArgb(229, 82, 0);
            label77.Font = Globals.font_12_bold;
            label77.BackColor = Color.FromArgb(229, 82, 0);
            txtUserName.Font = Globals.font_12_regular;
            txtPassword.Font = Globals.font_12_regular;
            label85.Font = Globals.font_14_bold;
            label85.ForeColor = Color.FromArgb(229, 82, 31);
            label23.Font = Globals.font_14_bold;
            label23.ForeColor = Color.FromArgb(229, 82, 31);
            label83.Font = Globals.font_10_bold;
            label83.ForeColor = Color.FromArgb(229, 82, 0);
            label83.BackColor = Color.FromArgb(242, 242, 242);
            label68.Font = Globals.font_10_bold;
            label68.ForeColor = Color.FromArgb(255, 255, 255);
            label68.BackColor = Color.FromArgb(229, 82, 31);
            labelUsuarioActivo.Font = Globals.font_10_bold;
            labelUsuarioActivo.BackColor = Color.FromArgb(242, 242, 242);
            labelNombreActivo.Font = Globals.font_10_regular;
            labelNombreActivo.BackColor = Color.FromArgb(242, 242, 242);
            labelSubordinadaActiva.Font = Globals.font_8_regular;
            labelSubordinadaActiva.BackColor = Color.FromArgb(242, 242, 242);
            labelDescription.Font = Globals.font_8_regular;
            labelDescription.ForeColor = Color.FromArgb(109, 110, 113);
            labelDescription.BackColor = Color.FromArgb(242, 242, 242);
            label2.Font = Globals.font_14_bold;
            label2.ForeColor = Color.FromArgb(229, 82, 31);
            label82.Font = Globals.font_14_bold;
            label82.ForeColor = Color.FromArgb(229, 82, 31);
            label71.Font = Globals.font_8_regular;
            label71.ForeColor = Color.FromArgb(229, 82, 0);
            label71.BackColor = Color.FromArgb(242, 242, 242);
            label69.Font = Globals.font_10_bold;
            label69.ForeColor = Color.FromArgb(229, 82, 0);
            label69.BackColor = Color.FromArgb(242, 242, 242);
            label112.Font = Globals.font_8_bold;
            label111.Font = Globals.font_8_regular;
            label110.Font = Globals.font_8_regular;
            label108.Font = Globals.font_8_bold;
            label107.Font = Globals.font_8_regular;
            label106.Font = Globals.font_8_regular;
            label26.Font = Globals.font_12_bold;
            label27.Font = Globals.font_10_bold;
            label27.ForeColor = Color.FromArgb(229, 82, 0);
            label27.BackColor = Color.FromArgb(255, 206, 191);
            label36.Font = Globals.font_10_bold;
            label36.ForeColor = Color.FromArgb(255, 255, 255);
            label36.BackColor = Color.FromArgb(229, 82, 0);
            label114.Font = Globals.font_12_bold;
            label109.Font = Globals.font_10_bold;
            label109.ForeColor = Color.FromArgb(229, 82, 0);
            label109.BackColor = Color.FromArgb(255, 206, 191);
            label67.Font = Globals.font_10_bold;
            label67.ForeColor = Color.FromArgb(255, 255, 255);
            label67.BackColor = Color.FromArgb(229, 82, 0);
            label50.Font = Globals.font_12_bold;
            label48.Font = Globals.font_12_bold;
            label48.BackColor = Color.FromArgb(229, 82, 0);
            label29.Font = Globals.font_14_bold;
            label29.ForeColor = Color.FromArgb(229, 82, 31);
            label59.Font = Globals.font_14_bold;
            label59.ForeColor = Color.FromArgb(229, 82, 31);
            label105.Font = Globals.font_10_bold;
            label105.ForeColor = Color.FromArgb(229, 82, 31);
            label105.BackColor = Color.FromArgb(241, 241, 241);
            label104.Font = Globals.font_10_bold;
            label104.BackColor = Color.FromArgb(241, 241, 241);
            label20.Font = Globals.font_10_regular;
            label20.BackColor = Color.FromArgb(241, 241, 241);
            label81.Font = Globals.font_8_bold;
            label81.ForeColor = Color.FromArgb(109, 110, 113);
            label81.BackColor = Color.FromArgb(241, 241, 241);

            // Clears every password and PIN box so a re-initialised form keeps no secret from the
            // previous session.
            txtPassword.Text = "";
            textBoxPin.Text = "";
            textBoxOldPin.Text = "";
            textBoxNewPin.Text = "";
            textBoxNewPinConfirm.Text = "";
            textBoxCambioOtp.Text = "";

            this.notifyIcon1.Text = "CylaVik (WELLANO)";

            // The tray icon starts with the inactive logo, and `validarIngresoAsync` switches it
            // to the active logo once the services are running.
            notifyIcon1.Visible = true;
            notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            notifyIcon1.Icon = IcoLogoInactivo;
            // A new Exit item is added to `contextMenuStrip1` every time `init` runs.
            ToolStripMenuItem itemExit = new ToolStripMenuItem("Exit");
            itemExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            itemExit.Name = "Exit";
            contextMenuStrip1.Items.Add(itemExit);
            // Closes any shared memory left from an active session, so the password published by
            // `sharedInitConfig` is no longer exposed after a reset.
            if (_memory != null)
            {
                _memory.close();
            }
            this.txtUserName.Focus();
            // The same version text is shown in three labels, one for each place the version
            // appears on the form.
            _version = "Versión " + Globals.version;
            this.labelVersion.Text = _version;
            this.label12.Text = _version;
            this.label14.Text = _version;

            eliminarCertificados();
        }

        /// <summary>
        /// Chooses the production root and subordinate certificates unless the environment is "qa".
        /// It disables the trust-chain indicator first and enables it only when
        /// `Certificate.verificarCadenaConfianza` returns true, so a failed check always leaves it
        /// inactive.
        /// </summary>
        private void verificarCadenaConfianza()
        {
            var certificateRoot = (string)Globals._data_["rootCertificateProd"];
            var certificateSubCert = (string)Globals._data_["subCertificateProd"];
            if (Globals.enviorment == "qa")
            {
                certificateRoot = (string)Globals._data_["rootCertificateQa"];
                certificateSubCert = (string)Globals._data_["subCertificateQa"];
            }
            var validateCert = Certificate.verificarCadenaConfianza(certificateRoot, certificateSubCert);
            activarCadenaConfianza(false, false);
            if (validateCert)
            {
                activarCadenaConfianza(true, false);
            }
        }

        /// <summary>
        /// Reads the user's INI and applies its provider and extension settings to the form without
        /// saving them, since the `false` arguments are passed through.
        /// </summary>
        private void loadConfig(string userName)
        {
            //Verificar configUsuario
            IniData parsedData = Globals.loadConfig(userName);
            string urlDecipher = parsedData["Api"]["urlDecipher"];
            Globals.hasOTP = parsedData["Api"]["hasOTP"];
            // Turns `hasOTP` into a strict flag: any value other than "0", including a missing
            // (null) value or something like "yes", becomes "1". This means OTP is required unless
            // it is explicitly disabled.
            if (Globals.hasOTP != "0")
            {
                Globals.hasOTP = "1";
            }
            activarProveedor(txtUserName.Text, parsedData["Env"]["proveedor"], false);
            activarExtension(txtUserName.Text, parsedData["Env"]["extension"], false);
            activarMantenerExtension(txtUserName.Text, parsedData["Env"]["extensionoriginal"], false);
            // If no decipher URL is stored, the router's default path from `Globals._data_` is
            // written into the user's INI file.
            if (urlDecipher == null || urlDecipher == "")
            {
                updateurlDecipher(txtUserName.Text, (string)Globals._data_["router"]["decipher"]["path"]);
            }
        }

        /// <summary>
        /// Returns the SHA-256 of the UTF-8 bytes as lowercase hex, always 64 characters long,
        /// because each byte becomes two digits through the "x2" format.
        /// </summary>
        public static string sha256_hash(string value)
        {
            StringBuilder Sb = new StringBuilder();

            using (SHA256 hash = SHA256.Create())
            {
                Byte[] result = hash.ComputeHash(Encoding.UTF8.GetBytes(value));

                foreach (Byte b in result)
                    Sb.Append(b.ToString("x2"));
            }

            return Sb.ToString();
        }


        /// <summary>
        /// Builds the TOTP secret from the user name and password alone, so the same pair always
        /// gives the same secret, and changing the password changes it. The 64-character hash gives
        /// `lenAportado` = 64/10 = 6 and is padded with '0' to 70 characters. Its Adler-32 value is
        /// written as a decimal string, and those digits are Base32-encoded.
        /// </summary>
        public string OTPCrearSemilla(string user, string password)
        {
            var hash = sha256_hash(user + "|&|" + password);
            var lenAportado = hash.Length / 10;
            var adler = Adler32(hash.PadRight(hash.Length + lenAportado, '0')).ToString();
            return Base32Encoding.ToString(Encoding.UTF8.GetBytes(adler));
        }

        /// <summary>
        /// Adler-32 checksum over the string's UTF-16 characters, with both running sums taken
        /// modulo 65521. An empty string returns 1 (a=1, b=0). A single 'A' (65) gives a=66 and
        /// b=66, so the result is (66&lt;&lt;16)|66.
        /// </summary>
        static uint Adler32(string str)
        {
            uint a = 1;
            uint b = 0;
            foreach (char ch in str)
            {
                a = (a + ch) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }

        /// <summary>
        /// Builds the standard otpauth key URI that authenticator apps read from the QR code. The
        /// user name and secret are inserted exactly as given.
        /// </summary>
        public string OTPCrearURI(string user, string semilla)
        {
            return "otpauth://totp/CylaVikOTP_" + user + "?secret=" + semilla + "&issuer=WELLANO";
        }

        /// <summary>
        /// Entry point for the child-certificate path. Passing `true` skips the field check and the
        /// TOTP check, because `validarCertHijos` already verified the OTP before a child
        /// certificate was chosen.
        /// </summary>
        public void validarIngresoAsyncHijo()
        {
            validarIngresoAsync(true);
        }
        /// <summary>
        /// The main activation sequence: validate the inputs, check the PIN, load certificates from
        /// the signing service, fill in the signer labels, then publish the credentials and start
        /// the session. Any exception stops the sequence before the services are marked active, and
        /// its message is shown to the user.
        /// </summary>
        public void validarIngresoAsync(bool certHijoOtp = false)
        {
            try
            {
                // The expiry time is checked first, so a bad value aborts the login before any PIN
                // attempt is used up or any network call is made.
                var expiraSegundos = validarTiempoExpira();
                var userName = SELECTED_USER;
                var password = txtPassword.Text;
                string secret;
                var pin = textBoxPin.Text;
                string pathCertificados = (string)Globals._data_["router"]["signCipher"]["fullPath"];
                string method = (string)Globals._data_["router"]["signCipher"]["method"];

                System.Diagnostics.Trace.WriteLine("SELECTED_USER:" + SELECTED_USER);
                if (!certHijoOtp)
                {
                    // Field validation applies only to the normal path, because the child path
                    // arrives without re-entering its inputs.
                    validarIngresar(userName, password, pin);
                }
                // The PIN box is cleared right after its value is read into `pin`. The next
                // attempt, successful or not, therefore needs a newly typed code.
                textBoxPin.Text = "";
                textBoxPin.Focus();

                // The secret comes from `SELECTED_USER`, not from the master login box, so the
                // TOTP must be the one registered for the signing user.
                secret = OTPCrearSemilla(userName, password);
                // A non-zero `TEMP_OTP_EMAIL_CODE` means an emailed code is expected instead of
                // the TOTP. Each mismatch uses up one attempt. For example, with 3 attempts, wrong
                // PINs leave 2, then 1, and the third wrong PIN resets the code to 0 and forces
                // the user to start over.
                if (TEMP_OTP_EMAIL_CODE != 0)
                {
                    if (TEMP_OTP_EMAIL_CODE.ToString() != pin)
                    {
                        TEMP_OTP_EMAIL_CODE_ATTEMPS--;
                        if (TEMP_OTP_EMAIL_CODE_ATTEMPS <= 0)
                        {
                            TEMP_OTP_EMAIL_CODE = 0;
                            throw new Exception("Se completó el numero de intentos, debe dar clic en 'Volver' e ingresar de nuevo.");
                        }
                        else
                        {
                            throw new Exception("El OTP no corresponde, Numero de intentos disponibles : " + TEMP_OTP_EMAIL_CODE_ATTEMPS.ToString() + ".");
                        }
                    }
                }
                else if (Globals.hasOTP == "1" && !certHijoOtp)
                {
                    // The TOTP is checked only when no emailed code is pending, OTP is enabled,
                    // and this is not the child-certificate path.
                    validarOTP(secret, pin);
                }

                // The master user is sent only when someone is signing on behalf of another user.
                // Otherwise an empty string is passed.
                var masterUser = "";
                if (SELECTED_USER != txtUserName.Text)
                {
                    masterUser = txtUserName.Text;
                }
                var output = Certificate.loadCertificates(userName, password, pathCertificados, method, true, false, masterUser);
                // The second element of the returned array is parsed as a JSON array of
                // certificate entries, each holding a `keyStoreUuid` and an `x509Certificate`.
                var repsonseCertificate = JArray.Parse(output[1]);

                string keyStoreUuid = "";
                string x509Certificate = "";

                this.label83.Text = "Usuario Master: " + txtUserName.Text;
                this.label83.Visible = false;
                if (txtUserName.Text != SELECTED_USER)
                {
                    this.label83.Visible = true;
                }

                // The `break` at the end means only the first certificate entry is installed and
                // shown.
                for (int i = 0; i < repsonseCertificate.Count; i++)
                {
                    keyStoreUuid = (string)repsonseCertificate[i]["keyStoreUuid"];
                    x509Certificate = (string)repsonseCertificate[i]["x509Certificate"];

                    string[] infoCert = Certificate.crearCertificado(userName, password, keyStoreUuid, x509Certificate);

                    this.labelUsuarioActivo.Text = "Usuario firmante: " + userName;
                    this.labelNombreActivo.Text = infoCert[0];
                    this.labelSubordinadaActiva.Text = infoCert[1];
                    this.labelSubordinadaActiva.Visible = true;
                    this.label105.Text = userName;
                    this.label104.Text = infoCert[0];
                    this.label81.Text = infoCert[1];
                    this.label81.Visible = true;

                    // The certificate type is the text before the first "por" in `infoCert[3]`,
                    // trimmed. `Split` always returns at least one element, so the length check
                    // always passes. For example, "Persona Natural por X" gives "Persona Natural",
                    // which hides the subordinate-entity labels.
                    var certInfoctr = infoCert[3].Split(new string[] { "por" }, StringSplitOptions.None);
                    var certTipo = "";
                    if (certInfoctr.Length > 0)
                    {
                        certTipo = certInfoctr[0];
                        certTipo = certTipo.Trim();
                    }
                    if (certTipo.ToLower() == "persona natural")
                    {
                        this.labelSubordinadaActiva.Visible = false;
                        this.label81.Visible = false;
                    }
                    this.labelDescription.Text = certTipo;
                    this.label20.Text = certTipo;
                    break;
                }

                // Session start-up, run only after every check above has passed: save the user
                // pairing, publish the password and settings through shared memory, start the
                // expiry timer, and switch to the active tab and tray state.
                seguridadOTP = true;
                Globals.guardarConfUsuario(this.txtUserName.Text, SELECTED_USER);
                sharedInitConfig(password);
                activarTimeOut(expiraSegundos);
                tabControl1.SelectedTab = tabPage3;
                msgGeneral("Información", "Los servicios de firmado se encuentran activos.");
                timer3.Start();
                Globals.serviciosActivosFirma = true;
                notifyIcon1.Text = "CylaVik (WELLANO) - Servicios Activos";
                notifyIcon1.Icon = IcoLogoActivo;

            }
            catch (Exception e)
            {
                // Every failure, including OTP mismatches and validation messages, ends up here,
                // so the form stays in its inactive state.
                msgGeneral("Error", e.Message);
            }
        }

        /// <summary>
        /// Runs the quick checks on the calling thread before starting the slower activation. If
        /// the master's INI names a different last-used signer, it switches to that signer and
        /// returns without activating.
        /// </summary>
        public void validarIngreso()
        {
            try
            {
                var userName = SELECTED_USER;
                var password = txtPassword.Text;
                var pin = textBoxPin.Text;

                //Autenticacion OTP
                string secret = OTPCrearSemilla(userName, password);
                // The TOTP check is skipped while an emailed code is pending, because
                // `validarIngresoAsync` compares that code itself.
                if (Globals.hasOTP == "1" && TEMP_OTP_EMAIL_CODE == 0)
                {
                    validarOTP(secret, pin);
                }

                IniData parsedData = Globals.loadConfig(this.txtUserName.Text);
                if (parsedData != null)
                {
                    // `lastuser` is read from the INI of the master login. An empty or missing
                    // value keeps the current `SELECTED_USER`.
                    var lastuser = parsedData["App"]["lastuser"];
                    if (lastuser != null && lastuser != "" && SELECTED_USER != lastuser)
                    {
                        SELECTED_USER = lastuser;
                        cambiarCertificadoFirmante();
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                msgGeneral("Error", e.Message);
                return;
            }
            // Reached only when no exception and no signer switch happened. The activation then
            // runs through `asyncfunction` on `tabPage2`.
            asyncfunction(tabPage2, validarIngresoAsyncFalse);
        }

        /// <summary>
        /// Parameterless wrapper so `asyncfunction` can call the normal, non-child activation path.
        /// </summary>
        public void validarIngresoAsyncFalse()
        {
            validarIngresoAsync(false);
        }

        /// <summary>
        /// Checks the OTP, then looks for child certificates. If there are any, the child selection
        /// flow takes over. If there are none, the normal activation runs directly, and it repeats
        /// the field and TOTP checks because `certHijoOtp` is false.
        /// </summary>
        public void validarCertHijos()
        {
            try
            {
                var userName = SELECTED_USER;
                var password = txtPassword.Text;
                var pin = textBoxPin.Text;

                //Autenticacion OTP
                string secret = OTPCrearSemilla(userName, password);
                if (Globals.hasOTP == "1" && TEMP_OTP_EMAIL_CODE == 0)
                {
                    validarOTP(secret, pin);
                }

                bool hasCertsHijo = verCertificadosHijo(false);
                Trace.WriteLine("Tiene hijos pasa validar seleccion");
                if (!hasCertsHijo)
                {
                    Trace.WriteLine("No tiene hijos pasa validar normal");
                    validarIngresoAsync();
                }
            }
            catch (Exception e)
            {
                msgGeneral("Error", e.Message);
            }
        }

        /// <summary>
        /// Returns the session length in seconds from a value in minutes. The regex allows only
        /// digits, so a sign or a blank is rejected. For example, "15" becomes 900 seconds and "0"
        /// disables expiry. A very large input such as "40000000" overflows when multiplied by 60,
        /// becomes negative, and is then rejected by the range check.
        /// </summary>
        public int validarTiempoExpira()
        {
            Regex isNumber = new Regex(@"^\d+$");
            if (!isNumber.IsMatch(textBoxExpira.Text))
            {
                throw new Exception("El tiempo en que expira la sesión debe ser un numero entero, digite el numero cero para omitir esta funcionalidad.");
            }
            int seconds = int.Parse(textBoxExpira.Text) * 60;
            if (seconds < 0 || seconds > 3600)
            {
                throw new Exception("El tiempo en que expira la sesión debe ser un numero entre 0 y 60 minutos.");
            }
            return seconds;
        }

        /// <summary>
        /// Checks a 6-digit SHA-1 TOTP with 30-second steps. The clock is corrected through
        /// `accurateTime`, so a wrong local clock does not reject valid codes. The window of 2
        /// previous and 2 future steps accepts codes from about 60 seconds before to 60 seconds
        /// after the current step.
        /// </summary>
        public void validarOTP(string secret, string pin)
        {
            Console.WriteLine("Pasa validar con correccion");
            Console.WriteLine(accurateTime.ToString());
            var timeCorrection = new TimeCorrection(accurateTime);
            var totp = new Totp(Base32Encoding.ToBytes(secret), 30, OtpHashMode.Sha1, 6, timeCorrection);
            long timeStepMatched;
            var verificationWindow = new VerificationWindow(2, 2);
            if (!totp.VerifyTotp(pin, out timeStepMatched, verificationWindow))
            {
                throw new Exception("El OTP no corresponde.");
            }
        }

        /// <summary>
        /// Zero or negative means no expiry, so `timer1` is not started. Otherwise the interval is
        /// in milliseconds, at most 3,600,000 because `validarTiempoExpira` limits the value.
        /// </summary>
        public void activarTimeOut(int seconds)
        {
            System.Console.WriteLine("Segundos___________");
            System.Console.WriteLine(seconds);
            if (seconds <= 0)
            {
                return;
            }
            timer1.Interval = seconds * 1000;
            timer1.Start();
        }

        /// <summary>
        /// Collects every missing-field message into one exception so the user sees all problems at
        /// once. The PIN is required only when OTP is enabled. The expiry value is checked last.
        /// </summary>
        public void validarIngresar(string userName, string password, string pinOTP)
        {
            string msg = "";
            if (password.Trim() == "")
            {
                msg += "Debe ingresar la contraseña.\n";
            }
            if (userName.Trim() == "")
            {
                msg += "Debe ingresar el nombre del usuario.\n";
            }
            if (pinOTP.Trim() == "" && Globals.hasOTP == "1")
            {
                msg += "Debe ingresar el pin del OTP, de no tenerlo por favor registre su movil en el boton 'Seguridad'.\n";
            }
            if (msg != "")
            {
                throw new Exception(msg);
            }
            validarTiempoExpira();
        }

        /// <summary>
        /// Same field check as `validarIngresar` but without the PIN and expiry checks.
        /// </summary>
        public void validarSeguridad(string userName, string password)
        {
            string msg = "";
            if (password.Trim() == "")
            {
                msg += "Debe ingresar la contraseña.\n";
            }
            if (userName.Trim() == "")
            {
                msg += "Debe ingresar el nombre del usuario.\n";
            }
            if (msg != "")
            {
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Creates a new shared-memory channel, places the password in it, then adds the master's
        /// INI file as Base64-encoded UTF-8 text. When a master "userA" acts for "userB", the
        /// published INI has `name` = userB and `master` = userA. Otherwise `master` is the text
        /// "null".
        /// </summary>
        public void sharedInitConfig(string password)
        {
            _memory = new SharedMemory();
            _memory.up(password);
            FileIniDataParserWrapper parser = new FileIniDataParserWrapper();
            IniData data = parser.ReadFile(Globals.pathDirTemp + "\\" + txtUserName.Text);
            //parse to data:

            data["User"]["master"] = "null";
            if (txtUserName.Text != SELECTED_USER)
            {
                data["User"]["name"] = this.SELECTED_USER;
                data["User"]["master"] = txtUserName.Text;
            }
            Trace.WriteLine("masterin SHARED");
            Trace.WriteLine(data["User"]["master"]);

            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(data.ToString());
            var data64 = Convert.ToBase64String(plainTextBytes);
            _memory.upData(data64);
        }

        /// <summary>
        /// Overwrites the connection, user and environment keys in the master's INI and saves it as
        /// UTF-8 without a BOM. `production` is "1" unless `entorno` is "qa".
        /// </summary>
        private void updateConfig(string userName, string host, string hostPath, string entorno, string proveedor, string port, string Ssl, string algoritmo)
        {
            FileIniDataParserWrapper parser = new FileIniDataParserWrapper();
            //load temp config
            IniData parsedData = Globals.loadConfig(txtUserName.Text);
            parsedData["Api"]["host"] = host;
            parsedData["Api"]["url"] = "/custom";
            parsedData["User"]["name"] = userName;
            parsedData["User"]["algorithm"] = algoritmo;
            parsedData["Debug"]["debugActive"] = "0";
            parsedData["Api"]["port"] = port;
            parsedData["Api"]["ssl"] = Ssl;
            parsedData["Env"]["production"] = "1";
            if (entorno == "qa")
            {
                parsedData["Env"]["production"] = "0";
            }
            parsedData["Env"]["proveedor"] = proveedor;
            //save tempt config
            parser.WriteFile(Globals.pathDirTemp + "\\" + txtUserName.Text, parsedData, new System.Text.UTF8Encoding(false));
        }

        /// <summary>
        /// Reads the configuration of `usuario` but always writes it to the file named after
        /// `txtUserName`. The same holds for the other single-key update helpers below.
        /// </summary>
        private void updateExtension(string usuario, string extension)
        {
            FileIniDataParserWrapper parser = new FileIniDataParserWrapper();

            IniData parsedData = Globals.loadConfig(usuario);

            parsedData["Env"]["extension"] = extension;

            parser.WriteFile(Globals.pathDirTemp + "\\" + txtUserName.Text, parsedData, new System.Text.UTF8Encoding(false));
        }

        private void updateProvider(string usuario, string provider)
        {
            FileIniDataParserWrapper parser = new FileIniDataParserWrapper();

            IniData parsedData = Globals.loadConfig(usuario);

            parsedData["Env"]["proveedor"] = provider;
            // Besides saving the provider, it updates the in-memory `Globals.ProviderType` so the
            // change takes effect without reloading the INI.
            Globals.ProviderType = provider;
            parser.WriteFile(Globals.pathDirTemp + "\\" + txtUserName.Text, parsedData, new System.Text.UTF8Encoding(false));
        }

        private void updateExtensionOriginal(string usuario, string extension)
        {
            FileIniDataParserWrapper parser = new FileIniDataParserWrapper();

            IniData parsedData = Globals.loadConfig(usuario);

            parsedData["Env"]["extensionoriginal"] = extension;

            parser.WriteFile(Globals.pathDirTemp + "\\" + txtUserName.Text, parsedData, new System.Text.UTF8Encoding(false));
        }

        public void updateurlDecipher(string usuario, string urlDecipher)
        {
            FileIniDataParserWrapper parser = new FileIniDataParserWrapper();

            IniData parsedData = Globals.loadConfig(usuario);

            parsedData["Api"]["urlDecipher"] = urlDecipher;

            parser.WriteFile(Globals.pathDirTemp + "\\" + txtUserName.Text, parsedData, new System.Text.UTF8Encoding(false));
        }

        /// <summary>
        /// Renders the otpauth URI as a QR image at error-correction level Q with 20 pixels per
        /// module. The previous image is disposed only after the new one is assigned, so the
        /// PictureBox never shows a disposed bitmap.
        /// </summary>
        public void generarQr(string uri)
        {
            //Qr OTP
            System.Diagnostics.Trace.WriteLine(uri);
            using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
            using (QRCodeData qrCodeData = qrGenerator.CreateQrCode(uri, QRCodeGenerator.ECCLevel.Q))
            using (QRCode qrCode = new QRCode(qrCodeData))
            {
                Bitmap qrCodeImage = qrCode.GetGraphic(20);
                Image anterior = this.pictureBoxQr.Image;
                this.pictureBoxQr.Image = qrCodeImage;
                if (anterior != null)
                    anterior.Dispose();
            }
        }

        /// <summary>
        /// Shows `label1` as a placeholder only while the user-name box is empty. The password and
        /// PIN boxes use the same pattern with `label3` and `label7`.
        /// </summary>
        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            if (txtUserName.Text == "")
            {
                this.label1.Visible = true;
            } else {
                this.label1.Visible = false;
            }
        }

        /// <summary>
        /// Clicking the placeholder label moves focus to the text box underneath it.
        /// </summary>
        private void label1_Click_1(object sender, EventArgs e)
        {
            txtUserName.Focus();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtPassword.Text == "")
            {
                this.label3.Visible = true;
            } else {
                this.label3.Visible = false;
            }
        }

        private void label3_Click_1(object sender, EventArgs e)
        {
            txtPassword.Focus();
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter (character 13) in the password box acts like the first-login button.
            if (e.KeyChar == 13)
            {
                btnPrimerIngreso_Click(sender, e);
            }
        }

        /// <summary>
        /// Allows only digits and control keys such as Backspace. Pasted text is not filtered here,
        /// which is why `validarTiempoExpira` checks the value again.
        /// </summary>
        private void textBoxExpira_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textBoxPin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter starts the login. Enter is a control character, so the filter below
            // does not block it.
            if (e.KeyChar == 13)
            {
                validarIngreso();
            }
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Session expiry handler. The timer is stopped first so it fires only once, then the
        /// services are deactivated and a tray balloon is shown for 30,000 ms.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                timer1.Stop();
                desactivar();
                notifyIcon1.BalloonTipTitle = "CylaVik (WELLANO)";
                notifyIcon1.BalloonTipText = "Tiempo de sesión expirado.";
                notifyIcon1.ShowBalloonTip(30000);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error time.");
                Trace.WriteLine(ex.Message);
            }
        }

        private void textBoxPin_TextChanged(object sender, EventArgs e)
        {
            if (textBoxPin.Text == "")
            {
                this.label7.Visible = true;
            } else {
                this.label7.Visible = false;
            }
        }

        /// <summary>
        /// Opening the security section deactivates the current session first.
        /// </summary>
        private void buttonSeguridad_Click_1(object sender, EventArgs e)
        {
            desactivar();
        }

        private void button4_Click(object sender, EventArgs e)
        {
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same deactivation as the security button, triggered from its label.
        /// </summary>
        private void labelSeguridad_Click(object sender, EventArgs e)
        {
            desactivar();
        }
    }
}
