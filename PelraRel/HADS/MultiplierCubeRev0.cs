/*
 * Turns a requested center frequency into a first-LO plan and drives the hardware for it.
 * SetupCenterFrequency chooses the IF, a first LO of center plus or minus IF, and a multiplication
 * count of 2, 4 or 8 from fixed frequency ranges. SetupCenterFrequencyEx makes the same choice
 * from a sweep segment's route and its second LO frequency. Both then divide the LO by the count
 * to get the VCO input, zero the MulSwitch word, let MulSwitch add switch, amplifier and
 * attenuator settings, and add the second-LO filter bit for the IF before writing the word once.
 * Second LO programming goes through SecondLoLatch from register maps, with lock interrupts paused
 * around the writes.
 */
namespace HADS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PelraRel.Physics;
    using System.Threading;
    using PelraRel.Physics.Logging;

    public class MultiplierCubeRev0 : Multiplier
    {
        /// <summary>
        /// Bind must resolve all three peers before Init or any setup call, since the methods below
        /// use them directly.
        /// </summary>
        public MulSwitch m_SwitchCtrl;
        public SecondLOInterrupt m_SecondLoInerrupt;
        public Synthesizer m_SweepSynthesizer;
        private const int NewAddBands = 1;
        public Latch SecondLoLatch;
        public Latch AnalogMuxLatch;
        public Latch MulLatchSw11Latch;

        public override void Bind(HardwareManager hdMgr)
        {
            SecondLoLatch.Bind(hdMgr);
            AnalogMuxLatch.Bind(hdMgr);
            MulLatchSw11Latch.Bind(hdMgr);
            m_SwitchCtrl = hdMgr.GetHardware("MulSwitchCtrl") as MulSwitch;
            m_SecondLoInerrupt = hdMgr.GetHardware("secondLOInterrupt") as SecondLOInterrupt;
            m_SweepSynthesizer = hdMgr.GetHardware("Synthesizer") as Synthesizer;
        }

        public override void Init()
        {
            // Dictionary.Add throws on a duplicate key, so Init can fill these maps only once per
            // instance.
            InitDictionary(1, m_LO_2nd_RegisterMapFor4000Init);
            InitDictionary(2, m_LO_2nd_RegisterMapFor4000);
            InitDictionary(3, m_LO_2nd_RegisterMapFor3995);
            // The Sw11 latch is driven low, then high, with a one-second pause after each step, so
            // Init blocks for over two seconds.
            MulLatchSw11Latch.Set(0);
            Thread.Sleep(1000);
            MulLatchSw11Latch.Set(1);
            Thread.Sleep(1000);
            foreach (KeyValuePair<string, uint> kvp in m_LO_2nd_RegisterMapFor4000Init)
            {
                // Each register word is shifted left one bit before writing, as in
                // SetupSecondLOFreq. The initial writes are separated by 10 ms each.
                SecondLoLatch.Set(kvp.Value << 1);
                Thread.Sleep(10);
            }
            // Sets bit 13, the 4 GHz IF filter path, matching the default second LO frequency of 4
            // GHz. It is ORed onto whatever word MulSwitch currently holds and written at once.
            m_SwitchCtrl.SetupSecondLOSwitch(1);
            m_SwitchCtrl.SetLatchValue();
            m_SRQnMask = 0;
        }

        public override void InitDictionary(uint index, Dictionary<string, uint> dictionary)
        {
            switch (index)
            {
                case 1:
                    dictionary.Add("Powerdown", 0x01000002);
                    dictionary.Add("RefDiv", 0x02000001);
                    dictionary.Add("Freq Integer Part", 0x03000028);
                    dictionary.Add("Freq Fractional Part", 0x04000000);
                    dictionary.Add("Aux SPI", 0x05000005);
                    dictionary.Add("SD CFG", 0x060307CE);
                    dictionary.Add("Lock Detect", 0x070000CD);
                    dictionary.Add("Analog EN", 0x0801BEFF);
                    dictionary.Add("Charge Pump", 0x099FFFFF);
                    dictionary.Add("AuxSPI Trigger", 0x0A0063C6);
                    dictionary.Add("PD", 0x0B078075);
                    dictionary.Add("Exact Freq", 0x0C000000);
                    dictionary.Add("GPO", 0x0F000081);
                    break;

                case 2:
                    dictionary.Add("Freq Integer Part", 0x03000028);
                    dictionary.Add("Freq Fractional Part", 0x04000000);
                    dictionary.Add("SD CFG", 0x060307CE);
                    dictionary.Add("Lock Detect", 0x070000CD);
                    dictionary.Add("Charge Pump", 0x099FFFFF);
                    break;

                case 3:
                    dictionary.Add("Freq Integer Part", 0x03000027);
                    dictionary.Add("Freq Fractional Part", 0x04F33333);
                    dictionary.Add("SD CFG", 0x06030F4E);
                    dictionary.Add("Lock Detect", 0x07000CCD);
                    dictionary.Add("Charge Pump", 0x09BFFFFF);
                    break;
            }
        }

        public override bool SetupCenterFrequency(double centerFreq)
        {
            // Range selection uses the magnitude, but the signed value is passed on to
            // SetupSwitch, where negative frequencies select attenuator band 0.
            CurrentFreq = Math.Abs(centerFreq);

            // various center frequencies are converted to first LO0 input sweep
            // frequencies via mixers and switches
            // see top level hardware block diagram for first LO signal flow

            this.LO1stVCOInput = 0.0;
            uint mulCount = 2;

            // IF is reset on every call so an earlier 8.735 GHz choice does not carry over; only
            // the 3.045–7.55 GHz branch changes it.
            this.IF = 4.735E9;

            // The LO signal flows through the three multipliers (in right to left order, e.g. bfpMul_x2 is first)
            // so the signal path has to be calculated starting from lowest center frequency to highest center frequency.

            if (CurrentFreq >= 0.0
              && CurrentFreq <= 3.055E9)
            {
                LO1stOutput = CurrentFreq + this.IF;
            }
            else if (CurrentFreq > 3.045E9
              && CurrentFreq <= 7.55E9)
            {
                // Worked example for 5 GHz: IF 8.735 GHz, first LO 13.735 GHz, count 4 and VCO
                // input 3.43375 GHz. MulSwitch then sees 6.8675 GHz at the x2 stage (0b11) and
                // 13.735 GHz at the x4 stage (0b10), and the 8.735 GHz IF leaves bit 13 clear.
                IF = 8.735E9;
                LO1stOutput = CurrentFreq + this.IF;
                mulCount = 4;
            }
            else if (CurrentFreq > 7.54E9
              && CurrentFreq <= 2.7E10)
            {
                if (CurrentFreq <= 1.1375E10)
                {
                    LO1stOutput = CurrentFreq + this.IF;
                    mulCount = 4;
                }
                else if (CurrentFreq <= 2.0845E10
                  && CurrentFreq >= 2.055E10)
                {
                    LO1stOutput = CurrentFreq - this.IF;
                    mulCount = 4;
                }
                else
                {
                    // For 15 GHz this gives an LO of 19.735 GHz and a VCO input of 2.466875 GHz.
                    // For 25 GHz it gives an LO of 20.265 GHz and a VCO input of 2.533125 GHz.
                    mulCount = 8;
                    if (CurrentFreq <= 2.056E10)
                    {
                        LO1stOutput = CurrentFreq + this.IF;
                    }
                    else
                    {
                        LO1stOutput = CurrentFreq - this.IF;
                    }
                }
            }
            else
            {
                // Above 27 GHz, or for NaN, nothing is written and false is returned.
                return false;
            }
            // divide the LO frequency by the multiplier count
            // of mulCount applied within the LO synthesizer
            LO1stVCOInput = LO1stOutput / mulCount;

            // first LO switches (0=sweep)
            m_SwitchCtrl.CurSwitchValue = 0;

            // determine switch path (e.g. check multiplier)
            m_SwitchCtrl.SetupSwitch(LO1stVCOInput, mulCount, centerFreq);

            // verify and set appropriate IF filter based on the requested IF
            SetupSecondLO_IFFrequency(IF);

            // Write latch value to hardware
            m_SwitchCtrl.SetLatchValue();

            return true;
        }

        public override bool SetupCenterFrequencyEx(double centerFreq, SweepSegmentInfo info)
        {
            // Unlike SetupCenterFrequency, no magnitude is taken here.
            CurrentFreq = centerFreq;

            LO1stVCOInput = 0.0;
            uint mulCount = 2;

            // info is dereferenced directly here, so it must not be null. A 4 GHz second LO gives
            // 4.735 GHz and 3.995 GHz gives 4.73 GHz, both values SetupSecondLO_IFFrequency
            // accepts.
            IF = info.VariableSecondLOFreq + 735E6;
            if (info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                LO1stOutput = centerFreq + IF;
            }
            else if (info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand1)
            {
                // Doubling the second LO gives 8.735 GHz for 4 GHz or 8.725 GHz for 3.995 GHz, the
                // two values mapped to the 8.7 GHz IF filter.
                IF = info.VariableSecondLOFreq * 2 + 735E6;
                LO1stOutput = centerFreq + IF;
                mulCount = 4;
            }
            else if (info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand2
              || info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand3)
            {
                LO1stOutput = centerFreq + IF;
                mulCount = 4;
            }
            else if (info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand4)
            {
                // The count switches from 4 to 8 above the synthesizer's frequency for break index
                // 13; at exactly that frequency count 4 is kept.
                double bandBreakFreq = m_SweepSynthesizer.GetFrequencyByBreakIndex(13);
                if (centerFreq <= bandBreakFreq)
                {
                    LO1stOutput = centerFreq + IF;
                    mulCount = 4;
                }
                else
                {
                    LO1stOutput = centerFreq + IF;
                    mulCount = 8;
                }
            }
            else if (info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand5
              || info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand6
              || info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand7
              || info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand8)
            {
                LO1stOutput = centerFreq + IF;
                mulCount = 8;
            }
            else if (info?.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand9)
            {
                // Same split at break index 20, but with the LO below the signal in both cases.
                double bandBreakFreq = m_SweepSynthesizer.GetFrequencyByBreakIndex(20);
                if (centerFreq <= bandBreakFreq)
                {
                    LO1stOutput = centerFreq - IF;
                    mulCount = 4;
                }
                else
                {
                    LO1stOutput = centerFreq - IF;
                    mulCount = 8;
                }
            }
            else
            {
                // Any route not listed above uses a low-side LO and count 8.
                LO1stOutput = centerFreq - IF;
                mulCount = 8;
            }

            // divide the LO frequency by the multiplier count
            // of mulCount applied within the LO synthesizer
            LO1stVCOInput = LO1stOutput / mulCount;

            // first LO switches (0=sweep)
            m_SwitchCtrl.CurSwitchValue = 0;

            // determine switch path (e.g. check multiplier)
            m_SwitchCtrl.SetupSwitch(LO1stVCOInput, mulCount, centerFreq);

            // setup the attenuator/pad for this frequency (external to LO module) from the cal data
            m_SwitchCtrl.SetupAttenuatorByBreakIndex(info.BandBreakIndex);

            // verify and set appropriate IF filter based on the requested IF
            SetupSecondLO_IFFrequency(IF);

            // Write latch value to hardware
            m_SwitchCtrl.SetLatchValue();

            return true;
        }

        /// <summary>
        /// A switch on double matches only exact values, so an IF that differs by rounding throws;
        /// 3.265 GHz is also accepted. Bit 13 is set for the 4 GHz filter, while the 8.7 GHz case
        /// adds nothing and relies on the word having been zeroed.
        /// </summary>
        protected override void SetupSecondLO_IFFrequency(double IF_Frequency)
        {
            switch (IF_Frequency)
            {
                case 3.265E9:
                case 4.73E9:
                case 4.735E9:
                    m_SwitchCtrl.SetupSecondLOSwitch(1); // use the 4 GHz IF filter
                    break;

                case 8.725E9:
                case 8.735E9:
                    m_SwitchCtrl.SetupSecondLOSwitch(0); // use the 8.7 GHz IF filter
                    break;

                default:
                    throw new ArgumentOutOfRangeException("IF_Frequency", "中频频率不在限定数值范围内.");
            }
        }

        public override bool SetupAnalogMuxValue(byte value)
        {
            // Only values 0–7 are written; larger ones return false with no hardware write.
            if (value > 7)
                return false;

            AnalogMuxLatch.Set(value);
            return true;
        }

        public override void SetupSecondLOFreq(double secondLOFreq)
        {
            // A request within 1 µHz of the cached frequency returns without touching the
            // interrupts or the latch.
            if (Math.Abs(secondLOFreq - m_SecondLOFreqInHz) < 0.000001)
            {
                return;
            }

            // disable interrupts while processing the update
            m_SecondLoInerrupt.LOInterruptEnableMask = 0; // must write 0 to disable
            // Only 4 GHz and 3.995 GHz have register maps. Any other value writes no registers and
            // leaves the cached frequency unchanged, yet still runs the interrupt re-enable below.
            if (Math.Abs(secondLOFreq - 4000000000) < 0.000001)
            {
                foreach (KeyValuePair<string, uint> kvp in m_LO_2nd_RegisterMapFor4000)
                {
                    // Unlike Init, these words are written back to back, with a single 1 ms pause
                    // after the last.
                    SecondLoLatch.Set(kvp.Value << 1);
                }
                Thread.Sleep(1);
                m_SecondLOFreqInHz = secondLOFreq;
            }
            else if (Math.Abs(secondLOFreq - 3995000000) < 0.000001)
            {
                foreach (KeyValuePair<string, uint> kvp in m_LO_2nd_RegisterMapFor3995)
                {
                    SecondLoLatch.Set(kvp.Value << 1);
                }
                Thread.Sleep(1);
                m_SecondLOFreqInHz = secondLOFreq;
            }
            // re-enable interrupts by setting the interrupt mask
            m_SecondLoInerrupt.InterruptRegister = SecondLOInterrupt.StatusBits.MaskRefIntBits;
            m_SecondLoInerrupt.LOInterruptEnableMask = SecondLOInterrupt.StatusBits.sencondLoUnLock;
        }

        /// <summary>
        /// Unlike SetupAnalogMuxValue, this writes the value without a range check.
        /// </summary>
        public override void SetAnalogMuxLatch(uint value)
        {
            AnalogMuxLatch.Set(value);
        }
    }
}
