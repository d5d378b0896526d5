/*
 * Sends one HTTP request with an optional JSON body and returns the response text. The single
 * static method sets process-wide connection settings, builds an HttpWebRequest, writes the body
 * only when data is non-empty, and reads the whole reply. An error reply that carries a body is
 * returned like a success. A failure with no response throws, and any other exception is printed
 * and yields null.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;

namespace WelleTro
{
    class Ajax
    {
        public static string send(string url, string data, string method, Int32 timeout = 30000, string token = "")
        {
            Console.WriteLine("Ajax url");
            Console.WriteLine("Ajax url = " + url);
            Console.WriteLine("Ajax send");

            Console.WriteLine("Ajax data = " + data);
            try {
                // These ServicePointManager settings are process-wide, so every later request in
                // the application inherits them. Assigning Tls12 replaces the allowed protocols
                // rather than adding to them.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.DefaultConnectionLimit = 9999;
                byte[] dataJson = Encoding.UTF8.GetBytes(data ?? "");
                HttpWebRequest clienteHttp = (HttpWebRequest)WebRequest.Create(url);

                clienteHttp.ContentType = "application/json";
                // ContentLength is set even when nothing is written. For null or empty data it is
                // 0, matching the empty array produced from the null-coalesced string.
                clienteHttp.ContentLength = dataJson.Length;
                clienteHttp.Method = method;
                clienteHttp.Timeout = timeout;

                if (token != "")
                {
                    clienteHttp.Headers.Add("token-gse", token);
                }

                if (data != null && data != "")
                {
                    var requestStream = clienteHttp.GetRequestStream();
                    requestStream.Write(dataJson, 0, dataJson.Length);
                    requestStream.Close();
                }

                var webResponse = (System.Net.HttpWebResponse)clienteHttp.GetResponse();
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                {
                    return sr.ReadToEnd();

                }

            } catch(WebException wEx)
            {
                System.Diagnostics.Trace.WriteLine("Error Ajax");
                System.Diagnostics.Trace.WriteLine(wEx.Message);

                if (wEx.Response != null)
                {
                    using (Stream stream = wEx.Response.GetResponseStream())
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        string rs = sr.ReadToEnd();
                        System.Diagnostics.Trace.WriteLine(rs);
                        return rs;
                    }
                }

                // This is thrown from inside a catch block, so the sibling catch(Exception) below
                // does not intercept it and it reaches the caller.
                throw new Exception("Error de conexión con el servidor.");
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;

        }
    }
}
