namespace VelleRex.Model.Obbera330_2010
{
  using System.Globalization;
  using Obbera.Instrument;
  using VelleRex.Xml.International;

  /// <summary>
  /// Online values adapter class specific for Obbera 330 version 2010.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use OnlineValuesAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class OnlineValuesAdapter330_2010_Int : OnlineValuesAdapter_Int
  {
    #region Constructors
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="device">The StandardObberaDevice object.</param>
    /// <exception cref="Exception">Conversion exceptions</exception>
    public OnlineValuesAdapter330_2010_Int(Device device) : base(device, CultureInfo.InvariantCulture)
    {
      // Uses the 2010 location mapping, where the customer ID comes from the folder.
      customerAdapter = new LocationToCustomerAdapter330_2010();
      fuelAdapterInt = new FuelAdapter330_2010_Int(device);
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
