/*
 * Reads a fixed set of registry values into in-memory settings keyed by setting id, then runs
 * validators over the result. For each definition, Read fetches the value and then its kind
 * separately. An absent value is skipped, and a present one whose kind differs from the expected
 * kind fails the whole read. Validators run only after every value is gathered, so each one sees
 * the complete set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using Obbera.Base;

namespace VelleRex.Utils
{
    /// <summary>
    /// Settings held in memory, by id.
    /// </summary>
    public class DictionarySettings : ISettings
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public bool HasValue(string valueId)
        {
            return values.ContainsKey(valueId);
        }

        public object GetValue(string valueId)
        {
            // Throws KeyNotFoundException for an id that was never set, so check HasValue first.
            return values[valueId];
        }

        public void SetValue(string valueId, object value)
        {
            // Setting an id again overwrites the earlier value instead of throwing.
            values[valueId] = value;
        }

        public int Count
        {
            get { return values.Count; }
        }
    }

    /// <summary>
    /// Reads settings from the registry. Each definition maps a setting id to the full key name
    /// (e.g. "HKEY_CURRENT_USER\Software\..."), the value name and the kind the value must have. A
    /// missing value is left out; a value of another kind is invalid.
    /// </summary>
    public class RegistrySettingsReader : ISettingsReader
    {
        private readonly IDictionary<string, Tuple<string, string, RegistryValueKind>> definitions;

        public RegistrySettingsReader(IDictionary<string, Tuple<string, string, RegistryValueKind>> definitions)
        {
            this.definitions = definitions;
        }

        public ISettings Read()
        {
            // With no validators the settings come back as read, with no mandatory or
            // allowed-value check.
            return Read(new List<ISettingsValidator>());
        }

        public ISettings Read(ISettingsValidator validator)
        {
            return Read(new List<ISettingsValidator> { validator });
        }

        public ISettings Read(List<ISettingsValidator> validators)
        {
            ISettings settings = new DictionarySettings();
            foreach (KeyValuePair<string, Tuple<string, string, RegistryValueKind>> definition in definitions)
            {
                // Registry.GetValue returns null both when the value is missing and when the key
                // does not exist, so both cases leave the setting out instead of failing.
                object value = Registry.GetValue(definition.Value.Item1, definition.Value.Item2, null);
                if (null == value)
                {
                    continue;
                }

                // The kind is read separately because GetValue returns only the object; for
                // example, a DWORD comes back as an int with no kind attached.
                RegistryValueKind kind = GetValueKind(definition.Value.Item1, definition.Value.Item2);
                if (definition.Value.Item3 != kind)
                {
                    throw new InvalidSettingsException(string.Format(CultureInfo.CurrentCulture,
                        Localize.GetText(App.GetResourceManager(), "Settings.InvalidValueKind"),
                        definition.Key, kind, definition.Value.Item3));
                }

                settings.SetValue(definition.Key, value);
            }

            // Validators run in list order, and the first one that throws stops the rest.
            foreach (ISettingsValidator validator in validators)
            {
                validator.Validate(settings);
            }

            return settings;
        }

        /// <summary>
        /// The key name starts with the name of a root key, as Registry.GetValue requires.
        /// </summary>
        private static RegistryValueKind GetValueKind(string keyName, string valueName)
        {
            // Example: "HKEY_CURRENT_USER\Software\X" splits at index 17 into the root
            // "HKEY_CURRENT_USER" and the subkey "Software\X".
            int split = keyName.IndexOf('\\');
            string rootName = split < 0 ? keyName : keyName.Substring(0, split);
            // Root names compare ignoring case, and a name matching none of these five roots makes
            // First throw InvalidOperationException.
            RegistryKey root = new[] { Registry.CurrentUser, Registry.LocalMachine, Registry.ClassesRoot, Registry.Users,
                Registry.CurrentConfig }.First(k => string.Equals(k.Name, rootName, StringComparison.OrdinalIgnoreCase));
            if (split < 0)
            {
                return root.GetValueKind(valueName);
            }

            // OpenSubKey opens the key read-only, and the using block releases the handle once the
            // kind is read.
            using (RegistryKey key = root.OpenSubKey(keyName.Substring(split + 1)))
            {
                return key.GetValueKind(valueName);
            }
        }
    }
}
