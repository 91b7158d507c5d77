/*
 * Holds one RF preselector LO nulling calibration entry: the receiver settings it applies to
 * (input switch, IF path, preselector filter, attenuation, whole-MHz frequency) and an I/Q
 * correction pair centred on 2048. An entry is built either from a cal-file index, which is
 * decoded into settings, or from receiver settings, which ComputeRFPreselCalFileIndex packs into a
 * cal-file index. Key packs only the input switch, IF path and filter, so entries differing only
 * in attenuation or frequency share a Key, and CompareTo orders them by those two fields. The
 * correction is stored as raw I/Q or as magnitude/phase, and each accessor converts on read from
 * whichever form was last set. Normalize turns out-of-range I/Q into magnitude/phase form.
 */
using System;
using PelraRel.Physics;


namespace HADS
{
    public class RFPreselLONullingValue : IComparable<RFPreselLONullingValue>, IEquatable<RFPreselLONullingValue>
    {
        /// <summary>
        /// Stored in two bits (mask 3) in both Key and the cal-file index, so values must stay
        /// within 0 to 3.
        /// </summary>
        public enum InputSwitchSetting
        {
            eAttenBypass = 1,
            eAtten = 2,
            Preamp = 3
        }

        /// <summary>
        /// Two bits in Key but four bits in the cal-file index; IFPathFromType never returns
        /// dualWide.
        /// </summary>
        public enum IFFrequency
        {
            narrow = 0,
            medium = 1,
            wide = 2,
            dualWide = 3
        }

        #region Private member variables
        /// <summary>
        /// Key layout: bits 4-5 input switch, bits 6-7 IF path, low bits the filter number, whose
        /// values 0 to 12 from RFPreselLONullingFilter fit below bit 4.
        /// </summary>
        private const int InputSwitchSettingShift = 4;
        private const int InputSwitchSettingMask = 3;

        private const int IFFrequencyShift = 6;
        private const int IFFrequencyMask = 3;

        private int m_CalFileIndex;
        private InputSwitchSetting m_InputSwitchSetting;
        private IFFrequency m_IFFrequency;
        private int m_rfpLONullingfilter;
        private int m_Attenuation;
        /// <summary>
        /// Whole megahertz, written to 16 bits of the cal-file index.
        /// </summary>
        private int m_Frequency;
        private int m_IVal;
        private int m_QVal;
        /// <summary>
        /// Read only while m_MagPhaseMode is true.
        /// </summary>
        private double m_Mag;
        private double m_Phase;
        private bool m_MagPhaseMode;
        #endregion


        /// <summary>
        /// Keeps the given index as CalFileIndex instead of repacking it from the decoded fields.
        /// </summary>
        public RFPreselLONullingValue(int calFileIndex, int totalRFPreselFiltersRow)
        {
            this.m_CalFileIndex = calFileIndex;
            ComputeRFPreselKeyFromIndex(calFileIndex, totalRFPreselFiltersRow);
        }

        public RFPreselLONullingValue(double frequency, bool eAttenBypass, PreampSetting preAmp, int eAtten, IFTypes ifType, RFPreselectorBand RFPreselFilterBand)
        {
            // Truncates to whole MHz, e.g. 2.4505e9 Hz becomes 2450, so Frequency later reads
            // 2.45e9.
            this.m_Frequency = (int)(frequency / 1.0e6);
            // Preamp wins over the bypass flag.
            if (preAmp.LowBandEnabled)
            {
                this.m_InputSwitchSetting = InputSwitchSetting.Preamp;
            }
            else if (eAttenBypass)
            {
                this.m_InputSwitchSetting = InputSwitchSetting.eAttenBypass;
            }
            else
            {
                this.m_InputSwitchSetting = InputSwitchSetting.eAtten;
            }
            this.m_Attenuation = eAtten;
            this.m_IFFrequency = IFPathFromType(ifType);
            this.m_rfpLONullingfilter = RFPreselLONullingFilter(RFPreselFilterBand);
            ComputeRFPreselCalFileIndex();
        }

        public RFPreselLONullingValue(double frequency, int attenValue, RFPreselLONullingValue copy, RFPreselectorBand RFPreselFilterBand)
        {
            this.m_Frequency = (int)(frequency / 1.0e6);
            this.m_InputSwitchSetting = copy.m_InputSwitchSetting;
            this.m_IFFrequency = copy.m_IFFrequency;
            this.m_Attenuation = attenValue;
            this.m_rfpLONullingfilter = RFPreselLONullingFilter(RFPreselFilterBand);
            ComputeRFPreselCalFileIndex();
        }
        public int CalFileIndex
        {
            get { return m_CalFileIndex; }
        }

        /// <summary>
        /// Example: Preamp (3), wide (2), filter 5 gives (3&lt;&lt;4)|(2&lt;&lt;6)|5 = 48+128+5 =
        /// 181.
        /// </summary>
        public int Key
        {
            get
            {
                return (((int)m_InputSwitchSetting & InputSwitchSettingMask) << InputSwitchSettingShift) |
                        (((int)m_IFFrequency & IFFrequencyMask) << IFFrequencyShift) | m_rfpLONullingfilter;
            }
        }
              
        

        public double Frequency
        {
            get { return m_Frequency * 1.0e6; }
        }

        public int Attenuation
        {
            get { return m_Attenuation; }
        }

        public int IVal
        {
            get { return (m_MagPhaseMode) ? (int)(m_Mag * Math.Cos(m_Phase)) + 2048 : m_IVal; }
            // Leaves the stored Q as is and returns to I/Q mode, so later reads use m_QVal even if
            // Mag and Phase were set last.
            set { m_IVal = value; m_MagPhaseMode = false; }
        }

        public int QVal
        {
            get { return (m_MagPhaseMode) ? (int)(m_Mag * Math.Sin(m_Phase)) + 2048 : m_QVal; }
            set { m_QVal = value; m_MagPhaseMode = false; }
        }

        public double Mag
        {
            // Distance from the (2048, 2048) centre, e.g. I 2051, Q 2052 gives sqrt(9+16) = 5.
            get { return (m_MagPhaseMode) ? m_Mag : Math.Sqrt((double)(m_IVal - 2048) * (m_IVal - 2048) + (double)(m_QVal - 2048) * (m_QVal - 2048)); }
            set { m_Mag = value; m_MagPhaseMode = true; }
        }

        public double Phase
        {
            // Atan2 gives -π to π; the example above yields about 0.927 rad.
            get { return (m_MagPhaseMode) ? m_Phase : (Math.Atan2((m_QVal - 2048), (m_IVal - 2048))); }
            set { m_Phase = value; m_MagPhaseMode = true; }
        }

        public bool MagPhaseMode
        {
            get { return m_MagPhaseMode; }
        }

        /// <summary>
        /// Ignores switch, IF path and filter, so it orders meaningfully only among entries sharing
        /// one Key.
        /// </summary>
        public int CompareTo(RFPreselLONullingValue other)
        {
            if (m_Attenuation < other.m_Attenuation)
                return -1;
            if (m_Attenuation > other.m_Attenuation)
                return +1;
            if (m_Frequency < other.m_Frequency)
                return -1;
            if (m_Frequency > other.m_Frequency)
                return +1;
            
            return 0;
        }

        /// <summary>
        /// Leaves out the filter and the correction values.
        /// </summary>
        public bool Equals(RFPreselLONullingValue other)
        {
            return ((m_Attenuation == other.m_Attenuation) &&
                    (m_Frequency == other.m_Frequency) &&
                    (m_InputSwitchSetting == other.m_InputSwitchSetting) &&
                    (m_IFFrequency == other.m_IFFrequency));
        }
        /// <summary>
        /// Each filter owns a block of 36 consecutive indices numbered from 1; the position within
        /// the block selects the settings.
        /// </summary>
        private void ComputeRFPreselKeyFromIndex(int index, int totalRFPreselFiltersRow)
        {
            m_rfpLONullingfilter = index / (2 * (2 * 3 * 3));

            // Example: index 36 gives filter 1, decremented to 0, position 36; index 37 gives
            // filter 1, position 1.
            if (index % (2 * (2 * 3 * 3)) == 0)
            {
                --m_rfpLONullingfilter;
                index = (2 * (2 * 3 * 3));
            }
            else
            {
                index %= (2 * (2 * 3 * 3));
            }
            // Positions up to totalRFPreselFiltersRow are table rows with fixed attenuation 10 and
            // frequency 0.
            if (index <= totalRFPreselFiltersRow)
            {
                m_Attenuation = 10;
                m_Frequency = 0;

                // IF path steps every 2 positions and input every 6, each cycling over three;
                // position 36 gives (35/2)%3 = 2, wide, and (35/6)%3 = 2, Preamp, while position 1
                // gives narrow and eAttenBypass.
                int ifFreqIndex = ((index - 1) / (2) % (3));
                switch (ifFreqIndex)
                {
                    case 0:
                        m_IFFrequency = IFFrequency.narrow;
                        break;

                    case 1:
                        m_IFFrequency = IFFrequency.medium;
                        break;

                    case 2:
                        m_IFFrequency = IFFrequency.wide;
                        break;
                }
                int inputIndex = ((index - 1) / (2 * 3) % (3));

                switch (inputIndex)
                {
                    case 0:
                        m_InputSwitchSetting = InputSwitchSetting.eAttenBypass;
                        break;

                    case 1:
                        m_InputSwitchSetting = InputSwitchSetting.eAtten;
                        break;

                    case 2:
                        m_InputSwitchSetting = InputSwitchSetting.Preamp;
                        break;

                }

            }
            else
            {
                // Otherwise fields are read from the reduced position using the bit layout
                // ComputeRFPreselCalFileIndex writes, and the filter is cut to four bits.
                m_InputSwitchSetting = (InputSwitchSetting)((index >> 4) & 0x03);
                m_IFFrequency = (IFFrequency)((index >> 6) & 0x0F);
                m_Attenuation = (index >> 10) & 0x3F;
                m_Frequency = (index >> 16) & 0xFFFF;
                m_rfpLONullingfilter = m_rfpLONullingfilter & 0x0F;
            }
        }

        /// <summary>
        /// Packs frequency in bits 16-31, attenuation 10-15, IF path 6-9, input 4-5 and the filter,
        /// unmasked, in the low bits. Example: 2450 MHz, attenuation 10, medium, eAtten, filter 3
        /// gives 160563200+10240+64+32+3 = 160573539.
        /// </summary>
        private void ComputeRFPreselCalFileIndex()
        {
            m_CalFileIndex = 0;
            m_CalFileIndex |= (m_Frequency & 0xFFFF) << 16;
            m_CalFileIndex |= (m_Attenuation & 0x3F) << 10;
            m_CalFileIndex |= (((int)m_IFFrequency) & 0x0f) << 6;
            m_CalFileIndex |= (((int)m_InputSwitchSetting) & 0x03) << 4;
            m_CalFileIndex |= m_rfpLONullingfilter;
        }

        /// <summary>
        /// Reads bits 6-7 of Key; on a cal-file index it returns the low two bits of the IF field,
        /// which also starts at bit 6.
        /// </summary>
        public static IFFrequency IFPathFromKey(int key)
        {
            return (IFFrequency)((key >> 6) & 0x03);
        }

        /// <summary>
        /// Bits 4-5 hold the input switch in both Key and the cal-file index.
        /// </summary>
        public static InputSwitchSetting InputFromKey(int key)
        {
            return (InputSwitchSetting)((key >> 4) & 0x03);
        }

        public static IFFrequency IFPathFromType(IFTypes ifType)
        {
            switch (ifType)
            {
                case IFTypes.IF_2_1e9_1_2Mhz:
                case IFTypes.IF_2_1e9_182Khz:
                case IFTypes.IF_2pt2e9_1_2Mhz:
                case IFTypes.IF_2pt2e9_182Khz:

                    return IFFrequency.narrow;

                case IFTypes.IF_21pt4e6:
                    return IFFrequency.medium;

                case IFTypes.IF_321pt4e6:
                case IFTypes.Variable:
                    return IFFrequency.wide;
            }

            // Any IFTypes value not listed above throws.
            throw new System.ArgumentException("Unsupported IFTypes value: " + ifType.ToString(), "ifType");
        }

        /// <summary>
        /// Bands 0-10 map to the same number, band 12 to 11 and band 13 to 12; duty variants of
        /// bands 0-5 share their plain band's number. Band 11 and any unlisted value return 0, the
        /// same as band 0.
        /// </summary>
        public static int RFPreselLONullingFilter(RFPreselectorBand RFPreselFilterBand)
        {
            int power = 0;

            switch (RFPreselFilterBand.EnumeratedValue)
            {
                case RFPresel_BandLockEnum.eLockBand0:
                case RFPresel_BandLockEnum.eLockDutyBand0:

                    power = 0;
                    break;

                case RFPresel_BandLockEnum.eLockBand1:
                case RFPresel_BandLockEnum.eLockDutyBand1:

                    power = 1;
                    break;

                case RFPresel_BandLockEnum.eLockBand2:
                case RFPresel_BandLockEnum.eLockDutyBand2:

                    power = 2;
                    break;

                case RFPresel_BandLockEnum.eLockBand3:
                case RFPresel_BandLockEnum.eLockDutyBand3:

                    power = 3;
                    break;

                case RFPresel_BandLockEnum.eLockBand4:
                case RFPresel_BandLockEnum.eLockDutyBand4:

                    power = 4;
                    break;

                case RFPresel_BandLockEnum.eLockBand5:
                case RFPresel_BandLockEnum.eLockDutyBand5:

                    power = 5;
                    break;

                case RFPresel_BandLockEnum.eLockBand6:

                    power = 6;
                    break;

                case RFPresel_BandLockEnum.eLockBand7:

                    power = 7;
                    break;

                case RFPresel_BandLockEnum.eLockBand8:

                    power = 8;
                    break;

                case RFPresel_BandLockEnum.eLockBand9:

                    power = 9;
                    break;

                case RFPresel_BandLockEnum.eLockBand10:

                    power = 10;
                    break;

                case RFPresel_BandLockEnum.eLockBand12:

                    power = 11;
                    break;

                case RFPresel_BandLockEnum.eLockBand13:

                    power = 12;
                    break;

                case RFPresel_BandLockEnum.eLockBand11:
                    break;

            }
            return power;
        }

        public void Normalize()
        {
            // Goes through IVal and QVal, so the 0 to 4095 range check applies to the current
            // form, including I/Q rebuilt from magnitude/phase.
            if (((IVal >= 4096) || (IVal < 0)) || 
                ((QVal >= 4096) || (QVal < 0)))
            {
                Func<double, double> cosInverse = delegate(double x) { return 1.0 / Math.Cos(x); };

                Func<double, double> sinInverse = delegate(double x) { return 1.0 / Math.Sin(x); };

                Func<double, double> abs = delegate(double x) { return Math.Abs(x); };

                // Read before Mag is set, while Phase still reports the old form.
                double phase = Phase;

                // Scales the magnitude so the larger of |cos| and |sin| times mag equals 2047,
                // keeping the phase.
                double invertMag = Math.Min(abs(cosInverse(phase)), abs(sinInverse(phase)));

                double mag = invertMag * 2047;

                // This switches the entry to mag/phase mode and keeps the phase computed from the
                // old I/Q.
                Mag = mag;
                // Stored again because in I/Q mode m_Phase was never written; without it Phase
                // would read a stale or zero value.
                Phase = phase;
            }
        }
    }
}
