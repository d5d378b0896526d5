using System.IO;
using System.Security.Cryptography.Pkcs;

namespace CylaVik
{
    /// <summary>
    /// Verificación de documentos firmados (CMS/CAdES con el documento adjunto).
    /// </summary>
    class Cades
    {
        /// <summary>
        /// Decodifica el archivo y verifica la firma de cada firmante. Lanza una excepción si el
        /// archivo no es CMS o si alguna firma no corresponde al contenido.
        /// </summary>
        public static SignedCms verificar(string ruta)
        {
            SignedCms signedCms = new SignedCms();
            signedCms.Decode(File.ReadAllBytes(ruta));
            signedCms.CheckSignature(true);
            return signedCms;
        }
    }
}
