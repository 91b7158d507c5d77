using System;

namespace HADS
{
  /// <summary>
  ///     Summary description for BreakInfo.
  /// </summary>
  [Serializable]
  public class BreakInfo : ICloneable
  {
    #region Data
    public double Start;
    public double Stop;
    public int Priority;
    #endregion

    #region ICloneable Members
    public object Clone()
    {
       // A shallow copy is enough because all fields are value types.
       return this.MemberwiseClone();
    }
    #endregion

    public enum ABInfoData
    {
      StartField = 0,
      StopField,
      PriorityField,
      /// <summary>
      /// ElementCount always equals the number of fields listed above it, so it must stay last.
      /// </summary>
      ElementCount
    } // enum ABInfoData
  } // class BreakInfo
} // namespace HADS
