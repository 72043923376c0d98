/*
 * Finds a measuring device over Bluetooth LE, opens it and reads one JSON document from it in
 * pieces. Connect scans for advertisements that carry the measurement service and a local name
 * with the configured prefix. It opens the first address found, then reads the piece count and
 * each piece characteristic and parses their joined text. All state is static, so the opened
 * device, the discovered advertisements, the parsed JSON and the name prefix are shared by every
 * instance, and the last constructor call sets the prefix for all of them. Connect must run before
 * GetOnlineJSON, and Disconnect releases the device but keeps the parsed JSON.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Storage.Streams;

using Newtonsoft.Json;
using System.Threading;

namespace Obbera.Instrument.Obbera300_2018_Unplugged
{
    public class Obbera300_2018_BLE : Obbera300_2018_Unplugged
    {
        /// <summary>
        /// These UUIDs are 16-bit values placed on the Bluetooth base UUID: the service is 0x2000
        /// and the piece count characteristic is 0x3000.
        /// </summary>
        private static readonly Guid MEASDATA_SERVICE_UUID = new Guid("00002000-0000-1000-8000-00805f9b34fb");
        private static readonly Guid MEASDATA_META_CHARACTERISTIC_UUID_COUNT = new Guid("00003000-0000-1000-8000-00805f9b34fb");

        /// <summary>
        /// These are the piece characteristics 0x3001 through 0x3019, 25 in all. Entry i holds
        /// piece i, so the array length caps how many pieces a reading may have, and the order here
        /// sets the order in which the pieces are joined.
        /// </summary>
        private static Guid[] MEASDATA_DATACHANNELS_CHARACTERISTIC_UUIDS =
            {
                new Guid("00003001-0000-1000-8000-00805f9b34fb"),
                new Guid("00003002-0000-1000-8000-00805f9b34fb"),
                new Guid("00003003-0000-1000-8000-00805f9b34fb"),
                new Guid("00003004-0000-1000-8000-00805f9b34fb"),
                new Guid("00003005-0000-1000-8000-00805f9b34fb"),
                new Guid("00003006-0000-1000-8000-00805f9b34fb"),
                new Guid("00003007-0000-1000-8000-00805f9b34fb"),
                new Guid("00003008-0000-1000-8000-00805f9b34fb"),
                new Guid("00003009-0000-1000-8000-00805f9b34fb"),
                new Guid("0000300A-0000-1000-8000-00805f9b34fb"),
                new Guid("0000300B-0000-1000-8000-00805f9b34fb"),
                new Guid("0000300C-0000-1000-8000-00805f9b34fb"),
                new Guid("0000300D-0000-1000-8000-00805f9b34fb"),
                new Guid("0000300E-0000-1000-8000-00805f9b34fb"),
                new Guid("0000300F-0000-1000-8000-00805f9b34fb"),
                new Guid("00003010-0000-1000-8000-00805f9b34fb"),
                new Guid("00003011-0000-1000-8000-00805f9b34fb"),
                new Guid("00003012-0000-1000-8000-00805f9b34fb"),
                new Guid("00003013-0000-1000-8000-00805f9b34fb"),
                new Guid("00003014-0000-1000-8000-00805f9b34fb"),
                new Guid("00003015-0000-1000-8000-00805f9b34fb"),
                new Guid("00003016-0000-1000-8000-00805f9b34fb"),
                new Guid("00003017-0000-1000-8000-00805f9b34fb"),
                new Guid("00003018-0000-1000-8000-00805f9b34fb"),
                new Guid("00003019-0000-1000-8000-00805f9b34fb")
            };

        /// <summary>
        /// Advertised local names must start with this text, and string.StartsWith makes the test
        /// case-sensitive.
        /// </summary>
        private const string DEFAULT_BLUETOOTH_NAME_PREFIX = "obbera";

        private const string EXC_PIECES_NONE_RECEIVED = "no pieces received";
        private const string EXC_PIECES_TOO_MANY = "too many values, too many pieces: ";

        private const string EXC_INCOMPLETE_RESULT = "incomplete result with empty characteristics";

        private const string EXC_NO_SERVICES = "Could not get services. Status: ";
        private const string EXC_PIECES_WRONG_STATUS = "Wrong status when getting number of pieces: ";

        /// <summary>
        /// The opened device is shared by all instances, and null means none is open. ConnectDevice
        /// sets it and Disconnect releases it.
        /// </summary>
        private static BluetoothLEDevice staticDevice = null;

        /// <summary>
        /// Advertisements are keyed by Bluetooth address, so only one entry is kept per device
        /// however often it advertises.
        /// </summary>
        private static Dictionary<UInt64, BluetoothLEAdvertisementReceivedEventArgs> staticDevicesDiscovered = new Dictionary<ulong, BluetoothLEAdvertisementReceivedEventArgs>();

        /// <summary>
        /// Holds the parsed result of the last read whose text was longer than one character, and
        /// stays null until such a read happens.
        /// </summary>
        private static dynamic staticJSON;

        private static string staticBluetoothNamePrefix;

        public Obbera300_2018_BLE()
        {
            staticBluetoothNamePrefix = DEFAULT_BLUETOOTH_NAME_PREFIX;
        }

        /// <summary>
        /// A null or empty prefix falls back to the default, because an empty prefix would let
        /// every name pass the StartsWith test.
        /// </summary>
        public Obbera300_2018_BLE(string strBluetoothNamePrefix)
        {
            staticBluetoothNamePrefix = strBluetoothNamePrefix;

            if (string.IsNullOrEmpty(staticBluetoothNamePrefix)) staticBluetoothNamePrefix = DEFAULT_BLUETOOTH_NAME_PREFIX;
        }

        public override void Connect()
        {
            // Each scan fills a new dictionary; Disconnect below clears it too.
            staticDevicesDiscovered = new Dictionary<ulong, BluetoothLEAdvertisementReceivedEventArgs>();

            // Any device from an earlier Connect is disposed here, so staticDevice is null when
            // the scan starts.
            Disconnect();

            // Active scanning also requests scan response data, so names sent only in scan
            // responses are seen.
            var watcher = new BluetoothLEAdvertisementWatcher
            {
                ScanningMode = BluetoothLEScanningMode.Active
            };

            // Only advertisements that list the measurement service reach the handler, and the
            // name test there narrows them further.
            watcher.AdvertisementFilter.Advertisement.ServiceUuids.Add(MEASDATA_SERVICE_UUID);

            watcher.Received += OnAdvertisementReceived;

            watcher.Start();

            // The scan ends at the first match or after about 70 × 50 ms = 3.5 s, whichever comes
            // first, while the handler fills the dictionary during the sleeps.
            const int MAX_ATTEMPS = 70;
            const int WAITING_PER_ATTEMPT = 50;
            for (int i = 0; staticDevicesDiscovered.Count < 1 && i < MAX_ATTEMPS; i++)
            {
                Thread.Sleep(WAITING_PER_ATTEMPT);
            }

            // Once the watcher stops, later advertisements no longer change the dictionary that is
            // read below.
            watcher.Stop();

            if (staticDevicesDiscovered.Count < 1) ThrowError(DeviceError.NOT_FOUND);

            // When several devices match, the one opened is whichever entry the dictionary
            // enumerates first.
            if (staticDevice == null)
            {
                // Waits until staticDevice is set, however long the device takes to connect.
                ConnectDevice(staticDevicesDiscovered.First().Key).Wait();

                // ConnectDevice leaves staticDevice null when the device could not be opened.
                if (staticDevice == null) ThrowError(DeviceError.NOT_FOUND);

                // The reading is taken once here, at connect time, and GetOnlineJSON returns it
                // afterwards. Exceptions from the read come out of Wait wrapped in an
                // AggregateException.
                RetrieveNeededCharacteristics().Wait();
            }
        }

        /// <summary>
        /// Runs for each advertisement that passed the service filter. Every one is logged, but
        /// only names with the prefix are stored.
        /// </summary>
        private static void OnAdvertisementReceived(BluetoothLEAdvertisementWatcher sender, BluetoothLEAdvertisementReceivedEventArgs args)
        {
            Console.WriteLine("Found " + args.Advertisement.LocalName + " => " + args.BluetoothAddress.ToString());

            if (args.Advertisement.LocalName.StartsWith(staticBluetoothNamePrefix))
            {
                // The Contains check keeps the first advertisement per address, since Add throws
                // on a repeated key.
                if (!staticDevicesDiscovered.Keys.Contains(args.BluetoothAddress))
                {
                    staticDevicesDiscovered.Add(args.BluetoothAddress, args);
                }
            }
        }

        /// <summary>
        /// Reads the piece count, then reads the pieces concurrently and parses their joined text
        /// into staticJSON. It needs staticDevice to be open, and any failing status throws before
        /// staticJSON is assigned, so the earlier value is kept.
        /// </summary>
        private static async Task RetrieveNeededCharacteristics()
        {
            GattDeviceServicesResult servicesResult = await staticDevice.GetGattServicesAsync();
            Console.WriteLine("GetGattServicesAsync: " + servicesResult.Status);

            string strJSONResult = "";

            if (servicesResult.Status == GattCommunicationStatus.Success)
            {
                try
                {
                    int pieceCount = 0;

                    // Single throws when the device reports the measurement service zero times or
                    // more than once, and that exception also passes through the finally below.
                    GattCharacteristicsResult characteristicsResults =
                        await servicesResult.Services.Single(s => s.Uuid == MEASDATA_SERVICE_UUID).GetCharacteristicsAsync();

                    if (characteristicsResults.Status == GattCommunicationStatus.Success)
                    {
                        foreach (var c in characteristicsResults.Characteristics)
                        {
                            // The count arrives as text, so the string "3" gives a pieceCount of
                            // 3.
                            if (c.Uuid == MEASDATA_META_CHARACTERISTIC_UUID_COUNT)
                            {
                                string data = await GetCharacteristicValue(c);

                                // A count that is not an integer stops the loop with pieceCount at 0,
                                // which leads to the "no pieces" exception below.
                                if (!Int32.TryParse(data, out pieceCount)) break;
                            }
                        }
                    }
                    else
                    {
                        throw new Exception(EXC_PIECES_WRONG_STATUS + characteristicsResults.Status);
                    }

                    if (pieceCount != 0)
                    {
                        // A count of 3 reads 0x3001, 0x3002 and 0x3003, while a count of 26
                        // exceeds the 25 known UUIDs and throws.
                        if (pieceCount <= MEASDATA_DATACHANNELS_CHARACTERISTIC_UUIDS.Length)
                        {
                            // Slot i is filled only when the device exposes characteristic i. The
                            // reads start together and are awaited as a group.
                            Task<GattReadResult>[] readTasks = new Task<GattReadResult>[pieceCount];

                            for (int i = 0; i < pieceCount; i++)
                            {
                                foreach (var c in characteristicsResults.Characteristics)
                                {
                                    if (c.Uuid == MEASDATA_DATACHANNELS_CHARACTERISTIC_UUIDS[i])
                                    {
                                        Console.WriteLine("+ Characteristic " + c.Uuid);

                                        readTasks[i] = c.ReadValueAsync(BluetoothCacheMode.Uncached).AsTask();

                                        break;
                                    }
                                }
                            }

                            // WhenAll waits for every read. A read that throws makes this await
                            // throw, while a read that returns a failure status is caught by the
                            // loop below.
                            await Task.WhenAll(readTasks);

                            // Pieces are appended in index order, not in completion order, so
                            // piece 1 always comes before piece 2 in the text.
                            foreach (var task in readTasks)
                            {
                                if (task.Result.Status == GattCommunicationStatus.Success)
                                {
                                    var reader = DataReader.FromBuffer(task.Result.Value);
                                    // The whole buffer is read as text with the reader's default
                                    // encoding, using the buffer length as the count.
                                    string strPiece = reader.ReadString(task.Result.Value.Length);

                                    strJSONResult += strPiece;
                                }
                                else
                                {
                                    throw new Exception(EXC_INCOMPLETE_RESULT);
                                }
                            }
                        }
                        else
                        {
                            throw new Exception(EXC_PIECES_TOO_MANY + pieceCount);
                        }
                    }
                    else
                    {
                        throw new Exception(EXC_PIECES_NONE_RECEIVED);
                    }
                }
                finally
                {
                    // The services are disposed whether or not every step above succeeded.
                    foreach (var s in servicesResult.Services)
                    {
                        s.Dispose();
                    }
                }
            }
            else
            {
                throw new Exception(EXC_NO_SERVICES + servicesResult.Status);
            }

            Console.WriteLine("+--------------------------------");
            Console.WriteLine("Full JSON:");

            // A result of zero or one character is not parsed, and staticJSON keeps whatever it
            // held before.
            if (strJSONResult.Length > 1)
            {
                // Without a target type, DeserializeObject returns Json.NET token objects, such as
                // a JObject for a JSON object, and the dynamic field holds that.
                staticJSON = JsonConvert.DeserializeObject(strJSONResult);
            }

            Console.WriteLine(JsonConvert.SerializeObject(staticJSON, Formatting.Indented));
        }

        /// <summary>
        /// Returns the characteristic value as text, or an empty string when the read status is not
        /// Success. For the count characteristic, the caller turns that empty string into a failed
        /// parse.
        /// </summary>
        private static async Task<string> GetCharacteristicValue(GattCharacteristic characteristic)
        {
            string result = string.Empty;

            Console.WriteLine("+ Characteristic " + characteristic.Uuid);

            // Like the piece reads, this read asks the device, not the system cache, so a new
            // reading is never counted with an old count.
            var readValue = await characteristic.ReadValueAsync(BluetoothCacheMode.Uncached);

            if (readValue.Status == GattCommunicationStatus.Success)
            {
                var reader = DataReader.FromBuffer(readValue.Value);
                result = reader.ReadString(readValue.Value.Length);

                Console.WriteLine("| Read was successful: " + result);
            }

            return result;
        }

        /// <summary>
        /// Completes once the device is opened. When it cannot be found or opened, staticDevice is
        /// left null.
        /// </summary>
        private static async Task ConnectDevice(UInt64 address)
        {
            try
            {
                // FromBluetoothAddressAsync can return null when no device answers. The handler
                // subscription on the next line then throws, and the catch leaves staticDevice
                // null.
                staticDevice = await BluetoothLEDevice.FromBluetoothAddressAsync(address);
                staticDevice.ConnectionStatusChanged += OnConnectionStatusChanged;

                // The access status is only logged, so staticDevice stays set whatever the status
                // is.
                var status = await staticDevice.RequestAccessAsync();
                Console.WriteLine("DeviceAccessStatus: " + status);
            }
            catch (Exception)
            {
                staticDevice?.Dispose();
                staticDevice = null;
            }
        }

        /// <summary>
        /// Only logs the change, and no state here is altered when the link drops.
        /// </summary>
        private static void OnConnectionStatusChanged(BluetoothLEDevice sender, object args)
        {
            if (sender.ConnectionStatus == BluetoothConnectionStatus.Connected)
            {
                Console.WriteLine("Device " + sender.DeviceId + " connected");
            }
            else
            {
                Console.WriteLine("Device " + sender.DeviceId + " disconnected");
            }
        }

        /// <summary>
        /// Returns the JSON stored by Connect and reads from the device again only while staticJSON
        /// is null, for example after a read whose text was too short to parse. With no open device
        /// that read throws.
        /// </summary>
        public override object GetOnlineJSON()
        {
            if (staticJSON == null)
            {
                RetrieveNeededCharacteristics().Wait();
            }

            return staticJSON;
        }

        public override void Disconnect()
        {
            // Clearing comes first, so a later scan starts from an empty list even when no device
            // was open.
            staticDevicesDiscovered.Clear();

            if (staticDevice != null)
            {
                // Unsubscribing before Dispose stops status events for the released device.
                staticDevice.ConnectionStatusChanged -= OnConnectionStatusChanged;

                staticDevice.Dispose();
                // staticJSON is not cleared, so GetOnlineJSON after Disconnect still returns the
                // last reading without touching the device.
                staticDevice = null;
            }

            GC.Collect();
        }
    }
}
