/*
 * Reads an unplugged analyser's state from a JSON document that the subclass supplies through
 * GetOnlineJSON, and maps it onto the Obbera330General members. Each reading method calls
 * GetOnlineJSON again rather than reusing an earlier document. Serial number, device name,
 * firmware version and measurement type are cached in fields that SetDeviceData fills together on
 * first access. Channel readings are taken from each channel's first value: its description text
 * is parsed with invariant culture after commas become dots, then formatted by
 * ConvertValueToString with that value's precision, negated exponent and dilution factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbera.Instrument;
using Obbera.Instrument.Obbera330General;

namespace Obbera.Instrument.Obbera300_2018_Unplugged
{
    public abstract partial class Obbera300_2018_Unplugged : Obbera330General.Obbera330General
    {
        /// <summary>
        /// These four cache fields are filled together by SetDeviceData; a null or empty field
        /// makes its getter reload the JSON.
        /// </summary>
        private string m_strSerialNumber;
        private string m_strDeviceName;
        private string m_strFirmwareVersion;
        private string m_strCurrentMeasType;

        protected Obbera300_2018_Unplugged() : base()
        {
        }

        /// <summary>
        /// The document is read for channels, additionalMeasurementInformation, device, type and
        /// properties, so a subclass must provide whichever of these the calling method reads.
        /// </summary>
        public abstract dynamic GetOnlineJSON();

        /// <summary>
        /// Returns one value per channel, then one dilution entry if any channel reports a factor
        /// above 1, then any oil-deposit entries.
        /// </summary>
        public override ActualMeasurementValue[] GetActualMeasurement()
        {
            List<ActualMeasurementValue> values = new List<ActualMeasurementValue>();
            // Tracks the largest dilution factor over all channels, starting at 1, so factors of 1
            // or below add no entry; factors 1, 4 and 2.5 give 4 and one dilution value.
            float dilutionfactor = 1;

            var json_value = GetOnlineJSON();

            foreach (dynamic channel in json_value.channels)
            {
                ActualMeasurementValue item = new ActualMeasurementValue();

                item.Name = channel.type.name;
                item.NameZIV = AdaptIdentXmlIdToZIVName((string)channel.type.xmlid);
                item.Unit = channel.unit.name;
                item.UnitZIV = AdaptUnitXmlIdToZIVName((string)channel.unit.xmlid);

                // Only the first element of values is used; the comma swap lets "12,5" parse as
                // 12.5 under invariant culture.
                string rawDataString = channel.values[0].description;
                rawDataString = rawDataString.Replace(',', '.');

                // This channel's own factor goes to the conversion; if several dilutionFactor
                // entries exist, the last one wins here while the running maximum keeps the
                // largest.
                float flDillution = 1;
                foreach (var addition in channel.values[0].additionalData)
                {
                    if (addition.name == "dilutionFactor")
                    {
                        flDillution = addition.value;
                        dilutionfactor = Math.Max(flDillution, dilutionfactor);
                    }
                }
                // "-" remains when parsing fails and marks the channel invalid at the EndsWith
                // check below.
                string valueString = "-";
                // A leading sign is accepted, so negative readings (draught) parse as well.
                if (float.TryParse(rawDataString, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out float floatRawData))
                {
                    // The value field is used as the precision and the exponent is negated before
                    // the call, so an exponent of 2 is passed as -2.
                    int precision = channel.values[0].value;
                    int exponent = channel.values[0].exponent;

                    valueString = ConvertValueToString(floatRawData, precision, -exponent, flDillution, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }

                // Any result ending in "-", whether unparsed or produced by ConvertValueToString,
                // is reported as "0" with ERR_NOT_VALID, so callers still receive a numeric
                // string.
                if (valueString.EndsWith("-"))
                {
                    item.ValueAsString = "0";
                    item.Error = "ERR_NOT_VALID";
                }
                else
                {
                    item.ValueAsString = valueString;
                    item.Error = "ERR_NONE";
                    // RemoveDilutionMarker is only applied to valid readings.
                    item.RemoveDilutionMarker();
                }
                values.Add(item);
            }

            if (dilutionfactor > 1)
            {
                values.Add(ActualMeasurementValue.GenerateDilutionValue(dilutionfactor));
            }

            // Both ids map to the same OilDeriv entry with the answer inverted, so "Yes" gives "0"
            // and "No" gives "1"; any other answer adds nothing.
            foreach (var info in json_value.additionalMeasurementInformation)
            {
                if (info.id == "Oil depos." || info.id == "OilDeriv")
                {
                    ActualMeasurementValue oilDeposit = new ActualMeasurementValue();

                    oilDeposit.Name = ((string)info.name);
                    oilDeposit.NameZIV = "OilDeriv";
                    oilDeposit.Unit = "";
                    oilDeposit.UnitZIV = "UNIT_NONE";
                    oilDeposit.Error = "ERR_NONE";

                    switch ((string)info.value)
                    {
                        case "Yes":
                            oilDeposit.ValueAsString = "0";
                            values.Add(oilDeposit);
                            break;

                        case "No":
                            oilDeposit.ValueAsString = "1";
                            values.Add(oilDeposit);
                            break;
                    }
                }
            }

            return values.ToArray();
        }

        /// <summary>
        /// Only the two listed ids are renamed; every other unit id, including null, is returned as
        /// is.
        /// </summary>
        private string AdaptUnitXmlIdToZIVName(string xmlid)
        {
            switch (xmlid)
            {
                case "UNIT_SECOND": return "TIME_SEC";
                case "UNIT_MINUTE": return "TIME_MIN";
            }
            return xmlid;
        }

        /// <summary>
        /// Renames the five listed channel ids to their ZIV names; any other id is returned
        /// unchanged.
        /// </summary>
        private string AdaptIdentXmlIdToZIVName(string xmlid)
        {
            switch (xmlid)
            {
                case "NOx": return "NOX";
                case "CO_Amb": return "Co_Amb";
                case "O2Supply": return "O2Sup";
                case "Pburn": return "DeltaP3";
                case "Delta_P": return "PDiff";
            }
            return xmlid;
        }

        /// <summary>
        /// One call refreshes all four cached fields from the same document.
        /// </summary>
        private void SetDeviceData(dynamic json)
        {
            m_strSerialNumber = json.device.serial;
            m_strDeviceName = json.device.name;
            // Joins both versions with a separator, giving for example "A / B" for software "A"
            // and firmware "B".
            m_strFirmwareVersion = json.device.softwareVersion + " / " + json.device.firmwareVersion;

            m_strCurrentMeasType = json.type.id;
        }

        public override string SerialNumber
        {
            get
            {
                // The check looks only at this getter's own field, so it reloads even when the
                // other fields are already cached.
                if (String.IsNullOrEmpty(m_strSerialNumber))
                {
                    dynamic json_value = GetOnlineJSON();
                    SetDeviceData(json_value);
                }
                return m_strSerialNumber;
            }
        }

        public override string Name
        {
            get
            {
                if (String.IsNullOrEmpty(m_strDeviceName))
                {
                    dynamic json_value = GetOnlineJSON();
                    SetDeviceData(json_value);
                }
                // The short device name "t300" is shown as "obbera 300"; other names are
                // returned as received.
                if (m_strDeviceName == "t300") return "obbera 300";
                return m_strDeviceName;
            }
        }

        public override string FirmwareVersion
        {
            get
            {
                if (String.IsNullOrEmpty(m_strFirmwareVersion))
                {
                    dynamic json_value = GetOnlineJSON();
                    SetDeviceData(json_value);
                }
                return m_strFirmwareVersion;
            }
        }

        public override void SynchronizeTime()
        {
        }

        public override int AdditionalOnlineDigits
        {
            get { return 0; }
            set { }
        }

        public override ErrorState[] GetErrorState()
        {
            return null;
        }

        public override string OrderNumber
        {
            get { return "0633 3002"; }
        }

        /// <summary>
        /// Reports the local clock of the host machine; assigned values are discarded.
        /// </summary>
        public override DateTime DateTime
        {
            get { return DateTime.Now; }
            set { }
        }

        public override Obbera330General.FuelData GetActualFuelData()
        {
            FuelData item = new FuelData();

            dynamic json_value = GetOnlineJSON();

            // Probes for a properties array with a named first entry. If it is missing or empty, the
            // empty FuelData is returned instead of throwing later in the loop.
            try
            {
                var test = json_value.properties[0].name;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return item;
            }
            catch (ArgumentOutOfRangeException)
            {
                return item;
            }

            // Only the entry named "Fuel" is used; if several match, the last one overwrites the
            // earlier ones.
            foreach (var info in json_value.properties)
            {
                if (info.name == "Fuel")
                {
                    item.Name = ((string)info.description);
                    item.FuelID = ((int)info.id);

                    foreach (var fuelValue in info.values)
                    {
                        // Only O2Ref and CO2Max are copied; other fuel value ids are ignored.
                        switch ((string)fuelValue.id)
                        {
                            case "O2Ref":
                                item.fO2Bezug = (float)fuelValue.value;
                                break;

                            case "CO2Max":
                                item.fCO2max = (float)fuelValue.value;
                                break;
                        }
                    }

                }
            }
            return item;
        }

        public override string GetActualMeasurementType()
        {
            // The type is read only while the cache is empty, so a later change of measurement
            // type in the JSON is not seen once a value is stored.
            if (String.IsNullOrEmpty(m_strCurrentMeasType))
            {
                dynamic json_value = GetOnlineJSON();
                SetDeviceData(json_value);
            }
            // Ids containing "MEAS_" are returned directly; any other id falls back to the base
            // class result.
            if (m_strCurrentMeasType.Contains("MEAS_")) return m_strCurrentMeasType;
            return base.GetActualMeasurementType();
        }

        public override DeviceType DeviceType
        {
            get { return DeviceType.eObbera300_2019_Unplugged; }
        }

        public override void StartOnline()
        {
        }

        public override void StopOnline()
        {
        }

        /// <summary>
        /// Builds one "unit description" string per channel, in the channel order of the document.
        /// </summary>
        public override string[] ReadOnlineConfiguration()
        {
            List<string> values = new List<string>();

            var json_value = GetOnlineJSON();

            foreach (var channel in json_value.channels)
            {
                string unit = channel.unit.name;
                string name = channel.type.description;

                // Uses type.description here, whereas GetActualMeasurement takes the name from
                // type.name.
                values.Add(unit + " " + name);
            }
            return values.ToArray();
        }

        /// <summary>
        /// Applies the same parsing and conversion as GetActualMeasurement, but returns the
        /// formatted strings themselves, with "-" left for unparsed channels, and adds no dilution
        /// or oil-deposit entries.
        /// </summary>
        public override string[] ReadOnlineValues()
        {
            List<string> values = new List<string>();
            var json_value = GetOnlineJSON();

            foreach (var channel in json_value.channels)
            {
                string valueString = "-";

                string rawDataString = channel.values[0].description;
                rawDataString = rawDataString.Replace(',', '.');

                // Holds this channel's factor only; as above, the last dilutionFactor entry wins.
                float dilutfactor = 1;

                foreach (var addition in channel.values[0].additionalData)
                {
                    if (addition.name == "dilutionFactor")
                    {
                        dilutfactor = addition.value;
                    }
                }

                if (float.TryParse(rawDataString, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out float floatRawData))
                {
                    int precision = channel.values[0].value;
                    int exponent = channel.values[0].exponent;

                    valueString = ConvertValueToString(floatRawData, precision, -exponent, dilutfactor, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
                values.Add(valueString);
            }

            return values.ToArray();
        }
    }
}
