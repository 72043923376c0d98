// Stand-in for the maker's Obbera.Base library: text lookup in resources, program types and log kinds.
using System.Globalization;
using System.Resources;

namespace Obbera.Base
{
    public static class Localize
    {
        /// <summary>The text of key for the current UI culture, as the resource manager resolves it.</summary>
        public static string GetText(ResourceManager resourceManager, string key)
        {
            return resourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }
    }

    public enum ProgramType
    {
        SmartProbeOnly
    }

    public static class Log
    {
        public enum LogType
        {
            Description
        }
    }
}
