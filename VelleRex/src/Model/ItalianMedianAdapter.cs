/*
 * Builds the GeneralMeasType XML element for a protocol holding two to four measurement rows.
 * Items are gathered in two parallel lists, element names and element values. These must grow in
 * step because the XML choice arrays pair them by index. The item order is the measurement type
 * and general header values from the shared helpers, then Duration, then the optional Italian
 * fields, then one Measurement element per row. Row 0 is written as the average.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Globalization;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// This class encapsulates all conversions related to Italian Median Measurements
    /// </summary>
    public class ItalianMedianAdapter : IAdapter<ProtocolData, GeneralMeasType>
    {
        /// <summary>
        /// Upper row limit; Adapt also demands at least two rows.
        /// </summary>
        private static int MaxItalianMedianMeasurements = 4;

        #region IAdapter<ProtocolData,GeneralMeasType> Members

        /// <summary>
        /// Adapt a single measurement and its channels to an international XML protocol format.
        /// </summary>
        /// <param name="protocolData">Protocol to be saved.</param>
        /// <returns>XML element corresponding to the full measurement.</returns>
        public GeneralMeasType Adapt(ProtocolData protocolData)
        {
            // We accept additional values for the information stored into  e.g. timestamps, measuredvalues
            int iMeasurements = protocolData.Measurements.Count;
            // Fewer than two rows would break the duration step below, which reads index
            // iMeasurements - 2; both bounds raise the same localized message.
            if (iMeasurements > MaxItalianMedianMeasurements || iMeasurements < 2)
            {
                throw new Exception(string.Format(System.Globalization.CultureInfo.CurrentCulture, 
                                                  Obbera.Base.Localize.GetText(App.GetResourceManager(), "Instrument.R.Exceeding4PaValues"), 
                                                  iMeasurements));
            }


            GeneralMeasType generalType = new GeneralMeasType();
            List<ItemsChoiceType> elementNames = new List<ItemsChoiceType>();
            List<object> elementValues = new List<object>();

            // The returned protocol type is kept to decide below whether the Italian fields are
            // written.
            ProtocolType protocolType = AdaptersHelper.AdaptMeasurementType(protocolData, elementValues, elementNames);


            GeneralMeasurementAdapter gma = new GeneralMeasurementAdapter();
            gma.AdaptGeneralHeaderValues(protocolData, elementValues, elementNames);

            // duration
            TimeSpan duration = protocolData.Measurements[iMeasurements - 1].Time.Subtract(protocolData.Measurements[0].Time);
            // Duration is the first-to-last span plus the last step once more, e.g. times 0 s, 10
            // s and 25 s give 25 + 15 = 40 s.
            TimeSpan durationLastStep = protocolData.Measurements[iMeasurements - 1].Time.Subtract(protocolData.Measurements[iMeasurements - 2].Time);
            duration = duration.Add(durationLastStep);
            elementNames.Add(ItemsChoiceType.Duration);
            // The int cast truncates fractional seconds, e.g. 40.9 s is written as "40", with
            // invariant culture.
            elementValues.Add(((int)duration.TotalSeconds).ToString(CultureInfo.InvariantCulture));


            // Italian fields are written when the protocol is ItalianMedian or when the helper
            // could not map its type.
            if ((int)MeasurementType.ItalianMedian == protocolData.Type || Xml.International.ProtocolType.MEAS_UNKNOWN == protocolType)
            {
                // Only fields changed from ProtocolData's empty default are written; a null value
                // is not equal to String.Empty and would be added.
                if (protocolData.COLessThan != string.Empty)
                {
                    elementNames.Add(ItemsChoiceType.COLessThan);
                    elementValues.Add(protocolData.COLessThan);
                }
                if (protocolData.LegalRegulation != string.Empty)
                {
                    elementNames.Add(ItemsChoiceType.LegalRegulation);
                    elementValues.Add(protocolData.LegalRegulation);
                }
                if (protocolData.Isolation != string.Empty)
                {
                    elementNames.Add(ItemsChoiceType.Isolation);
                    elementValues.Add(protocolData.Isolation);
                }
                if (protocolData.Controller != string.Empty)
                {
                    elementNames.Add(ItemsChoiceType.Controller);
                    elementValues.Add(protocolData.Controller);
                }
                if (protocolData.CirculationOfAir != string.Empty)
                {
                    elementNames.Add(ItemsChoiceType.CirculationOfAir);
                    elementValues.Add(protocolData.CirculationOfAir);
                }
            }

            // One Measurement element per row, in list order, appended after all header items.
            for (int iMeasCnt = 0; iMeasCnt < protocolData.Measurements.Count; iMeasCnt++)
            {
                List<ItemsChoiceType1> subElementNames = new List<ItemsChoiceType1>();
                List<object> subElementValues = new List<object>();

                SingleMeasType measurement = new SingleMeasType();
                // A fresh value adapter is made for each row and shared by that row's channels.
                MeasuredValueAdapter mma = new MeasuredValueAdapter();
                foreach (KeyValuePair<ChannelData, Tuple<float, ErrorType>> kvp in protocolData.Measurements[iMeasCnt].MeasuredValues)
                {
                    // Channels with the ignored id are left out of the XML.
                    if (ProtocolAdapter.IgnoredChannelId == kvp.Key.Id)
                    {
                        continue;
                    }

                    ChannelData channelData = kvp.Key;
                    // Only channel ids that are defined values of ItemsChoiceType1 become
                    // sub-elements; others are logged and dropped, so a row may hold fewer items
                    // than it has channels.
                    if (Enum.IsDefined(typeof(ItemsChoiceType1), (ItemsChoiceType1)channelData.Id))
                    {
                        // Name and value are added together to keep the two sub-lists aligned.
                        subElementNames.Add((ItemsChoiceType1)channelData.Id);
                        subElementValues.Add(mma.Adapt(kvp));
                    }
                    else
                    {
                        App.Logger.Info(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                      "ItalianMedianAdapter " + Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Protocol.InvalidEnumeratedValue"),
                                                            channelData.Id.ToString(),
                                                            typeof(ItemsChoiceType1).Name));
                    }
                }


                measurement.ItemsElementName = subElementNames.ToArray();
                measurement.Items = subElementValues.ToArray();
                // Row 0 is labelled "Average" and later rows by their index, e.g. three rows give
                // "Average", "1", "2".
                measurement.Number = (iMeasCnt == 0) ? "Average" : iMeasCnt.ToString();
                elementNames.Add(ItemsChoiceType.Measurement);
                elementValues.Add(measurement);
            }

            // The parallel lists become the element's name and item arrays, with the same length
            // and order.
            generalType.ItemsElementName = elementNames.ToArray();
            generalType.Items = elementValues.ToArray();
            return generalType;
        }

        #endregion
    }
}
