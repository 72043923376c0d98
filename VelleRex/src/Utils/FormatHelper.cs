/*
 * Turns a DateTime into a hyphen-joined year-month-day string, independent of the current culture.
 */
using System;

namespace VelleRex.Utils
{
    public static class FormatHelper
    {
        public static string FormattedCustomDate(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
