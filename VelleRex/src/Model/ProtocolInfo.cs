using System;
using Obbera.Instrument;

namespace VelleRex.Model
{
    /// <summary>
    /// A protocol of the instrument together with its XML text; ordered by the protocol's end time.
    /// </summary>
    public class ProtocolInfo : IComparable<ProtocolInfo>
    {
        public ProtocolInfo(Protocol protocol, string protocolXml)
        {
            Protocol = protocol;
            ProtocolXml = protocolXml;
        }

        public Protocol Protocol { get; private set; }

        public string ProtocolXml { get; private set; }

        public int CompareTo(ProtocolInfo other)
        {
            return null == other ? 1 : Protocol.EndTime.CompareTo(other.Protocol.EndTime);
        }
    }
}
