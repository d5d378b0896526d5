using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using CylaVik.conf;

namespace WelleTro
{
    /// <summary>
    /// Cifra los datos que viajan al servicio de firmado (contraseñas, pines, token de la lista).
    /// AES-256-CBC con la llave "cryptKey" de los parámetros (base64). La salida es base64 del IV
    /// seguido del texto cifrado, para que viaje dentro de un JSON.
    /// </summary>
    class Crypt
    {
        public static string encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String((string)Globals._data_["cryptKey"]);
                aes.GenerateIV();
                using (ICryptoTransform cifrador = aes.CreateEncryptor())
                {
                    byte[] datos = Encoding.UTF8.GetBytes(plainText);
                    byte[] cifrado = cifrador.TransformFinalBlock(datos, 0, datos.Length);
                    return Convert.ToBase64String(aes.IV.Concat(cifrado).ToArray());
                }
            }
        }
    }
}
