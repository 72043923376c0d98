using System.Collections.Generic;
using Obbera.Instrument;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    /// <summary>
    /// Turns one customer into the instrument locations of its fireplaces, each with its validity.
    /// </summary>
    public interface ICustomerToLocationAdapter
    {
        List<LocationInfo> Adapt(CustomerType customer);
    }

    /// <summary>
    /// Turns an instrument location back into a customer with one fireplace.
    /// </summary>
    public interface ILocationToCustomerAdapter
    {
        CustomerType Adapt(LocationDescr location);
    }

    /// <summary>
    /// Turns one protocol read from the instrument into a customer holding its measurement.
    /// </summary>
    public interface IMeasurementsAdapter
    {
        CustomerType Adapt(ProtocolInfo protocol);
    }

    /// <summary>
    /// Reads the instrument's current values into a fireplace; the argument is not used.
    /// </summary>
    public interface IOnlineValuesAdapter
    {
        FireplaceType Adapt(object dontCare);
    }

    /// <summary>
    /// Merges several measurements of type T into one.
    /// </summary>
    public interface IMeasurementsMerger<T, TChoice> where T : IMeasurementType<TChoice>, new()
    {
        T Adapt(List<T> measurements);
    }
}
