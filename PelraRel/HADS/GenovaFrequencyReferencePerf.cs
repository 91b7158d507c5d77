/*
 * Controls a frequency-reference board and its second-LO daughter board: it maps timebase source,
 * 100 MHz VCXO loop mode, output switches and counter settings onto hardware latches, tracks
 * reference and lock state through two service-request paths, and moves pot calibration to and
 * from EEPROM. Bind must run first, binding the latches, requiring the daughter board and hooking
 * its SRQ and cal-file events; Init then sets power-up latch states and arms interrupts. Source
 * changes go through SetTimebaseState, which widens the loop, switches paths, recomputes loop gain
 * from the VCXO tuning curve and waits for lock. Interrupt handlers keep each status pair armed on
 * its opposite edge only.
 */
using System;
using System.Diagnostics;
using System.Net;

using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;

namespace HADS
{
    public class GenovaFrequencyReferencePerf : GenovaFrequencyReference
    {
        /// <summary>
        /// Bit layout of the main board's latched interrupt status and enable registers. Detection,
        /// lock and validity come as pairs, one bit per edge, so a handler can arm only the
        /// transition it is waiting for. ExtRefDetection (0x1E) is the union of the four RF and PPS
        /// detect bits, ExtFreqRefValidStatus the union of the two validity bits, and LockStatus
        /// (0x61800) the VCXO pair plus the second-LO pair; RefUnlockedStatus and RefLockedStatus
        /// share their values with VCXOUnlocked and VCXOLocked.
        /// </summary>
        [Flags]
        private enum StatusBits : uint
        {
            /// <summary>
            /// Bit 0 is added to any nonzero enable mask to turn service requests on, and is tested
            /// in the status register before HandleSRQ runs; every stored mask has it stripped.
            /// </summary>
            SRQEnable = 0x00000001,
            ExtRFRefDetected = 0x00000002,
            ExtRFRefNotDetected = 0x00000004,
            ExtPPSRefDetected = 0x00000008,
            ExtPPSRefNotDetected	= 0x00000010,
            ExtRefDetection = 0x0000001E,
            Internal10MHzTimebaseAlive = 0x00000020,
            Internal10MHzTimebaseDead = 0x00000040,
            InternalTimebaseUnlocked = 0x00000100,
            InternalTimebaseLocked = 0x00000080,
            VCXOUnlocked = 0x00001000,
            VCXOLocked = 0x00000800,
            VCXO100MHzSignal = 0x00000200,
            VCXO100MHzNoSignal = 0x00000400,
            REF300MHzUnleveled	= 0x00002000,
            REF300MHzLeveled = 0x00004000,
            REF50MHzCalLeveled = 0x00080000,
            REF50MHzCalUnLeveled = 0x00100000,
            REF4800MHzCalLeveled = 0x00200000,
            REF4800MHzCalUnLeveled = 0x00400000,
            TimebaseDACUpdatedStatus = 0x00800000,
            ExtFreqRefValid = 0x08000000,
            ExtFreqRefNotValid = 0x10000000,
            ExtFreqRefValidStatus = 0x18000000,
            RefUnlockedStatus = 0x00001000,
            RefLockedStatus = 0x00000800,
            LockStatus = 0x00061800,
            TimebaseDACUpdatedInterrupt = 0x80000000,
        }

        /// <summary>
        /// Bits of the live, unlatched status register read through RealTimeStatusLatch. A set
        /// RealTimeVCXOUnlockStatus bit means the VCXO is unlocked and a set
        /// RealTimeInternal10MHzNoSignalStatus bit means the internal 10 MHz timebase has no
        /// signal; the detect and valid bits are set while their condition holds.
        /// </summary>
        private enum RealTimeStatus
        {
            RealTimeExtRFRefDetectedStatus = 0x00000002,
            RealTimeExtPPSRefDetectedStatus = 0x00000004,
            RealTimeInternal10MHzNoSignalStatus = 0x00000008,
            RealTimeVCXOUnlockStatus = 0x00000040,
            RealTimeExtRefFreqValidStatus = 0x00100000,
        }

        /// <summary>
        /// AND masks that remove one status pair from an enable mask; each is the complement of its
        /// pair. ClearVCXOInterrupt 0xFFFFE7FF clears 0x800 and 0x1000, ClearExtRFDetectedInterrupt
        /// clears 0x2 and 0x4, ClearExtPPSDetectedInterrupt clears 0x8 and 0x10,
        /// ClearExtFreqRefValidStatus clears 0x08000000 and 0x10000000, and ClearSecondLOInterrupt
        /// 0xFFF9FFFF clears the daughter board's 0x20000 and 0x40000.
        /// </summary>
        private enum DisableInterruptEnums : uint
        {
            ClearVCXOInterrupt = 0xFFFFE7FF,
            ClearSecondLOInterrupt = 0xFFF9FFFF,
            ClearExtRFDetectedInterrupt = 0xFFFFFFF9,
            ClearExtPPSDetectedInterrupt = 0xFFFFFFE7,
            ClearExtFreqRefValidStatus = 0xE7FFFFFF,
            Clear10MHzInternalTimebase = 0xFFFFFF9F,
            Clear2400MHzVCOUsable = 0xFCFFFFFF,
        }
     
        /// <summary>
        /// Control latches for this board; each is bound to the hardware manager in Bind, and the
        /// setters below write them, so those setters need Bind to have run.
        /// </summary>
        public EepromLatch RefJTAGioPort;
        public Latch DisableExtRefPath;
        public Latch MaskUnlocks;
        public Latch Ref100MHZAAMPSWLatch;
        public Latch Ref100MHZBAMPSWLatch;
        public Latch Ref100MHZCAMPSWLatch;
        public Latch Ref100MHZPllMode0Latch;
        public Latch Ref100MHZPllMode1Latch;
        public Latch Ref100MHZPllMode2Latch;
        public Latch Ref100MHZPLLPoleLatch;
        public Latch RefVcxo100MHzPLLUnlockLatch;
        public Latch RefPLL100MHzSteeringDisableLatch;
        public Latch RefSyncPDInvertClkLatch;
        public Latch RefSyncMetaFFEnableLatch;
        public Latch RefSyncClkSelectLatch;
        public Latch RefVcxo100MHzPLLLoopGainAlignLatch;
        /// <summary>
        /// Daughter-board enable mask as last written, with bit 0 removed. Zero means nothing is
        /// armed, and DaughterBoardStatusInterrupt then ignores events.
        /// </summary>
        protected UInt32 m_REFDB_SRQnMask;
        /// <summary>
        /// Last known lock states of the second LO and the VCXO. The overall reference is reported
        /// Locked only when both are true.
        /// </summary>
        protected bool m_SecondLOLockStatus;
        protected bool m_VCXOLockStatus;

        /// <summary>
        /// Bit 0 of the daughter-board enable and status registers, used the same way as
        /// StatusBits.SRQEnable on the main board.
        /// </summary>
        [Flags]
        protected enum DaughterBoardStatusBitsEnable
        {
            REFDB_SRQEnable = 0x00000001
        }

        /// <summary>
        /// Bit layout of the daughter board's latched status. Only the second-LO pair (0x20000
        /// locked, 0x40000 unlocked) is armed or handled in this class, and LockStatus (0x60000) is
        /// exactly that pair.
        /// </summary>
        [Flags]
        private enum StatusBits_DaughterBoard
        {
            RF300MHzMultiLeveled = 0x00000800,
            RF300MHzMultiUnLeveled = 0x00001000,
            REF2400MHzLeveled = 0x00002000,
            REF2400MHzUnLeveled = 0x00004000,
            SecondLOLeveled = 0x00008000,
            SecondLOUnLeveled = 0x00010000,
            SecondLOUnlocked = 0x00040000,
            SecondLOLocked = 0x00020000,
            VCO2400MHzFrequencyHigh = 0x00200000,
            VCO2400MHzFrequencyLow = 0x00100000,
            VCO2400MHzLeveled = 0x20000000,
            VCO2400MHzUnLeveled = 0x40000000,
            VCO2400MHzUseable = 0x01000000,
            VCO2400MHzNotUseable = 0x02000000,
            VCO2400MHzCountReady = 0x10000000,
            RefUnlockedStatus = 0x00040000,
            RefLockedStatus = 0x00020000,
            LockStatus = 0x00060000
        }


        /// <summary>
        /// Live daughter-board status; the bit is set while the second LO is unlocked.
        /// </summary>
        private enum RealTimeStatus_DaughterBoard
        {
            RealTimeSecondLOUnlockStatus = 0x00000800,
        }

        /// <summary>
        /// Cal-file row indices and EEPROM file numbers. Several members share the value 1, so used
        /// as switch labels they name the same case; ReadCalFile and WriteCalFile dispatch on the
        /// three file numbers 617, 618 and 610.
        /// </summary>
        private enum EepromCalDataEnum
        {
            Timebase10MHzFreqDACIndex = 1,
            RefLOCenteringPotIndex = 1,
            LOMultALCLevelPotIndex = 2,
            LoPhaseDetSenseIndex = 1,
            TimebaseFreqFileNum = 617,
            FaultDetectiveFileNum = 610,
            PotsAdjustFileNum = 618,
        };

     
        /// <summary>
        /// Cached loop-gain count last written to RefVcxo100MHzPLLLoopGainAlignLatch;
        /// Calculate100MHZPllGainSetting produces values from 0 to 255, and Init starts it at 128.
        /// </summary>
        private int m_RefVcxo100MHzPLLLoopGainAlign;

        /// <summary>
        /// Loop bandwidth target for the gain calculation: 60 in WideLoopBW mode, 15 in every other
        /// mode.
        /// </summary>
        private double m_Target100MHzLoopBW;

        /// <summary>
        /// Set in Bind from whether a SecondLOPerf was found; Bind throws when it is false.
        /// </summary>
        private bool m_ValidHardware;

        /// <summary>
        /// Cached state of the external-reference path disable; true means the path latch holds 1.
        /// </summary>
        private bool m_ExtRefPathDisabled;

        /// <summary>
        /// Cached values of the per-bit output, PLL mode, pole and sync controls. Most matching
        /// setters compare against their cache and skip the latch write when nothing changed;
        /// Ref100MHZPLLAmpMode writes the same mode and pole latches without updating these caches.
        /// </summary>
        private bool m_Ref100MHZOutputA;
        private bool m_Ref100MHZOutputB;
        private bool m_Ref100MHZOutputC;
        private bool m_Ref100MHZOutput;
        private bool m_Ref100MHZPLLAmpMode0;
        private bool m_Ref100MHZPLLAmpMode1;
        private bool m_Ref100MHZPLLAmpMode2;
        private bool m_Ref100MHZPLLUnlockSrc;
        private bool m_RefPLL100MHzSteeringDisable;
        private bool m_Ref100MHZPLLPole;
        private bool m_RefSyncPDInvertClk;
        private bool m_RefSyncMetaFFEnable;
        private bool m_RefSyncClkSelect;

        /// <summary>
        /// Daughter board found in Bind. Every daughter-board interrupt method, DisableInterrupts,
        /// EnableInterrupts and Ref2400MHzOutput dereference it, so they need Bind to have run.
        /// </summary>
        private SecondLOPerf m_SecondLOPerf;

        /// <summary>
        /// Last tune source applied through Ref100MHZTuneSelect.
        /// </summary>
        private Ref100MHZTuneSource m_Ref100MHZTuneSelect;

        /// <summary>
        /// Delegate attached to the bus controller's SRQn event in Bind, routing daughter-board
        /// service requests to DaughterBoardStatusInterrupt.
        /// </summary>
        private EventHandler m_EventHandler;

        /// <summary>
        /// Layout of the pots record: a 12-byte buffer whose base-class EEPROM length is given as
        /// 10, with the 8-byte date at bytes 2 to 9, the VCXO tank pot at byte 10 and the 300 MHz
        /// ALC pot at byte 11.
        /// </summary>
        private const int MAINPOTSDATABYTELEN = 12;
        private const int MAINPOTSEEPROMBYTELEN = 10;
        private const int MAINVCXOTANK100MHZINDEX = 10;
        private const int MAINALC300MHZINDEX = 11;

        /// <summary>
        /// GenovaFrequencyReferencePerf constructor
        /// </summary>
        public GenovaFrequencyReferencePerf()
        {
            // Eight coefficients describe the VCXO tuning curve as a polynomial in tune voltage up
            // to the seventh power. They stay zero until VCXOTuningCurveRowChanged fills them, and
            // DetermineSlopeAtTuneVoltage uses a fixed slope while the derivative is zero.
            m_TuningCurveCoefficients = new double[8];
            // Both lock flags start true so the combined lock is not reported Unlocked before
            // SetupInterruptRegister reads the live status.
            m_SecondLOLockStatus = true;
            m_VCXOLockStatus = true;
            // Marks this board as able to take a pulse (PPS) reference.
            m_ExtRefPulseCapable = true;
        }

        /// <summary>
        /// These deal with the varying thresholds for the Count.
        /// It means that as the frequency gets closer to 100MHz, the
        /// counter has to be incremented higher as PDREF becomes larger.
        /// 
        /// PDREF / (Count / Gate) = Freq(ReferenceInputFreq).
        /// 
        /// Since Gate is fixed, we need to control Count.
        /// </summary>
        public override double ExtCountLowLimit
        {
            get { return m_ExtCountLowLimit; }
            set
            {
                // Written when the value changes or while m_sync forces a resync. The uint cast
                // drops the fraction, so a limit of 10000053.2 is programmed as 10000053.
                if ((m_ExtCountLowLimit != value) || m_sync)
                {
                    m_ExtCountLowLimit = value;
                    RefExtCountLowLimit.Set((uint)value, false);
                }
            }
        }

        public override double ExtCountHighLimit
        {
            get { return m_ExtCountHighLimit; }
            set
            {
                // Same rule as the low limit. UpdateExternalReferenceState derives this one from
                // the higher frequency bound, so it is the smaller count of the two.
                if ((m_ExtCountHighLimit != value) || m_sync)
                {
                    m_ExtCountHighLimit = value;
                    RefExtCountHighLimit.Set((uint)value, false);
                }
            }
        }

        public override CounterGateLength RefGeneralPurposeCounterGateLength
        {
            // The latch value is cast straight to the gate-length enum, and the setter passes the
            // enum straight back, with no caching or range check.
            get { return (CounterGateLength)(RefGeneralCounterGateLength.Value); }
            set
            {
                RefGeneralCounterGateLength.Set((uint)value, false);
            }

        }

        /// <summary>
        /// Hardware codes for the counter clock source. The public CounterClockSource enum is
        /// translated case by case, so its own numeric values do not matter.
        /// </summary>
        private enum CounterClockSourceControl
        {
            Default = 0,
            System100MHzReferenceClock = 4,
            Internal10MHzTimebase = 5,
            ExternalReference = 6,
            PhaseDet4800MHzOutput = 7,
        };

        public override CounterClockSource RefGeneralPurposeCounterClockSource
        {
            get
            {
                CounterClockSource countClockSourceReturned = CounterClockSource.Default;
                // Any latch code not listed below, such as 1 to 3, reads back as Default.
                var currentRefGeneralPurposeCounterClockSourceValue = (CounterClockSourceControl)(RefGeneralCounterClockSource.Value);
                switch (currentRefGeneralPurposeCounterClockSourceValue)
                {
                    case CounterClockSourceControl.Default:
                        countClockSourceReturned = CounterClockSource.Default;
                        break;
                    case CounterClockSourceControl.ExternalReference:
                        countClockSourceReturned = CounterClockSource.ExternalReference;
                        break;
                    case CounterClockSourceControl.Internal10MHzTimebase:
                        countClockSourceReturned = CounterClockSource.Internal10MHzTimebase;
                        break;
                    case CounterClockSourceControl.PhaseDet4800MHzOutput:
                        countClockSourceReturned = CounterClockSource.PhaseDet4800MHzOutput;
                        break;
                    case CounterClockSourceControl.System100MHzReferenceClock:
                        countClockSourceReturned = CounterClockSource.System100MHzRefClock;
                        break;
                    default:
                        countClockSourceReturned = CounterClockSource.Default;
                        break;
                } // switch (RefGeneralCounterClockSource.Value)
                return countClockSourceReturned;
            }
            set
            {
                // A value outside the five listed cases leaves the latch untouched.
                switch (value)
                {
                    case CounterClockSource.Default:
                        RefGeneralCounterClockSource.Set((uint)0, false);
                        break;
                    case CounterClockSource.ExternalReference:
                        RefGeneralCounterClockSource.Set((uint)6, false);
                        break;
                    case CounterClockSource.Internal10MHzTimebase:
                        RefGeneralCounterClockSource.Set((uint)5, false);
                        break;
                    case CounterClockSource.PhaseDet4800MHzOutput:
                        RefGeneralCounterClockSource.Set((uint)7, false);
                        break;
                    case CounterClockSource.System100MHzRefClock:
                        RefGeneralCounterClockSource.Set((uint)4, false);
                        break;
                } // switch (value)
            }
        }

        /// <summary>
        /// Gate clock codes: the counter clock codes plus 1 for the external PPS input, which the
        /// counter clock mapping lacks.
        /// </summary>
        private enum GateClockSourceControl
        {
            Default = 0,
            ExternalPPSReference = 1,
            System100MHzRefClock = 4,
            Internal10MHzTimebase = 5,
            ExternalRFReference = 6,
            PhaseDet4800MHzOutput = 7,
        };

        public override CounterGateClockSource RefGeneralPurposeCounterGateClockSource
        {
            get
            {
                CounterGateClockSource counterGateClockSourceTempReturned = CounterGateClockSource.Default;
                // Unlisted codes, such as 2 or 3, read back as Default.
                var currentRefGeneralPurposeCounterGateClockSourceValue = (GateClockSourceControl)(RefGeneralCounterGateClockSource.Value);
                switch (currentRefGeneralPurposeCounterGateClockSourceValue)
                {
                    case GateClockSourceControl.Default:
                        counterGateClockSourceTempReturned = CounterGateClockSource.Default;
                        break;
                    case GateClockSourceControl.ExternalPPSReference:
                        counterGateClockSourceTempReturned = CounterGateClockSource.ExternalPPSReference;
                        break;
                    case GateClockSourceControl.ExternalRFReference:
                        counterGateClockSourceTempReturned = CounterGateClockSource.ExternalRFReference;
                        break;
                    case GateClockSourceControl.Internal10MHzTimebase:
                        counterGateClockSourceTempReturned = CounterGateClockSource.Internal10MHzTimebase;
                        break;
                    case GateClockSourceControl.PhaseDet4800MHzOutput:
                        counterGateClockSourceTempReturned = CounterGateClockSource.PhaseDet4800MHzOutput;
                        break;
                    case GateClockSourceControl.System100MHzRefClock:
                        counterGateClockSourceTempReturned = CounterGateClockSource.System100MHzRefClock;
                        break;
                    default:
                        counterGateClockSourceTempReturned = CounterGateClockSource.Default;
                        break;
                } // switch (RefGeneralCounterGateClockSource.Value)
                return counterGateClockSourceTempReturned;
            }
            set
            {
                // Codes are written as bytes; a value outside the six cases leaves the latch as it
                // was.
                switch (value)
                {
                    case CounterGateClockSource.Default:
                        RefGeneralCounterGateClockSource.Set((byte)0, false);
                        break;
                    case CounterGateClockSource.ExternalPPSReference:
                        RefGeneralCounterGateClockSource.Set((byte)1, false);
                        break;
                    case CounterGateClockSource.ExternalRFReference:
                        RefGeneralCounterGateClockSource.Set((byte)6, false);
                        break;
                    case CounterGateClockSource.Internal10MHzTimebase:
                        RefGeneralCounterGateClockSource.Set((byte)5, false);
                        break;
                    case CounterGateClockSource.PhaseDet4800MHzOutput:
                        RefGeneralCounterGateClockSource.Set((byte)7, false);
                        break;
                    case CounterGateClockSource.System100MHzRefClock:
                        RefGeneralCounterGateClockSource.Set((byte)4, false);
                        break;
                } // switch (value)
            }
        }

        public override bool DisableExternalReferencePath
        {
            set
            {
                // Write-only. SetTimebaseState sets this false for the external reference and true
                // for a manual internal selection, and TimebaseSelection clears it when auto-sense
                // is chosen.
                if (m_ExtRefPathDisabled != value || m_sync)
                {
                    m_ExtRefPathDisabled = value;
                    if (m_ExtRefPathDisabled)
                    {
                        DisableExtRefPath.Set(1, false);
                    }
                    else
                    {
                        DisableExtRefPath.Set(0, false);
                    }
                }
            }
        }

        public override bool MaskOscillatorUnlocks
        {
            set
            {
                // Write-only and uncached: every assignment writes the latch, 1 to mask the unlock
                // indications.
                if (value)
                {
                    MaskUnlocks.Set(1, false);
                }
                else
                {
                    MaskUnlocks.Set(0, false);
                }
            }
        }

        public override bool Ref100MHZOutput
        {
            get
            {
                return (m_Ref100MHZOutput);
            }
            set
            {
                // Always writes the amplifier power latch, then drives output B to the same value,
                // so B follows this property while A and C stay as they were.
                m_Ref100MHZOutput = value;
                this.Ref100MHZSynOutAmpPwrLatch.Set((value == true) ? 1 : 0, false);
                this.Ref100MHZOutputB = value;                
            }
        }
        public bool Ref100MHZOutputA
        {
            get
            {
                return (m_Ref100MHZOutputA);
            }
            set
            {
                // Written only on change or while m_sync is set; outputs B and C follow the same
                // rule.
                if ((m_Ref100MHZOutputA != value) || m_sync)
                {
                    m_Ref100MHZOutputA = value;
                    if (value == true)
                        this.Ref100MHZAAMPSWLatch.Set(1, false);
                    else
                        this.Ref100MHZAAMPSWLatch.Set(0, false);
                }
            }
        }
        public bool Ref100MHZOutputB
        {
            get
            {
                return (m_Ref100MHZOutputB);
            }
            set
            {
                if ((m_Ref100MHZOutputB != value) || m_sync)
                {
                    m_Ref100MHZOutputB = value;
                    if (value == true)
                        this.Ref100MHZBAMPSWLatch.Set(1, false);
                    else
                        this.Ref100MHZBAMPSWLatch.Set(0, false);
                }
            }
        }
        public bool Ref100MHZOutputC
        {
            get
            {
                return (m_Ref100MHZOutputC);
            }
            set
            {
                if ((m_Ref100MHZOutputC != value) || m_sync)
                {
                    m_Ref100MHZOutputC = value;
                    if (value == true)
                        this.Ref100MHZCAMPSWLatch.Set(1, false);
                    else
                        this.Ref100MHZCAMPSWLatch.Set(0, false);
                }
            }
        }
        public override Vcxo100MHzPLLMode Ref100MHZPLLAmpMode
        {
            get
            {
                return (m_Ref100MHZPLLAmpMode);
            }
            set
            {
                // Sets the three mode bits, tune select and pole as one combination (mode bits
                // listed as 2, 1, 0): ManualTuning 001 with tune select 1 and pole 1, NarrowLoopBW
                // 010 with both 0, WideLoopBW and XWideLoopBW 110 with tune select 0 and pole 1.
                // Any change flags the loop gain for recalculation. The comparison uses only the
                // cache, without m_sync, and an unlisted mode writes no latches.
                if (m_Ref100MHZPLLAmpMode != value)
                {
                    m_Ref100MHZPLLAmpMode = value;

                    if (value == Vcxo100MHzPLLMode.ManualTuning)
                    {
                        this.Ref100MHZPllMode2Latch.Set(0, false);
                        this.Ref100MHZPllMode1Latch.Set(0, false);
                        this.Ref100MHZPllMode0Latch.Set(1, false);
                        this.Ref100MHZTuneSelLatch.Set(1, false);
                        this.Ref100MHZPLLPoleLatch.Set(1, false);
                    }
                    else if (value == Vcxo100MHzPLLMode.NarrowLoopBW)
                    {
                        this.Ref100MHZPllMode2Latch.Set(0, false);
                        this.Ref100MHZPllMode1Latch.Set(1, false);
                        this.Ref100MHZPllMode0Latch.Set(0, false);
                        this.Ref100MHZTuneSelLatch.Set(0, false);
                        this.Ref100MHZPLLPoleLatch.Set(0, false);
                    }
                    else if (value == Vcxo100MHzPLLMode.WideLoopBW || value == Vcxo100MHzPLLMode.XWideLoopBW)
                    {
                        this.Ref100MHZPllMode2Latch.Set(1, false);
                        this.Ref100MHZPllMode1Latch.Set(1, false);
                        this.Ref100MHZPllMode0Latch.Set(0, false);
                        this.Ref100MHZTuneSelLatch.Set(0, false);
                        this.Ref100MHZPLLPoleLatch.Set(1, false);
                    }
                    m_NeedPllGainCalc = true;
                }
            }
        }

        public bool Ref100MHZPLLAmpMode0
        {
            get
            {
                return (m_Ref100MHZPLLAmpMode0);
            }
            set
            {
                // Drives mode bit 0; setting it also sets tune select to 1, matching the
                // ManualTuning combination, while clearing it leaves tune select as it was.
                if (m_Ref100MHZPLLAmpMode0 != value)
                {
                    m_Ref100MHZPLLAmpMode0 = value;
                    if (value)
                    {
                        this.Ref100MHZPllMode0Latch.Set(1, false);
                        this.Ref100MHZTuneSelLatch.Set(1, false);
                    }
                    else
                        this.Ref100MHZPllMode0Latch.Set(0, false);
                }
            }
        }

        public bool Ref100MHZPLLAmpMode1
        {
            get
            {
                return (m_Ref100MHZPLLAmpMode1);
            }
            set
            {
                // Setting mode bit 1 also clears bit 0, giving the narrow pattern 010 when bit 2
                // is clear; Init relies on this.
                if (m_Ref100MHZPLLAmpMode1 != value)
                {
                    m_Ref100MHZPLLAmpMode1 = value;
                    if (value)
                    {
                        this.Ref100MHZPllMode1Latch.Set(1, false);
                        this.Ref100MHZPllMode0Latch.Set(0, false);
                    }else
                        this.Ref100MHZPllMode1Latch.Set(0, false);
                }
            }
        }

        public bool Ref100MHZPLLAmpMode2
        {
            get
            {
                return (m_Ref100MHZPLLAmpMode2);
            }
            set
            {
                // Setting bit 2 also sets bit 1 and clears bit 0, giving the wide pattern 110.
                if (m_Ref100MHZPLLAmpMode2 != value)
                {
                    m_Ref100MHZPLLAmpMode2 = value;
                    if (value)
                    {
                        this.Ref100MHZPllMode2Latch.Set(1, false);
                        this.Ref100MHZPllMode1Latch.Set(1, false);
                        this.Ref100MHZPllMode0Latch.Set(0, false);
                    }
                    else
                        this.Ref100MHZPllMode2Latch.Set(0, false);
                }
            }
        }

        public bool Ref100MHZPLLPole
        {
            get
            {
                return (m_Ref100MHZPLLPole);
            }
            set
            {
                // Drives the pole latch alone; Ref100MHZPLLAmpMode also writes this latch without
                // going through this cache.
                if (m_Ref100MHZPLLPole != value)
                {
                    m_Ref100MHZPLLPole = value;
                    if (value == true)
                        this.Ref100MHZPLLPoleLatch.Set(1, false);
                    else
                        this.Ref100MHZPLLPoleLatch.Set(0, false);
                }
            }
        }

        public bool Ref100MHZPLLUnlockSrc
        {
            get
            {
                return (m_Ref100MHZPLLUnlockSrc);
            }
            set
            {
                // SetTimebaseState sets this true while it switches the timebase and restores the
                // previous value afterwards.
                if (m_Ref100MHZPLLUnlockSrc != value)
                {
                    m_Ref100MHZPLLUnlockSrc = value;
                    if (value == true)
                        this.RefVcxo100MHzPLLUnlockLatch.Set(1, false);
                    else
                        this.RefVcxo100MHzPLLUnlockLatch.Set(0, false);
                }
            }
        }

        public bool RefPLL100MHzSteeringDisable
        {
            get
            {
                return (m_RefPLL100MHzSteeringDisable);
            }
            set
            {
                if (m_RefPLL100MHzSteeringDisable != value)
                {
                    m_RefPLL100MHzSteeringDisable = value;
                    if (value == true)
                        this.RefPLL100MHzSteeringDisableLatch.Set(1, false);
                    else
                        this.RefPLL100MHzSteeringDisableLatch.Set(0, false);
                }
            }
        }

        public bool RefSyncPDInvertClk
        {
            get
            {
                return (m_RefSyncPDInvertClk);
            }
            set
            {
                // The three RefSync properties share this cache-then-write pattern; Init sets all
                // of them false, which writes nothing when the cache already holds false.
                if (m_RefSyncPDInvertClk != value)
                {
                    m_RefSyncPDInvertClk = value;
                    if (value == true)
                        this.RefSyncPDInvertClkLatch.Set(1, false);
                    else
                        this.RefSyncPDInvertClkLatch.Set(0, false);
                }
            }
        }

        public bool RefSyncMetaFFEnable
        {
            get
            {
                return (m_RefSyncMetaFFEnable);
            }
            set
            {
                if (m_RefSyncMetaFFEnable != value)
                {
                    m_RefSyncMetaFFEnable = value;
                    if (value == true)
                        this.RefSyncMetaFFEnableLatch.Set(1, false);
                    else
                        this.RefSyncMetaFFEnableLatch.Set(0, false);
                }
            }
        }

        public int RefVcxo100MHzPLLLoopGainAlign
        {
            get
            {
                return (m_RefVcxo100MHzPLLLoopGainAlign);
            }
            set
            {
                // The raw integer goes to the latch without a range check; the gain calculation
                // keeps it below 256.
                if (m_RefVcxo100MHzPLLLoopGainAlign != value)
                {
                    m_RefVcxo100MHzPLLLoopGainAlign = value;
                    this.RefVcxo100MHzPLLLoopGainAlignLatch.Set(value, false);
                }
            }
        }

        public override int RefTimebaseDACBitness
        {
            // Always 16; reading also refreshes the base field to that value.
            get { m_RefTimebaseDACBitness = 16;  return m_RefTimebaseDACBitness; }
        }

        public override bool IsExtRefLockBWPathWideAvailable
        {
            get
            {
                // Always reports the wide external-reference lock path as available and refreshes
                // the base field to true.
                m_IsExtRefLockBWPathWideAvailable = true;
                return m_IsExtRefLockBWPathWideAvailable;
            }
        }

        public bool RefSyncClkSelect
        {
            get
            {
                return (m_RefSyncClkSelect);
            }
            set
            {
                if (m_RefSyncClkSelect != value)
                {
                    m_RefSyncClkSelect = value;
                    if (value == true)
                        this.RefSyncClkSelectLatch.Set(1, false);
                    else
                        this.RefSyncClkSelectLatch.Set(0, false);
                }
            }
        }

        public override Ref100MHZTuneSource Ref100MHZTuneSelect
        {
            set
            {
                // Written on change or while m_sync is set. InternalPLL clears tune select and
                // puts the loop in NarrowLoopBW; StaticTune sets tune select and ManualTuning
                // mode.
                if ((this.m_Ref100MHZTuneSelect != value) || m_sync)
                {
                    m_Ref100MHZTuneSelect = value;
                    switch (m_Ref100MHZTuneSelect)
                    {
                        case Ref100MHZTuneSource.InternalPLL:
                            this.Ref100MHZTuneSelLatch.Set(0, false);
                            Ref100MHZPLLAmpMode = Vcxo100MHzPLLMode.NarrowLoopBW;
                            if (m_Ref100MHZPLLAmpMode == Vcxo100MHzPLLMode.WideLoopBW)
                                Ref100MHZPLLAmpMode = Vcxo100MHzPLLMode.WideLoopBW;
                            break;
                        case Ref100MHZTuneSource.StaticTune:
                            this.Ref100MHZTuneSelLatch.Set(1, false);
                            Ref100MHZPLLAmpMode = Vcxo100MHzPLLMode.ManualTuning;
                            break;
                    }							
                }
            }
            get
            {
                return(m_Ref100MHZTuneSelect);
            } 
        }

        public bool Ref2400MHzOutput
        {
            set
            {
                // Write-only; drives both the DC supply and the RF path of the daughter board's
                // 2400 MHz LO output to the same state.
                m_SecondLOPerf.DCTo2400MHzLoOutputAmp = value;
                m_SecondLOPerf.RF2400MHzLoOutputPath = value;
            }
        }

        public override TimebaseSource TimebaseSelection
        {
            get
            {
                // Returns the source last applied by SetTimebaseState, so it never reads back
                // AutoSenseExternalReference.
                return(m_TimebaseSource);
            }
            set
            {
                // Auto-sense only turns on auto-detect and enables the external path; the actual
                // source is chosen later by UpdateExternalReferenceState from the detected input.
                if (value == TimebaseSource.AutoSenseExternalReference)
                {
                    m_AutoDetect = true;
                    this.DisableExternalReferencePath = false;

                }
                else
                {
                    m_AutoDetect = false;
                    SetTimebaseState(value);
                }
            }
        }

        // Timebase Detector Voltage, 0.1637V per unit
        [AnalogDebugTestpoint("RefInternalTimebaseDetVolts")]
        public virtual double InternalTimebaseDetVoltage
        {
            // Channel 1 of the diagnostic ADC; the external detector uses channel 0 and the 100
            // MHz detector channel 4, all with the same scale, and the DiagMux constants below
            // carry those channel numbers.
            get { return (ReadDiagADC(1, TimebaseDetectorVoltageScaling)); }
        }

        [AnalogDebugTestpoint("RefExternalTimebaseDetVolts")]
        public virtual double ExternalTimebaseDetVoltage
        {
            get { return (ReadDiagADC(0, TimebaseDetectorVoltageScaling)); }
        }

        [AnalogDebugTestpoint("Ref100MHZDetVolts")]
        public virtual double Ref100MHZDetVoltage
        {
            get { return (ReadDiagADC(4, TimebaseDetectorVoltageScaling)); }
        }

        /// <summary>
        /// Scale factor passed to ReadDiagADC for all three detector readings.
        /// </summary>
        const double TimebaseDetectorVoltageScaling = 0.1637; // V/LSB
        private const int DiagMux100MHZVoltageLatchValue = 4;
        private const int DiagMuxInternalTimebaseVoltageLatchValue = 1;
        private const int DiagMuxExternalTimebaseVoltageLatchValue = 0;

        protected override bool ExternalPulseValid
        {
            get
            {
                // Reads the live PPS-detect level each time instead of relying on the latched
                // interrupt state.
                uint rawStatus = (uint)this.RealTimeStatusLatch.Value;
                // bit 2 shows it is detected 0x00000004
                if ((rawStatus & (uint)(RealTimeStatus.RealTimeExtPPSRefDetectedStatus)) != 0)
                {
                    return (true);
                }
                else
                    return (false);
            }
        }

        /// <summary>
        /// Masks the interrupt status for both the SRQ ISR AND the status register.
        /// Aka, if a bit is not in this mask, it gets entirely ignored.
        /// </summary>
        protected override uint InterruptEnableMask
        {
            set
            {
                // SRQ is turned off first. The mask is stored without bit 0, and the enable latch
                // receives it with bit 0 added only when something is armed: a value of 0x805
                // stores 0x804 and writes 0x805. A zero mask leaves the enable latch unwritten,
                // and StatusInterrupt then ignores events.
                SRQ_EnableLatch.Set(0, false);
                m_SRQnMask = (value & ~(uint)StatusBits.SRQEnable);
                if (m_SRQnMask != 0)
                {
                    InterruptsEnableLatch.Set(m_SRQnMask | (int)StatusBits.SRQEnable, false);
                }
            }
        }

        protected uint DaughterBoardInterruptEnableMask
        {
            get
            {
                // Returns the stored software copy, so the read-modify-write expressions in
                // HandleDaughterBoardSRQ work on it rather than on the hardware register.
                return m_REFDB_SRQnMask;
            }
            set
            {
                // Same steps as InterruptEnableMask, applied to the daughter board's SRQ and
                // enable latches.
                m_SecondLOPerf.REFDB_SRQ_EnableLatch.Set(0, false);
                m_REFDB_SRQnMask = (value & ~(uint)DaughterBoardStatusBitsEnable.REFDB_SRQEnable);
                if (m_REFDB_SRQnMask != 0)
                {
                    m_SecondLOPerf.REFDB_InterruptsEnableLatch.Set(m_REFDB_SRQnMask | (int)DaughterBoardStatusBitsEnable.REFDB_SRQEnable, false);
                }
            }
        }

        protected uint DaughterBoardInterruptRegister
        {
            get
            {
                uint status;
                // Latched daughter-board status, bit 0 included.
                status = (uint)m_SecondLOPerf.REFDB_InterruptsStatusLatch.Value;
                return status;
            }
        }

        protected uint DaughterBoardInterruptClear
        {
            set
            {
                // Bit 0 is never written as a clear bit. Zero means clear whatever is pending: the
                // live register, minus bit 0, is read and written back when nonzero, so pending
                // 0x20001 clears 0x20000. A nonzero value clears just the given bits.
                value &= ~(uint)DaughterBoardStatusBitsEnable.REFDB_SRQEnable;
                if (value == 0)
                {
                    value = DaughterBoardInterruptRegister & ~(uint)DaughterBoardStatusBitsEnable.REFDB_SRQEnable;
                    // If we then still have an interrupt that failed to clear, clear it now.
                    if (value != 0)
                        m_SecondLOPerf.REFDB_InterruptsClearLatch.Set(value, false);
                } else
                {
                    m_SecondLOPerf.REFDB_InterruptsClearLatch.Set(value, false);
                }
            }

        }

        private DetectedRefSource DetectedReference
        {
            get 
            {
                uint detectedRefInput;
                DetectedRefSource detectedReference = DetectedRefSource.None;
                // Reports ExternalRF when the live RF-detect bit is set and None otherwise; this
                // property never reports a PPS source.
                detectedRefInput = (uint)this.RealTimeStatusLatch.Value;
                if ((detectedRefInput & (uint)RealTimeStatus.RealTimeExtRFRefDetectedStatus) != 0)
                {
                    detectedReference = DetectedRefSource.ExternalRF;
                }
                return detectedReference;
            }
        }

        /// <summary>
        /// Binds control signals for Genova hardware with the Hardware Manager.
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Base binding runs first; the count-limit latches bound next are base members written
            // by the ExtCount setters.
            base.Bind(hwMgr);

            this.RefExtCountLowLimit.Bind(hwMgr);
            this.RefExtCountHighLimit.Bind(hwMgr);
            this.DisableExtRefPath.Bind(hwMgr);
            this.MaskUnlocks.Bind(hwMgr);
            this.RefJTAGioPort.Bind(hwMgr);
            this.Ref100MHZAAMPSWLatch.Bind(hwMgr);
            this.Ref100MHZBAMPSWLatch.Bind(hwMgr);
            this.Ref100MHZCAMPSWLatch.Bind(hwMgr);
            this.Ref100MHZPllMode0Latch.Bind(hwMgr);
            this.Ref100MHZPllMode1Latch.Bind(hwMgr);
            this.Ref100MHZPllMode2Latch.Bind(hwMgr);
            this.Ref100MHZPLLPoleLatch.Bind(hwMgr);
            this.RefVcxo100MHzPLLUnlockLatch.Bind(hwMgr);
            this.RefSyncPDInvertClkLatch.Bind(hwMgr);
            this.RefSyncMetaFFEnableLatch.Bind(hwMgr);
            this.RefSyncClkSelectLatch.Bind(hwMgr);
            this.RefPLL100MHzSteeringDisableLatch.Bind(hwMgr);

            this.RefVcxo100MHzPLLLoopGainAlignLatch.Bind(hwMgr);

            // The second-LO daughter board is required; without it, binding stops with an
            // exception before any interrupt or cal-file hookup.
            m_SecondLOPerf = (hwMgr.GetHardware("SecondLO") as SecondLOPerf);
            m_ValidHardware = (m_SecondLOPerf != null);

            if (m_ValidHardware == false)
            {
                throw new Exception("Hardware validation error: No Reference Daughter Board Found!");
            }

            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;
            if (m_BusCtrl != null)
            {
                // Daughter-board service requests arrive through the bus controller's SRQn event;
                // when no controller is found, DaughterBoardStatusInterrupt is never raised.
                m_BusCtrl.SRQnInterrupt += (m_EventHandler = new EventHandler(DaughterBoardStatusInterrupt));
            }

            // Subscribe to Cal file change events
            BasicCalFile calFile;
            // Each cal file is optional; a missing one leaves its handler unsubscribed and the
            // related values at their defaults, so the tuning coefficients stay zero and the
            // fallback slope is used.
            calFile = AlignDataFactory.Instance.GetCalFile("ReferenceMainTimebase10MHz") as BasicCalFile;
            if (calFile != null)
                calFile.ItemChanged += this.ReferenceMainTimebase10MHzRowChanged;


            calFile = AlignDataFactory.Instance.GetCalFile("VCXOTuningCurve") as BasicCalFile;
            if (calFile != null)
                calFile.ItemChanged += this.VCXOTuningCurveRowChanged;

            calFile = AlignDataFactory.Instance.GetCalFile("VCXOLoopBandwidth") as BasicCalFile;
            if (calFile != null)
                calFile.ItemChanged += this.VCXOLoopBandwidthRowChanged;

        }

        /// <summary>
        /// Initializes reference module before it has been fully powered:
        ///  - Sets amplifier mode
        ///  - Sets state of filter and amplifier switches in the
        ///    main STIM board.
        /// </summary>
        public override void PreInit()
        {
            // Turns all three 100 MHz outputs off, then turns the output amplifier on, which
            // through Ref100MHZOutput turns output B back on; the end state is A off, B on, C off.
            Ref100MHZOutputA = false;
            Ref100MHZOutputB = false;
            Ref100MHZOutputC = false;
            Ref100MHZOutput =  true;
        }

        /// <summary>
        /// Initializes reference module after it has been fully powered.
        ///  - Initializes module to internal 10 MHz timebase.
        ///  - Store copies of pot values from EEPROM.
        /// </summary>
        public override void Init()
        {
            base.Init();

            // These boolean setters write only when their cache differs. Ref100MHZPLLAmpMode1 =
            // true also clears mode bit 0, leaving the narrow pattern in the mode latches.
            RefSyncPDInvertClk = false;
            RefSyncClkSelect = false;
            RefSyncMetaFFEnable = false;
            Ref100MHZPLLAmpMode0 = false;
            Ref100MHZPLLAmpMode1 = true;
            Ref100MHZPLLAmpMode2 = false;
            Ref100MHZPLLPole = false;
            // 128 is the middle of the 0 to 255 range the gain calculation produces.
            RefVcxo100MHzPLLLoopGainAlign = 128;
            ExtCountLowLimit = 0.0;
            ExtCountHighLimit = 0.0;
            Ref100MHZPLLUnlockSrc = false;
            RefPLL100MHzSteeringDisable = false;
            
            // The combined mode is set last so tune select and pole also match narrow bandwidth;
            // it writes only if the cached mode differs.
            Ref100MHZPLLAmpMode = Vcxo100MHzPLLMode.NarrowLoopBW;

            // Read Pot Values from EEPROM
            Ref100MHZLoCenterPotValue  = ReadDigitalPotEEPROM(1);
            // Selection 2 reads the 300 MHz ALC pot byte, after selection 1 read the VCXO tank pot
            // byte.
            Ref300MHZALCPotValue = ReadDigitalPotEEPROM(2);

            // Additional variables
            m_RefTimebaseDACBitness = 16;
            m_IsExtRefLockBWPathWideAvailable = true;

            // Interrupts are armed from the live status only after all latches are set. m_sync is
            // cleared last, so setters that honor it write unconditionally up to this point
            // whenever it was set.
            SetupInterruptRegister();
            m_sync = false;
        }

        /// <summary>
        /// Configures the Genova for the specified reference settings.
        /// </summary>
        public override void UpdateExternalReferenceState()
        {
            // Count limits for a ±5.32 ppm window around the external frequency. At 10 MHz the low
            // limit is 1e14 / 9,999,946.8 ≈ 10,000,053.2 and the high limit 1e14 / 10,000,053.2 ≈
            // 9,999,946.8, programmed as 10000053 and 9999946. A lower frequency gives a larger
            // count, so the low limit is the larger number.
            ExtCountLowLimit =  1.0E14 / (m_ExternalReferenceFrequency * 0.99999468);
            ExtCountHighLimit =  Math.Pow(10.0, 14.0) / (m_ExternalReferenceFrequency * 1.00000532);

            if (m_AutoDetect)
            {
                // Auto-detect picks a source in priority order: external RF only when detected and
                // flagged valid, then external PPS, else the internal timebase. A pending
                // frequency change flags a gain recalculation, so SetTimebaseState runs its full
                // switch even when the source is unchanged.
                if (this.ExternalFrequencyValid && (CurrentReference == DetectedRefSource.ExternalRF))
                {
                    if (m_ExtRefFreqChanged)
                    {
                        m_NeedPllGainCalc = true;
                        m_ExtRefFreqChanged = false;
                    }

                    SetTimebaseState(TimebaseSource.ExternalReference);
                }
                else if (CurrentReference == DetectedRefSource.ExternalPPS)
                {
                    SetTimebaseState(TimebaseSource.ExternalPulseReference);
                }
                else
                {
                    SetTimebaseState(TimebaseSource.InternalReference);
                }
            }
            else if ((TimebaseSelection == TimebaseSource.ExternalReference) && (m_ExtRefFreqChanged))
            {
                // With a manual external selection, only a frequency change forces the switch to
                // run again; the flag is cleared afterwards.
                m_NeedPllGainCalc = true;
                SetTimebaseState(TimebaseSource.ExternalReference);
                m_ExtRefFreqChanged = false;
            }
       
            
            // Recomputes loop gain for the current mode and actual tune voltage on every call,
            // whether or not the timebase was switched.
            Calculate100MHZPllGainSetting(m_PhaseDetFreq, false);
        }

        /// <summary>
        /// Disables the hardware interrupts for the Genova module.
        /// </summary>
        public override void DisableInterrupts()
        {        
            // Turns off service requests on both boards.
            this.SRQ_EnableLatch.Set(0, false);
            m_SecondLOPerf.REFDB_SRQ_EnableLatch.Set(0, false);
        }

        /// <summary>
        /// Enables the hardware interrupts for the Genova module.
        /// </summary>
        public override void EnableInterrupts()
        {                    
            this.SRQ_EnableLatch.Set(1, false);
            m_SecondLOPerf.REFDB_SRQ_EnableLatch.Set(1, false);
        }

        /// <summary>
        /// Clears pending status on both boards; on the daughter board a zero clears everything
        /// pending.
        /// </summary>
        public override void ClearInterrupts()
        {
            InterruptClear = 0;
            DaughterBoardInterruptClear = 0;
        }

        /// <summary>
        /// Sets up an interrupt register for the status.
        /// </summary>
        public override void SetupInterruptRegister()
        {
            // Rebuilds the main enable mask from the live status, arming for each condition the
            // bit of the opposite edge so only the next change raises an interrupt. Example: live
            // status 0x42 (RF detected, VCXO unlocked, frequency not valid) arms 0x800, 0x4 and
            // 0x08000000, storing 0x08000804 and writing 0x08000805 to the enable latch.
            uint rawStatus = 0;
            uint status = 0;

            // SRQ is held off and latched status cleared before the live read, so stale events do
            // not fire against the new mask.
            this.SRQ_EnableLatch.Set(0, false);
            InterruptClear = 0;

            //define interrupt bits
            rawStatus = (uint)this.RealTimeStatusLatch.Value;

            if ((rawStatus & (uint)RealTimeStatus.RealTimeVCXOUnlockStatus) != 0)
            {                
                // Also records the VCXO flag that SetupDaughterBoardInterruptRegister combines
                // with the second-LO flag.
                status |= (uint)StatusBits.VCXOLocked;
                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzUnlocked);
                m_VCXOLockStatus = false;
            }
            else
            {                
                status |= (uint)StatusBits.VCXOUnlocked;
                m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzLocked);
                m_VCXOLockStatus = true;
            }

            // Ext Ref detect goes into second LO Board. 
            if ((rawStatus & (uint)RealTimeStatus.RealTimeExtRFRefDetectedStatus) != 0)
            {
                // RF detection takes precedence: when RF and PPS are both present only RF is
                // tracked, and the PPS edges stay unarmed.
                status |= (uint)StatusBits.ExtRFRefNotDetected;
                m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.ExternalRFReference);
                this.CurrentReference = DetectedRefSource.ExternalRF;
            }
            else if ((rawStatus & (uint)RealTimeStatus.RealTimeExtPPSRefDetectedStatus) != 0)
            {
                // With PPS present the timebase DAC update interrupt is armed too, which is how
                // HandleSRQ comes to report DAC values.
                status |= (uint)(StatusBits.ExtPPSRefNotDetected | StatusBits.TimebaseDACUpdatedInterrupt);
                m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.ExternalPulseReference);
                this.CurrentReference = DetectedRefSource.ExternalPPS;
            }
            else
            {                
                // With no external input, the arrival edges of both RF and PPS are armed.
                status |= (uint)(StatusBits.ExtRFRefDetected | StatusBits.ExtPPSRefDetected);
                m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.InternalReference);
                this.CurrentReference = DetectedRefSource.None;
            }

            if ((rawStatus & (uint)RealTimeStatus.RealTimeExtRefFreqValidStatus) != 0)
            {
                status |= (uint)StatusBits.ExtFreqRefNotValid;
                m_StatusReporter.SetExtFreqRefValid(true);
                ExternalFrequencyValid = true;
            }
            else
            {
                status |= (uint)StatusBits.ExtFreqRefValid;
                m_StatusReporter.SetExtFreqRefValid(false);
                ExternalFrequencyValid = false;
            }
            // The daughter board is set up last because it combines its own lock flag with the
            // VCXO flag recorded above.
            InterruptEnableMask = status;
            SetupDaughterBoardInterruptRegister();
        }

        /// <summary>
        /// Handles interrupts on a per-bit basis.
        /// Eg, the specific things that occur during a certain interrupt bit signal.
        /// </summary>
        public override void StatusInterrupt(object obj,EventArgs ev)
        {
            // A zero mask means nothing is armed, so the register is not read. Otherwise HandleSRQ
            // runs only when bit 0 of the latched status is set.
            if (m_SRQnMask != 0)
            {
                uint status = InterruptRegister;
                if ((status & (uint)StatusBits.SRQEnable) != 0)
                {
                    HandleSRQ(status);
                }

            }
        }

        /// <summary>
        /// Switches only the daughter board's SRQ; the main board is left as it is.
        /// </summary>
        public virtual void DaughterBoardDisableInterrupts()
        {
            m_SecondLOPerf.REFDB_SRQ_EnableLatch.Set(0, false);
        }
        public virtual void DaughterBoardEnableInterrupts()
        {
            m_SecondLOPerf.REFDB_SRQ_EnableLatch.Set(1, false);
        }

        /// <summary>
        /// Raised through the bus controller's SRQn event attached in Bind, with the same gating as
        /// StatusInterrupt but using the daughter-board mask and register.
        /// </summary>
        public virtual void DaughterBoardStatusInterrupt(object obj, EventArgs ev)
        {
            if (m_REFDB_SRQnMask != 0)
            {
                uint status = DaughterBoardInterruptRegister;
                if ((status & (uint)DaughterBoardStatusBitsEnable.REFDB_SRQEnable) != 0)
                {
                    HandleDaughterBoardSRQ(status);
                }
            }
        }

        /// <summary>
        /// Same pattern as SetupInterruptRegister for the second LO: SRQ off, pending cleared,
        /// opposite edge armed from the live unlock bit. The combined lock uses the VCXO flag as
        /// last recorded, so calling this on its own reflects whatever VCXO state was seen earlier.
        /// </summary>
        public virtual void SetupDaughterBoardInterruptRegister()
        {
            uint rawStatus;
            uint status = 0;

            m_SecondLOPerf.REFDB_SRQ_EnableLatch.Set(0, false);
            DaughterBoardInterruptClear = 0;

            //define interrupt bits
            rawStatus = (uint)m_SecondLOPerf.REFDB_RealTimeStatusLatch.Value;

            if ((rawStatus & (uint)RealTimeStatus_DaughterBoard.RealTimeSecondLOUnlockStatus) != 0)
            {
                status |= (uint)StatusBits_DaughterBoard.SecondLOLocked;
                m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOUnlocked);
                m_SecondLOLockStatus = false;
            }
            else
            {
                status |= (uint)StatusBits_DaughterBoard.SecondLOUnlocked;
                m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOLocked);
                m_SecondLOLockStatus = true;
            }

            if (m_SecondLOLockStatus && m_VCXOLockStatus)
            {
                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Locked);
            }
            else
            {
                m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);
            }

            DaughterBoardInterruptEnableMask = status;
        }
        /// <summary>
        /// Waits for the VCXO to hold lock: the live unlock bit is sampled about every 5 ms, 20
        /// consecutive locked samples (about 100 ms) end the wait, and any unlocked sample restarts
        /// the count. After 2 s it gives up, writes a debug message and returns without telling the
        /// caller.
        /// </summary>
        public virtual void WaitFor100MHzPLLUnlockStatus()
        {
            int unlockCounter = 0;
            uint rawStatus;
            DelayTimer delayTimer = new DelayTimer();

            delayTimer.SetDelay(2.0);
            while (true)
            {
                rawStatus = (uint)this.RealTimeStatusLatch.Value;
                if ((rawStatus & (uint)RealTimeStatus.RealTimeVCXOUnlockStatus) == 0)
                {
                    ++unlockCounter;
                }
                else
                {
                    unlockCounter = 0;
                }
                bool delayDoneReturn = (delayTimer.DelayDone());
                if (unlockCounter == 20 | delayDoneReturn)
                {
                    if (delayDoneReturn)
                    {
                        Debug.WriteLine("GenovaFrequencyReferencePerf::WaitFor100MHzPLLUnlockStatus - PLL failed to acquire phase lock");
                    }
                    break;
                }
                SystemTimer.Tarry(0.005);
            }
        }

        /// <summary>
        /// Switches the timebase source when it changes, when syncing,
        /// or when the PLL gain has to be recalculated.
        /// </summary>
        protected override void SetTimebaseState(TimebaseSource arg)
        {
            // Runs on a source change, during sync, or when a gain recalculation is pending;
            // otherwise it does nothing. The current mode and unlock-source setting are saved so
            // the switch can force wide bandwidth and restore them afterwards, and interrupts stay
            // off throughout so transient detect and unlock events are not reported.
            if (((m_TimebaseSource != arg) || m_sync) || m_NeedPllGainCalc)
            {
                m_TimebaseSource = arg;
                Vcxo100MHzPLLMode tempMode = this.m_Ref100MHZPLLAmpMode;
                bool tempBool = this.Ref100MHZPLLUnlockSrc;
                DisableInterrupts();

                // set 100MHZ PLL Wide in preparation for timebase Ref source switch
                this.Ref100MHZPLLAmpMode = Vcxo100MHzPLLMode.WideLoopBW;
                // The unlock-source latch is set to 1 for the duration of the switch; the saved
                // value goes back afterwards.
                this.Ref100MHZPLLUnlockSrc = true;

                // external or internal reference descision
                switch (m_TimebaseSource)
                {
                    // Internal and PPS both run from the internal 10 MHz timebase: LO bias off,
                    // wait for the timebase, RF path 0. The external path is disabled only for a
                    // manual internal selection; it stays enabled under auto-detect and for PPS.
                    case TimebaseSource.InternalReference:
                    case TimebaseSource.ExternalPulseReference:
                        ReferenceLOBiasPwrLatch.Set(0, false);

                        // the PLL will not lock without 10MHz internal timebase applied
                        WaitForInternal10MHzPower();

                        this.TimebaseRfPathLatch.Set(0, false);
                        if (!m_AutoDetect && !(m_TimebaseSource == TimebaseSource.ExternalPulseReference))
                            this.DisableExternalReferencePath = true;

                        break;

                    // External RF: path enabled, LO bias on, RF path 2.
                    case TimebaseSource.ExternalReference:
                        this.DisableExternalReferencePath = false;
                        ReferenceLOBiasPwrLatch.Set(1, false);
                        this.TimebaseRfPathLatch.Set(2, false);
                        break;
                }

                // Divider programming runs for every source before the loop gain is recomputed.
                ProgramDividerAndPresto();
                
                // The first gain uses the nominal 12 V tune slope rather than the current tune
                // voltage; after lock and a 1 s pause it is recomputed at the actual tune voltage.
                // Both runs happen before the saved mode is restored, so they use the wide target
                // and wide converter gain; UpdateExternalReferenceState's trailing call recomputes
                // for the restored mode.
                Calculate100MHZPllGainSetting(m_PhaseDetFreq, true);
                WaitFor100MHzPLLUnlockStatus();
                SystemTimer.Tarry(1.0);

                Calculate100MHZPllGainSetting(m_PhaseDetFreq, false);
                // Restoring a different mode flags a gain recalculation, but that flag is cleared
                // at the end of this method.
                this.Ref100MHZPLLAmpMode = tempMode;
                this.Ref100MHZPLLUnlockSrc = tempBool;
                // Waits for lock again after returning to the saved bandwidth.
                WaitFor100MHzPLLUnlockStatus();

                // The pulse-reference state machine runs only for the PPS source and is stopped
                // for the others.
                if (m_TimebaseSource == TimebaseSource.ExternalPulseReference)
                {
                    this.SetPulseRefStateMachine(true);
                }
                else
                {
                    SetPulseRefStateMachine(false);
                }

                // Events latched during the switch are discarded before service requests come back
                // on.
                ClearInterrupts();
                EnableInterrupts();

                // Notify Hardware of state change
                if (m_TimebaseSource == TimebaseSource.InternalReference)
                {
                    m_StatusReporter.SetTimebaseState(FrequencyReferenceType.InternalReference);
                }
                else if (m_TimebaseSource == TimebaseSource.ExternalReference)
                {
                    m_StatusReporter.SetTimebaseState(FrequencyReferenceType.ExternalRFReference);
                }
                else if (m_TimebaseSource == TimebaseSource.ExternalPulseReference)
                {
                    m_StatusReporter.SetTimebaseState(FrequencyReferenceType.ExternalPulseReference);
                }

                // Cleared last, after the whole switch, so later calls skip the work until
                // something changes again.
                m_NeedPllGainCalc = false;
            }
        }

        /// <summary>
        /// After a fixed 5 ms pause, waits at most 0.5 s for the live no-signal bit to clear. The
        /// loop polls back to back without sleeping; a timeout only writes a debug message and the
        /// caller carries on.
        /// </summary>
        protected override void WaitForInternal10MHzPower()
        {
            uint rawStatus;
            DelayTimer delayTimer = new DelayTimer();

            // 5.04 msec to remain under 100MHz ref harmonic floor spec of 56dBc
            SystemTimer.Tarry(0.005);

            delayTimer.SetDelay(0.5);
            while (true)
            {
                rawStatus = (uint)this.RealTimeStatusLatch.Value;
                bool delayDoneReturn = (delayTimer.DelayDone());
                if (((rawStatus & (uint)RealTimeStatus.RealTimeInternal10MHzNoSignalStatus) == 0) | delayDoneReturn)
                {
                    if (delayDoneReturn)
                    {
                        Debug.WriteLine("GenovaFrequencyReferencePerf::WaitForInternal10MHzPower - Internal 10MHz timebase failed to turn on");
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The interrupt that handles error cases with the reference hardware.
        /// Keeps track of External Status, VCXO Status, and internal clock errors.
        /// </summary>
        /// <param name="SRQstatus">The 32-bit interrupt status</param>
        protected override void HandleSRQ(uint SRQstatus)
        {
            // disable SRQ so we can muck with it without confusing things
            SRQ_EnableLatch.Set(0, false);
            // One group is handled per call, in this order: reference detection, VCXO lock,
            // frequency validity, timebase DAC update. Each branch masks off its pair, clears both
            // latched bits, then arms the opposite edge, so the enable mask is rewritten twice per
            // interrupt and each write turns SRQ off again in the setter.
            SRQstatus &= m_SRQnMask;

            // any of bits SRQChangeRefSrc interrupt bits
            if ((SRQstatus & (uint)StatusBits.ExtRefDetection) != 0)
            {
                // deal with them together because we muck with the enable mask twice per interrupt, so
                // if you need to handle multiple detection bits, they need to be unmasked/cleared/reenabled
                // at same time to prevent races
                if ((SRQstatus & ((uint)StatusBits.ExtRFRefNotDetected)) != 0)
                {
                    // Example: if the mask reads back as 0x08000804 (RF present), the AND gives
                    // 0x08000800, and the rearm below yields 0x0800080A, arming RF and PPS
                    // arrival.
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearExtRFDetectedInterrupt);
                    InterruptClear = (uint)(StatusBits.ExtRFRefDetected | StatusBits.ExtRFRefNotDetected);
                    // The reference is now gone, so only the "detected" edge is armed. The "not
                    // detected" bit stays masked until the reference comes back. PPS detection is
                    // armed again as well.
                    InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.ExtRFRefDetected | StatusBits.ExtPPSRefDetected);
                    m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.InternalReference);
                    CurrentReference = DetectedRefSource.None;
                }
                else if ((SRQstatus & ((uint)StatusBits.ExtRFRefDetected)) != 0)
                {
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearExtRFDetectedInterrupt);
                    InterruptClear = (uint)(StatusBits.ExtRFRefDetected | StatusBits.ExtRFRefNotDetected);
                    // The reference is present, so only the "not detected" edge is armed for the
                    // next change. PPS detection is disarmed, since RF takes precedence over PPS.
                    InterruptEnableMask = (InterruptEnableMask | (uint)(StatusBits.ExtRFRefNotDetected)) & ~(uint)(StatusBits.ExtPPSRefDetected);
                    m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.ExternalRFReference);
                    CurrentReference = DetectedRefSource.ExternalRF;
                }
                else if ((SRQstatus & ((uint)StatusBits.ExtPPSRefNotDetected)) != 0)
                {
                    // PPS lost: only its arrival edge is rearmed, the source reverts to internal,
                    // and the base pulse-loss handling runs.
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearExtPPSDetectedInterrupt);
                    InterruptClear = (uint)(StatusBits.ExtPPSRefDetected | StatusBits.ExtPPSRefNotDetected);
                    InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.ExtPPSRefDetected);
                    m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.InternalReference);
                    CurrentReference = DetectedRefSource.None;
                    PulseRefLost();
                    
                }
                else if ((SRQstatus & ((uint)StatusBits.ExtPPSRefDetected)) != 0)
                {
                    // PPS arrived: its loss edge and the timebase DAC update interrupt are armed,
                    // and the pulse state machine is started or stopped according to whether a
                    // pulse reference was requested.
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearExtPPSDetectedInterrupt);
                    InterruptClear = (uint)(StatusBits.ExtPPSRefDetected | StatusBits.ExtPPSRefNotDetected);
                    InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.ExtPPSRefNotDetected | StatusBits.TimebaseDACUpdatedInterrupt);
                    m_StatusReporter.SetFreqRefSource(FrequencyReferenceType.ExternalPulseReference);
                    CurrentReference = DetectedRefSource.ExternalPPS;
                    SetPulseRefStateMachine(m_PulseRefRequested);
                }
            }
            else if ((SRQstatus & ((uint)StatusBits.LockStatus)) != 0)
            {
                // Only the VCXO pair is handled here; the second-LO bits inside LockStatus belong
                // to the daughter board and HandleDaughterBoardSRQ.
                if ((SRQstatus & (uint)StatusBits.VCXOUnlocked) != 0)
                {
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearVCXOInterrupt);
                    InterruptClear = (uint)(StatusBits.VCXOLocked | StatusBits.VCXOUnlocked);
                    InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.VCXOLocked);
                    m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzUnlocked);
                    m_VCXOLockStatus = false;
                }
                else if ((SRQstatus & (uint)StatusBits.VCXOLocked) != 0)
                {
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearVCXOInterrupt);
                    InterruptClear = (uint)(StatusBits.VCXOLocked | StatusBits.VCXOUnlocked);
                    InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.VCXOUnlocked);
                    m_StatusReporter.Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus.Ref100MHzLocked);
                    m_VCXOLockStatus = true;
                }


                // Overall lock needs both the VCXO and the second LO; the second-LO flag comes
                // from the daughter-board handlers.
                if (m_SecondLOLockStatus && m_VCXOLockStatus)
                {
                    m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Locked);
                }
                else
                {
                    m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);
                }
            }
            else if ((SRQstatus & ((uint)StatusBits.ExtFreqRefValidStatus)) != 0)
            {
                // The latched bit names the new validity state, and the opposite edge is armed
                // next.
                if ((SRQstatus & (uint)StatusBits.ExtFreqRefNotValid) != 0)
                {
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearExtFreqRefValidStatus);
                    // ExtFreqRefValidStatus covers both bits, so one write clears the pair.
                    InterruptClear = (uint)StatusBits.ExtFreqRefValidStatus;
                    InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.ExtFreqRefValid);

                    m_StatusReporter.SetExtFreqRefValid(false);
                    ExternalFrequencyValid = false;
                }
                else if ((SRQstatus & (uint)StatusBits.ExtFreqRefValid) != 0)
                {
                    InterruptEnableMask = InterruptEnableMask & (uint)(DisableInterruptEnums.ClearExtFreqRefValidStatus);
                    InterruptClear = (uint)StatusBits.ExtFreqRefValidStatus;
                    InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.ExtFreqRefNotValid);

                    m_StatusReporter.SetExtFreqRefValid(true);
                    ExternalFrequencyValid = true;
                }
            }
            else if ((SRQstatus & ((uint)StatusBits.TimebaseDACUpdatedInterrupt)) != 0)
            {
                // The DAC interrupt is disarmed while the value is read and rearmed after
                // clearing. The shadow latch is read directly, and read again through Get when the
                // update-status latch shows an update in progress.
                InterruptEnableMask = InterruptEnableMask & ~(uint)StatusBits.TimebaseDACUpdatedInterrupt;
                uint timebaseDAC = (uint)Ref10MHZTuneDacShadowLatch.Value;
                uint timebaseUpdating = (uint)TimebaseDACUpdateStatusLatch.Value;
                if (timebaseUpdating != 0)
                {
                    // While updating, wait until we get a good value to read.
                    // Else, keep the value from last update (non-zero)
                    Ref10MHZTuneDacShadowLatch.Get(ref timebaseDAC);
                }
                InterruptClear = (uint)(StatusBits.TimebaseDACUpdatedInterrupt);
                InterruptEnableMask = InterruptEnableMask | (uint)(StatusBits.TimebaseDACUpdatedInterrupt);

                // The value becomes the internal timebase DAC state and is sent to the status
                // reporter.
                m_InternalTimebaseDacValue = timebaseDAC;
                m_StatusReporter.SetTimebaseDacValue(timebaseDAC);
            }
            else
            {
                // let the interrupts we do not care about repeat due to bad status bits
                InterruptClear = InterruptEnableMask;
                InterruptEnableMask = InterruptEnableMask;
            }
        }

        /// <summary>
        /// Daughter-board counterpart of HandleSRQ for the second-LO lock pair only;
        /// ClearSecondLOInterrupt removes 0x20000 and 0x40000 before the pair is cleared and the
        /// opposite edge armed.
        /// </summary>
        protected virtual void HandleDaughterBoardSRQ(uint SRQstatus)
        {
            m_SecondLOPerf.REFDB_SRQ_EnableLatch.Set(0, false);
            SRQstatus &= m_REFDB_SRQnMask;

            if ((SRQstatus & ((uint)StatusBits_DaughterBoard.LockStatus)) != 0)
            {
                if ((SRQstatus & (uint)StatusBits_DaughterBoard.SecondLOUnlocked) != 0)
                {
                    DaughterBoardInterruptEnableMask = DaughterBoardInterruptEnableMask & (uint)(DisableInterruptEnums.ClearSecondLOInterrupt);
                    DaughterBoardInterruptClear = (uint)(StatusBits_DaughterBoard.SecondLOLocked | StatusBits_DaughterBoard.SecondLOUnlocked);
                    DaughterBoardInterruptEnableMask = DaughterBoardInterruptEnableMask | (uint)(StatusBits_DaughterBoard.SecondLOLocked);
                    m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOUnlocked);
                    m_SecondLOLockStatus = false;
                }
                else if ((SRQstatus & (uint)StatusBits_DaughterBoard.SecondLOLocked) != 0)
                {
                    DaughterBoardInterruptEnableMask = DaughterBoardInterruptEnableMask & (uint)(DisableInterruptEnums.ClearSecondLOInterrupt);
                    DaughterBoardInterruptClear = (uint)(StatusBits_DaughterBoard.SecondLOLocked | StatusBits_DaughterBoard.SecondLOUnlocked);
                    DaughterBoardInterruptEnableMask = DaughterBoardInterruptEnableMask | (uint)(StatusBits_DaughterBoard.SecondLOUnlocked);
                    m_StatusReporter.Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus.SecondLOLocked);
                    m_SecondLOLockStatus = true;
                }

                // Same combined-lock rule as the main handler, using the VCXO flag that handler
                // keeps.
                if (m_SecondLOLockStatus && m_VCXOLockStatus)
                {
                    m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Locked);
                }
                else
                {
                    m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.Unlocked);
                }
            }
            else
            {
                // let the interrupts we do not care about repeat due to bad status bits
                DaughterBoardInterruptClear = DaughterBoardInterruptEnableMask;
                DaughterBoardInterruptEnableMask = DaughterBoardInterruptEnableMask;
            }
        }

        //******************************************************************************
        // 100MHZ VCXO Gain Calculation Functions
        //******************************************************************************  
        
        /// <summary>
        /// Calculates and programs the 100MHz PLL loop gain.
        /// </summary>
        /// <param name="phaseDetectorFreq"></param>
        /// <param name="setToNominalValue"></param>
        protected virtual void Calculate100MHZPllGainSetting(double phaseDetectorFreq, bool setToNominalValue)
        {
            // Trace with a 10 MHz phase detector, narrow mode and the 170 fallback slope: factor
            // 10, 15 × 10 / (1.321 × 170) = 0.668, halved to 0.334, divided by 1.237 gives 0.270,
            // and 256 × 0.270 / 1.270 = 54.4, written as 54. In WideLoopBW the same inputs give
            // 0.283 after the 4.715 step and 56.
            double totalLoopGain;
            double gainInPWMCnts;

            // 100 MHz over the phase-detector frequency, e.g. 10 for a 10 MHz phase detector.
            double referenceFreqUnderestimationFactor = 100.0e6 / phaseDetectorFreq;

            m_Target100MHzLoopBW = 15;
            // Only WideLoopBW selects the 60 target; NarrowLoopBW, XWideLoopBW and ManualTuning
            // all use 15, and the same test picks the converter gain below.
            if (m_Ref100MHZPLLAmpMode == Vcxo100MHzPLLMode.WideLoopBW)
            {
                m_Target100MHzLoopBW = 60;
            }

            totalLoopGain = m_Target100MHzLoopBW * referenceFreqUnderestimationFactor / (1.321 * DetermineSlopeAtTuneVoltage(setToNominalValue));

            // need to account for voltage divider presented by LO speed up in this equation
            totalLoopGain /= 2.0;

            // Gain of the level converter
            if (m_Ref100MHZPLLAmpMode == Vcxo100MHzPLLMode.WideLoopBW)
            {
                totalLoopGain /= 4.715;
            }
            else
            {
                totalLoopGain /= 1.237;
            }

            // Maps loop gain g to 256·g/(g+1), which stays below 256 for any positive g and
            // approaches it as g grows; the int cast then drops the fraction.
            gainInPWMCnts = (256 * totalLoopGain / (totalLoopGain + 1));

            // Written through the cached property, so the latch changes only when the count does.
            RefVcxo100MHzPLLLoopGainAlign = (int)gainInPWMCnts;
        }

        /// <summary>
        /// Determines the VCXO tuning slope at the tune voltage from the tuning curve coefficients.
        /// </summary>
        /// <param name="setToNominalValue"></param>
        /// <returns></returns>
        protected virtual double DetermineSlopeAtTuneVoltage(bool setToNominalValue)
        {
            // Evaluates the derivative of the tuning-curve polynomial, the sum over i from 1 to 7
            // of c[i]·i·v^(i−1), with counter always equal to i; the constant term c[0] drops out.
            // Example: c[1] = 2 and c[2] = 0.5 with the rest zero give, at v = 12, 2 + 0.5·2·12 =
            // 14.
            int counter = 1;
            // Nominal mode uses a fixed 12 V instead of the current tune voltage.
            double desiredTuneVoltage = setToNominalValue == false ? Ref100MHZTuneVoltage : 12.0;

            double slope = 0.0;

            for (int i = 1; i < m_TuningCurveCoefficients.Length; i++)
            {
                slope += m_TuningCurveCoefficients[i] * counter * Math.Pow(desiredTuneVoltage, counter - 1);
                counter++;
            }

            // All-zero coefficients or a zero tune voltage give the fixed fallback slope.
            if ((slope == 0.0) || (desiredTuneVoltage == 0.0))
            {
                // 170 is correct for a tune voltage of 12.0 and has been validated with the PLL model
                return 170.0;
            }
            else
            {
                return slope;
            }
        }

        /// <summary>
        /// Whenever we get a changed row in the VCXOTuningCurve cal file, update the row value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void VCXOTuningCurveRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Cal rows are 1-based: row n stores coefficient n−1, so rows 1 to 8 fill the eight
            // coefficients, and row 0 or negative rows are ignored. Each accepted row flags a gain
            // recalculation, which SetTimebaseState acts on at its next call.
            int index = e.Index;
            double value = e.Value;
            if (index > 0)
            {
                m_NeedPllGainCalc = true;
                m_TuningCurveCoefficients[index - 1] = value;
            }
        }

        /// <summary>
        /// Whenever we get a changed row in the VCXOLoopBandwidth cal file, update the row value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void VCXOLoopBandwidthRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Rows above 0 set RefVCXOTuneVoltage; a recalculation is flagged only when the value
            // moves by at least 0.1, so a 0.05 change updates the voltage without forcing a
            // resettle.
            int index = e.Index;
            double value = e.Value;
            if (index > 0)
            {
                if (Math.Abs(value - RefVCXOTuneVoltage) >= 0.1)
                {
                    m_NeedPllGainCalc = true;
                }
                RefVCXOTuneVoltage = value;
            }
        }

        /// <summary>
        /// Overrides the base handler with no action; the 10 MHz DAC value is taken from
        /// ReferenceMainTimebase10MHzRowChanged instead.
        /// </summary>
        protected override void Timebase10MHzRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Currently doing nothing for the Perf LO Board.
        }

        /// <summary>
        /// Only row 1 is used; its value is cast to uint, dropping the fraction, and becomes
        /// InternalTimebaseDacValue.
        /// </summary>
        protected virtual void ReferenceMainTimebase10MHzRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index == 1)
            {
                uint value = (uint)e.Value;
                InternalTimebaseDacValue = value;
            }
        }

        /// <summary>
        /// Fills a cal file from the pots record: requires exactly three indices, reads the record,
        /// replaces both pot bytes with the values held in the pots' own EEPROMs, then checks the
        /// stored checksum against one computed over all 12 bytes. Any failure throws before the
        /// file is touched. Index 0 receives the date, 1 and 2 the pots, and any other index
        /// throws.
        /// </summary>
        protected void ReadPotsAdjust(BasicCalFile file)
        {
            PotsData dataTable;
            if ((file.Indices == null) ||
               (file.Indices.Count != 3)) // Should be 14, but we don't want to change it because of field calibration
            {
                string msg = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0}; DataTable count error", 
                                           file.FileName);
                throw new Exception(msg);
            }

            dataTable = new PotsData(RefPotsAdjustLatch);
            dataTable.Read();

            // Read EEprom
            var value100MHzVCXOTankEeprom = new byte[1];
            var valueALCEeprom = new byte[1];

            Ref100MHZVCXOTankEeprom.Get(1, value100MHzVCXOTankEeprom, 0);
            dataTable.RefLoCenterPot = value100MHzVCXOTankEeprom[0];
            Ref300MHZALCEeprom.Get(1, valueALCEeprom, 0);
            dataTable.LoMultAlcLevelPot = valueALCEeprom[0];

            // The stored checksum is kept in network byte order, so it is converted to host order
            // before the comparison.
            if (IPAddress.NetworkToHostOrder(dataTable.CheckSum) != dataTable.ComputeFullChecksum()) // Use LPR1CheckSum to compare
            {
                string msg = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0} Checksum failure", RefPotsAdjustLatch.Name);
                throw new Exception(msg);
            }
            foreach (int i in file.Indices)
            {
                switch (i)
                {
                    case 0:
                        file[i] = EepromConverter.ConvertEepromDataToCalData(dataTable.DateTime);
                        break;

                    case (int)EepromCalDataEnum.RefLOCenteringPotIndex:
                        file[i] = dataTable.RefLoCenterPot;
                        break;

                    case (int)EepromCalDataEnum.LOMultALCLevelPotIndex:
                        file[i] = dataTable.LoMultAlcLevelPot;
                        break;

                    default:
                        string msg = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0}; DataTable overflow", 
                                                    file.FileName);
                        throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Inverse of ReadPotsAdjust: the record is built from the file's three rows without
        /// reading the EEPROM first, the checksum over all 12 bytes is stored in network order, the
        /// pot bytes are also written to their own EEPROMs, and the record itself is written last.
        /// </summary>
        protected void WritePotsAdjust(BasicCalFile file)
        {
            PotsData dataTable;
            double value;
            if ((file.Indices == null) ||
               (file.Indices.Count != 3)) // Should be 14, but we don't want to change it because of field calibration
            {
                string msg = string.Format("GenovaFrequencyReference::WritePotsAdjust: {0}; DataTable count error", 
                                           file.FileName);
                throw new Exception(msg);
            }

            dataTable = new PotsData(RefPotsAdjustLatch);
            foreach (int i in file.Indices)
            {
                value = file[i];
                switch (i)
                {
                    case 0:
                        dataTable.DateTime = (ulong)EepromConverter.ConvertCalDataToEepromData(
                                            value, EepromConverter.EepromDataType.UInt64);
                        break;

                    case (int)EepromCalDataEnum.RefLOCenteringPotIndex:
                        // Pot values are narrowed to byte, so only whole values from 0 to 255
                        // survive a write and read back unchanged.
                        dataTable.RefLoCenterPot = (byte)value;
                        break;

                    case (int)EepromCalDataEnum.LOMultALCLevelPotIndex:
                        dataTable.LoMultAlcLevelPot = (byte)value;
                        break;

                    default:
                        string msg = string.Format("GenovaFrequencyReference::WritePotsAdjust: {0}; DataTable overflow", 
                                                   file.FileName);
                        throw new Exception(msg);
                }
            }
            dataTable.CheckSum = IPAddress.HostToNetworkOrder(dataTable.ComputeFullChecksum());
            Ref100MHZVCXOTankEeprom.Set(1, new byte[] { dataTable.RefLoCenterPot }, 0);
            Ref300MHZALCEeprom.Set(1, new byte[] { dataTable.LoMultAlcLevelPot }, 0);
            dataTable.Write();
        }
        
        /// <summary>
        /// Reads one byte from a pot EEPROM: 1 selects the VCXO tank pot and 2 the 300 MHz ALC pot.
        /// Any other selection reads nothing and returns 0.
        /// </summary>
        private int ReadDigitalPotEEPROM(int digPotSelection)
        {
            // Read EEPROM
            byte[] valueEeprom = new byte[1] { 0 };

            switch (digPotSelection)
            {
                case 1:
                    Ref100MHZVCXOTankEeprom.Get(1, valueEeprom, 0);
                    break;
                case 2:
                    Ref300MHZALCEeprom.Get(1, valueEeprom, 0);
                    break;
            }
            return (valueEeprom[0]);
        }


        /// <summary>
        /// Dispatches by file number: 617 timebase DAC adjust, 618 pots, 610 fault-detective data.
        /// Other numbers are traced as informational and leave the file untouched.
        /// </summary>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.TimebaseFreqFileNum:
                    Read10MHzFreqDACAdjust(file);
                    break;

                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    ReadPotsAdjust(file);
                    break;

                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    ReadFaultDetectiveData(file, RefFaultDetLatch);
                    break;

                default:
                    PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::ReadCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        /// <summary>
        /// Write counterpart of ReadCalFile with the same file numbers; other numbers are only
        /// traced.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.TimebaseFreqFileNum:
                    Write10MHzFreqDACAdjust(file);
                    break;

                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    WritePotsAdjust(file);
                    break;

                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    WriteFaultDetectiveData(file, RefFaultDetLatch);
                    break;

                default:
                    PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::WriteCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        /// <summary>
        /// Pots record in a 12-byte buffer: bytes 2 to 9 hold the date as a 64-bit value in
        /// BitConverter byte order, byte 10 the VCXO tank pot and byte 11 the ALC pot; the base
        /// class does the reading, writing and checksum.
        /// </summary>
        private class PotsData : EepromCalData
        {
            public ulong DateTime;
            public byte RefLoCenterPot;
            public byte LoMultAlcLevelPot;

            /// <summary>
            /// The base is given a byte count of 10 while the buffer holds 12; only
            /// ComputeFullChecksum widens the count to 12.
            /// </summary>
            public PotsData(EepromLatch eepromLatch) :
                base(eepromLatch, MAINPOTSEEPROMBYTELEN)
            {
                m_EepromData = new byte[MAINPOTSDATABYTELEN];
            }

            /// <summary>
            /// FromByteArrayToFields unpacks the buffer into the fields; any other direction packs
            /// the fields back. Bytes 0 and 1 are never touched here.
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    RefLoCenterPot = m_EepromData[MAINVCXOTANK100MHZINDEX];
                    LoMultAlcLevelPot = m_EepromData[MAINALC300MHZINDEX];
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(RefLoCenterPot), 0, m_EepromData, 10, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(LoMultAlcLevelPot), 0, m_EepromData, MAINALC300MHZINDEX, 1);
                }
            }

            /// <summary>
            /// Sets the byte count to 12 for the duration of the call so the base checksum covers
            /// the whole record, then restores it; if ComputeCheckSum throws, the count stays at
            /// 12.
            /// </summary>
            public short ComputeFullChecksum()
            {
                int realByteCount = m_ByteCount;
                m_ByteCount = MAINPOTSDATABYTELEN;

                short checkSum = ComputeCheckSum();

                m_ByteCount = realByteCount;

                return checkSum;
            }

        }

    }
}
