/*
 * Value types for readings taken from an instrument, fuel types reported by it and the result of
 * checking a location. Measurement keys raw values with their error state by channel;
 * MeasurementNoFloat holds the same readings already formatted as text.
 */
using System;
using System.Collections.Generic;
using Obbera.Base;
using Obbera.Instrument;
using ERRORTYPE = VelleRex.Xml.International.ErrorType;

namespace VelleRex.Model
{
    public struct Measurement
    {
        public DateTime Time;
        public Dictionary<ChannelData, Tuple<float, ERRORTYPE>> MeasuredValues;
    }

    /// <summary>
    /// Analog to Measurement, but the floats are already formatted into strings
    /// </summary>
    public struct MeasurementNoFloat
    {
        public DateTime Time;
        public Dictionary<ChannelData, string> MeasuredValues;
    }

    public struct InstrumentFuelType
    {
        public int Id;
        public string Name;
        public int Aggregate;
    }

    public enum LocationValidityStatus
    {
        Valid = 0,
        DuplicateCustomer = 1,
        DuplicateLocation = 2,
        AlreadyOnDevice = 3,

        /// <summary>
        /// Failure members start here: InvalidCustomer is 17, InvalidLocation 18 and InvalidFuel
        /// 19, while the non-failure cases stay below 16.
        /// </summary>
        Invalid = 16,
        InvalidCustomer = Invalid + 1,
        InvalidLocation = Invalid + 2,
        InvalidFuel = Invalid + 3

    }

}
