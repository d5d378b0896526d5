/*
 * Runs a local HTTP listener that answers each request with "1" or "0", depending on whether
 * Globals.serviciosActivosFirma turns true within a 30-second window. run must be called first: it
 * creates the timer, stores the FormConfig, starts the listener and then blocks on
 * HandleIncomingConnectionsDaltevik until that loop ends. All state lives in static fields, and
 * the timer's Elapsed handler sets the flag that the request loop polls. The loop exits when a
 * request arrives while Globals.stateHttpServer is false, and run then closes the listener.
 * HandleIncomingConnections is an alternative HTML-page loop that run does not call.
 */
using CylaVik.conf;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace WelleTro
{
    class HttpServer
    {
        /// <summary>
        /// HttpListener only accepts prefixes that end in a slash, so the trailing "/" is required.
        /// </summary>
        public static string url = "http://localhost:8000/";
        public static int pageViews = 0;
        public static int requestCount = 0;
        /// <summary>
        /// Marked volatile because the timer writes it from its own thread while the request loop
        /// reads it in a busy-wait on another thread.
        /// </summary>
        public static volatile bool limiteTiempoAlcanzado = false;
        public static System.Timers.Timer _timer;
        /// <summary>
        /// String.Format template where {0} receives pageViews and {1} is either "disabled" or
        /// empty. It is used only by HandleIncomingConnections.
        /// </summary>
        public static string pageData =
            "<!DOCTYPE><html>" +
            "  <head>" +
            "    <title>HttpListener Example</title>" +
            "  </head>" +
            "  <body>" +
            "    <p>Page Views: {0}</p>" +
            "    <form method=\"post\" action=\"shutdown\">" +
            "      <input type=\"submit\" value=\"Shutdown\" {1}>" +
            "    </form>" +
            "  </body>" +
            "</html>";
        public static HttpListener listener;
        public static FormConfig FormLocal;

        /// <summary>
        /// Each request is handled to completion before the next GetContextAsync, so clients are
        /// served strictly one at a time.
        /// </summary>
        public static async Task HandleIncomingConnectionsDaltevik()
        {
            bool runServer = true;

            while (runServer)
            {
              
                // Will wait here until we hear from a connection
                HttpListenerContext ctx = await listener.GetContextAsync();

                // Peel out the requests and response objects
                HttpListenerRequest req = ctx.Request;
                HttpListenerResponse resp = ctx.Response;
                
                // Print out some info about the request
                Console.WriteLine("Request #: {0}", ++requestCount);
                Console.WriteLine(req.Url.ToString());
                Console.WriteLine(req.HttpMethod);
                Console.WriteLine(req.UserHostName);
                Console.WriteLine(req.UserAgent);
                Console.WriteLine();

                // The stop check runs only after a request has arrived, so clearing
                // stateHttpServer ends the loop on the next incoming request. That request's
                // response is closed without a body.
                if (Globals.stateHttpServer == false)
                {
                    Console.WriteLine("________Termina serv________");
                    resp.Close();
                    break;
                }
                Console.WriteLine("______________________");
                bool primeraVuelta = false;
                // Both flags are reset per request, so each request gets its own form call and a
                // fresh timeout window. Without this reset, a timeout left over from the previous
                // request would skip the wait.
                limiteTiempoAlcanzado = false;
                // Spins until signing services report active or the timer sets
                // limiteTiempoAlcanzado; invocarFormStateNormal and the timer start only on the
                // first pass through.
                while (!(Globals.serviciosActivosFirma) && !limiteTiempoAlcanzado)
                {
                     if(primeraVuelta == false)
                    {
                    FormLocal.invocarFormStateNormal();
                    Console.WriteLine("_____pasa while espera______");
                    _timer.Start();
                    primeraVuelta = true;
                    }                    
                }
                // The timer is stopped on either exit path. If the services were already active,
                // the loop body never ran, the timer was never started, and Stop does nothing.
                _timer.Stop();
                Console.WriteLine("________termina while espera________");
                Console.WriteLine("______________________");
                Console.WriteLine("_________Pasa_________");
                Console.WriteLine("_________Pasa_1________");

                // Write the response info
                string valorCadena = "0";                

                // The flag is re-read instead of tracking why the wait ended. After a 30-second
                // timeout it is still false and the body is "0"; once the services are active it
                // is "1".
                if (Globals.serviciosActivosFirma)
                {
                    valorCadena = "1";
                }                
                byte[] data = Encoding.UTF8.GetBytes(valorCadena);
                resp.ContentType = "text";
                resp.ContentEncoding = Encoding.UTF8;
                // The body is always exactly one UTF-8 byte, "0" or "1", so the length is known
                // before writing.
                resp.ContentLength64 = data.LongLength;

                // Write out to the response stream (asynchronously), then close it
                await resp.OutputStream.WriteAsync(data, 0, data.Length);
                resp.Close();
                
            }
        }
        /// <summary>
        /// Serves an HTML page with a view counter and calls invocarFormStateNormal on every
        /// request.
        /// </summary>
        public static async Task HandleIncomingConnections()
        {
            bool runServer = true;

            while (runServer)
            {

                // Will wait here until we hear from a connection
                HttpListenerContext ctx = await listener.GetContextAsync();

                // Peel out the requests and response objects
                HttpListenerRequest req = ctx.Request;
                HttpListenerResponse resp = ctx.Response;

                // Print out some info about the request
                Console.WriteLine("Request #: {0}", ++requestCount);
                Console.WriteLine(req.Url.ToString());
                Console.WriteLine(req.HttpMethod);
                Console.WriteLine(req.UserHostName);
                Console.WriteLine(req.UserAgent);
                Console.WriteLine();

                if (Globals.stateHttpServer == false)
                {
                    Console.WriteLine("________Termina serv________");
                    resp.Close();
                    break;
                }
                Console.WriteLine("______________________");
                Console.WriteLine("______________________");
                Console.WriteLine("_________Pasa_________");
                FormLocal.invocarFormStateNormal();
                Console.WriteLine("_________Pasa_1________");

                // Browsers request the favicon on their own, so it is excluded from pageViews to
                // keep the count to real page loads.
                if (req.Url.AbsolutePath != "/favicon.ico")
                    pageViews += 1;

                // Write the response info
                var disableSubmit = !runServer ? "disabled" : "";
                byte[] data = Encoding.UTF8.GetBytes(String.Format(pageData, pageViews, disableSubmit));
                resp.ContentType = "text/html";
                resp.ContentEncoding = Encoding.UTF8;
                resp.ContentLength64 = data.LongLength;

                // Write out to the response stream (asynchronously), then close it
                await resp.OutputStream.WriteAsync(data, 0, data.Length);
                resp.Close();
            }
        }
        /// <summary>
        /// Stops the timer so it does not fire again, then raises the flag that ends the wait loop
        /// for the current request.
        /// </summary>
        private static void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            _timer.Stop();
            
            Console.WriteLine("________Pasa limite de tiempoooooo________");
            limiteTiempoAlcanzado = true;
        }

        /// <summary>
        /// Returns without creating the timer or the listener when stateHttpServer is false.
        /// localForm must be a FormConfig or the cast throws. The method blocks its calling thread
        /// synchronously until the request loop returns.
        /// </summary>
        public static void run(object localForm)
        {

            if (Globals.stateHttpServer == false)
                return;

            // An interval of 30000 ms sets the 30-second cap on how long each request waits for
            // the signing services.
            _timer = new System.Timers.Timer(30000);
            _timer.Elapsed += _timer_Elapsed;

            FormLocal = (FormConfig)localForm;
            // Create a Http server and start listening for incoming connections
            listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine("Listening for connections on {0}", url);



            // Handle requests            
            HandleIncomingConnectionsDaltevik().GetAwaiter().GetResult();

            // Close the listener
            listener.Close();
        }
    }
    
}
