// Stand-in for the promo-settings server: serves the files of a folder on loopback HTTP by the
// path of each request, proxy-form request lines included, so the game's own link reaches it
// through WebRequest.DefaultWebProxy.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace PromoServer
{
    public sealed class PromoSettingsServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string _root;

        /// <summary>
        /// Serves root, by default the files shipped beside the stand-ins.
        /// </summary>
        public PromoSettingsServer(string root = null)
        {
            _root = Path.GetFullPath(root ?? Path.Combine(AppContext.BaseDirectory, "PromoServer", "files")) + Path.DirectorySeparatorChar;
            _listener.Start();
            Task.Run(Accept);
        }

        /// <summary>
        /// The address to give WebProxy.
        /// </summary>
        public Uri Address
        {
            get { return new Uri("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port); }
        }

        private async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var requestLine = await reader.ReadLineAsync() ?? "";
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
                {
                }
                var target = requestLine.Split(' ').Length > 1 ? requestLine.Split(' ')[1] : "/";
                var path = Uri.TryCreate(target, UriKind.Absolute, out var uri) ? uri.AbsolutePath : target.Split('?')[0];
                var file = Path.GetFullPath(Path.Combine(_root, Uri.UnescapeDataString(path).TrimStart('/')));
                var found = file.StartsWith(_root, StringComparison.Ordinal) && File.Exists(file);
                var body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
                var head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
                await stream.WriteAsync(body);
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
