namespace Obbera.Instrument.Obbera300_2018_Unplugged
{
    public class Obbera300_2018_Unplugged : Obbera330GenUnplugged
    {
        /// <summary>
        /// Left empty so an unplugged source is always treated as reachable; the WiFi subclass
        /// overrides it with a real request.
        /// </summary>
        public override void IsAlive()
        {
        }
    }
}
