/*
 * Checks the Bluetooth LE reader against the saved JSON reading. The OBBERA_BLE_FILE variable
 * names the file the reader receives, and results are compared with what the JSON file reader
 * gives for the same data. The constructor sets the device name before every test, and Dispose
 * clears both variables and deletes the temp file, so no test sees another's setup.
 */
using System;
using System.IO;
using System.Linq;
using Obbera.Instrument.Obbera300_2018_Unplugged;
using Xunit;

namespace VelleRex.Tests.Obbera300_2018
{
    /// <summary>
    /// The Bluetooth LE stand-in takes its instrument from process environment variables and the
    /// reader keeps its connection and reading in static fields, so these tests share one class.
    /// </summary>
    public class BleTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own temp file.
        /// </summary>
        private readonly string path = Path.GetTempFileName();

        public BleTests() => Environment.SetEnvironmentVariable("OBBERA_BLE_NAME", "obbera 300 BLE");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("OBBERA_BLE_NAME", null);
            Environment.SetEnvironmentVariable("OBBERA_BLE_FILE", null);
            File.Delete(path);
        }

        private static string Values(Obbera300_2018_Unplugged reader) =>
            string.Join(";", reader.GetActualMeasurement().Select(v => v.NameZIV + "=" + v.ValueAsString));

        [Fact]
        public void Connect_JoinsReadingPieces()
        {
            // The example must be longer than two 256-character pieces, so the comparison below
            // really needs pieces to be joined.
            Assert.True(File.ReadAllText(JsonFileTests.Example).Length > 2 * 256);
            Environment.SetEnvironmentVariable("OBBERA_BLE_FILE", JsonFileTests.Example);
            var reader = new Obbera300_2018_BLE();
            reader.Connect();

            Assert.Equal(Values(new Obbera300_2018_JsonFile(JsonFileTests.Example)), Values(reader));
            reader.Disconnect();
        }

        [Fact]
        public void Connect_AfterNewReading_ReadsNewValues()
        {
            string reading = File.ReadAllText(JsonFileTests.Example);
            File.WriteAllText(path, reading);
            Environment.SetEnvironmentVariable("OBBERA_BLE_FILE", path);
            // The first connect loads the original reading. The second reader must show 52 after
            // the file changes, so the assertion fails if a reading kept from the first connect
            // were used again.
            new Obbera300_2018_BLE().Connect();

            // Only the NOX value is quoted as "48" in the example, as the saved-reading test
            // shows, so only NOX changes.
            File.WriteAllText(path, reading.Replace("\"48\"", "\"52\""));
            var reader = new Obbera300_2018_BLE();
            reader.Connect();

            Assert.Contains("NOX=52", Values(reader));
            reader.Disconnect();
        }

        /// <summary>
        /// A length of 26*256+10 splits into 26 full pieces plus a 10-character rest, 27 in all,
        /// which the reader rejects as too many. An empty file gives no pieces.
        /// </summary>
        [Theory]
        [InlineData(26 * 256 + 10, "too many values, too many pieces: 27")]
        [InlineData(0, "no pieces received")]
        public void Connect_WithBadPieceCount_Throws(int length, string message)
        {
            File.WriteAllText(path, new string(' ', length));
            Environment.SetEnvironmentVariable("OBBERA_BLE_FILE", path);

            // Connect wraps the failure in an AggregateException, so the message is read from its
            // inner exception.
            var ex = Assert.Throws<AggregateException>(() => new Obbera300_2018_BLE().Connect());

            Assert.Equal(message, ex.InnerException.Message);
        }
    }
}
