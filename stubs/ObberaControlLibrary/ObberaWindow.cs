// Stand-in for the maker's ObberaControlLibrary.ObberaWindow: the base window of the maker's
// programs, here a small fixed-width window in the middle of the screen that grows with its content.
using System.Windows;

namespace ObberaControlLibrary
{
    public class ObberaWindow : Window
    {
        public ObberaWindow()
        {
            Width = 400;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
