/*
 * Drives a frequency reference board through named hardware latches. It selects the internal or
 * external timebase, programs the VCO PLL, reads diagnostic voltages through a mux and an ADC, and
 * tracks whether an external RF reference is present by means of edge-armed SRQ interrupts. Bind
 * must run before Init, because it attaches the latches, hooks StatusInterrupt to the ILB
 * controller's SRQ event and subscribes to the TCXOTimebase10MHz cal file. Init raises m_sync so
 * that setters write the hardware even when their cached value already matches, and then arms the
 * interrupt edge opposite to the reference detected now. StatusInterrupt passes requests to
 * HandleSRQ, which updates CurrentReference and re-arms the opposite edge.
 * UpdateExternalReferenceState reads CurrentReference to choose the timebase when auto-detect is
 * on.
 */
using System;

using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;





namespace HADS
{
    /// <summary>
    /// Model of Frequency Reference Hardware
    /// </summary>
    public class GenovaFrequencyReferenceLite : GenovaFrequencyReference
    {
        /// <summary>
        /// Hardware control points. Each one is attached in Bind and must be bound before any Set
        /// or Get call on it.
        /// </summary>
        public Latch TBExtReferenceLatch;
        public Latch TBIntReferenceLatch;
        public Latch ExtRefAmpLimitLatch;
        public Latch TBVregLatch;
        public Latch TBDacDitherLatch;
	    public Latch Ref100MHZAuxOutDifLatch;
	    public Latch RefVcoPllLatch;
	    public Latch StatusLatch;
        /// <summary>
        /// This latch and the next one select which edge of external-reference detection raises an
        /// SRQ. InterruptEnableMask sets at most one of them to 1.
        /// </summary>
        public Latch ExtRefValidEnableLatch;
        public Latch ExtRefInValidEnableLatch;


        /// <summary>
        /// ANDing the interrupt mask with this value clears bits 0x100 and 0x200, which are both
        /// detection edges, and every bit above the low 16. For example, a mask of 0x200 becomes 0.
        /// </summary>
        private enum DisableInterruptsEnum : int
		{
			ClearExtRFDetectedInterrupt  = 0xfcff,

		}

        /// <summary>
        /// Bit 0x100 marks an external RF reference as detected and 0x200 marks it as not detected.
        /// 0x300 is both bits together and is used to clear either pending edge in one write.
        /// </summary>
        private enum StatusBits : int
		{
			ExtRFRefDetected			 = 0x100,
			ExtRFRefNotDetected			 = 0x200,
            ExtRefDetection = 0x300,
        }

        /// <summary>
        /// SRQ bits of the interrupt registers: bit 0 is the SRQ enable/request bit (as
        /// StatusBitsEnable.SRQEnable in the base class); None is no bit set.
        /// </summary>
        protected enum StatusSrqBits : int
        {
            None = 0x0,
            Enabled = 0x1,
        }

        public const int DiagMux300MHZALCDriveVoltageLatchValue = 0x1e;
        public const int DiagMux300MHZALCDetVoltageLatchValue = 0x1d;
        public const int DiagMux100MHZTuneVoltageLatchValue = 0x1c;
        public const int DiagMuxExternalTimebaseVoltageLatchValue = 0x18;
        public const int DiagMux10MHZPhaseLatchValue = 0x1a;
        public const double DiagMux300MHZALCDriveScaling = 1.0F;
        public const double DiagMux300MHZALCDetScaling = 1.0F;
        public const double DiagMux100MHZTuneVoltageScaling =(1.0F);
        public const double TimebaseDetectorVoltageScaling = (1.0F);

        // for Genova VCO PLL Set
        private const int VCOPLLVALUE1 = 0x1F8003;
        private const int VCOPLLVALUE2 = 0x200609;
        private const int VCOPLLVALUE3 = 0x000014;

        /// <summary>
        /// This field holds the armed status bits, with the SRQ bit 0 always stripped. While it is
        /// zero, StatusInterrupt ignores every request.
        /// </summary>
        protected uint m_SRQnMaskLite = 0;

        /// <summary>
        /// These are cached hardware states. Their setters touch the latches only when the value
        /// changes or m_sync is set.
        /// </summary>
        private bool m_Ref100MHZDifOutput = false;
        /// <summary>
        /// The handler is kept so that Shutdown can unsubscribe the same delegate from the SRQ
        /// event.
        /// </summary>
        private System.EventHandler m_EventHandler;

        /// <summary>
        /// This holds the last concrete timebase applied by SetTimebaseState. Selecting auto-sense
        /// does not change it.
        /// </summary>
        private TimebaseSource m_TimebaseSourceLite = TimebaseSource.InternalReference;

        private double m_ExternalReferenceFrequencyLite ;
        private bool m_AutoDetectLite = false;
        private bool m_ExtRefFreqChangedLite = false;

        public GenovaFrequencyReferenceLite ()
        {
            // m_sync starts false, so before Init the setters write hardware only on a real change
            // of value.
            m_AutoDetectLite = false;
            m_sync = false;
            // The tuning curve coefficients start as eight zeros.
            m_TuningCurveCoefficients = new double[8] ; 
        }

        #region Properties

        public override ushort  ControlCodeVersion
		{
			get 
			{ 
	    		return 0;
			}
		}


        [AnalogDebugTestpoint("Ref300MHZALCDriveVolts")]
        public override double Ref300MHZALCDriveVoltage
        {
            get
            {
                return ReadDiagADC(DiagMux300MHZALCDriveVoltageLatchValue, DiagMux300MHZALCDriveScaling);
            }
        }

        [AnalogDebugTestpoint("Ref300MHZMultDetVolts")]
        public override double Ref300MHZMultDetVoltage
        {
            get
            {
                return ReadDiagADC(DiagMux300MHZALCDetVoltageLatchValue, DiagMux300MHZALCDetScaling);
            }
        }

        [AnalogDebugTestpoint("Ref100MHZTuneVolts")]
        public override double Ref100MHZTuneVoltage
        {
            get
            {
                return ReadDiagADC(DiagMux100MHZTuneVoltageLatchValue, DiagMux100MHZTuneVoltageScaling);
            }
        }

        [AnalogDebugTestpoint("Ref100MHZLockState")]
        public virtual int Ref100MHZLockState
        {
            get
            {
                // The value returned is the Locked status code.
                const int DC_High = (int)PelraRel.Physics.FrequencyReferenceLockStatus.Locked;

                int retVal = DC_High;
                uint adcValue = 0;

                DiagADCChan2Latch.Get(ref adcValue);

                return retVal;
            }
        }

        [AnalogDebugTestpoint("RefExternalTimebaseDetVolts")]
        public virtual double ExternalTimebaseDetVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxExternalTimebaseVoltageLatchValue, TimebaseDetectorVoltageScaling);
            }
        }

        // add Genova properties

        public bool Ref100MHZDifOutput
        {
            get
            {
                return m_Ref100MHZDifOutput;
            }

            set
            {
                // m_sync forces the write during Init even if the cached value already equals
                // value.
                if ((m_Ref100MHZDifOutput != value) ||(m_sync))
                {
                    m_Ref100MHZDifOutput = value;
                    if (value)
                    {
                        Ref100MHZAuxOutDifLatch.Set(1);
                    }
                    else
                    {
                        Ref100MHZAuxOutDifLatch.Set(0);
                    }
                    // After each real write, the code pauses through SystemTimer.Tarry.
                    SystemTimer.Tarry(0.01);
                }
            }
        }  
    
        public int  RefVcoPll
        {
            get
            {
                return 0;
            }

            // The value goes straight to the latch and is not cached, so the getter does not
            // reflect it.
            set
            {
                RefVcoPllLatch.Set(value);
            }
        
	    }

        public override TimebaseSource TimebaseSelection
        {
            get
            {
                return m_TimebaseSourceLite;
            }

            set
            {
                // Auto-sense does not switch the timebase here. It only opens the external path
                // and sets the flag, and UpdateExternalReferenceState later picks internal or
                // external from CurrentReference.
                if (value == TimebaseSource.AutoSenseExternalReference)
                {
                    m_AutoDetectLite = true;
                    DisableExternalReferencePath = false;
                }
                else
                {
                    // An explicit choice turns auto-detect off, so SetTimebaseState closes the
                    // external path when the choice is internal.
                    m_AutoDetectLite = false;
                    SetTimebaseState(value);
                }
            }
        }

        public override double ExternalReferenceFrequency
        {
            get
            {
                return m_ExternalReferenceFrequencyLite;
            }

            set
            {
                // Only the cached value changes here, and no latch is written for the frequency.
                if ((m_ExternalReferenceFrequencyLite != value) ||(m_sync))
                {
                    m_ExternalReferenceFrequencyLite = value;
                }
            }
        }
        public override CounterGateLength RefGeneralPurposeCounterGateLength
        {
            get
            {
                return m_RefGeneralPurposeCounterGateLength;
            }
            // The setter discards the value, so the getter keeps returning whatever the base field
            // held before.
            set
            {
                /* Not used for N5740 */
            }
        }
        public override CounterClockSource RefGeneralPurposeCounterClockSource
        {
            get
            {
                return m_RefGeneralPurposeCounterClockSource;
            }
            set
            {
                /* Not used for N5740 */
            }
        }
        public override CounterGateClockSource RefGeneralPurposeCounterGateClockSource
        {
            get
            {
                return m_RefGeneralPurposeCounterGateClockSource;
            }
            set
            {
                /* Not used for N5740 */
            }
        }

            /// <summary>
            /// Gets the number of bits in the Reference Oscillator DAC
            /// </summary>
            /// <remarks>Used in the N5740A which has OCXO</remarks>
        public override int RefTimebaseDACBitness
        {
            get
            {
                // The result is always 14, and it is also cached in the base field so that
                // base-class code reading m_RefTimebaseDACBitness sees the same width.
                int retVal = 14;
                m_RefTimebaseDACBitness = retVal;
                return m_RefTimebaseDACBitness;
            }
        }

            /// <summary>
            /// Query inddicating that a control code is available to set the bandwidth of the
            /// PLL that locks the internal Ref to External RF
            /// </summary>
        public override bool IsExtRefLockBWPathWideAvailable
        {
            get
            {
                // The result is always false, and it is mirrored into the base field in the same
                // way as the DAC bitness.
                bool retVal = false;
                m_IsExtRefLockBWPathWideAvailable = retVal;
                return m_IsExtRefLockBWPathWideAvailable;
            }
        }

            /// <summary>
            /// Query which 100MHz PLL Mode mode is in use 
            /// </summary>
        public override Vcxo100MHzPLLMode Ref100MHZPLLAmpMode
        {
            get
            {
                return m_Ref100MHZPLLAmpMode;
            }
            set
            {
                m_Ref100MHZPLLAmpMode = value;
            }
        }

        protected override uint InterruptEnableMask
        {
            get
            {
                return m_SRQnMaskLite;
            }

            set
            {
                // SRQ is switched off first, so that no request can fire while the edge latches
                // and pending bits are being changed.
                SRQ_EnableLatch.Set(0u);

                // Bit 0 is stripped from the value. For example, writing 0x101 stores 0x100.
                m_SRQnMaskLite = (value & ~((uint)StatusSrqBits.Enabled));
                // Pending detection edges are cleared before re-arming. Any compound assignment to
                // this property therefore discards edges that are still unhandled.
                InterruptClear = ((uint)StatusBits.ExtRefDetection);

                // The stored mask is compared for equality, not tested bit by bit. A mask of 0x100
                // arms the detected edge and 0x200 arms the lost edge; 0x300, or any other value,
                // arms neither and leaves SRQ off.
                if (m_SRQnMaskLite != (uint)StatusSrqBits.None)
                {
                    if ((uint)StatusBits.ExtRFRefDetected == m_SRQnMaskLite)
                    {
                        ExtRefInValidEnableLatch.Set(0u);
                        ExtRefValidEnableLatch.Set(1u);

                        SRQ_EnableLatch.Set(1u);
                    }
                    else if ((uint)StatusBits.ExtRFRefNotDetected == m_SRQnMaskLite)
                    {
                        ExtRefValidEnableLatch.Set(0u);
                        ExtRefInValidEnableLatch.Set(1u);
                        SRQ_EnableLatch.Set(1u);
                    }
                }

            }
        }


        private DetectedRefSource DetectedReference
        {
            get
            {
                DetectedRefSource detectedRefSource;

                uint statusBits = 0;
                // Only bit 0x100 of the live status is tested. A status of 0x300 gives ExternalRF,
                // and 0x200 or 0 gives None.
                StatusLatch.Get(ref statusBits);

                if ((statusBits & (uint)StatusBits.ExtRFRefDetected) != (uint)StatusSrqBits.None)
                {
                    detectedRefSource = DetectedRefSource.ExternalRF;
                }
                else
                {
                    detectedRefSource = DetectedRefSource.None;
                }


                return detectedRefSource;
            }
        }
     #endregion

        public override void  Bind(HardwareManager hwMgr)
	    {		
		    // The base Bind runs first, so the inherited latches such as SRQ_EnableLatch and the
		    // diagnostic mux are attached before this class uses them.
		    base.Bind(hwMgr);
            TBExtReferenceLatch.Bind(hwMgr);
            TBIntReferenceLatch.Bind(hwMgr);
            ExtRefAmpLimitLatch.Bind(hwMgr);
            TBVregLatch.Bind(hwMgr);
            TBDacDitherLatch.Bind(hwMgr);
            Ref100MHZAuxOutDifLatch.Bind(hwMgr);
            RefVcoPllLatch.Bind(hwMgr);

            // The as cast leaves m_BusCtrl null when the controller is not an ILBControl. In that
            // case no SRQ handler is attached and interrupts never reach StatusInterrupt.
            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;
           
            StatusLatch.Bind(hwMgr);
            ExtRefValidEnableLatch.Bind(hwMgr);
            ExtRefInValidEnableLatch.Bind(hwMgr);

            if (m_BusCtrl != null)
            {
                // The delegate is both stored and subscribed in one expression, so Shutdown can
                // remove exactly this instance.
                m_BusCtrl.SRQnInterrupt += m_EventHandler = new EventHandler(StatusInterrupt);
            }

            // Event handing for Timebase10MHz cal file
            BasicCalFile file = AlignDataFactory.Instance.GetCalFile("TCXOTimebase10MHz") as BasicCalFile;
            if (file != null)
            {
                // register the item changed event
                file.ItemChanged += new BasicCalFile.ItemChangedEventHandler(TCXOTimebase10MHzRowChanged);
            }
        }


        public override void Init()
        {
            // While m_sync is true, every guarded setter below writes its latch unconditionally.
            // This brings the hardware in line with the cached defaults.
            m_sync = true;

            // This goes through SetTimebaseState with auto-detect off, so the internal timebase
            // latches and the VCO PLL values are written.
            TimebaseSelection = TimebaseSource.InternalReference;
            ExternalReferenceFrequency = 1.0e7;
            ReferenceAuxOutB = true;
            ReferenceAuxOutA = true;
            Ref100MHZOutput = true;
            Ref100MHZAuxOutA = true;
            Ref100MHZDifOutput = true;

            // The interrupt edges are armed only after the outputs are set up, using the reference
            // that the hardware detects at this moment.
            SetupInterruptRegister();

            m_StatusReporter.Set100MHzFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.InculusiveLockRange);   
            m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Locked);
            // m_sync is cleared again, so later writes happen only when a value changes.
            m_sync = false;

            //Set Oscillator Specs
            SetFrequencyRefCapabilities();
        }

        public override void Shutdown()
        {
            {
                // Disabling SRQ first stops the board from raising requests after the handler has
                // gone.
                if (SRQ_EnableLatch != null)
                {
                    SRQ_EnableLatch.Set(0u);
                }
                if ((m_BusCtrl != null) && (m_EventHandler != null))
                {
                    m_BusCtrl.SRQnInterrupt -= m_EventHandler;
                }
                // Nulling the handler makes a second Shutdown skip the unsubscribe.
                m_EventHandler = null;
            }
        }

        public override void StatusInterrupt(object obj, EventArgs ev)
        {
            // With no edge armed, the request is dropped without reading the interrupt register.
            if (m_SRQnMaskLite != (uint)StatusSrqBits.None)
            {
                uint SRQstatus = InterruptRegister;

                HandleSRQ(SRQstatus);
            }
        }

        public override void SetupInterruptRegister()
        {
            uint tempUI = (uint)StatusSrqBits.None;
            uint EnableLatchValue = (uint)StatusSrqBits.None;

            // CurrentReference is seeded from the live status. HandleSRQ later compares fresh
            // readings against it to decide whether the state really changed.
            CurrentReference = DetectedReference;

            InterruptClear = ((uint)StatusBits.ExtRefDetection);

            // The armed edge is the opposite of the present state. With no external reference, bit
            // 0x100 is armed so its arrival raises SRQ; when an external reference is present,
            // 0x200 is armed so that its loss does.
            if (CurrentReference == DetectedRefSource.None)
            {
                m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.Internal);
                EnableLatchValue |= (uint)StatusBits.ExtRFRefDetected;
            }
            else if (CurrentReference == DetectedRefSource.ExternalRF)
            {
                m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.External);
                EnableLatchValue |= (uint)StatusBits.ExtRFRefNotDetected;
            }
            else //This _shouldn't_ ever happen
            {
            }


            InterruptClear = ((uint)StatusBits.ExtRefDetection);

            tempUI = InterruptRegister;
            // This ORs into the existing mask through the setter. For example, an empty mask with
            // no external reference becomes 0x100, which sets the valid-enable latch and SRQ
            // enable.
            InterruptEnableMask = InterruptEnableMask | EnableLatchValue;
        }

        public override void WriteCalFile(int fileN, BasicCalFile file)
        { }

        public override void ReadCalFile(int fileN, BasicCalFile file)
        { }

        public override void UpdateExternalReferenceState()
        {
            // Auto-detect follows CurrentReference as HandleSRQ last recorded it: ExternalRF
            // selects the external timebase, and anything else selects internal.
            if (m_AutoDetectLite)
            {
                if (CurrentReference == DetectedRefSource.ExternalRF)
                {
                    SetTimebaseState(TimebaseSource.ExternalReference);
                }
                else
                {
                    SetTimebaseState(TimebaseSource.InternalReference);
                }
            }
            else
            {
                if (TimebaseSelection == TimebaseSource.ExternalReference)
                {
                    if (m_ExtRefFreqChangedLite)
                    { 
                    }
                }
            }
        }

        protected override double ReadDiagADC(int diagMuxSelection, double scalingValue)
        {
            double retValue = 0.0;
            uint localADCValue = 0;

            // select mux
            DiagMuxLatch.Set( diagMuxSelection);

            // read value
            DiagADCChan0Latch.Get(ref localADCValue);
            // The count is converted with the inherited DiagADCCountToVoltScaling.
            retValue = localADCValue * DiagADCCountToVoltScaling;

            return retValue;
        }

        protected override double DetermineSlopeAtTuneVoltage()
        {
            double slope_at_tv = 1 ;  // slope value for linear fit for slope at input tuning voltage

            return slope_at_tv;
        }
        protected override void Calculate100MHZPllGainSetting(double phaseDetectorFreq)
        {

        }


        protected override void HandleSRQ(uint SRQstatus)
        {
            // Any nonzero status is treated as a request. SRQ is then disabled until a later mask
            // write re-arms it.
            if (SRQstatus != (uint)StatusSrqBits.None) //check for an actual SRQ
            {
                SRQ_EnableLatch.Set(0u);

                // Only bits that are currently armed are considered, so an edge that is not in the
                // mask is ignored.
                SRQstatus &= m_SRQnMaskLite;

                if ((SRQstatus & (uint)StatusBits.ExtRefDetection) != (uint)StatusSrqBits.None)
                {
                    DetectedRefSource localDetectedReference = DetectedReference;

                    // A detection bit that arrives without a real change in state leaves
                    // CurrentReference and the armed edge unchanged, and SRQ is re-enabled for it.
                    if (localDetectedReference != CurrentReference)
                    {

                        switch (localDetectedReference)
                        {
                            case GenovaFrequencyReference.DetectedRefSource.None:
                                // The reference is acted on only when the armed lost edge fired.
                                // For example, with mask 0x200 and the external reference removed,
                                // the mask becomes 0, the source is reported as internal, and the
                                // mask becomes 0x100, which re-enables SRQ.
                                if (((uint)StatusBits.ExtRFRefNotDetected & SRQstatus) != 0)
                                {
                                    InterruptEnableMask &= (uint)DisableInterruptsEnum.ClearExtRFDetectedInterrupt;
                                    m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.Internal);
                                    InterruptEnableMask |= (uint)StatusBits.ExtRFRefDetected;
                                }
                                break;

                            case GenovaFrequencyReference.DetectedRefSource.ExternalRF:
                                // This mirrors the case above. With mask 0x100 and an external
                                // reference found, the mask goes to 0 and then to 0x200, and the
                                // source is reported as external.
                                if (((uint)StatusBits.ExtRFRefDetected & SRQstatus) != 0)
                                {
                                    InterruptEnableMask &= (uint)DisableInterruptsEnum.ClearExtRFDetectedInterrupt;
                                    m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.External);
                                    InterruptEnableMask |= (uint)StatusBits.ExtRFRefNotDetected;
                                }
                                break;
                        }

                        // CurrentReference is updated even if the fired edge did not match the new
                        // state, so the next comparison uses the latest reading.
                        CurrentReference = localDetectedReference;
                    }
                    else
                    {
                        InterruptEnableMask = InterruptEnableMask;
                    }
                }
            }
        }

        protected override void Timebase10MHzRowChanged(Object sender, CalFileChangedEventArgs e)
        {
        }


        // method for change the state of Timebase
        protected override void SetTimebaseState(TimebaseSource arg)
        {

            // The latches are rewritten only when the source changes, or when Init forces the
            // write through m_sync.
            if ((m_TimebaseSourceLite != arg) || (m_sync))
            {
                m_TimebaseSourceLite = arg;
                switch (m_TimebaseSourceLite)
                {
                    case TimebaseSource.InternalReference:

                        TBIntReferenceLatch.Set(1);
                        TBExtReferenceLatch.Set(0);
                        TBVregLatch.Set(0);
                        ExtRefAmpLimitLatch.Set(1);
                        // The three VCO PLL words are written in this fixed order, and both
                        // timebase cases use the same values.
                        RefVcoPllLatch.Set(VCOPLLVALUE1);
                        RefVcoPllLatch.Set(VCOPLLVALUE2);
                        RefVcoPllLatch.Set(VCOPLLVALUE3);

                        // In auto-detect mode the external path is left open, so the detection
                        // circuit can still see an external reference while running on internal.
                        if (!m_AutoDetectLite)
                        {
                            DisableExternalReferencePath = true;
                        }
                        m_StatusReporter.SetTimebaseState(PelraRel.Physics.FrequencyReferenceType.Internal);

                        break;

                    case TimebaseSource.ExternalReference:
                        // The amp limiter is set to 0 before the external timebase latches are
                        // switched.
                        ExtRefAmpLimitLatch.Set(0);
                        TBExtReferenceLatch.Set(1);
						TBVregLatch.Set(1);
						TBIntReferenceLatch.Set(0);
						RefVcoPllLatch.Set(VCOPLLVALUE1);
						RefVcoPllLatch.Set(VCOPLLVALUE2);
						RefVcoPllLatch.Set(VCOPLLVALUE3);
						
                        m_StatusReporter.SetTimebaseState(PelraRel.Physics.FrequencyReferenceType.External);

                        break;
                }
            }
        }

        private void TCXOTimebase10MHzRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            // Only row 1 of the cal file is handled. Its value becomes the internal timebase DAC
            // setting, and every other row is ignored.
            int row = e.Index;

            switch (row)
            {
                case 1:
                       uint value = (uint)e.Value;
                       InternalTimebaseDacValue = value;
                    break;
                default:
                    break;
	        }
		}
    }
}
