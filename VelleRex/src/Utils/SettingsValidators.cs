using System.Collections.Generic;
using System.Globalization;
using Obbera.Base;

namespace VelleRex.Utils
{
    /// <summary>
    /// Fails when one of the given settings is missing.
    /// </summary>
    public class CheckMandatorySettings : ISettingsValidator
    {
        private readonly IList<string> mandatorySettings;

        public CheckMandatorySettings(IList<string> mandatorySettings)
        {
            this.mandatorySettings = mandatorySettings;
        }

        public void Validate(ISettings settings)
        {
            foreach (string valueId in mandatorySettings)
            {
                if (!settings.HasValue(valueId))
                {
                    throw new SettingNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Localize.GetText(App.GetResourceManager(), "Settings.MandatoryNotFound"), valueId));
                }
            }
        }
    }

    /// <summary>
    /// Fails when a setting that is present holds none of the values allowed for it. Values compare
    /// with Equals, so the type counts too (the number 330 is not the text "330").
    /// </summary>
    public class CheckAllowedValuesSettings : ISettingsValidator
    {
        private readonly IDictionary<string, List<object>> allowedValues;

        public CheckAllowedValuesSettings(IDictionary<string, List<object>> allowedValues)
        {
            this.allowedValues = allowedValues;
        }

        public void Validate(ISettings settings)
        {
            foreach (KeyValuePair<string, List<object>> allowed in allowedValues)
            {
                if (settings.HasValue(allowed.Key) && !allowed.Value.Contains(settings.GetValue(allowed.Key)))
                {
                    throw new InvalidSettingsException(string.Format(CultureInfo.CurrentCulture,
                        Localize.GetText(App.GetResourceManager(), "Settings.ValueNotAllowed"),
                        allowed.Key, settings.GetValue(allowed.Key)));
                }
            }
        }
    }
}
