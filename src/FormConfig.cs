/*
 * Holds the state of a Windows Forms settings window, declared as a partial class: public fields
 * other code reads and writes, private working fields, and its controls. Creating a form runs the
 * field initializers first, which load two icons from embedded resources, and then
 * InitializeComponent. The window is created with the composited extended style, so it paints
 * double-buffered. On load it runs init inside a try/catch that traces and reports failures. It
 * then starts a background thread running HttpServer.run with the form itself as the argument,
 * whether or not init succeeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.Security;
using System.Linq.Expressions;
using System.Threading;
using QRCoder;
using System.Runtime.Remoting.Messaging;
using System.Security.Policy;
using System.Diagnostics.Eventing.Reader;
using Microsoft.Win32;
using IniParser;
using System.Diagnostics.PerformanceData;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;


namespace WelleTro
{
    public partial class FormConfig : Form
    {

        /// <summary>
        /// These public fields start as empty strings rather than null, so other code can call
        /// string members on them or compare them before anything assigns a value. They are
        /// instance fields, so each FormConfig has its own copies.
        /// </summary>
        public string sAvailableCertificates = "";
        public string sEmailResetOtp = "";
        public string sNameResetOtp = "";
        public string SELECTED_USER = "";
        public string CERT_SERIALNUMBER   = "";
        public string DELETE_SELECTED_USER = "";
        /// <summary>
        /// Holds a mode as a plain string whose starting value is "normal"; == on strings is
        /// ordinal and case-sensitive, so a value written as "Normal" would not equal "normal".
        /// </summary>
        public string banderaQrAsociar = "normal"; //notifica primero la bandera que usara un cambioQR para el pin asociado
        /// <summary>
        /// Static, so one bitmap is shared by every FormConfig instance and outlives any single
        /// form; assigning a new image here replaces it for all of them, and a Bitmap holds GDI+
        /// resources that are released only by Dispose or finalization.
        /// </summary>
        public static Bitmap qrCodeImage;

        private SharedMemory _memory;
        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        private string _version = "";
        /// <summary>
        /// Field initializers run before the constructor body, so both icons are read from the
        /// executing assembly's embedded resources each time a FormConfig is created. The lookup
        /// uses the exact, case-sensitive manifest name; if no resource matches,
        /// GetManifestResourceStream returns null, the Icon constructor throws, and the form cannot
        /// be constructed.
        /// </summary>
        private Icon IcoLogoActivo = new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CylaVik.logo.ico"));
        /// <summary>
        /// Loaded the same way as the icon above; both stay in memory for the life of the form, one
        /// pair per instance.
        /// </summary>
        private Icon IcoLogoInactivo = new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CylaVik.logo_test_inactivo.ico"));
        /// <summary>
        /// Has no initializer, so it is null, not empty, until something assigns it; unlike the
        /// string fields above, readers must allow for null.
        /// </summary>
        public string _secret;


        /// <summary>
        /// By the time InitializeComponent runs, the icons and the other field initializers have
        /// already been evaluated.
        /// </summary>
        public FormConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WinForms reads CreateParams when it creates the window handle, so the style below takes
        /// effect at handle creation; changing it later needs the handle to be recreated.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // OR-ing keeps every extended style the base class already set and adds this one
                // bit; with it, Windows paints the window and its child controls bottom-to-top
                // with double buffering, which cuts flicker when many controls repaint.
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Starts false, the default for bool, so it reads false until code sets it; seguridadOTP
        /// below works the same way.
        /// </summary>
        public Boolean online = false;

        public Boolean seguridadOTP = false;

        /// <summary>
        /// Null until assigned, like _secret.
        /// </summary>
        public String semillaIngreso;

        /// <summary>
        /// The order is fixed: init runs first, and the HTTP thread is started afterwards, outside
        /// the try. So the server thread starts whether init finished, threw partway or failed at
        /// once. Each call of this handler starts a new thread.
        /// </summary>
        private void FormConfig_Load(object sender, EventArgs e)
        {
            // A failure in init is traced and shown to the user. The form still loads and is
            // shown, possibly with fields and controls left half set up.
            try
            {
                init();
            }
            catch (Exception ex)
            {
                // The label and the base directory go out as two separate trace lines, so they
                // appear as a pair ahead of the error text.
                Trace.WriteLine("AppDomain.CurrentDomain.BaseDirectory");
                Trace.WriteLine(AppDomain.CurrentDomain.BaseDirectory);
                // Only the outer exception's Message and StackTrace are written; the details of
                // any InnerException are not traced here.
                Trace.WriteLine("FormConfig_Load Error = " + ex.Message);
                Trace.WriteLine("FormConfig_Load Trace = " + ex.StackTrace);
                // The user sees ex.Message alone; the stack trace goes only to the trace listeners
                // written above.
                this.msgGeneral("Error", ex.Message);
            }
            // Servicio de estado en el puerto 8000, en un hilo de fondo que termina con el programa.
            Thread hiloHttpServer = new Thread(new ParameterizedThreadStart(HttpServer.run));
            // A foreground thread here would keep the process running after the last form closes,
            // even while run is still serving requests.
            hiloHttpServer.IsBackground = true;
            // The form is passed as the single object argument that ParameterizedThreadStart
            // allows, so run receives it typed as object, on a thread other than the UI thread.
            // WinForms controls belong to the thread that created them, so any use of them from
            // there has to go through Invoke.
            hiloHttpServer.Start(this);
        }

        /// <summary>
        /// Public delegate field with no initializer, so it is null until assigned; invoking it
        /// while null throws NullReferenceException, so callers check it first or use ?.Invoke.
        /// </summary>
        public EventHandler accionTimer2;

        /// <summary>
        /// Null until an array is assigned; its length and order are set by whatever assigns it.
        /// </summary>
        public Button[] _aButtons;

        /// <summary>
        /// Null until assigned, like the button array above.
        /// </summary>
        private string[] _aDataCert_principal;

        /// <summary>
        /// Private constants whose string values match their own names.
        /// </summary>
        private const string _CSP = "CSP";
        private const string _KSP = "KSP";

        //Nombre de los archivos temporales original
        private const string _p7z = ".p7z";
        /// <summary>
        /// Both extensions include the leading dot, so they can be appended straight to a base
        /// name: "firma" + _p7s gives "firma.p7s".
        /// </summary>
        private const string _p7s = ".p7s";

        /// <summary>
        /// An unassigned TimeSpan field defaults to TimeSpan.Zero, so offset reads as zero until
        /// set.
        /// </summary>
        private TimeSpan offset;

        /// <summary>
        /// Holds a TabPage reference; null until assigned.
        /// </summary>
        private TabPage tmpAntesDeCambiarContrasena;

        /// <summary>
        /// These four counters all start at zero. The ASOCI-prefixed pair is separate from the
        /// first pair, so updating one pair leaves the other unchanged.
        /// </summary>
        private int TEMP_OTP_EMAIL_CODE = 0;
        private int TEMP_OTP_EMAIL_CODE_ATTEMPS = 0;
        private int ASOCI_TEMP_OTP_EMAIL_CODE = 0;
        private int ASOCI_TEMP_OTP_EMAIL_CODE_ATTEMPS = 0;

        /// <summary>
        /// default(DateTime) equals DateTime.MinValue, and ntpIsSet starts false, so both fields
        /// start in an unset state that code can test for.
        /// </summary>
        private DateTime accurateTime = default(DateTime);
        private bool ntpIsSet = false;

        /// <summary>
        /// Holds the form's components; it has no initializer here, so it is null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The form's controls and timers follow. None has an initializer, so each field is null
        /// until assigned, and using one before then throws NullReferenceException.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBoxQr;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxNewPin;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxNewPinConfirm;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxOldPin;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxCambioOtp;
        private System.Windows.Forms.PictureBox pictureBox11;
        /// <summary>
        /// A NotifyIcon shows in the system tray only while its Visible property is true; the
        /// ContextMenuStrip declared next is a separate field.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Nineteen TabPage fields, tabPage1 to tabPage19, are declared in this class for the tab
        /// control.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxExpira;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxPin;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelSubordinadaActiva;
        private System.Windows.Forms.Label labelNombreActivo;
        private System.Windows.Forms.Label labelUsuarioActivo;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox pictureBox21;
        private System.Windows.Forms.TabPage tabPage6;
        /// <summary>
        /// Custom control types from the CylaVik namespace are declared alongside the standard
        /// WinForms controls: ExtendedPanel, ExtendedImagen and ExtendedImagePopUp.
        /// </summary>
        private CylaVik.ExtendedPanel extendedPanel_Felicitaciones;
        private CylaVik.ExtendedImagen testImagen1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TabPage tabPage7;
        private CylaVik.ExtendedPanel extendedPanel_resetotp_confirmar;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label labelCorreoIncompleto;
        private CylaVik.ExtendedImagePopUp extendedImagePopUp1;
        private System.Windows.Forms.TabPage tabPage8;
        private CylaVik.ExtendedPanel extendedPanel_resetotp_entenido;
        private CylaVik.ExtendedImagePopUp extendedImagePopUp2;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Panel panelCarga;
        /// <summary>
        /// Four System.Windows.Forms.Timer fields are declared, timer1 to timer4. This timer type
        /// raises Tick on the UI thread, so its handlers can touch controls directly, unlike the
        /// HTTP thread started on load.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.TabPage tabPage10;
        private CylaVik.ExtendedPanel extendedPanel_General;
        private CylaVik.ExtendedImagePopUp extendedImagePopUp3;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label labelCorreoCompleto;
        private System.Windows.Forms.TabPage tabPage11;
        private CylaVik.ExtendedPanel extendedPanel_envio_otp;
        private CylaVik.ExtendedImagePopUp extendedImagePopUp4;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pictureBox26;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TabPage tabPage13;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pictureBox29;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.PictureBox pictureBox30;
        private System.Windows.Forms.TabPage tabPage14;
        private CylaVik.ExtendedPanel extendedPanel1;
        private CylaVik.ExtendedImagePopUp extendedImagePopUp5;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.PictureBox pictureBox31;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.TabPage tabPage15;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.TabPage tabPage16;
        /// <summary>
        /// Picture boxes named in _on/_off pairs, such as pBox_radio_2_a_on and pBox_radio_2_a_off,
        /// appear here and below; each name in a pair is a separate control with its own field.
        /// </summary>
        private System.Windows.Forms.PictureBox pBox_radio_2_a_off;
        private System.Windows.Forms.PictureBox pBox_radio_2_a_on;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.PictureBox pictureBox40;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.PictureBox pictureBox38;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.PictureBox pictureBox39;
        private System.Windows.Forms.PictureBox pictureBox37;
        private System.Windows.Forms.PictureBox pictureBox36;
        private System.Windows.Forms.PictureBox pictureBox34;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.PictureBox pBox_radio_3_b_off;
        private System.Windows.Forms.PictureBox pBox_radio_3_b_on;
        private System.Windows.Forms.PictureBox pBox_radio_3_a_off;
        private System.Windows.Forms.PictureBox pBox_radio_3_a_on;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.PictureBox pictureBox51;
        private System.Windows.Forms.PictureBox pictureBox_radio_1_off;
        private System.Windows.Forms.PictureBox pictureBox_radio_1_on;
        private System.Windows.Forms.PictureBox pBox_radio_2_b_off;
        private System.Windows.Forms.PictureBox pBox_radio_2_b_on;
        private System.Windows.Forms.PictureBox pBox_radio_4_off;
        private System.Windows.Forms.PictureBox pBox_radio_4_on;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.PictureBox pictureBox41;
        private System.Windows.Forms.PictureBox pictureBox42;
        private System.Windows.Forms.PictureBox pictureBox43;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictureBox35;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox23;
        private System.Windows.Forms.PictureBox pictureBox28;
        private System.Windows.Forms.PictureBox pictureBox44;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.PictureBox pictureBox33;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.PictureBox pictureBox46;
        private System.Windows.Forms.PictureBox pictureBox47;
        private System.Windows.Forms.PictureBox pictureBox48;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.TabPage tabPage17;
        /// <summary>
        /// Another group of _on/_off picture-box pairs, in a and b variants, following the same
        /// naming as the radio groups above.
        /// </summary>
        private System.Windows.Forms.PictureBox pBox_otp_b_off;
        private System.Windows.Forms.PictureBox pBox_otp_b_on;
        private System.Windows.Forms.PictureBox pBox_otp_a_off;
        private System.Windows.Forms.PictureBox pBox_otp_a_on;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.PictureBox pBox_ambiente_b_off;
        private System.Windows.Forms.PictureBox pBox_ambiente_b_on;
        private System.Windows.Forms.PictureBox pBox_ambiente_a_off;
        private System.Windows.Forms.PictureBox pBox_ambiente_a_on;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.PictureBox pictureBox58;
        private System.Windows.Forms.Label label5;
        private CylaVik.ExtendedPanel extendedPanel2;
        private CylaVik.ExtendedImagen extendedImagen1;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.PictureBox pictureBox45;
        private System.Windows.Forms.PictureBox pictureBox32;
        private System.Windows.Forms.TabPage tabPage18;
        private CylaVik.ExtendedPanel extendedPanel3;
        private CylaVik.ExtendedImagePopUp extendedImagePopUp6;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.PictureBox pictureBox49;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.PictureBox pictureBox52;
        private System.Windows.Forms.PictureBox pictureBox50;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.PictureBox pictureBox53;
        private System.Windows.Forms.PictureBox pictureBox54;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.PictureBox pictureBox22;
        private System.Windows.Forms.PictureBox pictureBox55;
        private System.Windows.Forms.PictureBox pictureBox56;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.PictureBox pictureBox57;
        private System.Windows.Forms.PictureBox pictureBox59;
        private System.Windows.Forms.PictureBox pictureBox60;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.PictureBox pictureBox24;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.PictureBox pictureBox27;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.TabPage tabPage19;
        private CylaVik.ExtendedPanel extendedPanel4;
        private CylaVik.ExtendedImagen extendedImagen2;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label114;
        private System.Windows.Forms.PictureBox pictureBox61;
        private System.Windows.Forms.PictureBox pictureBox62;
        /// <summary>
        /// The radio_otp_asoc picture boxes use the same _on/_off and a/b naming.
        /// </summary>
        private System.Windows.Forms.PictureBox radio_otp_asoc_b_off;
        private System.Windows.Forms.PictureBox radio_otp_asoc_b_on;
        private System.Windows.Forms.PictureBox radio_otp_asoc_a_off;
        private System.Windows.Forms.PictureBox radio_otp_asoc_a_on;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.PictureBox pictureBox63;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label119;
        private System.Windows.Forms.Label label120;
        private System.Windows.Forms.Label label121;
        private System.Windows.Forms.PictureBox pictureBox25;
        /// <summary>
        /// Like every control field here, pictureBox64 is private; other classes reach this form
        /// only through its public fields.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox64;
    }
}
