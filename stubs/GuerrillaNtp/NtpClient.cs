// Stand-in for the GuerrillaNtp package, which NuGet does not serve here: a small working SNTP
// client with only the members FormConfig.init calls. One request over UDP; the offset is
// computed from the four timestamps of the reply. Offline it throws and init uses zero.
using System;
using System.Net;
using System.Net.Sockets;

namespace GuerrillaNtp
{
    public class NtpClient : IDisposable
    {
        private static readonly DateTime epoca = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly UdpClient udp;
        private readonly IPEndPoint servidor;

        public NtpClient(IPAddress address, int port)
        {
            servidor = new IPEndPoint(address, port);
            udp = new UdpClient(address.AddressFamily);
            udp.Client.ReceiveTimeout = 3000;
        }

        /// <summary>
        /// Offset to add to the local UTC clock: ((t2 - t1) + (t3 - t4)) / 2.
        /// </summary>
        public TimeSpan GetCorrectionOffset()
        {
            byte[] solicitud = new byte[48];
            solicitud[0] = 0x1B; // version 3, client mode
            DateTime t1 = DateTime.UtcNow;
            udp.Send(solicitud, solicitud.Length, servidor);
            IPEndPoint remoto = null;
            byte[] respuesta = udp.Receive(ref remoto);
            DateTime t4 = DateTime.UtcNow;
            if (respuesta.Length < 48)
                throw new Exception("Invalid NTP reply.");
            DateTime t2 = leerMarca(respuesta, 32);
            DateTime t3 = leerMarca(respuesta, 40);
            return TimeSpan.FromTicks(((t2 - t1) + (t3 - t4)).Ticks / 2);
        }

        private static DateTime leerMarca(byte[] datos, int inicio)
        {
            ulong segundos = 0, fraccion = 0;
            for (int i = 0; i < 4; i++)
            {
                segundos = (segundos << 8) | datos[inicio + i];
                fraccion = (fraccion << 8) | datos[inicio + 4 + i];
            }
            return epoca.AddTicks((long)(segundos * TimeSpan.TicksPerSecond + ((fraccion * TimeSpan.TicksPerSecond) >> 32)));
        }

        public void Dispose()
        {
            udp.Close();
        }
    }
}
