using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace VelleRex.Xml.International
{
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [XmlType(Namespace = "urn:TDIFGA-schema")]
    public class CustomFormatFloatList
    {
        public CustomFormatFloatList()
        {
        }

        public CustomFormatFloatList(List<float> values)
        {
            this.values = values;
        }
        /// <remarks/>
        [XmlText]
        public string Values
        {
            get
            {
                var strValues = new List<string>();
                foreach (float f in values)
                {
                    strValues.Add(f.ToString(CultureInfo.InvariantCulture.NumberFormat));
                }
                return string.Join(" ", strValues.ToArray());
            }
            set
            {
                values = new List<float>();
                var strValues = value.Split(new[]{' '}, StringSplitOptions.RemoveEmptyEntries);

                foreach (var str in strValues)
                {
                    values.Add(float.Parse(str, CultureInfo.InvariantCulture.NumberFormat));
                }
            }
        }


        [XmlIgnore()]
        List<float> values { get; set; } = new List<float>();

        public static explicit operator List<float> (CustomFormatFloatList floatList)
        {
            return floatList.values;
        }
    }
}
