/*
 * Identifiers for measurement programs, each with a fixed numeric value. Some are small
 * hexadecimal codes from 0x78 to 0x93, the others decimal numbers from 3000 to 3057.
 */
namespace VelleRex.Model
{
    public enum MeasurementType
    {
        SmokeNumbers = 0x89,
        Draught = 0x8A,
        RingGap = 0x93,
        FlueGas = 3000,
        BImSchV = 3001,
        ItalianMedian = 3003,
        SolidFuel = 3006,
        DustParticles = 3018,
        DustParticlesTest = 3019,
        DustParticlesAcceptance = 3025,
        SolidFuelMs = 3020,
        FourPaMeasurement = 3016,
        HeatingCheckExhaustLoss = 3011,
        HeatingCheckSurfaceLoss = 3012,
        HeatingCheckVentilationLoss = 3013,
        HeatingCheckVentilationLossAirRatio = 3017,
        HeatingCheckFranceOil = 3055,
        HeatingCheckFranceGas = 3056,
        HeatingCheckFranceSolid = 3057,
        /// <summary>
        /// Declaration order is not numeric order: 0x88 lies below SmokeNumbers at 0x89, and
        /// MeasProgMaintest at 0x78 is the smallest value of all.
        /// </summary>
        EDeltaPProgramm = 0x88,
        MeasProgLeakageRate = 0x8C,
        MeasProgMaintest = 0x78,
        MeasProgPretest = 0x8E,
        MeasProgBImSchv1 = 0x8F,
        MeasProgBImSchv1Vent = 0x90
    }
}
