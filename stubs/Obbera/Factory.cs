// Stand-in for the maker's Obbera.Instrument.Obbera330Factory library: it opens an obbera 320/330
// on USB or a COM port. Here that instrument is a JSON file named by the environment variable
// OBBERA_DEVICE, which holds the instrument's memory and gets its changes written back.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Obbera.Base;

namespace Obbera.Instrument.Obbera330Factory
{
    public enum Obbera330Connection
    {
        USB,
        COMPort
    }

    public enum Obbera320Connection
    {
        USB,
        COMPort
    }

    public static class FactoryObbera330
    {
        /// <summary>The obbera 330 or 300 plugged in; DEVICE_NOT_FOUND when there is none.</summary>
        public static Obbera330General.Obbera330General CreateInstance(ProgramType programType, Obbera330Connection connection, bool connect, int port)
        {
            return new FileDevice(type => type != DeviceType.Obbera320);
        }
    }

    public static class FactoryObbera320
    {
        /// <summary>The obbera 320 plugged in; DEVICE_NOT_FOUND when there is none.</summary>
        public static Obbera330General.Obbera330General CreateInstance(ProgramType programType, Obbera320Connection connection, bool connect, int port)
        {
            return new FileDevice(type => type == DeviceType.Obbera320);
        }
    }

    /// <summary>The stand-in instrument: its memory is the JSON file that OBBERA_DEVICE names.</summary>
    internal class FileDevice : Obbera330General.Obbera330General
    {
        private readonly string path = Environment.GetEnvironmentVariable("OBBERA_DEVICE");

        internal FileDevice(Func<DeviceType, bool> isOfFamily)
        {
            Connect();
            if (!isOfFamily(DeviceType))
                ThrowError(DeviceError.DEVICE_NOT_FOUND, DeviceType.ToString());
        }

        public override void Connect()
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                ThrowError(DeviceError.DEVICE_NOT_FOUND, path);
            Memory = JsonConvert.DeserializeObject<DeviceMemory>(File.ReadAllText(path));
        }

        public override void IsAlive()
        {
            if (!File.Exists(path))
                ThrowError(DeviceError.CONNECTION_ERROR_CANNOT_REACH_DEVICE, path);
        }

        internal override void Save()
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(Memory, new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                NullValueHandling = NullValueHandling.Ignore,
                Converters = { new StringEnumConverter() }
            }));
        }
    }
}
