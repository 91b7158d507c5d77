/*
 * Builds a 16-bit switch word for the first LO multiplier chain and sets the amplifier-enable and
 * attenuator latches that go with it. Each stage helper ORs its bits into m_curSwitchValue and
 * never clears any. A caller must therefore zero CurSwitchValue, call SetupSwitch and optionally
 * SetupSecondLOSwitch, then call SetLatchValue to write the accumulated word through SWALL. The
 * word uses bit 1 for the x8 stage, bit 2 for SW3, bits 5–6 for the x4 stage, bit 7 for SW12, bits
 * 10–11 for the x2 stage, bit 12 for SW4_5 and bit 13 for the second LO path. Attenuation comes
 * from two 25-entry calibration lists, indexed by a band number 0–24 that SetupAttenuatorValue
 * derives from the center frequency, so Init must run before any attenuator call.
 */
namespace HADS
{
    using System;
    using System.Collections.Generic;

    // this is a switch sequence controller.  Measurement settings may also be set.
    public class MulSwitch : LogicalMeasHW
    {
        // combination switches for the first LO module
        public Latch SW1_2;
        public Latch SW3;
        public Latch SW4_5;
        public Latch SW6_8;
        public Latch SW7;
        public Latch SW9;
        public Latch SW10_11;
        public Latch SW12;
        public Latch SW13_14;
        public Latch SWALL;

        public LatchIncreaseSpeed Att941Latch;
        public LatchIncreaseSpeed AttPeLatch;

        public Latch AMP1000Enable;
        public Latch AMP312Enable;
        public Latch AMP903Enable;
        public Latch AMP962Enable;
        public Latch AMPEnableALL;
        /// <summary>
        /// Last multiplication count sent to the amplifier latch. It starts at 0, so the first
        /// SetAMPEnable call always writes.
        /// </summary>
        private byte m_curMulNumber = 0;

        // storage for current switch values
        private ushort m_curSwitchValue = 0;
        // previous switch values
        private ushort m_lastSwitchValue = 0;
        // assuming the 941 and 43704 are used these calibration values are according
        // to a constant NF=6dB contour calibration of the signal processor
        List<double> MulPe43704CalValues;
        List<double> MulC941Alp3eCalValues;

        /// <summary>
        /// Setting 0 here is the only way to clear bits, since every other method in this class
        /// only ORs into the word.
        /// </summary>
        public ushort CurSwitchValue
        {
            get
            {
                return m_curSwitchValue;
            }
            set { m_curSwitchValue = value; }
        }

        public override void Bind(HardwareManager hdMgr)
        {
            SWALL.Bind(hdMgr);
            SW1_2.Bind(hdMgr);
            SW3.Bind(hdMgr);
            SW4_5.Bind(hdMgr);
            SW6_8.Bind(hdMgr);
            SW7.Bind(hdMgr);
            SW9.Bind(hdMgr);
            SW10_11.Bind(hdMgr);
            SW12.Bind(hdMgr);
            SW13_14.Bind(hdMgr);

            Att941Latch.Bind(hdMgr);
            AttPeLatch.Bind(hdMgr);
            AMP1000Enable.Bind(hdMgr);
            AMP312Enable.Bind(hdMgr);
            AMP903Enable.Bind(hdMgr);
            AMP962Enable.Bind(hdMgr);
            AMPEnableALL.Bind(hdMgr);
        }

        public override void Init()
        {
            MulPe43704CalValues = new List<double>() {
                0, 0, 3 ,2 ,0 ,
                5 ,2 ,0 ,5 ,2 ,
                2 ,2 ,0 ,5 ,5 ,
                2 ,5 ,2 ,2 ,0 ,
                5 ,2 ,2 ,2 ,2
            };

            MulC941Alp3eCalValues = new List<double>() {
                15, 15 ,15 ,15 ,15,
                12, 12 ,10 ,12 ,12,
                12, 8  ,6  ,10 ,10,
                4,  10 ,8  ,5  ,6,
                8,  10 ,4  ,8  ,8
            };

            SetAMPEnable();
        }

        public virtual void SetupSwitch(double LO1stVCOInput, uint MulCount, double centerFreq)
        //LO1stVCOInput 是注入锁相环的频率
        {
            // Amplifier enables are set first. This throws for any count other than 1, 2, 4 or 8
            // when it differs from the cached count.
            SetAMPEnable((byte)MulCount);
            ushort sw4_5Value;
            ushort sw3Value = 0;
            ushort sw12Value = 0;
            // Each stage helper receives the input to its own doubler: the x4 helper gets twice
            // the VCO input and the x8 helper four times. Worked example for count 4 and a 3 GHz
            // input: Mul_X2 sees 6 GHz and sets 0b10 at bits 10–11 (0x0800), Mul_X4 sees 12 GHz
            // and sets 0b01 at bit 5 (0x0020), SW3 adds 0x0004 and SW4_5 adds 0x1000, giving
            // 0x1824.
            switch (MulCount)
            {

                case 2:
                    Mul_X2(LO1stVCOInput);
                    // For count 2 only the x2 stage bits are added; SW3, SW4_5 and SW12 stay 0.
                    sw4_5Value = 0b0; // default position
                    break;

                case 4:
                    Mul_X2(LO1stVCOInput);
                    sw4_5Value = 0b1;
                    LO1stVCOInput *= 2;
                    Mul_X4(LO1stVCOInput);
                    sw3Value = 0b1;
                    sw12Value = 0b0;
                    break;

                case 8:
                    Mul_X2(LO1stVCOInput);
                    sw4_5Value = 0b1;
                    LO1stVCOInput *= 2;
                    Mul_X4(LO1stVCOInput);
                    sw12Value = 0b1;
                    sw3Value = 0b0;
                    LO1stVCOInput *= 2;
                    Mul_X8(LO1stVCOInput);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("MulCount", "倍频数不在限定范围内.");
            }

            // A zero field adds nothing here, so a 0 relies on that bit already being clear in the
            // word.
            m_curSwitchValue |= (ushort)(sw3Value << 2);
            m_curSwitchValue |= (ushort)(sw4_5Value << 12);
            m_curSwitchValue |= (ushort)(sw12Value << 7);
            // Attenuators follow the signed center frequency. A value outside every band throws
            // after the switch bits have been ORed in, but before anything is written to the
            // switch latch.
            SetupAttenuatorValue(centerFreq);
        }

        public virtual void SetupSecondLOSwitch(byte value)
        {
            ushort tmp = value;
            // The value is shifted without masking: 1 sets bit 13, 0 adds nothing, and any higher
            // bits of value land in bits 14–15.
            m_curSwitchValue |= (ushort)(tmp << 13);
        }

        /// <summary>
        /// Picks the x2 stage setting from the doubled frequency and places it in bits 10–11. (3.9,
        /// 5.2] GHz gives 0b01, (5.2, 6.6] gives 0b10, (6.6, 8.2] gives 0b11, and anything else
        /// gives 0b00.
        /// </summary>
        private void Mul_X2(double LO1stVCOInput)
        {
            ushort sw6_8Value;
            double tmpInput = LO1stVCOInput * 2.0;

            if (tmpInput > 3.9E9 && tmpInput <= 5.2E9)
            {
                sw6_8Value = 0b01;
            }
            else if (tmpInput > 5.2E9 && tmpInput <= 6.6E9)
            {
                sw6_8Value = 0b10;
            }
            else if (tmpInput > 6.6E9 && tmpInput <= 8.2E9)
            {
                sw6_8Value = 0b11;
            }
            else
            {
                sw6_8Value = 0b00;
            }
            m_curSwitchValue |= (ushort)(sw6_8Value << 10);
        }

        /// <summary>
        /// Same idea for the x4 stage with half-open ranges, placed in bits 5–6. [7.7, 10.3) GHz
        /// gives 0b00, [10.3, 13) gives 0b01, [13, 16.4) gives 0b10, and every other frequency,
        /// below 7.7 GHz included, gives 0b11.
        /// </summary>
        private void Mul_X4(double LO1stVCOInput_Mul_X2)
        {
            ushort sw10_11Value;
            double tmpInput = LO1stVCOInput_Mul_X2 * 2.0;

            if (tmpInput >= 7.7E9 && tmpInput < 10.3E9)
            {
                sw10_11Value = 0b00;
            }
            else if (tmpInput >= 10.3E9 && tmpInput < 13E9)
            {
                sw10_11Value = 0b01;
            }
            else if (tmpInput >= 13E9 && tmpInput < 16.4E9)
            {
                sw10_11Value = 0b10;
            }
            else
            {
                sw10_11Value = 0b11;
            }
            m_curSwitchValue |= (ushort)((uint)sw10_11Value << 5);
        }

        /// <summary>
        /// Sets bit 1 only for a doubled frequency above 21 and up to 27 GHz. Exactly 21 GHz
        /// matches the first range and gives 0, and frequencies outside 15.4–27 GHz also give 0.
        /// </summary>
        private void Mul_X8(double LO1stVCOInput_Mul_X4)
        {
            byte sw13_14Value = 0;
            double tmpInput = LO1stVCOInput_Mul_X4 * 2.0;

            if (tmpInput >= 15.4E9 && tmpInput <= 21E9)
            {
                sw13_14Value = 0;
            }
            else if (tmpInput >= 21E9 && tmpInput <= 27E9)
            {
                sw13_14Value = 1;
            }
            m_curSwitchValue |= (ushort)(sw13_14Value << 1);
        }

        public void SetLatchValue()
        {
            // An unchanged word is not rewritten, and m_lastSwitchValue is updated only when a
            // write happens.
            ushort newSwitchValue = m_curSwitchValue;

            if (m_lastSwitchValue != newSwitchValue)
            {
                m_lastSwitchValue = newSwitchValue;
                SWALL.Set(newSwitchValue);
            }
        }

        private void SetAMPEnable(byte byMul = 1)
        {
            // Counts 1 and 2 both turn all amplifiers off, 4 writes 0b1110 and 8 writes 0b1111. A
            // repeated count writes nothing.
            if (m_curMulNumber != byMul)
            {
                m_curMulNumber = byMul;
                switch (byMul)
                {
                    case 1: //关闭全部放大器
                    case 2:
                        AMPEnableALL.Set((byte)0);
                        break;
                    case 4:
                        AMPEnableALL.Set((byte)0b1110);
                        break;
                    case 8:
                        AMPEnableALL.Set((byte)0b1111);
                        break;
                    default:
                        {
                            throw new ArgumentOutOfRangeException("MulCount", "倍频数不在限定范围内.");
                        }
                }
            }
        }

        // setup the attenuators/pads for the current center frequency
        public virtual void SetupAttenuatorByBreakIndex(int breakIndex)
        {
            try
            {
                // The 941 value is doubled before masking to 5 bits, so entry 5 (12) gives 24
                // (0b11000). The PE value is bit-inverted within 5 bits, so entry 5 (5) gives
                // 0b11010 (26) and entry 0 (0) gives 0b11111.
                Att941Latch.Set(((int)(MulC941Alp3eCalValues[breakIndex] * 2)) & 0b11111);
                AttPeLatch.Set((~((int)(MulPe43704CalValues[breakIndex])) & (0b11111)));
            }
            catch (Exception ex)
            {
                // Any failure, such as an index outside 0–24 or lists not yet created by Init,
                // surfaces as a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        // setup the attenuators/pads for the current center frequency
        public virtual void SetupAttenuatorValue(double centerFreq)
        {
            // Adjacent bands overlap by about 10 MHz and the first matching branch wins, so a
            // shared edge goes to the lower band. For example, 1.355 GHz lies in both the band 2
            // and band 3 ranges and gives 2, while 5 GHz gives band 7.
            byte band = 0;
            // Every frequency up to 30 MHz, negative ones included, ends in band 0.
            if (centerFreq < -8e+7)
            {
                band = 0;
            }
            else if (centerFreq >= -8e+7 && centerFreq <= 3e+7)
            {
                band = 0;
            }
            else if (centerFreq >= 2e+7 && centerFreq <= 4.8E+8)
            {
                band = 1;
            }
            else if (centerFreq >= 4.7E+8 && centerFreq <= 1.36E+9)
            {
                band = 2;
            }
            else if (centerFreq >= 1.35E+9 && centerFreq <= 1.88E+9)
            {
                band = 3;
            }
            else if (centerFreq >= 1.87E+9 && centerFreq <= 3.055E+9)
            {
                band = 4;
            }
            else if (centerFreq >= 3.045E+9 && centerFreq <= 4.28E+9)
            {
                band = 5;
            }
            else if (centerFreq >= 4.27E+9 && centerFreq <= 4.48E+9)
            {
                band = 6;
            }
            else if (centerFreq >= 4470000000 && centerFreq <= 7.55E+9)
            {
                band = 7;
            }
            else if (centerFreq >= 7.54E+9 && centerFreq <= 8.28E+9)
            {
                band = 8;
            }
            else if (centerFreq >= 8.27E+9 && centerFreq <= 8.48E+9)
            {
                band = 9;
            }
            else if (centerFreq >= 8.47E+9 && centerFreq <= 9.06E+9)
            {
                band = 10;
            }
            else if (centerFreq >= 9.05E+9 && centerFreq <= 1.086E+10)
            {
                band = 11;
            }
            else if (centerFreq >= 1.085E+10 && centerFreq <= 1.1375E+10)
            {
                band = 12;
            }
            else if (centerFreq >= 1.1365E+10 && centerFreq <= 1.276E+10)
            {
                band = 13;
            }
            else if (centerFreq >= 1.275E+10 && centerFreq <= 1.456E+10)
            {
                band = 14;
            }
            else if (centerFreq >= 1.455E+10 && centerFreq <= 1.608E+10)
            {
                band = 15;
            }
            else if (centerFreq >= 1.607E+10 && centerFreq <= 1.635E+10)
            {
                band = 16;
            }
            else if (centerFreq >= 1.634E+10 && centerFreq <= 1.856E+10)
            {
                band = 17;
            }
            else if (centerFreq >= 1.855E+10 && centerFreq <= 2.056E+10)
            {
                band = 18;
            }
            else if (centerFreq >= 2.055E+10 && centerFreq <= 2.0845E+10)
            {
                band = 19;
            }
            else if (centerFreq >= 2.0835E+10 && centerFreq <= 2.256E+10)
            {
                band = 20;
            }
            else if (centerFreq >= 2.255E+10 && centerFreq <= 2.456E+10)
            {
                band = 21;
            }
            else if (centerFreq >= 2.455E+10 && centerFreq <= 2.5495E+10)
            {
                band = 22;
            }
            else if (centerFreq >= 2.5485E+10 && centerFreq <= 2.555E+10)
            {
                band = 23;
            }
            else if (centerFreq >= 2.554E+10 && centerFreq <= 2.675E+10)
            {
                band = 24;
            }
            else
            {
                // Frequencies above 26.75 GHz reach here and throw before any attenuator latch is
                // touched.
                throw new ArgumentOutOfRangeException("MulCount", "频率不在限定范围内.");
            }
            SetupAttenuatorByBreakIndex(band);
        }
    }
}
