/*
 * Holds a snapshot of calibration-source settings as plain get/set properties with no checks on
 * the values. CALSource.SaveCurrentState copies the two RF-on flags, output frequency, DAC value
 * and attenuator into one instance. RecallCurrentState reads them back, in an order chosen by the
 * saved CSRFOn flag.
 */
using HADS.CALSourceEnums;

namespace HADS
{
	/// <summary>
  /// Summary description for CALSourceInformation.
	/// </summary>
	public class CALSourceInformation
	{
		private bool m_CSRFOn;
		private bool m_TGRFOn;
		private double m_OutputFreq;
		private int m_VTGDACValue;
		private int m_CALSourceDACValue;
		private bool m_DoublerMode;
		private DividerModeEnum m_DividerMode;
		private PllRegister m_PLLRegister;
		private AttenuatorEnum m_AttenuatorValue;

		public CALSourceInformation()
		{
			m_CSRFOn = false; 
			m_TGRFOn = false;
			m_OutputFreq = 0;
			m_VTGDACValue = 0;
			m_CALSourceDACValue = 0;
			// Attenuator and divider start at their Invalid members, so a recall before any save
			// pushes InvalidValue and false RF flags back to the source.
			m_AttenuatorValue = AttenuatorEnum.InvalidValue;
			m_DividerMode = DividerModeEnum.Invalid;
			m_DoublerMode = false;
			// R2 starts at zero; R0, R1, R3 and R4 take PllRegister's fixed constructor values.
			m_PLLRegister = new PllRegister(0x00000000);
		}

		public bool CSRFOn
		{
			get {return m_CSRFOn;}
			set { m_CSRFOn = value; }
		} // property CSRFOn

		public bool TGRFOn
		{
			get {return m_TGRFOn;}
			set { m_TGRFOn = value; }
		} // property TGRFOn

		public double OutputFreq
		{
			get {return m_OutputFreq;}
			set { m_OutputFreq = value; }
		} // property OutputFreq

		public int VTGDACValue
		{
			get {return m_VTGDACValue;}
			set { m_VTGDACValue = value; }
		} // property VTGDACValue

		public int CALSourceDACValue
		{
			get {return m_CALSourceDACValue;}
			set { m_CALSourceDACValue = value; }
		} // property CALSourceDACValue

		public AttenuatorEnum AttenuatorValue
		{
			get {return m_AttenuatorValue;}
			set { m_AttenuatorValue = value; }
		} // property Attenuator

		public bool DoublerMode
		{
			get {return m_DoublerMode;}
			set { m_DoublerMode = value; }
		} // property DoublerMode

		public DividerModeEnum DividerMode
		{
			get {return m_DividerMode;}
			set { m_DividerMode = value; }
		} // property DividerMode

		public PllRegister PLLRegister
		{
			get {return m_PLLRegister;}
			set { m_PLLRegister = value; }
		} // property PLLRegister
	} // class CALSourceInformation

} // namespace HADS
