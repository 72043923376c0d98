/*
 * Creates and connects the Instrument matching a configured device family and connection type.
 * GetInstrument switches on DeviceFamily, obtains a raw device from the family's factory helper, a
 * JSON file or a BLE source, wraps it in the matching Instrument class and connects it. Each
 * successful branch returns the connected instrument. Every other outcome, including a null
 * device, an unlisted device type, a rejected order number, an unlisted family and any thrown
 * exception, reaches the shared tail that logs and throws NoConnectionException, with a caught
 * exception as its inner exception.
 */
using System;
using System.Globalization;
using Obbera.Base;
using Obbera.Instrument;
using Obbera.Instrument.Obbera300_2018_Unplugged;
using Obbera.Instrument.Obbera330Factory;
using Obbera.Instrument.Obbera330General;
using VelleRex.Model.Obbera320;
using VelleRex.Model.Obbera330_2004;
using VelleRex.Model.Obbera330_2010;
using Localize = Obbera.Base.Localize;
using ProgramType = Obbera.Base.ProgramType;
using static System.Environment;
using static System.String;


namespace VelleRex.Model
{
    public class InstrumentFactory
    {
        /// <summary>
        /// Compared with Equals against the order number the device reports, so spacing and digits
        /// must match exactly.
        /// </summary>
        private static string OBBERA335_OrderNumber = "0632 3350";

        /// <summary>
        /// Returns a new instance of Instrument based on the provided settings
        /// </summary>
        public Instrument GetInstrument(IConfiguration settings)
        {
            Instrument instrument = null;
            // Keeps an exception caught during detection so it becomes the inner exception of the
            // NoConnectionException.
            Exception ex = null;

            App.Logger.Info(Localize.GetText(App.GetResourceManager(), "Logger.DetectDevice"));
            

            try
            {
                Obbera330General obbera330 = null;
                switch (settings.DeviceFamily)
                {
                    case DeviceFamily.OBBERA330:

                        // RS232 and unlisted connection types yield null here, which leads to the
                        // break and the NoConnectionException.
                        obbera330 = GetObbera330Device(settings.ConnectionType, settings.Port);

                        if (obbera330 != null)
                        {
                            // Obbera330 maps to the 2004 instrument class and Obbera331 to the
                            // 2010 one.
                            switch (obbera330.DeviceType)
                            {
                                case DeviceType.Obbera330:
                                    instrument = new Instrument330_2004_Int(obbera330);
                                    break;
                                case DeviceType.Obbera331:
                                    instrument = new Instrument330_2010_Int(obbera330);
                                    break;
                            }

                            // Any other device type is rejected.
                            if (instrument == null) break;

                            // A failing Connect is caught below and wrapped as the inner
                            // exception.
                            instrument.Connect();
                            App.Logger.Info(
                                string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.Connected")
                                    , obbera330.DeviceType.ToString()));

                            // A Obbera-335 reports as this family but is rejected: it is
                            // disconnected and falls through to NoConnectionException with no
                            // inner exception.
                            if (obbera330.OrderNumber.Equals(OBBERA335_OrderNumber))  //disconnect if Obbera-335 detected
                            {
                                instrument.Disconnect();
                            }
                            else
                            {
                                return instrument;
                            }
                        }

                        break;

                    case DeviceFamily.OBBERA320:
                        {
                            Obbera330General obbera320 = GetObbera320Device(settings.ConnectionType, settings.Port);

                            if (obbera320 != null)
                            {
                                instrument = new Instrument320_Int(obbera320);
                                instrument.Connect();
                                App.Logger.Info(
                                    string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.Connected")
                                        , obbera320.DeviceType.ToString()));

                                return instrument;
                            }
                            break;
                        }

                    case DeviceFamily.OBBERA300_2018:
                    {
                        // A non-empty TJF_FILE environment variable takes priority over the
                        // configured connection and reads the device from that JSON file.
                        string unpluggedFilename = GetEnvironmentVariable("TJF_FILE");
                            if (!IsNullOrEmpty(unpluggedFilename))
                            {
                                obbera330 = new Obbera300_2018_JsonFile(unpluggedFilename);
                            }
                            else if (settings.ConnectionType == ConnectionType.Bluetooth)
                            {
                                // Bluetooth uses the configured UnpluggedPrefix; the Port setting
                                // plays no part on this path.
                                obbera330 = new Obbera300_2018_BLE(settings.UnpluggedPrefix);
                            }
                            else
                            {
                                // USB and Bluetooth share the OBBERA330 factory helper here; RS232
                                // returns null.
                                obbera330 = GetObbera330Device(settings.ConnectionType, settings.Port);
                            }

                            if (obbera330 != null)
                            {
                                // The instrument class follows the configured ConnectionType, not
                                // the source chosen above, so a TJF_FILE device with Bluetooth
                                // settings still gets the BLE instrument.
                                if (settings.ConnectionType == ConnectionType.Bluetooth)
                                    instrument = new Instrument300_2018_BLE_Int(obbera330);
                                else
                                    instrument = new Instrument300_2018_Int(obbera330);

                                instrument.Connect();
                                App.Logger.Info(
                                    Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.Connected"),
                                        obbera330.DeviceType.ToString()));

                                return instrument;
                            }

                        break;
                    }

                    case DeviceFamily.OBBERA300:
                        // Thrown inside the try, so the catch below turns it into the inner
                        // exception of NoConnectionException instead of letting it escape
                        // unchanged.
                        var unsupported = new NotSupportedException(Localize.GetText(App.GetResourceManager(), "InstrumentFactory.Obbera300"));

                        App.Logger.Error(unsupported.Message, unsupported);
                        throw unsupported;
                }
            }
            catch (Exception e)
            {
                ex = e;
            }

            // The settings object is formatted into the message through its ToString.
            var noConnection = new NoConnectionException(
                    string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "InstrumentFactory.ConnectionImpossible"), settings)
                    , ex);

            // Formatted with an empty argument array, so the text must contain no placeholders.
            App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.NoDevice"), new object[] { }));
            throw noConnection;
        }

        protected Obbera330General GetObbera330Device(ConnectionType connectionType, int port)
        {
            //RS232 is not supported.
            switch (connectionType)
            {
                case ConnectionType.RS232:
                    return null;

                case ConnectionType.USB:
                    // USB passes port 0; only the Bluetooth path passes the configured port, as a
                    // COM port.
                    return FactoryObbera330.CreateInstance(ProgramType.SmartProbeOnly, Obbera330Connection.USB, true, 0);

                case ConnectionType.Bluetooth:
                    return FactoryObbera330.CreateInstance(ProgramType.SmartProbeOnly, Obbera330Connection.COMPort, true, port);
            }

            // Reached for Unknown or any connection value not listed above.
            return null;
        }

        protected Obbera330General GetObbera320Device(ConnectionType connectionType, int port)
        {
            // Logs the requested connection before any device is created.
            App.Logger.Info("GetObbera320Device. ConnectionType = "+connectionType+", Port = "+port);

            //RS232 is not supported.
            switch (connectionType)
            {
                case ConnectionType.RS232:
                    return null;

                case ConnectionType.USB:
                    return FactoryObbera320.CreateInstance(ProgramType.SmartProbeOnly, Obbera320Connection.USB, true, 0);

                case ConnectionType.Bluetooth:
                    return FactoryObbera320.CreateInstance(ProgramType.SmartProbeOnly, Obbera320Connection.COMPort, true, port);
            }

            return null;
        }
    }
}
