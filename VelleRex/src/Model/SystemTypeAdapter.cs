/*
 * Maps the instrument's numeric system type 0 to 3 onto XML SystemTypeType values, looked up by
 * name through ProtocolHelper.SafeGetValue. Any other number falls back to the fan-burner value
 * and logs the unexpected id.
 */
using System;
using Obbera.Base;
using VelleRex.Xml.International;
using VelleRex.Utils;
using System.Globalization;

namespace VelleRex.Model
{
    public abstract class SystemTypeAdapter : IAdapter<int, SystemType>
    {
        public SystemType Adapt(int typeId)
        {
            SystemType system = new SystemType();

            // Example: 3 gives SYSTEM_CONDENSING_BOILER. 7 gives SYSTEM_FAN_BURNER and writes an
            // info log entry that includes 7.
            switch (typeId)
            {
                case 0: // Gebläsebrenner
                    system.TypeId = ProtocolHelper.SafeGetValue<SystemTypeType>("SYSTEM_FAN_BURNER");
                    break;

                case 1: // Atmosphärischer Brenner mit Raumunter
                    system.TypeId = ProtocolHelper.SafeGetValue<SystemTypeType>("SYSTEM_ATMOSPHERIC_BURNER_ROOM_INDEPENDENT");
                    break;

                case 2: // Atmosphärischer Brenner mit Raumluftabh
                    system.TypeId = ProtocolHelper.SafeGetValue<SystemTypeType>("SYSTEM_ATMOSPHERIC_BURNER_ROOM_DEPENDENT");
                    break;

                case 3: // Brennwertkessel
                    system.TypeId = ProtocolHelper.SafeGetValue<SystemTypeType>("SYSTEM_CONDENSING_BOILER");
                    break;

                default: // Gebläsebrenner
                    system.TypeId = ProtocolHelper.SafeGetValue<SystemTypeType>("SYSTEM_FAN_BURNER");
                    App.Logger.Info(String.Format(
                        CultureInfo.CurrentCulture,
                        Localize.GetText(App.GetResourceManager(), "Logger.R.Logger.R.ErrorSystemTypeAdapter"),
                        typeId));
                    break;
            }

            return system;
        }
    }
}
