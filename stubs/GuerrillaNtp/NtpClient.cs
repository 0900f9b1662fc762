// Stand-in for the GuerrillaNtp client, which NuGet does not serve here: a small SNTP client
// over UDP that asks one server for the time and computes this clock's offset from its reply.
using System;
using System.Net.Sockets;

namespace GuerrillaNtp
{
    public sealed class NtpClient : IDisposable
    {
        private readonly UdpClient udp = new UdpClient();

        public NtpClient(string host, int port)
        {
            udp.Connect(host, port);
        }

        public TimeSpan Timeout
        {
            get { return TimeSpan.FromMilliseconds(udp.Client.ReceiveTimeout); }
            set { udp.Client.ReceiveTimeout = (int)value.TotalMilliseconds; }
        }

        public NtpPacket Query()
        {
            byte[] request = new byte[48];
            // Leap indicator 0, version 3, mode 3 (client).
            request[0] = 0x1B;
            DateTime sent = DateTime.UtcNow;
            udp.Send(request, request.Length);
            System.Net.IPEndPoint from = null;
            byte[] reply = udp.Receive(ref from);
            DateTime received = DateTime.UtcNow;
            if (reply.Length < 48)
            {
                throw new InvalidOperationException("short NTP reply");
            }
            return new NtpPacket(reply, sent, received);
        }

        public void Dispose()
        {
            udp.Close();
        }
    }

    public sealed class NtpPacket
    {
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly DateTime originate;
        private readonly DateTime receive;
        private readonly DateTime transmit;
        private readonly DateTime destination;

        internal NtpPacket(byte[] reply, DateTime sent, DateTime received)
        {
            originate = sent;
            receive = ReadTimestamp(reply, 32);
            transmit = ReadTimestamp(reply, 40);
            destination = received;
        }

        /// <summary>
        /// What to add to this machine's clock to get the server's time.
        /// </summary>
        public TimeSpan CorrectionOffset
        {
            get { return TimeSpan.FromTicks(((receive - originate) + (transmit - destination)).Ticks / 2); }
        }

        private static DateTime ReadTimestamp(byte[] data, int offset)
        {
            ulong seconds = ReadUInt32(data, offset);
            ulong fraction = ReadUInt32(data, offset + 4);
            return Epoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + (fraction * TimeSpan.TicksPerSecond >> 32)));
        }

        private static uint ReadUInt32(byte[] data, int offset)
        {
            return (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);
        }
    }
}
