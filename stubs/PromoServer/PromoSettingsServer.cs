// Stand-in for the promo-settings server: serves the files of a folder on loopback HTTP by the
// path of each request, proxy-form request lines included, so the game's own link reaches it
// through WebRequest.DefaultWebProxy. An https link comes as a CONNECT and is served over TLS,
// with a self-signed certificate made for the host it names; Validate trusts only those.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace PromoServer
{
    public sealed class PromoSettingsServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string _root;
        private readonly ConcurrentDictionary<string, X509Certificate2> _certificates = new ConcurrentDictionary<string, X509Certificate2>();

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

        /// <summary>
        /// For ServicePointManager: a certificate passes as usual, or when it is one of this
        /// server's own and only its issuer is unknown.
        /// </summary>
        public bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None || errors == SslPolicyErrors.RemoteCertificateChainErrors && _certificates.Values.Any(c => c.GetCertHashString() == certificate.GetCertHashString());
        }

        private X509Certificate2 Certificate(string host)
        {
            return _certificates.GetOrAdd(host, name =>
            {
                using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
                {
                    var request = new CertificateRequest("CN=" + name, key, HashAlgorithmName.SHA256);
                    var names = new SubjectAlternativeNameBuilder();
                    names.AddDnsName(name);
                    request.CertificateExtensions.Add(names.Build());
                    return request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
                }
            });
        }

        /// <summary>
        /// The request's target; its head is read to the blank line.
        /// </summary>
        private static async Task<string> ReadTarget(Stream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            var requestLine = await reader.ReadLineAsync() ?? "";
            while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
            {
            }
            return requestLine.Split(' ').Length > 1 ? requestLine.Split(' ')[1] : "/";
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            using (var connection = client.GetStream())
            {
                Stream stream = connection;
                var target = await ReadTarget(stream);
                // A host:port target comes only with CONNECT, for a tunnel that carries TLS.
                if (!target.StartsWith("/") && !target.Contains("://"))
                {
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                    var tls = new SslStream(connection);
                    await tls.AuthenticateAsServerAsync(Certificate(target.Split(':')[0]));
                    stream = tls;
                    target = await ReadTarget(stream);
                }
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
