/*
 * Checks the ZIV mapping functions on fixed codes: unit codes to ZIV unit names, gallon readings
 * converted into the unit named for them, and measurement idents to ZIV names, with unit and
 * average adjusted by measurement type.
 */
using InstrumentObbera330General;
using Obbera.Instrument;
using Obbera.Instrument.Obbera350_2010;
using Xunit;

namespace VelleRex.Tests.Obbera350_2010
{
    public class ZIVTests
    {
        /// <summary>
        /// An unknown code such as 999 maps to an empty string.
        /// </summary>
        [Theory]
        [InlineData(Einheit.UNIT_VOL_PERCENTO2, "UNIT_PERCENT")]
        [InlineData(Einheit.UNIT_VOL_PPMCO, "UNIT_PPM")]
        [InlineData(Einheit.UNIT_SEC_s, "TIME_SEC")]
        [InlineData((Einheit)999, "")]
        public void GetUnitNameZIV2013_MapsUnitCodes(Einheit unit, string expected)
        {
            Assert.Equal(expected, ZIV.GetUnitNameZIV2013((ushort)unit));
        }

        /// <summary>
        /// At 3.785412 litres per US gallon, 1000 gal/min become 3.785412 m3/min. At 128 fluid
        /// ounces per gallon, 2 gallons give 256. m3 per hour passes through unchanged.
        /// </summary>
        [Theory]
        [InlineData(Einheit.UNIT_ENG_GAL_PER_MIN, 1000f, "UNIT_VOLFLOW_M3_PER_MIN", 3.785412f)]
        [InlineData(Einheit.UNIT_ENG_GAL_US_IMPERIAL, 2f, "UNIT_ANGLO_VOLUME_US_FLOZ", 256f)]
        [InlineData(Einheit.UNIT_M3_PER_H, 2f, "UNIT_VOLFLOW_M3_PER_HOUR", 2f)]
        public void GetZIV2013MeasValue_GivesGallonsInTheNamedUnit(Einheit unit, float value, string unitZiv, float valueZiv)
        {
            var reading = new TMEASVALUE { Value = new TVALUE { fValue = value }, wUnit = (ushort)unit };

            ZivMeasValue ziv = ZIV.GetZIV2013MeasValue(reading);

            Assert.Equal(unitZiv, ziv.Unit);
            Assert.Equal(valueZiv, ziv.Value.fValue, 4);
        }

        /// <summary>
        /// The measurement type changes names: O2 becomes O2_Exh under MEAS_CO_UND and Flue_O2
        /// under MEAS_HZG_CHK_FLUEGAS. Ident 34 gets T_Flue only under ventilation. Unknown ident 1
        /// keeps its unit and gets an empty name.
        /// </summary>
        [Theory]
        [InlineData((uint)Ident350_2010.O2, "UNIT_PERCENT", (E_MEAS_TYPE)0, "O2", "UNIT_VOL_PERCENT", "")]
        [InlineData((uint)Ident350_2010.O2, "UNIT_PPM", E_MEAS_TYPE.MEAS_CO_UND, "O2_Exh", "UNIT_PPM", "")]
        [InlineData((uint)Ident350_2010.O2, "UNIT_PERCENT", E_MEAS_TYPE.MEAS_HZG_CHK_FLUEGAS, "Flue_O2", "UNIT_VOL_PERCENT", "")]
        [InlineData((uint)Ident350_2010.CO2, "UNIT_PERCENT", (E_MEAS_TYPE)0, "CO2", "UNIT_VOL_PERCENT", "")]
        [InlineData((uint)Ident350_2010.NOxAverage, "UNIT_PPM", (E_MEAS_TYPE)0, "NOxAverage", "UNIT_PPM", "AVG_30")]
        [InlineData((uint)Ident350_2010.COAverage, "UNIT_PERCENT", (E_MEAS_TYPE)0, "COAverage", "UNIT_PPM", "AVG_30")]
        [InlineData((uint)Ident350_2010.PMAverage, "UNIT_MG_M3", (E_MEAS_TYPE)0, "ParticleCh", "UNIT_MG_M3", "AVG_900")]
        [InlineData((uint)Ident350_2010.Testgas2, "UNIT_PPM", (E_MEAS_TYPE)0, "Testgas2", "UNIT_NONE", "")]
        [InlineData(34u, "UNIT_DEG_C", E_MEAS_TYPE.MEAS_HZG_CHK_VENTILATION, "T_Flue", "UNIT_DEG_C", "")]
        [InlineData(34u, "UNIT_DEG_C", E_MEAS_TYPE.MEAS_HZG_CHK_FLUEGAS, "", "UNIT_DEG_C", "")]
        [InlineData(2331u, "UNIT_PERCENT", (E_MEAS_TYPE)0, "O2", "UNIT_VOL_PERCENT", "AVG_30")]
        [InlineData(133889u, "UNIT_PPM", (E_MEAS_TYPE)0, "Q_Flue", "UNIT_PERCENT", "")]
        [InlineData(1u, "UNIT_PPM", (E_MEAS_TYPE)0, "", "UNIT_PPM", "")]
        public void GetIdentNameZIV2013_NamesIdentAndAdjustsUnitAndAverage(uint ident, string unit, E_MEAS_TYPE measType, string name, string unitZiv, string average)
        {
            // unit and avg are passed by ref and rewritten by the call, so both are checked
            // afterwards.
            string avg = "";

            Assert.Equal(name, ZIV.GetIdentNameZIV2013(ident, ref unit, ref avg, measType));
            Assert.Equal(new[] { unitZiv, average }, new[] { unit, avg });
        }
    }
}
