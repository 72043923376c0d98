/*
 * One measurement channel's index, name, id, unit, precision and averaging mode; Measurement uses
 * it as a dictionary key.
 */
using VelleRex.Xml;
using VelleRex.Xml.International;
using ERRORTYPE = VelleRex.Xml.International.ErrorType;

namespace VelleRex.Model
{
    public struct ChannelData
    {
        public int Index;
        public string Name;
        public int Id;
        public UnitType Unit;
        public float Precision;
        public AvgType Average;
    }
}
