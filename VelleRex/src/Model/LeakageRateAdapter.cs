/*
 * Builds the GeneralMeasType XML element for a leakage-rate protocol with two to 6000 measurement
 * rows. As in ItalianMedianAdapter, names and values are collected in two parallel lists that must
 * grow in step. The items are the type and general header items, a computed Duration, and the
 * optional pipeline-volume, check-pressure and test-passed fields. Last comes one Measurement
 * element per row, numbered from 1. Channels with the ignored id, or with ids outside
 * ItemsChoiceType1, are left out of each row.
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
    /// This class encapsulates all conversions related to Leakage Rate Measurements
    /// </summary>
    public class LeakageRateAdapter : IAdapter<ProtocolData, GeneralMeasType>
    {
        /// <summary>
        /// Upper row limit; at least two rows are also required.
        /// </summary>
        private static int MaxMeasurements = 6000;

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
            // Two rows are the minimum for the last-step duration below; for both bounds the error
            // reuses the same localized resource as ItalianMedianAdapter.
            if (iMeasurements > MaxMeasurements || iMeasurements < 2)
            {
                throw new Exception(String.Format(System.Globalization.CultureInfo.CurrentCulture, 
                                                  Obbera.Base.Localize.GetText(App.GetResourceManager(), "Instrument.R.Exceeding4PaValues"), 
                                                  iMeasurements));
            }


            GeneralMeasType generalType = new GeneralMeasType();
            List<ItemsChoiceType> elementNames = new List<ItemsChoiceType>();
            List<object> elementValues = new List<object>();

            // Only the items it appends are used; its returned protocol type is ignored here, so
            // the optional fields below do not depend on the type.
            AdaptersHelper.AdaptMeasurementType(protocolData, elementValues, elementNames);

            GeneralMeasurementAdapter gma = new GeneralMeasurementAdapter();
            gma.AdaptGeneralHeaderValues(protocolData, elementValues, elementNames);

            // duration
            TimeSpan duration = protocolData.Measurements[iMeasurements - 1].Time.Subtract(protocolData.Measurements[0].Time);
            // Duration is the first-to-last span plus the final step again, e.g. times 0 s, 30 s,
            // 60 s and 90 s give 90 + 30 = 120 s.
            TimeSpan durationLastStep = protocolData.Measurements[iMeasurements - 1].Time.Subtract(protocolData.Measurements[iMeasurements - 2].Time);
            duration = duration.Add(durationLastStep);
            elementNames.Add(ItemsChoiceType.Duration);
            // Truncated to whole seconds and written with invariant culture.
            elementValues.Add(((int)duration.TotalSeconds).ToString(CultureInfo.InvariantCulture));

            // Each optional field is written only when it differs from ProtocolData's empty
            // default; a null value would still pass this test.
            if (protocolData.PipelineVolumeLit != string.Empty)
            {
                elementNames.Add(ItemsChoiceType.PipelineVolumeLit);
                elementValues.Add(protocolData.PipelineVolumeLit);
            }

            if (protocolData.CheckPressure != string.Empty)
            {
                elementNames.Add(ItemsChoiceType.CheckPressure);
                elementValues.Add(protocolData.CheckPressure);
            }

            if (protocolData.CheckPressureUnit != string.Empty)
            {
                elementNames.Add(ItemsChoiceType.CheckPressureUnit);
                elementValues.Add(protocolData.CheckPressureUnit);
            }

            if (protocolData.TestPassed != string.Empty)
            {
                elementNames.Add(ItemsChoiceType.TestPassed);
                elementValues.Add(protocolData.TestPassed);
            }

            // Rows become Measurement elements in list order, after all header items.
            for (int iMeasCnt = 0; iMeasCnt < protocolData.Measurements.Count; iMeasCnt++)
            {
                List<ItemsChoiceType1> subElementNames = new List<ItemsChoiceType1>();
                List<object> subElementValues = new List<object>();

                SingleMeasType measurement = new SingleMeasType();
                MeasuredValueAdapter mma = new MeasuredValueAdapter();

                foreach (KeyValuePair<ChannelData, Tuple<float, ErrorType>> kvp in protocolData.Measurements[iMeasCnt].MeasuredValues)
                {
                    // The ignored channel id never reaches the XML.
                    if (ProtocolAdapter.IgnoredChannelId == kvp.Key.Id)
                    {
                        continue;
                    }

                    ChannelData channelData = kvp.Key;
                    // Undefined channel ids are logged and skipped; a defined id adds its name and
                    // value together, keeping the sub-lists aligned.
                    if (Enum.IsDefined(typeof(ItemsChoiceType1), (ItemsChoiceType1)channelData.Id))
                    {
                        subElementNames.Add((ItemsChoiceType1)channelData.Id);
                        subElementValues.Add(mma.Adapt(kvp));
                    }
                    else
                    {
                        App.Logger.Info(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                      "LeakageRateAdapter " + Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Protocol.InvalidEnumeratedValue"),
                                                            channelData.Id.ToString(),
                                                            typeof(ItemsChoiceType1).Name));
                    }

                }


                measurement.ItemsElementName = subElementNames.ToArray();
                measurement.Items = subElementValues.ToArray();
                // Numbers run from 1, unlike ItalianMedianAdapter's "Average" row, e.g. three rows
                // give "1", "2", "3".
                measurement.Number = (iMeasCnt + 1).ToString();
                elementNames.Add(ItemsChoiceType.Measurement);
                elementValues.Add(measurement);
            }

            // The parallel lists become the element's name and item arrays.
            generalType.ItemsElementName = elementNames.ToArray();
            generalType.Items = elementValues.ToArray();
            return generalType;
        }

        #endregion
    }
}
