// Stand-in for the maker's Obbera.Instrument library: the general instrument (Device) with its
// locations, protocols, error states and the value types that come with them. A Device keeps its
// memory in a DeviceMemory object; the file-backed instrument of the factories writes it back.
using System;
using System.Collections.Generic;
using InstrumentObbera330General;
using Newtonsoft.Json;
using Obbera.Instrument.Obbera330General;

#pragma warning disable 0649 // fields filled from the instrument's file

namespace Obbera.Instrument
{
    public enum DeviceType
    {
        Obbera300,
        Obbera320,
        /// <summary>The obbera 330 of 2004.</summary>
        Obbera330,
        /// <summary>The obbera 330 of 2010.</summary>
        Obbera331,
        /// <summary>The obbera 300 (2018) read unplugged: the same family as Obbera300.</summary>
        eObbera300_2019_Unplugged = Obbera300
    }

    public enum DeviceError
    {
        DEVICE_NOT_FOUND,
        NOT_FOUND,
        CONNECTION_ERROR_CANNOT_REACH_DEVICE,
        MemoryFull
    }

    public class DeviceException : Exception
    {
        public DeviceException(DeviceError deviceError, string text = null)
            : base(text == null ? deviceError.ToString() : deviceError + ": " + text)
        {
            DeviceError = deviceError;
        }

        public DeviceError DeviceError { get; }
    }

    public class ErrorState
    {
        public int Number;
        public string Text;
    }

    /// <summary>A location (customer folder and fireplace) as the instrument stores it.</summary>
    public class LocationDescr
    {
        public string strFolder, strLocation, strName, strRoad, strZIP, strCity, Fuel, strLocationName,
            strCustomerOrCompanyName, strEmailAddress, strCountry, strPhoneNumber;
        public ushort usFuelId;
        public int CanID;
        public bool LocationIsNew, FolderIsNew;

        /// <summary>The name under which the instrument lists the location, e.g. "MUELLER/1".</summary>
        [JsonIgnore]
        public string strDeleteName => string.IsNullOrEmpty(strFolder) ? strLocation : strFolder + "/" + strLocation;
    }

    /// <summary>A measured value: value with error code, decimal exponent and unit name.</summary>
    public struct ZivMeasValue
    {
        public TVALUE Value;
        public byte byExp;
        public string Unit;
    }

    public struct ZivCoSensorCalData
    {
        /// <summary>Date of the CO sensor's calibration; DateTime.MinValue when the instrument has none.</summary>
        public DateTime Date;
    }

    /// <summary>A stored protocol; its text is read with Device.ReadProtocol.</summary>
    public class Protocol
    {
        public LocationDescr Location;
        public int Type;
        public string MeasurementTypeId;
        public DateTime StartTime, EndTime;
        public int SystemType;
        public ZivMeasValue PressureBarometric, Altitude, PressureAbsolute;
        [JsonProperty]
        internal string Xml;
    }

    public class Protocols : List<Protocol>
    {
        internal Protocols(IEnumerable<Protocol> protocols) : base(protocols)
        {
        }
    }

    /// <summary>What an instrument holds; also the shape of the stand-in instrument's file.</summary>
    internal class DeviceMemory
    {
        public DeviceType DeviceType;
        public string OrderNumber, SerialNumber, FirmwareVersion;
        /// <summary>How far the instrument's clock is ahead of the PC's.</summary>
        public double ClockOffsetSeconds;
        public DateTime LastServiceDate, CoSensorCalibrationDate;
        public int MaxAllowedLocations = int.MaxValue;
        public List<FuelData> Fuels = new List<FuelData>();
        public List<ErrorState> ErrorStates = new List<ErrorState>();
        public List<LocationDescr> Locations = new List<LocationDescr>();
        public List<Protocol> Protocols = new List<Protocol>();
        public FuelData ActualFuel;
        public string ActualMeasurementType = "MEAS_UNKNOWN";
        public List<ActualMeasurementValue> ActualMeasurement = new List<ActualMeasurementValue>();
    }

    /// <summary>The general instrument. Its members work on the instrument's memory.</summary>
    public class Device : IDisposable
    {
        internal DeviceMemory Memory = new DeviceMemory();

        protected Device()
        {
        }

        /// <summary>Called after the memory changed; the file-backed instrument writes it back.</summary>
        internal virtual void Save()
        {
        }

        protected void ThrowError(DeviceError error, string text = null)
        {
            throw new DeviceException(error, text);
        }

        public virtual void Connect()
        {
        }

        public virtual void Disconnect()
        {
        }

        public virtual void Dispose()
        {
        }

        public virtual DeviceType DeviceType => Memory.DeviceType;

        public virtual string SerialNumber => Memory.SerialNumber;

        public virtual string FirmwareVersion => Memory.FirmwareVersion;

        /// <summary>The instrument's clock, which runs with the PC's clock at its own offset.</summary>
        public virtual DateTime DateTime
        {
            get { return DateTime.Now.AddSeconds(Memory.ClockOffsetSeconds); }
            set { Memory.ClockOffsetSeconds = (value - DateTime.Now).TotalSeconds; Save(); }
        }

        /// <summary>Throws NOT_FOUND when the instrument's memory holds no service date.</summary>
        public virtual DateTime LastServiceDate
        {
            get
            {
                if (Memory.LastServiceDate == DateTime.MinValue)
                    ThrowError(DeviceError.NOT_FOUND, "LastServiceDate");
                return Memory.LastServiceDate;
            }
        }

        public virtual ZivCoSensorCalData ZivCoSensorCalData => new ZivCoSensorCalData { Date = Memory.CoSensorCalibrationDate };

        public virtual int MaxAllowedLocations => Memory.MaxAllowedLocations;

        public virtual bool IsFuelAvailable(ushort fuelId)
        {
            return Memory.Fuels.Exists(f => f.FuelID == fuelId);
        }

        public virtual ErrorState[] GetErrorState()
        {
            return Memory.ErrorStates.ToArray();
        }

        public virtual LocationDescr[] GetAllLocations()
        {
            return Memory.Locations.ToArray();
        }

        private int IndexOf(LocationDescr location)
        {
            return Memory.Locations.FindIndex(l => l.strFolder == location.strFolder && l.strLocation == location.strLocation);
        }

        /// <summary>
        /// Stores the locations: one with the folder and location of a stored one replaces it, a new
        /// one is added. When the memory is full the rest is left out.
        /// </summary>
        public virtual void LoadLocations(LocationDescr[] locations)
        {
            foreach (LocationDescr location in locations)
            {
                int index = IndexOf(location);
                if (index >= 0)
                    Memory.Locations[index] = location;
                else if (Memory.Locations.Count < MaxAllowedLocations)
                    Memory.Locations.Add(location);
            }
            Save();
        }

        public virtual void ChangeLocation(LocationDescr location)
        {
            int index = IndexOf(location);
            if (index < 0)
                ThrowError(DeviceError.NOT_FOUND, location.strDeleteName);
            Memory.Locations[index] = location;
            Save();
        }

        /// <summary>A snapshot: deleting protocols does not change a list already handed out.</summary>
        public virtual Protocols Protocols => new Protocols(Memory.Protocols);

        /// <summary>The protocol's XML text.</summary>
        public virtual string ReadProtocol(Protocol protocol)
        {
            if (!Memory.Protocols.Contains(protocol))
                ThrowError(DeviceError.NOT_FOUND, protocol.Location?.strDeleteName);
            return protocol.Xml;
        }

        public virtual void DeleteProtocol(Protocol protocol)
        {
            if (!Memory.Protocols.Remove(protocol))
                ThrowError(DeviceError.NOT_FOUND, protocol.Location?.strDeleteName);
            Save();
        }
    }
}
