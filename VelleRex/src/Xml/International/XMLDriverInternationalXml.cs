namespace VelleRex.Xml.International
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class AddressType
    {

        private string nameField;

        private string companyField;

        private string streetField;

        private string postcodeField;

        private string cityField;

        private string countryField;

        private string telephoneField;

        private string faxField;

        private string emailField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string Company
        {
            get
            {
                return this.companyField;
            }
            set
            {
                this.companyField = value;
            }
        }

        public string Street
        {
            get
            {
                return this.streetField;
            }
            set
            {
                this.streetField = value;
            }
        }

        public string Postcode
        {
            get
            {
                return this.postcodeField;
            }
            set
            {
                this.postcodeField = value;
            }
        }

        public string City
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }

        public string Country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        public string Telephone
        {
            get
            {
                return this.telephoneField;
            }
            set
            {
                this.telephoneField = value;
            }
        }

        public string Fax
        {
            get
            {
                return this.faxField;
            }
            set
            {
                this.faxField = value;
            }
        }

        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class BoilerType
    {

        private string boilerManufacturerField;

        private string boilerType1Field;

        private string boilerYearField;

        private string boilerPowerField;

        private string burnerMaufacturerField;

        private string burnerTypeField;

        private string burnerYearField;

        private string installationTypeField;

        private string burnerDesignField;

        private string fireplaceTypeField;

        private string airDuctField;

        private bool dataChangedField;

        private bool dataChangedFieldSpecified;

        public string BoilerManufacturer
        {
            get
            {
                return this.boilerManufacturerField;
            }
            set
            {
                this.boilerManufacturerField = value;
            }
        }

        [XmlElement("BoilerType")]
        public string BoilerType1
        {
            get
            {
                return this.boilerType1Field;
            }
            set
            {
                this.boilerType1Field = value;
            }
        }

        [XmlElement(DataType="positiveInteger")]
        public string BoilerYear
        {
            get
            {
                return this.boilerYearField;
            }
            set
            {
                this.boilerYearField = value;
            }
        }

        [XmlElement(DataType="integer")]
        public string BoilerPower
        {
            get
            {
                return this.boilerPowerField;
            }
            set
            {
                this.boilerPowerField = value;
            }
        }

        public string BurnerMaufacturer
        {
            get
            {
                return this.burnerMaufacturerField;
            }
            set
            {
                this.burnerMaufacturerField = value;
            }
        }

        public string BurnerType
        {
            get
            {
                return this.burnerTypeField;
            }
            set
            {
                this.burnerTypeField = value;
            }
        }

        [XmlElement(DataType="positiveInteger")]
        public string BurnerYear
        {
            get
            {
                return this.burnerYearField;
            }
            set
            {
                this.burnerYearField = value;
            }
        }

        public string InstallationType
        {
            get
            {
                return this.installationTypeField;
            }
            set
            {
                this.installationTypeField = value;
            }
        }

        public string BurnerDesign
        {
            get
            {
                return this.burnerDesignField;
            }
            set
            {
                this.burnerDesignField = value;
            }
        }

        public string FireplaceType
        {
            get
            {
                return this.fireplaceTypeField;
            }
            set
            {
                this.fireplaceTypeField = value;
            }
        }

        public string AirDuct
        {
            get
            {
                return this.airDuctField;
            }
            set
            {
                this.airDuctField = value;
            }
        }

        [XmlAttribute]
        public bool DataChanged
        {
            get
            {
                return this.dataChangedField;
            }
            set
            {
                this.dataChangedField = value;
            }
        }

        [XmlIgnore]
        public bool DataChangedSpecified
        {
            get
            {
                return this.dataChangedFieldSpecified;
            }
            set
            {
                this.dataChangedFieldSpecified = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class CustomerType
    {

        private AddressType addressField;

        private FireplaceType[] fireplaceField;

        private string customerIdField;

        public AddressType Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [XmlElement("Fireplace")]
        public FireplaceType[] Fireplace
        {
            get
            {
                return this.fireplaceField;
            }
            set
            {
                this.fireplaceField = value;
            }
        }

        [XmlAttribute]
        public string CustomerId
        {
            get
            {
                return this.customerIdField;
            }
            set
            {
                this.customerIdField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class FireplaceType
    {

        private string fireplaceIdField;

        private RequiredMeasurementsType requiredMeasurementsField;

        private bool requiredMeasurementsFieldSpecified;

        private AddressType addressField;

        private string installPlaceField;

        private FuelType fuelField;

        private SystemType systemField;

        private MeasValueType pressureBarometricField;

        private MeasValueType altitudeField;

        private MeasValueType pressureAbsoluteField;

        private BoilerType boilerField;

        private TesterType testerField;

        private object[] itemsField;

        private string fireplaceNumberField;

        public string FireplaceId
        {
            get
            {
                return this.fireplaceIdField;
            }
            set
            {
                this.fireplaceIdField = value;
            }
        }

        public RequiredMeasurementsType RequiredMeasurements
        {
            get
            {
                return this.requiredMeasurementsField;
            }
            set
            {
                this.requiredMeasurementsField = value;
            }
        }

        [XmlIgnore]
        public bool RequiredMeasurementsSpecified
        {
            get
            {
                return this.requiredMeasurementsFieldSpecified;
            }
            set
            {
                this.requiredMeasurementsFieldSpecified = value;
            }
        }

        public AddressType Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        public string InstallPlace
        {
            get
            {
                return this.installPlaceField;
            }
            set
            {
                this.installPlaceField = value;
            }
        }

        public FuelType Fuel
        {
            get
            {
                return this.fuelField;
            }
            set
            {
                this.fuelField = value;
            }
        }

        public SystemType System
        {
            get
            {
                return this.systemField;
            }
            set
            {
                this.systemField = value;
            }
        }

        public MeasValueType PressureBarometric
        {
            get
            {
                return this.pressureBarometricField;
            }
            set
            {
                this.pressureBarometricField = value;
            }
        }

        public MeasValueType Altitude
        {
            get
            {
                return this.altitudeField;
            }
            set
            {
                this.altitudeField = value;
            }
        }

        public MeasValueType PressureAbsolute
        {
            get
            {
                return this.pressureAbsoluteField;
            }
            set
            {
                this.pressureAbsoluteField = value;
            }
        }

        public BoilerType Boiler
        {
            get
            {
                return this.boilerField;
            }
            set
            {
                this.boilerField = value;
            }
        }

        public TesterType Tester
        {
            get
            {
                return this.testerField;
            }
            set
            {
                this.testerField = value;
            }
        }

        [XmlElement("DummyExtensionType", typeof(DummyExtensionType))]
        [XmlElement("GeneralMeasurement", typeof(GeneralMeasType))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlAttribute(DataType="nonNegativeInteger")]
        public string FireplaceNumber
        {
            get
            {
                return this.fireplaceNumberField;
            }
            set
            {
                this.fireplaceNumberField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class FuelType
    {

        private string nameField;

        private AggregateType aggregateField;

        private bool aggregateFieldSpecified;

        private float a2Field;

        private bool a2FieldSpecified;

        private float bField;

        private bool bFieldSpecified;

        private float cO2MaxField;

        private bool cO2MaxFieldSpecified;

        private float o2RefField;

        private bool o2RefFieldSpecified;

        private float lhvField;

        private bool lhvFieldSpecified;

        private float uhvField;

        private bool uhvFieldSpecified;

        private float v_AirDryField;

        private bool v_AirDryFieldSpecified;

        private float v_FlueDryField;

        private bool v_FlueDryFieldSpecified;

        private float v_FlueWetField;

        private bool v_FlueWetFieldSpecified;

        private float m_H2oField;

        private bool m_H2oFieldSpecified;

        private string fuelIdField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public AggregateType Aggregate
        {
            get
            {
                return this.aggregateField;
            }
            set
            {
                this.aggregateField = value;
            }
        }

        [XmlIgnore]
        public bool AggregateSpecified
        {
            get
            {
                return this.aggregateFieldSpecified;
            }
            set
            {
                this.aggregateFieldSpecified = value;
            }
        }

        public float A2
        {
            get
            {
                return this.a2Field;
            }
            set
            {
                this.a2Field = value;
            }
        }

        [XmlIgnore]
        public bool A2Specified
        {
            get
            {
                return this.a2FieldSpecified;
            }
            set
            {
                this.a2FieldSpecified = value;
            }
        }

        public float B
        {
            get
            {
                return this.bField;
            }
            set
            {
                this.bField = value;
            }
        }

        [XmlIgnore]
        public bool BSpecified
        {
            get
            {
                return this.bFieldSpecified;
            }
            set
            {
                this.bFieldSpecified = value;
            }
        }

        public float CO2Max
        {
            get
            {
                return this.cO2MaxField;
            }
            set
            {
                this.cO2MaxField = value;
            }
        }

        [XmlIgnore]
        public bool CO2MaxSpecified
        {
            get
            {
                return this.cO2MaxFieldSpecified;
            }
            set
            {
                this.cO2MaxFieldSpecified = value;
            }
        }

        public float O2Ref
        {
            get
            {
                return this.o2RefField;
            }
            set
            {
                this.o2RefField = value;
            }
        }

        [XmlIgnore]
        public bool O2RefSpecified
        {
            get
            {
                return this.o2RefFieldSpecified;
            }
            set
            {
                this.o2RefFieldSpecified = value;
            }
        }

        public float Lhv
        {
            get
            {
                return this.lhvField;
            }
            set
            {
                this.lhvField = value;
            }
        }

        [XmlIgnore]
        public bool LhvSpecified
        {
            get
            {
                return this.lhvFieldSpecified;
            }
            set
            {
                this.lhvFieldSpecified = value;
            }
        }

        public float Uhv
        {
            get
            {
                return this.uhvField;
            }
            set
            {
                this.uhvField = value;
            }
        }

        [XmlIgnore]
        public bool UhvSpecified
        {
            get
            {
                return this.uhvFieldSpecified;
            }
            set
            {
                this.uhvFieldSpecified = value;
            }
        }

        public float V_AirDry
        {
            get
            {
                return this.v_AirDryField;
            }
            set
            {
                this.v_AirDryField = value;
            }
        }

        [XmlIgnore]
        public bool V_AirDrySpecified
        {
            get
            {
                return this.v_AirDryFieldSpecified;
            }
            set
            {
                this.v_AirDryFieldSpecified = value;
            }
        }

        public float V_FlueDry
        {
            get
            {
                return this.v_FlueDryField;
            }
            set
            {
                this.v_FlueDryField = value;
            }
        }

        [XmlIgnore]
        public bool V_FlueDrySpecified
        {
            get
            {
                return this.v_FlueDryFieldSpecified;
            }
            set
            {
                this.v_FlueDryFieldSpecified = value;
            }
        }

        public float V_FlueWet
        {
            get
            {
                return this.v_FlueWetField;
            }
            set
            {
                this.v_FlueWetField = value;
            }
        }

        [XmlIgnore]
        public bool V_FlueWetSpecified
        {
            get
            {
                return this.v_FlueWetFieldSpecified;
            }
            set
            {
                this.v_FlueWetFieldSpecified = value;
            }
        }

        public float M_H2o
        {
            get
            {
                return this.m_H2oField;
            }
            set
            {
                this.m_H2oField = value;
            }
        }

        [XmlIgnore]
        public bool M_H2oSpecified
        {
            get
            {
                return this.m_H2oFieldSpecified;
            }
            set
            {
                this.m_H2oFieldSpecified = value;
            }
        }

        [XmlAttribute(DataType="nonNegativeInteger")]
        public string FuelId
        {
            get
            {
                return this.fuelIdField;
            }
            set
            {
                this.fuelIdField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    [XmlRoot("InstrumentInfo", Namespace="urn:TDIFGA-schema", IsNullable=false)]
    public class InstrumentInfoType
    {

        private VersionType[] versionField;

        private InstrumentType instrumentField;

        private TransmissionStateType transmissionStateField;

        private string errorTextField;

        [XmlElement("Version")]
        public VersionType[] Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public InstrumentType Instrument
        {
            get
            {
                return this.instrumentField;
            }
            set
            {
                this.instrumentField = value;
            }
        }

        public TransmissionStateType TransmissionState
        {
            get
            {
                return this.transmissionStateField;
            }
            set
            {
                this.transmissionStateField = value;
            }
        }

        public string ErrorText
        {
            get
            {
                return this.errorTextField;
            }
            set
            {
                this.errorTextField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    [XmlRoot("InstrumentToPc", Namespace="urn:TDIFGA-schema", IsNullable=false)]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    public class InstrumentToPcType
    {

        private VersionType versionField;

        private InstrumentType instrumentField;

        private CustomerType[] customerField;

        private TransmissionStateType transmissionStateField;

        private string errorTextField;

        private string transmissionIdField;

        public VersionType Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public InstrumentType Instrument
        {
            get
            {
                return this.instrumentField;
            }
            set
            {
                this.instrumentField = value;
            }
        }

        [XmlElement("Customer")]
        public CustomerType[] Customer
        {
            get
            {
                return this.customerField;
            }
            set
            {
                this.customerField = value;
            }
        }

        public TransmissionStateType TransmissionState
        {
            get
            {
                return this.transmissionStateField;
            }
            set
            {
                this.transmissionStateField = value;
            }
        }

        public string ErrorText
        {
            get
            {
                return this.errorTextField;
            }
            set
            {
                this.errorTextField = value;
            }
        }

        [XmlAttribute]
        public string TransmissionId
        {
            get
            {
                return this.transmissionIdField;
            }
            set
            {
                this.transmissionIdField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    [XmlRoot("TransmissionInfo", Namespace="urn:TDIFGA-schema", IsNullable=false)]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    public class TransmissionInfoType
    {

        private VersionType versionField;

        private string transmissionIdField;

        public VersionType Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        [XmlAttribute]
        public string TransmissionId
        {
            get
            {
                return this.transmissionIdField;
            }
            set
            {
                this.transmissionIdField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    [XmlRoot("TransmissionResult", Namespace="urn:TDIFGA-schema", IsNullable=false)]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    public class TransmissionResultType
    {

        private VersionType versionField;

        private InstrumentType instrumentField;

        private TransmissionStateType transmissionStateField;

        private string errorTextField;

        private string transmissionIdField;

        public VersionType Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public InstrumentType Instrument
        {
            get
            {
                return this.instrumentField;
            }
            set
            {
                this.instrumentField = value;
            }
        }

        public TransmissionStateType TransmissionState
        {
            get
            {
                return this.transmissionStateField;
            }
            set
            {
                this.transmissionStateField = value;
            }
        }

        public string ErrorText
        {
            get
            {
                return this.errorTextField;
            }
            set
            {
                this.errorTextField = value;
            }
        }

        [XmlAttribute]
        public string TransmissionId
        {
            get
            {
                return this.transmissionIdField;
            }
            set
            {
                this.transmissionIdField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    [XmlRoot("SingleResult", Namespace="urn:TDIFGA-schema", IsNullable=false)]
    public class SingleResultType
    {

        private VersionType versionField;

        private InstrumentType instrumentField;

        private FireplaceType fireplaceField;

        private TransmissionStateType transmissionStateField;

        private string errorTextField;

        private string transmissionIdField;

        public VersionType Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public InstrumentType Instrument
        {
            get
            {
                return this.instrumentField;
            }
            set
            {
                this.instrumentField = value;
            }
        }

        public FireplaceType Fireplace
        {
            get
            {
                return this.fireplaceField;
            }
            set
            {
                this.fireplaceField = value;
            }
        }

        public TransmissionStateType TransmissionState
        {
            get
            {
                return this.transmissionStateField;
            }
            set
            {
                this.transmissionStateField = value;
            }
        }

        public string ErrorText
        {
            get
            {
                return this.errorTextField;
            }
            set
            {
                this.errorTextField = value;
            }
        }

        [XmlAttribute]
        public string TransmissionId
        {
            get
            {
                return this.transmissionIdField;
            }
            set
            {
                this.transmissionIdField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    [XmlRoot("SingleStart", Namespace="urn:TDIFGA-schema", IsNullable=false)]
    public class SingleStartType
    {

        private VersionType versionField;

        private string fuelIdField;

        private RequiredMeasurementsType requiredMeasurementsField;

        private bool requiredMeasurementsFieldSpecified;

        private string transmissionIdField;

        public VersionType Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        [XmlElement(DataType="nonNegativeInteger")]
        public string FuelId
        {
            get
            {
                return this.fuelIdField;
            }
            set
            {
                this.fuelIdField = value;
            }
        }

        public RequiredMeasurementsType RequiredMeasurements
        {
            get
            {
                return this.requiredMeasurementsField;
            }
            set
            {
                this.requiredMeasurementsField = value;
            }
        }

        [XmlIgnore]
        public bool RequiredMeasurementsSpecified
        {
            get
            {
                return this.requiredMeasurementsFieldSpecified;
            }
            set
            {
                this.requiredMeasurementsFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string TransmissionId
        {
            get
            {
                return this.transmissionIdField;
            }
            set
            {
                this.transmissionIdField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    public class SingleMeasType
    {

        private object[] itemsField;

        private ItemsChoiceType1[] itemsElementNameField;

        private string numberField;

        [XmlElement("CO_Dil", typeof(MeasValueType))]
        [XmlElement("ExtDeltaP", typeof(MeasValueType))]
        [XmlElement("COAverage", typeof(MeasValueType))]
        [XmlElement("CO_Dil_Exh", typeof(MeasValueType))]
        [XmlElement("CO_Norm_Exh", typeof(MeasValueType))]
        [XmlElement("Co_Amb", typeof(MeasValueType))]
        [XmlElement("DeltaPLeak", typeof(MeasValueType))]
        [XmlElement("DeltaPmax", typeof(MeasValueType))]
        [XmlElement("ET", typeof(MeasValueType))]
        [XmlElement("Effg", typeof(MeasValueType))]
        [XmlElement("O2", typeof(MeasValueType))]
        [XmlElement("O2_Exh", typeof(MeasValueType))]
        [XmlElement("P1", typeof(MeasValueType))]
        [XmlElement("P2", typeof(MeasValueType))]
        [XmlElement("PDiff", typeof(MeasValueType))]
        [XmlElement("CO2_Amb", typeof(MeasValueType))]
        [XmlElement("Press", typeof(MeasValueType))]
        [XmlElement("PumpFlow", typeof(MeasValueType))]
        [XmlElement("QAgr", typeof(MeasValueType))]
        [XmlElement("Q_Flue", typeof(MeasValueType))]
        [XmlElement("Sleeve", typeof(string))]
        [XmlElement("T_Air", typeof(MeasValueType))]
        [XmlElement("T_Boiler", typeof(MeasValueType))]
        [XmlElement("T_Dew", typeof(MeasValueType))]
        [XmlElement("T_Flue", typeof(MeasValueType))]
        [XmlElement("LeakageRate", typeof(MeasValueType))]
        [XmlElement("NO2", typeof(MeasValueType))]
        [XmlElement("CO2IR", typeof(MeasValueType))]
        [XmlElement("Efficiency", typeof(MeasValueType))]
        [XmlElement("ExtDraught", typeof(MeasValueType))]
        [XmlElement("GT", typeof(MeasValueType))]
        [XmlElement("Lambda", typeof(MeasValueType))]
        [XmlElement("LambdaMin", typeof(MeasValueType))]
        [XmlElement("P_Draft", typeof(MeasValueType))]
        [XmlElement("NOAverage", typeof(MeasValueType))]
        [XmlElement("NO_Dil", typeof(MeasValueType))]
        [XmlElement("NOx_Dil", typeof(MeasValueType))]
        [XmlElement("AmbientCxHy", typeof(MeasValueType))]
        [XmlElement("CO2", typeof(MeasValueType))]
        [XmlElement("CO2Amb", typeof(MeasValueType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        [XmlAttribute]
        public string Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class MeasValueType
    {

        private UnitType unitField;

        private AvgType averageField;

        private bool averageFieldSpecified;

        private ErrorType errorField;

        private bool errorFieldSpecified;

        private float uncertaintyField;

        private bool uncertaintyFieldSpecified;

        private float evaluationValueField;

        private bool evaluationValueFieldSpecified;

        private float valueField;

        [XmlAttribute]
        public UnitType Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        [XmlAttribute]
        public AvgType Average
        {
            get
            {
                return this.averageField;
            }
            set
            {
                this.averageField = value;
            }
        }

        [XmlIgnore]
        public bool AverageSpecified
        {
            get
            {
                return this.averageFieldSpecified;
            }
            set
            {
                this.averageFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public ErrorType Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }

        [XmlIgnore]
        public bool ErrorSpecified
        {
            get
            {
                return this.errorFieldSpecified;
            }
            set
            {
                this.errorFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public float Uncertainty
        {
            get
            {
                return this.uncertaintyField;
            }
            set
            {
                this.uncertaintyField = value;
            }
        }

        [XmlIgnore]
        public bool UncertaintySpecified
        {
            get
            {
                return this.uncertaintyFieldSpecified;
            }
            set
            {
                this.uncertaintyFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public float EvaluationValue
        {
            get
            {
                return this.evaluationValueField;
            }
            set
            {
                this.evaluationValueField = value;
            }
        }

        [XmlIgnore]
        public bool EvaluationValueSpecified
        {
            get
            {
                return this.evaluationValueFieldSpecified;
            }
            set
            {
                this.evaluationValueFieldSpecified = value;
            }
        }

        [XmlText]
        public float Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class TesterType
    {

        private AddressType addressField;

        private string testerNumberField;

        public AddressType Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [XmlAttribute(DataType="nonNegativeInteger")]
        public string TesterNumber
        {
            get
            {
                return this.testerNumberField;
            }
            set
            {
                this.testerNumberField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [XmlType(Namespace="urn:TDIFGA-schema")]
    public class SystemType
    {

        private SystemTypeType typeIdField;

        [XmlAttribute]
        public SystemTypeType TypeId
        {
            get
            {
                return this.typeIdField;
            }
            set
            {
                this.typeIdField = value;
            }
        }
    }
}
