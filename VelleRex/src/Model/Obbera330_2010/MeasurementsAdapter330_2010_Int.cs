namespace VelleRex.Model.Obbera330_2010
{
  using System;
  using System.Collections.Generic;
  using VelleRex.Xml.International;

  using Obbera.Instrument;
  using VelleRex.Utils;

  /// <summary>
  /// Measurements adapter class specific for Obbera 330 version 2010.
  /// </summary>
  /// <remarks>
  /// The name convention for this class is to use MeasurementsAdapter as prefix for the instrument hierarchy and then every subsequent
  /// instrument model. This allows to infere the relationship of the class with a quick glance.
  /// </remarks>
  public class MeasurementsAdapter330_2010_Int : MeasurementsAdapter_Int
  {
    #region Constructors
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="device">The StandardObberaDevice object</param>
    /// <param name="customerAdapter">The instrument's adapter that turns each protocol's location into a customer.</param>
    /// <exception cref="Exception">Conversion exceptions</exception>
    public MeasurementsAdapter330_2010_Int(Device device, ILocationToCustomerAdapter customerAdapter) : base(device)
    {
      this.customerAdapter = customerAdapter;
      fuelAdapterInt = new FuelAdapter330_2010_Int(device);
      boilerAdapter = new BoilerAdapter();
      testerAdapter = new TesterAdapter();
      protocolAdapter = new ProtocolAdapter(device);
      generalMeasurementAdapter = new GeneralMeasurementAdapter();
      dustParticleMeasurementAdapter_Int = new DustParticleMeasurementAdapter_Int();
      fourPaMeasurementAdapter = new FourPaMeasurementAdapter();
      italianMedianAdapter = new ItalianMedianAdapter();
      leakageRateAdapter = new LeakageRateAdapter();
      smokeNumbersAdapter_Int = new SmokeNumbersAdapter_Int();
      smokeNumbersMerger_Int = new MeasurementsMerger<GeneralMeasType, ItemsChoiceType>();
      // Model-specific system-type and measured-value adapters are only set for the 2010
      // measurements.
      systemTypeAdapter = new SystemTypeAdapter330_2010();
      measValueAdapter = new MeasValueAdapter330_2010();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Apply any changes necessary to the measurement after processing it, e.g. handle injections.
    /// </summary>
    /// <param name="measurement">The measurement to transform</param>
    /// <param name="protocolType">Type of the protocol.</param>
    /// <returns>The transformed measurement.</returns>
    protected override object TransformMeasurement(object measurement, int protocolType)
    {
      // Injection test protocol
      if (137 == protocolType)
      {
        GeneralMeasType measurements = (GeneralMeasType)measurement;

        int oilDerivIndex = -1;
        // Finds the first OilDeriv entry. Items and ItemsElementName are parallel arrays indexed
        // together.
        for (int i = 0; i < measurements.ItemsElementName.Length; ++i)
        {
          if (ItemsChoiceType.OilDeriv == measurements.ItemsElementName[i])
          {
            oilDerivIndex = i;
            break;
          }
        }

        if (-1 != oilDerivIndex)
        {
          MeasValueType oilDeriv = (MeasValueType)measurements.Items[oilDerivIndex];

          App.Logger.Info("OilDerivate: " + oilDeriv.Value + " Error: " + oilDeriv.Error);

          // An invalid value is removed from both parallel arrays together, so names and values
          // stay aligned.
          if (oilDeriv.Error == ErrorType.ERR_NOT_VALID)
          {
            List<ItemsChoiceType> itemsElements = new List<ItemsChoiceType>();
            List<object> values = new List<object>();

            for (int k = 0; k < measurements.Items.Length; ++k)
            {
              if (k != oilDerivIndex)
              {
                itemsElements.Add(measurements.ItemsElementName[k]);
                values.Add(measurements.Items[k]);
              }
            }

            measurements.ItemsElementName = itemsElements.ToArray();
            measurements.Items = values.ToArray();
          }
          else
          {
            // A valid value becomes a boolean: 1.0 gives true and any other value gives false. The
            // element name stays OilDeriv.
            measurements.Items[oilDerivIndex] = (1.0f == oilDeriv.Value) ? true : false;
          }
        }
      }

      // The same object is returned, changed in place when protocol 137 applies.
      return measurement;
    }
    #endregion
  }
}
