/*
 * Each public method builds a JSON body with different fields and hands it to enviar, which posts
 * it with Ajax.send using the caller's HTTP method and treats any nonzero "error" in the reply as
 * a failure.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using WelleTro;

namespace CylaVik
{
    /// <summary>
    /// Envío de correos por medio del servicio de firmado: restablecer el OTP, código OTP por email
    /// y aviso de cambio de pin.
    /// </summary>
    class ApiEmail
    {
        public static void send(string url, string user, string name, string email, string method)
        {
            enviar(url, new JObject { ["user"] = user, ["name"] = name, ["email"] = email }, method);
        }

        public static void sendEmailOtp(string url, string user, string name, string email, string method, string code, DateTime fecha)
        {
            // The date goes out as text in a fixed pattern, year first and with a 24-hour clock.
            enviar(url, new JObject { ["user"] = user, ["name"] = name, ["email"] = email, ["code"] = code, ["date"] = fecha.ToString("yyyy-MM-dd HH:mm:ss") }, method);
        }

        public static void sendEmailCambioPin(string url, string name, string email, string method)
        {
            enviar(url, new JObject { ["name"] = name, ["email"] = email }, method);
        }

        private static void enviar(string url, JObject data, string method)
        {
            String res = Ajax.send(url, data.ToString(), method);
            // The raw reply is traced before parsing, so it is logged even when it is not valid
            // JSON.
            Trace.WriteLine("response ajax email");
            Trace.WriteLine(res);
            try
            {
                JObject response_data = JObject.Parse(res);
                // A reply that is not JSON, or that has no "error" field, throws here and ends up
                // in the catch below.
                if ((int)response_data["error"] != 0)
                {
                    throw new Exception("No se pudo enviar el correo. (" + (string)response_data["message"] + ")");
                }
            }
            catch (Exception e)
            {
                // Callers always get a plain Exception carrying only the message; the original
                // exception type and stack trace are dropped.
                throw new Exception(e.Message);
            }
        }
    }
}
