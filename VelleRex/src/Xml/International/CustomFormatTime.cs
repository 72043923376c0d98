using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;

namespace VelleRex.Xml.International
{
    [Serializable]
    [XmlType(Namespace = "urn:TDIFGA-schema")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    public class CustomFormatTime
    {
        public CustomFormatTime()
        {
        }

        public CustomFormatTime(DateTime time)
        {
            this.time = time;
        }

        /// <remarks/>
        [XmlText]
        public string Time
        {
            get { return time.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
            set { time = DateTime.Parse(value, CultureInfo.InvariantCulture); }
        }

        [XmlIgnore()]
        DateTime time { get; set; }

        public static explicit operator DateTime(CustomFormatTime formattedTime)
        {
            return formattedTime.time;
        }
    }
}
