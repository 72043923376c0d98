namespace VelleRex.Model.Obbera320
{
  using VelleRex.Xml.International;
  using Obbera.Instrument;
  using VelleRex.Model.Obbera330_2010;

  /// <summary>
  /// This class encapsulates all information and actions directly related to the Obbera 320 instrument version 2010 with an International interface.
  /// </summary>
  /// <remarks>
  /// Actions and implementation are different depending on the version of the instrument, so there are different versions of this class. For every
  /// implementation of Instrument there is a class hierarchy like this described for the Obbera 320 version 2010; this is a particular named class.
  /// Classes used for the same instrument model and support different interface maintain their hierarchical relationship through Int/Ger suffixes.
  /// All the differences between classes of the same hierarchy lay in language-related implementation.
  /// </remarks>
  public class Instrument320_Int : Instrument330_2010_Int
  {
    #region Constructor
    /// <summary>
    /// Constructor of the class.
    /// It just calls the base class constructor.
    /// </summary>
    /// <param name="device">The device with which this Instrument object comunicates. It cannot be null.</param>
    public Instrument320_Int(Device device) : base(device)
    {
    }
    #endregion
  }
}
