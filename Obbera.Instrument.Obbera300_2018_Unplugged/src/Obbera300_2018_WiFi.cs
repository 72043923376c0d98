/*
 * Finds an instrument on the local network by receiving UDP replies, then talks to its HTTP
 * server. Connect clears the stored address and runs discovery. Discovery collects replies keyed
 * by serial number, lets the user choose when several devices answer, and stores the chosen
 * device's IP, port, serial number and name. Every later request builds its URL from that IP and
 * port, so requests reach a device only after Connect has picked one. GetRequest turns any failure
 * into a CONNECTION_ERROR_CANNOT_REACH_DEVICE error, which IsAlive relies on as its check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;

using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;

namespace Obbera.Instrument.Obbera300_2018_Unplugged
{
    public class Obbera300_2018_WiFi : Obbera300_2018_Unplugged
    {
        /// <summary>
        /// Discovery binds this local UDP port and receives device replies on it.
        /// </summary>
        private const int FIXED_BROADCAST_PORT = 53955;

        private IPAddress m_ip;
        private int m_iPort;
        private string m_strSerialNumber;
        private string m_strDeviceName;

        public override void Connect()
        {
            // Reset first so that a cancelled selection dialog leaves no usable address from an
            // earlier connection.
            m_ip = IPAddress.None;

            PerformDiscovery(FIXED_BROADCAST_PORT);
        }

        private void PerformDiscovery(int iBroadcastPort)
        {
            UdpClient udpServer = new UdpClient(iBroadcastPort);
            // With a 1000 ms receive timeout and four passes, discovery waits at most about four
            // seconds for replies.
            udpServer.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);

            Dictionary<string, DeviceDescription> dicDevices = new Dictionary<string,DeviceDescription>();

            // Each pass accepts one datagram, so at most four devices can be found, and a device
            // that replies twice uses up two passes.
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    // Blocks until reception (or timeout)
                    IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                    var receivedBytes = udpServer.Receive(ref remoteEP);
                    var responseData = Encoding.ASCII.GetString(receivedBytes);
                    OnLogMessage(Obbera.Base.Log.LogType.Description, 2320, String.Format("Received {0} from {1}, sending response", responseData, remoteEP.Address.ToString()));
                    Console.WriteLine(String.Format("Received {0} from {1}, sending response", responseData, remoteEP.Address.ToString()));
                    // Parsed as dynamic, so a missing member only surfaces as
                    // RuntimeBinderException when read below, and the first catch swallows it.
                    dynamic reply = JsonConvert.DeserializeObject(responseData);

                    // HttpServerIPv4 goes through ToString and IPAddress.Parse, so a malformed
                    // address raises FormatException and the reply is skipped.
                    var oDesc = new DeviceDescription()
                    {
                        Port = reply.HttpServerPort,
                        SerialNumber = reply.SerialNumber,
                        Name = reply.DeviceName,
                        IP = IPAddress.Parse(reply.HttpServerIPv4.ToString())
                    };

                    // Replies without a serial number are dropped, and for a repeated serial the
                    // first reply is kept.
                    if (oDesc.SerialNumber != null && !dicDevices.Keys.Contains(oDesc.SerialNumber))
                        dicDevices.Add(oDesc.SerialNumber, oDesc);
                }
                catch (Exception ex) when (ex is RuntimeBinderException || ex is JsonException || ex is FormatException)
                {
                    // Damit sind gemeint
                    //  - 'object' does not contain a definition for 'HttpServerPort'
                    //  - Cannot implicitly convert type 'object' to 'string'
                    //  - 'System.Net.IPAddress' does not contain a definition for 'ToString'
                    //  - a reply that is not JSON, or whose address or port cannot be parsed
                    // Wenn antwort gar nicht vorhanden ist wird weiter unten eine Exception geworfen.
                }
                catch (SocketException ex)
                {
                    Console.WriteLine(ex.Message);

                    // A timeout before any device has answered aborts discovery. A timeout after
                    // at least one reply, or any other socket error, just moves on to the next
                    // pass.
                    if (ex.SocketErrorCode == SocketError.TimedOut && dicDevices.Count == 0)
                    {
                        udpServer.Close();
                        ThrowError(DeviceError.DEVICE_NOT_FOUND);
                    }
                }
            }

            udpServer.Close();

            // Reached with no devices when every pass ended in a skipped reply or a non-timeout
            // socket error.
            if (dicDevices.Count == 0)
                ThrowError(DeviceError.DEVICE_NOT_FOUND);

            var strSerial = dicDevices.Keys.First();

            // With several devices the user picks one by serial number, and cancelling returns
            // with m_ip still IPAddress.None from Connect.
            if (dicDevices.Count > 1)
            {
                var oDialog = new SelectSerialNumberDialog(dicDevices.Keys.ToArray());

                if (oDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                // The index maps back through Keys because the dialog received the same unchanged
                // key sequence in the same order.
                strSerial = dicDevices.Keys.ElementAt(oDialog.SelectedSerialNumberIndex);
            }

            var oSelectedDevice = dicDevices[strSerial];

            m_iPort = oSelectedDevice.Port;
            m_strSerialNumber = oSelectedDevice.SerialNumber;
            m_strDeviceName = oSelectedDevice.Name;
            m_ip = oSelectedDevice.IP;
        }

        public override object GetOnlineJSON()
        {
            return JsonConvert.DeserializeObject(GetRequest("/data"));
        }

        private string GetRequest(string strPathWithSlash)
        {
            try
            {
                // The URL is the discovered IP and port plus the given path, so port 8080 with
                // path /data targets host:8080/data.
                WebRequest request = WebRequest.Create("http://" + m_ip + ":" + m_iPort + strPathWithSlash);

                request.Timeout = 1500; // ms

                // Both the response and the reader are disposed, and the whole body is read as
                // UTF-8.
                using (var response = request.GetResponse())
                using (var streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return streamReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // Any failure is reported as an unreachable device with the exception message.
                // This includes a timeout after 1500 ms and an HTTP error status.
                ThrowError(DeviceError.CONNECTION_ERROR_CANNOT_REACH_DEVICE, ex.Message);
                // Only reached if ThrowError returns, in which case the caller gets an empty
                // string.
                return String.Empty;
            }
        }

        public override void StartOnline()
        {
        }

        public string GetDeviceInformation()
        {
            return GetRequest("/deviceInfo");
        }

        public string PostSingleStart(string zivSingleStart)
        {
            // Unlike GetRequest, this POST to /o sets no timeout and lets request failures
            // propagate to the caller.
            WebRequest request = WebRequest.Create("http://" + m_ip + ":" + m_iPort + "/o");

            request.Method = "POST";

            // The body is sent as UTF-8 bytes, and ContentLength must equal their count before the
            // request stream is opened.
            byte[] byteArray = Encoding.UTF8.GetBytes(zivSingleStart);
            request.ContentLength = byteArray.Length;
            request.ContentType = "application/x-www-form-urlencoded";
            
            using (Stream dataStream = request.GetRequestStream())
                dataStream.Write(byteArray, 0, byteArray.Length);

            WebResponse response = request.GetResponse();
            using (var streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return streamReader.ReadToEnd();
        }

        public string GetSingleOnline()
        {
            return GetRequest("/o");
        }

        public override void Disconnect()
        {
            // Only the address is cleared; the port, serial number and name stay until the next
            // discovery.
            m_ip = IPAddress.None;
        }
        public override void IsAlive()
        {
            // The device-info request serves as the liveness check: an unreachable device goes
            // through GetRequest's error path, and the returned text is discarded.
            this.GetDeviceInformation();
            return;
        }
        /// <summary>
        /// Holds one parsed discovery reply and is used only as a dictionary value within
        /// PerformDiscovery.
        /// </summary>
        private struct DeviceDescription {
            public string SerialNumber;
            public int Port;
            public string Name;
            public IPAddress IP;
        }

    }
}
