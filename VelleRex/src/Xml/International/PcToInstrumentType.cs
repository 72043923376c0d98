using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VelleRex.Xml.International {
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    [XmlRootAttribute("PcToInstrument", Namespace="urn:TDIFGA-schema", IsNullable=false)]
    public class PcToInstrumentType {
        
        private VersionType versionField;
        
        private ControlType controlField;
        
        private CustomerType[] customerField;
        
        private TesterType[] testerField;
        
        private string transmissionIdField;
        
        /// <remarks/>
        public VersionType Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public ControlType Control {
            get {
                return this.controlField;
            }
            set {
                this.controlField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("Customer")]
        public CustomerType[] Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("Tester")]
        public TesterType[] Tester {
            get {
                return this.testerField;
            }
            set {
                this.testerField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string TransmissionId {
            get {
                return this.transmissionIdField;
            }
            set {
                this.transmissionIdField = value;
            }
        }
    }
}
