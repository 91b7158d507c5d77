using System;
using HADS.CALSourceEnums;

namespace HADS
{
	/// <summary>
  /// Summary description for ConfigurationPoint.
	/// </summary>
	public class ConfigurationPoint
	{
		#region Data Section
		/// <summary>
		/// Frequency
		/// </summary>
		private double m_Frequency;

    /// <summary>
    /// VCO Frequency
    /// </summary>
    private double m_VCOFrequency;

		/// <summary>
		/// Amplitude
		/// </summary>
		private double m_Amplitude;

		/// <summary>
		/// Attenuation value: 0, 5, 10 or 15dB
		/// </summary>
		private AttenuatorEnum m_AttenuatorValue;

		/// <summary>
		/// DAC Value
		/// </summary>
    private int m_DACValue;

    /// <summary>
    /// Delay Clock
    /// </summary>
    private int m_DelayClock;

    /// <summary>
    /// Temperature Coefficient
    /// </summary>
    private int m_TemperatureCoefficient;

    /// <summary>
    /// Doubler Mode
    /// </summary>
    private bool m_DoublerMode;

    /// <summary>
    /// PLL register
    /// </summary>
    private PllRegister m_Register;

		/// <summary>
		/// Divider Mode
		/// </summary>
		private DividerModeEnum m_DividerMode;
		#endregion

		#region Constructor section
		public ConfigurationPoint()
		{
			m_Frequency = 0;
      m_VCOFrequency = 0;
      m_Amplitude = 0;
			m_AttenuatorValue = AttenuatorEnum.Attenuator15dB;
			// These defaults give every new point 15 dB attenuation and a DAC value of 10000 until
			// they are overwritten.
			m_DACValue = 10000;
      m_DelayClock = 0;
      m_TemperatureCoefficient = 0;
      m_DoublerMode = false;
      // This R2 default sets Icp and reference divider bits that GetPFDFrequency reads.
      m_Register = new PllRegister(0x04020002);
      m_DividerMode = DividerModeEnum.Invalid;
		} // ConfigurationPoint()
		#endregion  // Constructor section

		#region Properties section
    public bool DoublerMode
    {
      get { return m_DoublerMode; }  
      set { m_DoublerMode = value; }
    } // property DoublerMode

		public double Frequency
		{
			get { return m_Frequency; }  
			set { m_Frequency = value; }
		} // property Frequency

    public double VCOFrequency
    {
      get { return m_VCOFrequency; }  
      set { m_VCOFrequency = value; }
    } // property VCOFrequency

		public double Amplitude
		{
			get { return m_Amplitude; }  
			set { m_Amplitude = value; }
		} // property Amplitude

    public DividerModeEnum DividerMode
    {
      get { return m_DividerMode; }
      set { m_DividerMode = value; }
    }
		
		public AttenuatorEnum AttenuatorValue
		{
			get { return m_AttenuatorValue; }  
			set { m_AttenuatorValue = value; }
		} // property AttenuatorValue

		public int DACValue
		{
			get { return m_DACValue; }  
			set { m_DACValue = value; }
		} // property DACValue

    public int DelayClock
    {
      get { return m_DelayClock; }  
      set { m_DelayClock = value; }
    } // property DelayClock

    public int TemperatureCoefficient
    {
      get { return m_TemperatureCoefficient; }  
      set { m_TemperatureCoefficient = value; }
    } // property TemperatureCoefficient

    public PllRegister VCORegister
    {
      get { return m_Register; }  
      set { m_Register = value; }
    } // property VCORegister

    /// <summary>
    /// Compute PLL's new register setting
    /// This function could be overwritten for different instruments
    /// </summary>
    /// 
    /// <returns>
    /// The new PLL register setting
    /// </returns>
    public PllRegister GetPllRegisterData(uint Icp, uint R2, double vcoFrequency)
    {
      uint div_const = 0x02000000;
      PllRegister register = new PllRegister(R2);
      // The PFD is derived from a fixed 100 MHz reference and the R2 divider bits.
      double pfdFrequency = GetPFDFrequency(100.0e6,register.R2);
      // The VCO frequency is divided by 4 before the N split, so the PLL works on a quarter of the
      // VCO.
      double htFrequency = (vcoFrequency / 4.0);
      // The integer part is truncated. Example: a 4 GHz VCO with a 25 MHz PFD gives 1000 MHz / 25
      // MHz = 40, with a fraction of 0.
      uint intDivision = (uint)(htFrequency / pfdFrequency);
      // The fraction is scaled to 25 bits (2^25). Its low 13 bits go to R1 and the next 12 bits go
      // to R0.
      uint fractionalDivisor = (uint)(div_const * ((htFrequency / pfdFrequency) - intDivision));
      uint r1Const = fractionalDivisor & 0x00001FFF;
      uint r0Const = fractionalDivisor & 0x01FFE000;
      // The upper fraction bits sit at R0 bits 3..14 and the integer at bit 15 and up. Integers
      // too large for the register spill into higher bits without any check.
      register.R0 = register.R0 | (r0Const >> 10) | (intDivision << 15);
      register.R1 = register.R1 | (r1Const << 15);
      // Icp replaces R2 bits 24..27; an Icp above 15 spills into the bits above them.
      register.R2 = ((register.R2 & 0xF0FFFFFF) | (Icp << 24));
      return register;
    }

    #region ConfigurationPoint member functions
    /// <summary>
    /// Get VCO frequency based on specified frequency
    /// Function could be overwritten for different instruments
    /// </summary>
    /// 
    /// <param name="frequency"> 
    /// Specified frequency 
    /// </param>
    /// 
    /// <returns>
    /// VCO frequency 
    /// </returns>
    public double GetVCOFrequency(double frequency, DividerModeEnum dividerMode, bool doublerMode)
    {
      double vcoFrequency = 0.0;
      if (doublerMode == true)
      {
        vcoFrequency = frequency / 2.0;
      }
      else
      {
        // The divider mode's numeric value is used as the exponent: mode k multiplies the output
        // frequency by 2^k. Doubler mode halves it instead.
        vcoFrequency = frequency * Math.Pow(2, (int)dividerMode);
      }

      return vcoFrequency;
    }

    /// <summary>
    /// Get PFD Frequency based on the R-Counter settings
    /// Function could be overwritten for different instruments
    /// Actually this function should be put into PLL object
    /// </summary>
    /// 
    /// <param name="refFrequency"> 
    /// Reference frequency 
    /// </param>
    /// 
    /// <returns>
    /// PFD frequency 
    /// </returns>
    private double GetPFDFrequency(double refFrequency, uint R2)
    {
      uint clockDivider = (R2 & 0x00200000) >> 21;
      uint refDivider = (R2 & 0x000F8000) >> 15;
      uint clockDoubler = (R2 & 0x00400000) >> 22;
      // Example: refDivider 1, no doubler and no halving gives 100 MHz. A refDivider of 0 gives
      // infinity, which breaks the division at 1120.
      double rCounter = (1.0+clockDoubler)/(refDivider * (1.0+clockDivider));
      return refFrequency * rCounter;
    }

    #endregion
	} // ConfigurationPoint class definition
	#endregion
}// namespace HADS
