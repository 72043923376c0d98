// Stand-in for the maker's InstrumentObbera330General library: the instrument's value identifiers,
// unit codes and measurement types, each member with its own value.
namespace InstrumentObbera330General
{
    // Values 35 and up: above 34, the ventilation flue temperature that callers name by number,
    // and below the older identifiers (292 and up) that callers match by number.
    public enum Ident350_2010
    {
        CO2Amb = 35, O2, O2Ring, Lambda, CO2, CO, CONorm, NOx, SO2, TAir, T1, Qflue, TP, GT, P_Diff,
        P_Draft, UserSmokeNr1, UserSmokeNr2, UserSmokeNr3, UserSmokeNrAV, OilDerivative, UserHCT,
        NO2, Efficiency, NO, PumpFlow, QAgr, Effg, LambdaMin, Co_Amb, CO2_Amb, ExtDeltaP,
        ExtDraught, COAverage, AmbientCxHy, NOAverage, Pabs, COred, H2, COFlueGas, Delta_t, T4, T2,
        ExAir, QA25, QA25net, qA25net, Ratio, GI, CO2max, _2PDiff, NOxRed, Dilution, AmCO2, COmax,
        CO2IR, O2Suppply, FDrgt, VT_Mean, AT_Mean, QAAverage, NOxAverage, E_Temp, Deltap4, Deltap2,
        DeltaPmax, QA_Points, ATfix, QA_ATfix, ET, OilFl, Gasr, O2Sup, O2ref, NO2Ad, Ophr, Ophrsls,
        P_Oil, Gas_Power, Gasamount, Oil_Power, BarPressure, P_stat, P_dyn, Heatingvalue,
        StabilityTime, StabilityTime2, StabilityTime3, Volume, ResultLetByTest, Testgas, Testgas2,
        QAPoints, Points, MPS, AirNoCheck, COppm, NCBiggerDPR, Isolation, RegDevices, RoomVentil,
        H_Dewpoint, T_Ambient, KFactor, MeasurementType, MeasDuration, CarryError, ZeroPointDrift,
        DiluterRpm, UpstreamPressure, UpstreamPressureAct, DeltaPNozzleAct, RelHumidityTestingAir,
        RelHumidityTestingAirAct, F_Test, LoadR, ModelType, UserFuel, UserFuelSmokeout, ActTime,
        Ambient_Ventilationlost, Humid, RatedOutput, PumpPerformance, UserParticleTestresult, P_abs,
        UserLimit, Pstat, Pdyn, Deltap3, GatewayEfficiency, GatewayEfficiencyAdd, CODilHs, NODilHs,
        NOxDilHs, Pump2, Volume2, PMAverage, ParticleRaw, PM, PMAverageU, AF, FGHAverage, O2New,
        PM_U, ParticleActWoO2Current, ParticleActWoO2, COU, COAverageU, Alt, Deltap5, PActual,
        DeltaP3, Leakage, Nett, Time3, HeatingPower, T_Outdoor, HeightHNorm
    }

    public enum Einheit : ushort
    {
        UNIT_TEMP_CELSIUS = 1, UNIT_TEMP_FAHRENHEIT, UNIT_RAL, UNIT_RAL_B, UNIT_MPS,
        UNIT_ENG_FT_MIN, UNIT_VOLT, UNIT_AREA_CM2, UNIT_NA, UNIT_MM_WS_BAR, UNIT_COUNT, UNIT_HPA,
        UNIT_PSI, UNIT_INHG, UNIT_KPA, UNIT_INW, UNIT_MMH2O, UNIT_CAVITY, UNIT_ENG_LENGHT_INCH,
        UNIT_M3_PER_H, UNIT_ENG_FT_3_MIN, UNIT_ENG_ft3_s, UNIT_ENG_ft3_h, UNIT_ENG_ft3_d,
        UNIT_ENG_ft3_a, UNIT_M3_MIN, UNIT_M3_S, UNIT_l_S, UNIT_Nm3_S, UNIT_Nft3_MIN, UNIT_Nm3_MIN,
        UNIT_RNm3_S, UNIT_Nl_S, UNIT_VOL_PERCENT, UNIT_VOL_PERCENTCH4, UNIT_VOL_PERCENTCO,
        UNIT_VOL_PERCENTCO2, UNIT_VOL_PERCENTCXHY, UNIT_VOL_PERCENTH2, UNIT_VOL_PERCENTO2,
        UNIT_VOL_PPMH2, UNIT_VOL_PPMCH4, UNIT_VOL_PPMCO, UNIT_VOL_PPMCO2, UNIT_VOL_PPMCXHY,
        UNIT_VOL_PPMH2S, UNIT_VOL_PPMSO2, UNIT_MGPERLITH2, UNIT_MGPERLITNH3, UNIT_METER,
        UNIT_MILLIMETER, UNIT_MIC_METER, UNIT_CENTIMETER, UNIT_ENG_FT, UNIT_FARBZAHL,
        UNIT_ABSORPTION, UNIT_Kilohertz, UNIT_REV_PER_MIN, UNIT_GPERNM3, UNIT_DRYING_RATE,
        UNIT_PERCENT, UNIT_PPM, UNIT_MG, UNIT_BAR, UNIT_REL_PERCENT, UNIT_MGPERKWH, UNIT_MGPERM3,
        UNIT_PA, UNIT_MBTU_PER_H, UNIT_KELVIN, UNIT_ENG_BTU_PER_LB, UNIT_ENG_BTU_PER_FT3,
        UNIT_KWH_PER_M3, UNIT_KWH_PER_L, UNIT_MJ_PER_L, UNIT_ENG_BTU_PER_FLOZ,
        UNIT_ENG_GAS_LBS_PER_MBTU, UNIT_GAS_RPPM, UNIT_GAS_RMG_PER_M3, UNIT_ENG_GAS_RLBS_PER_MBTU,
        UNIT_ENG_GAL_PER_MIN, UNIT_ENG_GAL_PER_DAY, UNIT_ENG_GAL_PER_YEAR, UNIT_TAPER, UNIT_KGPERH,
        UNIT_KGPERDAY, UNIT_KOHM, UNIT_OILDERIVAT, UNIT_KGPERM3, UNIT_G_PER_M3, UNIT_LITER_PER_MIN,
        UNIT_LITER_PER_H, UNIT_TAPERPERDAY, UNIT_TAPERPERYEAR, UNIT_GALPERH, UNIT_KG, UNIT_M3,
        UNIT_ENG_FT3, UNIT_ENG_GAL_US_IMPERIAL, UNIT_M2, UNIT_ENG_TAPER, UNIT_ENG_lbsperh,
        UNIT_KJPERKG, UNIT_LUX, UNIT_CD_PER_M2, UNIT_HPA_ABS, UNIT_ENG_GRAM_PER_HP_H, UNIT_Area_MM2,
        UNIT_ENG_AREA_FT2, UNIT_ENG_AREA_INCH2, UNIT_MASFLOW_G_PER_CM3, UNIT_ENG_MASFLOW_GR_PER_FT3,
        UNIT_ENG_MASFLOW_POUND_PER_FT3, UNIT_ENG_HORSEPOWER, UNIT_KILOWATT, UNIT_WATT, UNIT_SLITER,
        UNIT_HZ, UNIT_PPMH, UNIT_SEC_h, UNIT_SEC_s, UNIT_SEC_min, UNIT_LAMBDA, UNIT_GRAMM,
        UNIT_WATT_PER_M2_K
    }

    public enum E_MEAS_TYPE
    {
        MEAS_CO_UND = 1, MEAS_HZG_CHK_FLUEGAS, MEAS_HZG_CHK_VENTILATION
    }
}
