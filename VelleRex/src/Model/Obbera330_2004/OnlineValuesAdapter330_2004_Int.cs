namespace VelleRex.Model.Obbera330_2004
{
  using System.Globalization;
  using Obbera.Instrument;
  using VelleRex.Xml.International;

  /// <summary>
  /// Online values adapter class specific for Obbera 330 version 2004.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use OnlineValuesAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class OnlineValuesAdapter330_2004_Int : OnlineValuesAdapter_Int
  {
    #region Constructors
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="device">The StandardObberaDevice object.</param>
    /// <exception cref="Exception">Conversion exceptions</exception>
    public OnlineValuesAdapter330_2004_Int(Device device) : base(device, CultureInfo.CurrentCulture)
    {
      // Uses the 2004 location mapping, where the customer ID comes from the location field.
      customerAdapter = new LocationToCustomerAdapter330_2004();
      fuelAdapterInt = new FuelAdapter330_2004_Int(device);
      // Online values carry no protocol, so this adapter is left null.
      protocolAdapter = null;
      generalMeasurementAdapter = new GeneralMeasurementAdapter();
      dustParticleMeasurementAdapter_Int = new DustParticleMeasurementAdapter_Int();
      fourPaMeasurementAdapter = new FourPaMeasurementAdapter();
      italianMedianAdapter = new ItalianMedianAdapter();
      leakageRateAdapter = new LeakageRateAdapter();
      smokeNumbersAdapter_Int = new SmokeNumbersAdapter_Int();
      smokeNumbersMerger_Int = new MeasurementsMerger<GeneralMeasType, ItemsChoiceType>();
    }
    #endregion
  }
}
