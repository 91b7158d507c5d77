/*
 * Holds the settings for one sweep segment as mostly plain get/set properties, including register
 * values that the class stores but never computes. A few members derive values on read: Span is
 * the data-acquisition stop minus start, SweepRate divides Span by DataAcqSweepTime and clamps the
 * result to a fixed range, and SweepRateFactor and PreSweepTime are built from SweepRate. Two
 * setters clamp their input before storing it. ToString reports a subset of the stored values and
 * the derived values, computed at the moment it is called.
 */
using System;
using System.Text;

namespace HADS
{
	
	/// <summary>
	/// Serializable makes every private field part of the serialized state, including the register
	/// copies, so adding or renaming a field changes what is written and read back.
	/// </summary>
	[Serializable()]
	public class PreselectorSegment
	{
		//-------------------------------------------------------------------------
		private double m_StartFreq;
		private double m_StopFreq;
		private double m_StepFreq;
		private bool m_SteppedSegment;
		private double m_DataAcqStartFreq;
		private double m_DataAcqStopFreq;
		private double m_DataAcqSweepTime;
		private bool m_PreselectorActive;
		private int m_Band;
		/// <summary>
		/// Exposed through BackedUpToStart and not assigned in the constructor, so it starts at
		/// false.
		/// </summary>
		private bool m_BackupUpToStart;
		private double m_DehysteresisPulsePeriod;
		private double m_DelayAfterSweepBeforeDataAcq;
		private uint m_StartFreqRegister;
		private uint m_StopFreqRegister;
		private uint m_StepFreqRegister;
		private uint m_SweepRateRegister;
		private uint m_DelayAfterINT_SWPRegister;
		private uint m_DehysteresisPulsePeriodRegister;
		private bool m_UseBfcIfDesired;
		private double m_GateDiscardedBucketsDelay;
		/// <summary>
		/// This field and the two after it are not assigned in the constructor, so they start at
		/// zero; m_StepFreq also starts at zero.
		/// </summary>
		private uint m_ScanUpSettlingTimeRegister;
		private uint m_ScanUpSettlingTimeRegisterAccuracy;
		private double m_ScanUpSweepRateNormal;
        private int m_delayCompStepAdjustScan;
        private int m_additionalStepAdjust;
        /// <summary>
        /// These two use field initializers instead of the constructor, which leaves the result the
        /// same.
        /// </summary>
        private bool m_UseFreqStepRegister = false;
        private double m_StepFreqInHz = 0;
		//-------------------------------------------------------------------------
		public PreselectorSegment()
		{
			this.m_GateDiscardedBucketsDelay = 0;
			this.m_StartFreq = 0;
			this.m_StopFreq = 0;
			this.m_SteppedSegment = false;
			this.m_DataAcqStartFreq = 0;
			this.m_DataAcqStopFreq = 0;
			this.m_DataAcqSweepTime = 0;
			this.m_PreselectorActive = false;
			this.m_Band = 0;
			this.m_DehysteresisPulsePeriod = 0;
			this.m_DelayAfterSweepBeforeDataAcq = 0;
			this.m_StartFreqRegister = 0;
			this.m_StopFreqRegister = 0;
			this.m_StepFreqRegister = 0;
			this.m_SweepRateRegister = 0;
			this.m_DelayAfterINT_SWPRegister = 0;
			this.m_DehysteresisPulsePeriodRegister = 0;
            this.m_delayCompStepAdjustScan = 0;
            this.m_additionalStepAdjust = 0;
            // UseBfcIfDesired is the only flag that starts as true, so a new segment requests it
            // unless a caller clears it.
            this.m_UseBfcIfDesired = true;
		}

        public virtual double StepFreqInHz
        {
            get
            {
                return m_StepFreqInHz;
            }
            set
            {
                m_StepFreqInHz = value;
            }
        }



        public virtual bool UseFreqStepRegister
        {
            get
            {
                return m_UseFreqStepRegister;
            }
            set
            {
                m_UseFreqStepRegister = value;
            }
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

		public virtual bool SteppedSegment
		{
			get
			{
				return m_SteppedSegment;
			}
			set
			{
				m_SteppedSegment = value;
			}
		}
		public virtual double StepFreq
		{
			get
			{
				return m_StepFreq;
			}
			set
			{
				m_StepFreq = value;
			}
		}

		public virtual double DataAcqStartFreq
		{
			get
			{
				return m_DataAcqStartFreq;
			}
			set
			{
				m_DataAcqStartFreq = value;
			}
		}

		public virtual double DataAcqStopFreq
		{
			get
			{
				return m_DataAcqStopFreq;
			}
			set
			{
				m_DataAcqStopFreq = value;
			}
		}

		public virtual double DataAcqSweepTime
		{
			get
			{
				return m_DataAcqSweepTime;
			}
			set
			{
				m_DataAcqSweepTime = value;
			}
		}

		public virtual bool PreselectorActive
		{
			get
			{
				return m_PreselectorActive;
			}
			set
			{
				m_PreselectorActive = value;
			}
		}

       public virtual int Band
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

        public virtual bool BackedUpToStart
		{
			get
			{
				return m_BackupUpToStart;
			}
			set
			{
				m_BackupUpToStart = value;
			}
		}
		/// <summary>
		/// Result is in Hz/s and is recomputed on each read from the current acquisition window and
		/// sweep time; nothing is cached.
		/// </summary>
		public virtual double SweepRate
		{
			get
			{
				//sweep rate in Hz/sec
				double sRate = 125e9;
				// If either the sweep time or the span is zero, the rate stays at the 125e9
				// default instead of dividing. Example: Span 1e9 Hz over 0.01 s gives 1e11 Hz/s,
				// which lies inside the clamp range and is returned unchanged.
				if ((DataAcqSweepTime != 0) && (Span != 0))
				{
					sRate = Span / DataAcqSweepTime;
				}
				//min sweep rate
				if (sRate < 239.81)
				{
					sRate = 239.81;
				}
				//max sweep rate
				if (sRate > 1029.97e9)
				{
					sRate = 1029.97e9;
				}
				return sRate;
			}
		}
		
		//sweep rate in GHz/s then divided by DAC sampling rate
		public virtual double SweepRateFactor
		{
			get
			{
				// Example: SweepRate 1.2e11 Hz/s becomes 120 GHz/s and then 0.2; the clamped
				// extremes give about 3.997e-10 and 1.7166.
				double SweepRateFactorTemp = SweepRate;
				SweepRateFactorTemp = SweepRateFactorTemp / 1e9;//convert from Hz/s to GHz/s
				SweepRateFactorTemp = SweepRateFactorTemp / 600; //Convert to units of sweep rate
				return SweepRateFactorTemp;
			}
		}

		
		public virtual double Span
		{
			get
			{
				// Not clamped, so this is negative when DataAcqStopFreq is below DataAcqStartFreq,
				// and zero when both are equal.
				return (m_DataAcqStopFreq - m_DataAcqStartFreq);
			}
		}

		public virtual double PreSweepTime
		{
			get
			{
				// Seconds needed to sweep from StartFreq up to DataAcqStartFreq. SweepRate is
				// clamped away from zero, so this division never divides by zero. Example:
				// StartFreq 1e9, DataAcqStartFreq 1.1e9 and SweepRate 1e11 give 0.001 s. The
				// result is negative if acquisition starts below StartFreq.
				return ((DataAcqStartFreq - StartFreq) / SweepRate);
			}
		}
		public virtual double DehysteresisPulsePeriod
		{
			get
			{
				return m_DehysteresisPulsePeriod;
			}
			set
			{
				// Clamps the stored value into 0 to 104.86e-3; for example, 0.2 is stored as
				// 0.10486 and -1 as 0. A NaN fails both comparisons and is stored as given.
				if (value > 104.86E-3)
				{
					value = 104.86E-3;
				}
				if (value < 0)
				{
					value = 0;
				}
				m_DehysteresisPulsePeriod = value;
			}
		}
		public virtual double GateDiscardedBucketsDelay
		{
			get
			{
				return m_GateDiscardedBucketsDelay;
			}
			set
			{
				m_GateDiscardedBucketsDelay = value;
			}
		}


		public virtual double DelayAfterSweepBeforeDataAcq
		{
			get
			{
				return m_DelayAfterSweepBeforeDataAcq;
			}
			set
			{
				// Clamps into 0 to 1.68. The divisor 1000.0 forces floating-point division, so the
				// limit is 1.68 rather than the integer result 1.
				if (value < 0)
				{
					value = 0;
				}
				if (value > 1680 / 1000.0)
				{
					value = 1680 / 1000.0;
				}
				m_DelayAfterSweepBeforeDataAcq = value;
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



		public virtual uint StepFreqRegister
		{
			get
			{
				return m_StepFreqRegister;
			}
			set
			{
				m_StepFreqRegister = value;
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


		public virtual uint DehysteresisPulsePeriodRegister
		{
			get
			{
				return m_DehysteresisPulsePeriodRegister;
			}
			set
			{
				m_DehysteresisPulsePeriodRegister = value;
			}
		}


		public virtual uint ScanUpSettlingTimeRegister
		{
			get
			{
				return m_ScanUpSettlingTimeRegister;
			}
			set
			{
				m_ScanUpSettlingTimeRegister = value;
			}
		}

		public virtual uint ScanUpSettlingTimeRegisterAccuracy
		{
			get
			{
				return m_ScanUpSettlingTimeRegisterAccuracy;
			}
			set
			{
				m_ScanUpSettlingTimeRegisterAccuracy = value;
			}
		}

		public virtual double ScanUpSweepRateNormal
		{
			get
			{
				return m_ScanUpSweepRateNormal;
			}
			set
			{
				m_ScanUpSweepRateNormal = value;
			}
		}

        public virtual int DelayCompStepAdjustScan
		{
			get
			{
				return m_delayCompStepAdjustScan;
			}
			set
			{
				m_delayCompStepAdjustScan = value;
			}
		}

		public virtual int AdditionalStepAdjust
		{
			get
			{
				return m_additionalStepAdjust;
			}
			set
			{
				m_additionalStepAdjust = value;
			}
		}
		public virtual bool UseBfcIfDesired
		{
			get
			{
				return m_UseBfcIfDesired;
			}
			set
			{
				m_UseBfcIfDesired = value;
			}
		}
		
		
		
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public override string ToString()
		{
            // Writes one CRLF-terminated line per value, with doubles formatted by the current
            // culture. StepFreq, the step flags and most registers are left out, and PreSweepTime
            // and SweepRate are evaluated at call time.
            StringBuilder strBuilder = new StringBuilder();
			strBuilder.AppendFormat(" Band {0} \r\n",Band.ToString());
			strBuilder.AppendFormat(" DataAcqStartFreq {0} \r\n",DataAcqStartFreq.ToString());
			strBuilder.AppendFormat(" DataAcqStopFreq {0} \r\n",DataAcqStopFreq.ToString());
			strBuilder.AppendFormat(" DataAcqSweepTime {0} \r\n",DataAcqSweepTime.ToString());
			strBuilder.AppendFormat(" DehysteresisPulsePeriod {0} \r\n",DehysteresisPulsePeriod.ToString());
			strBuilder.AppendFormat(" DelayAfterINT_SWPRegister {0} \r\n",DelayAfterINT_SWPRegister.ToString());
			strBuilder.AppendFormat(" GateDiscardedBucketsDelay {0} \r\n",GateDiscardedBucketsDelay.ToString());
			strBuilder.AppendFormat(" PreselectorActive {0} \r\n",PreselectorActive.ToString());
			strBuilder.AppendFormat(" PreSweepTime {0} \r\n",PreSweepTime.ToString());
			strBuilder.AppendFormat(" ScanUpSettlingTimeRegister {0} \r\n",ScanUpSettlingTimeRegister.ToString());
			strBuilder.AppendFormat(" Span {0} \r\n",Span.ToString());
			strBuilder.AppendFormat(" StartFreq {0} \r\n",StartFreq.ToString());
			strBuilder.AppendFormat(" StopFreq {0} \r\n",StopFreq.ToString());
			strBuilder.AppendFormat(" SweepRate {0} \r\n",SweepRate.ToString());
			strBuilder.AppendFormat(" UseBfcIfDesired {0} \r\n",UseBfcIfDesired.ToString());
			
			return strBuilder.ToString();
		}
	}

}
