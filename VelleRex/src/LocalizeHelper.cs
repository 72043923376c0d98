using Obbera.Base;

namespace VelleRex
{
    /// <summary>
    /// Gives the texts of the driver's resources by key: localize["Progress.Done"].
    /// </summary>
    public class LocalizeHelper
    {
        public readonly Texts localize = new Texts();

        public class Texts
        {
            public string this[string key] => Localize.GetText(App.GetResourceManager(), key);
        }
    }
}
