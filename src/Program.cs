using CylaVik;
using CylaVik.conf;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

/* Entrada principal del driver daltevik.
 * Lee parametros de entrada, verifica existencia de otra instancia y muestra capa de login.
 * Valida si se debe actualizar mediante el WS el cual descarga los archivos necesarios.
 * configura memoria compartida.
 * Levanta un servicio en puerto 8000 el cual recibe comandos de la aplicación.*/
namespace WelleTro
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception in startup is only traced, not shown.
            try
            {                
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            FormLogin formLogin = new FormLogin();
            formLogin.Visible = true;
            Globals.init(); //se inicializan el contenido de los archivos .ini CylaVik


            //buscamos actualizaciones
            if (CylaVik.Update.buscarActualizaciones() == 1)
            {
                // An update check returning 1 ends the process before any mode runs.
                return;
            }
            formLogin.Visible = false;

            //obtenemos el documento y el modo (sign o verify)
            string rutaDocumento = "";
            string modo = "";
            // Only exactly two arguments are read: the first is the document and the second the
            // mode. With any other count both stay empty and the tray instance runs.
            if (Environment.GetCommandLineArgs().Length == 3)
            {
                rutaDocumento = Environment.GetCommandLineArgs()[1];
                modo = Environment.GetCommandLineArgs()[2];
            }


            switch (modo)
            {
                case "sign":
                    // modo already matched the case, so only an empty rutaDocumento reaches
                    // this.
                    if (modo == "" || rutaDocumento == "")
                    {
                        Trace.WriteLine("Faltan parametros para ejecutar una acción.");
                        return;
                    }
                    Application.Run(new FormSign(rutaDocumento));
                    break;
                case "verify":
                    if (modo == "" || rutaDocumento == "")
                    {
                        Trace.WriteLine("Faltan parametros para ejecutar una acción.");
                        return;
                    }
                    try
                    {
                            // A verification that throws is reported as an invalid signature.
                            Application.Run(new FormVerificar(CylaVik.Cades.verificar(rutaDocumento), rutaDocumento));

                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.Message);
                        MessageBox.Show("Firma no valida. " + e.Message, "CylaVik", MessageBoxButtons.OK);
                        break;
                    }
                    break;
                default:
                    //mutex para detectar si ya existe la aplicación
                    using (Mutex mutex = new Mutex(false, "CylaVikMutex"))
                    {
                        // Waits up to 1 second for the named mutex; false means another process
                        // holds it. It stays held until the using block ends after FormConfig
                        // closes.
                        bool isNewInstance = mutex.WaitOne(TimeSpan.FromMilliseconds(1000), false);
                        if (!isNewInstance)
                        {
                            Trace.WriteLine("Otra instancia existe");
                            NotifyIcon iconOtraInstancia = new NotifyIcon() { Visible = true, Icon = SystemIcons.Information, BalloonTipTitle = "CylaVik (Northwind)", BalloonTipText = "Ya se esta ejecutando en barra de tareas." };
                            Trace.WriteLine("Pasa ballon");
                            Icon icono = new Icon(AppDomain.CurrentDomain.BaseDirectory + @"img\logo.ico");
                            iconOtraInstancia.Icon = icono;
                            iconOtraInstancia.ShowBalloonTip(5000);

                            // Keeps the process alive 10 seconds so the 5 second balloon can show
                            // before the icon is disposed.
                            Thread.Sleep(10000);
                            iconOtraInstancia.Dispose();
                            return;
                        }
                        
                        Application.Run(new FormConfig());
                        // Tells the HTTP loop to stop at its next request once the tray form has
                        // closed.
                        Globals.stateHttpServer = false;
                        
                    }
                    break;
            }
        
            }catch(Exception e)
            {
                Trace.WriteLine("Error normal init : " + e.Message + " | " + e.StackTrace);
            }

    }

       
    }
}
