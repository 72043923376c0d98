namespace VelleRex.Xml.International {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum HydBalType {
        
        /// <remarks/>
        HYD_NONE,
        
        /// <remarks/>
        HYD_ALMOST,
        
        /// <remarks/>
        HYD_GOOD,
    }
}
