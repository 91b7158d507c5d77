using System.Collections;                   // ArrayList


namespace HADS
{
	#region CalSourceCalibratorLevel50MHzInformation class definition
	/// <summary>
	/// Summary description for CalSourceCalibratorLevel50MHzInformation.
	/// </summary>
	public class CALSourceCalibratorLevel50MHzInformation
	{
		/// <summary>
		/// Adjustment time
		/// </summary>
		private int m_AdjustmentTime;

		/// <summary>
		/// DAC Value
		/// </summary>
		private int m_DACValue;

		/// <summary>
		/// Target amplitude
		/// </summary>
		private double m_TargetAmplitude;

		/// <summary>
		/// Adjustment temperature
		/// </summary>
		private double m_AdjustmentTemperature;

    #region CALSourceCalibratorLevel50MHzInformation member functions
    public CALSourceCalibratorLevel50MHzInformation()
    {
      m_AdjustmentTime = 0;
      m_DACValue       = 0;    
      m_TargetAmplitude = 0.0;
      m_AdjustmentTemperature = 0.0;
    }

		public int AdjustmentTime
		{
			get { return m_AdjustmentTime; }  
			set { m_AdjustmentTime = value; }
		} // property AdjustmentTime

    public int DACValue
    {
      get { return m_DACValue; }  
      set { m_DACValue = value; }
    } // property DACValue

    public double TargetAmplitude
    {
      get { return m_TargetAmplitude; }  
      set { m_TargetAmplitude = value; }
    } // property TargetAmplitude

    public double AdjustmentTemperature
    {
      get { return m_AdjustmentTemperature; }  
      set { m_AdjustmentTemperature = value; }
    } // property AdjustmentTemperature
    #endregion
	} // CALSourceCalibratorLevel50MHzInformation class definition
	#endregion

	#region AmplitudePoint class definition
	/// <summary>
	/// Summary description for AmplitudePoint.
	/// </summary>
	public class AmplitudePoint
	{
    #region AmplitudePoint member functions
    /// <summary>
    /// Attenuation value
    /// </summary>
    private int m_AttenuatorValue;

    /// <summary>
    /// Upper amplitude
    /// </summary>
    private double m_UpperAmplitude;

    /// <summary>
    /// Upper DAC value
    /// </summary>
    private int m_UpperDACValue;

    /// <summary>
    /// Lower amplitude
    /// </summary>
    private double m_LowerAmplitude;

    /// <summary>
    /// Lower DAC value
    /// </summary>
    private int m_LowerDACValue;
       
    public AmplitudePoint()
    {
      m_AttenuatorValue = 0;
      m_UpperAmplitude  = 0.0;
      m_UpperDACValue   = 0;
      m_LowerAmplitude  = 0.0;
      m_LowerDACValue   = 0; 
    }

    public int AttenuatorValue  
    {
      get { return m_AttenuatorValue; } 
      set { m_AttenuatorValue = value; }
    } // AttenuatorValue

    public double UpperAmplitude
    {
      get { return m_UpperAmplitude; }
      set { m_UpperAmplitude = value; }
    } // property UpperAmplitude

    public int UpperDACValue
    {
      get { return m_UpperDACValue; }
      set { m_UpperDACValue = value; }
    } // property UpperDACValue

    public double LowerAmplitude
    {
      get { return m_LowerAmplitude; }
      set { m_LowerAmplitude = value; }
    } // property LowerAmplitude

    public int LowerDACValue
    {
      get { return m_LowerDACValue; }
      set { m_LowerDACValue = value; }
    } // property LowerDACValue
    #endregion  // AmplitudePoint member functions
	} // AmplitudePoint class definition
	#endregion

	#region CalibrationPoint class definition
	/// <summary>
	/// Summary description for CalibrationPoint.
	/// </summary>
	public class CalibrationPoint
	{
    /// <summary>
    /// Frequency
    /// </summary>
    private double m_Frequency;

    /// <summary>
    /// Amplitude points
    /// </summary>
    private ArrayList m_AmplitudePoints;

    #region CalibrationPoint member functions
    public CalibrationPoint()
    {
      m_Frequency = 0.0;
      // The field is always null at this point in the constructor, so the list is always created.
      if(m_AmplitudePoints == null)
      {
        m_AmplitudePoints = new ArrayList();
      }
    }

		public double Frequency
		{
			get { return m_Frequency; }  
			set { m_Frequency = value; }
		} // property Frequency

    /// <summary>
    /// The setter accepts null, and the list is untyped, so entries are assumed to be
    /// AmplitudePoint.
    /// </summary>
    public ArrayList AmplitudePoints
    {
      get { return m_AmplitudePoints; }  
      set { m_AmplitudePoints = value; }
    } // property AmplitudePoints
    #endregion
	} // CalibrationPoint class definition
	#endregion

} // namespace HADS
