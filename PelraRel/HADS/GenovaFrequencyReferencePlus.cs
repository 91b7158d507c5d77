using System;
using System.Linq;
using System.Threading;

using PelraRel.Physics;
using PelraRel.SA;

namespace HADS
{
    /// <summary>
    /// Reference board driver that selects internal or external timebase, programs the reference
    /// divider, PLL divide mode and loop gain, and tracks SRQ interrupts for external-reference
    /// detect, VCXO lock and external-reference validity.
    /// </summary>
    public class GenovaFrequencyReferencePlus : GenovaFrequencyReferencePerfP3
    {
        #region Static Defintions

        private const double TimebaseDetectorVoltageScaling = 0.1637; // 2490.5 / 5 / 3037

        /// <summary>
        /// PLL divider settings for phase det programmed by RefPllDiv2ModeLatch and RefPllDiv6ModeLatch
        /// Default means no divide, Div2 divides the Decade osc by 2, Div6 divide the Decade osc by 6.
        /// </summary>
        protected enum PllDivMode
        {
            Default = 0,
            Div2,
            Div6
        };

        private const int IntRefPowerOnValue = 0;
        private const int SelectInternalReferenceValue = 2;
        private const int SelectExternalReferenceValue = 1;
        private const int RefPathDisableValue = 2;
        private const int RefPathEnableValue = 1;
        private const int TbMultEnableValue = 2;
        private const int TbMultDisableValue = 1;

        private const int PllGainPoleNarrowValue = 0;
        private const int PllGainPoleMedValue = 2;
        private const int PllGainPoleWideValue = 3;

        private static class DisableInterruptEnums
        {
            /// <summary>
            /// Each Clear mask is ANDed into InterruptEnableMask to drop one detected/not-detected
            /// pair before the opposite bit is enabled; every other bit is kept.
            /// </summary>
            public const UInt32 ClearVCXOInterrupt = 0xFFFFE7FF; // Clear the VCXO lock bits.
            public const UInt32 ClearSecondLOInterrupt = 0xFFF9FFFF; // Clear the SecondLO lock bits.
            public const UInt32 ClearExtRFDetectedInterrupt = 0xFFFFFFF9; // Clear the RF Ext Ref detect bits.
            public const UInt32 ClearExtPPSDetectedInterrupt = 0xFFFFFFE7; // Clear the PPS Ref detect bits.
            public const UInt32 ClearExtFreqRefValidStatus = 0xE7FFFFFF; // Clear the Ext. Reference Valid Status bits
            public const UInt32 Clear10MHzInternalTimebase = 0xFFFFFF9F; // Clear the internal 10MHz bits
            public const UInt32 Clear2400MHzVCOUsable = 0xFCFFFFFF; // Clear the 2.4GigHz VCXO status bits.

        };


        // Breakout Status bits definition.
        private static class StatusBits
        {
            // per SRQ Status Bit Assignments in [HADS SysEng 000071] rev D
            public const UInt32 SRQEnable = 1 << 0; //0x00000001 This tells the processor that it should pay attention to this interrupt
            public const UInt32 ExtRFRefDetected = 1 << 1; //0x00000002 
            public const UInt32 ExtRFRefNotDetected = 1 << 2; //0x00000004 
            /// <summary>
            /// Covers bits 1 to 4, so any external-detect SRQ is routed to the detect branch even
            /// when only bit 3 or 4 is set.
            /// </summary>
            public const UInt32 ExtRefDetection = ExtRFRefDetected + ExtRFRefNotDetected + (1 << 3) + (1 << 4); //0x0000001E 
            public const UInt32 Internal10MHzTimebaseAlive = 1 << 5; //0x00000020 
            public const UInt32 Internal10MHzTimebaseDead = 1 << 6; //0x00000040 
            public const UInt32 InternalTimebaseUnlocked = 1 << 8; //0x00000100 Internal timebase unlocked
            public const UInt32 InternalTimebaseLocked = 1 << 7; //0x00000080 Internal timebase locked
            public const UInt32 VCXOUnlocked = 1 << 12; //0x00001000 VCXO170 100MHz PLL Unlocked 
            public const UInt32 VCXOLocked = 1 << 11; //0x00000800 VCXO170 100MHz PLL Locked 
            public const UInt32 VCXO100MHzSignal = 1 << 9; //0x00000200 VCXO170 100MHz reference signal present
            public const UInt32 VCXO100MHzNoSignal = 1 << 10; //0x00000400 VCXO170 100MHz reference no signal
            public const UInt32 REF300MHzUnleveled = 1 << 13; //0x00002000 300MHz Reference Unleveled
            public const UInt32 REF300MHzLeveled = 1 << 14; //0x00004000 300MHz Reference Leveled
            public const UInt32 REF50MHzCalLeveled = 1 << 19; //0x00080000 50MHz Cal Leveled
            public const UInt32 REF50MHzCalUnLeveled = 1 << 20; //0x00100000 50MHz Cal Unleveled
            public const UInt32 REF4800MHzCalLeveled = 1 << 21; //0x00200000 4800MHz Cal Leveled
            public const UInt32 REF4800MHzCalUnLeveled = 1 << 22; //0x00400000 4800MHz cal Unleveled
            public const UInt32 ExtFreqRefValid = 1 << 27;
            public const UInt32 ExtFreqRefNotValid = 1 << 28;
            public const UInt32 ExtFreqRefValidStatus = ExtFreqRefValid + ExtFreqRefNotValid;
            public const UInt32 RefUnlockedStatus = (1 << 12);
            public const UInt32 RefLockedStatus = (1 << 11);
            /// <summary>
            /// Includes bits 17 and 18 besides the VCXO pair, so those SRQs enter the lock branch;
            /// only bits 11 and 12 are then acted on.
            /// </summary>
            public const UInt32 LockStatus = VCXOUnlocked + VCXOLocked + (1 << 17) + (1 << 18);

        }

        // This bit pattern is read from the RealTimeStatusLatch, part of a decision tree
        private static class RealTimeStatus
        {
            public const UInt32 RealTimeExtRFRefDetectedStatus = (1 << 1); // 0x00000002 Ext RF reference detected
            public const UInt32 RealTimeInternal10MHzNoSignalStatus = (1 << 3); // 0x00000008 Internal 10MHz no signal
            public const UInt32 RealTimeVCXOUnlockStatus = (1 << 6); // 0x00000040 VCXO is unlocked
            public const UInt32 RealTimeExtRefFreqValidStatus = (1 << 20); // 0x00100000 Ext reference frequency valid
        }

        #endregion

        /// <summary>
        /// Detect ONLY 10 MHz
        /// </summary>
        public Latch RefIntOutputEnableLatch;

        /// <summary>
        /// Turns on the path from Ext input to the Internal ref board (Range is ~7-30V (15 MHz), ~12-30 V(10 MHz))
        /// </summary>
        public Latch RefIntPathEnableLatch;

        public Latch TimebaseMultEnableLatch;
        public Latch TimebaseMultGainLatch;

        public Latch RefDividerPathEnableLatch;
        public Latch RefPpsSourceSelectLatch;

        /// <summary>
        /// PLL Gain pole latches
        /// </summary>
        public Latch RefPllGainZeroLatch; // holds the actual anlog information to the PLL

        public Latch RefPllDiv6ModeLatch;
        public Latch RefPllDiv2ModeLatch;

        /// <summary>
        /// Our connection to the SecondLO which needs knowledge from the reference under lock conditions
        /// </summary>
        protected SecondLOPlus m_SecondLO;



        #region Constructors

        public GenovaFrequencyReferencePlus()
        {
            // Stays false until an external change shows pulse-reference behavior.
            m_ExtRefPulseCapable = false; // We don't know yet, need to check if any external changed induces new behavior.
        }

        #endregion

        #region HardwareModule methods

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            RefIntOutputEnableLatch.Bind(hwMgr);
            RefIntPathEnableLatch.Bind(hwMgr);
            TimebaseMultEnableLatch.Bind(hwMgr);
            TimebaseMultGainLatch.Bind(hwMgr);

            RefDividerPathEnableLatch.Bind(hwMgr);
            RefPpsSourceSelectLatch.Bind(hwMgr);

            RefPllGainZeroLatch.Bind(hwMgr);
            RefPllDiv6ModeLatch.Bind(hwMgr);
            RefPllDiv2ModeLatch.Bind(hwMgr);

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile;
            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("ReferencePlusMainTimebase10MHz") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                // Later changes to this cal file go to RefPlusTimebase10MHzRowChanged; if the file
                // is absent no handler is attached.
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RefPlusTimebase10MHzRowChanged);
            }
            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RefForceSensitiveLockMode") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RefForceSensitiveLockModeChanged);
            }

            // Null when no SecondLO is registered or it is not a SecondLOPlus; SetTimebaseState
            // dereferences it without a check.
            m_SecondLO = hwMgr.GetHardware("SecondLO") as SecondLOPlus;
        }

        public override void Init()
        {
            // Increasing the range increases the noise so we wont do it.
            // Range is from ~7-30 Volts
            m_sync = true;
            ReferenceLOBiasPwrLatch.Set(IntRefPowerOnValue, false);
            RefIntOutputEnableLatch.Set(1, false);
            base.Init();
            m_sync = true;
            RefIntPathEnableLatch.Set(RefPathDisableValue, false);
            TimebaseMultEnableLatch.Set(TbMultDisableValue, false);
            TimebaseMultGainLatch.Set(0, false); // no gain, 10V drive.

            // defaults to normal 
            RefDividerPathEnableLatch.Set(1, false); // enable divider path
            RefPpsSourceSelectLatch.Set(0, false);// select internal ref as source

            // the PLL gain defaults to the setting for 100MHz Tuning
            // This setting can be changed to the crappy 10 MHz setting with the 
            // Ref100MHZTuneSelect property.
            RefPllGainZeroLatch.Set(PllGainPoleNarrowValue, false);
            RefPllDiv6ModeLatch.Set(0, false);
            RefPllDiv2ModeLatch.Set(0, false);
            // Sets the mode property after the raw latch write, so the cached mode and
            // m_NeedPllGainCalc stay consistent for the following timebase selection.
            Ref100MHZPLLAmpMode = GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW;
            m_NeedPllGainCalc = true;

            // Timebase selection will trigger events for VCXO & 2ndLo and might
            // turn of the biasing of the SecondLO
            TimebaseSelection = GenovaFrequencyReference.TimebaseSource.InternalReference;
            SetupInterruptRegister();
            m_sync = false;
        }

        protected override void SetTimebaseState(GenovaFrequencyReference.TimebaseSource arg)
        {
            // Reprograms on a source change, a forced sync, or a pending gain recalculation after
            // a loop bandwidth change.
            if ((m_TimebaseSource != arg || m_sync != false) || m_NeedPllGainCalc)
            {
                m_TimebaseSource = arg;
                GenovaFrequencyReference.Vcxo100MHzPLLMode currentPLLAmpMode = m_Ref100MHZPLLAmpMode;
                bool currentSource = Ref100MHZPLLUnlockSrc;
                // The previous SecondLO steering, amp mode and unlock source are saved so they can
                // be restored once the PLL has settled on the new source.
                bool disable2400MHzPllSteering = m_SecondLO.Disable2400MHzPllSteering;
                DisableInterrupts();
                // During the switch, interrupts are off, SecondLO steering is held off, and the
                // loop runs extra wide so it can pull in quickly.
                m_SecondLO.Disable2400MHzPllSteering = true;
                Ref100MHZPLLAmpMode = GenovaFrequencyReference.Vcxo100MHzPLLMode.XWideLoopBW;
                Ref100MHZPLLUnlockSrc = true;
                switch (m_TimebaseSource)
                {
                    case GenovaFrequencyReference.TimebaseSource.InternalReference:
                    // Any unrecognized source, including AutoSense, is treated as internal.
                    default:
                        InternalRefEnabled = true;
                        DisableExternalReferencePath = true;
                        TimebaseRfPathLatch.Set(2, false);
                        break;
                    case GenovaFrequencyReference.TimebaseSource.ExternalReference:
                        DisableExternalReferencePath = false;
                        InternalRefEnabled = false;
                        TimebaseRfPathLatch.Set(1, false);
                        break;
                }
                ProgramDividerAndPresto();
                // First gain uses the nominal tune slope for acquisition, the second uses the
                // measured slope after the unlock wait, and the original bandwidth is then
                // restored.
                Calculate100MHZPllGainSetting(m_PhaseDetFreq, true);
                WaitFor100MHzPLLUnlockStatus();
                Calculate100MHZPllGainSetting(m_PhaseDetFreq, false);
                Ref100MHZPLLAmpMode = currentPLLAmpMode;
                Ref100MHZPLLUnlockSrc = currentSource;
                WaitFor100MHzPLLUnlockStatus();
                m_SecondLO.Disable2400MHzPllSteering = disable2400MHzPllSteering;
                // Edges latched during the switch are cleared before interrupts are re-enabled, so
                // they are not reported as real events.
                ClearInterrupts();
                EnableInterrupts();
                if (m_TimebaseSource == GenovaFrequencyReference.TimebaseSource.InternalReference)
                {
                    m_StatusReporter.SetTimebaseState(FrequencyReferenceType.Internal);
                }
                else if (m_TimebaseSource == GenovaFrequencyReference.TimebaseSource.ExternalReference)
                {
                    m_StatusReporter.SetTimebaseState(FrequencyReferenceType.External);
                }
                // Clearing this last means a failure part way through leaves the recalculation
                // pending.
                m_NeedPllGainCalc = false;
            }
        }

        #endregion

        #region GenovaFrequencyReference virtual method overrides

        public override bool DisableExternalReferencePath
        {
            set
            {
                if (value)
                {
                    // On this board 2 disables and 1 enables the path, the reverse of the usual
                    // 0/1 sense.
                    DisableExtRefPath.Set(RefPathDisableValue, false);
                }
                else
                {
                    DisableExtRefPath.Set(RefPathEnableValue, false);
                }
            }
        }

        public override GenovaFrequencyReference.TimebaseSource TimebaseSelection
        {
            get
            {
                GenovaFrequencyReference.TimebaseSource retVal = GenovaFrequencyReference.TimebaseSource.InternalReference;
                // AutoSense is only a flag; the hardware stays on the last explicit source, and
                // selecting AutoSense never calls SetTimebaseState.
                if (m_AutoDetect)
                {
                    retVal = GenovaFrequencyReference.TimebaseSource.AutoSenseExternalReference;
                }
                else
                {
                    retVal = m_TimebaseSource;
                }
                return retVal;
            }
            set
            {
                if (value == GenovaFrequencyReference.TimebaseSource.AutoSenseExternalReference)
                {
                    m_AutoDetect = true;
                }
                else
                {
                    m_AutoDetect = false;
                    SetTimebaseState(value);
                }
            }
        }

        public override int ReferenceDivider
        {
            get
            {
                int divToUse = 1;
                // first, is divider required?
                RefDividerPathEnableLatch.Get(ref divToUse);
                // A disabled divider path means divide by 1 whatever RefDividerLatch holds.
                if (divToUse == 0)
                {
                    return 1;
                }

                // collect the divider value from the latch
                RefDividerLatch.Get(ref divToUse);

                // convert the value from a 'count' to the proper divide by number
                return divToUse + 1;
            }
            set
            {
                // Values below 1 or above 256 are ignored and leave the hardware as it was.
                if (value == 1)
                {
                    // disable the divider path
                    RefDividerPathEnableLatch.Set(0, false);
                }
                else if ((value > 1) && (value <= 256))
                {
                    // value is divide by # - 1, so now, we need to convert number to 'count' for programming latch
                    RefDividerLatch.Set(value - 1, false);
                    // enable the divider path
                    RefDividerPathEnableLatch.Set(1, false);
                }
            }
        }

       
        public override GenovaFrequencyReference.Ref100MHZTuneSource Ref100MHZTuneSelect
        {
            get
            {
                int retVal = -1;
                Ref100MHZTuneSelLatch.Get(ref retVal);
                if (retVal == 0) // value of 0 indicates PLL source of tune voltage
                {
                    return GenovaFrequencyReference.Ref100MHZTuneSource.InternalPLL;
                }
                return GenovaFrequencyReference.Ref100MHZTuneSource.StaticTune;

            }
            set
            {
                switch (value)
                {
                    case GenovaFrequencyReference.Ref100MHZTuneSource.InternalPLL:
                        Ref100MHZTuneSelLatch.Set(0, false);
                        // Returning to PLL tuning also forces narrow loop bandwidth; static tune
                        // leaves the mode alone.
                        Ref100MHZPLLAmpMode = GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW;
                        break;
                    case GenovaFrequencyReference.Ref100MHZTuneSource.StaticTune:
                        Ref100MHZTuneSelLatch.Set(1, false);
                        break;
                }
            }
        }

        public override GenovaFrequencyReference.Vcxo100MHzPLLMode Ref100MHZPLLAmpMode
        {
            get
            {
                int retVal = -1;
                RefPllGainZeroLatch.Get(ref retVal);
                switch (retVal)
                {
                    case PllGainPoleNarrowValue:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW;
                    case PllGainPoleMedValue:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.WideLoopBW;
                    case PllGainPoleWideValue:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.XWideLoopBW;
                    // An unknown latch code reads as narrow, the power-up setting.
                    default:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW;
                }
            }
            set
            { // Sets the amplifier gain in the VCXO PLL
                // Only a changed mode touches hardware and requests a gain recalculation; the
                // check uses the cached field, not a latch readback.
                if (m_Ref100MHZPLLAmpMode != value)
                {
                    m_Ref100MHZPLLAmpMode = value;
                    switch (value)
                    {
                        case GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW:
                            RefPllGainZeroLatch.Set(PllGainPoleNarrowValue, false);
                            Ref100MHZPLLPoleLatch.Set(0, false);
                            break;
                        case GenovaFrequencyReference.Vcxo100MHzPLLMode.WideLoopBW:
                            RefPllGainZeroLatch.Set(PllGainPoleMedValue, false);
                            Ref100MHZPLLPoleLatch.Set(2, false);
                            break;
                        case GenovaFrequencyReference.Vcxo100MHzPLLMode.XWideLoopBW:
                            RefPllGainZeroLatch.Set(PllGainPoleWideValue, false);
                            Ref100MHZPLLPoleLatch.Set(3, false);
                            break;
                    }
                    m_NeedPllGainCalc = true;
                }
            }
        }

        public virtual bool InternalRefEnabled
        {
            get
            {
                int outEnable = 0;
                int pathEnable = 2;
                RefIntOutputEnableLatch.Get(ref outEnable);
                RefIntPathEnableLatch.Get(ref pathEnable);
                // Both latches must be in their enabled state; either one alone reads as disabled.
                return ((outEnable == 1)
                    && (pathEnable == RefPathEnableValue));
            }
            set
            {
                if (value)
                {
                    RefIntOutputEnableLatch.Set(1, false);
                    RefIntPathEnableLatch.Set(RefPathEnableValue, false);
                    // Powers the reference LO bias on; IntRefPowerOnValue is also 0.
                    ReferenceLOBiasPwrLatch.Set(0, false);
                }
                else
                {
                    RefIntOutputEnableLatch.Set(0, false);
                    RefIntPathEnableLatch.Set(RefPathDisableValue, false);
                }
            }
        }

        public virtual bool TimebaseMultEnabled
        {
            get
            {
                int multEnable = 0;
                TimebaseMultEnableLatch.Get(ref multEnable);
                return (multEnable == TbMultEnableValue);
            }
            set
            {
                if (value)
                {
                    TimebaseMultEnableLatch.Set(TbMultEnableValue, false);
                }
                else
                {
                    TimebaseMultEnableLatch.Set(TbMultDisableValue, false);
                }
            }
        }


        /// <summary>
        /// Returns true as Reference Plus does support this operation.
        /// </summary>
        public override bool IsExtRefLockBWPathXWideAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Divide mode of the PLL phase detector input, programmed by RefPllDiv6ModeLatch and RefPllDiv2ModeLatch.
        /// </summary>
        protected virtual PllDivMode PllDivideMode
        {
            get
            {
                int div6Mode = 0;
                int div2Mode = 0;
                RefPllDiv6ModeLatch.Get(ref div6Mode);
                RefPllDiv2ModeLatch.Get(ref div2Mode);
                // Exactly one mode latch set picks Div2 or Div6; neither or both reads as Default.
                if (div2Mode + div6Mode == 1)
                {
                    if (div2Mode == 1)
                    {
                        return PllDivMode.Div2;
                    }
                    return PllDivMode.Div6;
                }
                return PllDivMode.Default;
            }
            set
            {
                switch (value)
                {
                    case PllDivMode.Default:
                        RefPllDiv6ModeLatch.Set(0, false);
                        RefPllDiv2ModeLatch.Set(0, false);
                        break;
                    case PllDivMode.Div2:
                        RefPllDiv6ModeLatch.Set(0, false);
                        RefPllDiv2ModeLatch.Set(1, false);
                        break;
                    case PllDivMode.Div6:
                        RefPllDiv6ModeLatch.Set(1, false);
                        RefPllDiv2ModeLatch.Set(0, false);
                        break;
                }
            }
        }
        #endregion

        #region Protected Functions

        /// <summary>
        /// The XTR-4077 Timebase is an OCXO (set to "SQRT" output). Unfortunately, the performance of the 
        /// 10.238 MHz OCXO is so poor that its usefulness as a base frequency for cal adjust purposes is 
        /// significantly degraded (SPecan can only display ~1.8Hz of a 1 Hz sinewave using this as a timebase). 
        /// It may be fine for CalAdjust over mild temp ranges, but that is not our target
        /// 
        /// Performance Mode: 
        /// The scheme here takes advantage of the 10 MHz PLL Divide Mode in the GARD. 
        /// The reference input to the PLL is not internally divided by default, but may be by setting the appropriate latches. 
        /// To make use of the splendid performance of the 10.714 MHz Decade OSC reference, the input to the PLL is 
        /// internally divided by 6. So rather than receiving 10.714 MHz, the PLL reference input is 1.786 MHz nominal.
        /// 
        /// External Reference:
        /// The external reference is divided down to at most 30 MHz and the PLL divide mode is set to Div2.
        /// </summary>
        protected override void ProgramDividerAndPresto()
        {
            switch (m_TimebaseSource)
            {
                case GenovaFrequencyReference.TimebaseSource.InternalReference:
                case GenovaFrequencyReference.TimebaseSource.ExternalPulseReference:
                    {
                        // Internal - Estimate multiplier is enabled, plus 10MHz is directly used.
                        EnableHighPerformanceMode();
                        break;
                    }
                case GenovaFrequencyReference.TimebaseSource.ExternalReference:
                    {
                        // External reference: divide the input to at most 30 MHz, then run the PLL
                        // in Div2. For example, 100 MHz gives divider 4, a 25 MHz phase detector
                        // and a 50 MHz FracN reference.
                        TimebaseMultEnabled = false;
                        // ReferenceDivider is read back from the latches after being set, so
                        // m_PhaseDetFreq matches what the hardware really divides by.
                        ReferenceDivider = FindFreqDividerNumber(ExternalReferenceFrequency); // convert to more usable form                     
                        m_PhaseDetFreq = ExternalReferenceFrequency / (ReferenceDivider); // adjust for Div

                        PllDivideMode = PllDivMode.Div2; // For external ref, we need to make circuitry think it is a 10 MHz signal. 

                        ReferenceLOFracNSweepInfo sweepInfo = new ReferenceLOFracNSweepInfo(2.0 * m_PhaseDetFreq); // Phase detector freq (ExternalReferenceFrequency);
                        sweepInfo.Start.Freq = 600.0E6;
                        // Single-step sweep that parks the FracN at 600 MHz.
                        m_FracN.SetupSweep(sweepInfo); // Sets up a sweep, here with 1 step. Allows for adjust of frequency and amplitude.
                        break;
                    }
            }
        }

        private void EnableHighPerformanceMode()
        {
            // The multiplier stays on for the internal reference or an exact 10 MHz external
            // input, and is off otherwise.
            if (InternalRefEnabled || (!InternalRefEnabled && ExternalReferenceFrequency == 10.0E6))
            {
                TimebaseMultEnabled = true;//Turn on Estimate Multiplier.  
            }
            else
            {
                TimebaseMultEnabled = false;
            }

            ReferenceDivider = 1; // set Divider - There is no divider to turn on for this one.
            PllDivideMode = PllDivMode.Div6;

            // Fixed at 100 MHz whatever the reference, giving lfrd = 6 in the gain calculation.
            m_PhaseDetFreq = 100.0E6; // Pll Div by 6, always.
        }

        protected override void Calculate100MHZPllGainSetting(double phaseDetectorFreq, bool setToNominalValue)
        {
            // lfrd is 600 MHz over the phase detector frequency, for example 6 at 100 MHz or 24 at
            // 25 MHz.
            double lfrd = 600.0E6 / (phaseDetectorFreq);
            double bw;
            double cu;
            double tFlt = 0.51; // modded to 0.51 (Loop Filter Capacitor) and adjusting for 3.0 series performance for full SS and 3.25 and 3.5 RBW.
            double plld = 2.0 * 3.341;
            switch (Ref100MHZPLLAmpMode)
            {
                case GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW:
                    bw = 15.0;
                    cu = 1.24;
                    break;
                case GenovaFrequencyReference.Vcxo100MHzPLLMode.WideLoopBW:
                    bw = 60.0;
                    cu = 4.67;
                    break;
                case GenovaFrequencyReference.Vcxo100MHzPLLMode.XWideLoopBW:
                default:
                    bw = 120.0;
                    cu = 6.45;
                    break;
            }
            double vt = bw * lfrd / (tFlt * DetermineSlopeAtTuneVoltage(setToNominalValue) * 6.0); // constants for 6 div ratio of 10.714 MHz
            vt /= (plld * cu);
            // Maps the gain ratio vt onto 0 to 256, so vt = 1 gives 128; larger vt approaches but
            // never reaches 256.
            double idealLoopGain = (256 * vt) / (vt + 1);

            // When the ideal gain is not an integer, this tries the ceiling and the floor,
            // converts each back to a bandwidth, and keeps whichever is relatively closer to the
            // target; ties go to the floor.
            if (Math.Round(idealLoopGain) == idealLoopGain)
            {
                RefVcxo100MHzPLLLoopGainAlign = (int)idealLoopGain;
            }
            else
            {
                double newLoopGainH = Math.Ceiling(idealLoopGain);
                double newLoopGainL = Math.Floor(idealLoopGain);

                double fNewH = plld * (-newLoopGainH / (newLoopGainH - 256)) * cu;
                double fNewL = plld * (-newLoopGainL / (newLoopGainL - 256)) * cu;

                double newBWH = tFlt * fNewH * DetermineSlopeAtTuneVoltage(setToNominalValue) * 6.0 / lfrd;
                double newBWL = tFlt * fNewL * DetermineSlopeAtTuneVoltage(setToNominalValue) * 6.0 / lfrd;
                double newDiffH = Math.Abs(newBWH - bw) / bw;
                double newDiffL = Math.Abs(newBWL - bw) / bw;

                RefVcxo100MHzPLLLoopGainAlign = (newDiffH < newDiffL) ? (int)newLoopGainH : (int)newLoopGainL;
            }
        }


        protected override void HandleSRQ(UInt32 SRQstatus)
        {
            // Only want to treat SRQ as an Edge, so disable SRQ so we don't catch any bouncing on the line.
            SRQ_EnableLatch.Set(0u, false); // Disable SRQ  while processing

            // The status bit set could be filtered by a User IF mask,
            SRQstatus &= m_SRQnMask;

            // Only one group is handled per call, in the order detection, lock, validity; SRQs
            // from another group in the same status are left for a later SRQ.
            if ((SRQstatus & StatusBits.ExtRefDetection) != 0)
            {
                // External RF Reference Referense Detect
                if ((SRQstatus & StatusBits.ExtRFRefNotDetected) != 0)
                {
                    // Looking for External reference now.
                    InterruptEnableMask = InterruptEnableMask & DisableInterruptEnums.ClearExtRFDetectedInterrupt;
                    InterruptClear = StatusBits.ExtRFRefNotDetected + StatusBits.ExtRFRefDetected;
                    InterruptEnableMask = InterruptEnableMask | StatusBits.ExtRFRefDetected;
                    // We will need to setup for internal timebase
                    m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.Internal);
                    CurrentReference = GenovaFrequencyReference.DetectedRefSource.None;
                }
                else if ((SRQstatus & StatusBits.ExtRFRefDetected) != 0)
                {
                    // Looking for RF Reference loss now
                    InterruptEnableMask = InterruptEnableMask & DisableInterruptEnums.ClearExtRFDetectedInterrupt;
                    InterruptClear = StatusBits.ExtRFRefNotDetected + StatusBits.ExtRFRefDetected;
                    InterruptEnableMask = InterruptEnableMask | StatusBits.ExtRFRefNotDetected;
                    // We need to switch reference source to the external input port
                    m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.External);
                    CurrentReference = GenovaFrequencyReference.DetectedRefSource.ExternalRF;
                }
            }
            else if ((SRQstatus & (StatusBits.LockStatus)) != 0)
            {
                // Lock circuitry MSG received
                if ((SRQstatus & StatusBits.VCXOUnlocked) != 0)
                {
                    // The PLL has detected an unlock condition
                    // Lockout the SecondLO from even Python/net saying it's locked.
                    m_SecondLO.Disable2400MHzPllSteering = true;

                    // Looking for LOCK condition now
                    InterruptEnableMask = InterruptEnableMask & DisableInterruptEnums.ClearVCXOInterrupt;
                    InterruptClear = StatusBits.VCXOUnlocked + StatusBits.VCXOLocked;
                    InterruptEnableMask = InterruptEnableMask | StatusBits.VCXOLocked;
                    // Notify the ReferenceIntDJ we need an offset correction
                    m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.VcxoUnlocked);
                    m_VCXOLockStatus = false;
                }
                else if ((SRQstatus & StatusBits.VCXOLocked) != 0)
                {
                    // Ok, VCXO is Locked now
                    m_SecondLO.Disable2400MHzPllSteering = false;

                    // Looking for UnLock condition
                    InterruptEnableMask = InterruptEnableMask & DisableInterruptEnums.ClearVCXOInterrupt;
                    InterruptClear = StatusBits.VCXOLocked + StatusBits.VCXOUnlocked;
                    InterruptEnableMask = InterruptEnableMask | StatusBits.VCXOUnlocked;
                    // Notify the ReferenceIntDJ we need an offset correction
                    m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.VcxoLocked);
                    m_VCXOLockStatus = true;
                }
                // Overall lock is reported only when both the SecondLO and the VCXO are locked; it
                // is re-reported on every lock-group SRQ.
                if (m_SecondLOLockStatus && m_VCXOLockStatus)
                    m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Locked);
                else
                    m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);
            }

            else if ((SRQstatus & StatusBits.ExtFreqRefValidStatus) != 0)
            {
                // External input status change
                if ((SRQstatus & StatusBits.ExtFreqRefNotValid) != 0)
                {
                    InterruptEnableMask = InterruptEnableMask & DisableInterruptEnums.ClearExtFreqRefValidStatus;
                    InterruptClear = StatusBits.ExtFreqRefNotValid + StatusBits.ExtFreqRefValid;
                    InterruptEnableMask = InterruptEnableMask | StatusBits.ExtFreqRefValid;
                    m_StatusReporter.SetExtFreqRefValid(false);
                    ExternalFrequencyValid = false;
                }
                else if ((SRQstatus & StatusBits.ExtFreqRefValid) != 0)
                {
                    InterruptEnableMask = InterruptEnableMask & DisableInterruptEnums.ClearExtFreqRefValidStatus;
                    InterruptClear = StatusBits.ExtFreqRefNotValid + StatusBits.ExtFreqRefValid;
                    InterruptEnableMask = InterruptEnableMask | StatusBits.ExtFreqRefNotValid;
                    m_StatusReporter.SetExtFreqRefValid(true);
                    ExternalFrequencyValid = true;
                }
            }
            else // Unknown status, need to re-sync.
            {
                // Unrecognized status: clear everything currently enabled and rewrite the same
                // mask to re-arm.
                InterruptClear = InterruptEnableMask;
                InterruptEnableMask = InterruptEnableMask;
            }
        }

        public override void SetupInterruptRegister()
        {
            UInt32 status;
            UInt32 mask = 0;

            SRQ_EnableLatch.Set(0u, false); // Disable SRQ  while processing
            // Clears every latched interrupt before the mask is rebuilt from live status, so stale
            // edges cannot fire.
            InterruptClear = 0; // Clear all interrupts
            status = (UInt32)RealTimeStatusLatch.Value;
            // For each signal, arm only the transition away from the current real-time state and
            // report that state now.
            if ((status & RealTimeStatus.RealTimeVCXOUnlockStatus) != 0)
            {
                // VCXO UnLocked
                mask |= StatusBits.VCXOLocked;
                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.VcxoUnlocked);
                m_VCXOLockStatus = false;
            }
            else
            {
                // VCXO Locked
                mask |= StatusBits.VCXOUnlocked;
                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.VcxoLocked);
                m_VCXOLockStatus = true;
            }
            if ((status & RealTimeStatus.RealTimeExtRFRefDetectedStatus) != 0)
            {
                // Ext. RF Detected, Wait for Ext RF Lost Status
                mask |= StatusBits.ExtRFRefNotDetected;
                m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.External);
                CurrentReference = GenovaFrequencyReference.DetectedRefSource.ExternalRF;
            }
            else
            {
                // Ext RF Lost statsu, Wait for Ext RF Detected Status
                mask |= StatusBits.ExtRFRefDetected;
                m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.Internal);
                CurrentReference = GenovaFrequencyReference.DetectedRefSource.None;
            }
            if ((status & RealTimeStatus.RealTimeExtRefFreqValidStatus) != 0)
            {
                // Ext Valid, Wait for Ext. Invalid Status
                mask |= StatusBits.ExtFreqRefNotValid;
                m_StatusReporter.SetExtFreqRefValid(true);
                ExternalFrequencyValid = true;
            }
            else
            {
                // Ext. Not Valid, Wait for Ext. Valid Status
                mask |= StatusBits.ExtFreqRefValid;
                m_StatusReporter.SetExtFreqRefValid(false);
                ExternalFrequencyValid = false;
            }
            InterruptEnableMask = mask;
            SetupDaughterBoardInterruptRegister();
        }

        #endregion


        #region Parameter Change Event handler

        /// <summary>
        /// Overridden empty so base handling of the shared timebase cal row is suppressed on this
        /// board.
        /// </summary>
        protected override void ReferenceMainTimebase10MHzRowChanged
            (object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        { }
        protected virtual void RefPlusTimebase10MHzRowChanged
            (object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            // Only row 1 (the tune DAC value) is applied; other rows are ignored here.
            if (index == 1) // Tune voltage 1V for 10MHz
            {
                UInt32 val = (UInt32)e.Value;
                this.InternalTimebaseDacValue = val;
            }
            else
            {
                // Control voltage 10V for 10MHz, these will be done with
                // a dfferent set of latches
            }
        }
        #endregion
  
        /// <summary>
        /// Calculates the smallest divider that is required to bring an 
        /// external reference to or below 30 MHz.
        /// If the given input is at or below 30 MHz, it returns a 
        /// divider of 1. A divider of 3 is replaced by 4.
        ///  </summary>
        /// <param name="externalRefFreq">The input frequency of the PLL reference</param>
        /// <returns>The divide by number to use</returns>
        protected int FindFreqDividerNumber(double externalRefFreq)
        {
            double maxPltFreq = 30.0E6;
            int digCounter = 2;

            // If the frequency is at or below optimal, no need to scale down
            if (externalRefFreq <= maxPltFreq)
            {
                return 1;
            }

            // loop looking for the lowest divide by number that will bring the external reference 
            // down to below or equal to maxPLLFreq
            // Max number is 33, but we will limit this to 255
            for (int i = 2; i <= 255; i++)
            {
                // Smallest divider that brings the input to 30 MHz or below. For example, 70 MHz
                // gives 3, which is then raised to 4 (17.5 MHz). Inputs above 255 times 30 MHz
                // fall out of the loop with 2.
                if (externalRefFreq / i <= maxPltFreq)
                {
                    digCounter = i;
                    break;
                }
            }
            // Divide by 3 is never used; it becomes 4.
            if (digCounter == 3)
                digCounter++;

            return digCounter;
        }
        private void RefForceSensitiveLockModeChanged
            (object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            if (e.Index == 0)
            {
                // Any nonzero cal value turns the option on.
                Ref100MHZPLLUnlockSrc = (e.Value == 0) ? false : true;
            }
        }
    }

}
