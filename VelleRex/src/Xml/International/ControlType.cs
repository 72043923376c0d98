using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VelleRex.Xml.International {
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:TDIFGA-schema")]
    public class ControlType {
        
        private bool deleteMeasurementsField;
        
        private bool deleteMeasurementsFieldSpecified;
        
        private bool deleteCustomersField;
        
        private bool deleteCustomersFieldSpecified;
        
        private bool deleteTestersField;
        
        private bool deleteTestersFieldSpecified;
        
        private bool lockClockField;
        
        private bool lockClockFieldSpecified;
        
        private bool synchronizeClockField;
        
        private bool synchronizeClockFieldSpecified;
        
        private string selectTesterField;
        
        /// <remarks/>
        public bool DeleteMeasurements {
            get {
                return this.deleteMeasurementsField;
            }
            set {
                this.deleteMeasurementsField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool DeleteMeasurementsSpecified {
            get {
                return this.deleteMeasurementsFieldSpecified;
            }
            set {
                this.deleteMeasurementsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool DeleteCustomers {
            get {
                return this.deleteCustomersField;
            }
            set {
                this.deleteCustomersField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool DeleteCustomersSpecified {
            get {
                return this.deleteCustomersFieldSpecified;
            }
            set {
                this.deleteCustomersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool DeleteTesters {
            get {
                return this.deleteTestersField;
            }
            set {
                this.deleteTestersField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool DeleteTestersSpecified {
            get {
                return this.deleteTestersFieldSpecified;
            }
            set {
                this.deleteTestersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool LockClock {
            get {
                return this.lockClockField;
            }
            set {
                this.lockClockField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool LockClockSpecified {
            get {
                return this.lockClockFieldSpecified;
            }
            set {
                this.lockClockFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool SynchronizeClock {
            get {
                return this.synchronizeClockField;
            }
            set {
                this.synchronizeClockField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool SynchronizeClockSpecified {
            get {
                return this.synchronizeClockFieldSpecified;
            }
            set {
                this.synchronizeClockFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(DataType="nonNegativeInteger")]
        public string SelectTester {
            get {
                return this.selectTesterField;
            }
            set {
                this.selectTesterField = value;
            }
        }
    }
}
