namespace WelleTro
{
    partial class FormConfig
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxQr = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxNewPin = new System.Windows.Forms.TextBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxNewPinConfirm = new System.Windows.Forms.TextBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxOldPin = new System.Windows.Forms.TextBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxCambioOtp = new System.Windows.Forms.TextBox();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxExpira = new System.Windows.Forms.TextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxPin = new System.Windows.Forms.TextBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.labelSubordinadaActiva = new System.Windows.Forms.Label();
            this.labelNombreActivo = new System.Windows.Forms.Label();
            this.labelUsuarioActivo = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label22 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.extendedPanel_Felicitaciones = new CylaVik.ExtendedPanel();
            this.testImagen1 = new CylaVik.ExtendedImagen();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.extendedPanel_resetotp_confirmar = new CylaVik.ExtendedPanel();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.labelCorreoIncompleto = new System.Windows.Forms.Label();
            this.extendedImagePopUp1 = new CylaVik.ExtendedImagePopUp();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.extendedPanel_resetotp_entenido = new CylaVik.ExtendedPanel();
            this.extendedImagePopUp2 = new CylaVik.ExtendedImagePopUp();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label43 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.panelCarga = new System.Windows.Forms.Panel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.extendedPanel_General = new CylaVik.ExtendedPanel();
            this.extendedImagePopUp3 = new CylaVik.ExtendedImagePopUp();
            this.label44 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.button11 = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.labelCorreoCompleto = new System.Windows.Forms.Label();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.extendedPanel_envio_otp = new CylaVik.ExtendedPanel();
            this.extendedImagePopUp4 = new CylaVik.ExtendedImagePopUp();
            this.label51 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.button12 = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.label60 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox26 = new System.Windows.Forms.PictureBox();
            this.label62 = new System.Windows.Forms.Label();
            this.button14 = new System.Windows.Forms.Button();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.tabPage13 = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox29 = new System.Windows.Forms.PictureBox();
            this.label72 = new System.Windows.Forms.Label();
            this.button17 = new System.Windows.Forms.Button();
            this.label73 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.pictureBox30 = new System.Windows.Forms.PictureBox();
            this.tabPage14 = new System.Windows.Forms.TabPage();
            this.extendedPanel1 = new CylaVik.ExtendedPanel();
            this.extendedImagePopUp5 = new CylaVik.ExtendedImagePopUp();
            this.label74 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.pictureBox31 = new System.Windows.Forms.PictureBox();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.button18 = new System.Windows.Forms.Button();
            this.tabPage15 = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label83 = new System.Windows.Forms.Label();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.labelDescription = new System.Windows.Forms.Label();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.tabPage16 = new System.Windows.Forms.TabPage();
            this.pBox_radio_2_a_off = new System.Windows.Forms.PictureBox();
            this.pBox_radio_2_a_on = new System.Windows.Forms.PictureBox();
            this.label95 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.pictureBox40 = new System.Windows.Forms.PictureBox();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.pictureBox38 = new System.Windows.Forms.PictureBox();
            this.label87 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.pictureBox39 = new System.Windows.Forms.PictureBox();
            this.pictureBox37 = new System.Windows.Forms.PictureBox();
            this.pictureBox36 = new System.Windows.Forms.PictureBox();
            this.pictureBox34 = new System.Windows.Forms.PictureBox();
            this.label84 = new System.Windows.Forms.Label();
            this.pBox_radio_3_b_off = new System.Windows.Forms.PictureBox();
            this.pBox_radio_3_b_on = new System.Windows.Forms.PictureBox();
            this.pBox_radio_3_a_off = new System.Windows.Forms.PictureBox();
            this.pBox_radio_3_a_on = new System.Windows.Forms.PictureBox();
            this.label96 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.pictureBox51 = new System.Windows.Forms.PictureBox();
            this.pictureBox_radio_1_off = new System.Windows.Forms.PictureBox();
            this.pictureBox_radio_1_on = new System.Windows.Forms.PictureBox();
            this.pBox_radio_2_b_off = new System.Windows.Forms.PictureBox();
            this.pBox_radio_2_b_on = new System.Windows.Forms.PictureBox();
            this.pBox_radio_4_off = new System.Windows.Forms.PictureBox();
            this.pBox_radio_4_on = new System.Windows.Forms.PictureBox();
            this.label100 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.pictureBox41 = new System.Windows.Forms.PictureBox();
            this.pictureBox42 = new System.Windows.Forms.PictureBox();
            this.pictureBox43 = new System.Windows.Forms.PictureBox();
            this.label102 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.pictureBox35 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox23 = new System.Windows.Forms.PictureBox();
            this.pictureBox28 = new System.Windows.Forms.PictureBox();
            this.pictureBox44 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.pictureBox33 = new System.Windows.Forms.PictureBox();
            this.label82 = new System.Windows.Forms.Label();
            this.pictureBox46 = new System.Windows.Forms.PictureBox();
            this.pictureBox47 = new System.Windows.Forms.PictureBox();
            this.pictureBox48 = new System.Windows.Forms.PictureBox();
            this.label103 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label70 = new System.Windows.Forms.Label();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.tabPage17 = new System.Windows.Forms.TabPage();
            this.pBox_otp_b_off = new System.Windows.Forms.PictureBox();
            this.pBox_otp_b_on = new System.Windows.Forms.PictureBox();
            this.pBox_otp_a_off = new System.Windows.Forms.PictureBox();
            this.pBox_otp_a_on = new System.Windows.Forms.PictureBox();
            this.label106 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.pBox_ambiente_b_off = new System.Windows.Forms.PictureBox();
            this.pBox_ambiente_b_on = new System.Windows.Forms.PictureBox();
            this.pBox_ambiente_a_off = new System.Windows.Forms.PictureBox();
            this.pBox_ambiente_a_on = new System.Windows.Forms.PictureBox();
            this.label110 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.label113 = new System.Windows.Forms.Label();
            this.pictureBox58 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.extendedPanel2 = new CylaVik.ExtendedPanel();
            this.extendedImagen1 = new CylaVik.ExtendedImagen();
            this.label36 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.pictureBox45 = new System.Windows.Forms.PictureBox();
            this.pictureBox32 = new System.Windows.Forms.PictureBox();
            this.tabPage18 = new System.Windows.Forms.TabPage();
            this.extendedPanel3 = new CylaVik.ExtendedPanel();
            this.extendedImagePopUp6 = new CylaVik.ExtendedImagePopUp();
            this.label48 = new System.Windows.Forms.Label();
            this.pictureBox49 = new System.Windows.Forms.PictureBox();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.pictureBox52 = new System.Windows.Forms.PictureBox();
            this.pictureBox50 = new System.Windows.Forms.PictureBox();
            this.label52 = new System.Windows.Forms.Label();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.pictureBox53 = new System.Windows.Forms.PictureBox();
            this.pictureBox54 = new System.Windows.Forms.PictureBox();
            this.label30 = new System.Windows.Forms.Label();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.pictureBox55 = new System.Windows.Forms.PictureBox();
            this.pictureBox56 = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.pictureBox57 = new System.Windows.Forms.PictureBox();
            this.pictureBox59 = new System.Windows.Forms.PictureBox();
            this.pictureBox60 = new System.Windows.Forms.PictureBox();
            this.label80 = new System.Windows.Forms.Label();
            this.pictureBox24 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.pictureBox27 = new System.Windows.Forms.PictureBox();
            this.label23 = new System.Windows.Forms.Label();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.tabPage19 = new System.Windows.Forms.TabPage();
            this.extendedPanel4 = new CylaVik.ExtendedPanel();
            this.extendedImagen2 = new CylaVik.ExtendedImagen();
            this.label67 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.label114 = new System.Windows.Forms.Label();
            this.pictureBox61 = new System.Windows.Forms.PictureBox();
            this.pictureBox62 = new System.Windows.Forms.PictureBox();
            this.radio_otp_asoc_b_off = new System.Windows.Forms.PictureBox();
            this.radio_otp_asoc_b_on = new System.Windows.Forms.PictureBox();
            this.radio_otp_asoc_a_off = new System.Windows.Forms.PictureBox();
            this.radio_otp_asoc_a_on = new System.Windows.Forms.PictureBox();
            this.label115 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.label117 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.pictureBox63 = new System.Windows.Forms.PictureBox();
            this.label118 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.label120 = new System.Windows.Forms.Label();
            this.label121 = new System.Windows.Forms.Label();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.pictureBox64 = new System.Windows.Forms.PictureBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.tabPage13.SuspendLayout();
            this.tabPage14.SuspendLayout();
            this.tabPage15.SuspendLayout();
            this.tabPage16.SuspendLayout();
            this.tabPage17.SuspendLayout();
            this.tabPage18.SuspendLayout();
            this.tabPage19.SuspendLayout();
            this.extendedPanel_Felicitaciones.SuspendLayout();
            this.extendedPanel_resetotp_confirmar.SuspendLayout();
            this.extendedPanel_resetotp_entenido.SuspendLayout();
            this.extendedPanel_General.SuspendLayout();
            this.extendedPanel_envio_otp.SuspendLayout();
            this.extendedPanel1.SuspendLayout();
            this.extendedPanel2.SuspendLayout();
            this.extendedPanel3.SuspendLayout();
            this.extendedPanel4.SuspendLayout();
            this.SuspendLayout();
            // timer1
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // notifyIcon1
            this.notifyIcon1.Text = "CylaVik";
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // contextMenuStrip1
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // timer2
            // timer3
            this.timer3.Interval = 3000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // timer4
            this.timer4.Interval = 1000;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // tabControl1
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Controls.Add(this.tabPage12);
            this.tabControl1.Controls.Add(this.tabPage13);
            this.tabControl1.Controls.Add(this.tabPage14);
            this.tabControl1.Controls.Add(this.tabPage15);
            this.tabControl1.Controls.Add(this.tabPage16);
            this.tabControl1.Controls.Add(this.tabPage17);
            this.tabControl1.Controls.Add(this.tabPage18);
            this.tabControl1.Controls.Add(this.tabPage19);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Multiline = true;
            // tabPage1
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtUserName);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtPassword);
            this.tabPage1.Controls.Add(this.pictureBox20);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Controls.Add(this.pictureBox13);
            this.tabPage1.Controls.Add(this.pictureBox7);
            this.tabPage1.Text = "Ingreso";
            // label1
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(44, 83);
            this.label1.Text = "Usuario";
            this.label1.Click += new System.EventHandler(this.label1_Click_1);
            // txtUserName
            this.txtUserName.Location = new System.Drawing.Point(40, 80);
            this.txtUserName.Size = new System.Drawing.Size(320, 20);
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserName_KeyPress);
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // label3
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(44, 133);
            this.label3.Text = "Contraseña";
            this.label3.Click += new System.EventHandler(this.label3_Click_1);
            // txtPassword
            this.txtPassword.Location = new System.Drawing.Point(40, 130);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(320, 20);
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // pictureBox20
            this.pictureBox20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pictureBox20.Location = new System.Drawing.Point(40, 180);
            this.pictureBox20.Size = new System.Drawing.Size(24, 24);
            this.pictureBox20.Click += new System.EventHandler(this.pictureBox20_Click);
            // label13
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label13.Location = new System.Drawing.Point(70, 182);
            this.label13.Text = "Ingresar";
            this.label13.Click += new System.EventHandler(this.label13_Click_1);
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 440);
            this.label12.Text = "Versión";
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // pictureBox1
            this.pictureBox1.Size = new System.Drawing.Size(1, 1);
            // pictureBox13
            this.pictureBox13.Size = new System.Drawing.Size(1, 1);
            // pictureBox7
            this.pictureBox7.Size = new System.Drawing.Size(1, 1);
            // tabPage2
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.label57);
            this.tabPage2.Controls.Add(this.label58);
            this.tabPage2.Controls.Add(this.label69);
            this.tabPage2.Controls.Add(this.label105);
            this.tabPage2.Controls.Add(this.label104);
            this.tabPage2.Controls.Add(this.label81);
            this.tabPage2.Controls.Add(this.label20);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.textBoxPin);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.textBoxExpira);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.button10);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.button5);
            this.tabPage2.Controls.Add(this.label30);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.pictureBox2);
            this.tabPage2.Controls.Add(this.pictureBox3);
            this.tabPage2.Controls.Add(this.pictureBox4);
            this.tabPage2.Controls.Add(this.pictureBox6);
            this.tabPage2.Controls.Add(this.pictureBox14);
            this.tabPage2.Controls.Add(this.pictureBox15);
            this.tabPage2.Text = "OTP";
            // label15
            this.label15.Location = new System.Drawing.Point(16, 10);
            this.label15.Size = new System.Drawing.Size(370, 42);
            this.label15.Text = "Ingresa el código OTP";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // label57
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(16, 56);
            this.label57.Visible = false;
            this.label57.MouseLeave += new System.EventHandler(this.label57_MouseLeave);
            // label58
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(16, 56);
            this.label58.Visible = false;
            this.label58.MouseEnter += new System.EventHandler(this.label58_MouseEnter);
            // label69
            this.label69.Location = new System.Drawing.Point(16, 80);
            this.label69.Size = new System.Drawing.Size(370, 20);
            // label105
            this.label105.Location = new System.Drawing.Point(16, 100);
            this.label105.Size = new System.Drawing.Size(370, 20);
            // label104
            this.label104.Location = new System.Drawing.Point(16, 120);
            this.label104.Size = new System.Drawing.Size(370, 20);
            // label81
            this.label81.Location = new System.Drawing.Point(16, 140);
            this.label81.Size = new System.Drawing.Size(370, 18);
            // label20
            this.label20.Location = new System.Drawing.Point(16, 158);
            this.label20.Size = new System.Drawing.Size(370, 18);
            // label7
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(20, 198);
            this.label7.Text = "Código OTP";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // textBoxPin
            this.textBoxPin.Location = new System.Drawing.Point(16, 195);
            this.textBoxPin.Size = new System.Drawing.Size(200, 20);
            this.textBoxPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPin_KeyPress);
            this.textBoxPin.TextChanged += new System.EventHandler(this.textBoxPin_TextChanged);
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(226, 198);
            this.label4.Text = "Expira (min)";
            // textBoxExpira
            this.textBoxExpira.Location = new System.Drawing.Point(330, 195);
            this.textBoxExpira.Size = new System.Drawing.Size(50, 20);
            this.textBoxExpira.Text = "0";
            this.textBoxExpira.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxExpira_KeyPress);
            this.textBoxExpira.TextChanged += new System.EventHandler(this.textBoxExpira_TextChanged);
            // label16
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label16.Location = new System.Drawing.Point(16, 240);
            this.label16.Text = "Validar";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // button10
            this.button10.Location = new System.Drawing.Point(230, 236);
            this.button10.Size = new System.Drawing.Size(140, 26);
            this.button10.Text = "Validar";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // label17
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.PeachPuff;
            this.label17.Location = new System.Drawing.Point(16, 280);
            this.label17.Text = "Restablecer OTP";
            this.label17.Click += new System.EventHandler(this.label17_Click);
            // button4
            this.button4.Location = new System.Drawing.Point(230, 276);
            this.button4.Size = new System.Drawing.Size(140, 26);
            this.button4.Text = "Restablecer OTP";
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // label18
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.PeachPuff;
            this.label18.Location = new System.Drawing.Point(16, 320);
            this.label18.Text = "Cambiar contraseña";
            this.label18.Click += new System.EventHandler(this.label18_Click);
            // button5
            this.button5.Location = new System.Drawing.Point(230, 316);
            this.button5.Size = new System.Drawing.Size(140, 26);
            this.button5.Text = "Cambiar contraseña";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // label30
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(16, 360);
            this.label30.Text = "Volver";
            this.label30.Click += new System.EventHandler(this.label30_Click);
            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 440);
            this.label14.Text = "Versión";
            // pictureBox2
            this.pictureBox2.Size = new System.Drawing.Size(1, 1);
            // pictureBox3
            this.pictureBox3.Size = new System.Drawing.Size(1, 1);
            // pictureBox4
            this.pictureBox4.Size = new System.Drawing.Size(1, 1);
            // pictureBox6
            this.pictureBox6.Size = new System.Drawing.Size(1, 1);
            // pictureBox14
            this.pictureBox14.Size = new System.Drawing.Size(1, 1);
            // pictureBox15
            this.pictureBox15.Size = new System.Drawing.Size(1, 1);
            // tabPage3
            this.tabPage3.Controls.Add(this.pictureBox35);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label83);
            this.tabPage3.Controls.Add(this.labelUsuarioActivo);
            this.tabPage3.Controls.Add(this.labelNombreActivo);
            this.tabPage3.Controls.Add(this.labelSubordinadaActiva);
            this.tabPage3.Controls.Add(this.labelDescription);
            this.tabPage3.Controls.Add(this.label68);
            this.tabPage3.Controls.Add(this.label52);
            this.tabPage3.Controls.Add(this.pictureBox42);
            this.tabPage3.Controls.Add(this.pictureBox41);
            this.tabPage3.Controls.Add(this.label102);
            this.tabPage3.Controls.Add(this.labelVersion);
            this.tabPage3.Controls.Add(this.pictureBox12);
            this.tabPage3.Controls.Add(this.pictureBox43);
            this.tabPage3.Text = "Activo";
            // pictureBox35
            this.pictureBox35.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox35.Location = new System.Drawing.Point(16, 10);
            this.pictureBox35.Size = new System.Drawing.Size(24, 24);
            this.pictureBox35.Click += new System.EventHandler(this.pictureBox35_Click);
            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(46, 16);
            this.label19.Text = "Ver certificado";
            // label83
            this.label83.Location = new System.Drawing.Point(16, 42);
            this.label83.Size = new System.Drawing.Size(370, 20);
            this.label83.Visible = false;
            this.label83.Click += new System.EventHandler(this.label83_Click);
            // labelUsuarioActivo
            this.labelUsuarioActivo.Location = new System.Drawing.Point(16, 62);
            this.labelUsuarioActivo.Size = new System.Drawing.Size(370, 20);
            this.labelUsuarioActivo.Click += new System.EventHandler(this.labelUsuarioActivo_Click);
            // labelNombreActivo
            this.labelNombreActivo.Location = new System.Drawing.Point(16, 82);
            this.labelNombreActivo.Size = new System.Drawing.Size(370, 20);
            this.labelNombreActivo.Click += new System.EventHandler(this.labelNombreActivo_Click);
            // labelSubordinadaActiva
            this.labelSubordinadaActiva.Location = new System.Drawing.Point(16, 102);
            this.labelSubordinadaActiva.Size = new System.Drawing.Size(370, 18);
            this.labelSubordinadaActiva.Click += new System.EventHandler(this.labelSubordinadaActiva_Click);
            // labelDescription
            this.labelDescription.Location = new System.Drawing.Point(16, 120);
            this.labelDescription.Size = new System.Drawing.Size(370, 18);
            this.labelDescription.Click += new System.EventHandler(this.labelDescription_Click);
            // label68
            this.label68.AutoSize = true;
            this.label68.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label68.Location = new System.Drawing.Point(16, 150);
            this.label68.Text = "Cambiar certificado";
            this.label68.Click += new System.EventHandler(this.label68_Click);
            // label52
            this.label52.AutoSize = true;
            this.label52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label52.Location = new System.Drawing.Point(200, 150);
            this.label52.Text = "Asociar certificado";
            this.label52.Click += new System.EventHandler(this.label52_Click_1);
            // pictureBox42
            this.pictureBox42.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox42.Location = new System.Drawing.Point(16, 190);
            this.pictureBox42.Size = new System.Drawing.Size(24, 24);
            this.pictureBox42.Click += new System.EventHandler(this.pictureBox42_Click);
            // pictureBox41
            this.pictureBox41.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox41.Location = new System.Drawing.Point(16, 218);
            this.pictureBox41.Size = new System.Drawing.Size(24, 24);
            this.pictureBox41.Click += new System.EventHandler(this.pictureBox41_Click);
            // label102
            this.label102.Location = new System.Drawing.Point(46, 195);
            this.label102.Size = new System.Drawing.Size(300, 48);
            this.label102.Text = "Configuración\r\n\r\nCerrar sesión";
            // labelVersion
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(16, 440);
            this.labelVersion.Text = "Versión";
            // pictureBox12
            this.pictureBox12.Size = new System.Drawing.Size(1, 1);
            this.pictureBox12.Click += new System.EventHandler(this.pictureBox12_Click);
            // pictureBox43
            this.pictureBox43.Size = new System.Drawing.Size(1, 1);
            // tabPage4
            this.tabPage4.Controls.Add(this.pictureBox27);
            this.tabPage4.Controls.Add(this.label59);
            this.tabPage4.Controls.Add(this.pictureBox18);
            this.tabPage4.Controls.Add(this.label23);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.textBoxOldPin);
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.textBoxNewPin);
            this.tabPage4.Controls.Add(this.label9);
            this.tabPage4.Controls.Add(this.textBoxNewPinConfirm);
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.textBoxCambioOtp);
            this.tabPage4.Controls.Add(this.label21);
            this.tabPage4.Controls.Add(this.button6);
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.pictureBox54);
            this.tabPage4.Controls.Add(this.pictureBox64);
            this.tabPage4.Controls.Add(this.pictureBox5);
            this.tabPage4.Controls.Add(this.pictureBox9);
            this.tabPage4.Controls.Add(this.pictureBox10);
            this.tabPage4.Controls.Add(this.pictureBox11);
            this.tabPage4.Text = "Contraseña";
            // pictureBox27
            this.pictureBox27.BackColor = System.Drawing.Color.Gray;
            this.pictureBox27.Location = new System.Drawing.Point(16, 10);
            this.pictureBox27.Size = new System.Drawing.Size(24, 24);
            this.pictureBox27.Click += new System.EventHandler(this.pictureBox27_Click);
            // label59
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(46, 10);
            this.label59.Text = "Volver";
            this.label59.Click += new System.EventHandler(this.label59_Click);
            // pictureBox18
            this.pictureBox18.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox18.Location = new System.Drawing.Point(200, 10);
            this.pictureBox18.Size = new System.Drawing.Size(24, 24);
            this.pictureBox18.Click += new System.EventHandler(this.pictureBox18_Click);
            // label23
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(230, 10);
            this.label23.Text = "Cerrar sesión";
            this.label23.Click += new System.EventHandler(this.label23_Click);
            // label8
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(20, 63);
            this.label8.Text = "Contraseña actual";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // textBoxOldPin
            this.textBoxOldPin.Location = new System.Drawing.Point(16, 60);
            this.textBoxOldPin.PasswordChar = '*';
            this.textBoxOldPin.Size = new System.Drawing.Size(300, 20);
            this.textBoxOldPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOldPin_KeyPress);
            this.textBoxOldPin.TextChanged += new System.EventHandler(this.textBoxOldPin_TextChanged);
            // label10
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(20, 98);
            this.label10.Text = "Nueva contraseña";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // textBoxNewPin
            this.textBoxNewPin.Location = new System.Drawing.Point(16, 95);
            this.textBoxNewPin.PasswordChar = '*';
            this.textBoxNewPin.Size = new System.Drawing.Size(300, 20);
            this.textBoxNewPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNewPin_KeyPress);
            this.textBoxNewPin.TextChanged += new System.EventHandler(this.textBoxNewPin_TextChanged);
            // label9
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(20, 133);
            this.label9.Text = "Confirmar nueva contraseña";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // textBoxNewPinConfirm
            this.textBoxNewPinConfirm.Location = new System.Drawing.Point(16, 130);
            this.textBoxNewPinConfirm.PasswordChar = '*';
            this.textBoxNewPinConfirm.Size = new System.Drawing.Size(300, 20);
            this.textBoxNewPinConfirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNewPinConfirm_KeyPress);
            this.textBoxNewPinConfirm.TextChanged += new System.EventHandler(this.textBoxNewPinConfirm_TextChanged);
            // label11
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(20, 168);
            this.label11.Text = "OTP";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // textBoxCambioOtp
            this.textBoxCambioOtp.Location = new System.Drawing.Point(16, 165);
            this.textBoxCambioOtp.Size = new System.Drawing.Size(300, 20);
            this.textBoxCambioOtp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCambioOtp_KeyPress);
            this.textBoxCambioOtp.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // label21
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label21.Location = new System.Drawing.Point(16, 210);
            this.label21.Text = "Cambiar";
            this.label21.Click += new System.EventHandler(this.labelTerminarCambiar_Click);
            // button6
            this.button6.Location = new System.Drawing.Point(150, 206);
            this.button6.Size = new System.Drawing.Size(100, 26);
            this.button6.Text = "Cambiar";
            this.button6.Click += new System.EventHandler(this.buttonTerminarCambiar_Click);
            // label28
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(270, 210);
            this.label28.Text = "Volver";
            this.label28.Click += new System.EventHandler(this.label28_Click);
            // pictureBox54
            this.pictureBox54.Size = new System.Drawing.Size(1, 1);
            this.pictureBox54.Visible = false;
            // pictureBox64
            this.pictureBox64.Size = new System.Drawing.Size(1, 1);
            // pictureBox5
            this.pictureBox5.Size = new System.Drawing.Size(1, 1);
            // pictureBox9
            this.pictureBox9.Size = new System.Drawing.Size(1, 1);
            // pictureBox10
            this.pictureBox10.Size = new System.Drawing.Size(1, 1);
            // pictureBox11
            this.pictureBox11.Size = new System.Drawing.Size(1, 1);
            // tabPage5
            this.tabPage5.Controls.Add(this.label24);
            this.tabPage5.Controls.Add(this.pictureBoxQr);
            this.tabPage5.Controls.Add(this.label25);
            this.tabPage5.Controls.Add(this.label49);
            this.tabPage5.Controls.Add(this.label22);
            this.tabPage5.Controls.Add(this.button7);
            this.tabPage5.Controls.Add(this.pictureBox21);
            this.tabPage5.Text = "QR";
            // label24
            this.label24.Location = new System.Drawing.Point(16, 10);
            this.label24.Size = new System.Drawing.Size(370, 32);
            this.label24.Text = "Escanea el código QR con la App de autenticación de tu móvil.";
            // pictureBoxQr
            this.pictureBoxQr.Location = new System.Drawing.Point(75, 45);
            this.pictureBoxQr.Size = new System.Drawing.Size(250, 250);
            this.pictureBoxQr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // label25
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(16, 305);
            this.label25.Text = "Semilla:";
            this.label25.Click += new System.EventHandler(this.label25_Click);
            // label49
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(90, 307);
            // label22
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label22.Location = new System.Drawing.Point(16, 345);
            this.label22.Text = "Continuar";
            this.label22.Click += new System.EventHandler(this.button7_Click);
            // button7
            this.button7.Location = new System.Drawing.Point(150, 341);
            this.button7.Size = new System.Drawing.Size(120, 26);
            this.button7.Text = "Continuar";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // pictureBox21
            this.pictureBox21.Size = new System.Drawing.Size(1, 1);
            // tabPage6
            this.tabPage6.Controls.Add(this.extendedPanel_Felicitaciones);
            this.tabPage6.Text = "PIN ok";
            // extendedPanel_Felicitaciones
            this.extendedPanel_Felicitaciones.BackColor = System.Drawing.Color.White;
            this.extendedPanel_Felicitaciones.Controls.Add(this.label31);
            this.extendedPanel_Felicitaciones.Controls.Add(this.label32);
            this.extendedPanel_Felicitaciones.Controls.Add(this.label33);
            this.extendedPanel_Felicitaciones.Controls.Add(this.testImagen1);
            this.extendedPanel_Felicitaciones.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel_Felicitaciones.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel_Felicitaciones.Visible = false;
            this.extendedPanel_Felicitaciones.Click += new System.EventHandler(this.extendedPanel_Felicitaciones_Click);
            // label31
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(20, 20);
            this.label31.Text = "¡Felicitaciones!";
            // label32
            this.label32.Location = new System.Drawing.Point(20, 70);
            this.label32.Size = new System.Drawing.Size(320, 80);
            this.label32.Text = "Tu contraseña fue cambiada. Ingresa de nuevo con la nueva contraseña.";
            // label33
            this.label33.AutoSize = true;
            this.label33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label33.Location = new System.Drawing.Point(20, 200);
            this.label33.Text = "Aceptar";
            this.label33.Click += new System.EventHandler(this.label33_Click);
            // testImagen1
            this.testImagen1.Size = new System.Drawing.Size(1, 1);
            // tabPage7
            this.tabPage7.Controls.Add(this.extendedPanel_resetotp_confirmar);
            this.tabPage7.Text = "Reset";
            // extendedPanel_resetotp_confirmar
            this.extendedPanel_resetotp_confirmar.BackColor = System.Drawing.Color.White;
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.label34);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.label35);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.labelCorreoIncompleto);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.labelCorreoCompleto);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.label37);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.button3);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.label38);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.linkLabel1);
            this.extendedPanel_resetotp_confirmar.Controls.Add(this.extendedImagePopUp1);
            this.extendedPanel_resetotp_confirmar.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel_resetotp_confirmar.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel_resetotp_confirmar.Visible = false;
            this.extendedPanel_resetotp_confirmar.Click += new System.EventHandler(this.extendedPanel_resetotp_confirmar_Click);
            // label34
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(330, 8);
            this.label34.Text = "X";
            this.label34.Click += new System.EventHandler(this.label34_Click);
            // label35
            this.label35.Location = new System.Drawing.Point(20, 40);
            this.label35.Size = new System.Drawing.Size(320, 44);
            this.label35.Text = "Se enviará un correo para restablecer el OTP a:";
            // labelCorreoIncompleto
            this.labelCorreoIncompleto.AutoSize = true;
            this.labelCorreoIncompleto.Location = new System.Drawing.Point(20, 90);
            this.labelCorreoIncompleto.MouseEnter += new System.EventHandler(this.labelCorreoIncompleto_MouseEnter);
            // labelCorreoCompleto
            this.labelCorreoCompleto.AutoSize = true;
            this.labelCorreoCompleto.Location = new System.Drawing.Point(20, 90);
            this.labelCorreoCompleto.Visible = false;
            this.labelCorreoCompleto.MouseLeave += new System.EventHandler(this.labelCorreoCompleto_MouseLeave);
            // label37
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label37.Location = new System.Drawing.Point(20, 150);
            this.label37.Text = "Confirmar";
            this.label37.Click += new System.EventHandler(this.label37_Click);
            // button3
            this.button3.Location = new System.Drawing.Point(150, 146);
            this.button3.Size = new System.Drawing.Size(120, 26);
            this.button3.Text = "Confirmar";
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // label38
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(20, 210);
            this.label38.Text = "¿Necesitas ayuda?";
            // linkLabel1
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(150, 210);
            this.linkLabel1.Text = "Soporte";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // extendedImagePopUp1
            this.extendedImagePopUp1.Size = new System.Drawing.Size(1, 1);
            // tabPage8
            this.tabPage8.Controls.Add(this.extendedPanel_resetotp_entenido);
            this.tabPage8.Text = "Enviado";
            // extendedPanel_resetotp_entenido
            this.extendedPanel_resetotp_entenido.BackColor = System.Drawing.Color.White;
            this.extendedPanel_resetotp_entenido.Controls.Add(this.label41);
            this.extendedPanel_resetotp_entenido.Controls.Add(this.label43);
            this.extendedPanel_resetotp_entenido.Controls.Add(this.label40);
            this.extendedPanel_resetotp_entenido.Controls.Add(this.label42);
            this.extendedPanel_resetotp_entenido.Controls.Add(this.button9);
            this.extendedPanel_resetotp_entenido.Controls.Add(this.label39);
            this.extendedPanel_resetotp_entenido.Controls.Add(this.linkLabel2);
            this.extendedPanel_resetotp_entenido.Controls.Add(this.extendedImagePopUp2);
            this.extendedPanel_resetotp_entenido.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel_resetotp_entenido.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel_resetotp_entenido.Visible = false;
            this.extendedPanel_resetotp_entenido.Click += new System.EventHandler(this.extendedPanel_resetotp_entenido_Click);
            // label41
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(330, 8);
            this.label41.Text = "X";
            this.label41.Click += new System.EventHandler(this.label41_Click);
            // label43
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(20, 20);
            this.label43.Text = "Correo enviado";
            // label40
            this.label40.Location = new System.Drawing.Point(20, 70);
            this.label40.Size = new System.Drawing.Size(320, 60);
            this.label40.Text = "Revisa tu correo y sigue las instrucciones para restablecer el OTP.";
            // label42
            this.label42.AutoSize = true;
            this.label42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label42.Location = new System.Drawing.Point(20, 150);
            this.label42.Text = "Continuar";
            this.label42.Click += new System.EventHandler(this.label42_Click);
            // button9
            this.button9.Location = new System.Drawing.Point(150, 146);
            this.button9.Size = new System.Drawing.Size(120, 26);
            this.button9.Text = "Continuar";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // label39
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(20, 210);
            this.label39.Text = "¿Necesitas ayuda?";
            // linkLabel2
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(150, 210);
            this.linkLabel2.Text = "Soporte";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // extendedImagePopUp2
            this.extendedImagePopUp2.Size = new System.Drawing.Size(1, 1);
            // tabPage9
            this.tabPage9.Controls.Add(this.panelCarga);
            this.tabPage9.Text = "Carga";
            // panelCarga
            this.panelCarga.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelCarga.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCarga.Visible = false;
            // tabPage10
            this.tabPage10.Controls.Add(this.extendedPanel_General);
            this.tabPage10.Text = "Mensaje";
            // extendedPanel_General
            this.extendedPanel_General.BackColor = System.Drawing.Color.White;
            this.extendedPanel_General.Controls.Add(this.label44);
            this.extendedPanel_General.Controls.Add(this.label45);
            this.extendedPanel_General.Controls.Add(this.label46);
            this.extendedPanel_General.Controls.Add(this.label47);
            this.extendedPanel_General.Controls.Add(this.button11);
            this.extendedPanel_General.Controls.Add(this.extendedImagePopUp3);
            this.extendedPanel_General.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel_General.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel_General.Visible = false;
            this.extendedPanel_General.Click += new System.EventHandler(this.extendedPanel_General_Click);
            // label44
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(330, 8);
            this.label44.Text = "X";
            this.label44.Click += new System.EventHandler(this.label44_Click);
            // label45
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(20, 20);
            this.label45.Text = "Información";
            // label46
            this.label46.Location = new System.Drawing.Point(20, 60);
            this.label46.Size = new System.Drawing.Size(320, 120);
            // label47
            this.label47.AutoSize = true;
            this.label47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label47.Location = new System.Drawing.Point(20, 200);
            this.label47.Text = "Aceptar";
            this.label47.Click += new System.EventHandler(this.label47_Click);
            // button11
            this.button11.Location = new System.Drawing.Point(150, 196);
            this.button11.Size = new System.Drawing.Size(120, 26);
            this.button11.Text = "Aceptar";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // extendedImagePopUp3
            this.extendedImagePopUp3.Size = new System.Drawing.Size(1, 1);
            // tabPage11
            this.tabPage11.Controls.Add(this.extendedPanel_envio_otp);
            this.tabPage11.Text = "Email";
            // extendedPanel_envio_otp
            this.extendedPanel_envio_otp.BackColor = System.Drawing.Color.White;
            this.extendedPanel_envio_otp.Controls.Add(this.label54);
            this.extendedPanel_envio_otp.Controls.Add(this.label53);
            this.extendedPanel_envio_otp.Controls.Add(this.label51);
            this.extendedPanel_envio_otp.Controls.Add(this.label56);
            this.extendedPanel_envio_otp.Controls.Add(this.label55);
            this.extendedPanel_envio_otp.Controls.Add(this.button12);
            this.extendedPanel_envio_otp.Controls.Add(this.extendedImagePopUp4);
            this.extendedPanel_envio_otp.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel_envio_otp.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel_envio_otp.Visible = false;
            // label54
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(330, 8);
            this.label54.Text = "X";
            this.label54.Click += new System.EventHandler(this.label54_Click);
            // label53
            this.label53.Location = new System.Drawing.Point(20, 40);
            this.label53.Size = new System.Drawing.Size(320, 44);
            this.label53.Text = "Se envió el código OTP al correo:";
            // label51
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(20, 90);
            this.label51.Visible = false;
            this.label51.MouseLeave += new System.EventHandler(this.label51_MouseLeave);
            // label56
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(20, 90);
            this.label56.MouseEnter += new System.EventHandler(this.label56_MouseEnter);
            // label55
            this.label55.AutoSize = true;
            this.label55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label55.Location = new System.Drawing.Point(20, 150);
            this.label55.Text = "Aceptar";
            this.label55.Click += new System.EventHandler(this.label55_Click);
            // button12
            this.button12.Location = new System.Drawing.Point(150, 146);
            this.button12.Size = new System.Drawing.Size(120, 26);
            this.button12.Text = "Aceptar";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // extendedImagePopUp4
            this.extendedImagePopUp4.Size = new System.Drawing.Size(1, 1);
            // tabPage12
            this.tabPage12.Controls.Add(this.label63);
            this.tabPage12.Controls.Add(this.label66);
            this.tabPage12.Controls.Add(this.label65);
            this.tabPage12.Controls.Add(this.label64);
            this.tabPage12.Controls.Add(this.label118);
            this.tabPage12.Controls.Add(this.label61);
            this.tabPage12.Controls.Add(this.label121);
            this.tabPage12.Controls.Add(this.label120);
            this.tabPage12.Controls.Add(this.label119);
            this.tabPage12.Controls.Add(this.label60);
            this.tabPage12.Controls.Add(this.textBox1);
            this.tabPage12.Controls.Add(this.label115);
            this.tabPage12.Controls.Add(this.radio_otp_asoc_a_on);
            this.tabPage12.Controls.Add(this.radio_otp_asoc_a_off);
            this.tabPage12.Controls.Add(this.label116);
            this.tabPage12.Controls.Add(this.radio_otp_asoc_b_on);
            this.tabPage12.Controls.Add(this.radio_otp_asoc_b_off);
            this.tabPage12.Controls.Add(this.label117);
            this.tabPage12.Controls.Add(this.label73);
            this.tabPage12.Controls.Add(this.textBox3);
            this.tabPage12.Controls.Add(this.pictureBox30);
            this.tabPage12.Controls.Add(this.label62);
            this.tabPage12.Controls.Add(this.button14);
            this.tabPage12.Controls.Add(this.pictureBox26);
            this.tabPage12.Controls.Add(this.pictureBox63);
            this.tabPage12.Controls.Add(this.pictureBox25);
            this.tabPage12.Text = "Asociar";
            // label63
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(16, 8);
            this.label63.Text = "Certificado principal";
            this.label63.Click += new System.EventHandler(this.label63_Click);
            // label66
            this.label66.Location = new System.Drawing.Point(16, 28);
            this.label66.Size = new System.Drawing.Size(370, 20);
            this.label66.Click += new System.EventHandler(this.label66_Click);
            // label65
            this.label65.Location = new System.Drawing.Point(16, 48);
            this.label65.Size = new System.Drawing.Size(370, 20);
            // label64
            this.label64.Location = new System.Drawing.Point(16, 68);
            this.label64.Size = new System.Drawing.Size(370, 18);
            this.label64.Click += new System.EventHandler(this.label64_Click);
            // label118
            this.label118.Location = new System.Drawing.Point(16, 86);
            this.label118.Size = new System.Drawing.Size(370, 18);
            // label61
            this.label61.Location = new System.Drawing.Point(16, 112);
            this.label61.Size = new System.Drawing.Size(370, 20);
            this.label61.Text = "Certificado a asociar";
            this.label61.Click += new System.EventHandler(this.label61_Click);
            // label121
            this.label121.Location = new System.Drawing.Point(16, 112);
            this.label121.Size = new System.Drawing.Size(370, 20);
            this.label121.TextChanged += new System.EventHandler(this.label121_TextChanged);
            // label120
            this.label120.Location = new System.Drawing.Point(16, 132);
            this.label120.Size = new System.Drawing.Size(370, 20);
            // label119
            this.label119.Location = new System.Drawing.Point(16, 152);
            this.label119.Size = new System.Drawing.Size(370, 18);
            // label60
            this.label60.AutoSize = true;
            this.label60.BackColor = System.Drawing.Color.White;
            this.label60.Location = new System.Drawing.Point(20, 183);
            this.label60.Text = "Contraseña";
            this.label60.Click += new System.EventHandler(this.label60_Click);
            // textBox1
            this.textBox1.Location = new System.Drawing.Point(16, 180);
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(300, 20);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged_1);
            // label115
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(16, 215);
            this.label115.Text = "OTP por:";
            // radio_otp_asoc_a_on
            this.radio_otp_asoc_a_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.radio_otp_asoc_a_on.Location = new System.Drawing.Point(90, 212);
            this.radio_otp_asoc_a_on.Size = new System.Drawing.Size(20, 20);
            // radio_otp_asoc_a_off
            this.radio_otp_asoc_a_off.BackColor = System.Drawing.Color.LightGray;
            this.radio_otp_asoc_a_off.Location = new System.Drawing.Point(90, 212);
            this.radio_otp_asoc_a_off.Size = new System.Drawing.Size(20, 20);
            this.radio_otp_asoc_a_off.Visible = false;
            this.radio_otp_asoc_a_off.Click += new System.EventHandler(this.radio_otp_asoc_a_off_Click);
            // label116
            this.label116.AutoSize = true;
            this.label116.Location = new System.Drawing.Point(114, 215);
            this.label116.Text = "App";
            // radio_otp_asoc_b_on
            this.radio_otp_asoc_b_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.radio_otp_asoc_b_on.Location = new System.Drawing.Point(180, 212);
            this.radio_otp_asoc_b_on.Size = new System.Drawing.Size(20, 20);
            this.radio_otp_asoc_b_on.Visible = false;
            // radio_otp_asoc_b_off
            this.radio_otp_asoc_b_off.BackColor = System.Drawing.Color.LightGray;
            this.radio_otp_asoc_b_off.Location = new System.Drawing.Point(180, 212);
            this.radio_otp_asoc_b_off.Size = new System.Drawing.Size(20, 20);
            this.radio_otp_asoc_b_off.Click += new System.EventHandler(this.radio_otp_asoc_b_off_Click);
            // label117
            this.label117.AutoSize = true;
            this.label117.Location = new System.Drawing.Point(204, 215);
            this.label117.Text = "Email";
            // label73
            this.label73.AutoSize = true;
            this.label73.BackColor = System.Drawing.Color.White;
            this.label73.Location = new System.Drawing.Point(20, 248);
            this.label73.Text = "OTP";
            this.label73.Visible = false;
            // textBox3
            this.textBox3.Location = new System.Drawing.Point(16, 245);
            this.textBox3.Size = new System.Drawing.Size(200, 20);
            this.textBox3.Visible = false;
            this.textBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox3_KeyPress);
            this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            // pictureBox30
            this.pictureBox30.Size = new System.Drawing.Size(1, 1);
            this.pictureBox30.Visible = false;
            // label62
            this.label62.AutoSize = true;
            this.label62.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label62.Location = new System.Drawing.Point(16, 290);
            this.label62.Text = "Asociar";
            this.label62.Click += new System.EventHandler(this.label62_Click);
            // button14
            this.button14.Location = new System.Drawing.Point(150, 286);
            this.button14.Size = new System.Drawing.Size(120, 26);
            this.button14.Text = "Asociar";
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // pictureBox26
            this.pictureBox26.Size = new System.Drawing.Size(1, 1);
            // pictureBox63
            this.pictureBox63.Size = new System.Drawing.Size(1, 1);
            // pictureBox25
            this.pictureBox25.Size = new System.Drawing.Size(1, 1);
            // tabPage13
            this.tabPage13.Controls.Add(this.label103);
            this.tabPage13.Controls.Add(this.label71);
            this.tabPage13.Controls.Add(this.panel5);
            this.tabPage13.Controls.Add(this.label70);
            this.tabPage13.Controls.Add(this.label72);
            this.tabPage13.Controls.Add(this.button17);
            this.tabPage13.Controls.Add(this.pictureBox23);
            this.tabPage13.Controls.Add(this.label2);
            this.tabPage13.Controls.Add(this.pictureBox46);
            this.tabPage13.Controls.Add(this.label82);
            this.tabPage13.Controls.Add(this.pictureBox28);
            this.tabPage13.Controls.Add(this.pictureBox47);
            this.tabPage13.Controls.Add(this.label6);
            this.tabPage13.Controls.Add(this.pictureBox29);
            this.tabPage13.Controls.Add(this.pictureBox8);
            this.tabPage13.Controls.Add(this.pictureBox33);
            this.tabPage13.Controls.Add(this.pictureBox44);
            this.tabPage13.Controls.Add(this.pictureBox48);
            this.tabPage13.Text = "Certificados";
            // label103
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(16, 8);
            this.label103.Text = "Selecciona el certificado que firma";
            // label71
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(16, 28);
            this.label71.Text = "Certificados asociados";
            // panel5
            this.panel5.AutoScroll = true;
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Location = new System.Drawing.Point(16, 50);
            this.panel5.Size = new System.Drawing.Size(370, 240);
            // label70
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(16, 296);
            this.label70.Text = "Marca uno y pulsa \"Firmar con este\".";
            // label72
            this.label72.AutoSize = true;
            this.label72.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label72.Location = new System.Drawing.Point(16, 320);
            this.label72.Text = "Firmar con este";
            this.label72.Click += new System.EventHandler(this.label72_Click);
            // button17
            this.button17.Location = new System.Drawing.Point(230, 316);
            this.button17.Size = new System.Drawing.Size(140, 26);
            this.button17.Text = "Firmar con este";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // pictureBox23
            this.pictureBox23.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox23.Location = new System.Drawing.Point(16, 360);
            this.pictureBox23.Size = new System.Drawing.Size(24, 24);
            this.pictureBox23.Click += new System.EventHandler(this.pictureBox23_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 360);
            this.label2.Text = "Inicio";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // pictureBox46
            this.pictureBox46.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox46.Location = new System.Drawing.Point(180, 360);
            this.pictureBox46.Size = new System.Drawing.Size(24, 24);
            this.pictureBox46.Click += new System.EventHandler(this.pictureBox46_Click);
            // label82
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(210, 360);
            this.label82.Text = "Configuración";
            this.label82.Click += new System.EventHandler(this.label82_Click);
            // pictureBox28
            this.pictureBox28.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox28.Location = new System.Drawing.Point(16, 400);
            this.pictureBox28.Size = new System.Drawing.Size(24, 24);
            this.pictureBox28.Click += new System.EventHandler(this.pictureBox28_Click);
            // pictureBox47
            this.pictureBox47.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox47.Location = new System.Drawing.Point(44, 400);
            this.pictureBox47.Size = new System.Drawing.Size(24, 24);
            this.pictureBox47.Click += new System.EventHandler(this.pictureBox47_Click);
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(74, 405);
            this.label6.Text = "Cerrar sesión";
            // pictureBox29
            this.pictureBox29.Size = new System.Drawing.Size(1, 1);
            // pictureBox8
            this.pictureBox8.Size = new System.Drawing.Size(1, 1);
            // pictureBox33
            this.pictureBox33.Size = new System.Drawing.Size(1, 1);
            // pictureBox44
            this.pictureBox44.Size = new System.Drawing.Size(1, 1);
            // pictureBox48
            this.pictureBox48.Size = new System.Drawing.Size(1, 1);
            // tabPage14
            this.tabPage14.Controls.Add(this.extendedPanel1);
            this.tabPage14.Text = "Retirar";
            // extendedPanel1
            this.extendedPanel1.BackColor = System.Drawing.Color.White;
            this.extendedPanel1.Controls.Add(this.label76);
            this.extendedPanel1.Controls.Add(this.label75);
            this.extendedPanel1.Controls.Add(this.label78);
            this.extendedPanel1.Controls.Add(this.label74);
            this.extendedPanel1.Controls.Add(this.textBox4);
            this.extendedPanel1.Controls.Add(this.label77);
            this.extendedPanel1.Controls.Add(this.button18);
            this.extendedPanel1.Controls.Add(this.extendedImagePopUp5);
            this.extendedPanel1.Controls.Add(this.pictureBox31);
            this.extendedPanel1.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel1.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel1.Visible = false;
            // label76
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(330, 8);
            this.label76.Text = "X";
            this.label76.Click += new System.EventHandler(this.label76_Click);
            // label75
            this.label75.Location = new System.Drawing.Point(20, 40);
            this.label75.Size = new System.Drawing.Size(320, 44);
            this.label75.Text = "Para retirar el certificado ingresa el OTP de:";
            // label78
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(20, 90);
            // label74
            this.label74.AutoSize = true;
            this.label74.BackColor = System.Drawing.Color.White;
            this.label74.Location = new System.Drawing.Point(24, 123);
            this.label74.Text = "OTP";
            // textBox4
            this.textBox4.Location = new System.Drawing.Point(20, 120);
            this.textBox4.Size = new System.Drawing.Size(200, 20);
            this.textBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox4_KeyPress);
            this.textBox4.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
            // label77
            this.label77.AutoSize = true;
            this.label77.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label77.Location = new System.Drawing.Point(20, 170);
            this.label77.Text = "Retirar";
            this.label77.Click += new System.EventHandler(this.label77_Click);
            // button18
            this.button18.Location = new System.Drawing.Point(150, 166);
            this.button18.Size = new System.Drawing.Size(120, 26);
            this.button18.Text = "Retirar";
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // extendedImagePopUp5
            this.extendedImagePopUp5.Size = new System.Drawing.Size(1, 1);
            // pictureBox31
            this.pictureBox31.Size = new System.Drawing.Size(1, 1);
            // tabPage15
            this.tabPage15.Controls.Add(this.panel6);
            this.tabPage15.Controls.Add(this.pictureBox57);
            this.tabPage15.Controls.Add(this.label29);
            this.tabPage15.Controls.Add(this.pictureBox55);
            this.tabPage15.Controls.Add(this.pictureBox59);
            this.tabPage15.Controls.Add(this.label80);
            this.tabPage15.Controls.Add(this.pictureBox24);
            this.tabPage15.Controls.Add(this.pictureBox60);
            this.tabPage15.Text = "Disponibles";
            // panel6
            this.panel6.AutoScroll = true;
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Location = new System.Drawing.Point(16, 10);
            this.panel6.Size = new System.Drawing.Size(370, 330);
            // pictureBox57
            this.pictureBox57.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox57.Location = new System.Drawing.Point(16, 360);
            this.pictureBox57.Size = new System.Drawing.Size(24, 24);
            this.pictureBox57.Click += new System.EventHandler(this.pictureBox57_Click);
            // label29
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(46, 360);
            this.label29.Text = "Configuración";
            this.label29.Click += new System.EventHandler(this.label29_Click);
            // pictureBox55
            this.pictureBox55.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox55.Location = new System.Drawing.Point(16, 400);
            this.pictureBox55.Size = new System.Drawing.Size(24, 24);
            this.pictureBox55.Click += new System.EventHandler(this.pictureBox55_Click);
            // pictureBox59
            this.pictureBox59.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox59.Location = new System.Drawing.Point(44, 400);
            this.pictureBox59.Size = new System.Drawing.Size(24, 24);
            this.pictureBox59.Click += new System.EventHandler(this.pictureBox59_Click);
            // label80
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(74, 405);
            this.label80.Text = "Cerrar sesión";
            // pictureBox24
            this.pictureBox24.Size = new System.Drawing.Size(1, 1);
            // pictureBox60
            this.pictureBox60.Size = new System.Drawing.Size(1, 1);
            // tabPage16
            this.tabPage16.Controls.Add(this.label85);
            this.tabPage16.Controls.Add(this.pictureBox37);
            this.tabPage16.Controls.Add(this.label84);
            this.tabPage16.Controls.Add(this.pictureBox36);
            this.tabPage16.Controls.Add(this.label86);
            this.tabPage16.Controls.Add(this.pictureBox40);
            this.tabPage16.Controls.Add(this.label87);
            this.tabPage16.Controls.Add(this.pictureBox38);
            this.tabPage16.Controls.Add(this.label88);
            this.tabPage16.Controls.Add(this.label89);
            this.tabPage16.Controls.Add(this.pictureBox_radio_1_on);
            this.tabPage16.Controls.Add(this.pictureBox_radio_1_off);
            this.tabPage16.Controls.Add(this.label90);
            this.tabPage16.Controls.Add(this.pBox_radio_2_a_on);
            this.tabPage16.Controls.Add(this.pBox_radio_2_a_off);
            this.tabPage16.Controls.Add(this.label91);
            this.tabPage16.Controls.Add(this.pBox_radio_2_b_on);
            this.tabPage16.Controls.Add(this.pBox_radio_2_b_off);
            this.tabPage16.Controls.Add(this.label92);
            this.tabPage16.Controls.Add(this.label93);
            this.tabPage16.Controls.Add(this.pBox_radio_3_a_on);
            this.tabPage16.Controls.Add(this.pBox_radio_3_a_off);
            this.tabPage16.Controls.Add(this.label94);
            this.tabPage16.Controls.Add(this.pBox_radio_3_b_on);
            this.tabPage16.Controls.Add(this.pBox_radio_3_b_off);
            this.tabPage16.Controls.Add(this.label95);
            this.tabPage16.Controls.Add(this.label96);
            this.tabPage16.Controls.Add(this.pBox_radio_4_on);
            this.tabPage16.Controls.Add(this.pBox_radio_4_off);
            this.tabPage16.Controls.Add(this.label97);
            this.tabPage16.Controls.Add(this.label98);
            this.tabPage16.Controls.Add(this.label99);
            this.tabPage16.Controls.Add(this.label100);
            this.tabPage16.Controls.Add(this.label101);
            this.tabPage16.Controls.Add(this.pictureBox34);
            this.tabPage16.Controls.Add(this.pictureBox39);
            this.tabPage16.Controls.Add(this.pictureBox51);
            this.tabPage16.Text = "Configuración";
            // label85
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(16, 8);
            this.label85.Text = "Configuración";
            // pictureBox37
            this.pictureBox37.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox37.Location = new System.Drawing.Point(16, 40);
            this.pictureBox37.Size = new System.Drawing.Size(24, 24);
            this.pictureBox37.Click += new System.EventHandler(this.pictureBox37_Click);
            // label84
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(46, 45);
            this.label84.Text = "Inicio";
            // pictureBox36
            this.pictureBox36.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox36.Location = new System.Drawing.Point(200, 40);
            this.pictureBox36.Size = new System.Drawing.Size(24, 24);
            this.pictureBox36.Click += new System.EventHandler(this.pictureBox36_Click);
            // label86
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(230, 45);
            this.label86.Text = "Cerrar sesión";
            // pictureBox40
            this.pictureBox40.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox40.Location = new System.Drawing.Point(16, 70);
            this.pictureBox40.Size = new System.Drawing.Size(24, 24);
            this.pictureBox40.Click += new System.EventHandler(this.pictureBox40_Click);
            // label87
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(46, 75);
            this.label87.Text = "Cambiar contraseña";
            // pictureBox38
            this.pictureBox38.BackColor = System.Drawing.Color.SeaGreen;
            this.pictureBox38.Location = new System.Drawing.Point(200, 70);
            this.pictureBox38.Size = new System.Drawing.Size(24, 24);
            this.pictureBox38.Click += new System.EventHandler(this.pictureBox38_Click);
            // label88
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(230, 75);
            this.label88.Text = "Asociar certificado";
            // label89
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(16, 110);
            this.label89.Text = "Archivo firmado";
            // pictureBox_radio_1_on
            this.pictureBox_radio_1_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pictureBox_radio_1_on.Location = new System.Drawing.Point(16, 130);
            this.pictureBox_radio_1_on.Size = new System.Drawing.Size(20, 20);
            this.pictureBox_radio_1_on.Visible = false;
            this.pictureBox_radio_1_on.Click += new System.EventHandler(this.pictureBox_radio_1_on_Click);
            // pictureBox_radio_1_off
            this.pictureBox_radio_1_off.BackColor = System.Drawing.Color.LightGray;
            this.pictureBox_radio_1_off.Location = new System.Drawing.Point(16, 130);
            this.pictureBox_radio_1_off.Size = new System.Drawing.Size(20, 20);
            this.pictureBox_radio_1_off.Click += new System.EventHandler(this.pictureBox_radio_1_off_Click);
            // label90
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(42, 133);
            this.label90.Text = "Mantener extensión original";
            // pBox_radio_2_a_on
            this.pBox_radio_2_a_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_radio_2_a_on.Location = new System.Drawing.Point(16, 158);
            this.pBox_radio_2_a_on.Size = new System.Drawing.Size(20, 20);
            // pBox_radio_2_a_off
            this.pBox_radio_2_a_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_radio_2_a_off.Location = new System.Drawing.Point(16, 158);
            this.pBox_radio_2_a_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_2_a_off.Visible = false;
            this.pBox_radio_2_a_off.Click += new System.EventHandler(this.pBox_radio_2_a_off_Click);
            // label91
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(42, 161);
            this.label91.Text = ".p7z";
            // pBox_radio_2_b_on
            this.pBox_radio_2_b_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_radio_2_b_on.Location = new System.Drawing.Point(120, 158);
            this.pBox_radio_2_b_on.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_2_b_on.Visible = false;
            // pBox_radio_2_b_off
            this.pBox_radio_2_b_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_radio_2_b_off.Location = new System.Drawing.Point(120, 158);
            this.pBox_radio_2_b_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_2_b_off.Click += new System.EventHandler(this.pBox_radio_2_b_off_Click);
            // label92
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(146, 161);
            this.label92.Text = ".p7s";
            // label93
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(16, 195);
            this.label93.Text = "Proveedor";
            // pBox_radio_3_a_on
            this.pBox_radio_3_a_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_radio_3_a_on.Location = new System.Drawing.Point(16, 215);
            this.pBox_radio_3_a_on.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_3_a_on.Visible = false;
            // pBox_radio_3_a_off
            this.pBox_radio_3_a_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_radio_3_a_off.Location = new System.Drawing.Point(16, 215);
            this.pBox_radio_3_a_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_3_a_off.Click += new System.EventHandler(this.pBox_radio_3_a_off_Click);
            // label94
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(42, 218);
            this.label94.Text = "KSP";
            // pBox_radio_3_b_on
            this.pBox_radio_3_b_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_radio_3_b_on.Location = new System.Drawing.Point(120, 215);
            this.pBox_radio_3_b_on.Size = new System.Drawing.Size(20, 20);
            // pBox_radio_3_b_off
            this.pBox_radio_3_b_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_radio_3_b_off.Location = new System.Drawing.Point(120, 215);
            this.pBox_radio_3_b_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_3_b_off.Visible = false;
            this.pBox_radio_3_b_off.Click += new System.EventHandler(this.pBox_radio_3_b_off_Click);
            // label95
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(146, 218);
            this.label95.Text = "CSP";
            // label96
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(16, 252);
            this.label96.Text = "Seguridad";
            // pBox_radio_4_on
            this.pBox_radio_4_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_radio_4_on.Location = new System.Drawing.Point(16, 272);
            this.pBox_radio_4_on.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_4_on.Visible = false;
            this.pBox_radio_4_on.Click += new System.EventHandler(this.pBox_radio_4_on_Click);
            // pBox_radio_4_off
            this.pBox_radio_4_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_radio_4_off.Location = new System.Drawing.Point(16, 272);
            this.pBox_radio_4_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_radio_4_off.Click += new System.EventHandler(this.pBox_radio_4_off_Click);
            // label97
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(42, 275);
            this.label97.Text = "Cadena de confianza";
            // label98
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(16, 310);
            this.label98.Text = "Naranja: opción activa. Gris: clic para elegirla.";
            // label99
            this.label99.Location = new System.Drawing.Point(16, 330);
            this.label99.Size = new System.Drawing.Size(370, 30);
            this.label99.Text = "Al cambiar el proveedor se vuelven a crear los certificados.";
            // label100
            this.label100.Location = new System.Drawing.Point(16, 362);
            this.label100.Size = new System.Drawing.Size(370, 30);
            this.label100.Text = "La cadena de confianza instala la CA raíz y la subordinada.";
            // label101
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(16, 394);
            this.label101.Text = "Ambiente y modo OTP: pestaña \"Ambiente\".";
            // pictureBox34
            this.pictureBox34.Size = new System.Drawing.Size(1, 1);
            // pictureBox39
            this.pictureBox39.Size = new System.Drawing.Size(1, 1);
            // pictureBox51
            this.pictureBox51.Size = new System.Drawing.Size(1, 1);
            // tabPage17
            this.tabPage17.Controls.Add(this.extendedPanel2);
            this.tabPage17.Controls.Add(this.label5);
            this.tabPage17.Controls.Add(this.label112);
            this.tabPage17.Controls.Add(this.pBox_ambiente_a_on);
            this.tabPage17.Controls.Add(this.pBox_ambiente_a_off);
            this.tabPage17.Controls.Add(this.label111);
            this.tabPage17.Controls.Add(this.pBox_ambiente_b_on);
            this.tabPage17.Controls.Add(this.pBox_ambiente_b_off);
            this.tabPage17.Controls.Add(this.label110);
            this.tabPage17.Controls.Add(this.label108);
            this.tabPage17.Controls.Add(this.pBox_otp_a_on);
            this.tabPage17.Controls.Add(this.pBox_otp_a_off);
            this.tabPage17.Controls.Add(this.label107);
            this.tabPage17.Controls.Add(this.pBox_otp_b_on);
            this.tabPage17.Controls.Add(this.pBox_otp_b_off);
            this.tabPage17.Controls.Add(this.label106);
            this.tabPage17.Controls.Add(this.label113);
            this.tabPage17.Controls.Add(this.pictureBox58);
            this.tabPage17.Text = "Ambiente";
            // extendedPanel2
            this.extendedPanel2.BackColor = System.Drawing.Color.White;
            this.extendedPanel2.Controls.Add(this.label26);
            this.extendedPanel2.Controls.Add(this.pictureBox45);
            this.extendedPanel2.Controls.Add(this.label36);
            this.extendedPanel2.Controls.Add(this.pictureBox32);
            this.extendedPanel2.Controls.Add(this.label27);
            this.extendedPanel2.Controls.Add(this.extendedImagen1);
            this.extendedPanel2.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel2.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel2.Visible = false;
            // label26
            this.label26.Location = new System.Drawing.Point(20, 40);
            this.label26.Size = new System.Drawing.Size(320, 60);
            this.label26.Text = "¿Deseas cerrar la sesión?";
            // pictureBox45
            this.pictureBox45.BackColor = System.Drawing.Color.SeaGreen;
            this.pictureBox45.Location = new System.Drawing.Point(20, 150);
            this.pictureBox45.Size = new System.Drawing.Size(24, 24);
            this.pictureBox45.Click += new System.EventHandler(this.pictureBox45_Click);
            // label36
            this.label36.AutoSize = true;
            this.label36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label36.Location = new System.Drawing.Point(50, 154);
            this.label36.Text = "Sí";
            this.label36.Click += new System.EventHandler(this.label36_Click);
            // pictureBox32
            this.pictureBox32.BackColor = System.Drawing.Color.Gray;
            this.pictureBox32.Location = new System.Drawing.Point(180, 150);
            this.pictureBox32.Size = new System.Drawing.Size(24, 24);
            this.pictureBox32.Click += new System.EventHandler(this.pictureBox32_Click);
            // label27
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.PeachPuff;
            this.label27.Location = new System.Drawing.Point(210, 154);
            this.label27.Text = "No";
            this.label27.Click += new System.EventHandler(this.label27_Click);
            // extendedImagen1
            this.extendedImagen1.Size = new System.Drawing.Size(1, 1);
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 8);
            this.label5.Text = "Ambiente y modo OTP";
            // label112
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(16, 40);
            this.label112.Text = "Ambiente";
            // pBox_ambiente_a_on
            this.pBox_ambiente_a_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_ambiente_a_on.Location = new System.Drawing.Point(16, 60);
            this.pBox_ambiente_a_on.Size = new System.Drawing.Size(20, 20);
            // pBox_ambiente_a_off
            this.pBox_ambiente_a_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_ambiente_a_off.Location = new System.Drawing.Point(16, 60);
            this.pBox_ambiente_a_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_ambiente_a_off.Visible = false;
            this.pBox_ambiente_a_off.Click += new System.EventHandler(this.pBox_ambiente_a_off_Click);
            // label111
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(42, 63);
            this.label111.Text = "Producción";
            // pBox_ambiente_b_on
            this.pBox_ambiente_b_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_ambiente_b_on.Location = new System.Drawing.Point(150, 60);
            this.pBox_ambiente_b_on.Size = new System.Drawing.Size(20, 20);
            this.pBox_ambiente_b_on.Visible = false;
            // pBox_ambiente_b_off
            this.pBox_ambiente_b_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_ambiente_b_off.Location = new System.Drawing.Point(150, 60);
            this.pBox_ambiente_b_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_ambiente_b_off.Click += new System.EventHandler(this.pBox_ambiente_b_off_Click);
            // label110
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(176, 63);
            this.label110.Text = "Pruebas";
            // label108
            this.label108.AutoSize = true;
            this.label108.Location = new System.Drawing.Point(16, 100);
            this.label108.Text = "OTP";
            // pBox_otp_a_on
            this.pBox_otp_a_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_otp_a_on.Location = new System.Drawing.Point(16, 120);
            this.pBox_otp_a_on.Size = new System.Drawing.Size(20, 20);
            // pBox_otp_a_off
            this.pBox_otp_a_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_otp_a_off.Location = new System.Drawing.Point(16, 120);
            this.pBox_otp_a_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_otp_a_off.Visible = false;
            this.pBox_otp_a_off.Click += new System.EventHandler(this.pBox_otp_a_off_Click);
            // label107
            this.label107.AutoSize = true;
            this.label107.Location = new System.Drawing.Point(42, 123);
            this.label107.Text = "App";
            // pBox_otp_b_on
            this.pBox_otp_b_on.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.pBox_otp_b_on.Location = new System.Drawing.Point(150, 120);
            this.pBox_otp_b_on.Size = new System.Drawing.Size(20, 20);
            this.pBox_otp_b_on.Visible = false;
            // pBox_otp_b_off
            this.pBox_otp_b_off.BackColor = System.Drawing.Color.LightGray;
            this.pBox_otp_b_off.Location = new System.Drawing.Point(150, 120);
            this.pBox_otp_b_off.Size = new System.Drawing.Size(20, 20);
            this.pBox_otp_b_off.Click += new System.EventHandler(this.pBox_otp_b_off_Click);
            // label106
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(176, 123);
            this.label106.Text = "Email";
            // label113
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(16, 160);
            this.label113.Text = "Naranja: opción activa. Gris: clic para elegirla.";
            // pictureBox58
            this.pictureBox58.Size = new System.Drawing.Size(1, 1);
            // tabPage18
            this.tabPage18.Controls.Add(this.extendedPanel3);
            this.tabPage18.Controls.Add(this.pictureBox52);
            this.tabPage18.Controls.Add(this.pictureBox53);
            this.tabPage18.Controls.Add(this.pictureBox16);
            this.tabPage18.Controls.Add(this.pictureBox17);
            this.tabPage18.Controls.Add(this.pictureBox19);
            this.tabPage18.Controls.Add(this.pictureBox22);
            this.tabPage18.Controls.Add(this.pictureBox50);
            this.tabPage18.Controls.Add(this.pictureBox56);
            this.tabPage18.Text = "Aviso";
            // extendedPanel3
            this.extendedPanel3.BackColor = System.Drawing.Color.White;
            this.extendedPanel3.Controls.Add(this.label79);
            this.extendedPanel3.Controls.Add(this.label50);
            this.extendedPanel3.Controls.Add(this.pictureBox49);
            this.extendedPanel3.Controls.Add(this.label48);
            this.extendedPanel3.Controls.Add(this.extendedImagePopUp6);
            this.extendedPanel3.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel3.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel3.Visible = false;
            // label79
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(330, 8);
            this.label79.Text = "X";
            this.label79.Click += new System.EventHandler(this.label79_Click_1);
            // label50
            this.label50.Location = new System.Drawing.Point(20, 40);
            this.label50.Size = new System.Drawing.Size(320, 120);
            // pictureBox49
            this.pictureBox49.BackColor = System.Drawing.Color.SeaGreen;
            this.pictureBox49.Location = new System.Drawing.Point(20, 200);
            this.pictureBox49.Size = new System.Drawing.Size(24, 24);
            this.pictureBox49.Click += new System.EventHandler(this.pictureBox49_Click);
            // label48
            this.label48.AutoSize = true;
            this.label48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label48.Location = new System.Drawing.Point(50, 204);
            this.label48.Text = "Aceptar";
            this.label48.Click += new System.EventHandler(this.label48_Click);
            // extendedImagePopUp6
            this.extendedImagePopUp6.Size = new System.Drawing.Size(1, 1);
            // pictureBox52
            this.pictureBox52.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox52.Location = new System.Drawing.Point(16, 400);
            this.pictureBox52.Size = new System.Drawing.Size(24, 24);
            this.pictureBox52.Click += new System.EventHandler(this.pictureBox52_Click);
            // pictureBox53
            this.pictureBox53.BackColor = System.Drawing.Color.Firebrick;
            this.pictureBox53.Location = new System.Drawing.Point(44, 400);
            this.pictureBox53.Size = new System.Drawing.Size(24, 24);
            this.pictureBox53.Click += new System.EventHandler(this.pictureBox53_Click);
            // pictureBox16
            this.pictureBox16.Size = new System.Drawing.Size(1, 1);
            // pictureBox17
            this.pictureBox17.Size = new System.Drawing.Size(1, 1);
            // pictureBox19
            this.pictureBox19.Size = new System.Drawing.Size(1, 1);
            // pictureBox22
            this.pictureBox22.Size = new System.Drawing.Size(1, 1);
            // pictureBox50
            this.pictureBox50.Size = new System.Drawing.Size(1, 1);
            // pictureBox56
            this.pictureBox56.Size = new System.Drawing.Size(1, 1);
            // tabPage19
            this.tabPage19.Controls.Add(this.extendedPanel4);
            this.tabPage19.Text = "Sin asociados";
            // extendedPanel4
            this.extendedPanel4.BackColor = System.Drawing.Color.White;
            this.extendedPanel4.Controls.Add(this.label114);
            this.extendedPanel4.Controls.Add(this.pictureBox61);
            this.extendedPanel4.Controls.Add(this.label67);
            this.extendedPanel4.Controls.Add(this.pictureBox62);
            this.extendedPanel4.Controls.Add(this.label109);
            this.extendedPanel4.Controls.Add(this.extendedImagen2);
            this.extendedPanel4.Location = new System.Drawing.Point(20, 40);
            this.extendedPanel4.Size = new System.Drawing.Size(360, 300);
            this.extendedPanel4.Visible = false;
            // label114
            this.label114.Location = new System.Drawing.Point(20, 40);
            this.label114.Size = new System.Drawing.Size(320, 60);
            this.label114.Text = "No tienes certificados asociados. ¿Deseas asociar uno?";
            // pictureBox61
            this.pictureBox61.BackColor = System.Drawing.Color.SeaGreen;
            this.pictureBox61.Location = new System.Drawing.Point(20, 150);
            this.pictureBox61.Size = new System.Drawing.Size(24, 24);
            this.pictureBox61.Click += new System.EventHandler(this.pictureBox61_Click);
            // label67
            this.label67.AutoSize = true;
            this.label67.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(82)))), ((int)(((byte)(0)))));
            this.label67.Location = new System.Drawing.Point(50, 154);
            this.label67.Text = "Asociar";
            this.label67.Click += new System.EventHandler(this.label67_Click_1);
            // pictureBox62
            this.pictureBox62.BackColor = System.Drawing.Color.Gray;
            this.pictureBox62.Location = new System.Drawing.Point(180, 150);
            this.pictureBox62.Size = new System.Drawing.Size(24, 24);
            this.pictureBox62.Click += new System.EventHandler(this.pictureBox62_Click);
            // label109
            this.label109.AutoSize = true;
            this.label109.BackColor = System.Drawing.Color.PeachPuff;
            this.label109.Location = new System.Drawing.Point(210, 154);
            this.label109.Text = "Cancelar";
            this.label109.Click += new System.EventHandler(this.label109_Click_1);
            // extendedImagen2
            this.extendedImagen2.Size = new System.Drawing.Size(1, 1);
            // FormConfig
            this.ClientSize = new System.Drawing.Size(404, 601);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormConfig";
            this.Text = "CylaVik";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormConfig_FormClosed);
            this.Load += new System.EventHandler(this.FormConfig_Load);
            this.Resize += new System.EventHandler(this.FormConfig_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.tabPage12.PerformLayout();
            this.tabPage13.ResumeLayout(false);
            this.tabPage13.PerformLayout();
            this.tabPage14.ResumeLayout(false);
            this.tabPage15.ResumeLayout(false);
            this.tabPage15.PerformLayout();
            this.tabPage16.ResumeLayout(false);
            this.tabPage16.PerformLayout();
            this.tabPage17.ResumeLayout(false);
            this.tabPage17.PerformLayout();
            this.tabPage18.ResumeLayout(false);
            this.tabPage19.ResumeLayout(false);
            this.extendedPanel_Felicitaciones.ResumeLayout(false);
            this.extendedPanel_Felicitaciones.PerformLayout();
            this.extendedPanel_resetotp_confirmar.ResumeLayout(false);
            this.extendedPanel_resetotp_confirmar.PerformLayout();
            this.extendedPanel_resetotp_entenido.ResumeLayout(false);
            this.extendedPanel_resetotp_entenido.PerformLayout();
            this.extendedPanel_General.ResumeLayout(false);
            this.extendedPanel_General.PerformLayout();
            this.extendedPanel_envio_otp.ResumeLayout(false);
            this.extendedPanel_envio_otp.PerformLayout();
            this.extendedPanel1.ResumeLayout(false);
            this.extendedPanel1.PerformLayout();
            this.extendedPanel2.ResumeLayout(false);
            this.extendedPanel2.PerformLayout();
            this.extendedPanel3.ResumeLayout(false);
            this.extendedPanel3.PerformLayout();
            this.extendedPanel4.ResumeLayout(false);
            this.extendedPanel4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
