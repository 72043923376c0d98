namespace VelleRex.Model.Obbera330_2010
{
  /// <summary>
  /// MeasValueAdapter for Obbera330_2010
  /// </summary>
  public class MeasValueAdapter330_2010 : CommonAdapters_Int.MeasValueAdapter
  {
    #region Constructor
    /// <summary>
    /// Constructor of this adapter.
    /// </summary>
    public MeasValueAdapter330_2010() : base()
    {
    }
    #endregion
  }
}
