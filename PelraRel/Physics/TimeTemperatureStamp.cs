using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// Stores Temperature Information in conjunction with a time stamp
  /// </summary>
  [Serializable]
  public class TimeTemperatureStamp : ITimeTemperatureStamp
  {
    /// <summary>
    /// The type relies on default field-by-field serialization, so renaming these fields breaks
    /// data serialized earlier.
    /// </summary>
    private DateTime m_Time;
    /// <summary>
    /// Arrays are kept and returned by reference and start null. Nothing checks that Temperature
    /// and Thermometers have equal length.
    /// </summary>
    private double[] m_Temperature;
    private string[] m_Thermometers;

    #region ITimeTemperatureStamp Members
    /// <summary>
    /// Stores the time of the Temperature measurement
    /// </summary>
    public DateTime Time
    {
      get
      {
        return m_Time;
      }
      set
      {
        m_Time = value;
      }
    }
    /// <summary>
    /// Stores the actual temperature(s) through a simple double array
    /// </summary>
    public double[] Temperature
    {
      get
      {
        return m_Temperature;
      }
      set
      {
        m_Temperature = value;
      }
    }
    /// <summary>
    /// Names the thermometers
    /// </summary>
    public string[] Thermometers
    {
      get
      {
        return m_Thermometers;
      }
      set
      {
        m_Thermometers = value;
      }
    }
    #endregion
  }
}
