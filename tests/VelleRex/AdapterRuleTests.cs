/*
 * Measurement builds a GeneralMeasType whose Date and Time items come first, followed by the
 * choice and item pairs passed in. Value wraps a float and a unit as an error-free MeasValueType.
 * The date test changes the thread culture and restores it in finally, so later code runs under
 * the original culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Obbera.Instrument;
using VelleRex.Model;
using VelleRex.Utils;
using VelleRex.Xml.International;
using Xunit;

namespace VelleRex.Tests.Model
{
    /// <summary>
    /// Rules of job R that run without the WPF application: merging measurements of one time,
    /// writing measured values, ordering protocols and formatting dates.
    /// </summary>
    public class AdapterRuleTests
    {
        /// <summary>
        /// choicesAndValues must alternate an ItemsChoiceType with its item, so its count must be
        /// even.
        /// </summary>
        private static GeneralMeasType Measurement(DateTime time, params object[] choicesAndValues)
        {
            var names = new List<ItemsChoiceType> { ItemsChoiceType.Date, ItemsChoiceType.Time };
            // The Time item is built from TimeOfDay ticks alone, so it carries only the time on
            // the first day of the DateTime range.
            var items = new List<object> { time.Date, new CustomFormatTime(new DateTime(time.TimeOfDay.Ticks)) };
            for (int i = 0; i < choicesAndValues.Length; i += 2)
            {
                names.Add((ItemsChoiceType)choicesAndValues[i]);
                items.Add(choicesAndValues[i + 1]);
            }
            return new GeneralMeasType { ItemsElementName = names.ToArray(), Items = items.ToArray() };
        }

        private static MeasValueType Value(float value, UnitType unit)
        {
            return MeasuredValueAdapter.CreateMeasureValue(value, unit, ErrorType.ERR_NONE);
        }

        [Fact]
        public void MeasurementsMerger_LaterValueWinsPerChoiceAndUnit()
        {
            DateTime day = new DateTime(2024, 3, 5);
            // Given in reverse order: the merger sorts by date and time itself.
            GeneralMeasType later = Measurement(day.AddHours(10), ItemsChoiceType.O2, Value(4.1f, UnitType.UNIT_PERCENT),
                ItemsChoiceType.CO2Amb, Value(0.2f, UnitType.UNIT_PPM));
            // The earlier measurement has O2 twice, in percent and in ppm. The later one replaces
            // only the percent O2, so the ppm value 30 survives and CO2Amb is appended.
            GeneralMeasType earlier = Measurement(day.AddHours(9), ItemsChoiceType.O2, Value(3.0f, UnitType.UNIT_PERCENT),
                ItemsChoiceType.O2, Value(30f, UnitType.UNIT_PPM));

            GeneralMeasType merged = new MeasurementsMerger<GeneralMeasType, ItemsChoiceType>()
                .Adapt(new List<GeneralMeasType> { later, earlier });

            // Expected result: Date and Time first, with the later time 10:00:00 kept. Then
            // percent O2 is 4.1 from the later measurement, ppm O2 stays 30, and CO2Amb 0.2 comes
            // last.
            Assert.Equal(new[] { ItemsChoiceType.Date, ItemsChoiceType.Time, ItemsChoiceType.O2, ItemsChoiceType.O2, ItemsChoiceType.CO2Amb },
                merged.ItemsElementName);
            Assert.Equal("10:00:00", ((CustomFormatTime)merged.Items[1]).Time);
            Assert.Equal(4.1f, ((MeasValueType)merged.Items[2]).Value);
            Assert.Equal(30f, ((MeasValueType)merged.Items[3]).Value);
            Assert.Equal(0.2f, ((MeasValueType)merged.Items[4]).Value);
        }

        [Fact]
        public void MeasuredValueAdapter_WritesValueWithErrorAsZero()
        {
            // The channel's unit and average are copied into the value. Any error other than
            // ERR_NONE writes 0 with that error, and NaN given to the bool overload gives 0 with
            // ERR_NOT_VALID.
            var channel = new ChannelData { Unit = UnitType.UNIT_PPM, Average = AvgType.AVG_30 };
            MeasuredValueAdapter adapter = new MeasuredValueAdapter();

            MeasValueType valid = adapter.Adapt(new KeyValuePair<ChannelData, Tuple<float, ErrorType>>(channel, Tuple.Create(12.5f, ErrorType.ERR_NONE)));
            MeasValueType overflow = adapter.Adapt(new KeyValuePair<ChannelData, Tuple<float, ErrorType>>(channel, Tuple.Create(12.5f, ErrorType.ERR_OVERFLOW)));
            MeasValueType notANumber = MeasuredValueAdapter.CreateMeasureValue(float.NaN, UnitType.UNIT_PPM, false);

            Assert.Equal(12.5f, valid.Value);
            Assert.Equal(AvgType.AVG_30, valid.Average);
            Assert.Equal(UnitType.UNIT_PPM, valid.Unit);
            Assert.Equal(0f, overflow.Value);
            Assert.Equal(ErrorType.ERR_OVERFLOW, overflow.Error);
            Assert.Equal(0f, notANumber.Value);
            Assert.Equal(ErrorType.ERR_NOT_VALID, notANumber.Error);
        }

        [Fact]
        public void ProtocolInfo_SortsByEndTime()
        {
            DateTime day = new DateTime(2024, 3, 5);
            // Protocols ending at 12, 8 and 10 o'clock. Sort uses ProtocolInfo's own comparison,
            // which must order them by EndTime ascending.
            var protocols = new[] { 12, 8, 10 }
                .Select(hour => new ProtocolInfo(new Protocol { EndTime = day.AddHours(hour) }, "<Protocol/>")).ToList();

            protocols.Sort();

            Assert.Equal(new[] { 8, 10, 12 }, protocols.Select(p => p.Protocol.EndTime.Hour));
        }

        [Fact]
        public void FormattedCustomDateAndTime_IgnoreCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // th-TH uses the Buddhist calendar, and here a '.' time separator. Culture-bound
                // formatting would therefore change the year and the separator, so the helpers
                // must still write 2024-03-05 and 07:05:09 and parse the time back.
                var thai = new CultureInfo("th-TH");
                thai.DateTimeFormat.TimeSeparator = ".";
                Thread.CurrentThread.CurrentCulture = thai;
                Assert.Equal("2024-03-05", FormatHelper.FormattedCustomDate(new DateTime(2024, 3, 5)));
                Assert.Equal("07:05:09", new CustomFormatTime(new DateTime(2024, 3, 5, 7, 5, 9)).Time);
                Assert.Equal(new TimeSpan(7, 5, 9), ((DateTime)new CustomFormatTime { Time = "07:05:09" }).TimeOfDay);
            }
            finally
            {
                // Restores the culture even when an assertion fails, because the thread goes on to
                // run other tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
