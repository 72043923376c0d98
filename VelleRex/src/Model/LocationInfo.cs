using Obbera.Instrument;

namespace VelleRex.Model
{
    /// <summary>
    /// A location to send to the instrument, with its validity and, when invalid, why.
    /// </summary>
    public class LocationInfo
    {
        public LocationInfo(LocationDescr location)
        {
            Location = location;
        }

        public LocationDescr Location { get; private set; }

        public LocationValidityStatus Status { get; set; }

        public string Details { get; set; }
    }
}
