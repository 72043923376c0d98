namespace VelleRex.Model.Obbera330_2010
{
  /// <summary>
  /// SystemTypeAdapter for Obbera330_2010
  /// </summary>
  public class SystemTypeAdapter330_2010 : SystemTypeAdapter
  {
    #region Constructor
    /// <summary>
    /// Constructor of this adapter.
    /// </summary>
    public SystemTypeAdapter330_2010() : base()
    {
    }
    #endregion
  }
}
