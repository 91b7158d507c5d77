using System;

namespace HADS.SigAcq
{
	/// <summary>
	/// class that implements ADC (and only the ADC) overload detection
	/// whether this class is used direct ADC overload detection hardware
	/// or PC Based software methods for this are determined by setting
	/// this class' UseHardware public member to true or false
	/// </summary>
    public class OverloadDetector : LogicalMeasHW
    {
      #region private members
	    // this member determines whether this class uses ADC overload
		// detection hardware or software overload detection
		// default is hardware
		public bool UseHardware;

        // detector latches

		// only if(UseHardware) if a hardware overload condition exists, then
		// this latch clears the overload indication
		public Latch ml_OverloadIntClear;

		// the hardware's overload indication is reported through this latch,
		// thus this member is only used when this overload detector is being
		// implemented via that ADC based hardware
        public Latch ml_OverloadIntRequest;
		
		// true if there is an ADC overload condition, separate these 
		// two booleans so they can be set to indicate the status of the
		// hardware overload detector only whenever the hardware is queried
        private bool m_OverloadStatus;

		// if this class' overload detection is implemented via software methods,
		// (ie UseHardware == false) this boolean is set by HAnnaDigitalAcq's
		// SetWaveformDescriptor method.  iff it is set to true, that method then
		// implements a software overload detector
        private bool m_UpdatedStatus;
		#endregion

        /// <summary>
        /// Reports ADC overloads to StatusReporter, reading a hardware latch or a software flag set
        /// by the caller.
        /// </summary>
        public OverloadDetector()
            : base()
        {
            UseHardware = true;
            m_UpdatedStatus = false;
            m_OverloadStatus = false;
        }

        /// <summary>
        /// true if this detector is reporting an ADC overload condition
        /// </summary>
        public virtual bool Overloaded
        {
            get { return m_OverloadStatus; }
        }

		/// <summary>
		/// param to configure the software implementation of this overload detector.
		/// true if HAnnaDigitalAcq member function SetWaveformDescriptor observes that
		/// adc samples for any enabled channels are at or close to their threshholds
		/// </summary>
        public virtual bool UpdatedStatus
        {
            get { return m_UpdatedStatus; }
            // While in hardware mode the write is dropped, so switch UseHardware off before
            // setting this.
            set 
            {
                // a hardware overload detector ignores this value
                if(!UseHardware)
                    m_UpdatedStatus = value; 
            }
        }

		// the following two properties are not implemented here
        public virtual int OverloadMaskDelay
        {
            get { return 0; }
            set { ;  }
        }

        public virtual UInt64 OverloadRemaskDelay
        {
            get { return 0; }
            set { ; }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            if (ml_OverloadIntClear != null)
            {
                ml_OverloadIntClear.Bind(hwMgr);
            }

            if (ml_OverloadIntRequest != null)
            {
                ml_OverloadIntRequest.Bind(hwMgr);
            }
            // Must run before ReportStatus, which dereferences m_StatusReporter.
            m_StatusReporter = StatusReporter.Instance;
        }

		/// <summary>
		/// will call if(UseHardware == true) the hardware clear interrupt latch method to turn off
		/// ADC interrupts
		/// </summary>
        public virtual void Arm()
        {
            if (UseHardware
                && ml_OverloadIntClear != null
                && ml_OverloadIntClear.Bound)
            {
                // Writing 1 clears any latched hardware overload before the capture.
                ml_OverloadIntClear.Set(1);
            }
        }

		/// <summary>
		/// last function to be called in a capture, if hardware or software implementations determine
		/// that the ADC machine went beyond its threshhold, then StatusReporter's SetAdcOverload()
		/// function is called and the overload indication is noted.  otherwise, the overload indication
		/// is turned off.
		/// </summary>
        public virtual void ReportStatus()
        {
            // In hardware mode with no bound request latch this stays 0, which reads as no
            // overload.
            Int32 updatedStatus = 0;

            if (UseHardware)
            {
                if (ml_OverloadIntRequest != null && ml_OverloadIntRequest.Bound)
                {
                    ml_OverloadIntRequest.Get(ref updatedStatus);
                }
            }
            else
            {
                updatedStatus = m_UpdatedStatus == true ? 1 : 0;
            }

            // StatusReporter is called only when the state changes, so repeated overloads are not
            // reported twice.
            if (updatedStatus == 1)
            {
                if (m_OverloadStatus == false)
                {
                    m_StatusReporter.SetAdcOverload();
                    m_OverloadStatus = true;
                }
            }
            else
            {
                if (m_OverloadStatus == true)
                {
                    m_StatusReporter.ClearAdcOverload();
                    m_OverloadStatus = false;
                }
            }
        }
    }
}
