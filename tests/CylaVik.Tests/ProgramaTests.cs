/*
 * Exercises program start-up in four ways. A real process under mono must keep running and answer
 * on port 8000, and Program.Main, run in-process while the named mutex is held, must stop. The
 * update check runs against the service, and the status HTTP server runs inside a FormConfig.
 * Escuchando is the shared probe for the port, and Sesion.Reiniciar frames each test.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CylaVik.conf;
using Microsoft.CSharp;
using WelleTro;
using Xunit;

namespace CylaVik.Tests
{
    /// <summary>
    /// Jobs 1 to 4: tray start, second instance, update check, status service on port 8000.
    /// </summary>
    public class ProgramaTests : IDisposable
    {
        public ProgramaTests()
        {
            Sesion.Reiniciar();
        }

        public void Dispose()
        {
            Sesion.Reiniciar();
        }

        private static bool Escuchando(int puerto)
        {
            // True when a TCP connection to localhost on the port succeeds; the client is closed
            // at once, and a refused connection gives false.
            try
            {
                using (TcpClient cliente = new TcpClient())
                {
                    cliente.Connect("localhost", puerto);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void InicioEnBandejaCreaLaConfiguracionYLevantaElServicioDeEstado()
        {
            // Removing configBasic first makes the started program write a new one.
            File.Delete(Path.Combine(Sesion.Carpeta, "configBasic"));
            Process programa = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(FormConfig).Assembly.Location + "\"") { UseShellExecute = false });
            try
            {
                DateTime limite = DateTime.Now.AddSeconds(60);
                while (!Escuchando(8000) && DateTime.Now < limite)
                    Thread.Sleep(250);
                Assert.True(Escuchando(8000));
                Assert.False(programa.HasExited);
                Assert.Contains("entorno = prod", File.ReadAllText(Path.Combine(Sesion.Carpeta, "configBasic")));
            }
            finally
            {
                // The tray program keeps running, so it is killed even when an assertion fails.
                programa.Kill();
                programa.WaitForExit();
            }
        }

        private class Registro : TraceListener
        {
            public string Texto = "";
            public override void Write(string message) { Texto += message; }
            public override void WriteLine(string message) { Texto += message + "\n"; }
        }

        [Fact]
        public void SegundaInstanciaAvisaYTermina()
        {
            // Mono's named mutexes are per process: the first instance holds it from another thread.
            ManualResetEvent tomado = new ManualResetEvent(false), soltar = new ManualResetEvent(false);
            // Holds the mutex until soltar is set; tomado tells the test it is taken.
            Thread primera = new Thread(() =>
            {
                using (Mutex mutex = new Mutex(false, "CylaVikMutex"))
                {
                    mutex.WaitOne();
                    tomado.Set();
                    soltar.WaitOne();
                    mutex.ReleaseMutex();
                }
            });
            primera.Start();
            tomado.WaitOne();
            Registro registro = new Registro();
            Trace.Listeners.Add(registro);
            try
            {
                // Main is non-public and static and is invoked without arguments; it runs on a
                // task, so a hang shows as the 30-second wait failing.
                MethodInfo main = typeof(FormConfig).Assembly.GetType("WelleTro.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                Task programa = Task.Run(() => main.Invoke(null, null));
                Assert.True(programa.Wait(TimeSpan.FromSeconds(30)));
                Assert.Contains("Otra instancia existe", registro.Texto);
                Assert.Contains("Pasa ballon", registro.Texto);
                // The second instance must only report and stop, without going on to the normal
                // start.
                Assert.False(registro.Texto.Contains("Error normal init"), registro.Texto);
            }
            finally
            {
                // Releases the holding thread and waits for it, so the mutex is gone before the
                // next test.
                Trace.Listeners.Remove(registro);
                soltar.Set();
                primera.Join();
            }
        }

        [Fact]
        public void ActualizacionSoloCuandoElServicioAnunciaOtraVersion()
        {
            // With the default parameters no update is found, so the result is 0.
            Assert.Equal(0, Update.buscarActualizaciones());

            string carpeta = Path.Combine(Sesion.Estado, "update");
            string marca = Path.Combine(Sesion.Carpeta, "instalador.txt");
            Directory.CreateDirectory(carpeta);
            try
            {
                // Compiles a tiny installer into the service's update folder. All it does is write
                // the marker file, so the marker proves the downloaded installer was started.
                CompilerParameters opciones = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(carpeta, "CylaVikSetup.exe") };
                CompilerResults resultado = new CSharpCodeProvider().CompileAssemblyFromSource(opciones,
                    "class Instalador { static void Main() { System.IO.File.WriteAllText(@\"" + marca + "\", \"ok\"); } }");
                Assert.Empty(resultado.Errors);
                // Reloads the app parameters for local before the second check, which now returns
                // 1.
                Globals._data_ = Globals.buscarParametrosApp("local");

                Assert.Equal(1, Update.buscarActualizaciones());
                Assert.True(File.Exists(Path.Combine(Globals.pathDirTemp, "CylaVikSetup.exe")));
                DateTime limite = DateTime.Now.AddSeconds(30);
                while (!File.Exists(marca) && DateTime.Now < limite)
                    Thread.Sleep(100);
                Assert.True(File.Exists(marca));
            }
            finally
            {
                // Deleting the folder again keeps the first check of this test at 0 on later runs.
                Directory.Delete(carpeta, true);
            }
        }

        private static string Consultar(Control formulario)
        {
            // Pumps the message loop while the request is pending, so the form can react on this
            // thread. GetResult rethrows a failure as it is, not wrapped in an AggregateException.
            Task<string> respuesta = new WebClient().DownloadStringTaskAsync(HttpServer.url);
            while (!respuesta.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return respuesta.GetAwaiter().GetResult();
        }

        [Fact]
        public void ServicioDeEstadoMuestraLaVentanaYRespondeSegunLosServicios()
        {
            // The flag is set before the form opens; switching it off below stops the server.
            Globals.stateHttpServer = true;
            using (FormConfig f = Sesion.Abrir())
            {
                DateTime limite = DateTime.Now.AddSeconds(30);
                while (!Escuchando(8000) && DateTime.Now < limite)
                    Thread.Sleep(100);
                // The form is hidden first, so the request below proves that it brings the window
                // back.
                f.Hide();

                Stopwatch reloj = Stopwatch.StartNew();
                Assert.Equal("0", Consultar(f));
                // With the services off, the answer "0" takes at least 29 seconds; once they are
                // on, "1" comes back in under 5.
                Assert.True(reloj.Elapsed.TotalSeconds >= 29);
                Assert.True(f.Visible);

                Globals.serviciosActivosFirma = true;
                reloj.Restart();
                Assert.Equal("1", Consultar(f));
                Assert.True(reloj.Elapsed.TotalSeconds < 5);

                // The loop ends at the next request once the server is switched off.
                Globals.stateHttpServer = false;
                try
                {
                    Consultar(f);
                }
                catch (WebException)
                {
                }
                // Gives the server time to close before checking that the port is free.
                Thread.Sleep(500);
                Assert.False(Escuchando(8000));
            }
        }
    }
}
