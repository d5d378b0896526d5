/*
 * Manages the certificates linked to the logged-in account: associating a certificate behind a
 * one-time password, removing one, listing child certificates so one can be picked as signer, and
 * switching the signing extension and provider settings. Association takes two calls through
 * asociarCertificado, which picks the step from whether pictureBox30 is visible: the first call
 * loads the certificate and reveals the OTP field, and the second checks the code and appends the
 * certificate. The listing rebuilds panel5 row by row and keeps each row's check button in
 * _aButtons, so clicks can move the selection held in SELECTED_USER. A row's delete button stores
 * its user in DELETE_SELECTED_USER and opens extendedPanel1, and removerCertificado reads that
 * value. Endpoint paths and HTTP methods come from Globals._data_["router"], and failures reach
 * the user through msgGeneral.
 */
using System;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CylaVik.conf;
using System.Diagnostics;

namespace WelleTro
{
    public partial class FormConfig : Form
    {
        /// <summary>
        /// First association step. It validates the certificate credentials typed in label121 and
        /// textBox1, loads the certificate through the signCipher route, and reveals the OTP input.
        /// It then prepares an app OTP (seed plus QR), an emailed OTP, or both, depending on the
        /// load result and on which OTP option is visible.
        /// </summary>
        public void asociarCertificadoLogin()
        {
            try
            {
                String vUserNameIns = label121.Text;
                String vPasswordIns = textBox1.Text;
                String otpAsociar = textBox3.Text;
                string finalUrl = (string)Globals._data_["router"]["appendCertCipher"]["fullPath"];
                string method = (string)Globals._data_["router"]["appendCertCipher"]["method"];
                // Only an exactly empty string is rejected; text made only of spaces passes these
                // checks.
                if (vUserNameIns == "") { throw new Exception("Debe ingresar el usuario del certificado a asociar."); }
                if (vPasswordIns == "") { throw new Exception("Debe ingresar la contraseña del certificado a asociar."); }
                string userNameCert = vUserNameIns;
                string passwordCert = vPasswordIns;
                string pathCertificados = (string)Globals._data_["router"]["signCipher"]["fullPath"];
                string methodCertificados = (string)Globals._data_["router"]["signCipher"]["method"];
                // The returned array is read at index 0 to choose the QR branch and at index 1 as
                // the certificate text for the email branch.
                String[] rLoad = Certificate.loadCertificates(userNameCert, passwordCert, pathCertificados, methodCertificados, false, true, "");
                String uriOTP = "";
                // Showing pictureBox30 is what makes the next asociarCertificado call go to
                // asociarCertificadoOTP. It happens before either branch below, so a failure later
                // in this method still leaves the dialog in the OTP step.
                pictureBox30.Visible = true;
                textBox3.Visible = true;
                label73.Visible = true;
                textBox3.BringToFront();
                label73.BringToFront();
                Trace.WriteLine("rLoad[0]:" + rLoad[0]);
                // Any first element other than "2" leads to the app OTP setup: the seed is shown
                // in label49, its URI is rendered as a QR code, and tabPage5 is shown.
                if (rLoad[0] != "2")
                {
                    Trace.WriteLine("rLoad[0] paasa" );
                    banderaQrAsociar = "asociar";
                    // asociarCertificadoOTP does not read semillaIngreso. It rebuilds the seed
                    // with OTPCrearSemilla from the same two values, so the user and password must
                    // not change between the two steps.
                    semillaIngreso = OTPCrearSemilla(userNameCert, passwordCert);

                    uriOTP = OTPCrearURI(userNameCert, semillaIngreso);

                    label49.Text = semillaIngreso;
                    generarQr(uriOTP);
                    tabControl1.SelectedTab = tabPage5;
                }

                // This check does not depend on the branch above, so when both conditions hold the
                // QR is generated and the email path runs as well.
                if (radio_otp_asoc_b_on.Visible)
                {
                    // asociarCertificadoOTP compares the typed code with this field whenever it is
                    // nonzero, and uses seed validation when it is zero. The attempt counter
                    // starts at 3 for each new emailed code.
                    ASOCI_TEMP_OTP_EMAIL_CODE = 0;
                    ASOCI_TEMP_OTP_EMAIL_CODE_ATTEMPS = 3;
                    string vCertificadoLogin = rLoad[1];
                    string[] datosCertificado = extraerDatosCertificado(vCertificadoLogin);
                    Trace.WriteLine(datosCertificado.Length > 3 ? datosCertificado[3].Trim().ToLower() : "");
                    string SIIF = (string)Globals._data_["SIIF"];
                    // The Length guard avoids an index error when the certificate data has fewer
                    // than four fields. The test is a case-insensitive substring match. For
                    // example, field 3 " Tipo X " becomes "tipo x", which contains "x" when SIIF
                    // is "X", so the exception is raised.
                    if ((datosCertificado.Length > 3) && (datosCertificado[3].Trim().ToLower().Contains(SIIF.ToLower())) )
                    {
                        // Throwing here comes before otpEmailAsociado, so no emailed code is
                        // requested for this certificate type.
                        throw new Exception("Los certificados de tipo " + SIIF + " no permiten OTP por email. Cambie a la opción OTP -> App");
                    }
                    otpEmailAsociado(userNameCert, datosCertificado);
                }
                
            }
            catch (Exception ex)
            {
                // Validation messages, route lookups that fail and load errors all end here and
                // appear as an "Error" dialog instead of propagating.
                msgGeneral("Error", ex.Message);
            }
        }

        /// <summary>
        /// Second association step. It checks the OTP in textBox3, reloads the certificate, and
        /// appends it to the logged-in account. txtUserName and txtPassword identify that account,
        /// while label121 and textBox1 identify the certificate being added.
        /// </summary>
        public void asociarCertificadoOTP()
        {
            try {
                String user_name = txtUserName.Text;
                String password = txtPassword.Text;
                String vUserNameIns = label121.Text;
                String vPasswordIns = textBox1.Text;
                String otpAsociar = textBox3.Text;
                string finalUrl = (string)Globals._data_["router"]["appendCertCipher"]["fullPath"];
                string method = (string)Globals._data_["router"]["appendCertCipher"]["method"];
                if (vUserNameIns == "") { throw new Exception("Debe ingresar el usuario del certificado a asociar."); }
                if (vPasswordIns == "") { throw new Exception("Debe ingresar la contraseña del certificado a asociar."); }
                // A nonzero ASOCI_TEMP_OTP_EMAIL_CODE means an emailed code is pending and is
                // compared directly. Otherwise the code is validated against the seed rebuilt from
                // the certificate credentials.
                if (ASOCI_TEMP_OTP_EMAIL_CODE!=0)
                {
                    if (ASOCI_TEMP_OTP_EMAIL_CODE.ToString() != otpAsociar)
                    {
                        // The counter goes down only on a mismatch. Starting from 3, the first two
                        // wrong codes report 2 and then 1 attempts left. The third brings it to 0,
                        // clears the code and reports that the limit was reached. Once the code is
                        // cleared, a later call takes the seed-validation branch.
                        ASOCI_TEMP_OTP_EMAIL_CODE_ATTEMPS --;
                        if (ASOCI_TEMP_OTP_EMAIL_CODE_ATTEMPS<=0)
                        {
                            ASOCI_TEMP_OTP_EMAIL_CODE = 0;
                            throw new Exception("Se completó el numero de intentos, debe dar clic en 'Volver' e ingresar de nuevo.");
                        }
                        else
                        {
                            throw new Exception("El OTP no corresponde, Numero de intentos disponibles : " + ASOCI_TEMP_OTP_EMAIL_CODE_ATTEMPS.ToString()+ ".");
                        }
                    }
                }
                else
                {
                    // The return value of validarOTP is not read, so only an exception from it
                    // stops the association at this point.
                    String semilla = OTPCrearSemilla(vUserNameIns, vPasswordIns);
                    validarOTP(semilla, otpAsociar);
                }

                string userNameCert = vUserNameIns;
                string passwordCert = vPasswordIns;
                string pathCertificados = (string)Globals._data_["router"]["signCipher"]["fullPath"];
                string methodCertificados = (string)Globals._data_["router"]["signCipher"]["method"];
                // Loads again with the flags reversed from the first step. An exception here skips
                // appendCert, so nothing is linked.
                Certificate.loadCertificates(userNameCert, passwordCert, pathCertificados, methodCertificados, true, false, "");
                Trace.WriteLine("finalUrl");
                Trace.WriteLine(finalUrl);
                // Runs only after the OTP check and the reload both succeed. It then returns to
                // tabPage3 and confirms with msgGeneralOk.
                Certificate.appendCert(finalUrl, method, user_name, password, vUserNameIns, vPasswordIns);
                tabControl1.SelectedTab = tabPage3;
                msgGeneralOk("Certificado asociado.");
            }
            catch(Exception ex)
            {
                msgGeneral("Error", ex.Message);
            }
        }
        /// <summary>
        /// Uses the visibility of pictureBox30 as its state flag. It stays hidden until
        /// asociarCertificadoLogin shows it, so the first click loads the certificate and later
        /// clicks validate the OTP. The label62 and button14 clicks and the Enter key in textBox3
        /// all come here.
        /// </summary>
        public void asociarCertificado()
        {
            if (pictureBox30.Visible) {
                asociarCertificadoOTP();
                return;
            }
            asociarCertificadoLogin();
        }


        /// <summary>
        /// Removes the certificate named in DELETE_SELECTED_USER from the logged-in account. The
        /// OTP is checked against a seed built from the account's own user and password, not from
        /// the certificate being removed. Once removal succeeds, the confirmation panel is closed
        /// and the selection is reset to the account's own user. The account data is then refreshed
        /// with validarIngresoAsync(true).
        /// </summary>
        public void removerCertificado()
        {
            try
            {
                String user_name = txtUserName.Text;
                String password = txtPassword.Text;
                String certToRemove = DELETE_SELECTED_USER;
                String otpRetirar = textBox4.Text;
                string finalUrl = (string)Globals._data_["router"]["removeCertCipher"]["fullPath"];
                string method = (string)Globals._data_["router"]["removeCertCipher"]["method"];
                // DELETE_SELECTED_USER is filled by eliminarAppendCert_Click from the Name of the
                // delete button that was clicked.
                if (certToRemove == "") { throw new Exception("Debe ingresar el usuario del certificado a retirar."); }
                String semilla = OTPCrearSemilla(user_name, password);
                validarOTP(semilla, otpRetirar);
                Trace.WriteLine("finalUrl");
                Trace.WriteLine(finalUrl);
                Certificate.removeCert(finalUrl, method, user_name, password, certToRemove);
                extendedPanel1.Visible = false;
                textBox4.Text = "";
                // The removed certificate may have been the selected signer, so the selection
                // falls back to the account itself.
                SELECTED_USER = txtUserName.Text;
                validarIngresoAsync(true);
                msgGeneral("Felicitaciones!", "Certificado retirado.");
            }
            catch (Exception ex)
            {
                msgGeneral("Error", ex.Message );
            }
        }

        
        /// <summary>
        /// Fetches the child certificates of the logged-in account and draws one selectable row per
        /// child below a row for the account itself. It returns true and opens tabPage13 only when
        /// at least one child row was built. A null response shows extendedPanel4 only if
        /// showEmptyMsg is set, while a list with no usable child always shows it.
        /// </summary>
        public bool verCertificadosHijo(bool showEmptyMsg=true)
        {
            string user_name = txtUserName.Text;
            string password = txtPassword.Text;
            string vUserNameIns = label121.Text;
            string vPasswordIns = textBox1.Text;
            string finalUrl = (string)Globals._data_["router"]["childrenCertCipher"]["fullPath"];
            string method = (string)Globals._data_["router"]["childrenCertCipher"]["method"];
            Trace.WriteLine("finalUrl");
            Trace.WriteLine(finalUrl);
            JArray availableCertificates = Certificate.childrenCert(finalUrl, method, user_name, password);

            if (availableCertificates == null)
            {

                if (showEmptyMsg)
                {
                    // Adding the panel to the current tab's Controls moves it onto whichever page
                    // is open before it is shown.
                    tabControl1.SelectedTab.Controls.Add(extendedPanel4);
                    extendedPanel4.Visible = true;
                    extendedPanel4.BringToFront();
                }
                Trace.WriteLine("Sin certificados hijos");

                return false;

            }
            int plusHeight = 0;
            int count = 0;
            // Disposing a control removes it from panel5.Controls, so index 0 points to the next
            // remaining control each time and the loop stops when the panel is empty.
            while (this.panel5.Controls.Count > 0)
                this.panel5.Controls[0].Dispose();
            // Slot 0 holds the account's own row and slots 1 to N the children. A child that fails
            // to load leaves its slot null, so readers of _aButtons must skip nulls.
            _aButtons = new Button[availableCertificates.Count + 1];
            // The master row is built from the first entry of the stored sAvailableCertificates
            // JSON, not from the children response. Fields 0, 1 and 3 of the certificate data
            // become name, subordinate and description.
            String[] arrayDatosCert = Certificate.datosCertificado((string) JArray.Parse(sAvailableCertificates)[0]["x509Certificate"]);
            crearComponenteCertificadoSeleccionar(txtUserName.Text, arrayDatosCert[0], arrayDatosCert[1], arrayDatosCert[3], plusHeight, count,true);
            // Rows are 105 pixels apart. With the master at 0, the first two children start at 105
            // and 210.
            plusHeight+=105;
            count++;
            string pathCertificados = (string)Globals._data_["router"]["signCipher"]["fullPath"];
            string methodCertificados = (string)Globals._data_["router"]["signCipher"]["method"];
            for (int i = 0; i < availableCertificates.Count; i++)
            {
                try
                {
                    // Each child is loaded with its own userId but with the account's password,
                    // and user_name as the last argument. If the load or the parse throws, the
                    // child is logged and skipped without advancing plusHeight or count, so the
                    // following rows close the gap.
                    String[] rLoad = Certificate.loadCertificates((string) availableCertificates[i]["userId"], password, pathCertificados, methodCertificados, false, true, user_name);
                    arrayDatosCert = Certificate.datosCertificado((string) availableCertificates[i]["x509Certificate"]);

                    crearComponenteCertificadoSeleccionar((string)availableCertificates[i]["userId"], arrayDatosCert[0], arrayDatosCert[1], arrayDatosCert[3], plusHeight, count,false);
                    plusHeight+=105;
                    count++;

                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Error(verCertificadosHijo): " + ex.Message);
                }

            }
            // A count of 1 means only the master row exists. For example, two children that both
            // throw leave count at 1, and the empty-result panel is shown even though the response
            // was not null.
            if (count==1)
            {
                tabControl1.SelectedTab.Controls.Add(extendedPanel4);
                extendedPanel4.Visible = true;
                extendedPanel4.BringToFront();
                return false;
            } else
            {
                tabControl1.SelectedTab = tabPage13;
                return true;
            }
            
        }


        /// <summary>
        /// Adds one certificate row to panel5 at vertical offset y: a check button that selects the
        /// row, four labels and a separator. The master row gets an icon and its labels moved 20
        /// pixels down. Child rows get a delete button instead. The check button is stored at
        /// _aButtons[count], so count must be within the array sized by verCertificadosHijo.
        /// </summary>
        public void crearComponenteCertificadoSeleccionar(string user, string name, string subordinada, string description, int y, int count, bool master)
        {
            int maxLengthCharsString = 35;
            int plusY = 20;
            PictureBox pictureBox = new PictureBox();
            Assembly _assembly = Assembly.GetExecutingAssembly();
            string _imageResourcePath = "CylaVik.principal.png";
            Image image = Image.FromStream(_assembly.GetManifestResourceStream(_imageResourcePath));
            pictureBox.Image = image;
            pictureBox.BackgroundImageLayout = ImageLayout.None;
            pictureBox.Location = new Point(25, y);
            pictureBox.Cursor = Cursors.Hand;
            pictureBox.BackColor = Color.Transparent;
            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            // For the master at y 0, the labels sit at 20, 35, 50 and 65. For a child at y 105,
            // they sit at 105, 120, 135 and 150.
            if (!master)
            {
                plusY = 0;
            }

            Label labelUser = new Label();
            labelUser.Text = user;
            labelUser.Location = new Point(25, y + plusY);
            labelUser.AutoSize = true;
            labelUser.Font = Globals.font_10_bold;
            labelUser.ForeColor = Color.FromArgb(229, 82, 0);

            
            // The split is case-sensitive and matches "por" anywhere, including inside a word, and
            // only the text before the first match is kept. "Persona natural por X" becomes
            // "Persona natural ", and text without "por" stays whole. Split always returns at
            // least one element, so the Length check always passes.
            var tmpDescripton = (description).Split(new string[] { "por" }, StringSplitOptions.None);
            string finalDescription = "";
            if (tmpDescripton.Length > 0)
            {
                finalDescription = tmpDescripton[0];
            } 
            Label labelName = new Label();
            labelName.Text = stringTruncate(name, maxLengthCharsString);
            labelName.Location = new Point(25, y + plusY + 15);
            labelName.AutoSize = true;
            labelName.Font = Globals.font_8_bold;

            Label labelSubordinada = new Label();
            labelSubordinada.Text = stringTruncate(subordinada, maxLengthCharsString);
            labelSubordinada.Location = new Point(25, y + plusY + 15 + 15);
            labelSubordinada.AutoSize = true;
            labelSubordinada.Font = Globals.font_8_regular;

            Label labelDescription = new Label();
            labelDescription.Text = stringTruncate(finalDescription, maxLengthCharsString);
            labelDescription.Location = new Point(25, y + plusY + 15 + 15 + 15);
            labelDescription.AutoSize = true;
            labelDescription.Font = Globals.font_8_regular;
            labelDescription.ForeColor = Color.FromArgb(109, 110, 113);

            Button button = new Button();
            // The click handler matches buttons by Name, so the user string is what identifies the
            // row when it is selected.
            button.Name = user;
            Assembly _assemblyCheck = Assembly.GetExecutingAssembly();
            string _imageResourcePathCheck = "CylaVik.cambiar_check_off.png";

            // The row for the user already in SELECTED_USER starts checked, which keeps the
            // selection visible after the list is rebuilt.
            if (user == SELECTED_USER)
            {
                _imageResourcePathCheck = "CylaVik.cambiar_check_on.png";
            }
            
            Image imageCheck = Image.FromStream(_assemblyCheck.GetManifestResourceStream(_imageResourcePathCheck));
            button.BackgroundImage = imageCheck;
            button.BackgroundImageLayout = ImageLayout.None;
            button.Location = new Point(0, y);
            button.Width = 20;
            button.Height = 22;
            button.Cursor = Cursors.Hand;
            button.BackColor = Color.Transparent;
            button.FlatStyle = FlatStyle.Flat;
            button.UseVisualStyleBackColor = false;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button.Click += new EventHandler(componenteCertificado_Click);

            this._aButtons[count] = button;

            PictureBox pictureBoxLinea = new PictureBox();
            button.Name = user;
            Assembly _assemblyLinea = Assembly.GetExecutingAssembly();
            string _imageResourcePathLinea = "CylaVik.linea.png";
            Image imageLinea = Image.FromStream(_assemblyLinea.GetManifestResourceStream(_imageResourcePathLinea));
            pictureBoxLinea.Image = imageLinea;
            pictureBoxLinea.BackgroundImageLayout = ImageLayout.None;
            // The separator sits 90 pixels below the row start for the master and 70 for a child,
            // both inside the 105-pixel spacing.
            pictureBoxLinea.Location = new Point(0, y + plusY + 25 + 15 + 15 + 15);
            pictureBoxLinea.Cursor = Cursors.Hand;
            pictureBoxLinea.BackColor = Color.Transparent;
            pictureBoxLinea.SizeMode = PictureBoxSizeMode.AutoSize;

            // utilidad eliminar
            Button buttonEliminar = new Button();
            Assembly _assemblyEliminar = Assembly.GetExecutingAssembly();
            string _imageResourcePathEliminar = "CylaVik.caneca.png";
            Image imageEliminar = Image.FromStream(_assemblyEliminar.GetManifestResourceStream(_imageResourcePathEliminar));

            buttonEliminar.Name = user;
            buttonEliminar.BackgroundImage = imageEliminar;
            buttonEliminar.BackgroundImageLayout = ImageLayout.None;
            buttonEliminar.Location = new Point(300, y + 25);
            buttonEliminar.Width = 20;
            buttonEliminar.Height = 20;
            buttonEliminar.Cursor = Cursors.Hand;
            buttonEliminar.BackColor = Color.Transparent;
            buttonEliminar.FlatStyle = FlatStyle.Flat;
            buttonEliminar.UseVisualStyleBackColor = false;
            buttonEliminar.FlatAppearance.BorderSize = 0;
            buttonEliminar.FlatAppearance.MouseDownBackColor = Color.Transparent;
            buttonEliminar.FlatAppearance.MouseOverBackColor = Color.Transparent;
            buttonEliminar.Click += new EventHandler(eliminarAppendCert_Click);
            // Only child rows get the delete button, so the account's own row cannot be removed
            // from this list.
            if (!master)
            {
                this.panel5.Controls.Add(buttonEliminar);
            } else
            {
                this.panel5.Controls.Add(pictureBox);
            }
            
            this.panel5.Controls.Add(labelUser);
            this.panel5.Controls.Add(labelName);
            this.panel5.Controls.Add(labelSubordinada);
            this.panel5.Controls.Add(labelDescription);
            this.panel5.Controls.Add(pictureBoxLinea);
            this.panel5.Controls.Add(button);

        }
        /// <summary>
        /// Adds one row to panel6 for a certificate that can be added: four labels, an add button
        /// and a separator, starting at vertical offset y. The labels sit at y, y+20, y+35 and y+50
        /// and the separator at y+75, so the caller must space rows at least that far apart.
        /// </summary>
        public void crearComponenteCertificadoAgregar(string user, string name, string subordinada, string description, int y)
        {
            int maxLengthCharsString = 35;

            Label labelUser = new Label();
            labelUser.Text = user;
            labelUser.Location = new Point(0, y);
            labelUser.AutoSize = true;
            labelUser.Font = Globals.font_12_bold;
            labelUser.ForeColor = Color.FromArgb(229, 82, 0);

            var tmpDescripton = (description).Split(new string[] { "por" }, StringSplitOptions.None);
            string finalDescription = "";
            if (tmpDescripton.Length > 0)
            {
                finalDescription = tmpDescripton[0];
            }
            Label labelName = new Label();
            labelName.Text = stringTruncate(name, maxLengthCharsString);
            labelName.Location = new Point(0, y + 20);
            labelName.AutoSize = true;
            labelName.Font = Globals.font_8_bold;

            Label labelSubordinada = new Label();
            labelSubordinada.Text = stringTruncate(subordinada, maxLengthCharsString);
            labelSubordinada.Location = new Point(0, y + 20+15);
            labelSubordinada.AutoSize = true;
            labelSubordinada.Font = Globals.font_8_regular;

            Label labelDescription = new Label();
            labelDescription.Text = stringTruncate(finalDescription, maxLengthCharsString);
            labelDescription.Location = new Point(0, y + 20 + 15 + 15);
            labelDescription.AutoSize = true;
            labelDescription.Font = Globals.font_8_regular;
            labelDescription.ForeColor = Color.FromArgb(109, 110, 113);

            //botón de asociar
            Button button = new Button();
            // The button Name packs the four display values into one string joined by "|&|". For
            // example, user "u1", name "N", subordinate "S" and description "D" give
            // "u1|&|N|&|S|&|D". This string is what the click passes to verAsociarCertificado. The
            // description is the shortened text, not the original argument.
            button.Name = user + "|&|" + name + "|&|" + subordinada + "|&|" + finalDescription;
            Assembly _assembly = Assembly.GetExecutingAssembly();
            string _imageResourcePath = "CylaVik.plus_amarillo.png";
            Image image = Image.FromStream(_assembly.GetManifestResourceStream(_imageResourcePath));
            button.BackgroundImage = image;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.Location = new Point(280, y + 20);
            button.Width = 24;
            button.Height = 24;
            button.Cursor = Cursors.Hand;
            button.BackColor = Color.Transparent;
            button.FlatStyle = FlatStyle.Flat;
            button.UseVisualStyleBackColor = false;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button.Click += new EventHandler(componenteCertificadoAgegar_Click);



            PictureBox pictureBox = new PictureBox();
            Assembly _assemblyLinea= Assembly.GetExecutingAssembly();
            string _imageResourcePathLinea = "CylaVik.linea.png";
            Image imageLinea = Image.FromStream(_assemblyLinea.GetManifestResourceStream(_imageResourcePathLinea));
            pictureBox.Image = imageLinea;
            pictureBox.BackgroundImageLayout = ImageLayout.None;
            pictureBox.Location = new Point(0, y + 20 + 15 + 15 + 25);
            pictureBox.Cursor = Cursors.Hand;
            pictureBox.BackColor = Color.Transparent;

            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;

            this.panel6.Controls.Add(labelUser);
            this.panel6.Controls.Add(labelDescription);
            this.panel6.Controls.Add(labelSubordinada);
            this.panel6.Controls.Add(labelName);
            this.panel6.Controls.Add(button);
            this.panel6.Controls.Add(pictureBox);
        }
        /// <summary>
        /// Makes the clicked row the only checked one and stores its user in SELECTED_USER. After a
        /// click, every button shares the same two images, so on the next click the Distinct set
        /// holds just those two instead of one image per row.
        /// </summary>
        private void componenteCertificado_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;


            Assembly _assembly = Assembly.GetExecutingAssembly();
            // An Image made with Image.FromStream needs its stream to stay open for as long as the
            // image is used, so the streams are not closed here.
            Stream streamCheckOn = _assembly.GetManifestResourceStream("CylaVik.cambiar_check_on.png");
            Stream streamCheckOff = _assembly.GetManifestResourceStream("CylaVik.cambiar_check_off.png");

            Image imageCheckOn = Image.FromStream(streamCheckOn);
            Image imageCheckOff = Image.FromStream(streamCheckOff);
            Trace.WriteLine("button select : " + button.Name);
            // The images the buttons show until now are released once every button has its new one.
            Image[] anteriores = _aButtons.Where(b => b != null).Select(b => b.BackgroundImage).Distinct().ToArray();
            // Slots of children that failed to load are null and are skipped.
            for (int i = 0; i < _aButtons.Length; i++)
            {
                if (_aButtons[i] == null) { continue; }
                _aButtons[i].BackgroundImage = imageCheckOff;
                _aButtons[i].BackgroundImageLayout = ImageLayout.None;
                // Every button whose Name equals the clicked one is switched on, so rows sharing a
                // user string are all shown as checked.
                if (_aButtons[i].Name == button.Name)
                {
                    _aButtons[i].BackgroundImage = imageCheckOn;
                    _aButtons[i].BackgroundImageLayout = ImageLayout.None;
                    SELECTED_USER = button.Name;
                }
                Trace.WriteLine("SELECTED_USER : " + SELECTED_USER);
                Trace.WriteLine("button : " + _aButtons[i].Name);
            }
            // Distinct ensures that an image shared by several buttons is disposed only once.
            foreach (Image anterior in anteriores)
                anterior.Dispose();
        }
        

        /// <summary>
        /// Prepares removal without calling any service. It remembers the row's user, shows the
        /// account name in label78, and opens extendedPanel1 on the current tab with an empty OTP
        /// box. removerCertificado acts only after the user confirms in that panel.
        /// </summary>
        private void eliminarAppendCert_Click(object sender, EventArgs e)
        {
            DELETE_SELECTED_USER = "";
            Button button = (Button)sender;
            Trace.WriteLine("delete select : " + button.Name);
            DELETE_SELECTED_USER = button.Name;
            label78.Text = txtUserName.Text;
            tabControl1.SelectedTab.Controls.Add(this.extendedPanel1);
            this.extendedPanel1.Visible = true;
            this.extendedPanel1.BringToFront();
            textBox4.Text = "";

        }
        /// <summary>
        /// Passes the packed "|&amp;|" string from the button Name to verAsociarCertificado.
        /// </summary>
        private void componenteCertificadoAgegar_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            
            Trace.WriteLine("agregar cert: " + button.Name);
            verAsociarCertificado(button.Name);


        }
        
        /// <summary>
        /// Applies the signer picked through the check buttons: eliminarCertificados runs first,
        /// then validarIngresoAsyncHijo is run through asyncfunction for tabPage13.
        /// </summary>
        public void cambiarCertificadoFirmante()
        {
            Trace.WriteLine("SELECTED_USER : " + SELECTED_USER + " -  labelUsuarioActivo.Text :" + labelUsuarioActivo.Text);
            eliminarCertificados();
            asyncfunction(tabPage13, validarIngresoAsyncHijo);
        }


        /// <summary>
        /// Closes the general message panel. Several labels and buttons reuse this handler.
        /// </summary>
        private void extendedPanel_General_Click(object sender, EventArgs e)
        {
            extendedPanel_General.Visible = false;
        }

        private void label44_Click(object sender, EventArgs e)
        {
            extendedPanel_General_Click(sender, e);
        }

        private void label47_Click(object sender, EventArgs e)
        {
            extendedPanel_General_Click(sender, e);
        }

        private void button11_Click(object sender, EventArgs e)
        {
            extendedPanel_General_Click(sender, e);
        }

        /// <summary>
        /// Both radio handlers save the chosen extension constant for the user in txtUserName.
        /// </summary>
        private void radioButton2_CheckedChanged_1(object sender, EventArgs e)
        {
            updateExtension(txtUserName.Text, _p7z);
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            updateExtension(txtUserName.Text, _p7s);
        }

        /// <summary>
        /// This hover pair swaps the incomplete and complete email labels, showing the full address
        /// while the pointer is over it.
        /// </summary>
        private void labelCorreoIncompleto_MouseEnter(object sender, EventArgs e)
        {
            labelCorreoCompleto.Visible = true;
            labelCorreoIncompleto.Visible = false;
        }

        private void labelCorreoCompleto_MouseLeave(object sender, EventArgs e)
        {
            labelCorreoCompleto.Visible = false;
            labelCorreoIncompleto.Visible = true;
        }

        private void label54_Click(object sender, EventArgs e)
        {
            extendedPanel_envio_otp.Visible = false;
        }

        /// <summary>
        /// Closes the OTP-sent notice and puts the cursor in textBoxPin so the code can be typed
        /// right away.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            extendedPanel_envio_otp.Visible = false;
            textBoxPin.Focus();
        }

        /// <summary>
        /// Same hover swap pattern as the email labels, for label57 and label58.
        /// </summary>
        private void label57_MouseLeave(object sender, EventArgs e)
        {
            label57.Visible = false;
            label58.Visible = true;
        }

        private void label58_MouseEnter(object sender, EventArgs e)
        {
            label57.Visible = true;
            label58.Visible = false;
        }

        /// <summary>
        /// Same hover swap pattern, for label51 and label56.
        /// </summary>
        private void label51_MouseLeave(object sender, EventArgs e)
        {
            label51.Visible = false;
            label56.Visible = true;
        }

        private void label56_MouseEnter(object sender, EventArgs e)
        {
            label51.Visible = true;
            label56.Visible = false;
        }

        private void label55_Click(object sender, EventArgs e)
        {
            extendedPanel_envio_otp.Visible = false;
            textBoxPin.Focus();
        }

        private void label15_Click(object sender, EventArgs e)
        {

        }



        private void textBoxExpira_TextChanged(object sender, EventArgs e)
        {

        }

        private void label64_Click(object sender, EventArgs e)
        {

        }

        private void label63_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the two-step association through asyncfunction with tabPage12, like button14.
        /// </summary>
        private void label62_Click(object sender, EventArgs e)
        {
            asyncfunction(tabPage12, asociarCertificado);
        }

        /// <summary>
        /// Returns to tabPage3; button15 does the same.
        /// </summary>
        private void label67_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage3;
        }

        private void button15_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage3;
        }

        /// <summary>
        /// label61 works as a placeholder that shows only while label121 is empty, and clicking it
        /// moves focus to label121.
        /// </summary>
        private void label121_TextChanged(object sender, EventArgs e)
        {
            if (label121.Text == "")
            {
                label61.Visible = true;
                return;
            }
            label61.Visible = false;
        }

        /// <summary>
        /// Same placeholder pattern, with label60 for textBox1.
        /// </summary>
        private void textBox1_TextChanged_1(object sender, EventArgs e)
        {
            if (textBox1.Text == "")
            {
                label60.Visible = true;
                return;
            }
            label60.Visible = false;
        }

        private void label61_Click(object sender, EventArgs e)
        {
            label121.Focus();
        }

        private void label60_Click(object sender, EventArgs e)
        {
            textBox1.Focus();
        }

        private void button14_Click(object sender, EventArgs e)
        {
            asyncfunction(tabPage12, asociarCertificado);
        }

        /// <summary>
        /// Opens the certificate list through asyncfunction on the current tab; button13 uses
        /// tabPage15 instead.
        /// </summary>
        private void label52_Click_1(object sender, EventArgs e)
        {
            asyncfunction(tabControl1.SelectedTab, verListaCertificados);
        }

        private void button13_Click_1(object sender, EventArgs e)
        {
            asyncfunction(tabPage15, verListaCertificados);
        }

        

        /// <summary>
        /// Both this label and button16 load the child list through asyncfunction on tabPage3.
        /// </summary>
        private void label68_Click(object sender, EventArgs e)
        {
            asyncfunction(tabPage3, verCertificadosHijoVoid);
        }

        /// <summary>
        /// A wrapper that takes no arguments and returns nothing, so verCertificadosHijo can be
        /// passed to asyncfunction. It uses the default of showing the empty-result panel and
        /// discards the result.
        /// </summary>
        public void verCertificadosHijoVoid() {
            verCertificadosHijo();
        }

        /// <summary>
        /// Both this label and button17 apply the signer selection.
        /// </summary>
        private void label72_Click(object sender, EventArgs e)
        {
            cambiarCertificadoFirmante();
        }

        private void button17_Click(object sender, EventArgs e)
        {
            cambiarCertificadoFirmante();
        }

        private void button16_Click(object sender, EventArgs e)
        {
            asyncfunction(tabPage3, verCertificadosHijoVoid);
        }

        /// <summary>
        /// Same placeholder pattern, with label73 for the OTP box textBox3.
        /// </summary>
        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            if (textBox3.Text == "")
            {
                label73.Visible = true;
                return;
            }
            label73.Visible = false;
        }

        /// <summary>
        /// Same placeholder pattern, with label74 for the removal OTP box textBox4.
        /// </summary>
        private void textBox4_TextChanged(object sender, EventArgs e)
        {
            if (textBox4.Text == "")
            {
                label74.Visible = true;
                return;
            }
            label74.Visible = false;
        }

        /// <summary>
        /// The label, the button and the Enter key in textBox4 all confirm removal through
        /// asyncfunction on the current tab.
        /// </summary>
        private void label77_Click(object sender, EventArgs e)
        {
            asyncfunction(tabControl1.SelectedTab, removerCertificado);
        }

        private void button18_Click(object sender, EventArgs e)
        {
            asyncfunction(tabControl1.SelectedTab, removerCertificado);
        }

        /// <summary>
        /// Cancels removal: the panel closes and the typed OTP is cleared, so it does not carry
        /// over to the next removal.
        /// </summary>
        private void label76_Click(object sender, EventArgs e)
        {
            extendedPanel1.Visible = false;
            textBox4.Text = "";
        }

        /// <summary>
        /// In a KeyPress event the Enter key arrives as '\r', so pressing Enter in the OTP box
        /// submits the association.
        /// </summary>
        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                asyncfunction(tabControl1.SelectedTab, asociarCertificado);
            }
        }

        private void textBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                asyncfunction(tabControl1.SelectedTab, removerCertificado);
            }
        }

        /// <summary>
        /// Returns to tabPage3; button19 does the same.
        /// </summary>
        private void label79_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage3;
        }

       

        private void button19_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage3;
        }

        /// <summary>
        /// Works as a one-shot timer: it hides the general message panel and then stops itself, so
        /// it fires once each time it is started.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            Trace.WriteLine("pasa cerrar mensaje activado");
            extendedPanel_General.Visible = false;
            timer3.Stop();
        }

        /// <summary>
        /// Each tick recomputes accurateTime as the current UTC time plus offset. Between ticks the
        /// value lags behind the clock.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            accurateTime = DateTime.UtcNow.Add(offset);
        }

        /// <summary>
        /// Clicking the "off" picture saves "1" and clicking the "on" picture saves "0", so each
        /// click toggles the keep-original-extension setting.
        /// </summary>
        private void pictureBox_radio_1_off_Click(object sender, EventArgs e)
        {
            activarMantenerExtension(txtUserName.Text, "1",true);
        }

        private void pictureBox_radio_1_on_Click(object sender, EventArgs e)
        {
            activarMantenerExtension(txtUserName.Text, "0", true);
        }
        /// <summary>
        /// Shows the picture for the given keep-extension value and saves the value when update is
        /// set. An unknown value with update false falls back to "0" by calling itself with update
        /// true, which shows "0" and saves it. The outer call then saves nothing more. An unknown
        /// value with update true throws before anything is saved.
        /// </summary>
        private void activarMantenerExtension(String user, String mantener, Boolean update=false)
        {
            pictureBox_radio_1_off.Visible = false;
            pictureBox_radio_1_on.Visible = false;

            switch (mantener)
            {
                case "0":
                    pictureBox_radio_1_off.Visible = true;
                    break;
                case "1":
                    pictureBox_radio_1_on.Visible = true;
                    break;
                default:
                    if (!update)
                    {
                        activarMantenerExtension(user, "0", true);
                    }
                    else
                    {
                        throw new Exception("No se reconoce mantener extensión original");
                    }
                    break;
            }
            if (update)
            {
                updateExtensionOriginal(user, mantener);
            }

        }

        /// <summary>
        /// Shows the _p7z or _p7s radio pair and saves the choice when update is set. An unknown
        /// value with update false falls back to _p7z and saves it through the recursive call. With
        /// update true, an unknown value throws without saving.
        /// </summary>
        private void activarExtension(String user, String extension, Boolean update=false)
        {
            switch (extension)
            {
                case _p7z:
                    pBox_radio_2_a_off.Visible = false;
                    pBox_radio_2_a_on.Visible = true;
                    pBox_radio_2_b_off.Visible = true;
                    pBox_radio_2_b_on.Visible = false;
                    break;
                case _p7s:
                    pBox_radio_2_a_off.Visible = true;
                    pBox_radio_2_a_on.Visible = false;
                    pBox_radio_2_b_off.Visible = false;
                    pBox_radio_2_b_on.Visible = true;
                    break;
                default:
                    if (!update)
                    {
                        activarExtension(user, _p7z, true);
                    }
                    else
                    {
                        throw new Exception("No se reconoce la extensión");
                    }
                    break;
            }
            if (update)
            {
                updateExtension(user, extension);
            }

        }

        /// <summary>
        /// The "a" option selects _p7z and the "b" option selects _p7s, matching the visibility
        /// pairs in activarExtension.
        /// </summary>
        private void pBox_radio_2_a_off_Click(object sender, EventArgs e)
        {
            activarExtension(txtUserName.Text, _p7z, true);
        }

        private void pBox_radio_2_b_off_Click(object sender, EventArgs e)
        {
            activarExtension(txtUserName.Text, _p7s, true);
        }



        /// <summary>
        /// Rebuilds the local certificates from the stored sAvailableCertificates JSON.
        /// eliminarCertificados runs before the empty check, so an empty list leaves nothing
        /// recreated. Each entry's keyStoreUuid and x509Certificate are passed with the logged-in
        /// credentials to Certificate.crearCertificado, in list order.
        /// </summary>
        public void actualizarCertificado()
        {
            eliminarCertificados();
            if (sAvailableCertificates == "") { return; }
            JArray availableCertificates = JArray.Parse(sAvailableCertificates);
            String user_name = txtUserName.Text;
            String password  = txtPassword.Text;
            string keyStoreUuid = "";
            string x509Certificate = "";
            for (int i = 0; i < availableCertificates.Count; i++) {
                keyStoreUuid    = (string)availableCertificates[i]["keyStoreUuid"];
                x509Certificate = (string)availableCertificates[i]["x509Certificate"];
                Certificate.crearCertificado(user_name,password,keyStoreUuid,x509Certificate);
            }
        }

        /// <summary>
        /// Shows the CSP or KSP radio pair. When activarCert is set, it saves the provider and then
        /// rebuilds the certificates, so they are created under the newly saved provider. An
        /// unknown provider shows an error and returns before anything is saved.
        /// </summary>
        private void activarProveedor(String usuario, String proveedor, Boolean activarCert=false)
        {
            switch (proveedor)
            {
                // _CSP switches the "b" option on and _KSP the "a" option, matching the click
                // handlers below.
                case _CSP:
                    pBox_radio_3_a_off.Visible = true;
                    pBox_radio_3_a_on.Visible = false;
                    pBox_radio_3_b_off.Visible = false;
                    pBox_radio_3_b_on.Visible = true;
                    break;
                case _KSP:
                    pBox_radio_3_a_off.Visible = false;
                    pBox_radio_3_a_on.Visible = true;
                    pBox_radio_3_b_off.Visible = true;
                    pBox_radio_3_b_on.Visible = false;
                    break;
                default:
                    msgGeneral("Error", "No se reconoce el proveedor");
                    return;
            }
            if (activarCert)
            {
                updateProvider(usuario, proveedor);
                // El proveedor KSP debe estar registrado antes de crear los certificados.
                if (proveedor == _KSP)
                {
                    Register.run();
                }
                actualizarCertificado();
            }
           


        }

        /// <summary>
        /// The "a" option selects _KSP and the "b" option selects _CSP, both saving the choice and
        /// recreating the certificates.
        /// </summary>
        private void pBox_radio_3_a_off_Click(object sender, EventArgs e)
        {
            activarProveedor(txtUserName.Text, _KSP, true);
        }

        private void pBox_radio_3_b_off_Click(object sender, EventArgs e)
        {
            activarProveedor(txtUserName.Text, _CSP, true);
        }
    }
}
