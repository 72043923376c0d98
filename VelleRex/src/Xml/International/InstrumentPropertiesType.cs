namespace VelleRex.Xml.International {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    [System.FlagsAttribute()]
    public enum InstrumentPropertiesType {
        
        /// <remarks/>
        PROP_CUST_NUMBER = 1,
        
        /// <remarks/>
        PROP_CUST_NAME = 2,
        
        /// <remarks/>
        PROP_INST_NUMBER = 4,
        
        /// <remarks/>
        PROP_INST_TYPE = 8,
        
        /// <remarks/>
        PROP_FIREPLACE_ID = 16,
        
        /// <remarks/>
        PROP_TESTER = 32,
        
        /// <remarks/>
        PROP_EDITABLE = 64,
        
        /// <remarks/>
        PROP_ERASE = 128,
        
        /// <remarks/>
        PROP_SINGLE = 256,
        
        /// <remarks/>
        PROP_CUST_DB = 512,
    }
}
