namespace VelleRex.Xml.International {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum BoilerThermTypeType {
        
        /// <remarks/>
        THERM_NONE,
        
        /// <remarks/>
        THERM_ROOM,
        
        /// <remarks/>
        THERM_ROOM_TIME,
        
        /// <remarks/>
        THERM_OUT,
        
        /// <remarks/>
        THERM_OUT_TIME,
    }
}
