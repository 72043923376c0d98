// Stand-in for the maker's Obbera.UI library: the shared colour scheme, here only its scale factor.
namespace Obbera.UI
{
    public class ColorScheme
    {
        public static ColorScheme Instance { get; } = new ColorScheme();

        /// <summary>Factor by which the user interface is scaled; 1 is unscaled.</summary>
        public float ScaleFactor { get; set; } = 1f;
    }
}
