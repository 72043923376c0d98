using System;
using System.Collections.Generic;
using System.Linq;
using Obbera.Base;
using Obbera.Instrument;
using Obbera.Instrument.Obbera330General;
using VelleRex.Utils;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// Turns one batch of live readings into a ProtocolData with a single measurement. Start and
    /// end time both come from the device clock, not the PC clock.
    /// </summary>
    public class ActualMeasurementAdapter_Int : ProtocolAdapter, IAdapter<ActualMeasurementValue[], ProtocolData>
    {
        private MeasurementType measurementType;
        private Device Device = null;

        public ActualMeasurementAdapter_Int(Device device, System.Globalization.CultureInfo culture) : base(device)
        {
            Device = device;
            Culture = culture;
        }

        /// <summary>
        /// Adapter from ActualMeasurement to Data.Protocol
        /// </summary>
        /// <param name="measurements">ActualMeasurement coming from Lib330 unplugged, contains measurement values</param>
        /// <returns>Corresponding Protocol data structure</returns>
        public ProtocolData Adapt(ActualMeasurementValue[] measurements)
        {
            ProtocolData protocol = new ProtocolData();
            // set time, it will be overwritten if valid protocol type
            protocol.StartTime = this.Device.DateTime;
            protocol.EndTime = protocol.StartTime;
            protocol.Channels = new List<ChannelData>();
            protocol.ChannelsNoFloat = new List<ChannelData>();
            protocol.Measurements = new List<Measurement>();
            protocol.MeasurementsNoFloat = new List<MeasurementNoFloat>();
            // there is only one measurement
            Measurement m = new Measurement();
            MeasurementNoFloat mNF = new MeasurementNoFloat();
            // This is the PC clock, so it can differ from StartTime, which is taken from the
            // device.
            m.Time = DateTime.Now;
            m.MeasuredValues = new System.Collections.Generic.Dictionary<ChannelData, Tuple<float, ErrorType>>();
            mNF.MeasuredValues = new System.Collections.Generic.Dictionary<ChannelData, string>();
            protocol.Measurements.Add(m);
            protocol.MeasurementsNoFloat.Add(mNF);
            // At first we have to know the measurement type
            protocol.MeasurementTypeId = "MEAS_UNKNOWN";
            // Adapt channels
            for (int i = 0; i < measurements.Length; i++)
            {
                ActualMeasurementValue mv = measurements[i];
                ChannelData protocolChannel = new ChannelData();
                // The channel id depends on the MeasurementType property, which must be set before
                // Adapt is called. Adapt itself never assigns it.
                protocolChannel.Id = GetChannelId(measurementType, mv.NameZIV);
                protocolChannel.Name = mv.NameZIV;
                try
                {
                    protocolChannel.Unit = SafeGetValue<UnitType>(mv.UnitZIV);
                }
                catch (Exception)
                {
                    // An unknown unit does not drop the reading. The channel is still added,
                    // marked as ignored and given UNIT_NONE.
                    protocolChannel.Id = ProtocolAdapter.IgnoredChannelId;
                    protocolChannel.Unit = UnitType.UNIT_NONE;
                }
                // Channels on the no-float list keep the raw string. All other channels are parsed
                // into a float.
                if (ProtocolHelper.IsAllowedNoFloatChannel(mv.NameZIV))
                {
                    protocol.ChannelsNoFloat.Add(protocolChannel);
                    // Insert measured value into protocol
                    mNF.MeasuredValues.Add(protocolChannel, mv.ValueAsString);
                }
                else
                {
                    protocol.Channels.Add(protocolChannel);
                    // Insert measured value into protocol
                    Tuple<float, ErrorType> value = ExtractMeasuredValue(mv.ValueAsString);
                    
                    // Fill in with error type, e.g. O2 is out of range
                    ErrorType error = ErrorType.ERR_NONE;
                    try
                    {
                        error = SafeGetValue<ErrorType>(mv.Error);
                    }
                    catch (Exception)
                    {
                        // An unknown error code leaves ERR_NONE as the error but marks the channel
                        // as ignored.
                        protocolChannel.Id = ProtocolAdapter.IgnoredChannelId;
                    }
                    // Note that at the H9240 level all values is measured in the same time
                    // To put all the values together we insert all of them on the position 0
                    protocol.Measurements[0].MeasuredValues[protocolChannel] = new System.Tuple<float, ErrorType>(value.Item1, error);
                }
            }
            return protocol;
        }
        public MeasurementType MeasurementType { get => measurementType; set => measurementType = value; }
    }
}
