/*
 * Drives the 100 MHz VCXO PLL bandwidth through Ref100MHZPLLZeroLatch instead of the base class's
 * gain-zero latch. The same 0/1/2 code goes into both the zero and pole latches. The loop-gain
 * calculation uses this board's cu constants and can switch in a coarse gain range when the needed
 * ratio is large. Bind must run before Init, because Init writes the zero latch before the base
 * Init runs.
 */
using System;

using PelraRel.Physics;
using PelraRel.SA;

namespace HADS
{
    public class GenovaFrequencyReferencePlusP1 : GenovaFrequencyReferencePlus
    {
        /// <summary>
        /// These codes go to both the zero and the pole latch. The base class writes 0/2/3 to its
        /// own latches instead.
        /// </summary>
        private const int PllGainPoleNarrowValue = 0;
        private const int PllGainPoleWideValue = 1;
        private const int PllGainPoleXWideValue = 2;

        /// <summary>
        /// PLL Gain pole latches
        /// </summary>
        public Latch Ref100MHZPLLZeroLatch; // holds the actual anlog information to the PLL

        /// <summary>
        /// Decodes only the zero latch. Any code other than 0, 1 or 2 reads back as NarrowLoopBW.
        /// </summary>
        public override GenovaFrequencyReference.Vcxo100MHzPLLMode Ref100MHZPLLAmpMode
        {
            get
            {
                int retVal = -1;
                Ref100MHZPLLZeroLatch.Get(ref retVal);
                switch (retVal)
                {
                    case PllGainPoleNarrowValue:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW;
                    case PllGainPoleWideValue:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.WideLoopBW;
                    case PllGainPoleXWideValue:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.XWideLoopBW;
                    default:
                        return GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW;
                }
            }
            set
            { // Sets the amplifier gain in the VCXO PLL
                // The comparison uses the cached mode, not the latch, so setting the current mode
                // again writes nothing. A real change sets m_NeedPllGainCalc, which makes the next
                // SetTimebaseState recompute the loop gain.
                if (m_Ref100MHZPLLAmpMode != value)
                {
                    m_Ref100MHZPLLAmpMode = value;
                    switch (value)
                    {
                        case GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW:
                            Ref100MHZPLLZeroLatch.Set(PllGainPoleNarrowValue, false);
                            Ref100MHZPLLPoleLatch.Set(PllGainPoleNarrowValue, false);
                            break;
                        case GenovaFrequencyReference.Vcxo100MHzPLLMode.WideLoopBW:
                            Ref100MHZPLLZeroLatch.Set(PllGainPoleWideValue, false);
                            Ref100MHZPLLPoleLatch.Set(PllGainPoleWideValue, false);
                            break;
                        case GenovaFrequencyReference.Vcxo100MHzPLLMode.XWideLoopBW:
                            Ref100MHZPLLZeroLatch.Set(PllGainPoleXWideValue, false);
                            Ref100MHZPLLPoleLatch.Set(PllGainPoleXWideValue, false);
                            break;
                    }
                    m_NeedPllGainCalc = true;
                }
            }
        }
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            Ref100MHZPLLZeroLatch.Bind(hwMgr);
        }

        public override void Init()
        {
            // Presets narrow in hardware, because the base Init's Ref100MHZPLLAmpMode =
            // NarrowLoopBW skips the latch writes when the cached mode is already narrow.
            Ref100MHZPLLZeroLatch.Set(PllGainPoleNarrowValue, false);
            base.Init();
        }

        /// <summary>
        /// replaced to incoporate latest gain setting equations in base
        /// </summary>
        /// <param name="phaseDetectorFreq"></param>
        /// <param name="setToNominalValue"></param>
        protected override void Calculate100MHZPllGainSetting(double phaseDetectorFreq, bool setToNominalValue)
        {
            // The ratio of 600 MHz to the phase detector frequency; with the internal reference's
            // 100 MHz this is 6.
            double lfrd = 600.0E6 / (phaseDetectorFreq);
            double bw;
            double cu;
            double tFlt = 0.51; // modded to 0.51 (Loop Filter Capacitor) and adjusting for 3.0 series performance for full SS and 3.25 and 3.5 RBW.
            double plld = 2.0 * 3.341;
            
            switch (Ref100MHZPLLAmpMode)
            {
                case GenovaFrequencyReference.Vcxo100MHzPLLMode.NarrowLoopBW:
                    bw = 15.0;
                    cu = 1.0168; // Change due to drastically different gain settings
                    break;
                case GenovaFrequencyReference.Vcxo100MHzPLLMode.WideLoopBW:
                    bw = 60.0;
                    cu = 1.073; // Change due to drastically different gain settings
                    break;
                case GenovaFrequencyReference.Vcxo100MHzPLLMode.XWideLoopBW:
                default:
                    bw = 120.0;
                    cu = 1.1556; // Change due to drastically different gain settings
                    break;
            }
            // The loop-gain ratio the PLL needs to reach bandwidth bw at the current tune-voltage
            // slope.
            double vt = bw * lfrd / (tFlt * DetermineSlopeAtTuneVoltage(setToNominalValue) * 6.0); // constants for 6 div ratio of 10.714 MHz
            double idealLoopGainRatio = vt /(plld * cu);
            // Above 10, the gain range latch is set to 1 and cu is scaled by 18.753, so a ratio of
            // 20 drops to about 1.07. This keeps the later 256-step mapping away from its
            // saturated end.
            if (idealLoopGainRatio > 10.0)
            {
                Ref100MHZPLLGainRangeLatch.Set(0x0001, false);
                cu *= 18.753;
                idealLoopGainRatio = vt / (plld * cu);
            }
            else
            {
                Ref100MHZPLLGainRangeLatch.Set(0x0000, false);
            }

            // Maps ratio r in [0, ∞) onto [0, 256): r = 1 gives 128 and r = 3 gives 192.
            double idealLoopGain = (256 * idealLoopGainRatio) / (idealLoopGainRatio + 1);

            // An exact integer is used directly. Otherwise the code checks the integers just above
            // and below, such as 128 and 127 for 127.6.
            if (Math.Round(idealLoopGain) == idealLoopGain)
            {
                RefVcxo100MHzPLLLoopGainAlign = (int)idealLoopGain;
            }
            else
            {
                double newLoopGainH = Math.Ceiling(idealLoopGain);
                double newLoopGainL = Math.Floor(idealLoopGain);

                // g/(256-g) inverts the mapping back to a ratio, and multiplying by plld*cu
                // recovers the vt that each integer gain would give.
                double fNewH = plld * (-newLoopGainH / (newLoopGainH - 256)) * cu;
                double fNewL = plld * (-newLoopGainL / (newLoopGainL - 256)) * cu;

                double newBWH = tFlt * fNewH * DetermineSlopeAtTuneVoltage(setToNominalValue) * 6.0 / lfrd;
                double newBWL = tFlt * fNewL * DetermineSlopeAtTuneVoltage(setToNominalValue) * 6.0 / lfrd;
                double newDiffH = Math.Abs(newBWH - bw) / bw;
                double newDiffL = Math.Abs(newBWL - bw) / bw;

                // Whichever candidate's bandwidth is relatively closer to bw wins. On a tie the
                // lower gain is kept.
                RefVcxo100MHzPLLLoopGainAlign = (newDiffH < newDiffL) ? (int)newLoopGainH : (int)newLoopGainL;
            }
        }

    }
}
