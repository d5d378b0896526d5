using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using CylaVik.conf;

namespace CylaVik
{
    /// <summary>
    /// Busca en los parámetros del servicio (Globals._data_) una versión distinta a la instalada.
    /// </summary>
    class Update
    {
        /// <summary>
        /// Descarga el archivo anunciado ("updateFile") en Globals.pathDirTemp y lo inicia cuando
        /// la versión anunciada ("version") difiere de Globals.version; devuelve 1 para que el
        /// programa termine. Devuelve 0 si no hay actualización o si algo falla.
        /// </summary>
        public static int buscarActualizaciones()
        {
            try
            {
                string version = (string)Globals._data_["version"];
                if (version == Globals.version)
                {
                    return 0;
                }
                string url = (string)Globals._data_["updateFile"];
                string ruta = Path.Combine(Globals.pathDirTemp, Path.GetFileName(new Uri(url).LocalPath));
                using (WebClient cliente = new WebClient())
                {
                    cliente.DownloadFile(url, ruta);
                }
                Process.Start(ruta);
                return 1;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error(Update.buscarActualizaciones): " + e.Message);
                return 0;
            }
        }
    }
}
