using System;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// LO data-acquisition segment for the Crusher VCO synthesizer. The reference is the 4.8 GHz
    /// second LO divided by 48 + dither/16 (100 MHz at zero dither), so the reference dither takes
    /// the place of the Wallaby reference select. Each segment also carries its loop gain, its
    /// cycle-slip handling and the prescaler modulus that the synthesizer programs per segment.
    /// </summary>
    public class CrusherVCOSynthLODataAcqSegment : VCOSynthLODataAcqSegment, ICloneable
    {
        /// <summary>
        /// Dither used when Auto mode moves off the undithered reference: 8/16 gives a divide by
        /// 48.5, the same ratio as the Wallaby alternate reference (50 MHz * 48 / 48.5).
        /// </summary>
        protected const ulong AlternateRefFreqDither = 8;

        /// <summary>
        /// Whether the segments use reference dither at all.
        /// </summary>
        public static bool UseRefFreqDither = true;

        /// <summary>
        /// Set during pretune DAC alignment: every segment then runs on the undithered reference.
        /// </summary>
        public static bool ForceRefDitherOff = false;

        protected ulong m_RefFreqDither;
        protected ConfigureRefDither m_ConfigureRefDither;
        protected ConfigureModulusSelect m_ConfigureModulusSelect;
        protected int m_IgnoreCycleSlip;
        protected int m_LoopGain;

        public CrusherVCOSynthLODataAcqSegment(int nBuckets,
                                     double ifFreq,
                                     int loHarmonic,
                                     int vcoHarmonic,
                                     PelraRel.Physics.LOMode loMode) : base(
                                                                          nBuckets,
                                                                          ifFreq,
                                                                          loHarmonic,
                                                                          vcoHarmonic,
                                                                          loMode)
        {
            m_RefFreqDither = 0;
            m_ConfigureRefDither = HADS.ConfigureRefDither.Auto;
            m_ConfigureModulusSelect = HADS.ConfigureModulusSelect.Auto;
            m_IgnoreCycleSlip = 0;
            m_LoopGain = 0;

            m_DataAcqStart = new CrusherVCOSynthLOFreqInfo(this);
            m_DataAcqStop = new CrusherVCOSynthLOFreqInfo(this);
            m_Start = new CrusherVCOSynthLOFreqInfo(this);
            m_Stop = new CrusherVCOSynthLOFreqInfo(this);
        }

        public override double RefFreq
        {
            get
            {
                return Synthesizer.SecondLOFreq / (48.0 + RefFreqDither / 16.0);
            }
        }

        /// <summary>
        /// The reference dither value written to the dither latch; it reads 0 while dither is off
        /// or forced off.
        /// </summary>
        public ulong RefFreqDither
        {
            get
            {
                if (!UseRefFreqDither || ForceRefDitherOff)
                {
                    return 0;
                }
                return m_RefFreqDither;
            }
            set { m_RefFreqDither = value; }
        }

        public ConfigureRefDither ConfigureRefDither
        {
            get { return m_ConfigureRefDither; }
            set { m_ConfigureRefDither = value; }
        }

        public ConfigureModulusSelect ConfigureModulusSelect
        {
            get { return m_ConfigureModulusSelect; }
            set { m_ConfigureModulusSelect = value; }
        }

        /// <summary>
        /// Auto mode gives modulus 1 in LO band 2 and 0 in the other bands; Manual keeps the value
        /// set (the band-change hold segments keep the modulus of the band they come from).
        /// </summary>
        public override int ModulusSelect
        {
            get
            {
                if (m_ConfigureModulusSelect == HADS.ConfigureModulusSelect.Auto)
                {
                    return (LOBand == 2) ? 1 : 0;
                }
                return m_ModulusSelect;
            }
            set { m_ModulusSelect = value; }
        }

        /// <summary>
        /// 1 holds the pretune and ignores cycle slips (band-change hold segments), 0 otherwise.
        /// </summary>
        public int IgnoreCycleSlip
        {
            get { return m_IgnoreCycleSlip; }
            set { m_IgnoreCycleSlip = value; }
        }

        public int LoopGain
        {
            get { return m_LoopGain; }
            set { m_LoopGain = value; }
        }

        /// <summary>
        /// In Auto mode the dither moves between 0 and the alternate value by the same test the
        /// Wallaby segment uses for its reference select; Manual leaves it as set.
        /// </summary>
        protected override bool CalcRefSelect()
        {
            if (m_ConfigureRefDither == HADS.ConfigureRefDither.Manual || !UseRefFreqDither || ForceRefDitherOff)
            {
                return false;
            }

            double startFracN = Start.FracNFreq / RefFreq;
            double stopFracN = Stop.FracNFreq / RefFreq;
            double delta = stopFracN - startFracN;

            if (Math.Abs(delta) < 0.51)
            {
                double startDelta = Math.Abs(startFracN - (int)(startFracN + 0.5)) * RefFreq;
                double stopDelta = Math.Abs(stopFracN - (int)(stopFracN + 0.5)) * RefFreq;

                double midPt = startFracN + (delta / 2);
                double N = midPt - Math.Floor(midPt);

                double tol = 0.01;

                if ((startDelta < 1e5) ||
                    (stopDelta < 1e5) ||
                    (1.0 - tol < N) ||
                    (N < tol) ||
                    (0.5 - tol < N) && (N < 0.5 + tol))
                {
                    m_RefFreqDither = (m_RefFreqDither == 0) ? AlternateRefFreqDither : 0;
                    return true;
                }
            }
            return false;
        }
    }
}
