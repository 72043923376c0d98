/*
 * Holds each value of one measurement protocol as public fields, which the adapters turn into
 * international XML; it has no behaviour beyond its constructor. The constructor writes marker
 * values that mean "not set". These are DateTime.MinValue for dates, float.NaN for the first group
 * of readings, float.MinValue for a later group of numbers, null for a few references and
 * String.Empty for text. The adapters test text fields against String.Empty to decide whether to
 * write an element, so code filling this object should leave unknown text empty. Measurements
 * starts null and must be assigned before an adapter reads its Count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using VelleRex.Xml.International;

namespace VelleRex.Model
{
    public class ProtocolData
    {
        /// <summary>
        /// ItalianMedianAdapter compares this with (int)MeasurementType.ItalianMedian, so it holds
        /// a MeasurementType value as an int.
        /// </summary>
        public int Type;
        public string MeasurementTypeId;
        public string SystemType;

        public ProtocolData()
        {
            // DateTime.MinValue stands for an unset time or date, here and in the date fields
            // below.
            StartTime = System.DateTime.MinValue;
            EndTime = System.DateTime.MinValue;
            // Fuel and TesterName start null, not empty, so checks against String.Empty do not
            // catch them.
            Fuel = null;
            // NaN marks an unmeasured reading; since NaN never equals itself, test it with
            // float.IsNaN rather than ==.
            FuelHumidity = float.NaN;
            CO2Max = float.NaN;
            O2Ref = float.NaN;
            HCTemperature = float.NaN;
            SmokeNumber1 = float.NaN;
            SmokeNumber2 = float.NaN;
            SmokeNumber3 = float.NaN;
            SmokeNumberAverage = float.NaN;
            // OilDerivate and LoadRange each come with a Specified flag, so their false and
            // LOAD_FULL defaults can be told apart from set values.
            OilDerivate = false;
            OilDerivateSpecified = false;
            NominalPower = float.NaN;
            TesterName = null;
            LoadRange = LoadType.LOAD_FULL;
            LoadRangeSpecified = false;
            MassUncertainty = float.NaN;
            DustCOUncertainty = float.NaN;
            // Counts start at zero and the lists at null until the protocol is filled.
            ChannelCount = 0;
            ValueCount = 0;
            Channels = null;
            // Both measurement adapters here read Measurements.Count first, so a null list makes
            // them throw.
            Measurements = null;

            // Empty text means not supplied; the adapters skip fields that still hold
            // String.Empty.
            BoilerBrand = String.Empty;
            BoilerModel = String.Empty;
            BurnerBrand = String.Empty;
            BurnerModel = String.Empty;
            InjectorType = String.Empty;
            SerialNumberBoiler = String.Empty;
            BoilerModelType = String.Empty;
            SmokeOutletType = String.Empty;
            BoilerType = String.Empty;
            NoxEmissionClass = String.Empty;
            NoxEmissionClassGasOther = String.Empty;
            // Unset dates use DateTime.MinValue, like StartTime and EndTime.
            BoilerInitiation = System.DateTime.MinValue;
            BurnerInitiation = System.DateTime.MinValue;
            LastServiceHeatingSystem = System.DateTime.MinValue;
            LastVisitChimneySweeper = System.DateTime.MinValue;
            // This group uses float.MinValue, not NaN, as its unset marker, so its check is
            // equality with float.MinValue.
            ActualPower = float.MinValue;
            ReferencePower = float.MinValue;
            PressureInjection = float.MinValue;
            COAmb = float.MinValue;
            Draft = float.MinValue;
            // Attestation answers are kept as text and start empty.
            AttestationVentilationOK = String.Empty;
            AttestationBoilerCleaned = String.Empty;
            AttestationChimneyIsolationOK = String.Empty;
            AttestationHotWaterSettingOK = String.Empty;
            AttestationTempAndTimeOK = String.Empty;
            AttestationHeaterUseThermostates = String.Empty;
            AttestationHouseIsolationChecked = String.Empty;
            AttestationHeatingIsolationChecked = String.Empty;
            AttestationCentralControlActive = String.Empty;
            AttestationControlTerminalUsed = String.Empty;
            AttestationRoomThermostatesUsed = String.Empty;
            AttestationRoomTemperatureEqual = String.Empty;
            AttestationTubesClean = String.Empty;
            AttestationSystemWellDimensioned = String.Empty;
            AttestationTipCondensingBoiler = String.Empty;
            AttestationTipBlueFlameBurner = String.Empty;
            AttestationTipHeatPump = String.Empty;
            AttestationTipSolarThermalEnergy = String.Empty;
            AttestationTipBiomassIntegration = String.Empty;
            AttestationPilotLightOk = String.Empty;
            AttestationExtraktorOk = String.Empty;
            AttestationConnectingPipeOk = String.Empty;
            AttestationSafetyCheck = String.Empty;
            AttestationFlowOk = String.Empty;
            AttestationExhaustSystemCleaned = String.Empty;
            AttestationBurnerCleaned = String.Empty;
            AttestationFiltersCleaned = String.Empty;
            AttestationHeatingCleaned = String.Empty;
            AttestationPumpChecked = String.Empty;
            AttestationGrateCleaned = String.Empty;
            AttestationCompleteSystemChecked = String.Empty;
            AttestationRegulationChecked = String.Empty;
            AttestationConnectionDistractionChecked = String.Empty;
            AttestationSealingOk = String.Empty;
            AttestationVentilationCleaned = String.Empty;
            AttestationSupplySystemOk = String.Empty;
            AttestationAshesCompletelyRemoved = String.Empty;
            Serviceability = String.Empty;
            StabilizationTime = String.Empty;
            StabilizationTimeRequired = String.Empty;
            // COLessThan through CirculationOfAir are the fields ItalianMedianAdapter writes when
            // non-empty.
            COLessThan = String.Empty;
            LegalRegulation = String.Empty;
            Isolation = String.Empty;
            Controller = String.Empty;
            CirculationOfAir = String.Empty;
            ParticleRaw = String.Empty;
            FirmwareVersionProbe = String.Empty;
            FirmwareVersionBox = String.Empty;
            LastServiceProbe = String.Empty;
            LastServiceBox = String.Empty;
            SerialNumberProbe = String.Empty;
            SerialNumberBox = String.Empty;
            COUncertainty95 = String.Empty;
            MassUncertainty95 = String.Empty;
            MassUncertainty75 = String.Empty;
            AmbientTemperature = String.Empty;
            AmbientTemperatureUnit = String.Empty;
            AmbientHumidity = String.Empty;
            ParticleLimit = String.Empty;
            AT = String.Empty;
            ATUnit = String.Empty;
            ATPrecision = String.Empty;
            CO = String.Empty;
            COUnit = String.Empty;
            COPrecision = String.Empty;
            NOX = String.Empty;
            NOXUnit = String.Empty;
            NOXPrecision = String.Empty;
            CO2meas = String.Empty;
            CO2measUnit = String.Empty;
            CO2measPrecision = String.Empty;
            O2meas = String.Empty;
            O2measUnit = String.Empty;
            O2measPrecision = String.Empty;
            SmokeNumberMean = String.Empty;
            SmokePumpNumber = String.Empty;
            Cycle = String.Empty;
            Duration = String.Empty;
            HCT = String.Empty;
            HCTUnit = String.Empty;
            ParticleText = String.Empty;
            RequiredPeriod = String.Empty;
            NOxSurcharge = String.Empty;
            Values = String.Empty;
            // PipelineVolumeLit through TestPassed are the fields LeakageRateAdapter writes when
            // non-empty.
            PipelineVolumeLit = String.Empty;
            CheckPressure = String.Empty;
            CheckPressureUnit = String.Empty;
            TestPassed = String.Empty;
        }

        /// <summary>
        /// No field has an initializer, so only the constructor above sets starting values; a field
        /// left out of it starts at its type default, which is null for strings and lists.
        /// </summary>
        public System.DateTime StartTime;
        public System.DateTime EndTime;
        public string Fuel;
        public System.Single FuelHumidity;
        public System.Single CO2Max;
        public System.Single O2Ref;
        public System.Single HCTemperature;
        public System.Single SmokeNumber1;
        public System.Single SmokeNumber2;
        public System.Single SmokeNumber3;
        public System.Single SmokeNumberAverage;
        /// <summary>
        /// Meaningful only when OilDerivateSpecified is true.
        /// </summary>
        public System.Boolean OilDerivate;
        public System.Boolean OilDerivateSpecified;
        public System.Single NominalPower;
        public string TesterName;
        public LoadType LoadRange;
        /// <summary>
        /// Tells whether LoadRange holds a set value or just the LOAD_FULL default.
        /// </summary>
        public System.Boolean LoadRangeSpecified;
        public System.Single MassUncertainty;
        public System.Single DustCOUncertainty;
        public int ChannelCount;
        public int ValueCount;
        public List<ChannelData> Channels;
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public List<ChannelData> ChannelsNoFloat;
        /// <summary>
        /// One entry per measurement row, and the adapters need at least two; ItalianMedianAdapter
        /// treats row 0 as the average. Each row supplies a Time and a MeasuredValues map from
        /// channel to value and error.
        /// </summary>
        public List<Measurement> Measurements;
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public List<MeasurementNoFloat> MeasurementsNoFloat;


        
        /// <summary>
        /// Equipment details are free text and stay empty when unknown.
        /// </summary>
        public String BoilerBrand;
        public String BoilerModel;
        public String BurnerBrand;
        public String BurnerModel;
        public String InjectorType;
        public String SerialNumberBoiler;
        public String BoilerModelType;
        public String SmokeOutletType;
        public String BoilerType;
        public String NoxEmissionClass;
        public String NoxEmissionClassGasOther;
        public DateTime BoilerInitiation;
        public DateTime BurnerInitiation;
        public DateTime LastServiceHeatingSystem;
        public DateTime LastVisitChimneySweeper;
        /// <summary>
        /// Unset power, pressure and draft values hold float.MinValue rather than NaN.
        /// </summary>
        public Single ActualPower;
        public Single ReferencePower;
        public Single PressureInjection;
        public Single COAmb;
        public Single Draft;
        public String AttestationVentilationOK;
        public String AttestationBoilerCleaned;
        public String AttestationChimneyIsolationOK;
        public String AttestationHotWaterSettingOK;
        public String AttestationTempAndTimeOK;
        public String AttestationHeaterUseThermostates;
        public String AttestationHouseIsolationChecked;
        public String AttestationHeatingIsolationChecked;
        public String AttestationCentralControlActive;
        public String AttestationControlTerminalUsed;
        public String AttestationRoomThermostatesUsed;
        public String AttestationRoomTemperatureEqual;
        public String AttestationTubesClean;
        public String AttestationSystemWellDimensioned;
        public String AttestationTipCondensingBoiler;
        public String AttestationTipBlueFlameBurner;
        public String AttestationTipHeatPump;
        public String AttestationTipSolarThermalEnergy;
        public String AttestationTipBiomassIntegration;
        public String AttestationPilotLightOk;
        public String AttestationExtraktorOk;
        public String AttestationConnectingPipeOk;
        public String AttestationSafetyCheck;
        public String AttestationFlowOk;
        public String AttestationExhaustSystemCleaned;
        public String AttestationBurnerCleaned;
        public String AttestationFiltersCleaned;
        public String AttestationHeatingCleaned;
        public String AttestationPumpChecked;
        public String AttestationGrateCleaned;
        public String AttestationCompleteSystemChecked;
        public String AttestationRegulationChecked;
        public String AttestationConnectionDistractionChecked;
        public String AttestationSealingOk;
        public String AttestationVentilationCleaned;
        public String AttestationSupplySystemOk;
        public String AttestationAshesCompletelyRemoved;
        public String Serviceability;
        public String StabilizationTime;
        public String StabilizationTimeRequired;
        /// <summary>
        /// Written by ItalianMedianAdapter as given, so the text must already be in its final form.
        /// </summary>
        public String COLessThan;
        public String LegalRegulation;
        public String Isolation;
        public String Controller;
        public String CirculationOfAir;
        public String ParticleRaw;
        public String FirmwareVersionProbe;
        public String FirmwareVersionBox;
        public String LastServiceProbe;
        public String LastServiceBox;
        public String SerialNumberProbe;
        public String SerialNumberBox;
        public String COUncertainty95;
        public String MassUncertainty95;
        public String MassUncertainty75;
        /// <summary>
        /// Ambient values are stored as text with the unit in a separate field; empty means none.
        /// </summary>
        public String AmbientTemperature;
        public String AmbientTemperatureUnit;
        public String AmbientHumidity;
        public String ParticleLimit;
        /// <summary>
        /// AT, CO, NOX, CO2meas and O2meas each come as a text triple of value, unit and precision,
        /// empty by default.
        /// </summary>
        public String AT;
        public String ATUnit;
        public String ATPrecision;
        public String CO;
        public String COUnit;
        public String COPrecision;
        public String NOX;
        public String NOXUnit;
        public String NOXPrecision;
        public String CO2meas;
        public String CO2measUnit;
        public String CO2measPrecision;
        public String O2meas;
        public String O2measUnit;
        public String O2measPrecision;
        public String SmokeNumberMean;
        public String SmokePumpNumber;
        public String Cycle;
        /// <summary>
        /// The adapters compute the Duration element from row timestamps and do not read this
        /// field.
        /// </summary>
        public String Duration;
        public String HCT;
        public String HCTUnit;
        public String ParticleText;
        public String RequiredPeriod;
        public String NOxSurcharge;
        public String Values;
        /// <summary>
        /// Leakage-rate fields; LeakageRateAdapter adds each one as it is, so the text must already
        /// be in its final form.
        /// </summary>
        public String PipelineVolumeLit;
        public String CheckPressure;
        public String CheckPressureUnit;
        public String TestPassed;
    }
}
