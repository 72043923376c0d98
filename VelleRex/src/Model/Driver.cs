namespace VelleRex.Model
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using VelleRex.Xml.International;

  /// <summary>
  /// This class acts as an interface to the model for the communication with instruments of an external layer.
  /// It is never syncronized in any way and should not be used from different threads at the same time.
  /// One instance of this class should be created per scope.
  /// A Configuration object must be provided to configure basic aspects of the communication.
  /// </summary>
  /// <remarks>
  /// <para>
  /// The communication with instruments is performed with Instrument objects. This class creates the appropriate instrument
  /// for a given instrument and records it for future use.
  /// </para>
  /// </remarks>
  public class Driver : IDisposable
  {
    #region Fields
    /// <summary>
    /// The configuration for this driver.
    /// </summary>
    private IConfiguration configuration;

    /// <summary>
    /// The instrument factory of this class.
    /// </summary>
    private InstrumentFactory instrumentFactory;

    /// <summary>
    /// The created instrument.
    /// </summary>
    private Instrument instrument;

    /// <summary>
    /// Track whether Dispose has been called.
    /// </summary>
    private bool disposed = false;
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor of the class.
    /// </summary>
    /// <param name="configuration">The configuration for this ZIV driver.</param>
    public Driver(IConfiguration configuration)
    {
      // The configuration is only checked at the first device operation, not here.
      this.configuration = configuration;
      this.instrumentFactory = new InstrumentFactory();
    }
    #endregion

    #region IDisposable methods
    /// <summary>
    /// Dispose implementation.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose instruments (OBBERA API).
    /// </summary>
    /// <param name="disposing">Deallocate managed objects.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Repeated calls do nothing once the driver has been disposed with disposing set to true.
      if (this.disposed)
      {
        return;
      }

      if (disposing)
      {
        if (null != instrument)
        {
          // Disposing the instrument releases the device connection it holds.
          instrument.Dispose();
          instrument = null;
        }

        // The flag is set only on the disposing path. A call with false leaves the driver usable.
        disposed = true;
      }

      // nothing to dispose which is not a resource
    }
    #endregion

    #region Properties
    /// <summary>
    /// Property for the factory to use. This property is mainly for unit testing purposes.
    /// </summary>
    protected InstrumentFactory InstrumentFactory
    {
      get
      {
        return this.instrumentFactory;
      }
      set
      {
        this.instrumentFactory = value;
      }
    }
    #endregion

    #region Private methods

    /// <summary>
    /// This method will retrieve all operation parameters, initialize the Obbera API if required and setup the instrument.
    /// </summary>
    private void CheckInitialized()
    {
      // Every public operation passes through here, so use after Dispose throws
      // ObjectDisposedException.
      if (this.disposed)
      {
        throw new ObjectDisposedException(GetType().Name);
      }

      // The instrument is created once and reused for all later operations of this driver.
      if (null != this.instrument)
      {
        return;
      }

      // The configuration is validated before the factory sees it, so configuration errors come
      // out before any device is opened.
      configuration.CheckInitialized();

      this.instrument = this.InstrumentFactory.GetInstrument(this.configuration);
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Main operation for this class. Gets the instrument information for the instrument attached to the PC.
    /// </summary>
    /// <returns>The instrument information</returns>
    public InstrumentInfoType GetInstrumentInformation()
    {
      // The result object is built first, so errors can be reported in it instead of being thrown.
      InstrumentInfoType instrumentInformation = new InstrumentInfoType();
      instrumentInformation.Version = new VersionType[] { CurrentXML.SchemaVersion };
      instrumentInformation.Instrument = new InstrumentType();
      instrumentInformation.Instrument.Manufacturer = NonTranslatableResources.InstrumentManufacturer;

      try
      {

        App.UpdateProgress(10, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.Connecting"));

        App.Logger.Info(Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Instr.Connect"));
        CheckInitialized();

        App.UpdateProgress(20, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.ReadingInformation"));

        // At this point the driver should find and open the device.
        instrumentInformation.Instrument = this.instrument.GetInformation();

        App.Logger.Info(Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.CloseResponse"));
        // Success is not set directly here. The instrument decides the transmission state from the
        // information it has gathered.
        this.instrument.UpdateErrorState(instrumentInformation);
      }
      catch (Exception exc)
      {
        // Return with error.
        App.Logger.Error(exc);

        // Any failure becomes STATE_ERROR with the exception message, so this method never throws.
        instrumentInformation.TransmissionState = Xml.International.TransmissionStateType.STATE_ERROR;

        instrumentInformation.ErrorText = exc.Message;
      }

      return instrumentInformation;
    }

    /// <summary>
    /// Clears all measurements from Obbera XML Installer.
    /// </summary>
    /// <remarks>
    /// Note that this can only delete unprocessed measurements (i.e. OBBERA_STATE_OK measurements). OBBERA_STATE_ARCHIVED
    /// measurements are not part of the ProtocolList.
    /// </remarks>
    /// <returns>Returns 0 to signal that no more locations with measurements need to be deleted.</returns>
    public int ClearMeasurements()
    {
      CheckInitialized();
      // Only protocols that the device currently lists are deleted. A null list means nothing is
      // deleted.
      Obbera.Instrument.Protocols protocols = this.instrument.Device.Protocols;

      if (null != protocols)
      {
        foreach (Obbera.Instrument.Protocol protocol in protocols)
        {
          this.instrument.Device.DeleteProtocol(protocol);
        }
      }

      // Always returns 0 to tell the caller that no further clearing pass is needed.
      return 0;
    }

    /// <summary>
    /// Sends locations to Obbera XML Installer. If the maximum number of supported locations (MaxAllowedLocations) is not big
    /// enough, it will truncate the messages of the locations to adapt to the instrument. Therefore, it is recommended to
    /// check the maximum supported locations first (by calling GetInstrumentInformation).
    /// </summary>
    /// <param name="pcToInstrument">The object describing the locations to send to the instrument. It cannot be null.</param>
    /// <returns>The sent locations count (truncated if required) or an error if some exception arouse.</returns>
    public TransmissionResultType SendLocationsToInstrument(PcToInstrumentType pcToInstrument)
    {
      TransmissionResultType transmissionResult = new TransmissionResultType();
      transmissionResult.Version = CurrentXML.SchemaVersion;
      transmissionResult.Instrument = new InstrumentType();
      transmissionResult.Instrument.Manufacturer = NonTranslatableResources.InstrumentManufacturer;
      // The transmission ID is echoed back even when the request is rejected.
      transmissionResult.TransmissionId = pcToInstrument.TransmissionId;

      // if driver supports different versions - Check incoming PcToInstrument version.
      App.Logger.Info(Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.CheckVersion"));
      // A schema version that does not match is rejected before any device access, without
      // connecting.
      if (CurrentXML.SchemaVersion != pcToInstrument.Version)
      {
        transmissionResult.TransmissionState = TransmissionStateType.STATE_ERROR;
        transmissionResult.ErrorText = string.Format(CultureInfo.CurrentCulture,
                                                     Obbera.Base.Localize.GetText(App.GetResourceManager(), "Driver.BadVersion"),
                                                     pcToInstrument.Version,
                                                     CurrentXML.SchemaVersion);
        return transmissionResult;
      }

      try
      {

        App.UpdateProgress(10, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.Connecting"));

        App.Logger.Info(Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Instr.Connect"));
        CheckInitialized();

        App.UpdateProgress(20, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.ReadingInformation"));

        // At this point the driver should find and open the device.
        transmissionResult.Instrument = this.instrument.GetInformation();

        // A request with no customers still connects and reads the instrument information, then
        // reports success.
        if (null != pcToInstrument.Customer)
        {
          App.UpdateProgress(30, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.LoadingLocations"));

          // At this point the driver is able to read the device information. Attempt to load the locations.
          this.instrument.LoadLocations(pcToInstrument.Customer);
        }

        // Return with success.
        App.Logger.Info(Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.CloseResponse"));
        transmissionResult.TransmissionState = TransmissionStateType.STATE_OK;
        transmissionResult.ErrorText = string.Empty;
      }
      catch (Exception exc)
      {
        // Return with error.
        App.Logger.Info(exc.Message);

        // Errors such as an unsupported fuel or a BLE instrument end up here as STATE_ERROR with
        // the exception message.
        transmissionResult.TransmissionState = TransmissionStateType.STATE_ERROR;

        transmissionResult.ErrorText = exc.Message;
      }

      return transmissionResult;
    }

    /// <summary>
    /// Receive measurements from Obbera XML Installer. The returned object contains the customers with their
    /// measurements read from the instrument.
    /// </summary>
    /// <param name="transmissionInfo">The transmission info. It cannot be null.</param>
    /// <returns>The list of locations with their measurements.</returns>
    public InstrumentToPcType ReceiveMeasurementsFromInstrument(TransmissionInfoType transmissionInfo)
    {
      InstrumentToPcType instrumentToPcType = new InstrumentToPcType();
      instrumentToPcType.Version = CurrentXML.SchemaVersion;
      instrumentToPcType.Instrument = new InstrumentType();
      instrumentToPcType.Instrument.Manufacturer = NonTranslatableResources.InstrumentManufacturer;
      // The transmission ID is echoed back even when the request is rejected.
      instrumentToPcType.TransmissionId = transmissionInfo.TransmissionId;

      // if driver supports different versions - Check incoming PcToInstrument version.
      if (CurrentXML.SchemaVersion != transmissionInfo.Version)
      {
        instrumentToPcType.TransmissionState = TransmissionStateType.STATE_ERROR;
        instrumentToPcType.ErrorText = string.Format(CultureInfo.CurrentCulture,
                                     Obbera.Base.Localize.GetText(App.GetResourceManager(), "Driver.BadVersion"),
                                     transmissionInfo.Version,
                                     CurrentXML.SchemaVersion);
        return instrumentToPcType;
      }

      try
      {
        App.UpdateProgress(10, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.Connecting"));

        App.Logger.Info(Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Instr.Connect"));
        CheckInitialized();

        App.UpdateProgress(20, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.ReadingInformation"));

        // At this point the driver should find and open the device.
        instrumentToPcType.Instrument = this.instrument.GetInformation();

        App.UpdateProgress(30, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.ReadingMeasurements"));

        // At this point the driver is able to read the device information. Attempt to read the measurements.
        List<CustomerType> customerList = this.instrument.ReadMeasurements();

        // An empty list gives an empty array, not null.
        instrumentToPcType.Customer = customerList.ToArray();

        // Return with success.
        instrumentToPcType.TransmissionState = TransmissionStateType.STATE_OK;
        instrumentToPcType.ErrorText = string.Empty;
      }
      catch (Exception exc)
      {
        // Return with error.
        App.Logger.Error(exc);

        // Any failure becomes STATE_ERROR with the exception message, so this method never throws.
        instrumentToPcType.TransmissionState = TransmissionStateType.STATE_ERROR;

        instrumentToPcType.ErrorText = exc.Message;
      }

      return instrumentToPcType;
    }

    /// <summary>
    /// Method to get the online values from the instrument.
    /// </summary>
    /// <param name="singleStart">The object starting the transmission.</param>
    /// <returns>The online values.</returns>
    public SingleResultType ReadOnlineValues(SingleStartType singleStart)
    {
      SingleResultType singleResult = new SingleResultType();
      singleResult.Version = CurrentXML.SchemaVersion;
      singleResult.Instrument = new InstrumentType();
      singleResult.Instrument.Manufacturer = NonTranslatableResources.InstrumentManufacturer;
      // The transmission ID is echoed back even when the request is rejected.
      singleResult.TransmissionId = singleStart.TransmissionId;

      // if driver supports different versions - Check incoming version.
      if (CurrentXML.SchemaVersion != singleStart.Version)
      {
        singleResult.TransmissionState = TransmissionStateType.STATE_ERROR;
        singleResult.ErrorText = string.Format(CultureInfo.CurrentCulture,
                                     Obbera.Base.Localize.GetText(App.GetResourceManager(), "Driver.BadVersion"),
                                     singleStart.Version,
                                     CurrentXML.SchemaVersion);
        return singleResult;
      }

      try
      {
        App.UpdateProgress(10, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.Connecting"));

        App.Logger.Info(Obbera.Base.Localize.GetText(App.GetResourceManager(), "Logger.Instr.Connect"));
        CheckInitialized();

        App.UpdateProgress(20, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.ReadingInformation"));

        // At this point the driver should find and open the device.
        singleResult.Instrument = this.instrument.GetInformation();

        App.UpdateProgress(30, Obbera.Base.Localize.GetText(App.GetResourceManager(), "Progress.ReadingOnlineValues"));

        // At this point the driver is able to read the device information. Attempt to read the online values.
        FireplaceType onlineValues = this.instrument.ReadOnlineValues();

        // Online values come back as a single fireplace with no customer around it.
        singleResult.Fireplace = onlineValues;

        // Return with success.
        singleResult.TransmissionState = TransmissionStateType.STATE_OK;
        singleResult.ErrorText = string.Empty;
      }
      catch (Exception exc)
      {
        // Return with error.
        App.Logger.Error(exc);
        // Any failure becomes STATE_ERROR with the exception message, so this method never throws.
        singleResult.TransmissionState = TransmissionStateType.STATE_ERROR;
        singleResult.ErrorText = exc.Message;
      }

      return singleResult;
    }
    #endregion
  }
}
