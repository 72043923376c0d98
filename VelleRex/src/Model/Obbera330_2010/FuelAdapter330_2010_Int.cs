namespace VelleRex.Model.Obbera330_2010
{
  using Obbera.Instrument;
  using Obbera.Instrument.Obbera330General;
  using VelleRex.Xml.International;

  /// <summary>
  /// FuelTypes adapter class specific for Obbera 330 version 2010.
  /// There are no special implementation details for this instrument version, but an object is created for abstraction purposes.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use FuelAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class FuelAdapter330_2010_Int : FuelAdapter_Int
  {
    #region Constructors
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="device">The Device object</param>
    /// <exception cref="Exception">Conversion exceptions</exception>
    public FuelAdapter330_2010_Int(Device device)
    {
      this.device = device as Obbera330General;
    }
    #endregion
  }
}
