/*
 * Translates instrument readings into the value names and unit strings of an exchange format.
 * GetUnitNameZIV2013 maps a numeric unit code to a unit name. GetIdentNameZIV2013 maps a
 * measurement identifier to a value name and may rewrite the unit and averaging strings the caller
 * passes by reference. Identifier lookup runs in two stages: first a switch over Ident350_2010
 * members, then ConvertIdent2010to2004 and a second switch over numeric codes. GetZIV2013MeasValue
 * packs a reading with its translated unit and rescales gallon readings, and
 * GetMeasurmentTypeZIV2013 turns a measurement-type number into its enum name.
 */
using InstrumentObbera330General;
using System;
using Obbera.Instrument.Obbera350_2010;

namespace Obbera.Instrument.Obbera350_2010
{
    /// <summary>
    /// Holds only static members and constants, so callers need no instance and no mutable state is
    /// shared between calls; each result depends only on the arguments passed.
    /// </summary>
    class ZIV
    {
        #region members

        /// <summary>
        /// Used as a case label in GetIdentNameZIV2013 for an identifier whose name depends on the
        /// measurement type; being a constant is what lets it sit in that switch. C# rejects
        /// duplicate case labels, so no other case in that switch carries the same value.
        /// </summary>
        private const Ident350_2010 VentilationFlueTemp = (Ident350_2010)34;

        /// <summary>
        /// The exchange format has no gallon units: GetZIV2013MeasValue converts a gallon value to
        /// the cubic metres or fluid ounces that GetUnitNameZIV2013 names for it.
        /// </summary>
        private const float CUBIC_METRES_PER_US_GALLON = 0.003785411784f;
        /// <summary>
        /// A US gallon is exactly 128 US fluid ounces, so this factor adds no rounding of its own,
        /// while the cubic-metre factor above is held as a float to about seven significant digits.
        /// </summary>
        private const float FLUID_OUNCES_PER_US_GALLON = 128f;

        /// <summary>
        /// Returns the exchange-format name for an instrument unit code, or String.Empty when no
        /// case matches. The mapping is many-to-one: each gas-specific volume-percent case gives
        /// UNIT_PERCENT and each gas-specific ppm case gives UNIT_PPM. For example, UNIT_VOL_PPMCO
        /// and UNIT_VOL_PPMSO2 both give UNIT_PPM, so the unit string no longer says which gas it
        /// was, and the gas is carried only by the value name from GetIdentNameZIV2013.
        /// </summary>
        public static string GetUnitNameZIV2013(UInt16 uUnit)
        {
            // The cast does not check that the code is a defined Einheit member; an undefined code
            // simply matches no case and takes the default branch.
            Einheit eUnit = (Einheit)uUnit;
            // Every handled case returns at once, so the order of cases does not change any
            // result; only the default leaves the switch.
            switch (eUnit)
            {
                case Einheit.UNIT_TEMP_CELSIUS: return "UNIT_DEG_C";
                case Einheit.UNIT_TEMP_FAHRENHEIT: return "UNIT_DEG_F";
                // Both relative-humidity codes share one exchange name.
                case Einheit.UNIT_RAL: return "UNIT_HUMIDITY";
                case Einheit.UNIT_RAL_B: return "UNIT_HUMIDITY";
                case Einheit.UNIT_MPS: return "UNIT_MPS";
                case Einheit.UNIT_ENG_FT_MIN: return "UNIT_ANGLO_FT_PER_MIN";
                case Einheit.UNIT_VOLT: return "UNIT_VOLTAGE_V";
                case Einheit.UNIT_AREA_CM2: return "UNIT_AREA_CM2";
                case Einheit.UNIT_NA: return "UNIT_NONE";
                case Einheit.UNIT_MM_WS_BAR: return "UNIT_MBAR";
                case Einheit.UNIT_COUNT: return "UNIT_COUNT";
                case Einheit.UNIT_HPA: return "UNIT_HPA";
                case Einheit.UNIT_PSI: return "UNIT_PSI";
                case Einheit.UNIT_INHG: return "UNIT_ANGLO_PRESSURE_INHG";
                case Einheit.UNIT_KPA: return "UNIT_PRESSURE_KPA";
                case Einheit.UNIT_INW: return "UNIT_ANGLO_PRESSURE_INW";
                case Einheit.UNIT_MMH2O: return "UNIT_PRESSURE_MMW";
                case Einheit.UNIT_CAVITY: return "UNIT_CAVITY";
                case Einheit.UNIT_ENG_LENGHT_INCH: return "UNIT_ANGLO_LENGHT_INCH";
                case Einheit.UNIT_M3_PER_H: return "UNIT_VOLFLOW_M3_PER_HOUR";
                case Einheit.UNIT_ENG_FT_3_MIN: return "UNIT_ANGLO_VOLFLOW_FT3_PER_MIN";
                case Einheit.UNIT_ENG_ft3_s: return "UNIT_ANGLO_VOLFLOW_FT3_PER_SEC";
                case Einheit.UNIT_ENG_ft3_h: return "UNIT_ANGLO_VOLFLOW_FT3_PER_HOUR";
                case Einheit.UNIT_ENG_ft3_d: return "UNIT_ANGLO_VOLFLOW_FT3_PER_DAY";
                case Einheit.UNIT_ENG_ft3_a: return "UNIT_ANGLO_VOLFLOW_FT3_PER_YEAR";
                case Einheit.UNIT_M3_MIN: return "UNIT_VOLFLOW_M3_PER_MIN";
                case Einheit.UNIT_M3_S: return "UNIT_VOLFLOW_M3_PER_SEC";
                case Einheit.UNIT_l_S: return "UNIT_VOLFLOW_LITER_PER_SEC";
                case Einheit.UNIT_Nm3_S: return "UNIT_VOLFLOW_M3_PER_SEC_NORM";
                case Einheit.UNIT_Nft3_MIN: return "UNIT_ANGLO_VOLFLOW_FT3_PER_MIN_NORM";
                case Einheit.UNIT_Nm3_MIN: return "UNIT_VOLFLOW_M3_PER_MIN_NORM";
                case Einheit.UNIT_RNm3_S: return "UNIT_VOLFLOW_RM3_PER_SEC_NORM";
                case Einheit.UNIT_Nl_S: return "UNIT_VOLFLOW_LITER_PER_SEC_NORM";
                case Einheit.UNIT_VOL_PERCENT: return "UNIT_PERCENT";
                case Einheit.UNIT_VOL_PERCENTCH4: return "UNIT_PERCENT";
                case Einheit.UNIT_VOL_PERCENTCO: return "UNIT_PERCENT";
                case Einheit.UNIT_VOL_PERCENTCO2: return "UNIT_PERCENT";
                case Einheit.UNIT_VOL_PERCENTCXHY: return "UNIT_PERCENT";
                case Einheit.UNIT_VOL_PERCENTH2: return "UNIT_PERCENT";
                case Einheit.UNIT_VOL_PERCENTO2: return "UNIT_PERCENT";
                case Einheit.UNIT_VOL_PPMH2: return "UNIT_PPM";
                case Einheit.UNIT_VOL_PPMCH4: return "UNIT_PPM";
                case Einheit.UNIT_VOL_PPMCO: return "UNIT_PPM";
                case Einheit.UNIT_VOL_PPMCO2: return "UNIT_PPM";
                case Einheit.UNIT_VOL_PPMCXHY: return "UNIT_PPM";
                case Einheit.UNIT_VOL_PPMH2S: return "UNIT_PPM";
                case Einheit.UNIT_VOL_PPMSO2: return "UNIT_PPM";
                case Einheit.UNIT_MGPERLITH2: return "UNIT_GAS_MG_PER_LITER";
                case Einheit.UNIT_MGPERLITNH3: return "UNIT_GAS_MG_PER_LITER";
                case Einheit.UNIT_METER: return "UNIT_METER";
                case Einheit.UNIT_MILLIMETER: return "UNIT_LENGHT_MM";
                case Einheit.UNIT_MIC_METER: return "UNIT_LENGHT_MIC";
                case Einheit.UNIT_CENTIMETER: return "UNIT_LENGHT_CM";
                case Einheit.UNIT_ENG_FT: return "UNIT_ANGLO_LENGHT_FT";
                // Dimensionless readings such as colour number, absorption and lambda all come out
                // as UNIT_NONE, as does UNIT_NA.
                case Einheit.UNIT_FARBZAHL: return "UNIT_NONE";
                case Einheit.UNIT_ABSORPTION: return "UNIT_NONE";
                case Einheit.UNIT_Kilohertz: return "UNIT_FREQENZ_KHZ";
                case Einheit.UNIT_REV_PER_MIN: return "UNIT_RPM";
                case Einheit.UNIT_GPERNM3: return "UNIT_ABSHUMIDITY";
                case Einheit.UNIT_DRYING_RATE: return "UNIT_DRYHUMIDITY";
                case Einheit.UNIT_PERCENT: return "UNIT_PERCENT";
                case Einheit.UNIT_PPM: return "UNIT_PPM";
                case Einheit.UNIT_MG: return "UNIT_WEIGHT_MG";
                case Einheit.UNIT_BAR: return "UNIT_BAR";
                case Einheit.UNIT_REL_PERCENT: return "UNIT_PERCENT";
                case Einheit.UNIT_MGPERKWH: return "UNIT_MG_KWH";
                case Einheit.UNIT_MGPERM3: return "UNIT_MG_M3";
                case Einheit.UNIT_PA: return "UNIT_PA";
                case Einheit.UNIT_MBTU_PER_H: return "UNIT_BTU_PER_HOUR";
                case Einheit.UNIT_KELVIN: return "UNIT_TEMP_KELVIN";
                case Einheit.UNIT_ENG_BTU_PER_LB: return "UNIT_ANGLO_BTU_PER_LB";
                case Einheit.UNIT_ENG_BTU_PER_FT3: return "UNIT_ANGLO_BTU_PER_FT3";
                case Einheit.UNIT_KWH_PER_M3: return "UNIT_KWH_PER_M3";
                case Einheit.UNIT_KWH_PER_L: return "UNIT_KWH_PER_L";
                case Einheit.UNIT_MJ_PER_L: return "UNIT_MJ_PER_L";
                case Einheit.UNIT_ENG_BTU_PER_FLOZ: return "UNIT_ANGLO_BTU_PER_FLOZ";
                case Einheit.UNIT_ENG_GAS_LBS_PER_MBTU: return "UNIT_ANGLO_GAS_LBS_PER_MBTU";
                case Einheit.UNIT_GAS_RPPM: return "UNIT_GAS_RPPM";
                case Einheit.UNIT_GAS_RMG_PER_M3: return "UNIT_GAS_RMG_PER_M3";
                case Einheit.UNIT_ENG_GAS_RLBS_PER_MBTU: return "UNIT_ANGLO_GAS_RLBS_PER_MBTU";
                // Gallon flows are given in cubic metres, a gallon volume in fluid ounces.
                case Einheit.UNIT_ENG_GAL_PER_MIN: return "UNIT_VOLFLOW_M3_PER_MIN";
                // Only the per-minute, per-day and per-year gallon flows get cubic-metre names,
                // and GetZIV2013MeasValue rescales exactly these three codes to match.
                case Einheit.UNIT_ENG_GAL_PER_DAY: return "UNIT_VOLFLOW_M3_PER_DAY";
                case Einheit.UNIT_ENG_GAL_PER_YEAR: return "UNIT_VOLFLOW_M3_PER_YEAR";
                case Einheit.UNIT_TAPER: return "UNIT_MASFLOW_TONS_PER_HOUR";
                case Einheit.UNIT_KGPERH: return "UNIT_MASFLOW_KG_PER_HOUR";
                case Einheit.UNIT_KGPERDAY: return "UNIT_MASFLOW_KG_PER_DAY";
                case Einheit.UNIT_KOHM: return "UNIT_RESISTANT_KOHM";
                case Einheit.UNIT_OILDERIVAT: return "UNIT_OILDERIVAT";
                case Einheit.UNIT_KGPERM3: return "UNIT_MASFLOW_KG_PER_M3";
                case Einheit.UNIT_G_PER_M3: return "UNIT_G_M3";
                case Einheit.UNIT_LITER_PER_MIN: return "UNIT_VOLFLOW_LITER_PER_MIN";
                case Einheit.UNIT_LITER_PER_H: return "UNIT_VOLFLOW_LITER_PER_HOUR";
                case Einheit.UNIT_TAPERPERDAY: return "UNIT_MASFLOW_TONS_PER_DAY";
                case Einheit.UNIT_TAPERPERYEAR: return "UNIT_MASFLOW_TONS_PER_YEAR";
                // UNIT_GALPERH keeps a gallon name and is not among the codes GetZIV2013MeasValue
                // rescales, so its value goes out as it was read.
                case Einheit.UNIT_GALPERH: return "UNIT_ANGLO_GAL_PER_HOUR";
                case Einheit.UNIT_KG: return "UNIT_WEIGHT_KG";
                case Einheit.UNIT_M3: return "UNIT_VOLUME_M3";
                case Einheit.UNIT_ENG_FT3: return "UNIT_ANGLO_FT3";
                // Paired with the fluid-ounce factor in GetZIV2013MeasValue, which multiplies a
                // reading in this unit by 128.
                case Einheit.UNIT_ENG_GAL_US_IMPERIAL: return "UNIT_ANGLO_VOLUME_US_FLOZ";
                case Einheit.UNIT_M2: return "UNIT_M2";
                case Einheit.UNIT_ENG_TAPER: return "UNIT_ANGLO_MASFLOW_LONGTONS_PER_YEAR";
                case Einheit.UNIT_ENG_lbsperh: return "UNIT_ANGLO_MASFLOW_POUND_PER_H";
                case Einheit.UNIT_KJPERKG: return "UNIT_KJ_PER_KG";
                case Einheit.UNIT_LUX: return "UNIT_LIGHT_LUX";
                case Einheit.UNIT_CD_PER_M2: return "UNIT_LIGHT_CANDELA";
                case Einheit.UNIT_HPA_ABS: return "UNIT_ABS_PRESSURE_HPA";
                case Einheit.UNIT_ENG_GRAM_PER_HP_H: return "UNIT_ANGLO_GAS_GRAM_PER_HORSEPOWER_HOUR";
                case Einheit.UNIT_Area_MM2: return "UNIT_AREA_MM2";
                case Einheit.UNIT_ENG_AREA_FT2: return "UNIT_ANGLO_AREA_FT2";
                case Einheit.UNIT_ENG_AREA_INCH2: return "UNIT_ANGLO_AREA_INCH2";
                case Einheit.UNIT_MASFLOW_G_PER_CM3: return "UNIT_MASFLOW_G_PER_CM3";
                case Einheit.UNIT_ENG_MASFLOW_GR_PER_FT3: return "UNIT_ANGLO_MASFLOW_GR_PER_FT3";
                case Einheit.UNIT_ENG_MASFLOW_POUND_PER_FT3: return "UNIT_ANGLO_MASFLOW_POUND_PER_FT3";
                case Einheit.UNIT_ENG_HORSEPOWER: return "UNIT_ANGLO_HORSEPOWER";
                case Einheit.UNIT_KILOWATT: return "UNIT_KW";
                case Einheit.UNIT_WATT: return "UNIT_POWER_W";
                case Einheit.UNIT_SLITER: return "UNIT_S_LITER";
                case Einheit.UNIT_HZ: return "UNIT_FREQENZ_HZ";
                case Einheit.UNIT_PPMH: return "UNIT_PPMH";
                // Time units come out with a TIME_ prefix instead of UNIT_; GetIdentNameZIV2013
                // writes the same strings directly, e.g. TIME_HOUR for operating hours.
                case Einheit.UNIT_SEC_h: return "TIME_HOUR";
                case Einheit.UNIT_SEC_s: return "TIME_SEC";
                case Einheit.UNIT_SEC_min: return "TIME_MIN";
                case Einheit.UNIT_LAMBDA: return "UNIT_NONE";
                case Einheit.UNIT_GRAMM: return "UNIT_G";
                case Einheit.UNIT_WATT_PER_M2_K: return "UNIT_W_M2_K";
                default:
                    break;
            }

            // Unknown codes give String.Empty rather than null, so the result is never null.
            return String.Empty;
        }

        /// <summary>
        /// Returns the exchange-format name for a measurement identifier, or String.Empty when
        /// neither switch knows it. strUnit and strAverage are in/out: a case may overwrite the
        /// unit the caller passed, turn a plain percent into volume percent, or set an averaging
        /// tag, and cases that do none of this leave both strings as given. measType matters only
        /// for a few identifiers, where one reading gets different names in different measurement
        /// types.
        /// </summary>
        public static string GetIdentNameZIV2013(UInt32 uIdent2010, ref string strUnit, ref string strAverage, E_MEAS_TYPE measType)
        {
            // Filled only after the first switch falls through; holds the identifier as rewritten
            // by ConvertIdent2010to2004.
            UInt32 uIdent2004;

            switch ((Ident350_2010)uIdent2010)
            {
                case Ident350_2010.CO2Amb: return "CO2Amb";
                case Ident350_2010.O2:
                    {
                        // strUnit must be non-null here, since Equals is called on it. Only an
                        // incoming UNIT_PERCENT becomes UNIT_VOL_PERCENT; ppm or any other unit
                        // passes through unchanged, and the gas cases below repeat this pattern.
                        if (strUnit.Equals("UNIT_PERCENT"))
                        {
                            strUnit = "UNIT_VOL_PERCENT";
                        }
                        // The unit rewrite happens before the name is picked, so it applies in
                        // every measurement type: O2 in MEAS_HZG_CHK_FLUEGAS with UNIT_PERCENT
                        // returns Flue_O2 and leaves strUnit as UNIT_VOL_PERCENT.
                        switch (measType)
                        {
                            case E_MEAS_TYPE.MEAS_CO_UND: return "O2_Exh";
                            case E_MEAS_TYPE.MEAS_HZG_CHK_FLUEGAS: return "Flue_O2";
                            default: return "O2";
                        }
                    }
                // Unlike the O2 case, the unit is set unconditionally, replacing whatever the
                // caller passed, and stays plain UNIT_PERCENT rather than volume percent.
                case Ident350_2010.O2Ring:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "O2_Ring";
                    }
                // Lambda is a ratio, so any incoming unit is replaced with UNIT_NONE, the same
                // string GetUnitNameZIV2013 gives for UNIT_LAMBDA.
                case Ident350_2010.Lambda: 
                    {
                        strUnit = "UNIT_NONE";
                        return "Lambda"; 
                    }
                case Ident350_2010.CO2: 
                    {
                        if(strUnit.Equals("UNIT_PERCENT"))
                        {
                            strUnit = "UNIT_VOL_PERCENT";
                        }
                        return "CO2"; 
                    }
                // CO gets the same percent rewrite as O2, then a name that depends on measType:
                // MEAS_CO_UND yields CO_Dil_Exh and every other type CO_Dil.
                case Ident350_2010.CO:
                    {
                        if (strUnit.Equals("UNIT_PERCENT"))
                        {
                            strUnit = "UNIT_VOL_PERCENT";
                        }
                        switch (measType)
                        {
                            case E_MEAS_TYPE.MEAS_CO_UND: return "CO_Dil_Exh";
                            default: return "CO_Dil";
                        }
                    }
                case Ident350_2010.CONorm:
                    {
                        if (strUnit.Equals("UNIT_PERCENT"))
                        {
                            strUnit = "UNIT_VOL_PERCENT";
                        }
                        return "CO_Norm_Exh"; 
                    }
                // This name and percent rewrite match what the second switch gives code 2318, so
                // NOx is reported the same way on either path.
                case Ident350_2010.NOx:
                    {
                        if (strUnit.Equals("UNIT_PERCENT"))
                        {
                            strUnit = "UNIT_VOL_PERCENT";
                        }
                        return "NOx_Dil";                     
                    }
                case Ident350_2010.SO2:
                    {
                        if (strUnit.Equals("UNIT_PERCENT"))
                        {
                            strUnit = "UNIT_VOL_PERCENT";
                        }
                        return "SO2_Dil"; 
                    }
                // Temperature cases never touch strUnit, so the caller's unit, such as UNIT_DEG_C
                // or UNIT_DEG_F, goes through unchanged.
                case Ident350_2010.TAir:
                    {
                        switch (measType)
                        {
                            case E_MEAS_TYPE.MEAS_HZG_CHK_FLUEGAS: return "Flue_T_Air";
                            default: return "T_Air";
                        }
                    }
                // T1 is sent as T_Flue, or as Flue_T_Flue in a flue-gas check; returned names need
                // not match the enum member names.
                case Ident350_2010.T1:
                    {
                        switch (measType)
                        {
                            case E_MEAS_TYPE.MEAS_HZG_CHK_FLUEGAS: return "Flue_T_Flue";
                            default: return "T_Flue";
                        }
                      }
                // The loss is always reported in percent whatever unit came in; only the name
                // depends on measType.
                case Ident350_2010.Qflue:
                    {
                        strUnit = "UNIT_PERCENT";
                        switch (measType)
                        {
                            case E_MEAS_TYPE.MEAS_HZG_CHK_FLUEGAS: return "FlueLoss";
                            default: return "Q_Flue";
                        }
                      }
                // Cases written as a bare return keep the caller's strUnit and strAverage exactly
                // as passed.
                case Ident350_2010.TP: { return "T_Dew"; }
                case Ident350_2010.GT: { return "GT"; }
                case Ident350_2010.P_Diff: { return "PDiff"; }
                case Ident350_2010.P_Draft: { return "P_Draft"; }
                // Soot numbers are dimensionless, so the unit is forced to UNIT_NONE. The second
                // switch gives its soot codes the same names and unit, so the result does not
                // depend on which path finds the reading.
                case Ident350_2010.UserSmokeNr1:
                    {
                        strUnit = "UNIT_NONE";
                        return "Soot_1";
                    }
                case Ident350_2010.UserSmokeNr2:
                    {
                        strUnit = "UNIT_NONE";
                        return "Soot_2";
                    }
                case Ident350_2010.UserSmokeNr3:
                    {
                        strUnit = "UNIT_NONE";
                        return "Soot_3";
                    }
                case Ident350_2010.UserSmokeNrAV:
                    {
                        strUnit = "UNIT_NONE";
                        return "SootAvg";
                    }

                case Ident350_2010.OilDerivative:
                    {
                        strUnit = "UNIT_NONE";
                        return "OilDeriv";
                    }
                case Ident350_2010.UserHCT: { return "T_Boiler"; }
                case Ident350_2010.NO2:
                    { return "NO2"; }
                // Efficiency is always percent here; the second switch forces the same unit for
                // code 133891.
                case Ident350_2010.Efficiency:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "Efficiency";
                    }
                case Ident350_2010.NO: { return "NO_Dil"; }
                // Pump flow is labelled litres per minute regardless of the unit the caller
                // passed.
                case Ident350_2010.PumpFlow:
                    {
                        strUnit = "UNIT_VOLFLOW_LITER_PER_MIN";
                        return "PumpFlow";
                    }
                case Ident350_2010.QAgr:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "QAgr";
                    }
                case Ident350_2010.Effg:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "Effg";
                    }
                case Ident350_2010.LambdaMin:
                    {
                        strUnit = "UNIT_NONE";
                        return "LambdaMin";
                    }
                case Ident350_2010.Co_Amb:
                    {
                        strUnit = "UNIT_PPM";
                        return "Co_Amb";
                    }
                case Ident350_2010.CO2_Amb: return "CO2_Amb";
                case Ident350_2010.ExtDeltaP:
                    {
                        strUnit = "UNIT_PA";
                        return "ExtDeltaP";
                    }
                case Ident350_2010.ExtDraught:
                    {
                        strUnit = "UNIT_PA";
                        return "ExtDraught";
                    }
                // Averaged values set strAverage to AVG_30; this one also fixes the unit to
                // UNIT_PPM, while NOAverage below sets only the average tag and keeps the caller's
                // unit.
                case Ident350_2010.COAverage:
                    {
                        strAverage = "AVG_30";
                        strUnit = "UNIT_PPM";
                        return "COAverage";
                    }
                case Ident350_2010.AmbientCxHy:
                    {
                        strUnit = "UNIT_PPM";
                        return "AmbientCxHy";
                    }
                case Ident350_2010.NOAverage:
                    {
                        strAverage = "AVG_30";
                        return "NOAverage";
                    }
                case Ident350_2010.Pabs: return "Pabs";
                case Ident350_2010.COred:
                    return "COred";
                case Ident350_2010.H2:
                    {
                        strUnit = "UNIT_PPM";
                        return "H2";
                    }
                case Ident350_2010.COFlueGas:
                    {
                        strUnit = "UNIT_PPM";
                        return "COFlueGas";
                    }
                case Ident350_2010.Delta_t:
                    return "Delta_t";

                // Names in this part are returned as written, so T4 goes out as T1 and T2 as T2.
                case Ident350_2010.T4:
                    return "T1";

                case Ident350_2010.T2:
                    return "T2";

                case Ident350_2010.ExAir:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "ExAir";
                    }
                case Ident350_2010.QA25:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "QA25";
                    }
                case Ident350_2010.QA25net:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "QA25gross";
                    }
                case Ident350_2010.qA25net:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "QAnet";
                    }
                case Ident350_2010.Ratio:
                    {
                        strUnit = "UNIT_NONE";
                        return "Ratio";
                    }
                case Ident350_2010.GI:
                    {
                        strUnit = "UNIT_NONE";
                        return "GI";
                    }
                case Ident350_2010.CO2max:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "CO2max";
                    }
                case Ident350_2010._2PDiff:
                    return "PDiff2";
                case Ident350_2010.NOxRed:
                    return "NOxRed";
                case Ident350_2010.Dilution:
                    {
                        strUnit = "UNIT_NONE";
                        return "Dilution";
                    }
                case Ident350_2010.AmCO2:
                    {
                        strUnit = "UNIT_PPM";
                        return "AmCO2";
                    }
                case Ident350_2010.COmax:
                    {
                        strUnit = "UNIT_PPM";
                        return "COmax";
                    }
                case Ident350_2010.CO2IR:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "CO2IR";
                    }
                case Ident350_2010.O2Suppply:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "O2Suppply";
                    }
                case Ident350_2010.FDrgt:
                    {
                        strUnit = "UNIT_PA";
                        return "FDrgt";
                    }
                case Ident350_2010.VT_Mean:
                    {
                        strAverage = "AVG_30";
                        return "VT_Mean";
                    }
                case Ident350_2010.AT_Mean:
                    {
                        strAverage = "AVG_30";
                        return "AT_Mean";
                    }
                case Ident350_2010.QAAverage:
                    {
                        strAverage = "AVG_30";
                        strUnit = "UNIT_PERCENT";
                        return "QAAverage";
                    }
                case Ident350_2010.NOxAverage:
                    strAverage = "AVG_30";
                    return "NOxAverage";
                case Ident350_2010.E_Temp:
                    return "E_Temp";
                case Ident350_2010.Deltap4:
                    {
                        strUnit = "UNIT_PA";
                        return "Ext4Pa";
                    }
                case Ident350_2010.Deltap2:
                    return "Press";
                case Ident350_2010.DeltaPmax:
                    {
                        return "DeltaPmax";
                    }
                case Ident350_2010.QA_Points:
                    {
                        return "QA_Points";
                    }
                case Ident350_2010.ATfix:
                    {
                        return "ATfix";
                    }
                case Ident350_2010.QA_ATfix:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "QA_ATfix";
                    }
                case Ident350_2010.ET:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "ET";
                    }
                case Ident350_2010.OilFl:
                    {
                        return "OilFl";
                    }
                case Ident350_2010.Gasr:
                    {
                        return "GasFlow";
                    }
                case Ident350_2010.O2Sup:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "O2Sup";
                    }
                case Ident350_2010.O2ref:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "O2ref";
                    }
                case Ident350_2010.NO2Ad:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "NO2Ad";
                    }
                // Operating-hour counters are labelled TIME_HOUR, the same string
                // GetUnitNameZIV2013 produces for UNIT_SEC_h.
                case Ident350_2010.Ophr:
                    {
                        strUnit = "TIME_HOUR";
                        return "Ophr";
                    }
                case Ident350_2010.Ophrsls:
                    {
                        strUnit = "TIME_HOUR";
                        return "Ophrsls";
                    }
                case Ident350_2010.P_Oil:
                    {
                        return "P_Oil";
                    }
                case Ident350_2010.Gas_Power:
                    {
                        return "Gas_Power";
                    }
                case Ident350_2010.Gasamount:
                    {
                        return "Gasamount";
                    }
                case Ident350_2010.Oil_Power:
                    {
                        return "Oil_Power";
                    }
                case Ident350_2010.BarPressure:
                    {
                        return "BarPressure";
                    }
                case Ident350_2010.P_stat:
                    {
                        return "DeltaP_Static";
                    }
                case Ident350_2010.P_dyn:
                    {
                        return "P_Dynamic";
                    }
                case Ident350_2010.Heatingvalue:
                    {
                        return "Heatingvalue";
                    }
                // Each stability time is forced to seconds, TIME_SEC.
                case Ident350_2010.StabilityTime:
                    {
                        strUnit = "TIME_SEC";
                        return "StabilityTime";
                    }
                case Ident350_2010.StabilityTime2:
                    {
                        strUnit = "TIME_SEC";
                        return "StabilityTime2";
                    }
                case Ident350_2010.StabilityTime3:
                    {
                        strUnit = "TIME_SEC";
                        return "StabilityTime3";
                    }
                case Ident350_2010.Volume:
                    {
                        return "Volume";
                    }
                case Ident350_2010.ResultLetByTest:
                    {
                        strUnit = "UNIT_NONE";
                        return "ResultLetByTest";
                    }
                case Ident350_2010.Testgas:
                    {
                        strUnit = "UNIT_NONE";
                        return "Testgas";
                    }
                case Ident350_2010.Testgas2:
                    {
                        strUnit = "UNIT_NONE";
                        return "Testgas2";
                    }
                // UNIT_POINTS is written here and in the second switch, but GetUnitNameZIV2013
                // never returns it, so this method is the only source of that unit string.
                case Ident350_2010.QAPoints:
                    {
                        strUnit = "UNIT_POINTS";
                        return "FlueLossPoints";
                    }
                case Ident350_2010.Points:
                    {
                        strUnit = "UNIT_NONE";
                        return "Surf_Points";
                    }
                case Ident350_2010.MPS:
                    {
                        strUnit = "UNIT_MPS";
                        return "GasSpeed";
                    }
                case Ident350_2010.AirNoCheck:
                    {
                        strUnit = "UNIT_NONE";
                        return "Rating";
                    }
                case Ident350_2010.COppm:
                    {
                        strUnit = "UNIT_NONE";
                        return "COppm";
                    }
                case Ident350_2010.NCBiggerDPR:
                    {
                        strUnit = "UNIT_NONE";
                        return "NCBiggerDPR";
                    }
                case Ident350_2010.Isolation:
                    {
                        strUnit = "UNIT_NONE";
                        return "Isolation";
                    }
                case Ident350_2010.RegDevices:
                    {
                        strUnit = "UNIT_NONE";
                        return "RegDevices";
                    }
                case Ident350_2010.RoomVentil:
                    {
                        strUnit = "UNIT_NONE";
                        return "RoomVentil";
                    }
                case Ident350_2010.H_Dewpoint:
                    {
                        strUnit = "UNIT_HUMIDITY";
                        return "H_Dewpoint";
                    }
                case Ident350_2010.T_Ambient:
                    {
                        return "T_Ambient";
                    }
                case Ident350_2010.KFactor:
                    {
                        strUnit = "UNIT_NONE";
                        return "KFactor";
                    }
                case Ident350_2010.MeasurementType:
                    {
                        strUnit = "UNIT_NONE";
                        return "ParticleMode";
                    }
                // The duration is forced to minutes, TIME_MIN.
                case Ident350_2010.MeasDuration:
                    {
                        strUnit = "TIME_MIN";
                        return "MeasDuration";
                    }
                case Ident350_2010.CarryError:
                    {
                        strUnit = "UNIT_CAVITY";
                        return "CarryError";
                    }
                // The drift is given the frequency unit UNIT_FREQENZ_HZ, as is F_Test further
                // down.
                case Ident350_2010.ZeroPointDrift:
                    {
                        strUnit = "UNIT_FREQENZ_HZ";
                        return "ZeroPointDrift";
                    }
                case Ident350_2010.DiluterRpm:
                    {
                        strUnit = "UNIT_RPM";
                        return "DiluterRpm";
                    }
                case Ident350_2010.UpstreamPressure:
                    {
                        strUnit = "UNIT_MBAR";
                        return "UpstreamPressure";
                    }
                case Ident350_2010.UpstreamPressureAct:
                    {
                        strUnit = "UNIT_MBAR";
                        return "UpstreamPressureAct";
                    }
                case Ident350_2010.DeltaPNozzleAct:
                    {
                        strUnit = "UNIT_MBAR";
                        return "DeltaPNozzleAct";
                    }
                case Ident350_2010.RelHumidityTestingAir:
                    {
                        strUnit = "UNIT_HUMIDITY";
                        return "RelHumidityTestingAir";
                    }
                case Ident350_2010.RelHumidityTestingAirAct:
                    {
                        strUnit = "UNIT_HUMIDITY";
                        return "RelHumidityTestingAirAct";
                    }
                case Ident350_2010.F_Test:
                    {
                        strUnit = "UNIT_FREQENZ_HZ";
                        return "F_Test";
                    }
                case Ident350_2010.LoadR:
                    {
                        strUnit = "UNIT_NONE";
                        return "TestResultRating";
                    }
                case Ident350_2010.ModelType:
                    {
                        strUnit = "UNIT_NONE";
                        return "ModelType";
                    }
                case Ident350_2010.UserFuel:
                    {
                        strUnit = "UNIT_NONE";
                        return "UserFuel";
                    }
                case Ident350_2010.UserFuelSmokeout:
                    {
                        strUnit = "UNIT_NONE";
                        return "UserFuelSmokeout";
                    }
                case Ident350_2010.ActTime:
                    {
                        return "ActTime";
                    }
                // The unit is fixed to UNIT_DEG_C whatever the caller passed; this method sees
                // only names and strings, never the reading itself.
                case Ident350_2010.Ambient_Ventilationlost:
                    {
                        strUnit = "UNIT_DEG_C";
                        return "Ambient_Ventilationlost";
                    }
                case Ident350_2010.Humid:
                    {
                        strUnit = "UNIT_HUMIDITY";
                        return "Humid";
                    }
                case Ident350_2010.RatedOutput:
                    {
                        strUnit = "UNIT_POWER_KW";
                        return "RatedOutput";
                    }
                // The unit is cleared to an empty string, which is also what GetUnitNameZIV2013
                // returns for an unknown code.
                case Ident350_2010.PumpPerformance:
                    {
                        strUnit = "";
                        return "PumpPerformance";
                    }
                case Ident350_2010.UserParticleTestresult:
                    {
                        strUnit = "";
                        return "UserParticleTestresult";
                    }
                case Ident350_2010.P_abs: return "P_abs";
                case Ident350_2010.UserLimit: return "UserLimit";
                case Ident350_2010.Pstat: return "PStat";
                case Ident350_2010.Pdyn: return "PDyn";
                case Ident350_2010.Deltap3: return "DeltaP3";
                case Ident350_2010.GatewayEfficiency: return "etaHS";
                case Ident350_2010.GatewayEfficiencyAdd: return "etaPlusHS";
                case Ident350_2010.CODilHs: return "COHs";
                case Ident350_2010.NODilHs: return "NOHs";
                case Ident350_2010.NOxDilHs: return "NOxHs";
                case Ident350_2010.Pump2: return "ParticlePumpFlow";
                case Ident350_2010.Volume2: return "ParticleTransVol";
                // The particle, unit-based CO and flue-gas humidity averages use AVG_900, where
                // the gas averages above use AVG_30.
                case Ident350_2010.PMAverage:
                    {
                        strAverage = "AVG_900";
                        return "ParticleCh";
                    }
                case Ident350_2010.ParticleRaw: return "ParticleRawCh";
                case Ident350_2010.PM: return "ParticleAct";
                case Ident350_2010.PMAverageU:
                    {
                        strAverage = "AVG_900";
                        return "ParticleU";
                    }
                case Ident350_2010.AF: return "HumidityFluegas";
                case Ident350_2010.FGHAverage:
                    {
                        strAverage = "AVG_900";
                        return "HumidityFluegasMean";
                    }
                case Ident350_2010.O2New: return "O2Tr";
                case Ident350_2010.PM_U: return "ParticleUAbs";
                case Ident350_2010.ParticleActWoO2Current: return "ParticleActWoO2Current";
                case Ident350_2010.ParticleActWoO2: return "ParticleActWoO2";
                case Ident350_2010.COU: return "COUAbs";
                case Ident350_2010.COAverageU:
                    {
                        strAverage = "AVG_900";
                        return "COU";
                    }
                case Ident350_2010.Alt: return "Alt";
                // Pressure identifiers here get short names such as P1 and P2 and keep the
                // caller's unit.
                case Ident350_2010.Deltap5: return "P1";
                case Ident350_2010.PActual: return "P2";
                case Ident350_2010.DeltaP3: return "DeltaPLeak";
                case Ident350_2010.Leakage: return "LeakageRate";
                case Ident350_2010.Nett: return "NettoT";
                case Ident350_2010.Time3: return "SecondCounter";
                case Ident350_2010.HeatingPower: return "HeatingPower";
                case Ident350_2010.T_Outdoor: return "OutdoorTemp_AuN";
                case Ident350_2010.HeightHNorm: return "HeightHNorm";
                // Only a ventilation check names this identifier T_Flue. In any other measurement
                // type the case breaks out, and the identifier goes on to ConvertIdent2010to2004
                // and the second switch like any unmatched one.
                case VentilationFlueTemp:
                    {
                        if(measType==E_MEAS_TYPE.MEAS_HZG_CHK_VENTILATION)
                            return "T_Flue";                        
                    }
                    break;
                default: break;
            }
            // Reached only when the first switch matched nothing or broke out.
            // ConvertIdent2010to2004 returns unlisted values unchanged, so the second switch sees
            // either a converted code or the original one. For example, if 133889 has no case
            // above, it becomes 2817 and returns Q_Flue with strUnit set to UNIT_PERCENT.
            uIdent2004 = ConvertIdent2010to2004(uIdent2010);
            // These cases use raw numbers rather than enum names. The switch has no default, so an
            // unmatched code drops through to the final String.Empty.
            switch (uIdent2004)
            {
                case 2318:
                    {
                        if (strUnit.Equals("UNIT_PERCENT"))
                        {
                            strUnit = "UNIT_VOL_PERCENT";
                        }
                        return "NOx_Dil";
                    }
                // Both strings are set unconditionally, so O2 from this code always leaves with
                // UNIT_VOL_PERCENT and AVG_30, unlike the first-switch O2 case, which rewrites
                // only a percent unit and sets no average.
                case 2331:
                    {
                        strUnit = "UNIT_VOL_PERCENT";
                        strAverage = "AVG_30";
                        return "O2";
                    }
                case 292:
                    {
                        strAverage = "AVG_30";
                        return "T_Flue";
                    }
                case 293:
                    {
                        strAverage = "AVG_30";
                        return "T_Air";
                    }
                // 2824 and 2817 both give Q_Flue: 2824 marks it as averaged and keeps the unit,
                // while 2817 forces percent and sets no average. ConvertIdent2010to2004 maps
                // 133896 and 133889 onto these two codes.
                case 2824:
                    {
                        strAverage = "AVG_30";
                        return "Q_Flue";
                    }
                case 2817:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "Q_Flue";
                    }
                // ConvertIdent2010to2004 does not list 135810 or 133891, so they arrive unchanged
                // and get the same names and units as the Lambda and Efficiency cases in the first
                // switch.
                case 135810:
                    {
                        strUnit = "UNIT_NONE";
                        return "Lambda";
                    }
                case 133891:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "Efficiency";
                    }
                case 781:
                    {
                        return "P_Delta4Pa";
                    }
                // 65356 is the converted form of 2147622663, and 65342 below is the converted form
                // of 2147622664.
                case 65356:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "VentilationLoss";
                    }
                // The soot, boiler-temperature and oil-derivative codes here give the same names
                // and units as their first-switch cases.
                case 2147556097:
                    {
                        strUnit = "UNIT_NONE";
                        return "Soot_1";
                    }
                case 2164333313:
                    {
                        strUnit = "UNIT_NONE";
                        return "Soot_2";
                    }
                case 2181110529:
                    {
                        strUnit = "UNIT_NONE";
                        return "Soot_3";
                    }
                case 2197953281:
                    {
                        strUnit = "UNIT_NONE";
                        return "SootAvg";
                    }
                case 2147549448:
                    {
                        return "T_Boiler";
                    }
                case 2147818242:
                    {
                        strUnit = "UNIT_NONE";
                        return "OilDeriv";
                    }
                // Points results use UNIT_POINTS, like the QAPoints case in the first switch.
                case 2147622662:
                    {
                        strUnit = "UNIT_POINTS";
                        return "VentilationLossPoints";
                    }
                case 139012:
                    {
                        strUnit = "UNIT_POINTS";
                        return "FlueLossPoints";
                    }
                case 65342:
                    {
                        strUnit = "UNIT_PERCENT";
                        return "SurfaceLoss";
                    }
                case 2147622661:
                    {
                        strUnit = "UNIT_POINTS";
                        return "SurfaceLossPoints";
                    }
                // Flue humidity is always sent as volume percent, whatever unit came in.
                case 131586:
                    {
                        strUnit = "UNIT_VOL_PERCENT";
                        return "Hum_Flue";
                    }
                case 6916:
                    {
                        return "Dust_Norm";
                    }
                // The geometry, area and surface-temperature names from here on set no unit, so
                // the caller's unit is kept.
                case 65330:
                    {
                        return "Height";
                    }
                case 65331:
                    {
                        return "Width";
                    }
                case 65332:
                    {
                        return "Depth";
                    }
                // Area and temperature names pair up by side: each of the seven sides has one
                // _Area name and one _Temp_1 name.
                case 65334:
                    {
                        return "LeftSideArea_Area";
                    }
                case 65335:
                    {
                        return "UpperFrontArea_Area";
                    }
                case 65336:
                    {
                        return "LowerFrontArea_Area";
                    }
                case 65337:
                    {
                        return "RightSideArea_Area";
                    }
                case 65338:
                    {
                        return "UpperBackArea_Area";
                    }
                case 65339:
                    {
                        return "LowerBackArea_Area";
                    }
                case 65340:
                    {
                        return "CoverArea_Area";
                    }
                // The 65343 to 65349 run comes only from the 2147549470 to 2248212766 inputs of
                // ConvertIdent2010to2004.
                case 65343:
                    {
                        return "LeftSideArea_Temp_1";
                    }
                case 65344:
                    {
                        return "UpperFrontArea_Temp_1";
                    }
                case 65345:
                    {
                        return "LowerFrontArea_Temp_1";
                    }
                case 65346:
                    {
                        return "RightSideArea_Temp_1";
                    }
                case 65347:
                    {
                        return "UpperBackArea_Temp_1";
                    }
                case 65348:
                    {
                        return "LowerBackArea_Temp_1";
                    }
                case 65349:
                    {
                        return "CoverArea_Temp_1";
                    }
                case 65333:
                    {
                        return "T_Room";
                    }
            }

            // Identifiers without a case in either switch end here. This includes codes
            // ConvertIdent2010to2004 produces that the second switch does not list: 65341, 65350
            // and 65351.
            return String.Empty;
        }

        /// <summary>
        /// Rewrites the listed identifiers to the codes the second switch of GetIdentNameZIV2013
        /// expects. Every other value, zero included, comes back unchanged, so any identifier can
        /// go through it without being lost. The listed inputs all map to distinct outputs.
        /// </summary>
        public static UInt32 ConvertIdent2010to2004(UInt32 uIdent2010)
        {
            switch (uIdent2010)
            { 
                case 133889: return 2817;
                case 133896: return 2824;
                case 133397: return 2318;
                case 2147552520: return 65330;
                case 2147552521: return 65331;
                case 2147552522: return 65332;
                case 2147549469: return 65333;
                case 2147618334: return 65334;
                case 2164395550: return 65335;
                case 2181172766: return 65336;
                case 2197949982: return 65337;
                case 2214727198: return 65338;
                case 2231504414: return 65339;
                case 2248281630: return 65340;
                case 2265058846: return 65341;
                case 2147622664: return 65342;
                case 2147549470: return 65343;
                case 2164326686: return 65344;
                case 2181103902: return 65345;
                case 2197881118: return 65346;
                case 2214658334: return 65347;
                case 2231435550: return 65348;
                case 2248212766: return 65349;
                case 2264989982: return 65350;
                case 2147555587: return 65351;
                case 2147622663: return 65356;

                // Pass-through default, so codes such as 292 or 781 reach the second switch of
                // GetIdentNameZIV2013 unchanged.
                default: return uIdent2010;

            }
        }

        /// <summary>
        /// Returns the E_MEAS_TYPE member name for the number, e.g. MEAS_HZG_CHK_FLUEGAS. With the
        /// g format, a value matching no member comes back as its decimal number in text, so the
        /// result is never empty.
        /// </summary>
        public static string GetMeasurmentTypeZIV2013(UInt32 uMeasType)
        {
            E_MEAS_TYPE measType= (E_MEAS_TYPE)uMeasType;
            return measType.ToString("g");
        }

        /// <summary>
        /// Builds the exchange-format value from an instrument reading. Value and byExp are copied
        /// over, and the unit code is translated; only a gallon value is converted to the unit
        /// named for it. An unknown unit code leaves Unit as String.Empty.
        /// </summary>
        public static ZivMeasValue GetZIV2013MeasValue(TMEASVALUE tMeasValue)
        {
            // The unit name is taken from the raw code before any rescale. For gallon codes it
            // already names the target unit, so value and unit agree only after the switch below
            // has run. byExp is carried over as it is, so the rescale changes fValue alone.
            ZivMeasValue zivMeasValue = new ZivMeasValue() { Value = tMeasValue.Value, byExp = tMeasValue.byExp, Unit = ZIV.GetUnitNameZIV2013(tMeasValue.wUnit) };
            switch ((Einheit)tMeasValue.wUnit)
            {
                // These three cases share one factor and keep their time base: a flow of 10
                // gallons per minute becomes about 0.0379 and goes out under
                // UNIT_VOLFLOW_M3_PER_MIN.
                case Einheit.UNIT_ENG_GAL_PER_MIN:
                case Einheit.UNIT_ENG_GAL_PER_DAY:
                case Einheit.UNIT_ENG_GAL_PER_YEAR:
                    zivMeasValue.Value.fValue *= CUBIC_METRES_PER_US_GALLON;
                    break;
                // A reading of 2 in this unit becomes 256 and goes out under
                // UNIT_ANGLO_VOLUME_US_FLOZ.
                case Einheit.UNIT_ENG_GAL_US_IMPERIAL:
                    zivMeasValue.Value.fValue *= FLUID_OUNCES_PER_US_GALLON;
                    break;
            }
            // Every other unit code, known or not, leaves with its value as read.
            return zivMeasValue;
        }
        #endregion
    }
}
