namespace VelleRex.Model.Obbera320
{
  using VelleRex.Xml.International;
  using Obbera.Instrument;
  using VelleRex.Model.Obbera330_2010;

  /// <summary>
  /// This class encapsulates all information and actions directly related to the Obbera 300 instrument version 2018 with an International interface.
  /// </summary>
  /// <remarks>
  /// Actions and implementation are different depending on the version of the instrument, so there are different versions of this class. For every
  /// implementation of Instrument there is a class hierarchy like this described for the Obbera 300 version 2018; this is a particular named class.
  /// Classes used for the same instrument model and support different interface maintain their hierarchical relationship through Int/Ger suffixes.
  /// All the differences between classes of the same hierarchy lay in language-related implementation.
  /// </remarks>
  public class Instrument300_2018_Int : Instrument330_2010_Int
  {
    #region Constructor
    /// <summary>
    /// Constructor of the class.
    /// It just calls the base class constructor.
    /// </summary>
    /// <param name="device">The device with which this Instrument object comunicates. It cannot be null.</param>
    public Instrument300_2018_Int(Device device) : base(device)
    {
    }
    #endregion

    #region Methods
    /// <summary>
    /// Creates a CustomerToLocationAdapter for this model. This implementation creates a CustomerToLocationAdapter300_2018_Int object.
    /// </summary>
    /// <returns>The CustomerToLocationsAdapter created</returns>
    protected override CustomerToLocationAdapter330_2010_Int CreateCustomerToLocationsAdapter()
    {
      // The 300 2018 adapter replaces the 2010 adapter for customer-to-location conversion. All
      // other behaviour is inherited from the 2010 instrument.
      return new CustomerToLocationAdapter300_2018_Int(Device);
    }

    /// <summary>
    /// Creates a LocationToCustomerAdapter for this model. This implementation creates a LocationToCustomerAdapter300_2018 object.
    /// </summary>
    /// <returns>The LocationToCustomerAdapter created</returns>
    protected override LocationToCustomerAdapter330_2010 CreateLocationToCustomerAdapter()
    {
      // The 300 2018 location adapter adds the address fields and the rules for new folders and
      // new locations on top of the 2010 mapping.
      return new LocationToCustomerAdapter300_2018();
    }
    #endregion
  }
}
