namespace VelleRex.Xml.International {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum ErrorType {
        
        /// <remarks/>
        ERR_NONE,
        
        /// <remarks/>
        ERR_OVERFLOW,
        
        /// <remarks/>
        ERR_NOT_VALID,
    }
}
