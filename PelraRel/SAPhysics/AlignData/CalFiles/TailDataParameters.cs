using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
  #region public classes
  /// <summary>
  /// Custom class created for the needs of this cal file. These are the values saved for each entity that exist here.
  /// </summary>
  public class TailDataParameters
  {
    public Boolean EAttenBypass1;
    public Boolean PreampLow1;
    public Boolean EAttenBypass2;
    public Boolean PreampLow2;
    public Int32 EAtten1;
    public Int32 EAtten2;

    /// <summary>
    /// The arguments are in pairs by path: bypass, attenuation and preamp for path 1, then the same
    /// for path 2. The field declarations follow a different order.
    /// </summary>
    public TailDataParameters(Boolean eAttenBypass1, Int32 eAtten1, Boolean preampLow1, Boolean eAttenBypass2, Int32 eAtten2, Boolean preampLow2)
    {
      EAttenBypass1 = eAttenBypass1;
      EAtten1 = eAtten1;
      PreampLow1 = preampLow1;
      EAttenBypass2 = eAttenBypass2;
      EAtten2 = eAtten2;
      PreampLow2 = preampLow2;
    }
  }
  #endregion

  #region "Custom Objects"
  #region "Tail Data"
  /// <summary>
  /// This is the data that is shared when an event is sent
  /// </summary>
  public class TailDataCalFileChangedEventArgs
  {
    /// <summary>
    /// This holds the row as a whole.
    /// </summary>
    public TailDataCalFile.TailData MasterRow;
    /// <summary>
    /// This holds the value that changed within that row.
    /// </summary>
    public TailDataCalFile.TailDataValue ChangedRow;

    public TailDataCalFileChangedEventArgs(TailDataCalFile.TailData master, TailDataCalFile.TailDataValue changed)
    {
      MasterRow = master;
      ChangedRow = changed;
    }
  }
  #endregion
  #endregion
}
