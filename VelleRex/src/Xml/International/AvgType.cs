namespace VelleRex.Xml.International {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum AvgType {
        
        /// <remarks/>
        AVG_NONE,
        
        /// <remarks/>
        AVG_30,
        
        /// <remarks/>
        AVG_900,
        
        /// <remarks/>
        AVG_1800,
        
        /// <remarks/>
        AVG_3M,
    }
}
