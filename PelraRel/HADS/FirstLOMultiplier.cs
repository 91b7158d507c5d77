using System;
using System.Collections.Generic;
using System.Linq;


namespace HADS
{
    /// <summary>
    /// The first LO multiplier: a first stage (x1, x2 or x3, or off) followed by a second
    /// stage (x1 or x2), with a limiter DAC and a doubler bias DAC.
    /// The path latch holds the two stage settings in the cal-file state key layout:
    /// bits 0-1 the first stage, bit 2 the second stage.
    /// </summary>
    public class FirstLOMultiplier : LogicalMeasHW
    {
        /// <summary>
        /// First multiplier stage select states.
        /// </summary>
        public enum Multiplier1Setting
        {
            x0 = 0,
            x1 = 1,
            x2 = 2,
            x3 = 3
        }

        /// <summary>
        /// Second multiplier stage select states.
        /// </summary>
        public enum Multiplier2Setting
        {
            x1 = 0,
            x2 = 1
        }

        public Latch LOMultPathControl;

        public Dac12Bit m_LOMultLimitDac;

        public Dac12Bit m_LOMultDoublerBiasDac;

        public Multiplier1Setting CurrentMultiplier1Setting { get; private set; }

        public Multiplier2Setting CurrentMultiplier2Setting { get; private set; }

        public FirstLOMultiplier() : base() { }

        public override void Bind(HardwareManager hardwareManager)
        {
            LOMultPathControl.Bind(hardwareManager);
            m_LOMultLimitDac = hardwareManager.GetHardware("LOMultLimitDac") as Dac12Bit;
            m_LOMultDoublerBiasDac = hardwareManager.GetHardware("LOMultDoublerBiasDac") as Dac12Bit;
        }

        /// <summary>
        /// Splits a combined first-LO multiplication into the two stage settings; products
        /// without a stage pair give false.
        /// </summary>
        public static bool GetStageSettings(int multiplication, out Multiplier1Setting mult1, out Multiplier2Setting mult2)
        {
            mult2 = (multiplication % 2 == 0 && multiplication > 3) ? Multiplier2Setting.x2 : Multiplier2Setting.x1;
            int first = (mult2 == Multiplier2Setting.x2) ? multiplication / 2 : multiplication;
            switch (first)
            {
                case 1: mult1 = Multiplier1Setting.x1; return true;
                case 2: mult1 = Multiplier1Setting.x2; return true;
                case 3: mult1 = Multiplier1Setting.x3; return true;
                default: mult1 = Multiplier1Setting.x0; return false;
            }
        }

        /// <summary>
        /// The path latch value, limiter DAC and doubler bias DAC values the segment needs.
        /// The DACs keep their current values.
        /// </summary>
        public Tuple<uint, uint, uint> PreviewCurrentMultiplierRoute(SweepSegmentInfo segment)
        {
            LODataAcqSegment dataAcq = segment.LOSegments.OfType<LODataAcqSegment>()
                .FirstOrDefault(s => s.SegmentType == SegmentType.DataAcq);
            int multiplication = (dataAcq == null) ? 1 : dataAcq.FirstLOMultiplier * dataAcq.SecondLOMultiplier;

            Multiplier1Setting mult1;
            Multiplier2Setting mult2;
            GetStageSettings(multiplication, out mult1, out mult2);
            CurrentMultiplier1Setting = mult1;
            CurrentMultiplier2Setting = mult2;

            uint latchValue = (uint)mult1 | ((uint)mult2 << 2);
            uint limiter = (m_LOMultLimitDac == null) ? 0u : (uint)m_LOMultLimitDac.CurrentDacValue;
            uint bias = (m_LOMultDoublerBiasDac == null) ? 0u : (uint)m_LOMultDoublerBiasDac.CurrentDacValue;
            return new Tuple<uint, uint, uint>(latchValue, limiter, bias);
        }

        /// <summary>
        /// Routes the multiplier for the segment: writes the path latch value that
        /// PreviewCurrentMultiplierRoute gives (as the hop RAM's manual hop does); the DACs keep
        /// their current values.
        /// </summary>
        public void SetCurrentMultiplierRoute(SweepSegmentInfo segment)
        {
            Tuple<uint, uint, uint> route = PreviewCurrentMultiplierRoute(segment);
            LOMultPathControl.Set(route.Item1, false);
        }
    }
}
