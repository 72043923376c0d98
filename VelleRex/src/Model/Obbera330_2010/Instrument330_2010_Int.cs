namespace VelleRex.Model.Obbera330_2010
{
  using System;
  using System.Globalization;
  using System.Threading;
  using Obbera.Base;
  using Obbera.Instrument;
  using VelleRex.Utils;
  using VelleRex.Xml.International;

  /// <summary>
  /// This class encapsulates all information and actions directly related to the Obbera 330 instrument version 2010 with an International interface.
  /// </summary>
  /// <remarks>
  /// There are two different versions of Obbera 330 instruments, 2010 and 2004, and the one that this class encapsulates is 2010.
  /// Actions and implementation are different depending on the version of the instrument, so there are different versions of this class. For every
  /// implementation of Instrument there is a class hierarchy like this described for the 2010 version and the International interface. Classes used for the
  /// same instrument model and support different interface maintain their hierarchical relationship through Int/Ger suffixes. All the differences between
  /// classes of the same hierarchy lay in language-related implementation.
  /// </remarks>
  public class Instrument330_2010_Int : Instrument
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
    /// It just calls the base class constructor.
    /// </summary>
    /// <param name="device">The device with which this Instrument object comunicates. It cannot be null.</param>
    public Instrument330_2010_Int(Device device) : base(device)
    {
    }
    #endregion

    #region Methods
    /// <summary>
    /// Retrieves the information about the sensor.
    /// </summary>
    /// <returns>The date of calibration of the sensor as can be read in the instrument. Returns null if not available.</returns>
    private string RetrieveSensorInfo()
    {
      // Stays null when the calibration data is missing, carries no date, or cannot be read.
      string calibrationDate = null;
      try
      {
        // Reading this property goes to the instrument and can throw, so it is inside the try.
        ZivCoSensorCalData sensorCalData = Device.ZivCoSensorCalData;
        // DateTime.MinValue means the instrument holds no calibration date, and no date is
        // reported then.
        if (DateTime.MinValue != sensorCalData.Date)
        {
          calibrationDate = FormatHelper.FormattedCustomDate(sensorCalData.Date);
        }
      }
      catch(Exception exc)
      {
        // A read failure is logged at Info level and is not passed on, because the sensor date is
        // optional.
        App.Logger.Info(exc.Message, exc);
        return calibrationDate;
      }

      return calibrationDate;
    }
    #endregion

    #region Instrument methods
    /// <summary>
    /// Returns the instrument information as an International instrument type class.
    /// This information is all the information that will be sent when a measurement is explicitly requested.
    /// </summary>
    /// <remarks>
    /// As specific information of this model of instrument, note that this model supports up to 20 characters for customer IDs (folder IDs)
    /// and no fireplaces or testers.
    /// </remarks>
    /// <returns>An InstrumentType object with all information available in the instrument.</returns>
    /// <exception cref="Exception">Whichever exception arises during the execution is percolated upwards.</exception>
    protected override InstrumentType RetrieveInfo()
    {
      // The information is built once per instance and cached, so later calls make no further
      // device round-trips.
      if (null != information)
      {
        return information;
      }

      // Only these subtypes are rejected here. Other subtypes, including those of the 300 and 320
      // subclasses, carry on.
      if ((Subtype == DeviceSubtype.Invalid) || (Subtype == DeviceSubtype.Obbera335) || (Subtype == DeviceSubtype.Obbera340))
      {
        // The message comes from a localized format with the subtype as its only argument.
        Exception exc =
          new Exception(string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Instrument.Info.UnsupportedSubtype"), Subtype));
        App.Logger.Error(exc.Message, exc);
        // The error is logged before it is thrown, so it is recorded even if a caller swallows it.
        throw exc;
      }

      // The object is cached only once every field is filled, so a step that throws leaves
      // nothing cached and the next call reads the instrument again.
      InstrumentType info = new InstrumentType();
      info.Manufacturer = NonTranslatableResources.InstrumentManufacturer;
      info.Type = Name;
      info.SerialNumber = Device.SerialNumber;
      // Properties is virtual. On BLE subclasses it returns the default value, yet
      // PropertiesSpecified is still set.
      info.Properties = Properties;
      info.PropertiesSpecified = true;
      // The XML schema carries these limits as invariant-culture strings, so a number such as 20
      // never gets a culture-specific form.
      info.MaxNumTesters = 0.ToString(CultureInfo.InvariantCulture); // Note that there is no support for Testers in Int version
      info.CustomerIdLength = 20.ToString(CultureInfo.InvariantCulture);
      info.FireplaceIdLength = 0.ToString(CultureInfo.InvariantCulture); // Note that there is no support for Fireplace in Int version
      info.Certifications = NonTranslatableResources.Obbera330Certifications;

      // The time is valid when the instrument clock and the PC clock differ by less than
      // AllowedTimeDeviance in either direction. Duration() makes the difference absolute.
      info.TimeValid = (DateTime.Now.Subtract(Device.DateTime).Duration() < AllowedTimeDeviance);

      info.FWVersion = Device.FirmwareVersion;

      // Some instruments cannot report a service date. A failure here leaves the field empty and
      // does not abort the information request.
      try
      {
        info.LastServiceDate = FormatHelper.FormattedCustomDate(Device.LastServiceDate);
      }
      catch(Exception)
      {
        info.LastServiceDate = null;
      }

      info.TimeValidSpecified = true;

      // The sensor date is optional and comes back null when it is unavailable.
      string sensorInfo = RetrieveSensorInfo();
      if (string.Empty != sensorInfo)
      {
        info.LastCOSensorCalibrationDate = sensorInfo;
      }

      information = info;
      return information;
    }

    /// <summary>
    /// Sends locations to the instrument.
    /// This business action is implemented in the 2010 version as a loop using Obbera.LoadLocations method, one invocation per every location to send.
    /// If the locations are new, it will write those locations to the instrument.
    /// If the provided locations already exist, the existing ones will be updated
    /// It will throw an exception if the fuel of a location is not available in the instrument.
    /// </summary>
    /// <param name="locations">The locations to send</param>
    /// <returns>Number of locations sent to the device</returns>
    protected override int SendLocationsToDevice(LocationDescr[] locations)
    {
      // The UI culture is captured so it can be restored after each device call and on every exit
      // path.
      CultureInfo previousCulture = Thread.CurrentThread.CurrentUICulture;

      int numSentLocations = 0;

      // Since we will load locations individually, the amount of progress over 50% corresponds per location
      int totalLocations = locations.Length;
      // The locations share 50 progress points through integer division. For example, 3 locations
      // give 16 each, so progress goes from 30 to 78. With no locations the loop never runs, and
      // the guard avoids a division by zero.
      int progressPerLocation = (0 < totalLocations) ? (50 / totalLocations) : 0;

      // Progress Update Variables
      int progress = 30;

      try
      {
        // This one-element array is reused so that each location is loaded through its own
        // LoadLocations call.
        LocationDescr[] singleLocation = new LocationDescr[1];

        foreach(LocationDescr loc in locations)
        {
          singleLocation[0] = loc;
          // The fuel is checked before anything is written, so the failing location is never
          // loaded. Locations already sent in earlier iterations stay on the device.
          if (!Device.IsFuelAvailable(loc.usFuelId))
          {
            string message = string.Format(CultureInfo.CurrentCulture,
                                            Localize.GetText(App.GetResourceManager(), "Instrument.Info.UnsupportedFuelType"),
                                            loc.usFuelId.ToString());
            App.Logger.Info(message);
            // This stops the whole loop, and the exception reaches the caller through the finally
            // block.
            throw new NotSupportedException(message);
          }

          Device.LoadLocations(singleLocation);
          // The UI culture is reset after every device call, so each location and the progress
          // text see the culture captured at entry.
          Thread.CurrentThread.CurrentUICulture = previousCulture;
          ++numSentLocations;
          // Send Progress Event
          progress += progressPerLocation;
          App.UpdateProgress(progress, Localize.GetText(App.GetResourceManager(), "Progress.LoadingLocations"));
        }
      }
      finally
      {
        // Restores the captured UI culture even when the fuel check or the device call throws.
        Thread.CurrentThread.CurrentUICulture = previousCulture;
      }

      return numSentLocations;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the Adapter that is used for Customers conversions.
    /// </summary>
    protected override ICustomerToLocationAdapter CustomerToLocationAdapter
    {
      get
      {
        // The adapter is created lazily through the virtual factory method, so subclasses can
        // choose the adapter type. It is created once per instance.
        if (null == customerToLocationAdapter)
        {
          customerToLocationAdapter = CreateCustomerToLocationsAdapter();
        }

        return customerToLocationAdapter;
      }
    }

    /// <summary>
    /// Creates a CustomerToLocationAdapter for this model. This implementation creates a CustomerToLocationAdapter330_2010_Int object.
    /// </summary>
    /// <returns>The CustomerToLocationsAdapter created</returns>
    protected virtual CustomerToLocationAdapter330_2010_Int CreateCustomerToLocationsAdapter()
    {
      // Subclasses override this method to supply a model-specific adapter, as the 300 2018 class
      // does.
      return new CustomerToLocationAdapter330_2010_Int(Device);
    }

    /// <summary>
    /// Gets the Adapter that is used for Locations conversions.
    /// </summary>
    protected override ILocationToCustomerAdapter LocationToCustomerAdapter
    {
      get
      {
        if (null == locationToCustomerAdapter)
        {
          // The virtual factory method lets subclasses replace the adapter without overriding the
          // property.
          locationToCustomerAdapter = CreateLocationToCustomerAdapter();
        }

        return locationToCustomerAdapter;
      }
    }

    /// <summary>
    /// Creates a LocationToCustomerAdapter for this model. This implementation creates a LocationToCustomerAdapter330_2010 object.
    /// </summary>
    /// <returns>The LocationToCustomerAdapter created</returns>
    protected virtual LocationToCustomerAdapter330_2010 CreateLocationToCustomerAdapter()
    {
      return new LocationToCustomerAdapter330_2010();
    }

    /// <summary>
    /// Gets the Adapter that is used for Measurements conversions.
    /// </summary>
    protected override IMeasurementsAdapter MeasurementsAdapter
    {
      get
      {
        if (null == measurementsAdapter)
        {
          // Measurement and online-value adapters are not virtual. The measurements adapter gets
          // this model's location adapter.
          measurementsAdapter = new MeasurementsAdapter330_2010_Int(Device, LocationToCustomerAdapter);
        }

        return measurementsAdapter;
      }
    }

    /// <summary>
    /// Gets the Adapter that is used for Online values conversions.
    /// </summary>
    protected override IOnlineValuesAdapter OnlineValuesAdapter
    {
      get
      {
        if (null == onlineValuesAdapter)
        {
          onlineValuesAdapter = new OnlineValuesAdapter330_2010_Int(Device);
        }

        return onlineValuesAdapter;
      }
    }
    #endregion
  }
}
