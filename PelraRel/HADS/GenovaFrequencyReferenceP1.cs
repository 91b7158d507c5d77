/*
 * Reads the Phase3 frequency reference card's detector voltages, translates the generic counter
 * clock and gate source settings to and from the card's register codes, and tracks which reference
 * is present and whether the VCXO and second LO are locked. Init calls SetupInterruptRegister,
 * which samples the current reference and lock state, reports it through m_StatusReporter and
 * enables the interrupt for the opposite transition of each signal. HandleSRQ then services each
 * request: it reports the new state, clears that signal's pair of enable bits and arms the
 * opposite one, so each change raises one interrupt. CurrentReference and InterruptEnableMask
 * carry this state between the two methods.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// This is the wrapper class for handling the Phase3 Gen1/2 Frequency Reference card
    /// </summary>
    public class GenovaFrequencyReferenceP1 : GenovaFrequencyReference
    {
        #region #Private ENUMS#

        /// <summary>
        /// Register codes for the general counter's clock source. The getter below maps a latch
        /// value back through these codes, so a latch value other than these five reads back as
        /// CounterClockSource.Default.
        /// </summary>
        private enum CounterClockSourceControl
        {
            Default = 0,
            System100MHzReferenceClock = 1, /// Bit 0 
            Internal10MHzTimebase = 16, /// Bit 4 
            ExternalReference =  17, /// Bit 4 + Bit 0
            PhaseDet4800MHzOutput = 256, ///Bit 8 
        }

        /// <summary>
        /// Gate clock codes are whole values, not independent flags: ExternalPPSReference 257 = 256
        /// + 1 reuses bit 0 in the same way ExternalRFReference 17 = 16 + 1 does.
        /// </summary>
        private enum GateClockSourceControl
        {
            Default = 0,
            System100MHzRefClock = 1, /// Bit 0 
            Internal10MHzTimebase = 16, /// Bit 4 
            ExternalRFReference = 17, /// Bit 4 + Bit 0
            PhaseDet4800MHzOutput = 256, ///Bit 8 
            ExternalPPSReference = 257, /// Bit 8 + Bit 0
        }

        /// <summary>
        /// Masks tested against the interrupt register, the SRQ status and the real-time status
        /// latch. Each signal has separate bits for each direction, so one direction can be enabled
        /// without the other.
        /// </summary>
        private enum StatusBits
        {
            ExtRFRefDetected = 0x00000002,
            ExtRFRefNotDetected = 0x00000004,
            ExtPPSRefDetected = 0x00000008,
            ExtPPSRefNotDetected = 0x00000010,
            /// <summary>
            /// ExtRefNotDetected 0x14 = ExtRFRefNotDetected 0x4 | ExtPPSRefNotDetected 0x10, and
            /// ExtRefDetection 0x1E = 0x2 | 0x4 | 0x8 | 0x10, covering all four detection bits.
            /// </summary>
            ExtRefNotDetected = 0x00000014,
            ExtRefDetection = 0x0000001E,


            DROFrequencyHigh = 0x00004000, /// 100MHz divider of 13.33MHz DRO is out of range high.
            DROFrequencyLow = 0x00002000, /// 100MHz divider of 13.33MHz DRO is out of range low.

            InternalTimebaseUnlocked = 0x00000100, /// 10MHz internal timebase unlocked.
            InternalTimebaseLocked = 0x00000080, /// 10MHz internal timebase locked.

            VCXOUnlocked =  0x00001000, /// VCXO is unlocked to the refernce
            VCXOLocked = 0x00000800, ///VCOX is locked to the refernce


            SecondLOUnlocked = 0x00040000, /// 4000MHz Second LO is unlocked to the refernce
            SecondLOLocked = 0x00020000, /// 4000MHz Second LO is locked to the refernce


            /// <summary>
            /// 0x41000 is VCXOUnlocked | SecondLOUnlocked, and 0x61800 adds SecondLOLocked and VCXOLocked.
            /// VCXOLocked (0x800) is not included in RefUnlockedStatus.
            /// </summary>
            RefUnlockedStatus = 0x00041000,
            RefLockedStatus = 0x00020800, ///VCXO is locked and second LO is locked to the refernce 
            LockStatus = 0x00061800, ///Any VCXO or second LO lock change

        }

        /// <summary>
        /// AND masks that clear a pair of enable bits: 0x00FFE7FF clears 0x1000 and 0x800 (VCXO),
        /// 0x00F9FFFF clears 0x40000 and 0x20000 (second LO), and 0x00FFFFF9 clears 0x4 and 0x2 (RF
        /// detection). Each also clears every bit above bit 23.
        /// </summary>
        private enum DisableInterruptEnums
        {
            ClearVCXOInterrupt = 0x00FFE7FF, ///VCXO is unlocked or VCXO is locked to the refernce
            ClearSecondLOInterrupt = 0x00F9FFFF, ///Second LO is unlocked or locked to the refernce
            ClearExtRFDetectedInterrupt = 0x00FFFFF9, ///External Reference detection is not detected or detected 

        }
        #endregion

        #region #Constants#
        /// <summary>
        /// Scaling passed to ReadDiagADC by all three detector voltage properties below.
        /// </summary>
        public const double TimebaseDetectorVoltageScaling = 0.3175;
        public const int DiagMux100MHZVoltageLatchValue = 4;
        /// <summary>
        /// The internal and external timebase properties pass the literals 1 and 0, which equal
        /// these two constants; only the 100 MHz property uses its constant by name.
        /// </summary>
        public const int DiagMuxInternalTimebaseVoltageLatchValue = 1;
        public const int DiagMuxExternalTimebaseVoltageLatchValue = 0;
        #endregion

       #region Construction & Destruction
        public GenovaFrequencyReferenceP1()
        {
            // Allocates room for eight tuning curve coefficients on this card.
            m_TuningCurveCoefficients = new double[8];
        }
        #endregion

        #region #public property#
        [AnalogDebugTestpoint("RefInternalTimebaseDetVolts")]
        public virtual double InternalTimebaseDetVoltage
        {
            get
            {
                // Mux selection 1 has the same value as DiagMuxInternalTimebaseVoltageLatchValue,
                // and the reading is scaled by 0.3175.
                return ReadDiagADC(1, TimebaseDetectorVoltageScaling);
            }
        }

        [AnalogDebugTestpoint("RefExternalTimebaseDetVolts")]
        public virtual double ExternalTimebaseDetVoltage
        {
            get
            {
                // Mux selection 0 has the same value as DiagMuxExternalTimebaseVoltageLatchValue.
                return ReadDiagADC(0, TimebaseDetectorVoltageScaling);
            }
        }

        [AnalogDebugTestpoint("Ref100MHZDetVolts")]
        public virtual double Ref100MHZDetVoltage
        {
            get
            {
                return ReadDiagADC(DiagMux100MHZVoltageLatchValue, TimebaseDetectorVoltageScaling);
            }
        }

        public override CounterGateLength RefGeneralPurposeCounterGateLength
        {
            get
            {
                // The latch value is cast straight to CounterGateLength, so the enum values must
                // match the latch encoding. The setter narrows the value to a byte.
                return (CounterGateLength)RefGeneralCounterGateLength.Value;
            }
            set
            {
                RefGeneralCounterGateLength.Set((byte)value, false);
            }
        }

        public override CounterClockSource RefGeneralPurposeCounterClockSource
        {
            get
            {
                CounterClockSource refOut = CounterClockSource.Default;
                // A latch value that matches no case leaves refOut at Default. For example, 257 is
                // a gate code and has no counter clock code, so it reads back as Default.
                CounterClockSourceControl temp = (CounterClockSourceControl)RefGeneralCounterClockSource.Value;

                switch (temp)
                {
                    case CounterClockSourceControl.Default:
                        refOut = CounterClockSource.Default;
                        break;
                    case CounterClockSourceControl.ExternalReference:
                        refOut = CounterClockSource.ExternalReference;
                        break;
                    case CounterClockSourceControl.Internal10MHzTimebase:
                        refOut = CounterClockSource.Internal10MHzTimebase;
                        break;
                    case CounterClockSourceControl.PhaseDet4800MHzOutput:
                        refOut = CounterClockSource.PhaseDet4800MHzOutput;
                        break;
                    case CounterClockSourceControl.System100MHzReferenceClock:
                        refOut = CounterClockSource.System100MHzRefClock;
                        break;
                }
                return refOut;
            }
            set
            {
                // A value not listed in this switch writes nothing and leaves the latch unchanged.
                switch (value)
                {
                    case CounterClockSource.Default:
                        RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.Default, false);
                        break;
                    case CounterClockSource.ExternalReference:
                        RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.ExternalReference, false);
                        break;
                    case CounterClockSource.Internal10MHzTimebase:
                        RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.Internal10MHzTimebase, false);
                        break;
                    case CounterClockSource.PhaseDet4800MHzOutput:
                        RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.PhaseDet4800MHzOutput, false);
                        break;
                    case CounterClockSource.System100MHzRefClock:
                        RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.System100MHzReferenceClock, false);
                        break;
                }
            }
        }

        public override CounterGateClockSource RefGeneralPurposeCounterGateClockSource
        {
            get
            {
                CounterGateClockSource refOut = CounterGateClockSource.Default;
                // Same reverse mapping as the counter clock getter. Any code outside these six
                // reads back as Default.
                GateClockSourceControl temp = (GateClockSourceControl)RefGeneralCounterGateClockSource.Value;

                switch (temp)
                {
                    case GateClockSourceControl.Default:
                        refOut = CounterGateClockSource.Default;
                        break;
                    case GateClockSourceControl.ExternalPPSReference:
                        refOut = CounterGateClockSource.ExternalPPSReference;
                        break;
                    case GateClockSourceControl.ExternalRFReference:
                        refOut = CounterGateClockSource.ExternalRFReference;
                        break;
                    case GateClockSourceControl.Internal10MHzTimebase:
                        refOut = CounterGateClockSource.Internal10MHzTimebase;
                        break;
                    case GateClockSourceControl.PhaseDet4800MHzOutput:
                        refOut = CounterGateClockSource.PhaseDet4800MHzOutput;
                        break;
                    case GateClockSourceControl.System100MHzRefClock:
                        refOut = CounterGateClockSource.System100MHzRefClock;
                        break;
                }
                return refOut;
            }
            set
            {
                // Unlisted values write nothing to the gate source latch.
                switch (value)
                {
                    case CounterGateClockSource.Default:
                        RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.Default, false);
                        break;
                    case CounterGateClockSource.ExternalPPSReference:
                        RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.ExternalPPSReference, false);
                        break;
                    case CounterGateClockSource.ExternalRFReference:
                        RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.ExternalRFReference, false);
                        break;
                    case CounterGateClockSource.Internal10MHzTimebase:
                        RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.Internal10MHzTimebase, false);
                        break;
                    case CounterGateClockSource.PhaseDet4800MHzOutput:
                        RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.PhaseDet4800MHzOutput, false);
                        break;
                    case CounterGateClockSource.System100MHzRefClock:
                        RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.System100MHzRefClock, false);
                        break;
                }
            }
        }

        public override int RefTimebaseDACBitness
        {
            get
            {
                // The DAC is fixed at 14 bits. The getter also stores 14 in the backing field, so
                // the field holds 14 only once this property has been read.
                m_RefTimebaseDACBitness = 14;
                return m_RefTimebaseDACBitness;
            }
        }

        /// <summary>
        /// Bandwidth for wide path is not available. This method is here but more or less can be deprecated.
        /// </summary>
        public override bool IsExtRefLockBWPathWideAvailable
        {
            get
            {
                // The wide external-reference lock path is reported as absent. As with the DAC
                // bitness, the backing field is set only when the property is read.
                m_IsExtRefLockBWPathWideAvailable = false;
                return m_IsExtRefLockBWPathWideAvailable;
            }
        }

        public override Vcxo100MHzPLLMode Ref100MHZPLLAmpMode
        {
            get
            {
                // The PLL amplifier mode is only kept in the field; no latch is read or written
                // here.
                return m_Ref100MHZPLLAmpMode;
            }
            set
            {
                m_Ref100MHZPLLAmpMode = value;
            }
        }
        #endregion

        #region #Public Methods#
        override public void Init()
        {
            // base.Init runs first, and the interrupt setup runs after the count limits are
            // zeroed, so interrupts are armed from the state the card has after initialisation.
            base.Init();
            ExtCountLowLimit = 0;
            ExtCountHighLimit = 0;
            SetupInterruptRegister();
            m_sync = false;
        }

        override public void SetupInterruptRegister()
        {
            uint status = 0;
            uint newEnable = 0;
            // Samples the real-time status once. The source reported here, and the detection
            // interrupt armed here, follow from that single sample.
            CurrentReference = DetectedReference;

            InterruptClear = 0;
            // An ExternalPPS result matches neither branch, so no source is reported and no
            // detection interrupt is enabled.
            if (CurrentReference == DetectedRefSource.None)
            {
                m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.NoFrequencyReference);
                newEnable |= (uint)StatusBits.ExtRFRefDetected;
            }
            else if(CurrentReference == DetectedRefSource.ExternalRF)
            {
                m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.ExternalReference);
                newEnable |= (uint)StatusBits.ExtRFRefNotDetected; 
            }
            // Clears pending interrupts before the status is read, so the decisions below come
            // from a fresh read of InterruptRegister.
            InterruptClear = 0;
            status = InterruptRegister;
            // RefUnlockedStatus is 0x41000. Status 0x20800 (VCXO and second LO both locked) ANDs
            // to 0 and reports Locked. Status 0x1000 (VCXO unlocked) reports Unlocked.
            if ((status & (uint)StatusBits.RefUnlockedStatus) != 0)
            {
                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);
            }
            else
            {
                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Locked);
            }

            // The unlocked bit takes precedence if both bits are set. If neither bit is set,
            // nothing is reported for the VCXO and no VCXO interrupt is enabled. The second LO
            // block below follows the same pattern.
            if ((status & (uint)StatusBits.VCXOUnlocked) != 0)
            {
                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzUnlocked);
                newEnable |= (uint)StatusBits.VCXOLocked;
            }
            else if ((status & (uint)StatusBits.VCXOLocked) != 0)
            {
                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzLocked);
                newEnable |= (uint)StatusBits.VCXOUnlocked;
            }
            if ((status & (uint)StatusBits.SecondLOUnlocked) != 0)
            {
                m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOUnlocked);
                newEnable |= (uint)StatusBits.SecondLOLocked;
            }
            else if ((status & (uint)StatusBits.SecondLOLocked) != 0)
            {
                m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOLocked);
                newEnable |= (uint)StatusBits.SecondLOUnlocked;
            }
            // New bits are ORed in, so enables already set stay set; this method never clears an
            // enable bit.
            InterruptEnableMask = InterruptEnableMask | newEnable;
        }

        /// <summary>
        /// Handles the service request of the reference card.
        /// </summary>
        /// <param name="SRQstatus"></param>
        override protected void HandleSRQ(uint SRQstatus)
        {
            // Only bit 0 of the request starts handling. The SRQ enable latch is set to 0 before
            // the status is masked with m_SRQnMask, and this method does not set it to any other
            // value.
            if ((SRQstatus & 1) != 0)
            {
                SRQ_EnableLatch.Set(0);
                SRQstatus = SRQstatus & m_SRQnMask;
                if (SRQstatus != 0)
                {
                    // Acts only when a fresh status read differs from CurrentReference.
                    // CurrentReference is then updated even if the inner bit test fails. An
                    // ExternalPPS result has no case here, so it is stored but not reported.
                    if ((SRQstatus & (uint)StatusBits.ExtRefDetection) != 0)
                    {
                        DetectedRefSource currentRef = DetectedReference;
                        if (currentRef != CurrentReference)
                        {
                            switch (currentRef)
                            {

                                case DetectedRefSource.None:
                                    if ((SRQstatus & (uint)StatusBits.ExtRefNotDetected) != 0)
                                    {
                                        // Clears both RF detection enables (0x2 and 0x4), then
                                        // arms ExtRFRefDetected, so the next interrupt fires when
                                        // a reference appears again.
                                        InterruptEnableMask = InterruptEnableMask & (uint)DisableInterruptEnums.ClearExtRFDetectedInterrupt;
                                        m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.NoFrequencyReference);
                                        InterruptEnableMask = InterruptEnableMask | (uint)StatusBits.ExtRFRefDetected; //refreshes the next mask
                                    }

                                    break;
                                case DetectedRefSource.ExternalRF:
                                    if ((SRQstatus & (uint)StatusBits.ExtRFRefDetected) != 0)
                                    {
                                        // The mirror of the case above: after a reference is
                                        // found, only the not-detected interrupt is armed.
                                        InterruptEnableMask = InterruptEnableMask & (uint)DisableInterruptEnums.ClearExtRFDetectedInterrupt;
                                        m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.ExternalReference);
                                        InterruptEnableMask = InterruptEnableMask | (uint)StatusBits.ExtRFRefNotDetected; //refreshes the next mask
                                    }
                                    break;
                            }
                            CurrentReference = currentRef;

                        }
                    }
                    // LockStatus 0x61800 matches any of the four VCXO and second LO lock bits.
                    if ((SRQstatus & (uint)StatusBits.LockStatus) != 0)
                    {
                        // If any unlocked bit is present, this branch handles the request and the
                        // overall status is Unlocked. Locked bits in the same request are not
                        // acted on in that case.
                        if ((SRQstatus & (uint)StatusBits.RefUnlockedStatus) != 0)
                        {
                            if ((SRQstatus & (uint)StatusBits.VCXOUnlocked) != 0)
                            {
                                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzUnlocked);
                                // Clears both VCXO enables, then arms VCXOLocked, so the next VCXO
                                // interrupt comes when it relocks.
                                InterruptEnableMask = InterruptEnableMask & (uint)DisableInterruptEnums.ClearVCXOInterrupt;
                                InterruptEnableMask = InterruptEnableMask | (uint)StatusBits.VCXOLocked; //Refresh status for next interrupt
                            }
                            if ((SRQstatus & (uint)StatusBits.SecondLOUnlocked) != 0)
                            {
                                m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOUnlocked);
                                InterruptEnableMask = InterruptEnableMask & (uint)DisableInterruptEnums.ClearSecondLOInterrupt;
                                InterruptEnableMask = InterruptEnableMask | (uint)StatusBits.SecondLOLocked; //Refresh status for next interrupt
                            }
                            m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);
                        }
                        else
                        {
                            // Each locked signal re-arms its unlocked interrupt, mirroring the
                            // unlocked branch.
                            if ((SRQstatus & (uint)StatusBits.VCXOLocked) != 0)
                            {
                                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzLocked);
                                InterruptEnableMask = InterruptEnableMask & (uint)DisableInterruptEnums.ClearVCXOInterrupt;
                                InterruptEnableMask = InterruptEnableMask | (uint)StatusBits.VCXOUnlocked; //Refresh status for next interrupt
                            }


                            if ((SRQstatus & (uint)StatusBits.SecondLOLocked) != 0)
                            {
                                m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOLocked);
                                InterruptEnableMask = InterruptEnableMask & (uint)DisableInterruptEnums.ClearSecondLOInterrupt;
                                InterruptEnableMask = InterruptEnableMask | (uint)StatusBits.SecondLOUnlocked; //Refresh status for next interrupt
                            }

                            // The overall status is Locked only when the freshly read register has
                            // both SecondLOLocked 0x20000 and VCXOLocked 0x800 set. For example,
                            // 0x20800 gives Locked, while 0x20000 alone gives Unlocked.
                            // InterruptRegister is read twice in this test.
                            InterruptClear = 0; //clear the second LO lock interrupts
                            if ((InterruptRegister & (uint)StatusBits.SecondLOLocked) != 0 && (InterruptRegister & (uint)StatusBits.VCXOLocked) != 0)
                            {
                                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Locked);//full frequency lock
                            }
                            else
                            {
                                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);
                            }

                        }
                    }
                }
            }
        }

        #endregion

        #region #Protected Properties#

        /// <summary>
        /// Reads the real-time status latch. The RF bit is checked before the PPS bit, so if both
        /// are set the result is ExternalRF.
        /// </summary>
        private DetectedRefSource DetectedReference
        {
            get
            {
                DetectedRefSource source;
                uint status = 0;
                RealTimeStatusLatch.Get(ref status);
                if ((status & (uint)StatusBits.ExtRFRefDetected) != 0)
                {
                    source = DetectedRefSource.ExternalRF;
                }
                else if ((status & (uint)StatusBits.ExtPPSRefDetected) != 0)
                {
                    source = DetectedRefSource.ExternalPPS;
                }
                else
                {
                    source = DetectedRefSource.None;
                }
                return source;
            }
        }

        #endregion

    }
}
