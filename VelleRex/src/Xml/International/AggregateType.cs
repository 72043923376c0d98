namespace VelleRex.Xml.International {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum AggregateType {
        
        /// <remarks/>
        AGGR_LIQUID,
        
        /// <remarks/>
        AGGR_GAS,
        
        /// <remarks/>
        AGGR_SOLID_BIO,
        
        /// <remarks/>
        AGGR_SOLID_FOSSILE,
    }
}
