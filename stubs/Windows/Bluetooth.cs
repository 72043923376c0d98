// Stand-in for Windows' Bluetooth LE API (Windows.Devices.Bluetooth, .Advertisement,
// .GenericAttributeProfile, Windows.Devices.Enumeration): a simulated radio with one instrument.
// The instrument advertises the measurement-data service under the local name in OBBERA_BLE_NAME
// while the file named by OBBERA_BLE_FILE exists; its GATT service holds the piece count (decimal
// text) in characteristic 0x3000 and the file's text, in pieces of 256 characters, in 0x3001 on.
// As on Windows, a cached read gives the value last read from that characteristic.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Bluetooth
{
    internal static class SimulatedInstrument
    {
        internal const ulong Address = 0x0080_25F3_0300;
        internal const int PieceLength = 256;
        internal static readonly Guid Service = Uuid(0x2000);
        internal static Guid Uuid(int shortId) => new Guid(shortId.ToString("x8") + "-0000-1000-8000-00805f9b34fb");
        internal static string Name => Environment.GetEnvironmentVariable("OBBERA_BLE_NAME") ?? "";
        internal static bool InRange
        {
            get { string f = Environment.GetEnvironmentVariable("OBBERA_BLE_FILE"); return !string.IsNullOrEmpty(f) && File.Exists(f); }
        }

        /// <summary>The count characteristic followed by one characteristic per piece of the file.</summary>
        internal static List<GattCharacteristic> Characteristics()
        {
            string text = File.ReadAllText(Environment.GetEnvironmentVariable("OBBERA_BLE_FILE"));
            int count = (text.Length + PieceLength - 1) / PieceLength;
            var list = new List<GattCharacteristic> { new GattCharacteristic(Uuid(0x3000), count.ToString()) };
            for (int i = 0; i < count; i++)
                list.Add(new GattCharacteristic(Uuid(0x3001 + i), text.Substring(i * PieceLength, Math.Min(PieceLength, text.Length - i * PieceLength))));
            return list;
        }
    }

    public enum BluetoothConnectionStatus { Disconnected, Connected }

    public enum BluetoothCacheMode { Cached, Uncached }

    public sealed class BluetoothLEDevice : IDisposable
    {
        private readonly ulong address;
        private BluetoothLEDevice(ulong address) { this.address = address; }

        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        public BluetoothConnectionStatus ConnectionStatus { get; private set; }

        public string DeviceId => "BluetoothLE#" + address.ToString("x12");

        /// <summary>Null when no instrument with that address is in range.</summary>
        public static IAsyncOperation<BluetoothLEDevice> FromBluetoothAddressAsync(ulong bluetoothAddress) =>
            new AsyncOperation<BluetoothLEDevice>(() =>
                bluetoothAddress == SimulatedInstrument.Address && SimulatedInstrument.InRange ? new BluetoothLEDevice(bluetoothAddress) : null);

        /// <summary>
        /// Access is always Allowed in this stub; Windows' RequestAccessAsync can also refuse, with
        /// DeniedByUser or DeniedBySystem, values this stub's DeviceAccessStatus lacks.
        /// </summary>
        public IAsyncOperation<DeviceAccessStatus> RequestAccessAsync() => new AsyncOperation<DeviceAccessStatus>(() => DeviceAccessStatus.Allowed);

        /// <summary>Connects on first use, as the real device does.</summary>
        public IAsyncOperation<GattDeviceServicesResult> GetGattServicesAsync() => new AsyncOperation<GattDeviceServicesResult>(() =>
        {
            if (!SimulatedInstrument.InRange) return new GattDeviceServicesResult(GattCommunicationStatus.Unreachable, new GattDeviceService[0]);
            SetStatus(BluetoothConnectionStatus.Connected);
            return new GattDeviceServicesResult(GattCommunicationStatus.Success, new[] { new GattDeviceService(SimulatedInstrument.Service) });
        });

        private void SetStatus(BluetoothConnectionStatus status)
        {
            if (ConnectionStatus == status) return;
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, null);
        }

        public void Dispose() => SetStatus(BluetoothConnectionStatus.Disconnected);
    }
}

namespace Windows.Devices.Bluetooth.Advertisement
{
    public enum BluetoothLEScanningMode { Passive, Active }

    public sealed class BluetoothLEAdvertisement
    {
        public string LocalName { get; set; } = "";
        public IList<Guid> ServiceUuids { get; } = new List<Guid>();
    }

    public sealed class BluetoothLEAdvertisementFilter
    {
        public BluetoothLEAdvertisement Advertisement { get; set; } = new BluetoothLEAdvertisement();
    }

    public sealed class BluetoothLEAdvertisementReceivedEventArgs
    {
        internal BluetoothLEAdvertisementReceivedEventArgs(ulong address, BluetoothLEAdvertisement advertisement)
        {
            BluetoothAddress = address;
            Advertisement = advertisement;
        }

        public ulong BluetoothAddress { get; }
        public BluetoothLEAdvertisement Advertisement { get; }
    }

    /// <summary>After Start, raises Received on a scan thread for every advertisement (one each
    /// 100 ms) that carries all the services of the filter, until Stop.</summary>
    public sealed class BluetoothLEAdvertisementWatcher
    {
        private Thread scan;
        private volatile bool scanning;

        /// <summary>
        /// The scanning mode is ignored in this stub: every advertisement carries both the local
        /// name and the service. On Windows, a passive scan sends no scan requests, so data the
        /// device puts only in its scan response does not arrive.
        /// </summary>
        public BluetoothLEScanningMode ScanningMode { get; set; }
        public BluetoothLEAdvertisementFilter AdvertisementFilter { get; set; } = new BluetoothLEAdvertisementFilter();

        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs> Received;

        public void Start()
        {
            scanning = true;
            scan = new Thread(() =>
            {
                while (scanning)
                {
                    if (SimulatedInstrument.InRange)
                    {
                        var adv = new BluetoothLEAdvertisement { LocalName = SimulatedInstrument.Name };
                        adv.ServiceUuids.Add(SimulatedInstrument.Service);
                        // Only the filter's service UUIDs are checked in this stub, and its
                        // LocalName is ignored. On Windows, a filter with a non-empty LocalName
                        // also drops advertisements with another name.
                        if (AdvertisementFilter.Advertisement.ServiceUuids.All(adv.ServiceUuids.Contains))
                            Received?.Invoke(this, new BluetoothLEAdvertisementReceivedEventArgs(SimulatedInstrument.Address, adv));
                    }
                    Thread.Sleep(100);
                }
            }) { IsBackground = true };
            scan.Start();
        }

        public void Stop()
        {
            // Stop here blocks until the scan thread ends, so a Received call already under way
            // finishes first. Windows' Stop returns at once and reports the end through a Stopped
            // event, which this stub lacks.
            scanning = false;
            scan?.Join();
        }
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus { Success, Unreachable }

    public sealed class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(GattCommunicationStatus status, IReadOnlyList<GattDeviceService> services) { Status = status; Services = services; }
        public GattCommunicationStatus Status { get; }
        public IReadOnlyList<GattDeviceService> Services { get; }
    }

    public sealed class GattDeviceService : IDisposable
    {
        internal GattDeviceService(Guid uuid) { Uuid = uuid; }
        public Guid Uuid { get; }

        public IAsyncOperation<GattCharacteristicsResult> GetCharacteristicsAsync() => new AsyncOperation<GattCharacteristicsResult>(() =>
            SimulatedInstrument.InRange
                ? new GattCharacteristicsResult(GattCommunicationStatus.Success, SimulatedInstrument.Characteristics())
                : new GattCharacteristicsResult(GattCommunicationStatus.Unreachable, new GattCharacteristic[0]));

        public void Dispose() { }
    }

    public sealed class GattCharacteristicsResult
    {
        internal GattCharacteristicsResult(GattCommunicationStatus status, IReadOnlyList<GattCharacteristic> characteristics) { Status = status; Characteristics = characteristics; }
        public GattCommunicationStatus Status { get; }
        public IReadOnlyList<GattCharacteristic> Characteristics { get; }
    }

    public sealed class GattCharacteristic
    {
        private readonly byte[] value;
        internal GattCharacteristic(Guid uuid, string value) { Uuid = uuid; this.value = Encoding.UTF8.GetBytes(value); }
        public Guid Uuid { get; }

        public IAsyncOperation<GattReadResult> ReadValueAsync() => ReadValueAsync(BluetoothCacheMode.Cached);

        /// <summary>The values last read, by characteristic: the system cache.</summary>
        private static readonly Dictionary<Guid, byte[]> cache = new Dictionary<Guid, byte[]>();

        /// <summary>An uncached read, or a cached one of a value never read, reads the instrument and fills the cache.</summary>
        public IAsyncOperation<GattReadResult> ReadValueAsync(BluetoothCacheMode cacheMode) => new AsyncOperation<GattReadResult>(() =>
        {
            lock (cache)
            {
                if (cacheMode == BluetoothCacheMode.Uncached || !cache.ContainsKey(Uuid)) cache[Uuid] = value;
                return new GattReadResult(GattCommunicationStatus.Success, new Storage.Streams.Buffer(cache[Uuid]));
            }
        });
    }

    public sealed class GattReadResult
    {
        internal GattReadResult(GattCommunicationStatus status, IBuffer value) { Status = status; Value = value; }
        public GattCommunicationStatus Status { get; }
        public IBuffer Value { get; }
    }
}

namespace Windows.Devices.Enumeration
{
    public enum DeviceAccessStatus { Unspecified, Allowed }
}
