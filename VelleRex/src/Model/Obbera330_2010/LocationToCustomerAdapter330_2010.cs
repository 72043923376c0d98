namespace VelleRex.Model.Obbera330_2010
{
  using Obbera.Instrument;
  using VelleRex.Xml.International;
  using VelleRex.Utils;

  /// <summary>
  /// LocationToCustomerAdapter class for Obbera 330 v. 2010.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use LocationToCustomerAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class LocationToCustomerAdapter330_2010 : LocationToCustomerAdapter
  {
    #region Methods
    /// <summary>
    /// Gets the customer ID from the given location.
    /// </summary>
    /// <param name="location">The LocationDescr struct that comes from DLL operations.</param>
    /// <returns>The customer ID.</returns>
    protected override string GetCustomerId(LocationDescr location)
    {
      // On this model the customer ID is stored in the folder field.
      return location.strFolder;
    }

    /// <summary>
    /// Gets the fireplace name from the passed LocationDescr location object.
    /// </summary>
    /// <remarks>This instrument model knows about fireplaces, so it returns the fireplace location within that fireplace
    /// </remarks>
    /// <param name="location">The LocationDescr struct that comes from DLL operations.</param>
    /// <returns>The fireplace identifier.</returns>
    protected override string GetFireplaceName(LocationDescr location)
    {
      // The location field holds the fireplace within the folder.
      return location.strLocation;
    }
    #endregion
  }
}
