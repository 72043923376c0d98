using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// This class encapsulates the conversion of a general (single measurement) protocol
    /// </summary>
    public class GeneralMeasurementAdapter : IAdapter<ProtocolData, GeneralMeasType>
    {
        /// <summary>
        /// Header fields that the specific adapters write themselves (Italian median, leakage rate,
        /// dust particles) or that they compute (Duration).
        /// </summary>
        private static readonly string[] SpecificHeaderFields = { "Duration", "COLessThan", "LegalRegulation",
            "Isolation", "Controller", "CirculationOfAir", "PipelineVolumeLit", "CheckPressure", "CheckPressureUnit",
            "TestPassed", "LoadRange" };

        /// <summary>
        /// The other ProtocolData fields named like an ItemsChoiceType member, in declaration order.
        /// </summary>
        private static readonly FieldInfo[] HeaderFields = typeof(ProtocolData).GetFields()
            .Where(f => Enum.IsDefined(typeof(ItemsChoiceType), f.Name) && !SpecificHeaderFields.Contains(f.Name))
            .OrderBy(f => f.MetadataToken).ToArray();

        /// <summary>
        /// The type that GeneralMeasType declares for each element name.
        /// </summary>
        private static readonly Dictionary<string, Type> ElementTypes = typeof(GeneralMeasType).GetProperty("Items")
            .GetCustomAttributes(typeof(XmlElementAttribute), false).Cast<XmlElementAttribute>()
            .ToDictionary(a => a.ElementName, a => a.Type);

        public GeneralMeasType Adapt(ProtocolData protocolData)
        {
            List<ItemsChoiceType> elementNames = new List<ItemsChoiceType>();
            List<object> elementValues = new List<object>();

            AdaptersHelper.AdaptMeasurementType(protocolData, elementValues, elementNames);
            AdaptGeneralHeaderValues(protocolData, elementValues, elementNames);
            AdaptChannelValues(protocolData, elementValues, elementNames);

            return new GeneralMeasType { ItemsElementName = elementNames.ToArray(), Items = elementValues.ToArray() };
        }

        /// <summary>
        /// Appends each header field that is set: not an empty text, not DateTime.MinValue, not NaN
        /// and not float.MinValue (the unset markers of ProtocolData).
        /// </summary>
        public void AdaptGeneralHeaderValues(ProtocolData protocolData, List<object> elementValues, List<ItemsChoiceType> elementNames)
        {
            foreach (FieldInfo field in HeaderFields)
            {
                object value = field.GetValue(protocolData);
                if (null == value || string.Empty.Equals(value) || DateTime.MinValue.Equals(value)
                    || float.NaN.Equals(value) || float.MinValue.Equals(value))
                {
                    continue;
                }

                elementNames.Add((ItemsChoiceType)Enum.Parse(typeof(ItemsChoiceType), field.Name));
                // Values is written as a list of floats, e.g. "1.5 2".
                elementValues.Add("Values" == field.Name ? new CustomFormatFloatList { Values = (string)value } : value);
            }
        }

        /// <summary>
        /// Appends the channel values of the protocol's (first) measurement, leaving out ignored
        /// channels and ids that ItemsChoiceType does not define. An element that GeneralMeasType
        /// declares as text or number (e.g. the obbera 300's CO, NOX, Draft) gets the bare value, and
        /// is left out when the value has an error, which only a measured value can carry.
        /// </summary>
        public void AdaptChannelValues(ProtocolData protocolData, List<object> elementValues, List<ItemsChoiceType> elementNames)
        {
            MeasuredValueAdapter mma = new MeasuredValueAdapter();
            foreach (KeyValuePair<ChannelData, Tuple<float, ErrorType>> kvp in protocolData.Measurements[0].MeasuredValues)
            {
                if (ProtocolAdapter.IgnoredChannelId == kvp.Key.Id)
                {
                    continue;
                }

                if (Enum.IsDefined(typeof(ItemsChoiceType), kvp.Key.Id))
                {
                    MeasValueType value = mma.Adapt(kvp);
                    Type type = ElementTypes[((ItemsChoiceType)kvp.Key.Id).ToString()];
                    if (typeof(string) != type && typeof(float) != type)
                    {
                        elementValues.Add(value);
                    }
                    else if (ErrorType.ERR_NONE == value.Error)
                    {
                        elementValues.Add(typeof(string) == type ? value.Value.ToString(CultureInfo.InvariantCulture) : (object)value.Value);
                    }
                    else
                    {
                        continue;
                    }

                    elementNames.Add((ItemsChoiceType)kvp.Key.Id);
                }
                else
                {
                    App.Logger.Info(String.Format(CultureInfo.CurrentCulture,
                                                  "GeneralMeasurementAdapter " + Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Protocol.InvalidEnumeratedValue"),
                                                  kvp.Key.Id.ToString(), typeof(ItemsChoiceType).Name));
                }
            }
        }
    }
}
