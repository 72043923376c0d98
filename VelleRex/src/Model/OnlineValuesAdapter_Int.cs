/*
 * Adapts the analyzer's live values into a single fireplace instead of a stored protocol. Adapt
 * reads the current fuel from the device and converts it. It then reads the actual measurement
 * array and turns it into ProtocolData through ActualMeasurementAdapter_Int. That data goes
 * through the inherited AdaptMeasurement as a flue-gas measurement. The overridden
 * TransformMeasurement replaces the oil-derivative value of a general measurement with a boolean.
 */
using System;
using System.Globalization;
using Obbera.Base;
using Obbera.Instrument;
using Obbera.Instrument.Obbera330General;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    public abstract class OnlineValuesAdapter_Int : MeasurementsAdapter_Int, IOnlineValuesAdapter
    {
        protected ActualMeasurementAdapter_Int measurementAdapter;
        public OnlineValuesAdapter_Int(Device device, CultureInfo culture)
            : base(device)
        {
            // The live measurement adapter is created here with the given culture. The other
            // adapter fields still have to be set by subclasses.
            this.measurementAdapter = new ActualMeasurementAdapter_Int(device, culture);
        }

        /// <summary>
        /// The argument is ignored; all data comes from the device held by the base class.
        /// </summary>
        public FireplaceType Adapt(object dontCare)
        {
            FireplaceType fireplace = new FireplaceType();
            // Live values have no stored fireplace, so a fixed number "0" is used.
            fireplace.FireplaceNumber = "0";

            FuelData actualFuelData = this.device.GetActualFuelData();
            int fuelID = actualFuelData.FuelID;
            // Without a fuel name, the fireplace gets no fuel. For test gas, the fuel is kept but
            // CO2Max and O2Ref are left unset.
            if (!String.IsNullOrEmpty(actualFuelData.Name))
            {
                var fuelData = new InstrumentFuelType() { Id = actualFuelData.FuelID, Name = actualFuelData.Name, Aggregate = 0 };
                fireplace.Fuel = this.fuelAdapterInt.Adapt(fuelData);
                if (fireplace.Fuel != null && fuelID != testgas)
                {
                    fireplace.Fuel.CO2Max = actualFuelData.fCO2max;
                    fireplace.Fuel.CO2MaxSpecified = true;
                    fireplace.Fuel.O2Ref = actualFuelData.fO2Bezug;
                    fireplace.Fuel.O2RefSpecified = true;
                    App.Logger.Info(String.Format(
                        CultureInfo.CurrentCulture,
                        Localize.GetText(App.GetResourceManager(), "Logger.O.AdaptedFuel"),
                        actualFuelData.Name,
                        fireplace.Fuel.FuelId));
                }
            }

            // The flue-gas type is fixed here for choosing the adapter. The device's own
            // measurement type is stored separately in protocolData.MeasurementTypeId.
            MeasurementType measurementType = MeasurementType.FlueGas;
            this.measurementAdapter.MeasurementType = measurementType;

            var actualMeasurement = this.device.GetActualMeasurement();
            App.Logger.Info("=== Current values read from analyzer ===");
            for (int i = 0; i < actualMeasurement.Length; i++)
            {
                App.Logger.Info(actualMeasurement[i].Name + " " + actualMeasurement[i].NameZIV + " " + actualMeasurement[i].ValueAsString + " " + actualMeasurement[i].Unit + " " + actualMeasurement[i].Error);
            }
        
            ProtocolData protocolData = this.measurementAdapter.Adapt(actualMeasurement);
            protocolData.MeasurementTypeId = this.device.GetActualMeasurementType();
            App.Logger.Info(Localize.GetText(App.GetResourceManager(), "Logger.O.LoadedProtocol"));

            object msAdapted = this.AdaptMeasurement(protocolData, fireplace.Fuel, (int)measurementType);
            if (null != msAdapted)
            {
                fireplace.Items = new object[1];
                fireplace.Items[0] = msAdapted;
                App.Logger.Info(String.Format(
                    CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Logger.O.AdaptedProtocol"),
                    measurementType,
                    msAdapted.GetType().Name));
            }

            return fireplace;
        }

        /// <summary>
        /// Finds the first OilDeriv entry and replaces its MeasValueType with a bool that is true
        /// only when the value is exactly 0. Example: 0.0 becomes true and 1.5 becomes false. The
        /// cast to GeneralMeasType throws for any other object, and without an OilDeriv entry the
        /// measurement is returned unchanged.
        /// </summary>
        protected override object TransformMeasurement(object measurement, int protocolType)
        {
            GeneralMeasType gmt = (GeneralMeasType)measurement;
            int oilderivIndex = -1;
            for (int i = 0; i < gmt.ItemsElementName.Length; i++)
            {
                if (ItemsChoiceType.OilDeriv == gmt.ItemsElementName[i])
                {
                    oilderivIndex = i;
                    break;
                }
            }

            if (-1 != oilderivIndex)
            {
                MeasValueType oilDeriv = (MeasValueType)gmt.Items[oilderivIndex];
                gmt.Items[oilderivIndex] = (0f == oilDeriv.Value);
            }

            return measurement;
        }
    }
}
