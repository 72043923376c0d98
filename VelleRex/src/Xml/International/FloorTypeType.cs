namespace VelleRex.Xml.International {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public enum FloorTypeType {
        
        /// <remarks/>
        FLOOR_HAND,
        
        /// <remarks/>
        FLOOR_ROOM,
        
        /// <remarks/>
        FLOOR_TIME,
    }
}
