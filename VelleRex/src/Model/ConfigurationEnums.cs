/*
 * Enumerations of device families, device subtypes and connection kinds. DeviceFamily members
 * carry explicit numbers with UNKNOWN at -1; DeviceSubtype counts up from 0 with Invalid fixed at
 * 255.
 */
using VelleRex.Utils;
using static VelleRex.Model.DeviceSubtype;
using Obbera.Base;
using VelleRex.Model;

namespace VelleRex.Model
{
    public enum DeviceFamily
    {
        OBBERA330 = 330,
        OBBERA320 = 320,
        OBBERA300 = 300,
        /// <summary>
        /// Kept distinct from OBBERA300, which InstrumentFactory rejects.
        /// </summary>
        OBBERA300_2018 = 3002018,
        UNKNOWN = -1
    };

    public enum DeviceSubtype
    {
        Obbera300, Obbera320, Obbera330_1, Obbera330_2, Obbera330_3, Obbera335, Obbera330_1_LL, Obbera330_2_LL, Obbera340, Invalid = 255
    };

    public enum ConnectionType
    {
        /// <summary>
        /// Unknown is -1, outside the 0 to 2 range of the other members.
        /// </summary>
        RS232, USB, Bluetooth, Unknown = -1
    };
}
