/*
 * Checks how the JSON file reader turns an obbera 300 reading into values with ZIV names and
 * units, added dilution and oil-deposit entries, display strings and fuel data. Reader writes a
 * small document to a per-test temp file and opens it. Channel builds one channel object, so each
 * test states only the fields it varies. Example is the saved reading in the output's Data folder,
 * which the Bluetooth and WiFi tests also compare against.
 */
using System;
using System.IO;
using System.Linq;
using Obbera.Instrument.Obbera300_2018_Unplugged;
using Obbera.Instrument.Obbera330General;
using Xunit;

namespace VelleRex.Tests.Obbera300_2018
{
    public class JsonFileTests : IDisposable
    {
        internal static readonly string Example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "obbera300-reading.json");
        private readonly string path = Path.GetTempFileName();

        public void Dispose() => File.Delete(path);

        /// <summary>A reading of the given channels; single quotes are accepted by Json.NET.</summary>
        private Obbera300_2018_JsonFile Reader(string channels, string info = "", string rest = "", string serial = "S1", string name = "t300", string type = "MEAS_FLUEGAS")
        {
            // Every document gets the same device block and type id unless overridden. Channels,
            // additional information entries and any further top-level members are spliced in as
            // raw JSON text, so a caller can also pass an empty list.
            File.WriteAllText(path, "{'device':{'serial':'" + serial + "','name':'" + name + "','softwareVersion':'1','firmwareVersion':'2'},'type':{'id':'" + type
                + "'},'channels':[" + channels + "],'additionalMeasurementInformation':[" + info + "]" + rest + "}");
            return new Obbera300_2018_JsonFile(path);
        }

        /// <summary>
        /// The int named precision becomes the value's 'value' field, next to the text in
        /// 'description'. The ParsesValueText rows pair 2 with -0.05 and 1 with 165.3. The dilution
        /// factor goes into additionalData.
        /// </summary>
        private static string Channel(string xmlid, string unit = "UNIT_PPM", string text = "1", int precision = 0, int dilution = 1) =>
            "{'type':{'name':'" + xmlid + "','xmlid':'" + xmlid + "','description':'d'},'unit':{'name':'u','xmlid':'" + unit + "'},'values':[{'description':'"
            + text + "','value':" + precision + ",'exponent':0,'additionalData':[{'name':'dilutionFactor','value':" + dilution + "}]}]}";

        [Fact]
        public void GetActualMeasurement_ReadsSavedReading()
        {
            var values = new Obbera300_2018_JsonFile(Example).GetActualMeasurement();

            // There are nine values: the seven channels of the example, followed by the Dilution
            // and OilDeriv entries the reader adds.
            Assert.Equal(new[] { "O2=4.3", "CO2=9.6", "CO=120", "NOX=48", "T_Flue=165.3", "T_Air=21.4", "Draft=-0.05", "Dilution=5", "OilDeriv=1" },
                values.Select(v => v.NameZIV + "=" + v.ValueAsString));
            Assert.All(values, v => Assert.Equal("ERR_NONE", v.Error));
            // Name and Unit keep the instrument's own text, while UnitZIV carries the ZIV unit
            // code.
            Assert.Equal(new[] { "CO", "ppm", "UNIT_PPM" }, new[] { values[2].Name, values[2].Unit, values[2].UnitZIV });
        }

        /// <summary>
        /// Each row gives the instrument's xmlid and unit, then the expected ZIV name and unit.
        /// Timer keeps its name, but UNIT_SECOND and UNIT_MINUTE become TIME_SEC and TIME_MIN.
        /// </summary>
        [Theory]
        [InlineData("NOx", "UNIT_PPM", "NOX", "UNIT_PPM")]
        [InlineData("CO_Amb", "UNIT_PPM", "Co_Amb", "UNIT_PPM")]
        [InlineData("O2Supply", "UNIT_PERCENT", "O2Sup", "UNIT_PERCENT")]
        [InlineData("Pburn", "UNIT_HPA", "DeltaP3", "UNIT_HPA")]
        [InlineData("Delta_P", "UNIT_HPA", "PDiff", "UNIT_HPA")]
        [InlineData("Timer", "UNIT_SECOND", "Timer", "TIME_SEC")]
        [InlineData("Timer", "UNIT_MINUTE", "Timer", "TIME_MIN")]
        public void GetActualMeasurement_RenamesToZivNamesAndUnits(string xmlid, string unit, string nameZiv, string unitZiv)
        {
            var value = Reader(Channel(xmlid, unit)).GetActualMeasurement().Single();

            // Name and Unit stay as the document gives them ('u' is Channel's unit name), so only
            // NameZIV and UnitZIV show the mapping.
            Assert.Equal(new[] { xmlid, nameZiv, "u", unitZiv }, new[] { value.Name, value.NameZIV, value.Unit, value.UnitZIV });
        }

        /// <summary>
        /// With factors 1, 5 and 2, a single Dilution value of 5 follows the three channels. When
        /// every factor is 1, no Dilution value is added and three values remain.
        /// </summary>
        [Theory]
        [InlineData(1, 5, 2, "5")]
        [InlineData(1, 1, 1, null)]
        public void GetActualMeasurement_AddsLargestDilutionOnce(int d1, int d2, int d3, string expected)
        {
            var values = Reader(Channel("CO", dilution: d1) + "," + Channel("NO", dilution: d2) + "," + Channel("SO2", dilution: d3)).GetActualMeasurement();

            Assert.Equal(expected == null ? 3 : 4, values.Length);
            Assert.Equal(expected, values.SingleOrDefault(v => v.NameZIV == "Dilution")?.ValueAsString);
        }

        /// <summary>
        /// The ids OilDeriv and 'Oil depos.' are mapped here, Yes to 0 and No to 1. An unknown text
        /// such as n/a, or another id such as Soot, yields no value.
        /// </summary>
        [Theory]
        [InlineData("OilDeriv", "Yes", "0")]
        [InlineData("Oil depos.", "No", "1")]
        [InlineData("OilDeriv", "n/a", null)]
        [InlineData("Soot", "Yes", null)]
        public void GetActualMeasurement_MapsOilDeposit(string id, string text, string expected)
        {
            var values = Reader("", "{'id':'" + id + "','name':'Oil','value':'" + text + "'}").GetActualMeasurement();

            // SingleOrDefault also checks that at most one value comes back. Null stands for none.
            Assert.Equal(expected, values.SingleOrDefault()?.ValueAsString);
            if (expected != null) Assert.Equal(new[] { "Oil", "OilDeriv", "UNIT_NONE" }, new[] { values[0].Name, values[0].NameZIV, values[0].UnitZIV });
        }

        /// <summary>
        /// A comma separator is read like a point, so '165,3' gives 165.3. The text '---' gives 0
        /// with ERR_NOT_VALID rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("-0.05", 2, "-0.05", "ERR_NONE")]
        [InlineData("165,3", 1, "165.3", "ERR_NONE")]
        [InlineData("---", 1, "0", "ERR_NOT_VALID")]
        public void GetActualMeasurement_ParsesValueText(string text, int precision, string expected, string error)
        {
            var value = Reader(Channel("Draft", "UNIT_HPA", text, precision)).GetActualMeasurement().Single();

            Assert.Equal(new[] { expected, error }, new[] { value.ValueAsString, value.Error });
        }

        [Fact]
        public void ReadOnlineValues_KeepsDashForUnusableValue()
        {
            // ReadOnlineValues returns each value's text but puts '-' for an unusable one.
            // ReadOnlineConfiguration joins each channel's unit name and description, here 'u' and
            // 'd'.
            var reader = Reader(Channel("Draft", "UNIT_HPA", "-0.05", 2) + "," + Channel("CO", text: "---"));

            Assert.Equal(new[] { "-0.05", "-" }, reader.ReadOnlineValues());
            Assert.Equal(new[] { "u d", "u d" }, reader.ReadOnlineConfiguration());
        }

        /// <summary>
        /// The fuel comes from the 'Fuel' property: O2Ref fills fO2Bezug and CO2Max fills fCO2max.
        /// Without properties every field stays at its default.
        /// </summary>
        [Theory]
        [InlineData(",'properties':[{'name':'Fuel','description':'Oil','id':2,'values':[{'id':'O2Ref','value':3.0},{'id':'CO2Max','value':15.4}]}]", "Oil", 2, 3f, 15.4f)]
        [InlineData("", null, 0, 0f, 0f)]
        public void GetActualFuelData_ReadsFuelProperty(string properties, string name, int id, float o2, float co2)
        {
            Assert.Equal(new FuelData { Name = name, FuelID = id, fO2Bezug = o2, fCO2max = co2 }, Reader("", rest: properties).GetActualFuelData());
        }

        [Fact]
        public void DeviceData_IsReadOnce()
        {
            var reader = Reader("");
            Assert.Equal("S1", reader.SerialNumber);

            // This writes a different device to the same path and opens another reader, but the
            // first reader does not read the file again.
            Reader("", serial: "S2", name: "x", type: "MEAS_OTHER");

            // Name is 'obbera 300' although the document says 't300'. FirmwareVersion joins
            // softwareVersion and firmwareVersion as '1 / 2'.
            Assert.Equal(new[] { "S1", "obbera 300", "1 / 2", "MEAS_FLUEGAS" },
                new[] { reader.SerialNumber, reader.Name, reader.FirmwareVersion, reader.GetActualMeasurementType() });
        }
    }
}
