namespace VelleRex.Model.Obbera330_2004
{
  using System.Globalization;
  using Obbera.Instrument;
  using VelleRex.Xml.International;

  /// <summary>
  /// CustomerToLocationAdapter class specific for Obbera 330 version 2004
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use CustomerToLocationAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class CustomerToLocationAdapter330_2004_Int : CustomerToLocationAdapter_Int
  {
    #region Constructor
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="device">The StandardOBBERADevice object</param>
    /// <exception cref="Exception">Conversion exceptions</exception>
    public CustomerToLocationAdapter330_2004_Int(Device device) : base(device)
    {
    }
    #endregion

    #region Methods
    /// <summary>
    /// Stores customer id and fireplace number together in the location field; the folder is left empty.
    /// </summary>
    /// <remarks>
    /// Notice that 330 V2004 supports 16 characters for customer id
    /// and 4 for fireplace number.
    /// </remarks>
    /// <param name="locDescr">The LocationDescr object in which this recently-converted CustomerType will be setup.</param>
    /// <param name="customer">The CustomerType object to adapt.</param>
    /// <param name="fireplace">The FireplaceType object to adapt.</param>
    protected override void SetLocationModelSpecifics(LocationDescr locDescr, CustomerType customer, FireplaceType fireplace)
    {
      string customerId = customer.CustomerId;
      string fireplaceNumber = fireplace.FireplaceNumber;
      // The two flags are always opposite: the customer part uses true and the fireplace part uses
      // false.
      bool padCustomerIdRight = true;
      bool padFireplaceNumberRight = !padCustomerIdRight;

      // The folder stays empty because the combined identifier goes entirely into the location
      // field.
      locDescr.strFolder = string.Empty;
      // The customer ID is fitted to 16 characters and the fireplace number to 4, then both are
      // joined and uppercased with the current culture. The result has at most 20 characters.
      locDescr.strLocation = (ToLength(customerId, 16, padCustomerIdRight) + ToLength(fireplaceNumber, 4, padFireplaceNumberRight)).
                                                                                           ToUpper(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Turns the input into something that can fit into the instrument. For V2004 it can hold a 16-digit customer ID
    /// </summary>
    /// <param name="originalCustomerId">The customer ID to be converted.</param>
    /// <returns>The adapted customer ID that fits into the device.</returns>
    protected override string ExtractCustomerId(string originalCustomerId)
    {
      // The customer ID is cut to 16 characters to match the customer part of the location field.
      return CutToLength(originalCustomerId, 16);
    }
    #endregion
  }
}
