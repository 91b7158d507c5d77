using System.Linq;

using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;





namespace HADS
{
    /// <summary>
    /// Model of Frequency Reference Hardware
    /// </summary>
    public class GenovaFrequencyReferenceLiteP2 : GenovaFrequencyReferenceLite
    {

		// pin reference to CPLD registers

        public Latch TGSwitchLatch;
        public Latch RFSwitchLatch;
        public Latch DisableExtRefPath;
        public Latch ExtRefDetectedEnableLatch;
        public Latch ExtRefUnDetectedEnableLatch;
        public Latch ExtRefDetectPath;
        public Latch PllUnlockEnableLatch;
        public Latch PllLockEnableLatch;
        protected DetectedRefSource m_ExtReference;
        private bool m_RFSwitchLatch =  false;
        private bool m_TGSwitchLatch = false;
        public bool m_ExtRefPathDisabled = false;
        private bool m_ExtRefDetectPathEnabled = false;
        private TimebaseSource m_TimebaseSourceLiteP2 = TimebaseSource.InternalReference;
        // flag for if we need to reset the VCO PLL configuration
        protected bool ResetVCOFlag;

        /// <summary>
        /// AND masks for the enable register. 0xfcff clears 0x300 (detection), 0xf3ff clears 0xC00
        /// (validity), 0xCFFF clears 0x3000 (VCXO lock).
        /// </summary>
        private enum DisableInterruptEnums : int
        {
            ClearExtRFDetectedInterrupt     = 0xfcff,
            ClearExtFreqRefValidStatus      = 0xf3ff,
            ClearVCXOInterrupt              = 0xCFFF,
        }

        /// <summary>
        /// Each event has a pair of opposite-polarity bits. The combined values (0x300, 0xC00,
        /// 0x3000) are used to clear or test both bits of a pair at once.
        /// </summary>
        private enum StatusBits : int
        {
            ExtRFRefDetected = 0x100,
            ExtRFRefNotDetected = 0x200,
            ExtRefDetection = 0x300,
            ExtFreqRefValid = 0x400,
            ExtFreqRefNotValid = 0x800,
            ExtFreqRefValidStatus = 0xC00,
            VCXOUnlocked = 0x1000,
            VCXOLocked = 0x2000,
            LockStatus = 0x3000,
        }
        private enum RealTimeStatus : int
        {
            /// <summary>
            /// Real-time level read from StatusLatch, kept separate from the latched edge bits
            /// 0x1000 and 0x2000.
            /// </summary>
            VCXOStatusUnlocked = 0x4000,
        }


        // for Genova VCO PLL Set
        const int VCOPLLVALUE1 = 0x1F8013;
        /// <summary>
        /// These constants hide the base-class values. This class writes 0x1F8013 as word 1, where
        /// the base class writes 0x1F8003.
        /// </summary>
        const int VCOPLLVALUE2 = 0x200609;
        const int VCOPLLVALUE3 = 0x000014;

        public GenovaFrequencyReferenceLiteP2()
        {

        }

        public bool TGSwitch
        {
            get
            {
                return m_TGSwitchLatch;
            }

            set
            {
                // The hardware is written on change, or unconditionally while m_sync is set.
                if ((m_TGSwitchLatch != value) || (m_sync))
                {
                    m_TGSwitchLatch = value;
                    if (value)
                    {
                        TGSwitchLatch.Set(1);
                    }
                    else
                    {
                        TGSwitchLatch.Set(0);
                    }
                }
            }
        }

        public bool RFSwitch
        {
            get
            {
                return m_RFSwitchLatch;
            }

            set
            {
                if ((m_RFSwitchLatch != value) || (m_sync))
                {
                    m_RFSwitchLatch = value;
                    if (value)
                    {
                        // CPLD
                        RFSwitchLatch.Set(1);
                    }
                    else
                    {
                        // CPLD
                        RFSwitchLatch.Set(0);
                    }
                }
            }
        }

        /// <summary>
        /// This property controls the path from the rear panel into the reference module  
        /// </summary>
        /// <remarks>When this property is set to true, the amp limiter stage
        /// is disabled and the rear panel input path is disabled.  This should result in the best
        /// close-in phase noise.
        /// 
        /// When this property is set to false, the amp limiter stage is enabled (with default of
        /// boost via this ctrl code) and the rear panel input path is enabled.
        /// </remarks>
        public override bool DisableExternalReferencePath
        {
            set
            {
                if ((m_ExtRefPathDisabled != value) || (m_sync))
                {
                    m_ExtRefPathDisabled = value;
                    // Disabling the path writes only DisableExtRefPath. The amp-limit latch is
                    // left in whatever state it was in.
                    if (m_ExtRefPathDisabled)
                    {
                        // disable the rear panel input path
                        DisableExtRefPath.Set(1);
                    }
                    else
                    {
                        // select External reference to rear panel
                        DisableExtRefPath.Set(0);

                        // FB 10596 enable the amplimit stage 
                        ExtRefAmpLimitLatch.Set(0);
                    }
                }
            }
        }


        /// <summary>
        /// This property controls the path from the rear panel into to the ExtRefDetect board  
        /// </summary>
        public virtual bool EnableExtRefDetectPath
        {
            set
            {
                if ((m_ExtRefDetectPathEnabled != value) || (m_sync))
                {
                    m_ExtRefDetectPathEnabled = value;
                    {
                        // A true value will select external reference from  ExtRefDetectBoard   (HADS)
                        // A False value will select the external reference path directly from the rear panel connection (dflt)
                        if (m_ExtRefDetectPathEnabled)
                        {
                            ExtRefDetectPath.Set(1);
                        }
                        else
                        {
                            ExtRefDetectPath.Set(0);
                        }
                    }
                }
            }
        }

        public override TimebaseSource TimebaseSelection
        {
            get
            {                
                return m_TimebaseSourceLiteP2; 
            }

            set
            {
                if (value == TimebaseSource.AutoSenseExternalReference)
                {
                    // Unlike the base class, selecting auto-sense here does not touch the
                    // rear-panel path. It sets the shared base flag m_AutoDetect, not the base
                    // class's private flag.
                    m_AutoDetect = true;
                }
                else
                {
                    m_AutoDetect = false;
                    SetTimebaseState(value);
                }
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
                // The P2 mask can arm several edge pairs at once. Each set bit arms its own latch
                // pair, and SRQ is enabled if any one of them is set.
                SRQ_EnableLatch.Set(0u);

                m_SRQnMaskLite = (value & ~((uint)StatusSrqBits.Enabled));
                // All three edge pairs are cleared on every mask write, so a previously latched
                // event cannot fire as soon as SRQ is re-enabled.
                InterruptClear = ((uint)StatusBits.ExtRefDetection);
                InterruptClear = ((uint)StatusBits.ExtFreqRefValidStatus);
                InterruptClear = ((uint)StatusBits.LockStatus);

                if (m_SRQnMaskLite != (uint)StatusSrqBits.None)
                {
                    //if SRQ are enabled - if wanted bits are set to wanted polarity enable SRQ Latch

                    if ((m_SRQnMaskLite & (uint)StatusBits.ExtRFRefDetected) != (uint)StatusSrqBits.None)
                    {
                        ExtRefUnDetectedEnableLatch.Set(0u);
                        ExtRefDetectedEnableLatch.Set(1u);

                        SRQ_EnableLatch.Set(1u);
                    }
                    if ((m_SRQnMaskLite & (uint)StatusBits.ExtRFRefNotDetected) != (uint)StatusSrqBits.None)
                    {
                        ExtRefDetectedEnableLatch.Set(0u);
                        ExtRefUnDetectedEnableLatch.Set(1u);

                        SRQ_EnableLatch.Set(1u);
                    }
                    if ((m_SRQnMaskLite & (uint)StatusBits.ExtFreqRefValid) != (uint)StatusSrqBits.None)
                    {
                        ExtRefInValidEnableLatch.Set(0u);
                        ExtRefValidEnableLatch.Set(1u);

                        SRQ_EnableLatch.Set(1u);
                    }
                    if ((m_SRQnMaskLite & (uint)StatusBits.ExtFreqRefNotValid) != (uint)StatusSrqBits.None)
                    {
                        ExtRefValidEnableLatch.Set((m_SRQnMaskLite & (uint)StatusBits.ExtFreqRefValid) != (uint)StatusSrqBits.None ? 1u : 0u);
                        ExtRefInValidEnableLatch.Set(1u);

                        SRQ_EnableLatch.Set(1u);
                    }
                    if ((m_SRQnMaskLite & (uint)StatusBits.VCXOUnlocked) != (uint)StatusSrqBits.None)
                    {
                        PllUnlockEnableLatch.Set(1u);
                        PllLockEnableLatch.Set(0u);
                        SRQ_EnableLatch.Set(1u);
                    }
                    if ((m_SRQnMaskLite & (uint)StatusBits.VCXOLocked) != (uint)StatusSrqBits.None)
                    {
                        PllUnlockEnableLatch.Set(0u);
                        PllLockEnableLatch.Set(1u);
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



        public override void Init()
        {
            base.Init();

            RFSwitch = true;
            TGSwitch = false;
            // The detect path is forced off by writing the latch directly, because the property
            // setter skips writes when the cached value matches and m_sync is already false after
            // base.Init.
            m_ExtRefDetectPathEnabled = false;
            ExtRefDetectPath.Set(0);
            

            // No VCO PLL reprogramming is pending after initialization
            ResetVCOFlag = false;
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            RFSwitchLatch.Bind(hwMgr);
            TGSwitchLatch.Bind(hwMgr);
            DisableExtRefPath.Bind(hwMgr);
            ExtRefDetectedEnableLatch.Bind(hwMgr);
            ExtRefUnDetectedEnableLatch.Bind(hwMgr);
            ExtRefDetectPath.Bind(hwMgr);
            PllUnlockEnableLatch.Bind(hwMgr);
            PllLockEnableLatch.Bind(hwMgr);
	    }

        public override void SetupInterruptRegister()
        {
            uint tempUI = (uint)StatusSrqBits.None;
            uint EnableLatchValue = (uint)StatusSrqBits.None;

            CurrentReference = DetectedReference;

            InterruptClear = ((uint)StatusBits.ExtRefDetection);
            InterruptClear = ((uint)StatusBits.ExtFreqRefValidStatus);
            InterruptClear = ((uint)StatusBits.LockStatus);

            // External-frequency validity is always armed, in addition to the detection edge
            // chosen below.
            EnableLatchValue |= ((uint)StatusBits.ExtFreqRefValid);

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
            InterruptClear = ((uint)StatusBits.ExtFreqRefValidStatus);
            InterruptClear = ((uint)StatusBits.LockStatus);

            tempUI = InterruptRegister;
            // Arms the lock edge opposite to the current lock state. If neither lock bit is
            // latched, no lock interrupt is armed.
            if ((tempUI & (uint)StatusBits.VCXOUnlocked) != (uint)StatusSrqBits.None)
            {
                m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Unlocked);
                EnableLatchValue |= (uint)StatusBits.VCXOLocked;
            }
            else if ((tempUI & (uint)StatusBits.VCXOLocked) != (uint)StatusSrqBits.None)
            {
                m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Locked);
                EnableLatchValue |= (uint)StatusBits.VCXOUnlocked;
            }
            else //This _shouldn't_ ever happen
            {
            }

            InterruptEnableMask = (InterruptEnableMask | EnableLatchValue);
        }


        public override void UpdateExternalReferenceState()
        {
            if (m_AutoDetect)
            {
                // Auto mode switches to external only when the reference is both detected and
                // reported valid. Otherwise it falls back to internal.
                if (CurrentReference == DetectedRefSource.ExternalRF && ExternalFrequencyValid)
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
                    if (CurrentReference == DetectedRefSource.ExternalRF)
                    {
                        // In manual external mode, the VCO PLL is reprogrammed following detection
                        // changes.
                        ResetVCO(DetectedRefSource.ExternalRF);
                    }
                    else if (CurrentReference == DetectedRefSource.None)
                    {
                        ResetVCO(DetectedRefSource.None);
                    }
                }
            }
        }

        // Write control code to TBVregLatch.
        // As this method is virtual it can be overridden by a child class - implementing specific LiteP2 behaviour
        public virtual void SetTBControl(bool arg)
        {
            if (arg)
            {
                TBVregLatch.Set(1);
            }
            else
            {
                TBVregLatch.Set(0);
            }
        }

        // Handle SRQ Status bits
        protected override void HandleSRQ(uint SRQstatus)
        {

            // Unlike the base class, which accepts any non-zero status, only a status carrying the
            // Enabled bit is treated as a real request.
            if ((SRQstatus & (uint)StatusSrqBits.Enabled) != (uint)StatusSrqBits.None) //check for an actual SRQ
            {
                SRQ_EnableLatch.Set(0u);

                SRQstatus &= m_SRQnMaskLite;

                // Pairs are handled in priority order detection, validity, lock. Every pending pair
                // is processed in this request, since each mask write clears all pending edges.
                if ((SRQstatus & (uint)StatusBits.ExtRefDetection) != (uint)StatusSrqBits.None)
                {
                    DetectedRefSource localDetectedReference = DetectedReference;

                    if (localDetectedReference != CurrentReference)
                    {

                        switch (localDetectedReference)
                        {
                            case GenovaFrequencyReference.DetectedRefSource.None:
                                if (((uint)StatusBits.ExtRFRefNotDetected & SRQstatus) != 0)
                                {
                                    InterruptEnableMask &= (uint)DisableInterruptEnums.ClearExtRFDetectedInterrupt;
                                    // The detection edges are cleared again after masking, so the
                                    // edge that just fired cannot retrigger once the opposite edge
                                    // is armed.
                                    InterruptClear = ((uint)StatusBits.ExtRefDetection);
                                    m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.Internal);
                                    InterruptEnableMask |= (uint)StatusBits.ExtRFRefDetected;

                                    ExternalFrequencyValid = false;
                                }
                                break;

                            case GenovaFrequencyReference.DetectedRefSource.ExternalRF:
                                if (((uint)StatusBits.ExtRFRefDetected & SRQstatus) != 0)
                                {
                                    InterruptEnableMask &= (uint)DisableInterruptEnums.ClearExtRFDetectedInterrupt;
                                    InterruptClear = ((uint)StatusBits.ExtRefDetection);
                                    m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.External);
                                    InterruptEnableMask |= (uint)StatusBits.ExtRFRefNotDetected;
                                    // Both validity edges are armed when a reference appears, so
                                    // whichever validity state comes first is reported.
                                    InterruptEnableMask |= ((uint)StatusBits.ExtFreqRefValidStatus);
                                    m_StatusReporter.SetExtFreqRefValid(true);
                                }
                                break;
                            default:
                                // Assigning the mask to itself runs the setter again. That clears
                                // pending edges and re-enables SRQ for the bits that are still
                                // armed.
                                InterruptEnableMask = InterruptEnableMask;
                                break;
                        }
                        CurrentReference = localDetectedReference;
                    }
                    else
                    {
                        InterruptEnableMask = InterruptEnableMask;  //do nothing
                    }
                }
                if ((SRQstatus & (uint)StatusBits.ExtFreqRefValidStatus) != (uint)StatusSrqBits.None)
                {

                    if ((SRQstatus & (uint)StatusBits.ExtFreqRefValid) != (uint)StatusSrqBits.None)
                    {
                        ExternalFrequencyValid = true;
                        //adding FB to support use in instruments without a HADS board
                        //disable interrupts in Ref Freq validity 
                        InterruptEnableMask &= (uint)DisableInterruptEnums.ClearExtFreqRefValidStatus;
                        InterruptClear = ((uint)StatusBits.ExtFreqRefValidStatus);

                        InterruptEnableMask |= (uint)StatusBits.ExtFreqRefNotValid;

                        m_StatusReporter.SetExtFreqRefValid(true);
                    }
                    else if ((SRQstatus & (uint)StatusBits.ExtFreqRefNotValid) != (uint)StatusSrqBits.None)
                    {
                        ExternalFrequencyValid = false;
                        //disable interrupts in Ref Freq validity
                        InterruptEnableMask &= (uint)DisableInterruptEnums.ClearExtFreqRefValidStatus;
                        InterruptClear = ((uint)StatusBits.ExtFreqRefValidStatus);

                        InterruptEnableMask |= (uint)StatusBits.ExtFreqRefValid;
                        m_StatusReporter.SetExtFreqRefValid(false);

                    }
                    else
                    {
                        InterruptEnableMask = InterruptEnableMask;  //do nothing
                    }

                }
                if ((SRQstatus & (uint)StatusBits.LockStatus) != (uint)StatusSrqBits.None)
                {
                    if ((SRQstatus & (uint)StatusBits.VCXOLocked) != (uint)StatusSrqBits.None)
                    {
                        // Both lock edges are handled the same way: the real-time status is
                        // re-read rather than trusting which edge fired.
                        UpdateVCXOLockStatus();
                    }
                    else if ((SRQstatus & (uint)StatusBits.VCXOUnlocked) != (uint)StatusSrqBits.None)
                    {
                        UpdateVCXOLockStatus();
                    }
                    else
                    {
                        InterruptEnableMask = InterruptEnableMask;  //do nothing
                    }
                }
                else
                {
                    InterruptEnableMask = InterruptEnableMask;  //do nothing
                }
            }
        }
        protected void UpdateVCXOLockStatus()
        {
            uint statusReadBack = 0;

            // The lock edges are cleared before reading status, so a transition after the read
            // latches again and is not lost.
            InterruptClear = ((uint)StatusBits.LockStatus);

            StatusLatch.Get(ref statusReadBack);

            InterruptEnableMask &= (uint)DisableInterruptEnums.ClearVCXOInterrupt;
            // The real-time 0x4000 bit decides the new state; the opposite edge is then armed.
            // Unlocked arms the locked edge, and locked arms the unlocked edge.
            if ((statusReadBack & (uint)RealTimeStatus.VCXOStatusUnlocked) != 0)
            {
                InterruptEnableMask |= ((uint)StatusBits.VCXOLocked);
                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);

            }
            else
            {
                InterruptEnableMask |= ((uint)StatusBits.VCXOUnlocked);
                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Locked);
            }

        }

        // method for change the state of Timebase
        protected override void SetTimebaseState(TimebaseSource arg)
        {

            if ((m_TimebaseSourceLiteP2 != arg) || (m_sync))
            {
                m_TimebaseSourceLiteP2 = arg;
                switch (m_TimebaseSourceLiteP2)
                {
                    case TimebaseSource.InternalReference:
                        // mask VCXO lock signals as they will be invalid while changing the reference
                        MaskOscillatorUnlocks = true;
                        //FB 10596 disable the amplimit stage
                        ExtRefAmpLimitLatch.Set(0);
                        TBIntReferenceLatch.Set(1);
                        // The TB regulator is set through a virtual method, so a subclass can
                        // invert its polarity.
                        SetTBControl(true);
                        TBExtReferenceLatch.Set(0);
                       
                        RefVcoPllLatch.Set(VCOPLLVALUE1); //register 1
                        RefVcoPllLatch.Set(VCOPLLVALUE2); //register 2
                        RefVcoPllLatch.Set(VCOPLLVALUE3); //register 3

                        m_StatusReporter.SetTimebaseState(PelraRel.Physics.FrequencyReferenceType.Internal);
                        // remove mask VCXO lock signals as settled now
                        MaskOscillatorUnlocks = false;
                        // pause for external ref to settle
                        SystemTimer.Tarry(ExternalReferenceSwitchingSettlingTime);
                        break;

                    case TimebaseSource.ExternalReference:
                        // mask VCXO lock signals as they will be invalid while changing the reference
                        MaskOscillatorUnlocks = true;
                        ExtRefAmpLimitLatch.Set(0);
                        TBExtReferenceLatch.Set(1);
                        SetTBControl(true);
                        TBIntReferenceLatch.Set(0);

                        // Program the VCO PLL register according to the state we are moving to
                        RefVcoPllLatch.Set(VCOPLLVALUE1); //register 1
                        RefVcoPllLatch.Set(VCOPLLVALUE2); //register 2
                        RefVcoPllLatch.Set(VCOPLLVALUE3); //register 3

                        // Set reference detected state so that VCO doesn't get reset the first time (since we just programmed it to external ref mode)
                        m_ExtReference = DetectedRefSource.None;

                        m_StatusReporter.SetTimebaseState(PelraRel.Physics.FrequencyReferenceType.External);

                        // remove mask VCXO lock signals as settled now
                        MaskOscillatorUnlocks = false;
                        // pause for external ref to settle
                        SystemTimer.Tarry(ExternalReferenceSwitchingSettlingTime);
                        break;
                }
            }
        }

        // method for change the state of external reference detect (reset of VCO)
        // for LiteP2 N5740 hardware. (derived classes may not reset VCO so these methods are written to allow
        // derived classes to take an appropriate action).
        protected virtual void ResetVCO(DetectedRefSource arg)
        {
            // Acts only when the detected source changes, or while m_sync is set, so repeated
            // updates with the same state leave the PLL alone.
            if ((m_ExtReference != arg) || (m_sync))
            {
                m_ExtReference = arg;
                switch (m_ExtReference)
                {
                    // if external reference was detected, program the VCO PLL register
                    case GenovaFrequencyReference.DetectedRefSource.ExternalRF:
                        if (ResetVCOFlag)
                        {
                            RefVcoPllLatch.Set(VCOPLLVALUE1); //register 1
                            RefVcoPllLatch.Set(VCOPLLVALUE2); //regiseter 2
                            RefVcoPllLatch.Set(VCOPLLVALUE3); //register 3
                            // Clear flag indicating the PLL still needs to be reprogrammed as it was reprogrammed just now
                            ResetVCOFlag = false;

                            // pause for external ref to settle
                            SystemTimer.Tarry(ExternalReferenceSwitchingSettlingTime);
                        }

                        break;

                    // if external reference was NOT detected, program the VCO PLL register to internal mode
                    case GenovaFrequencyReference.DetectedRefSource.None:

                        // Only word 1 is rewritten when the reference is lost. The flag then
                        // forces a full three-word rewrite on the next detection.
                        RefVcoPllLatch.Set(VCOPLLVALUE1); //register 1

                        // Set flag indicating the PLL still needs to be reprogrammed when ext. ref. is detected later (since it uses the same register we are overwriting here)
                        ResetVCOFlag = true;

                        // pause for reference to settle
                        SystemTimer.Tarry(ExternalReferenceSwitchingSettlingTime);
                        break;
                }
            }
        }
    }
}
