// Stand-in for the rda.SocketsForPCL package (Sockets.Plugin, Sockets.Plugin.Abstractions), which
// is not served here. Only the UDP receiver the data access uses is present, on System.Net.Sockets.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Sockets.Plugin.Abstractions;

namespace Sockets.Plugin.Abstractions
{
    public class UdpSocketMessageReceivedEventArgs : EventArgs
    {
        public UdpSocketMessageReceivedEventArgs(string remoteAddress, string remotePort, byte[] byteData)
        {
            RemoteAddress = remoteAddress;
            RemotePort = remotePort;
            ByteData = byteData;
        }

        public string RemoteAddress { get; private set; }
        public string RemotePort { get; private set; }
        public byte[] ByteData { get; private set; }
    }
}

namespace Sockets.Plugin
{
    /// <summary>
    /// Listens on a UDP port and sends datagrams from it; each datagram received raises
    /// MessageReceived.
    /// </summary>
    public class UdpSocketReceiver : IDisposable
    {
        private UdpClient _client;
        private CancellationTokenSource _cancel;

        public event EventHandler<UdpSocketMessageReceivedEventArgs> MessageReceived;

        public Task StartListeningAsync(int port = 0)
        {
            _client = new UdpClient(port);
            _cancel = new CancellationTokenSource();
            CancellationToken token = _cancel.Token;
            _ = Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    UdpReceiveResult result;
                    try
                    {
                        result = await _client.ReceiveAsync(token);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    MessageReceived?.Invoke(this, new UdpSocketMessageReceivedEventArgs(
                        result.RemoteEndPoint.Address.ToString(), result.RemoteEndPoint.Port.ToString(), result.Buffer));
                }
            });
            return Task.CompletedTask;
        }

        public Task StopListeningAsync()
        {
            _cancel?.Cancel();
            return Task.CompletedTask;
        }

        public async Task SendToAsync(byte[] data, string address, int port)
        {
            if (_client == null)
                _client = new UdpClient(0);
            await _client.SendAsync(data, data.Length, address, port);
        }

        public void Dispose()
        {
            _cancel?.Cancel();
            _client?.Dispose();
            _client = null;
        }
    }
}
