/*
 * Converts protocol text into enum values and checks channel names. SafeGetValue first passes the
 * text through a private rename table chosen by the target enum type. It parses the result only if
 * the enum declares that exact name; otherwise it logs and throws. IsAllowedNoFloatChannel accepts
 * three fixed identifiers and logs every other one.
 */
using System;
using System.Globalization;
using Obbera.Base;
using VelleRex.Xml.International;

namespace VelleRex.Utils
{
    public static class ProtocolHelper
    {
        /// <summary>
        /// Fix different names between netcompact and GermanVelleRex
        /// </summary>
        /// <param name="stringValue">String value that need to be fixed. They must to be the same as Enumerations types.</param>
        /// <returns></returns>
        private static string FixDifferentTextsCausedByGermanVelleRex<TEnum>(string stringValue)
        {
            // Maps alternate spellings onto UnitType member names, e.g. "UNIT_METER" becomes the
            // name of UNIT_LENGHT_M; text not listed here passes through unchanged.
            if (typeof(TEnum) == typeof(UnitType))
            {
                switch (stringValue)
                {
                    case "UNIT_METER":
                        stringValue = UnitType.UNIT_LENGHT_M.ToString();
                        break;
                    case "UNIT_KW":
                        stringValue = UnitType.UNIT_POWER_KW.ToString();
                        break;
                    case "UNIT_G":
                        stringValue = "UNIT_GRAMM";
                        break;
                }
            }
            if (typeof(TEnum) == typeof(ItemsChoiceType))
            {
                switch (stringValue)
                {
                    case "FlueLossPoints":
                        stringValue = ItemsChoiceType.QA_Points.ToString();
                        break;
                }
            }
            return stringValue;
        }

        public static TEnum SafeGetValue<TEnum>(string stringValue)
        {
            // The rename must run before the IsDefined check, or alternate spellings would be
            // rejected as undefined.
            stringValue = FixDifferentTextsCausedByGermanVelleRex<TEnum>(stringValue);
            try
            {
                // Enum.IsDefined with a string is case-sensitive, so only exact member names of
                // TEnum reach Enum.Parse; a null string makes it throw instead.
                if (Enum.IsDefined(typeof(TEnum), stringValue))
                {
                    return (TEnum) Enum.Parse(typeof(TEnum), stringValue);
                }
                else
                {
                    string message = string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.Protocol.InvalidEnumeratedValue"), stringValue, typeof(TEnum).Name);
                    App.Logger.Info(message);
                    throw new NotSupportedException(message);
                }
            }
            catch
            {
                // Every exception raised in the try, including the NotSupportedException above, is
                // logged here and rethrown with its original stack.
                App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.Protocol.InvalidEnumeratedValue"), stringValue, typeof(TEnum).Name));
                throw;
            }
        }

        /// <summary>
        /// Returns true only for the three listed identifiers, compared exactly and
        /// case-sensitively; any other value is logged and yields false.
        /// </summary>
        public static bool IsAllowedNoFloatChannel(String strIdent)
        {
            bool bAllowed = false;
            switch (strIdent)
            {
                case "Status":
                case "OilDerivative":
                case "Rating":
                    bAllowed = true;
                    break;
                default:
                    App.Logger.Info("Channel with name " + strIdent + " is not allowed");
                    break;
            }
            return bAllowed;
        }
    }
}
