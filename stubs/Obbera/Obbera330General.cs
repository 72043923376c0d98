// Stand-in for the maker's Obbera.Instrument.Obbera330General library: the instrument family
// base of the obbera 320/330/300 drivers, its fuel data and its live measurement values.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Obbera.Base;

namespace Obbera.Instrument.Obbera330General
{
    public struct FuelData
    {
        public string Name;
        public int FuelID;
        public float fO2Bezug;
        public float fCO2max;
    }

    /// <summary>One live value: names and units as shown and as ZIV names, the value text and its error.</summary>
    public class ActualMeasurementValue
    {
        /// <summary>Ends a value that was multiplied by a dilution factor.</summary>
        internal const string DilutionMarker = "*";

        public string Name { get; set; }
        public string NameZIV { get; set; }
        public string Unit { get; set; }
        public string UnitZIV { get; set; }
        public string ValueAsString { get; set; }
        public string Error { get; set; }

        public void RemoveDilutionMarker()
        {
            if (ValueAsString != null && ValueAsString.EndsWith(DilutionMarker))
                ValueAsString = ValueAsString.Substring(0, ValueAsString.Length - DilutionMarker.Length);
        }

        /// <summary>The value that reports the dilution factor itself.</summary>
        public static ActualMeasurementValue GenerateDilutionValue(float dilutionFactor)
        {
            return new ActualMeasurementValue
            {
                Name = "Dilution", NameZIV = "Dilution", Unit = "", UnitZIV = "UNIT_NONE",
                ValueAsString = dilutionFactor.ToString(CultureInfo.InvariantCulture), Error = "ERR_NONE"
            };
        }
    }

    /// <summary>The obbera 320/330 family; members that a driver does not override work on the instrument's memory.</summary>
    public class Obbera330General : Device
    {
        public virtual string Name => DeviceType.ToString();

        public virtual string OrderNumber => Memory.OrderNumber;

        public virtual int AdditionalOnlineDigits { get; set; }

        public virtual FuelData[] FuelList => Memory.Fuels.ToArray();

        /// <summary>Sets the instrument's clock to the PC's.</summary>
        public virtual void SynchronizeTime()
        {
            DateTime = DateTime.Now;
        }

        /// <summary>Throws when the instrument does not answer.</summary>
        public virtual void IsAlive()
        {
        }

        public virtual void StartOnline()
        {
        }

        public virtual void StopOnline()
        {
        }

        public virtual FuelData GetActualFuelData()
        {
            return Memory.ActualFuel;
        }

        public virtual string GetActualMeasurementType()
        {
            return Memory.ActualMeasurementType;
        }

        public virtual ActualMeasurementValue[] GetActualMeasurement()
        {
            return Memory.ActualMeasurement.ToArray();
        }

        /// <summary>"unit name" per live value, in the order of ReadOnlineValues.</summary>
        public virtual string[] ReadOnlineConfiguration()
        {
            return Memory.ActualMeasurement.Select(v => v.Unit + " " + v.Name).ToArray();
        }

        public virtual string[] ReadOnlineValues()
        {
            return Memory.ActualMeasurement.Select(v => v.ValueAsString).ToArray();
        }

        /// <summary>
        /// The text of a reading: value × 10^exponent × dilution factor, with precision decimals in
        /// format. A factor above 1 appends DilutionMarker. No number gives "-", a value beyond the
        /// float range "-++++-" (above) or "+-+-+-" (below): every result without a number ends in "-".
        /// </summary>
        public static string ConvertValueToString(float value, int precision, int exponent, float dilutionFactor, NumberFormatInfo format)
        {
            double result = value * Math.Pow(10, exponent) * (dilutionFactor > 1 ? dilutionFactor : 1);
            if (double.IsNaN(result))
                return "-";
            if (Math.Abs(result) > float.MaxValue)
                return result > 0 ? "-++++-" : "+-+-+-";
            string text = result.ToString("F" + Math.Max(0, precision), format);
            return dilutionFactor > 1 ? text + ActualMeasurementValue.DilutionMarker : text;
        }

        protected void OnLogMessage(Log.LogType type, int id, string message)
        {
            Trace.WriteLine(type + " " + id + ": " + message);
        }
    }
}
