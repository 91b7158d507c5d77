/*
 * Holds the settings for one RF preselector sweep segment as plain get/set properties: frequency
 * range, band, register values, step-mode, preamp and DAC settings, and IF type. Unlike
 * PreselectorSegment, the sweep rate and pre-sweep time here are stored values set by the caller
 * and are not derived from the frequency range. The constructor sets the non-zero defaults (a band
 * built from LOCK_NONE, a DC offset DAC of -1 and IF_461), and ToString reports a subset of the
 * values.
 */
using System;
using System.Text;
using PelraRel.Physics;

namespace HADS
{
	//create a class for the elements of the list
	[Serializable()]
	public class RFPreselectorSegment
	{
		//-------------------------------------------------------------------------
		private double m_StartFreq;
		private double m_StopFreq;
		private double m_SweepRate;
		private double m_PreSweepTime;
		private uint m_StartFreqRegister;
		private uint m_StopFreqRegister;
		private uint m_SweepRateRegister;
		private uint m_DelayAfterINT_SWPRegister;
        /// <summary>
        /// The extended start/step and step-size registers are not assigned in the constructor and
        /// start at zero, and m_stepModeEnable starts at false.
        /// </summary>
        private uint m_ExtendedStartStepFreqRegister;
        private uint m_StepSizeLSBRegister;
        private uint m_StepSizeMSBRegister;
        private bool m_RFPreselectorActive;
		private bool m_rfpreselPreampMode;
        private bool m_stepModeEnable;
		private double m_rfpreselPreampGain;
		private int m_OverloadDacValue;
		private int m_RFPreselDCOffsetDac;
        private RFPreselectorBand m_Band;
        private PelraRel.Physics.IFTypes m_IFType;
		//-------------------------------------------------------------------------
		public RFPreselectorSegment()
		{
			this.m_StartFreq = 0;
			this.m_StopFreq = 0;
			this.m_RFPreselectorActive = false;
            // Band starts as a RFPreselectorBand built from LOCK_NONE, so it is never null after
            // construction unless a caller assigns null.
            this.m_Band = new RFPreselectorBand(RFPresel_BandLockEnum.LOCK_NONE);
			this.m_PreSweepTime = 0;
			this.m_SweepRate = 0;
			this.m_StartFreqRegister = 0;
			this.m_StopFreqRegister = 0;
			this.m_SweepRateRegister = 0;
			this.m_DelayAfterINT_SWPRegister = 0;
			this.m_rfpreselPreampMode = false;
			this.m_OverloadDacValue = 0;
			this.m_rfpreselPreampGain = 0;
			// This field starts at -1, while every other numeric field starts at zero.
			this.m_RFPreselDCOffsetDac = -1;
            this.m_IFType = PelraRel.Physics.IFTypes.IF_461;
		}


		public virtual double StartFreq
		{
			get
			{
				return m_StartFreq;
			}
			set
			{
				m_StartFreq = value;
			}
		}


		public virtual double StopFreq
		{
			get
			{
				return m_StopFreq;
			}
			set
			{
				m_StopFreq = value;
			}
		}


		public virtual bool RFPreselectorActive
		{
			get
			{
				return m_RFPreselectorActive;
			}
			set
			{
				m_RFPreselectorActive = value;
			}
		}

		public virtual RFPreselectorBand Band
		{
			get
			{
				return m_Band;
			}
			set
			{
				m_Band = value;
			}
		}

		public virtual double SweepRate
		{
			get
			{
				return m_SweepRate;
			}
			set
			{
				m_SweepRate = value;
			}
		}

		public virtual double PreSweepTime
		{
			get
			{
				return m_PreSweepTime;
			}
			set
			{
				m_PreSweepTime = value;
			}
		}

		public virtual uint StartFreqRegister
		{
			get
			{
				return m_StartFreqRegister;
			}
			set
			{
				m_StartFreqRegister = value;
			}
		}

        public virtual uint ExtendedStartStepFreqRegister
        {
            get
            {
                return m_ExtendedStartStepFreqRegister;
            }
            set
            {
                m_ExtendedStartStepFreqRegister = value;
            }
        }

        public virtual uint StopFreqRegister
		{
			get
			{
				return m_StopFreqRegister;
			}
			set
			{
				m_StopFreqRegister = value;
			}
		}

		public virtual uint SweepRateRegister
		{
			get
			{
				return m_SweepRateRegister;
			}
			set
			{
				m_SweepRateRegister = value;
			}
		}

		public virtual uint DelayAfterINT_SWPRegister
		{
			get
			{
				return m_DelayAfterINT_SWPRegister;
			}
			set
			{
				m_DelayAfterINT_SWPRegister = value;
			}
		}

		public virtual bool RFPreselPreampMode
		{
			get
			{
				return m_rfpreselPreampMode;
			}
			set
			{
				m_rfpreselPreampMode = value;
			}
		}

		public virtual int RFPreselOverloadDac
		{
			get
			{
				return m_OverloadDacValue;
			}
			set
			{
				m_OverloadDacValue = value;
			}
		}

		public virtual double RFPreselPreampGain
		{
			get
			{
				return m_rfpreselPreampGain;
			}
			set
			{
				m_rfpreselPreampGain = value;
			}
		}

        /// <summary>
        /// IsStepModeEnable and IFType are not virtual, unlike the other properties, so a subclass
        /// cannot override them.
        /// </summary>
        public bool IsStepModeEnable
		{
			get
			{
				return m_stepModeEnable;
			}
			set
			{
				m_stepModeEnable = value;
			}
		}
        public virtual uint StepSizeMSBRegister
        {
            get
            {
                return m_StepSizeMSBRegister;
            }
            set
            {
                m_StepSizeMSBRegister = value;
            }
        }
        public virtual uint StepSizeLSBRegister
        {
            get
            {
                return m_StepSizeLSBRegister;
            }
            set
            {
                m_StepSizeLSBRegister = value;
            }
        }
        //=========================================================
        public virtual int RFPreselDCOffsetDac
        {
            get
            {
                return m_RFPreselDCOffsetDac;
            }
            set
            {
                m_RFPreselDCOffsetDac = value;
            }
        }
        //=========================================================
        //Setter and getter methods for the IFType property
        public PelraRel.Physics.IFTypes IFType
        {
            get { return m_IFType; }
            set { m_IFType = value; }
        }
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public override string ToString()
		{
            StringBuilder strBuilder = new StringBuilder();
			// Band is passed as an object, so its own ToString supplies the text, and a null Band
			// formats as empty. The extended start/step register, the step-size registers, step
			// mode, preamp gain, DC offset DAC and IF type are not included in the output.
			strBuilder.AppendFormat(" Band {0} \r\n",Band);
			strBuilder.AppendFormat(" DelayAfterINT_SWPRegister {0} \r\n",DelayAfterINT_SWPRegister.ToString());
			strBuilder.AppendFormat(" RFPreselectorActive {0} \r\n",RFPreselectorActive.ToString());
			strBuilder.AppendFormat(" PreSweepTime {0} \r\n",PreSweepTime.ToString());
			strBuilder.AppendFormat(" StartFreq {0} \r\n",StartFreq.ToString());
			strBuilder.AppendFormat(" StopFreq {0} \r\n",StopFreq.ToString());
			strBuilder.AppendFormat(" SweepRate {0} \r\n",SweepRate.ToString());
			
			
			strBuilder.AppendFormat(" Preamp Mode {0} \r\n",RFPreselPreampMode.ToString());
			strBuilder.AppendFormat(" Overload Dac {0} \r\n",RFPreselOverloadDac.ToString());
			return strBuilder.ToString();
		}
	}

}
