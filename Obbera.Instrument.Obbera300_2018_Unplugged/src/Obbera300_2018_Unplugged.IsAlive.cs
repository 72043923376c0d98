/*
 * Gives the base class an IsAlive override that checks nothing and returns.
 */
namespace Obbera.Instrument.Obbera300_2018_Unplugged
{
    public partial class Obbera300_2018_Unplugged
    {
        public override void IsAlive()
        {
        }
    }
}
