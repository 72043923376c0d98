/*
 * Holds the instrument connection settings (device family, connection type, port and unplugged
 * prefix) and loads them lazily from the Windows registry the first time any property is read.
 * CheckInitialized reads the values through RegistrySettingsReader with mandatory-setting and
 * allowed-value validators and maps the stored numbers and strings onto the enums. It then runs
 * Validate to reject incompatible family and connection pairs and out-of-range ports. When the
 * registry holds neither a family nor a connection value, InitDefault supplies built-in values
 * instead. Read, cast and validation failures are logged and surface as InvalidConfiguration.
 */
using System;
using System.Collections.Generic;
using Obbera.Base;
using VelleRex.Utils;
using Microsoft.Win32;
using System.Globalization;

namespace VelleRex.Model
{
    public class Configuration : IConfiguration
    {
        /// <summary>
        /// Set only after defaults are applied or after a registry load passes Validate. While it
        /// is false, every property getter repeats the whole registry read.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// These placeholders stay until CheckInitialized fills them. If port is never overwritten,
        /// its -1 fails the range check in Validate whenever that check applies.
        /// </summary>
        private DeviceFamily deviceFamily = DeviceFamily.UNKNOWN;
        private ConnectionType connectionType = ConnectionType.Unknown;
        private int port = -1;
        private String unpluggedPrefix = "";

        /// <summary>
        /// Each getter calls CheckInitialized first, so reading any property can trigger the
        /// registry load and throw InvalidConfiguration.
        /// </summary>
        public DeviceFamily DeviceFamily
        {
            get
            {
                CheckInitialized();
                return this.deviceFamily;
            }
        }

        public ConnectionType ConnectionType
        {
            get
            {
                CheckInitialized();
                return this.connectionType;
            }
        }

        public int Port
        {
            get
            {
                CheckInitialized();
                return this.port;
            }
        }

        public String UnpluggedPrefix
        {
            get
            {
                CheckInitialized();
                return this.unpluggedPrefix;
            }
        }

        /// <summary>
        /// These defaults are used when the registry has neither a device family nor a connection
        /// type. OBBERA330 over USB passes every rule in Validate, although Validate is not called
        /// on this path.
        /// </summary>
        public void InitDefault()
        {
            this.deviceFamily = DeviceFamily.OBBERA330;
            this.connectionType = ConnectionType.USB;
            this.port = 1;
            this.unpluggedPrefix = "";
        }

        /// <summary>
        /// Requires family OBBERA300 to use RS232 and RS232 to be used only with OBBERA300. It then
        /// checks that the port is within 0 to 65535, but only for families other than
        /// OBBERA300_2018 on connections other than USB. Example: OBBERA330 over Bluetooth with
        /// port 70000 throws the InvalidPort message; the same family over USB skips the port
        /// check.
        /// </summary>
        protected void Validate()
        {
            if (DeviceFamily.OBBERA300 == this.deviceFamily
                && (ConnectionType.RS232 != this.connectionType))
            {
                InvalidConfiguration ex = new InvalidConfiguration(Localize.GetText(App.GetResourceManager(), "Configuration.Incompatible"));
                App.Logger.Error(ex.Message, ex);
                throw ex;
            }

            if (DeviceFamily.OBBERA300 != this.deviceFamily && ConnectionType.RS232 == this.connectionType)
            {
                InvalidConfiguration ex = new InvalidConfiguration(Localize.GetText(App.GetResourceManager(), "Configuration.Incompatible"));
                App.Logger.Error(ex.Message, ex);
                throw ex;
            }

            if ((DeviceFamily.OBBERA300_2018 != this.deviceFamily)
                && (ConnectionType.USB != this.connectionType))
            {
                if (this.port < 0 || this.port > 65535)
                {
                    InvalidConfiguration ex = new InvalidConfiguration(String.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Configuration.InvalidPort"), this.port));
                    App.Logger.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Loads the configuration once; after the flag is set, later calls return at once.
        /// </summary>
        public void CheckInitialized()
        {
            if (isInitialized)
            {
                // nothing to do
                return;
            }

            App.Logger.Info(Localize.GetText(App.GetResourceManager(), "Logger.Config.GetDeviceFamily"));

            // Registry.GetValue returns null when the key is missing, and returns the given
            // default (null here) when the value name is missing.
            object familyOfDevice = Microsoft.Win32.Registry.GetValue(NonTranslatableResources.ConfigurationRegistryKey, NonTranslatableResources.ConfigurationDeviceFamily, null);
            object connection = Microsoft.Win32.Registry.GetValue(NonTranslatableResources.ConfigurationRegistryKey, NonTranslatableResources.ConfigurationConnectionType, null);
            
            // Defaults are used only when both values are absent. If just one exists, the full
            // read runs and the mandatory-settings validator reports the missing one.
            if (familyOfDevice == null && connection == null)
            {
                App.Logger.Info(Localize.GetText(App.GetResourceManager(), "Logger.Config.GetDefault"));
                this.InitDefault();
                isInitialized = true;
                return;
            }

            // Maps each setting name to its registry key, value name and expected value kind.
            // Family and port are read as DWord; connection type and prefix are read as String.
            IDictionary<string, Tuple<string, string, RegistryValueKind>> settingDefinitions = new Dictionary<string, Tuple<string, string, RegistryValueKind>>();
            settingDefinitions[NonTranslatableResources.ConfigurationDeviceFamily] = new Tuple<string, string, RegistryValueKind>(NonTranslatableResources.ConfigurationRegistryKey, NonTranslatableResources.ConfigurationDeviceFamily, RegistryValueKind.DWord);
            settingDefinitions[NonTranslatableResources.ConfigurationConnectionType] = new Tuple<string, string, RegistryValueKind>(NonTranslatableResources.ConfigurationRegistryKey, NonTranslatableResources.ConfigurationConnectionType, RegistryValueKind.String);
            settingDefinitions[NonTranslatableResources.ConfigurationPort] = new Tuple<string, string, RegistryValueKind>(NonTranslatableResources.ConfigurationRegistryKey, NonTranslatableResources.ConfigurationPort, RegistryValueKind.DWord);
            settingDefinitions[NonTranslatableResources.ConfigurationUnpluggedPrefix] = new Tuple<string, string, RegistryValueKind>(NonTranslatableResources.ConfigurationRegistryKey, NonTranslatableResources.ConfigurationUnpluggedPrefix, RegistryValueKind.String);
            RegistrySettingsReader reader = new RegistrySettingsReader(settingDefinitions);

            // Family and connection type must be present. Port and unplugged prefix are optional
            // and keep their field values when absent.
            List<ISettingsValidator> validators = new List<ISettingsValidator>();
            IList<string> mandatorySettings = new List<string>();
            mandatorySettings.Add(NonTranslatableResources.ConfigurationDeviceFamily);
            mandatorySettings.Add(NonTranslatableResources.ConfigurationConnectionType);
            validators.Add(new CheckMandatorySettings(mandatorySettings));

            // Family is limited to three enum values, stored as int to match the DWord read.
            // Connection type is limited to three strings. Any other value makes Read throw, and
            // the catches below handle it.
            IDictionary<string, List<object>> allowedValues = new Dictionary<string, List<object>>();
            allowedValues[NonTranslatableResources.ConfigurationDeviceFamily] = new List<object>();
            allowedValues[NonTranslatableResources.ConfigurationDeviceFamily].Add((int)DeviceFamily.OBBERA320);
            allowedValues[NonTranslatableResources.ConfigurationDeviceFamily].Add((int)DeviceFamily.OBBERA330);
            allowedValues[NonTranslatableResources.ConfigurationDeviceFamily].Add((int)DeviceFamily.OBBERA300_2018);
            allowedValues[NonTranslatableResources.ConfigurationConnectionType] = new List<object>();
            allowedValues[NonTranslatableResources.ConfigurationConnectionType].Add(NonTranslatableResources.ConnectionTypeSerial);
            allowedValues[NonTranslatableResources.ConfigurationConnectionType].Add(NonTranslatableResources.ConnectionTypeUSB);
            allowedValues[NonTranslatableResources.ConfigurationConnectionType].Add(NonTranslatableResources.ConnectionTypeBluetooth);
            validators.Add(new CheckAllowedValuesSettings(allowedValues));

            try
            {
                App.Logger.Info(Localize.GetText(App.GetResourceManager(), "Logger.Config.ReadKeys"));
                ISettings settings = reader.Read(validators);

                if (settings.HasValue(NonTranslatableResources.ConfigurationDeviceFamily))
                {
                    // The boxed DWord is cast back to the enum. If the stored value has an
                    // unexpected type, an InvalidCastException is raised and caught below.
                    this.deviceFamily = (DeviceFamily)settings.GetValue(NonTranslatableResources.ConfigurationDeviceFamily);
                }
                if (settings.HasValue(NonTranslatableResources.ConfigurationConnectionType))
                {
                    string connValue = (string)settings.GetValue(NonTranslatableResources.ConfigurationConnectionType);
                    // Strings compare by value here. Any string other than these three leaves
                    // connectionType at Unknown.
                    if (NonTranslatableResources.ConnectionTypeSerial == connValue)
                    {
                        connectionType = ConnectionType.RS232;
                    }
                    else if (NonTranslatableResources.ConnectionTypeUSB == connValue)
                    {
                        connectionType = ConnectionType.USB;
                    }
                    else if (NonTranslatableResources.ConnectionTypeBluetooth == connValue)
                    {
                        connectionType = Model.ConnectionType.Bluetooth;
                    }
                }
                if (settings.HasValue(NonTranslatableResources.ConfigurationPort))
                {
                    this.port = (int)settings.GetValue(NonTranslatableResources.ConfigurationPort);
                }
                if (settings.HasValue(NonTranslatableResources.ConfigurationUnpluggedPrefix))
                {
                    this.unpluggedPrefix = (string)settings.GetValue(NonTranslatableResources.ConfigurationUnpluggedPrefix);
                }
            }
            catch (SettingNotFoundException snfex)
            {
                // Each of the three caught failure kinds is logged and rethrown as
                // InvalidConfiguration with the same message, so callers handle one exception
                // type. isInitialized stays false, so the next property read tries again.
                App.Logger.Error(snfex.Message, snfex);
                throw new InvalidConfiguration(snfex.Message);
            }
            catch (InvalidSettingsException iex)
            {
                App.Logger.Error(iex.Message, iex);
                throw new InvalidConfiguration(iex.Message);
            }
            catch (InvalidCastException icex)
            {
                App.Logger.Error(icex.Message, icex);
                throw new InvalidConfiguration(icex.Message);
            }

            this.Validate();
            // Set only once the settings are valid, so an invalid configuration fails every read.
            isInitialized = true;
        }

        /// <summary>
        /// USB uses a separate localized template that leaves out the port. Every other connection
        /// type passes the port as the third format argument.
        /// </summary>
        override public String ToString()
        {
            if (ConnectionType.USB == connectionType)
            {
                return String.Format(
                    CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Configuration.Contents.USB"),
                    this.deviceFamily,
                    this.connectionType);
            }

            return String.Format(
                CultureInfo.CurrentCulture,
                Localize.GetText(App.GetResourceManager(), "Configuration.Contents"),
                this.deviceFamily,
                this.connectionType,
                this.port);
        }
    }
}
