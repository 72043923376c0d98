/*
 * Turns a protocol that holds a series of readings into a GeneralMeasType. It starts with the
 * measurement type from AdaptersHelper and the shared header values from
 * GeneralMeasurementAdapter. It then adds a Duration computed from the timestamps and one
 * Measurement element per reading, each a SingleMeasType of that reading's channel values. Names
 * and values go into two parallel lists, so each name added must be paired with exactly one value,
 * in the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// This class encapsulates all conversions related to 4 Pa and delta P measurements
    /// </summary>
    public class FourPaMeasurementAdapter : IAdapter<ProtocolData, GeneralMeasType>
    {
        /// <summary>
        /// Upper bound on the number of readings; a longer series throws before any element is
        /// built.
        /// </summary>
        private static int MaxMeasurements = 6000;

        /// <summary>
        /// Writes the series of measurements as numbered Measurement elements (from 1), and the
        /// duration when there are at least two.
        /// </summary>
        public GeneralMeasType Adapt(ProtocolData protocolData)
        {
            int iMeasurements = protocolData.Measurements.Count;
            // 6000 readings pass; 6001 throw, and the count is placed into the localized message.
            if (iMeasurements > MaxMeasurements)
            {
                throw new Exception(String.Format(CultureInfo.CurrentCulture,
                                                  Obbera.Base.Localize.GetText(App.GetResourceManager(), "Instrument.R.Exceeding4PaValues"),
                                                  iMeasurements));
            }

            List<ItemsChoiceType> elementNames = new List<ItemsChoiceType>();
            List<object> elementValues = new List<object>();

            AdaptersHelper.AdaptMeasurementType(protocolData, elementValues, elementNames);
            new GeneralMeasurementAdapter().AdaptGeneralHeaderValues(protocolData, elementValues, elementNames);

            // Times 10:00:00, 10:00:10 and 10:00:20 give 20 s plus the last interval of 10 s, so
            // Duration is 30. One reading or none gives no Duration, because there is no interval.
            if (iMeasurements >= 2)
            {
                // First to last timestamp plus the last interval, as for the median protocol.
                TimeSpan duration = protocolData.Measurements[iMeasurements - 1].Time.Subtract(protocolData.Measurements[0].Time)
                    .Add(protocolData.Measurements[iMeasurements - 1].Time.Subtract(protocolData.Measurements[iMeasurements - 2].Time));
                elementNames.Add(ItemsChoiceType.Duration);
                // The cast truncates, so 29.9 s is written as "29".
                elementValues.Add(((int)duration.TotalSeconds).ToString(CultureInfo.InvariantCulture));
            }

            // One MeasuredValueAdapter converts the channel values of every reading.
            MeasuredValueAdapter mma = new MeasuredValueAdapter();
            for (int iMeasCnt = 0; iMeasCnt < iMeasurements; iMeasCnt++)
            {
                List<ItemsChoiceType1> subElementNames = new List<ItemsChoiceType1>();
                List<object> subElementValues = new List<object>();

                foreach (KeyValuePair<ChannelData, Tuple<float, ErrorType>> kvp in protocolData.Measurements[iMeasCnt].MeasuredValues)
                {
                    // An ignored channel adds neither a name nor a value, so the two sub-lists
                    // stay paired.
                    if (ProtocolAdapter.IgnoredChannelId == kvp.Key.Id)
                    {
                        continue;
                    }

                    // The channel ids of these protocols are ItemsChoiceType ids, so the element is
                    // found by the channel name.
                    ItemsChoiceType1 element;
                    // TryParse also accepts a digit string such as "9999" or a comma-separated
                    // list of names and returns a value that no member has; IsDefined drops those.
                    // The name match is case-sensitive.
                    if (Enum.TryParse(kvp.Key.Name, out element) && Enum.IsDefined(typeof(ItemsChoiceType1), element))
                    {
                        subElementNames.Add(element);
                        subElementValues.Add(mma.Adapt(kvp));
                    }
                    else
                    {
                        // An unmatched channel is only logged, so a reading whose channels all
                        // fail still gets a Measurement element with no sub-elements.
                        App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                                                      "FourPaMeasurementAdapter " + Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Protocol.InvalidEnumeratedValue"),
                                                      kvp.Key.Name, typeof(ItemsChoiceType1).Name));
                    }
                }

                elementNames.Add(ItemsChoiceType.Measurement);
                elementValues.Add(new SingleMeasType
                {
                    ItemsElementName = subElementNames.ToArray(),
                    Items = subElementValues.ToArray(),
                    Number = (iMeasCnt + 1).ToString(CultureInfo.InvariantCulture)
                });
            }

            return new GeneralMeasType { ItemsElementName = elementNames.ToArray(), Items = elementValues.ToArray() };
        }
    }
}
