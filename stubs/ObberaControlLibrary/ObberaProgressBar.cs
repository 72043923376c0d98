// Stand-in for the maker's ObberaControlLibrary.ObberaProgressBar: a progress bar in percent.
using System.Windows.Controls;

namespace ObberaControlLibrary
{
    public class ObberaProgressBar : ProgressBar
    {
        public ObberaProgressBar()
        {
            Minimum = 0;
            Maximum = 100;
            Height = 20;
        }
    }
}
