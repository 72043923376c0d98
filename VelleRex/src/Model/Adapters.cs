/*
 * Turns protocol data and instrument location records into XML schema objects (tester, boiler,
 * customer, measured values, soot and oil readings), and merges several records of one schema type
 * into a single record. Many schema objects hold two arrays side by side, Items and
 * ItemsElementName, where index i of one describes index i of the other, so every adapter appends
 * to both lists together. AdaptersHelper writes Date and Time as the first two items of a list.
 * MeasurementsMerger sorts on those first two items, so records it merges need them in that
 * position. Measured values that carry an error always get the value 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Obbera.Base;
using VelleRex.Utils;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// Pairs a schema element choice with a unit, so the merger treats the same element in two
    /// different units as two separate entries.
    /// </summary>
    public class ChoiceUnit<TChoice>
    {
        public ChoiceUnit(TChoice choiceType, UnitType unitType)
        {
            ChoiceType = choiceType;
            UnitType = unitType;
        }

        public TChoice ChoiceType { get; set; }
        public UnitType UnitType { get; set; }
    }

    public class TesterAdapter : IAdapter<ProtocolData, TesterType>
    {
        /// <summary>
        /// Returns null when TesterName is null or empty, so the tester element can be left out;
        /// otherwise TesterNumber is always "0".
        /// </summary>
        public TesterType Adapt(ProtocolData data)
        {
            if(!string.IsNullOrEmpty(data.TesterName))
            {
                return new TesterType 
                { 
                    TesterNumber = "0",
                    Address = new AddressType 
                    { 
                        Name = data.TesterName 
                    }
                };
            }
            return null;
        }
    }

    public class BoilerAdapter : IAdapter<ProtocolData, BoilerType>
    {
        public BoilerType Adapt(ProtocolData data)
        {
            // NaN means the nominal power was never set. Otherwise it is written with no decimals
            // and invariant formatting, so for example 24.6 becomes "25".
            if(!float.IsNaN(data.NominalPower))
            {
                return new BoilerType() 
                {
                    BoilerPower = data.NominalPower.ToString("F0", CultureInfo.InvariantCulture)
                };
            }
            return null;
        }
    }

    /// <summary>
    /// Adaper from Dictionary type to MeasValueType type
    /// Convert each key,value entry of the type Dictionary<ChannelData,Tuple<float,ErrorType>>
    /// in the type MeasValueType
    /// </summary>
    public class MeasuredValueAdapter : IAdapter<KeyValuePair<ChannelData, Tuple<float, ErrorType>>, MeasValueType>
    {
        /// <summary>
        /// The unit and average flag come from the channel key, and the value and error come from
        /// the tuple.
        /// </summary>
        public MeasValueType Adapt(KeyValuePair<ChannelData, Tuple<float, ErrorType>> entry)
        {
            MeasValueType measuredValue = new MeasValueType();
            ChannelData key = entry.Key;
            measuredValue.Unit = key.Unit;
            measuredValue.Average = key.Average;
            measuredValue.AverageSpecified = true;
            measuredValue.Error = entry.Value.Item2;
            measuredValue.ErrorSpecified = true;
            // For example, (12.5, ERR_NONE) is written as 12.5, while 12.5 with any other error is
            // written as 0.
            measuredValue.Value = (measuredValue.Error!= ErrorType.ERR_NONE ? 0 : entry.Value.Item1);

            return measuredValue;
        }

        /// <summary>
        /// Unlike the entry overload, this one always writes AVG_NONE and always marks the average
        /// as present.
        /// </summary>
        public static MeasValueType CreateMeasureValue(float value, UnitType unit, ErrorType error)
        {
            MeasValueType measuredValue = new MeasValueType();
            measuredValue.Unit = unit;
            measuredValue.Average = AvgType.AVG_NONE;
            measuredValue.AverageSpecified = true;
            measuredValue.Error = error;
            measuredValue.ErrorSpecified = true;
            measuredValue.Value = (measuredValue.Error != ErrorType.ERR_NONE ? 0 : value);
            return measuredValue;
        }

        /// <summary>
        /// A NaN value becomes ERR_NOT_VALID with the value 0. The caller decides whether the average
        /// flag is emitted.
        /// </summary>
        public static MeasValueType CreateMeasureValue(float value, UnitType unit, bool showAverage)
        {
            MeasValueType measuredValue = new MeasValueType
            {
                Unit = unit,
                Average = AvgType.AVG_NONE,
                AverageSpecified = showAverage,
                Error = (float.IsNaN(value) ? ErrorType.ERR_NOT_VALID : ErrorType.ERR_NONE),
                ErrorSpecified = true
            };
            // For example, NaN becomes ERR_NOT_VALID with the value 0, and 3.2 becomes ERR_NONE
            // with the value 3.2.
            measuredValue.Value = (measuredValue.Error != ErrorType.ERR_NONE ? 0 : value);
            return measuredValue;
        }
    }

    public abstract class LocationToCustomerAdapter : ILocationToCustomerAdapter, IAdapter<Obbera.Instrument.LocationDescr, CustomerType>
    {
        /// <summary>
        /// Subclasses supply the customer id and the fireplace name through the two abstract hooks.
        /// The id is checked before anything else is built, and a bad character throws, so no
        /// customer is returned. The address fields are copied directly from the location and may
        /// be null.
        /// </summary>
        public virtual CustomerType Adapt(Obbera.Instrument.LocationDescr location)
        {
            //NOTE: the data is defined as follow in lib330:
            //1. If any field is not filled in the manager it's null
            //2. The data is stored in the same order they're defined in the manager
            CustomerType customerCYMEMEX = new CustomerType();
            // inject any additional data from HMI
            customerCYMEMEX.CustomerId = GetCustomerId(location);
            // Ensure CustomerId supports only a subset of characters
            CheckAllowedCharacters(customerCYMEMEX.CustomerId);
            customerCYMEMEX.Address = new AddressType();
            customerCYMEMEX.Address.Name = location.strName;
            customerCYMEMEX.Address.Street = location.strRoad;
            customerCYMEMEX.Address.Postcode = location.strZIP;
            customerCYMEMEX.Address.City = location.strCity;

            customerCYMEMEX.Fireplace = new FireplaceType[1];     // cymemex requires the fireplace info, so it must have one
            customerCYMEMEX.Fireplace[0] = new FireplaceType();
            customerCYMEMEX.Fireplace[0].Address = new AddressType();
            // Inject firePlace data from HMI if set
            var name = GetFireplaceName(location);
            // If the hook returns null, the fireplace address name stays unset.
            if (name != null)
            {
                customerCYMEMEX.Fireplace[0].Address.Name = name;
            }
            // Connect fireplace number and name in case the name is a valid number
            int number = -1;
            // A null or non-numeric name fails TryParse, so no number is set. A name such as "12"
            // also becomes FireplaceNumber "12", while "Boiler room" does not.
            if (int.TryParse(customerCYMEMEX.Fireplace[0].Address.Name, out number))
            {
                customerCYMEMEX.Fireplace[0].FireplaceNumber = customerCYMEMEX.Fireplace[0].Address.Name;
            }

            return customerCYMEMEX;
        }

        /// <summary>
        /// The id must not be null, because the loop reads its Length first. The check stops at the
        /// first disallowed character.
        /// </summary>
        private void CheckAllowedCharacters(string customerId)
        {
            for (int i = 0; i < customerId.Length; i++)
            {
                char character = customerId[i];
                var charCode = Convert.ToInt32(character);
                // Allowed characters are:
                //      space, numbers, a-z, A-Z, ()*+,-./, :, ;, =, _
                if ((charCode != 32) && // Allow Space
                    // Allow Numbers
                    (!(charCode >= 48 && charCode <= 57)) &&
                    // Allow Uppercase Letters
                    (!(charCode >= 65 && charCode <= 90)) &&
                    // Allow Lowercase Letters
                    (!(charCode >= 97 && charCode <= 122)) &&
                    // Other special allowed characters ()*+,-./ => [40,47]
                    (!(charCode >= 40 && charCode <= 47)) &&
                    // Other special allowed characters ":" => [[58]]
                    (!(charCode == 58)) &&
                    // Other special allowed characters ";" => [[59]]
                    (!(charCode == 59)) &&
                    // Other special allowed characters "=" => [[61]]
                    (!(charCode == 61)) &&
                    // Other special allowed characters "_" => [[95]]
                    (!(charCode == 95))
                )
                {
                    // The localized message is formatted with the bad character and the whole id.
                    // For example, "AB-12/3" passes, while "Müller" throws at 'ü', whose code 252
                    // is outside every allowed range.
                    throw new System.Exception(string.Format(Obbera.Base.Localize.GetText(App.GetResourceManager(),
                        "CustomerId.InvalidCharacter"), character, customerId));
                }
            }
        }

        /// <summary>
        /// Retrieve the fireplace name entered by the HMI.
        /// </summary>
        /// <param name="location"></param>
        /// <returns>Name of the fireplace</returns>
        protected abstract string GetFireplaceName(Obbera.Instrument.LocationDescr location);

        /// <summary>
        /// Retrieve the customer id entered by the HMI.
        /// </summary>
        /// <param name="location"></param>
        /// <returns>Id of the customer</returns>
        protected abstract string GetCustomerId(Obbera.Instrument.LocationDescr location);
    }
    /// <summary>
    /// Merges a list of T into a single T object
    /// </summary>
    /// <typeparam name="T">Type implementing IMeasurementType<TChoice></typeparam>
    /// <typeparam name="TChoice">Enum type defined in IMeasurementType<TChoice>.ItemsElementName</typeparam>
    public class MeasurementsMerger<T, TChoice> : IMeasurementsMerger<T, TChoice>, IAdapter<List<T>, T>
        where T : IMeasurementType<TChoice>, new()
    {
        /// <summary>
        /// A null or empty list returns default(T). A single record is returned as it is, without
        /// sorting.
        /// </summary>
        public T Adapt(List<T> measurements)
        {
            if(null == measurements
                || 0 == measurements.Count)
            {
                return default(T);
            }

            if(1 == measurements.Count)
            {
                return measurements[0];
            }

            // Sorts the caller's list in place, oldest first, so that items from later records
            // overwrite items from earlier ones.
            measurements.Sort(Compare);

            T genericResult = new T();
            var choices = new List<ChoiceUnit<TChoice>>();
            var items = new List<object>();
            foreach(T measurement in measurements)
            {
                TChoice[] itemsChoice = measurement.ItemsElementName;
                object[] measurementItems = measurement.Items;

                // The loop runs over ItemsElementName and reads Items at the same index, so the
                // two arrays are expected to have the same length.
                for(int i = 0; i < itemsChoice.Length; i++)
                {
                    //check for repeated value temperature and replace it
                    // merge data based on type and unit instances
                    UnitType unitType = UnitType.UNIT_NONE;
                    // Items that are not a MeasValueType, such as Date or Time, are keyed with
                    // UNIT_NONE.
                    MeasValueType mvt = measurementItems[i] as MeasValueType;
                    if(null != mvt )
                    {
                        unitType = mvt.Unit;
                    }
                    var cu = new ChoiceUnit<TChoice>(itemsChoice[i], unitType);
                    int index = choices.FindIndex(choice => (choice.ChoiceType.Equals(cu.ChoiceType)
                        && choice.UnitType.Equals(cu.UnitType)));
                    // An entry keeps the position where its key first appeared, but takes the
                    // value of the latest record. For example, two records that both have Date
                    // give one Date item, holding the newer date.
                    if(-1 == index)
                    {
                        choices.Add(cu);
                        items.Add(measurementItems[i]);
                    }
                    else //update the values, they're more recents
                    {
                        choices[index] = cu;
                        items[index] = measurementItems[i];
                    }
                }
            }

            var choicesToAdd = new List<TChoice>();
            foreach(var choice in choices)
            {
                choicesToAdd.Add(choice.ChoiceType);
            }

            genericResult.ItemsElementName = choicesToAdd.ToArray();
            genericResult.Items = items.ToArray();

            return genericResult;
        }

        /// <summary>
        /// Expects Items[0] to be a DateTime and Items[1] to be a CustomFormatTime, which is the
        /// layout AdaptMeasurementType builds. Any other layout makes a cast throw during the sort.
        /// </summary>
        int Compare(T x, T y)
        {
            object[] xItems = x.Items;
            object[] yItems = y.Items;
            int result;
            result = ((DateTime)xItems[0]).CompareTo((DateTime)yItems[0]);
            if(0 != result)
            {
                return result;
            }
            else
            {
                // The time part is only compared when the dates are equal.
                result = ((DateTime)(CustomFormatTime)xItems[1]).CompareTo((DateTime)(CustomFormatTime)yItems[1]);
            }
            return result;
        }
    }

    internal static class AdaptersHelper
    {
        /// <summary>
        /// An id that SafeGetValue rejects is logged and becomes MEAS_UNKNOWN, so callers never see
        /// the exception.
        /// </summary>
        public static ProtocolType GetProtocolType(string measurementTypeId)
        {
            ProtocolType type = ProtocolType.MEAS_UNKNOWN;
            try
            {
                type = ProtocolHelper.SafeGetValue<ProtocolType>(measurementTypeId);
            }
            catch (Exception)
            {
                string.Format(CultureInfo.CurrentCulture, Localize.GetText(
                    App.GetResourceManager(), "Logger.Protocol.InvalidProtocolType"), 
                    measurementTypeId, typeof(string).Name);

                App.Logger.Info("GetProtocolType error");
                type = ProtocolType.MEAS_UNKNOWN;
            }
            return type;
        }

        /// <summary>
        /// Appends to the caller's lists in this order: Date, Time, then MeasurementType if there
        /// is one. The lists should be empty on entry so that Date and Time land at indexes 0 and
        /// 1.
        /// </summary>
        public static ProtocolType AdaptMeasurementType(ProtocolData protocolData, List<Object> items, List<ItemsChoiceType> itemChoices)
        {
            itemChoices.Add(ItemsChoiceType.Date);
            items.Add(protocolData.StartTime.Date);
            itemChoices.Add(ItemsChoiceType.Time);
            // Keep the time part only, as date part is added separately
            items.Add(new CustomFormatTime(new DateTime(protocolData.StartTime.TimeOfDay.Ticks)));

            var type = AdaptersHelper.GetProtocolType(protocolData.MeasurementTypeId);
            // The MeasurementType item is added whenever the id is not empty, even when parsing
            // fell back to MEAS_UNKNOWN.
            if (protocolData.MeasurementTypeId != string.Empty)
            {
                itemChoices.Add(ItemsChoiceType.MeasurementType);
                items.Add(type);
            }
            return type;
        }
    }
    public class SmokeNumbersAdapter_Int : IAdapter<ProtocolData, GeneralMeasType>
    {
        /// <summary>
        /// Returns null when none of the checked fields is set. Otherwise it writes the Date, Time
        /// and MeasurementType header, then any soot readings in the order 1, 2, 3, average, then
        /// the oil derivate.
        /// </summary>
        public GeneralMeasType Adapt(ProtocolData protocolData)
        {
            //Validate overall data - exclude not filled data to avoid unnecessary file size
            bool anyValueSet = !float.IsNaN(protocolData.HCTemperature) ||
                                    !float.IsNaN(protocolData.SmokeNumber1) ||
                                    !float.IsNaN(protocolData.SmokeNumber2) ||
                                    !float.IsNaN(protocolData.SmokeNumber3) ||
                                    !float.IsNaN(protocolData.SmokeNumberAverage) ||
                                    protocolData.OilDerivateSpecified;

            if (!anyValueSet)
            {
                return null;
            }

            GeneralMeasType genType = new GeneralMeasType();
            List<ItemsChoiceType> itemChoices = new List<ItemsChoiceType>();
            List<Object> items = new List<object>();

            AdaptersHelper.AdaptMeasurementType(protocolData, items, itemChoices);

            //Soot Part
            if (!float.IsNaN(protocolData.SmokeNumber1))
            {
                itemChoices.Add(ItemsChoiceType.Soot_1);
                // Soot readings have no unit and no error, so the value passes through unchanged.
                items.Add(MeasuredValueAdapter.CreateMeasureValue(protocolData.SmokeNumber1, UnitType.UNIT_NONE, ErrorType.ERR_NONE));
            }
            if (!float.IsNaN(protocolData.SmokeNumber2))
            {
                itemChoices.Add(ItemsChoiceType.Soot_2);
                items.Add(MeasuredValueAdapter.CreateMeasureValue(protocolData.SmokeNumber2, UnitType.UNIT_NONE, ErrorType.ERR_NONE));
            }
            if (!float.IsNaN(protocolData.SmokeNumber3))
            {
                itemChoices.Add(ItemsChoiceType.Soot_3);
                items.Add(MeasuredValueAdapter.CreateMeasureValue(protocolData.SmokeNumber3, UnitType.UNIT_NONE, ErrorType.ERR_NONE));
            }
            if (!float.IsNaN(protocolData.SmokeNumberAverage))
            {
                itemChoices.Add(ItemsChoiceType.SootAvg);
                items.Add(MeasuredValueAdapter.CreateMeasureValue(protocolData.SmokeNumberAverage, UnitType.UNIT_NONE, ErrorType.ERR_NONE));
            }
            //Oil derivate Part
            if (protocolData.OilDerivateSpecified)
            {
                itemChoices.Add(ItemsChoiceType.OilDeriv);
                // The oil derivate is stored as its raw value, not as a MeasValueType.
                items.Add(protocolData.OilDerivate);
            }
            // The two arrays are built from lists that were appended to together, so their indexes
            // line up.
            genType.ItemsElementName = itemChoices.ToArray();
            genType.Items = items.ToArray();

            return genType;
        }
    }
}
