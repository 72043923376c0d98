namespace VelleRex.Model.Obbera320
{
  using VelleRex.Xml.International;
  using System;
  using Obbera.Instrument;
  using VelleRex.Model.Obbera330_2010;

  /// <summary>
  /// This class encapsulates all information and actions directly related to the Obbera 300 instrument version 2018 BLE with an International interface.
  /// </summary>
  /// <remarks>
  /// Actions and implementation are different depending on the version of the instrument, so there are different versions of this class. For every
  /// implementation of Instrument there is a class hierarchy like this described for the Obbera 300 version 2018 BLE; this is a particular named class.
  /// Classes used for the same instrument model and support different interface maintain their hierarchical relationship through Int/Ger suffixes.
  /// All the differences between classes of the same hierarchy lay in language-related implementation.
  /// </remarks>
  public class Instrument300_2018_BLE_Int : Instrument330_2010_Int
  {
    #region Members
    /// <summary>
    /// String indicating that this operation is not supported on BLE.
    /// </summary>
    private const string ONLY_SUPPORTED_WITH_USB = "only supported via USB";

    #endregion

    #region Constructor
    /// <summary>
    /// Constructor of the class.
    /// It just calls the base class constructor.
    /// </summary>
    /// <param name="device">The device with which this Instrument object comunicates. It cannot be null.</param>
    public Instrument300_2018_BLE_Int(Device device) : base(device)
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// On BLE instruments, the Instrument properties are always returned as none (terminal ok is not supported)
    /// </summary>
    public override InstrumentPropertiesType Properties
    {
        // The default value for this type is returned, so no property flags are reported for BLE
        // connections.
        get { return default(InstrumentPropertiesType); }
    }
    #endregion Properties

    #region Instrument methods
    /// <summary>
    /// Sends locations to the instrument.
    /// It will throw an exception because this operation is not supported on BLE
    /// </summary>
    /// <param name="locations">The locations to send</param>
    /// <returns>Number of locations sent to the device</returns>
    protected override int SendLocationsToDevice(LocationDescr[] locations)
    {
      // Location upload always fails over BLE. Driver.SendLocationsToInstrument turns this into
      // STATE_ERROR with this message.
      throw new NotImplementedException(ONLY_SUPPORTED_WITH_USB);
    }
    #endregion
  }
}
