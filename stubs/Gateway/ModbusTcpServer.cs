// Part of the gateway stand-in (see Program.cs): the Modbus TCP side. No controller stands behind
// it, so every request is answered with the exception "gateway target device failed to respond".
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Gateway
{
    /// <summary>
    /// Accepts Modbus TCP clients, reports each request and answer as frames and the number of
    /// connected clients on every change.
    /// </summary>
    public class ModbusTcpServer
    {
        /// <summary>
        /// Modbus exception code: gateway target device failed to respond.
        /// </summary>
        private const byte GatewayTargetDeviceFailedToRespond = 0x0B;

        private readonly GatewayService _service;
        private readonly TcpListener _listener;
        private int _numberConnectedClients;

        public ModbusTcpServer(GatewayService service, int port)
        {
            _service = service;
            _listener = new TcpListener(IPAddress.Any, port);
        }

        /// <summary>
        /// The exception response to a request PDU of the given function code.
        /// </summary>
        public static byte[] ExceptionResponse(byte functionCode)
        {
            return new[] { (byte)(functionCode | 0x80), GatewayTargetDeviceFailedToRespond };
        }

        public void Start()
        {
            _listener.Start();
            Thread accept = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = _listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException ex)
                {
                    Console.WriteLine("Modbus TCP: {0}", ex.Message);
                }
            });
            accept.IsBackground = true;
            accept.Start();
        }

        private void Serve(TcpClient client)
        {
            _service.NumberConnectedClientsChanged(Interlocked.Increment(ref _numberConnectedClients));
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] header = new byte[7];
                    while (Read(stream, header))
                    {
                        // MBAP header: transaction id, protocol id, length (unit id and PDU), unit id.
                        byte[] pdu = new byte[Math.Max(((header[4] << 8) | header[5]) - 1, 0)];
                        if (pdu.Length == 0 || !Read(stream, pdu))
                        {
                            break;
                        }

                        byte[] request = header.Concat(pdu).ToArray();
                        _service.SendToFacadeClients(c => c.FrameSent(BitConverter.ToString(request)));
                        byte[] answer = header.Take(4).Concat(new byte[] { 0, 3, header[6] }).Concat(ExceptionResponse(pdu[0])).ToArray();
                        stream.Write(answer, 0, answer.Length);
                        _service.SendToFacadeClients(c => c.FrameReceived(BitConverter.ToString(answer)));
                    }
                }
            }
            catch (IOException)
            {
                // The client went away.
            }
            finally
            {
                _service.NumberConnectedClientsChanged(Interlocked.Decrement(ref _numberConnectedClients));
            }
        }

        private static bool Read(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int count = stream.Read(buffer, read, buffer.Length - read);
                if (count == 0)
                {
                    return false;
                }

                read += count;
            }

            return true;
        }
    }
}
