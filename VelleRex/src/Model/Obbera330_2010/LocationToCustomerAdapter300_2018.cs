namespace VelleRex.Model.Obbera330_2010
{
  using System;
  using System.Globalization;
  using Obbera.Base;
  using Obbera.Instrument;
  using VelleRex.Xml.International;

  /// <summary>
  /// LocationToCustomerAdapter300_2018 class for Obbera 300 v. 2018.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use LocationToCustomerAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// This class inherits from Obbera.2010/2012, because there were only changes in the Adapt method
  /// </remarks>
  public class LocationToCustomerAdapter300_2018 : LocationToCustomerAdapter330_2010
  {
    #region Methods
    /// <summary>
    /// Adapts the LocationDescr object provided to a CustomerType object as defined by the XMLSchema
    /// </summary>
    /// <param name="location">The LocationDescr object to adapt.</param>
    /// <returns>A CustomerType object with the information contained in the location object and in the context of this class.</returns>
    public override CustomerType Adapt(LocationDescr location)
    {
      // A location marked as new has no number yet and cannot be mapped to a customer, so the
      // whole adaptation is rejected.
      if (location.LocationIsNew)
      {
        throw new Exception(string.Format(CultureInfo.CurrentCulture,
                                Localize.GetText(App.GetResourceManager(), "Instrument.R.MeasplaceWithoutNumber"),
                                location.strLocationName, location.strCustomerOrCompanyName));
      }

      // first, call base to adapt
      CustomerType customer = base.Adapt(location);

      // Workaround for folder ID 100: if the folder is new, then do not set any value for CustomerType.Id;
      // this will force the server-side to generate a new id; otherwise, CustomerType.Id=100 will cause the
      // internal check for unique folder ids to fail
      if (location.FolderIsNew)
      {
        // An empty ID leaves the receiving side to assign a new one, instead of passing on a
        // folder ID that would clash with an existing one.
        customer.CustomerId = string.Empty;
      }

      // The company is set only when it differs from the person's name, so the same text does not
      // appear twice.
      if (location.strCustomerOrCompanyName != location.strName)
      {
        customer.Address.Company = location.strCustomerOrCompanyName;
      }

      customer.Address.Telephone = location.strPhoneNumber;
      customer.Address.Email = location.strEmailAddress;
      customer.Address.Country = location.strCountry;

      // Only the first fireplace gets the install place. A null or empty fireplace array is left
      // as it is.
      if((null != customer.Fireplace) && (customer.Fireplace.Length > 0))
      {
        customer.Fireplace[0].InstallPlace = location.strLocationName;
      }

      return customer;
    }
    #endregion
  }
}
