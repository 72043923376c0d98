namespace VelleRex.Model.Obbera330_2004
{
  using System;
  using System.Globalization;
  using System.Threading;
  using Obbera.Base;
  using Obbera.Instrument;
  using VelleRex.Utils;
  using VelleRex.Xml.International;

  /// <summary>
  /// This class encapsulates all information and actions directly related to the Obbera 330 instrument version 2004 with an International interface.
  /// </summary>
  /// <remarks>
  /// <para>
  /// There are two different versions of Obbera 330 instruments, 2010 and 2004, and the one that this class encapsulates is 2004.
  /// Actions and implementation are different depending on the version of the instrument, so there are different versions of this class. For every
  /// implementation of Instrument there is a class hierarchy like this described for the 2010 version and the International interface. Classes used for the
  /// same instrument model and support different interface maintain their hierarchical relationship through Int/Ger suffixes. All the differences between
  /// classes of the same hierarchy lay in language-related implementation.
  /// </para>
  /// <para>
  /// Obbera 330 version 2004 can contain up to 150 folders with one measurement each, but instead of folders it can store up to 150 measurements with no folder.
  /// </para>
  /// </remarks>
  public class Instrument330_2004_Int : Instrument
  {
    #region Members
    /// <summary>
    /// Storage for the information of the instrument if it has already been retrieved.
    /// </summary>
    private InstrumentType information = null;

    /// <summary>
    /// Storage for the Adapter that is used for Customers conversions.
    /// This implementation uses the International implementation.
    /// </summary>
    private ICustomerToLocationAdapter customerToLocationAdapter = null;

    /// <summary>
    /// Storage for the Adapter that is used for Locations conversions.
    /// This implementation uses the International implementation.
    /// </summary>
    private ILocationToCustomerAdapter locationToCustomerAdapter = null;

    /// <summary>
    /// Storage for the Adapter that is used for Measurements conversions.
    /// This implementation uses the International implementation.
    /// </summary>
    private IMeasurementsAdapter measurementsAdapter = null;

    /// <summary>
    /// Storage for the Adapter that is used for Online values conversions.
    /// This implementation uses the International implementation.
    /// </summary>
    private IOnlineValuesAdapter onlineValuesAdapter = null;
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor of the class.
    /// As this instrument model is not supported, it just throws an exception.
    /// </summary>
    /// <param name="device">The device with which this Instrument object comunicates.</param>
    public Instrument330_2004_Int(Device device) : base(device)
    {
      // Always throws after the base constructor has run, so no instance of this class can be
      // obtained.
      throw new NotImplementedException("Obbera 330 version 2004 is not supported");
    }
    #endregion

    #region Instrument methods
    /// <summary>
    /// Returns the instrument information as an International instrument type class.
    /// This information is all the information that will be sent when a measurement is explicitly requested.
    /// </summary>
    /// <remarks>
    /// As specific information of this model of instrument, note that this model supports up to 20 characters for customer IDs (folder IDs),
    /// as many customers and measurements as the device allows locations, and no fireplaces or testers.
    /// </remarks>
    /// <returns>An InstrumentType object with all information available in the instrument.</returns>
    /// <exception cref="Exception">Whichever exception arises during the execution is percolated upwards.</exception>
    protected override InstrumentType RetrieveInfo()
    {
      if (null != information)
      {
        return information;
      }

      information = new InstrumentType();
      information.Manufacturer = NonTranslatableResources.InstrumentManufacturer;
      information.Type = Name;
      information.SerialNumber = Device.SerialNumber;
      information.Properties = Properties;
      information.PropertiesSpecified = true;
      // The same device limit is reported for both customers and measurements, because each
      // location holds one measurement.
      information.MaxNumCustomers = Device.MaxAllowedLocations.ToString(CultureInfo.InvariantCulture);
      information.MaxNumFireplaces = 0.ToString(CultureInfo.InvariantCulture); // Note that there is no support for Fireplace in 330 2004
      information.MaxNumMeasurements = Device.MaxAllowedLocations.ToString(CultureInfo.InvariantCulture);
      information.MaxNumTesters = 0.ToString(CultureInfo.InvariantCulture); // Note that there is no support for Testers in 330 2004
      // This reports 20 characters, while the customer-to-location adapter keeps only 16 for this
      // model.
      information.CustomerIdLength = 20.ToString(CultureInfo.InvariantCulture);
      information.FireplaceIdLength = 0.ToString(CultureInfo.InvariantCulture); // Note that there is no support for Fireplace in 330 2004
      information.Certifications = NonTranslatableResources.Obbera330Certifications;

      // The time is valid when the instrument clock and the PC clock differ by less than
      // AllowedTimeDeviance in either direction.
      information.TimeValid = (DateTime.Now.Subtract(Device.DateTime).Duration() < AllowedTimeDeviance);
      information.TimeValidSpecified = true;

      return information;
    }

    /// <summary>
    /// Sends locations to the instrument, at most as many as the instrument supports.
    /// </summary>
    /// <param name="locations">The locations to send</param>
    /// <returns>Number of locations sent to the device</returns>
    protected override int SendLocationsToDevice(LocationDescr[] locations)
    {
      CultureInfo previousCulture = Thread.CurrentThread.CurrentUICulture;

      int totalLocationsToSend = locations.Length;

      // An empty input returns early, before the device information is read.
      if (0 == totalLocationsToSend)
      {
        // Nothing to do.
        return 0;
      }

      // Only as many locations as the instrument supports are sent; the rest are dropped.
      int maxSupportedCustomersCount = int.Parse(GetInformation().MaxNumCustomers, CultureInfo.InvariantCulture);

      // All locations are sent in a single call, so set the progress to 50%.
      int progress = 50;
      try
      {
        // Extra locations are dropped without an error. For example, 200 locations against a limit
        // of 150 sends the first 150 and returns 150.
        int numLocationsToSend = Math.Min(totalLocationsToSend, maxSupportedCustomersCount);

        // Only the chosen locations will be written.
        LocationDescr[] chosenLocations = new LocationDescr[numLocationsToSend];
        Array.Copy(locations, 0, chosenLocations, 0, numLocationsToSend);
        // All chosen locations go in one device call, so progress jumps once to 50.
        Device.LoadLocations(chosenLocations);
        // The UI culture is reset right after the device call, before the progress text is
        // localized.
        Thread.CurrentThread.CurrentUICulture = previousCulture;
        // Send Progress Event
        App.UpdateProgress(progress, Localize.GetText(App.GetResourceManager(), "Progress.LoadingLocations"));

        return numLocationsToSend;
      }
      finally
      {
        // Restores the captured UI culture even when parsing or the device call throws.
        Thread.CurrentThread.CurrentUICulture = previousCulture;
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the Adapter that is used for Customers conversions. This implementation creates a CustomerToLocationAdapter330_2004_Int object.
    /// </summary>
    protected override ICustomerToLocationAdapter CustomerToLocationAdapter
    {
      get
      {
        if (null == customerToLocationAdapter)
        {
          customerToLocationAdapter = new CustomerToLocationAdapter330_2004_Int(Device);
        }

        return customerToLocationAdapter;
      }
    }

    /// <summary>
    /// Gets the Adapter that is used for Locations conversions. This implementation creates a LocationToCustomerAdapter330_2004 object.
    /// </summary>
    protected override ILocationToCustomerAdapter LocationToCustomerAdapter
    {
      get
      {
        if (null == locationToCustomerAdapter)
        {
          locationToCustomerAdapter = new LocationToCustomerAdapter330_2004();
        }

        return locationToCustomerAdapter;
      }
    }

    /// <summary>
    /// Gets the Adapter that is used for Measurements conversions. This implementation creates a MeasurementsAdapter330_2004_Int object.
    /// </summary>
    protected override IMeasurementsAdapter MeasurementsAdapter
    {
      get
      {
        if (null == measurementsAdapter)
        {
          measurementsAdapter = new MeasurementsAdapter330_2004_Int(Device);
        }

        return measurementsAdapter;
      }
    }

    /// <summary>
    /// Gets the Adapter that is used for Online values conversions. This implementation creates a OnlineValuesAdapter330_2004_Int object.
    /// </summary>
    protected override IOnlineValuesAdapter OnlineValuesAdapter
    {
      get
      {
        if (null == onlineValuesAdapter)
        {
          onlineValuesAdapter = new OnlineValuesAdapter330_2004_Int(Device);
        }

        return onlineValuesAdapter;
      }
    }
    #endregion
  }
}
