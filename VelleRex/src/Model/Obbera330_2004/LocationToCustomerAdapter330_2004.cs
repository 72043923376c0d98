namespace VelleRex.Model.Obbera330_2004
{
  using Obbera.Instrument;
  using VelleRex.Utils;
  using VelleRex.Xml.International;

  /// <summary>
  /// LocationToCustomerAdapter class for Obbera 330 v. 2004.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use LocationToCustomerAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class LocationToCustomerAdapter330_2004 : LocationToCustomerAdapter
  {
    #region Methods
    /// <summary>
    /// Gets the customer ID from the given location.
    /// </summary>
    /// <param name="location">The LocationDescr struct that comes from DLL operations.</param>
    /// <returns>The customer ID.</returns>
    protected override string GetCustomerId(LocationDescr location)
    {
      // On this model the customer ID lives in the location field, because the folder is always
      // left empty.
      return location.strLocation;
    }

    /// <summary>
    /// Gets the fireplace name from the passed LocationDescr location object.
    /// This implementation does not know about fireplaces, so it returns an empty string
    /// </summary>
    /// <param name="location">The LocationDescr struct that comes from DLL operations.</param>
    /// <returns>The fireplace identifier.</returns>
    protected override string GetFireplaceName(LocationDescr location)
    {
      // This model stores no separate fireplace, so the name is always empty.
      return string.Empty;
    }
    #endregion
  }
}
