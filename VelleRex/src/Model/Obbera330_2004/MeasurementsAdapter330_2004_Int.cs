namespace VelleRex.Model.Obbera330_2004
{
  using VelleRex.Xml.International;

  using Obbera.Instrument;

  /// <summary>
  /// Measurements adapter class specific for Obbera 330 version 2004.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use MeasurementsAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class MeasurementsAdapter330_2004_Int : MeasurementsAdapter_Int
  {
    #region Constructors
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="device">The StandardObberaDevice object</param>
    /// <exception cref="Exception">Conversion exceptions</exception>
    public MeasurementsAdapter330_2004_Int(Device device) : base(device)
    {
      // Uses the 2004 location mapping, where the customer ID comes from the location field and
      // there is no fireplace name.
      customerAdapter = new LocationToCustomerAdapter330_2004();
      boilerAdapter = new BoilerAdapter();
      // Unlike the 2010 adapter, this one sets no fuel, system-type or measured-value adapter
      // here.
      testerAdapter = new TesterAdapter();
      protocolAdapter = new ProtocolAdapter(device);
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
