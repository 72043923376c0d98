/*
 * Base class for turning a stored instrument protocol into the XML customer structure. Adapt gets
 * the customer and its first fireplace from the location, then fills in fuel, system type,
 * pressure and altitude values, and adds boiler and tester data. Finally it places one adapted
 * measurement object into the fireplace items. AdaptMeasurement picks the measurement adapter by
 * protocol type, and TransformMeasurement is a hook that subclasses override to post-process
 * general measurements. The constructor sets only the device; the protected adapter fields must be
 * assigned before Adapt is called.
 */
using Obbera.Instrument;
using Obbera.Instrument.Obbera330General;
using VelleRex.Xml.International;
using System;
using System.Globalization;
using Obbera.Base;

namespace VelleRex.Model
{
    public abstract class MeasurementsAdapter_Int : IMeasurementsAdapter
    {
        /// <summary>
        /// Fuel id treated as test gas. For this fuel, CO2Max and O2Ref are not written.
        /// </summary>
        protected const ushort testgas = 99;
        protected Obbera330General device;
        protected ILocationToCustomerAdapter customerAdapter;
        protected FuelAdapter_Int fuelAdapterInt;
        protected SystemTypeAdapter systemTypeAdapter;
        protected CommonAdapters_Int.MeasValueAdapter measValueAdapter;

        protected BoilerAdapter boilerAdapter;
        protected TesterAdapter testerAdapter;
        protected ProtocolAdapter protocolAdapter;
        protected GeneralMeasurementAdapter generalMeasurementAdapter;
        protected DustParticleMeasurementAdapter_Int dustParticleMeasurementAdapter_Int;
        protected FourPaMeasurementAdapter fourPaMeasurementAdapter;
        protected ItalianMedianAdapter italianMedianAdapter;
        protected LeakageRateAdapter leakageRateAdapter;
        protected SmokeNumbersAdapter_Int smokeNumbersAdapter_Int;
        protected MeasurementsMerger<GeneralMeasType, ItemsChoiceType> smokeNumbersMerger_Int;

        /// <summary>
        /// The 'as' cast leaves device null when the given device is not an Obbera330General.
        /// </summary>
        public MeasurementsAdapter_Int(Device device)
        {
            this.device = device as Obbera330General;
        }

        public CustomerType Adapt(ProtocolInfo protocol)
        {
            // The customer adapter must return at least one fireplace, because Fireplace[0] is
            // read below without a check.
            CustomerType customer = this.customerAdapter.Adapt(protocol.Protocol.Location);
            App.Logger.Info(String.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(),"Logger.R.AdaptedCustomer"), protocol.Protocol.Location.strDeleteName));

            FireplaceType fireplace = customer.Fireplace[0];
            // Items starts as a one-slot array holding null and is replaced only when a
            // measurement is adapted.
            fireplace.Items = new object[1];

            ProtocolData protocolData = this.protocolAdapter.Adapt(protocol);
            string fuelName = protocolData.Fuel;
            ushort fuelId = protocol.Protocol.Location.usFuelId;

            // The fuel name from the protocol adapter is preferred. When it is null, the
            // location's own fuel name is used with the same id.
            var fuelData = new InstrumentFuelType() { Name = fuelName, Id = protocol.Protocol.Location.usFuelId, Aggregate = 0 };
            if (fuelName == null)
            {
                fuelData = new InstrumentFuelType() { Name = protocol.Protocol.Location.Fuel, Id = protocol.Protocol.Location.usFuelId, Aggregate = 0 };
            }

            fireplace.Fuel = this.fuelAdapterInt.Adapt(fuelData);
            fireplace.System = this.systemTypeAdapter.Adapt(protocol.Protocol.SystemType);
            // NaN marks an absent reading. Barometric pressure and altitude are set only when a
            // number is present, while absolute pressure is adapted unconditionally.
            if (!float.IsNaN(protocol.Protocol.PressureBarometric.Value.fValue))
            {
                fireplace.PressureBarometric = this.measValueAdapter.Adapt(protocol.Protocol.PressureBarometric);
            }

            if (!float.IsNaN(protocol.Protocol.Altitude.Value.fValue))
            {
                fireplace.Altitude = this.measValueAdapter.Adapt(protocol.Protocol.Altitude);
            }

            fireplace.PressureAbsolute = this.measValueAdapter.Adapt(protocol.Protocol.PressureAbsolute);

            // CO2Max and O2Ref are copied only for a mapped fuel that is not test gas, and only
            // when they are not NaN. Each Specified flag is set with its value so the XML
            // serializer writes that element.
            if (fireplace.Fuel != null && fuelId != testgas)
            {
                if (!float.IsNaN(protocolData.CO2Max))
                {
                    fireplace.Fuel.CO2Max = protocolData.CO2Max;
                    fireplace.Fuel.CO2MaxSpecified = true;
                }

                if (!float.IsNaN(protocolData.O2Ref))
                {
                    fireplace.Fuel.O2Ref = protocolData.O2Ref;
                    fireplace.Fuel.O2RefSpecified = true;
                }

                App.Logger.Info(String.Format(
                    CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Logger.R.AdaptedFuel"),
                    fuelName,
                    fireplace.Fuel.FuelId));
            }

            // The boiler and tester sections are attached only when their adapters return data.
            BoilerType boilerData = this.boilerAdapter.Adapt(protocolData);
            if (null != boilerData)
            {
                fireplace.Boiler = boilerData;
                App.Logger.Info(Localize.GetText(App.GetResourceManager(), "Logger.R.CreatedBoiler"));
            }

            TesterType testerData = this.testerAdapter.Adapt(protocolData);
            if (null != testerData)
            {
                fireplace.Tester = testerData;
                App.Logger.Info(Localize.GetText(App.GetResourceManager(), "Logger.R.CreatedBoiler"));
            }

            // The protocol type number selects the measurement adapter. A null result leaves the
            // initial one-slot Items array in place.
            object msAdapted = this.AdaptMeasurement(protocolData, fireplace.Fuel, protocol.Protocol.Type);
            if (null != msAdapted)
            {
                fireplace.Items = new object[1];
                fireplace.Items[0] = msAdapted;
                App.Logger.Info(String.Format(
                    CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Logger.R.AdaptedProtocol"),
                    protocol.Protocol.Type,
                    protocol.Protocol.EndTime,
                    fireplace.Items[0].GetType().Name));
            }

            return customer;
        }

        protected object AdaptMeasurement(ProtocolData protocolData, FuelType fuel, int measurementType)
        {
            // With no measurements, no measurement element is produced and the caller keeps its
            // default Items.
            if (0 == protocolData.Measurements.Count)
            {
                return null;
            }

            object myMeas = null;

            // A number that matches no named MeasurementType falls through to the default general
            // adapter.
            MeasurementType protType = (MeasurementType)measurementType;
            switch (protType)
            {
                // Smoke numbers, draught, ring gap, BImSchV and flue gas go through the general
                // adapter and then the TransformMeasurement hook. After that, the smoke-number
                // adapter is called with the same protocol data.
                case MeasurementType.SmokeNumbers:
                case MeasurementType.Draught:
                case MeasurementType.RingGap:
                    myMeas = this.generalMeasurementAdapter.Adapt(protocolData);
                    myMeas = this.TransformMeasurement(myMeas, measurementType);
                    this.smokeNumbersAdapter_Int.Adapt(protocolData);
                    break;

                // These types use the general adapter without the transform hook.
                case MeasurementType.MeasProgBImSchv1:
                case MeasurementType.MeasProgBImSchv1Vent:
                    myMeas = this.generalMeasurementAdapter.Adapt(protocolData);
                    break;

                case MeasurementType.BImSchV:
                case MeasurementType.FlueGas:
                    myMeas = this.generalMeasurementAdapter.Adapt(protocolData);
                    myMeas = this.TransformMeasurement(myMeas, measurementType);
                    this.smokeNumbersAdapter_Int.Adapt(protocolData);
                    break;

                case MeasurementType.HeatingCheckVentilationLossAirRatio:
                    myMeas = this.generalMeasurementAdapter.Adapt(protocolData);
                    break;

                // The dust, 4 Pa/EDeltaP, Italian median and leakage-rate families each have a
                // dedicated adapter, and the object it returns is used directly as the
                // measurement.
                case MeasurementType.DustParticles:
                case MeasurementType.DustParticlesTest:
                case MeasurementType.DustParticlesAcceptance:
                    myMeas = this.dustParticleMeasurementAdapter_Int.Adapt(protocolData);
                    break;

                case MeasurementType.EDeltaPProgramm:
                case MeasurementType.FourPaMeasurement:
                    myMeas = this.fourPaMeasurementAdapter.Adapt(protocolData);
                    break;

                case MeasurementType.ItalianMedian:
                    myMeas = this.italianMedianAdapter.Adapt(protocolData);
                    break;

                case MeasurementType.MeasProgMaintest:
                case MeasurementType.MeasProgPretest:
                case MeasurementType.MeasProgLeakageRate:
                    myMeas = this.leakageRateAdapter.Adapt(protocolData);
                    break;

                default:
                    myMeas = this.generalMeasurementAdapter.Adapt(protocolData);
                    break;
            }

            return myMeas;
        }

        /// <summary>
        /// The default hook returns the object unchanged. OnlineValuesAdapter_Int overrides it.
        /// </summary>
        protected virtual object TransformMeasurement(object measurement, int protocolType)
        {
            // don't need transformation as default
            return measurement;
        }
    }
}
