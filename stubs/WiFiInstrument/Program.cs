// Stand-in for an obbera 300 on the network: announces itself once a second by UDP to port 53955
// on this machine and serves a saved JSON reading over HTTP on 127.0.0.1 (/data: the reading,
// /deviceInfo: its "device" part). Runs until killed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WiFiInstrument
{
    internal static class Program
    {
        private const int DISCOVERY_PORT = 53955;

        private static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: WiFiInstrument <serialNumber> <name> <port> <jsonFile>");
                return 2;
            }
            int port = int.Parse(args[2]);
            string file = args[3];
            byte[] hello = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(
                new { SerialNumber = args[0], DeviceName = args[1], HttpServerPort = port, HttpServerIPv4 = "127.0.0.1" }));

            var server = new TcpListener(IPAddress.Loopback, port);
            server.Start();
            new Thread(() =>
            {
                using (var udp = new UdpClient())
                    for (;;)
                    {
                        udp.Send(hello, hello.Length, new IPEndPoint(IPAddress.Loopback, DISCOVERY_PORT));
                        Thread.Sleep(1000);
                    }
            }) { IsBackground = true }.Start();
            Console.WriteLine("{0} ({1}) serving {2} on http://127.0.0.1:{3}/", args[1], args[0], file, port);

            for (;;)
            {
                TcpClient client = server.AcceptTcpClient();
                Task.Run(() => Serve(client, file));
            }
        }

        private static void Serve(TcpClient client, string file)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string line = reader.ReadLine() ?? "";
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                Console.WriteLine(line);

                string[] request = line.Split(' ');
                string path = request.Length > 1 ? request[1] : "", body = null;
                if (path == "/data") body = File.ReadAllText(file);
                else if (path == "/deviceInfo") body = JObject.Parse(File.ReadAllText(file))["device"].ToString();

                byte[] content = Encoding.UTF8.GetBytes(body ?? "not found");
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + (body == null ? "404 Not Found" : "200 OK")
                    + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(content, 0, content.Length);
            }
        }
    }
}
