/*
 * Runs the WiFi reader against WiFiInstrument.exe, started under mono with a serial, a name, a TCP
 * port and the example reading. It checks that Connect finds the instrument and reads its serial
 * and values, and that Connect throws DEVICE_NOT_FOUND when nothing answers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Obbera.Instrument;
using Obbera.Instrument.Obbera300_2018_Unplugged;
using Xunit;

namespace VelleRex.Tests.Obbera300_2018
{
    /// <summary>Discovery binds UDP port 53955, so these tests share one class and run one after the other.</summary>
    public class WiFiTests
    {
        [Fact]
        public void Connect_OneInstrumentAnswering_ReadsItsValues()
        {
            // Port 0 makes the system choose a free port. The listener is stopped at once so the
            // instrument process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WiFiInstrument.exe");
            var instrument = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" 61234567 t300 {port} \"{JsonFileTests.Example}\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Blocks until the instrument writes its first output line, so Connect does not
                // start before the process is running.
                instrument.StandardOutput.ReadLine();
                Thread.Sleep(300); // bind after an announcement, so the next one comes within the first second
                var reader = new Obbera300_2018_WiFi();
                reader.Connect();

                Assert.Equal("61234567", reader.SerialNumber);
                Assert.Contains(reader.GetActualMeasurement(), v => v.NameZIV == "NOX" && v.ValueAsString == "48");
                reader.Disconnect();
            }
            finally
            {
                // Runs even when an assertion fails, so the process and its port do not outlive
                // the test.
                instrument.Kill();
                instrument.WaitForExit();
            }
        }

        [Fact]
        public void Connect_NoInstrument_ThrowsDeviceNotFound()
        {
            // No instrument process runs here, so discovery finds nothing.
            var ex = Assert.Throws<DeviceException>(() => new Obbera300_2018_WiFi().Connect());

            Assert.Equal(DeviceError.DEVICE_NOT_FOUND, ex.DeviceError);
        }
    }
}
