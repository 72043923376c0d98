namespace VelleRex.Xml.International
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum VersionType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0.50")]
        Item050,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0.80")]
        Item080,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1.00")]
        Item100,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema", IncludeInSchema=false)]
    public enum ItemsChoiceType {

        /// <remarks/>
        AT,

        /// <remarks/>
        ATPrecision,

        /// <remarks/>
        ATUnit,

        /// <remarks/>
        AT_Mean,

        /// <remarks/>
        ATfix,

        /// <remarks/>
        ActTime,

        /// <remarks/>
        ActualPower,

        /// <remarks/>
        Alt,

        /// <remarks/>
        AmCO2,

        /// <remarks/>
        AmbientCxHy,

        /// <remarks/>
        AmbientHumidity,

        /// <remarks/>
        AmbientTemperature,

        /// <remarks/>
        AmbientTemperatureUnit,

        /// <remarks/>
        Ambient_Ventilationlost,

        /// <remarks/>
        Areas,

        /// <remarks/>
        AttestationAshesCompletelyRemoved,

        /// <remarks/>
        AttestationBoilerCleaned,

        /// <remarks/>
        AttestationBurnerCleaned,

        /// <remarks/>
        AttestationCentralControlActive,

        /// <remarks/>
        AttestationChimneyIsolationOK,

        /// <remarks/>
        AttestationCompleteSystemChecked,

        /// <remarks/>
        AttestationConnectingPipeOk,

        /// <remarks/>
        AttestationConnectionDistractionChecked,

        /// <remarks/>
        AttestationControlTerminalUsed,

        /// <remarks/>
        AttestationExhaustSystemCleaned,

        /// <remarks/>
        AttestationExtraktorOk,

        /// <remarks/>
        AttestationFiltersCleaned,

        /// <remarks/>
        AttestationFlowOk,

        /// <remarks/>
        AttestationGrateCleaned,

        /// <remarks/>
        AttestationHeaterUseThermostates,

        /// <remarks/>
        AttestationHeatingCleaned,

        /// <remarks/>
        AttestationHeatingIsolationChecked,

        /// <remarks/>
        AttestationHotWaterSettingOK,

        /// <remarks/>
        AttestationHouseIsolationChecked,

        /// <remarks/>
        AttestationPilotLightOk,

        /// <remarks/>
        AttestationPumpChecked,

        /// <remarks/>
        AttestationRegulationChecked,

        /// <remarks/>
        AttestationRoomTemperatureEqual,

        /// <remarks/>
        AttestationRoomThermostatesUsed,

        /// <remarks/>
        AttestationSafetyCheck,

        /// <remarks/>
        AttestationSealingOk,

        /// <remarks/>
        AttestationSupplySystemOk,

        /// <remarks/>
        AttestationSystemWellDimensioned,

        /// <remarks/>
        AttestationTempAndTimeOK,

        /// <remarks/>
        AttestationTipBiomassIntegration,

        /// <remarks/>
        AttestationTipBlueFlameBurner,

        /// <remarks/>
        AttestationTipCondensingBoiler,

        /// <remarks/>
        AttestationTipHeatPump,

        /// <remarks/>
        AttestationTipSolarThermalEnergy,

        /// <remarks/>
        AttestationTubesClean,

        /// <remarks/>
        AttestationVentilationCleaned,

        /// <remarks/>
        AttestationVentilationOK,

        /// <remarks/>
        BarPressure,

        /// <remarks/>
        BoilerBrand,

        /// <remarks/>
        BoilerDim,

        /// <remarks/>
        BoilerDimPoints,

        /// <remarks/>
        BoilerInitiation,

        /// <remarks/>
        BoilerModel,

        /// <remarks/>
        BoilerModelType,

        /// <remarks/>
        BoilerThermPoints,

        /// <remarks/>
        BoilerThermSet,

        /// <remarks/>
        BoilerThermType,

        /// <remarks/>
        BoilerType,

        /// <remarks/>
        Boilerpower,

        /// <remarks/>
        BurnerBrand,

        /// <remarks/>
        BurnerInitiation,

        /// <remarks/>
        BurnerModel,

        /// <remarks/>
        CO,

        /// <remarks/>
        CO2,

        /// <remarks/>
        CO2Amb,

        /// <remarks/>
        CO2IR,

        /// <remarks/>
        CO2_Amb,

        /// <remarks/>
        CO2meas,

        /// <remarks/>
        CO2measPrecision,

        /// <remarks/>
        CO2measUnit,

        /// <remarks/>
        COAmb,

        /// <remarks/>
        COAverage,

        /// <remarks/>
        COFlueGas,

        /// <remarks/>
        COHs,

        /// <remarks/>
        COLessThan,

        /// <remarks/>
        COPrecision,

        /// <remarks/>
        COU,

        /// <remarks/>
        COUAbs,

        /// <remarks/>
        COUncertainty95,

        /// <remarks/>
        COUnit,

        /// <remarks/>
        CO_Dil,

        /// <remarks/>
        CO_Dil_Exh,

        /// <remarks/>
        CO_Norm,

        /// <remarks/>
        CO_Norm_Exh,

        /// <remarks/>
        COmax,

        /// <remarks/>
        COppm,

        /// <remarks/>
        COred,

        /// <remarks/>
        CarryError,

        /// <remarks/>
        CheckPressure,

        /// <remarks/>
        CheckPressureUnit,

        /// <remarks/>
        CirculationOfAir,

        /// <remarks/>
        Co_Amb,

        /// <remarks/>
        CondHeat,

        /// <remarks/>
        CondHeatPoints,

        /// <remarks/>
        Controller,

        /// <remarks/>
        Cycle,

        /// <remarks/>
        Date,

        /// <remarks/>
        DeltaP3,

        /// <remarks/>
        DeltaPNozzleAct,

        /// <remarks/>
        DeltaPNozzleTarg,

        /// <remarks/>
        DeltaP_Static,

        /// <remarks/>
        Delta_T_Avg,

        /// <remarks/>
        Delta_t,

        /// <remarks/>
        DiluterRpm,

        /// <remarks/>
        Dilution,

        /// <remarks/>
        Draft,

        /// <remarks/>
        Duration,

        /// <remarks/>
        DustMass,

        /// <remarks/>
        Dust_Dil,

        /// <remarks/>
        Dust_Norm,

        /// <remarks/>
        E_Temp,

        /// <remarks/>
        Effg,

        /// <remarks/>
        Efficiency,

        /// <remarks/>
        ExAir,

        /// <remarks/>
        ExhaustCrossArea,

        /// <remarks/>
        Ext4Pa,

        /// <remarks/>
        ExtDeltaP,

        /// <remarks/>
        ExtDraught,

        /// <remarks/>
        FDrgt,

        /// <remarks/>
        F_Test,

        /// <remarks/>
        FirmwareVersionBox,

        /// <remarks/>
        FirmwareVersionProbe,

        /// <remarks/>
        FloorPoints,

        /// <remarks/>
        FloorType,

        /// <remarks/>
        FlueLoss,

        /// <remarks/>
        FlueLossPoints,

        /// <remarks/>
        FuelHumidity,

        /// <remarks/>
        GI,

        /// <remarks/>
        GT,

        /// <remarks/>
        GasFlow,

        /// <remarks/>
        GasSpeed,

        /// <remarks/>
        Gas_Power,

        /// <remarks/>
        Gasamount,

        /// <remarks/>
        H2,

        /// <remarks/>
        HCT,

        /// <remarks/>
        HCTUnit,

        /// <remarks/>
        H_Dewpoint,

        /// <remarks/>
        HeatingPower,

        /// <remarks/>
        Heatingvalue,

        /// <remarks/>
        Humid,

        /// <remarks/>
        HumidityFluegas,

        /// <remarks/>
        HumidityFluegasMean,

        /// <remarks/>
        HydBal,

        /// <remarks/>
        HydBalPoints,

        /// <remarks/>
        InjectorType,

        /// <remarks/>
        Isolation,

        /// <remarks/>
        KFactor,

        /// <remarks/>
        Lambda,

        /// <remarks/>
        LambdaMin,

        /// <remarks/>
        LaodRange,

        /// <remarks/>
        LastServiceBox,

        /// <remarks/>
        LastServiceHeatingSystem,

        /// <remarks/>
        LastServiceProbe,

        /// <remarks/>
        LastVisitChimneySweeper,

        /// <remarks/>
        LegalRegulation,

        /// <remarks/>
        LoadRange,

        /// <remarks/>
        MassUncertainty75,

        /// <remarks/>
        MassUncertainty95,

        /// <remarks/>
        MeasDuration,

        /// <remarks/>
        Measurement,

        /// <remarks/>
        MeasurementType,

        /// <remarks/>
        ModelType,

        /// <remarks/>
        Moisture,

        /// <remarks/>
        NCBiggerDPR,

        /// <remarks/>
        NO2,

        /// <remarks/>
        NO2Ad,

        /// <remarks/>
        NOAverage,

        /// <remarks/>
        NOHs,

        /// <remarks/>
        NOX,

        /// <remarks/>
        NOXPrecision,

        /// <remarks/>
        NOXUnit,

        /// <remarks/>
        NO_Dil,

        /// <remarks/>
        NOxAverage,

        /// <remarks/>
        NOxHs,

        /// <remarks/>
        NOxRed,

        /// <remarks/>
        NOxSurcharge,

        /// <remarks/>
        NOx_Dil,

        /// <remarks/>
        NettoT,

        /// <remarks/>
        NominalPower,

        /// <remarks/>
        NoxEmissionClass,

        /// <remarks/>
        NoxEmissionClassGasOther,

        /// <remarks/>
        O2,

        /// <remarks/>
        O2Sup,

        /// <remarks/>
        O2Suppply,

        /// <remarks/>
        O2Tr,

        /// <remarks/>
        O2_Exh,

        /// <remarks/>
        O2_Ring,

        /// <remarks/>
        O2meas,

        /// <remarks/>
        O2measPrecision,

        /// <remarks/>
        O2measUnit,

        /// <remarks/>
        O2ref,

        /// <remarks/>
        OilDeriv,

        /// <remarks/>
        OilFl,

        /// <remarks/>
        Oil_Power,

        /// <remarks/>
        Ophr,

        /// <remarks/>
        Ophrsls,

        /// <remarks/>
        OutdoorTemp_AuN,

        /// <remarks/>
        PDiff,

        /// <remarks/>
        PDiff2,

        /// <remarks/>
        PDyn,

        /// <remarks/>
        PStat,

        /// <remarks/>
        P_Draft,

        /// <remarks/>
        P_Dynamic,

        /// <remarks/>
        P_Oil,

        /// <remarks/>
        P_abs,

        /// <remarks/>
        Pabs,

        /// <remarks/>
        ParticleAct,

        /// <remarks/>
        ParticleActWoO2,

        /// <remarks/>
        ParticleActWoO2Current,

        /// <remarks/>
        ParticleCh,

        /// <remarks/>
        ParticleLimit,

        /// <remarks/>
        ParticleMode,

        /// <remarks/>
        ParticlePumpFlow,

        /// <remarks/>
        ParticleRaw,

        /// <remarks/>
        ParticleRawCh,

        /// <remarks/>
        ParticleText,

        /// <remarks/>
        ParticleTransVol,

        /// <remarks/>
        ParticleU,

        /// <remarks/>
        ParticleUAbs,

        /// <remarks/>
        PipelineVolumeLit,

        /// <remarks/>
        PressureInjection,

        /// <remarks/>
        PumpDim,

        /// <remarks/>
        PumpDimPoints,

        /// <remarks/>
        PumpFlow,

        /// <remarks/>
        PumpPerformance,

        /// <remarks/>
        QA25,

        /// <remarks/>
        QA25gross,

        /// <remarks/>
        QAAverage,

        /// <remarks/>
        QAPoints,

        /// <remarks/>
        QA_ATfix,

        /// <remarks/>
        QA_Points,

        /// <remarks/>
        QAgr,

        /// <remarks/>
        QAnet,

        /// <remarks/>
        Q_Flue,

        /// <remarks/>
        Qls,

        /// <remarks/>
        RadThermInst,

        /// <remarks/>
        RadThermPoints,

        /// <remarks/>
        RadThermType,

        /// <remarks/>
        RatedOutput,

        /// <remarks/>
        Rating,

        /// <remarks/>
        Ratio,

        /// <remarks/>
        ReferencePower,

        /// <remarks/>
        RegDevices,

        /// <remarks/>
        RelHumidityTestingAir,

        /// <remarks/>
        RelHumidityTestingAirAct,

        /// <remarks/>
        RequiredPeriod,

        /// <remarks/>
        Result,

        /// <remarks/>
        ResultLetByTest,

        /// <remarks/>
        ResultOfTest,

        /// <remarks/>
        RoomVentil,

        /// <remarks/>
        SecondCounter,

        /// <remarks/>
        SerialNumberBoiler,

        /// <remarks/>
        SerialNumberBox,

        /// <remarks/>
        SerialNumberProbe,

        /// <remarks/>
        Serviceability,

        /// <remarks/>
        Sleeve,

        /// <remarks/>
        SmokeNumberMean,

        /// <remarks/>
        SmokeOutletType,

        /// <remarks/>
        SmokePumpNumber,

        /// <remarks/>
        SootAvg,

        /// <remarks/>
        Soot_1,

        /// <remarks/>
        Soot_2,

        /// <remarks/>
        Soot_3,

        /// <remarks/>
        StabilityTime,

        /// <remarks/>
        StabilityTime2,

        /// <remarks/>
        StabilityTime3,

        /// <remarks/>
        StabilizationTime,

        /// <remarks/>
        StabilizationTimeRequired,

        /// <remarks/>
        SuctionVolume,

        /// <remarks/>
        Surf_Points,

        /// <remarks/>
        SurfaceLoss,

        /// <remarks/>
        SurfaceLossPoints,

        /// <remarks/>
        T1,

        /// <remarks/>
        T2,

        /// <remarks/>
        T_Air,

        /// <remarks/>
        T_Ambient,

        /// <remarks/>
        T_Boiler,

        /// <remarks/>
        T_Dew,

        /// <remarks/>
        T_Flue,

        /// <remarks/>
        T_Out,

        /// <remarks/>
        TestPassed,

        /// <remarks/>
        TestResultRating,

        /// <remarks/>
        Testgas,

        /// <remarks/>
        Testgas2,

        /// <remarks/>
        Time,

        /// <remarks/>
        TotalArea,

        /// <remarks/>
        TubeIns,

        /// <remarks/>
        TubeInsPoints,

        /// <remarks/>
        UpstreamPressure,

        /// <remarks/>
        UpstreamPressureAct,

        /// <remarks/>
        UserFuel,

        /// <remarks/>
        UserFuelSmokeout,

        /// <remarks/>
        UserHCT,

        /// <remarks/>
        UserLimit,

        /// <remarks/>
        UserParticleTestresult,

        /// <remarks/>
        VT_Mean,

        /// <remarks/>
        Values,

        /// <remarks/>
        ValuesNumber,

        /// <remarks/>
        Vent_Points,

        /// <remarks/>
        VentilationLoss,

        /// <remarks/>
        VentilationLossPoints,

        /// <remarks/>
        Volume,

        /// <remarks/>
        ZeroPointDrift,

        /// <remarks/>
        etaHS,

        /// <remarks/>
        etaPlusHS,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema", IncludeInSchema=false)]
    public enum ItemsChoiceType1 {

        /// <remarks/>
        AmbientCxHy,

        /// <remarks/>
        CO2,

        /// <remarks/>
        CO2Amb,

        /// <remarks/>
        CO2IR,

        /// <remarks/>
        CO2_Amb,

        /// <remarks/>
        COAverage,

        /// <remarks/>
        CO_Dil,

        /// <remarks/>
        CO_Dil_Exh,

        /// <remarks/>
        CO_Norm_Exh,

        /// <remarks/>
        Co_Amb,

        /// <remarks/>
        DeltaPLeak,

        /// <remarks/>
        DeltaPmax,

        /// <remarks/>
        ET,

        /// <remarks/>
        Effg,

        /// <remarks/>
        Efficiency,

        /// <remarks/>
        ExtDeltaP,

        /// <remarks/>
        ExtDraught,

        /// <remarks/>
        GT,

        /// <remarks/>
        Lambda,

        /// <remarks/>
        LambdaMin,

        /// <remarks/>
        LeakageRate,

        /// <remarks/>
        NO2,

        /// <remarks/>
        NOAverage,

        /// <remarks/>
        NO_Dil,

        /// <remarks/>
        NOx_Dil,

        /// <remarks/>
        O2,

        /// <remarks/>
        O2_Exh,

        /// <remarks/>
        P1,

        /// <remarks/>
        P2,

        /// <remarks/>
        PDiff,

        /// <remarks/>
        P_Draft,

        /// <remarks/>
        Press,

        /// <remarks/>
        PumpFlow,

        /// <remarks/>
        QAgr,

        /// <remarks/>
        Q_Flue,

        /// <remarks/>
        Sleeve,

        /// <remarks/>
        T_Air,

        /// <remarks/>
        T_Boiler,

        /// <remarks/>
        T_Dew,

        /// <remarks/>
        T_Flue,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum PumpDimType {

        /// <remarks/>
        PUMP_OVERDIM,

        /// <remarks/>
        PUMP_OK,

        /// <remarks/>
        PUMP_REG_HIGH,

        /// <remarks/>
        PUMP_REG_OK,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum RadThermTypeType {

        /// <remarks/>
        RAD_HAND,

        /// <remarks/>
        RAD_NO_CENCER,

        /// <remarks/>
        RAD_OLD,

        /// <remarks/>
        RAD_NEW,

        /// <remarks/>
        RAD_TIME,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    [System.FlagsAttribute()]
    public enum RequiredMeasurementsType {

        /// <remarks/>
        REQ_MEAS_BIMSCHV = 1,

        /// <remarks/>
        REQ_MEAS_EXHAUST = 2,

        /// <remarks/>
        REQ_MEAS_DUST = 4,

        /// <remarks/>
        REQ_MEAS_RING = 8,

        /// <remarks/>
        REQ_MEAS_FOURPA = 16,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum ResultType {

        /// <remarks/>
        RES_OK,

        /// <remarks/>
        RES_NOT_OK,

        /// <remarks/>
        RES_NOT_CHECKED,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum SystemTypeType {

        /// <remarks/>
        SYSTEM_FAN_BURNER,

        /// <remarks/>
        SYSTEM_ATMOSPHERIC_BURNER_ROOM_INDEPENDENT,

        /// <remarks/>
        SYSTEM_ATMOSPHERIC_BURNER_ROOM_DEPENDENT,

        /// <remarks/>
        SYSTEM_CONDENSING_BOILER,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum TransmissionStateType {

        /// <remarks/>
        STATE_OK,

        /// <remarks/>
        STATE_ERROR,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum LoadType {

        /// <remarks/>
        LOAD_PART,

        /// <remarks/>
        LOAD_FULL,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum UnitType {

        /// <remarks/>
        UNIT_NONE,

        /// <remarks/>
        UNIT_PERCENT,

        /// <remarks/>
        UNIT_VOL_PERCENT,

        /// <remarks/>
        UNIT_DEG_C,

        /// <remarks/>
        UNIT_PPM,

        /// <remarks/>
        UNIT_MG,

        /// <remarks/>
        UNIT_MG_M3,

        /// <remarks/>
        UNIT_MG_KWH,

        /// <remarks/>
        UNIT_PA,

        /// <remarks/>
        UNIT_HPA,

        /// <remarks/>
        UNIT_MBAR,

        /// <remarks/>
        UNIT_BAR,

        /// <remarks/>
        UNIT_M2,

        /// <remarks/>
        UNIT_CM2,

        /// <remarks/>
        UNIT_POINTS,

        /// <remarks/>
        UNIT_MPS,

        /// <remarks/>
        UNIT_S_LITER,

        /// <remarks/>
        UNIT_DEG_F,

        /// <remarks/>
        UNIT_HUMIDITY,

        /// <remarks/>
        UNIT_ANGLO_FT_PER_MIN,

        /// <remarks/>
        UNIT_VOLTAGE_V,

        /// <remarks/>
        UNIT_AREA_CM2,

        /// <remarks/>
        UNIT_COUNT,

        /// <remarks/>
        UNIT_PSI,

        /// <remarks/>
        UNIT_ANGLO_PRESSURE_INHG,

        /// <remarks/>
        UNIT_PRESSURE_KPA,

        /// <remarks/>
        UNIT_ANGLO_PRESSURE_INW,

        /// <remarks/>
        UNIT_PRESSURE_MMW,

        /// <remarks/>
        UNIT_CAVITY,

        /// <remarks/>
        UNIT_ANGLO_LENGHT_INCH,

        /// <remarks/>
        UNIT_VOLFLOW_M3_PER_HOUR,

        /// <remarks/>
        UNIT_ANGLO_VOLFLOW_FT3_PER_MIN,

        /// <remarks/>
        UNIT_ANGLO_VOLFLOW_FT3_PER_SEC,

        /// <remarks/>
        UNIT_ANGLO_VOLFLOW_FT3_PER_HOUR,

        /// <remarks/>
        UNIT_ANGLO_VOLFLOW_FT3_PER_DAY,

        /// <remarks/>
        UNIT_ANGLO_VOLFLOW_FT3_PER_YEAR,

        /// <remarks/>
        UNIT_VOLFLOW_M3_PER_MIN,

        /// <remarks/>
        UNIT_VOLFLOW_M3_PER_SEC,

        /// <remarks/>
        UNIT_VOLFLOW_LITER_PER_SEC,

        /// <remarks/>
        UNIT_VOLFLOW_LITER_PER_HOUR,

        /// <remarks/>
        UNIT_VOLFLOW_M3_PER_SEC_NORM,

        /// <remarks/>
        UNIT_ANGLO_VOLFLOW_FT3_PER_MIN_NORM,

        /// <remarks/>
        UNIT_VOLFLOW_RM3_PER_SEC_NORM,

        /// <remarks/>
        UNIT_VOLFLOW_LITER_PER_SEC_NORM,

        /// <remarks/>
        UNIT_GAS_MG_PER_LITER,

        /// <remarks/>
        UNIT_L_PER_MIN,

        /// <remarks/>
        UNIT_LENGHT_M,

        /// <remarks/>
        UNIT_LENGHT_MM,

        /// <remarks/>
        UNIT_LENGHT_MIC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNIT_LENGHT_MIC")]
        UNIT_LENGHT_MIC1,

        /// <remarks/>
        UNIT_LENGHT_CM,

        /// <remarks/>
        UNIT_ANGLO_LENGHT_FT,

        /// <remarks/>
        UNIT_FREQENZ_KHZ,

        /// <remarks/>
        UNIT_RPM,

        /// <remarks/>
        UNIT_ABSHUMIDITY,

        /// <remarks/>
        UNIT_DRYHUMIDITY,

        /// <remarks/>
        UNIT_BTU_PER_HOUR,

        /// <remarks/>
        UNIT_TEMP_KELVIN,

        /// <remarks/>
        UNIT_ANGLO_BTU_PER_LB,

        /// <remarks/>
        UNIT_ANGLO_BTU_PER_FT3,

        /// <remarks/>
        UNIT_KWH_PER_M3,

        /// <remarks/>
        UNIT_KWH_PER_L,

        /// <remarks/>
        UNIT_MJ_PER_L,

        /// <remarks/>
        UNIT_ANGLO_BTU_PER_FLOZ,

        /// <remarks/>
        UNIT_ANGLO_GAS_LBS_PER_MBTU,

        /// <remarks/>
        UNIT_GAS_RPPM,

        /// <remarks/>
        UNIT_GAS_RMG_PER_M3,

        /// <remarks/>
        UNIT_ANGLO_GAS_RLBS_PER_MBTU,

        /// <remarks/>
        UNIT_ANGLO_GAS_GRAM_PER_HORSEPOWER_HOUR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNIT_VOLFLOW_M3_PER_MIN")]
        UNIT_VOLFLOW_M3_PER_MIN1,

        /// <remarks/>
        UNIT_VOLFLOW_M3_PER_DAY,

        /// <remarks/>
        UNIT_VOLFLOW_M3_PER_YEAR,

        /// <remarks/>
        UNIT_MASFLOW_TONS_PER_HOUR,

        /// <remarks/>
        UNIT_MASFLOW_KG_PER_HOUR,

        /// <remarks/>
        UNIT_MASFLOW_KG_PER_DAY,

        /// <remarks/>
        UNIT_RESISTANT_KOHM,

        /// <remarks/>
        UNIT_OILDERIVAT,

        /// <remarks/>
        UNIT_MASFLOW_KG_PER_M3,

        /// <remarks/>
        UNIT_G_M3,

        /// <remarks/>
        UNIT_VOLFLOW_LITER_PER_MIN,

        /// <remarks/>
        UNIT_MASFLOW_TONS_PER_DAY,

        /// <remarks/>
        UNIT_MASFLOW_TONS_PER_YEAR,

        /// <remarks/>
        UNIT_ANGLO_GAL_PER_HOUR,

        /// <remarks/>
        UNIT_WEIGHT_KG,

        /// <remarks/>
        UNIT_VOLUME_M3,

        /// <remarks/>
        UNIT_ANGLO_FT3,

        /// <remarks/>
        UNIT_ANGLO_VOLUME_US_FLOZ,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNIT_M2")]
        UNIT_M21,

        /// <remarks/>
        UNIT_ANGLO_MASFLOW_LONGTONS_PER_YEAR,

        /// <remarks/>
        UNIT_ANGLO_MASFLOW_POUND_PER_H,

        /// <remarks/>
        UNIT_KJ_PER_KG,

        /// <remarks/>
        UNIT_LIGHT_LUX,

        /// <remarks/>
        UNIT_LIGHT_CANDELA,

        /// <remarks/>
        UNIT_ABS_PRESSURE_HPA,

        /// <remarks/>
        UNIT_AREA_MM2,

        /// <remarks/>
        UNIT_ANGLO_AREA_FT2,

        /// <remarks/>
        UNIT_ANGLO_AREA_INCH2,

        /// <remarks/>
        UNIT_MASFLOW_G_PER_CM3,

        /// <remarks/>
        UNIT_ANGLO_MASFLOW_GR_PER_FT3,

        /// <remarks/>
        UNIT_ANGLO_MASFLOW_POUND_PER_FT3,

        /// <remarks/>
        UNIT_ANGLO_HORSEPOWER,

        /// <remarks/>
        UNIT_POWER_KW,

        /// <remarks/>
        UNIT_POWER_W,

        /// <remarks/>
        UNIT_FREQENZ_HZ,

        /// <remarks/>
        UNIT_PPMH,

        /// <remarks/>
        UNIT_KG_PER_HOUR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNIT_POWER_KW")]
        UNIT_KW,

        /// <remarks/>
        UNIT_M3,

        /// <remarks/>
        UNIT_M3_PER_HOUR,

        /// <remarks/>
        TIME_HOUR,

        /// <remarks/>
        TIME_SEC,

        /// <remarks/>
        TIME_MIN,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum TubeInsType {

        /// <remarks/>
        TUBE_NONE,

        /// <remarks/>
        TUBE_MODEST,

        /// <remarks/>
        TUBE_ENEV,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum ProtocolType {

        /// <remarks/>
        MEAS_FLUEGAS,

        /// <remarks/>
        MEAS_DELTAP,

        /// <remarks/>
        MEAS_DRAUGHT,

        /// <remarks/>
        MEAS_LEAKAGETEST,

        /// <remarks/>
        MEAS_DEV_OP_VALUES,

        /// <remarks/>
        MEAS_FLUEGAS_ZEROING,

        /// <remarks/>
        MEAS_O2_ADD,

        /// <remarks/>
        MEAS_CO_UND,

        /// <remarks/>
        MEAS_CO_AMB,

        /// <remarks/>
        MEAS_CO_FLUEGAS,

        /// <remarks/>
        MEAS_DELTA_T,

        /// <remarks/>
        MEAS_HOTSPOT,

        /// <remarks/>
        MEAS_LEAKAGE,

        /// <remarks/>
        MEAS_2_DELTAP,

        /// <remarks/>
        MEAS_3_DELTAP,

        /// <remarks/>
        MEAS_4_DELTAP,

        /// <remarks/>
        MEAS_5_DELTAP,

        /// <remarks/>
        MEAS_DIAGIMMO_CO_AMB,

        /// <remarks/>
        MEAS_DIAGIMMO_CO_FLUEGAS,

        /// <remarks/>
        MEAS_MIDVAL_ITALY_VALIDATION,

        /// <remarks/>
        MEAS_GAS_FLOW,

        /// <remarks/>
        MEAS_OIL_FLOW,

        /// <remarks/>
        MEAS_SMOKE_NR,

        /// <remarks/>
        MEAS_HCT,

        /// <remarks/>
        MEAS_E_DRAUGHT,

        /// <remarks/>
        MEAS_E_DP,

        /// <remarks/>
        MEAS_HZG_CHK_FLUEGAS,

        /// <remarks/>
        MEAS_HZG_CHK_SURFACE,

        /// <remarks/>
        MEAS_HZG_CHK_VENTILATION,

        /// <remarks/>
        MEAS_AIRNR,

        /// <remarks/>
        MEAS_CO2_AMB,

        /// <remarks/>
        MEAS_CXHY_AMB,

        /// <remarks/>
        MEAS_SANITARY_POWER,

        /// <remarks/>
        MEAS_BURNER,

        /// <remarks/>
        MEAS_MEASCACHE,

        /// <remarks/>
        MEAS_VT_EQ_AT_AUSTRIA,

        /// <remarks/>
        MEAS_WALLHEATER_OIL,

        /// <remarks/>
        MEAS_WALLHEATER_STANDARD,

        /// <remarks/>
        MEAS_WALLHEATER_QUALICERT,

        /// <remarks/>
        MEAS_BIMSCHV_DRAUGHT,

        /// <remarks/>
        MEAS_PARTICLE,

        /// <remarks/>
        MEAS_PARTICLE_PARAMETER,

        /// <remarks/>
        MEAS_PARTICLE_DRAUGHT,

        /// <remarks/>
        MEAS_LEAKAGETEST_PARTICLE,

        /// <remarks/>
        MEAS_PARTICLE_FUNCTIONALTEST,

        /// <remarks/>
        MEAS_HZG_CHK_FRANCE,

        /// <remarks/>
        MEAS_PROG_SOLID_FUEL,

        /// <remarks/>
        MEAS_PROG_LOSS,

        /// <remarks/>
        MEAS_PROG_PRETEST,

        /// <remarks/>
        MEAS_PROG_MAINTEST,

        /// <remarks/>
        MEAS_PROG_LEAKAGE_RATE,

        /// <remarks/>
        MEAS_PROG_E_DP,

        /// <remarks/>
        MEAS_PROG_4PA,

        /// <remarks/>
        MEAS_PROG_MIDVAL_ITALY,

        /// <remarks/>
        MEAS_PROG_AIRNUMBER,

        /// <remarks/>
        MEAS_PROG_PARTICLE,

        /// <remarks/>
        MEAS_PROG_PARTICLE_TEST,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MEAS_PROG_PARTICLE_TEST")]
        MEAS_PROG_PARTICLE_TEST1,

        /// <remarks/>
        MEAS_UNKNOWN,
    }
}
