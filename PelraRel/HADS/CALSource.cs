using System;
using System.Collections;                   // ArrayList
using PelraRel.SAPhysics.AlignData.CalFiles;  // BasicCalFile
using HADS.CALSourceEnums;

namespace HADS
{
  /// <summary>
  /// Base class whose hardware hooks do nothing. Derived sources override them, while this class
  /// holds state and does save and recall.
  /// </summary>
  public abstract class CALSource : SweptLogicalMeasHW
	{
		#region Data section
		protected int m_DACValue;
		protected bool m_CALSourceRFOn;
		protected bool m_TrackingGeneratorRFOn;
		protected double m_OutputFrequency;
    protected CALSourceInformation m_CALSourceInformation;
    protected AttenuatorEnum m_AttenuatorValue;

    #endregion  // Data Section

		#region Constructors section
		public CALSource()
		{
			m_CALSourceRFOn = false;
			m_TrackingGeneratorRFOn = false;
      // Store the CALSource state 
      m_CALSourceInformation = new CALSourceInformation();

    } // CALSource()
		#endregion  // Constructor Section

		#region Properties section
		public virtual bool CALSourceRFOn
		{
			get { return m_CALSourceRFOn; }
			set { m_CALSourceRFOn = value; }
		} // property CALSourceRFOn

		public virtual bool TrackingGeneratorRFOn
		{
			get { return m_TrackingGeneratorRFOn; }
			set { m_TrackingGeneratorRFOn = value; }
		} // property TrackingGeneratorRFOn

		public virtual int DACValue
		{
			get { return m_DACValue; }
			set { m_DACValue = value; }
		} // property DACValue

		public virtual double OutputFrequency
		{
			get { return m_OutputFrequency; }
			set { m_OutputFrequency = value; }
		} // property OutputFrequency

    public virtual AttenuatorEnum AttenuatorValue
    {
      get { return m_AttenuatorValue; }
      set { m_AttenuatorValue = value; }
    } // property Attenuator
		#endregion // Properties Section

		#region CALSource member functions

		public override void Init()
		{
		}

    public override void Bind(HardwareManager hwMgr)
    {
    }
    
    /// <summary>
    /// Allocate and store the frequency counter data needed to make 
    /// the sweep readings
    /// </summary>
    /// 
    /// <param name="startFrequency">
    /// Start frequency
    /// </param>
    /// 
    /// <param name="stopFrequency">
    /// Stop frequency
    /// </param>
    /// 
    /// <param name="sweepTime">
    /// Sweep time in seconds
    /// </param>
    /// 
    /// <param name="nBuckets">
    /// Data points
    /// </param>
    public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets)
    {
    }

		/// <summary>
		/// This function tunes the RF hardware to a specific center frequency
		/// </summary>
		/// <param name="centerFrequency"></param>
    // Note:  Dummy
		public override void Tune(double centerFrequency)
		{
		} // Tune

    /// <summary>
    /// Save the current CAL Source information before swith the CAL SOurce enable or mode
    /// </summary>
    public virtual void SaveCurrentState()
    {
      m_CALSourceInformation.CSRFOn = CALSourceRFOn;
      m_CALSourceInformation.TGRFOn = TrackingGeneratorRFOn;
      m_CALSourceInformation.OutputFreq = OutputFrequency;
      m_CALSourceInformation.CALSourceDACValue = DACValue;
      m_CALSourceInformation.AttenuatorValue = AttenuatorValue;

    } // SaveCurrentState

    /// <summary>
    /// Recall the current CAL Source state in SA Mode or TG Mode
    /// </summary>
    public virtual void RecallCurrentState()
    {
      // Whichever source was on is switched off first, its settings are restored, and its RF flag
      // is applied last. This means RF comes on only after frequency, DAC and attenuator are set.
      if (m_CALSourceInformation.CSRFOn)
      {
        // CSRFOn is known to be true here, so this switches the CAL source off before it is
        // restored to on at the end.
        CALSourceRFOn = false;
        TrackingGeneratorRFOn = m_CALSourceInformation.TGRFOn;
        OutputFrequency = m_CALSourceInformation.OutputFreq;
        DACValue = m_CALSourceInformation.CALSourceDACValue;
        AttenuatorValue = m_CALSourceInformation.AttenuatorValue;
        // Restoring TG before CAL means that if both were saved on, both end up on.
        CALSourceRFOn = m_CALSourceInformation.CSRFOn;
      }
      else
      {
        // The tracking generator is turned off before the CAL source settings are applied, then
        // restored last.
        TrackingGeneratorRFOn = false;
        CALSourceRFOn = m_CALSourceInformation.CSRFOn;
        OutputFrequency = m_CALSourceInformation.OutputFreq;
        DACValue = m_CALSourceInformation.CALSourceDACValue;
        AttenuatorValue = m_CALSourceInformation.AttenuatorValue;
        TrackingGeneratorRFOn = m_CALSourceInformation.TGRFOn;
      }
    } // RecallCurrentState

    /// <summary>
    /// Sets the internal PLL's register for T2 emulator
    /// </summary>
    /// 
    /// <param name="register">
    /// PLL's register to be set
    /// </param>
    public virtual void SetPLLRegisterLatch(PllRegister register)
    {

    } // function SetPLLRegisterLatch

    /// <summary>
    /// Sets the DAC's value for T2 emulator
    /// </summary>
    /// 
    /// <param name="value">
    /// Value to the DAC to be set
    /// </param>
    public virtual void SetDACValueLatch(int value)
    {

    } // function SetDACValueLatch
    
    public virtual void UpdateFlash(int calFileNumber, ArrayList calDataList)
    {
    }

    public virtual void UpdateDataFileFromFlash(string dataFile)
    {
    }

    /// <summary>
    /// Setup the interrupt register for the CAL Source
    /// </summary>
    public virtual void SetupInterruptRegister()
    {
    }

    /// <summary>
    /// Access Method to mark CalResult flag
    /// </summary>
    public virtual void StatusInterrupt(object obj, EventArgs ev)
    {
    }

    /// <summary>
    /// Get CAL Source doubler mode - there is more than one CAL Source object
    /// </summary>
    public virtual bool GetDoublerMode(double outFrequency)
    {
      return false;
    }

    /// <summary>
    /// Get the specific CAL data from cal file
    /// </summary>
    /// 
    /// <param name="calFileNumber"> 
    /// index of the cal file number 
    /// </param>
    /// 
    /// <returns>
    /// The specific CAL file data 
    /// </returns>
    public virtual ArrayList GetCalDataFromFile(int calFileNumber, BasicCalFile file)
    {
      return new ArrayList();
    }

    /// <summary>
    /// Get PLL's new register setting
    /// </summary>
    /// 
    /// <returns>
    /// The new PLL register setting
    /// </returns>
    public virtual PllRegister GetPllRegisterData(uint Icp, double vcoFrequency)
    {
      // The base version ignores its arguments and returns a fixed R2 value with the other
      // PllRegister defaults.
      return new PllRegister(0x0F430002);
    }

    /// <summary>
    /// Get Current Setting 0(5ma) 1(10ma) or 2(20ma)
    /// </summary>
    /// 
    /// <param name="vcoFrequency"> 
    /// VCO Frequency( Cal Source RF out frequency ) 
    /// </param>
    /// 
    /// <returns>
    /// Return correct current setting based on different frequency range, different spec source
    /// </returns>
    public virtual CurrentSettingEnum GetCurrentSetting(double vcoFrequency)
    {
      // The base version always returns InvalidSetting, so callers must use a derived source for
      // real values.
      return CurrentSettingEnum.InvalidSetting;
    }

    /// <summary>
    /// Get Divider Mode( 1 , 2 or 4 )
    /// </summary>
    /// 
    ///  <param name="outFrequency">
    ///  CAL Source out frequency  
    ///  </param>
    /// 
    /// <returns>
    /// Return correct divider mode based on different frequency range, different spec source
    /// </returns>
    public virtual DividerModeEnum GetDividerMode(double outFrequency)
    {
      // The base version always returns Invalid; the mode value is used as a power-of-two exponent
      // in ConfigurationPoint.GetVCOFrequency.
      return DividerModeEnum.Invalid;
    }

		#endregion  // Member functions
	}
}
