/*
 * Declares the abstract base for LO multiplier hardware. It holds shared frequency state (first LO
 * output, VCO input, IF) and three second-LO register maps that start empty. Its virtual setup
 * methods do nothing by default and report success. A derived class fills the maps in
 * InitDictionary and overrides the methods it supports, so callers can invoke any of them on the
 * base without a hardware effect.
 */
namespace HADS
{
    using System.Collections.Generic;

    public abstract class Multiplier : LogicalMeasHW
    {
        public double LO1stOutput { get; set; }
        public double LO2ndOutput { get; set; }
        public double LO1stVCOInput { get; set; }
        public double CurrentFreq { get; set; }
        /// <summary>
        /// The default IF is 4.735 GHz, the 4 GHz second LO plus 735 MHz.
        /// </summary>
        public double IF { get; set; } = 735E6 + 4E9;

        protected const byte ATT_PE_STEP = 1;  // in 1 dB increments
        protected const double ATT_941_STEP = 0.5;  // in 0.5 dB increments
        protected ushort m_SRQnMask;
        protected Dictionary<string, uint> m_LO_2nd_RegisterMapFor4000Init;
        protected Dictionary<string, uint> m_LO_2nd_RegisterMapFor3995;
        protected Dictionary<string, uint> m_LO_2nd_RegisterMapFor4000;
        /// <summary>
        /// Second LO frequency assumed at construction. SetupSecondLOFreq in a derived class
        /// compares requests against it to skip reprogramming when nothing changes.
        /// </summary>
        protected double m_SecondLOFreqInHz = 4000000000;
        public Multiplier()
        {
            m_LO_2nd_RegisterMapFor4000 = new Dictionary<string, uint>();
            m_LO_2nd_RegisterMapFor3995 = new Dictionary<string, uint>();
            m_LO_2nd_RegisterMapFor4000Init = new System.Collections.Generic.Dictionary<string, uint>();

        }

        public override void Bind(HardwareManager hdMgr)
        {
        }

        public override void Init()
        {

        }
        public virtual void InitDictionary(uint index, Dictionary<string, uint> dictionary)
        {
        }

        public virtual bool SetupCenterFrequency(double centerFreq)
        {
            return true;
        }

        public virtual bool SetupCenterFrequencyEx(double centerFreq, SweepSegmentInfo info)
        {
            return true;
        }

        protected virtual void SetupSecondLO_IFFrequency(double IF_Frequency)
        {
        }

        public virtual bool SetupAnalogMuxValue(byte value)
        {
            return true;
        }

        public virtual void SetupSecondLOFreq(double secondLOFreq)
        {
        }

        public virtual void SetAnalogMuxLatch(uint value)
        {
        }
    }
}
