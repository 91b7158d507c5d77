using System;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// LO frequency information class.
    /// Provides common routines to obtain valid NF LO frequency command.
    /// </summary>
    /// <example>
    /// VCOSynthLOFreqInfo loFreqInfo = new VCOSynthLOFreqInfo(loSegment);
    /// loFreqInfo.Freq = 9e9;
    /// loFreqInfo.NFFloor();
    /// </example>
    public abstract class LOFreqInfo : ICloneable
    {
        #region Fields
        /// <summary>
        /// Holds LO Segment information.
        /// </summary>
        protected LODataAcqSegment m_loSegment;
        /// <summary>
        /// Holds Frequency information.
        /// </summary>
        private double m_Freq;
        #endregion

        #region Constructor
        /// <summary>
        /// LOFreqInfo default constructor
        /// </summary>
        public LOFreqInfo()
        {
        }
        /// <summary>
        /// LOFreqInfo Constructor
        /// </summary>
        /// <param name="loDataAcqSegment">LO data acquisition segment</param>
        protected LOFreqInfo(LODataAcqSegment loDataAcqSegment)
        {
            m_loSegment = loDataAcqSegment;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets Frequency.
        /// </summary>
        public double Freq
        {
            get
            {
                return m_Freq;
            }
            set
            {
                m_Freq = value;
            }
        }
        /// <summary>
        /// Gets or sets LO Frequency.
        /// </summary>
        public virtual double LOFreq
        {
            get
            {
                // LOHarmonic 0 means the LO goes through a multiplier. In that case a positive
                // LOMultiplierHarmonic is low-side and a negative one is high-side. Example: Freq
                // 10 GHz, IF 300 MHz, multiplier 2, harmonic 2 gives (10e9 - 0.3e9)/2/2 = 2.425
                // GHz.
                if (0 == this.LOHarmonic)
                {
                    if (this.LOMultiplier > 1)
                    {
                        if (this.LOMultiplierHarmonic > 0)
                        {
                            return (this.Freq - this.IFFreq) / (this.LOMultiplier) / this.LOMultiplierHarmonic;
                        }
                        else
                        {
                            return (this.Freq + this.IFFreq) / (this.LOMultiplier) / (-1 * this.LOMultiplierHarmonic);
                        }
                    }
                    else
                    {
                        return this.Freq + this.IFFreq;
                    }
                }
                else if (0 > this.LOHarmonic)
                {
                    return (this.Freq + this.IFFreq) / (-1 * this.LOHarmonic);
                }
                else
                {
                    return (this.Freq - this.IFFreq) / (this.LOHarmonic);
                }
            }
            set
            {
                // Each branch must stay the exact inverse of the matching getter branch, so that
                // setting LOFreq and reading it back gives the same value.
                if (0 == this.LOHarmonic)
                {
                    if (this.LOMultiplier > 1)
                    {
                        if (this.LOMultiplierHarmonic > 0)
                        {
                            Freq = this.LOMultiplier * this.LOMultiplierHarmonic * value + this.IFFreq;
                        }
                        else
                        {
                            Freq = -1 * this.LOMultiplierHarmonic * this.LOMultiplier * value - this.IFFreq;
                        }
                    }
                    else
                    {
                        Freq = value - this.IFFreq;
                    }
                }
                else if (0 > this.LOHarmonic)
                {
                    Freq = -1 * this.LOHarmonic * value - this.IFFreq;
                }
                else
                {
                    Freq = this.LOHarmonic * value + this.IFFreq;
                }
            }
        }
        /// <summary>
        /// Gets or sets VCO Frequency.
        /// </summary>
        public virtual double VCOFreq
        {
            get
            {
                return LOFreq;
            }
            set
            {
                LOFreq = value;
            }
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Sets LODataAcqSegment information.
        /// </summary>
        public LODataAcqSegment LOSegment
        {
            set
            {
                m_loSegment = value;
            }
        }
        /// <summary>
        /// Gets IF Frequency
        /// </summary>
        protected double IFFreq
        {
            get
            {
                return this.m_loSegment.IFFreq;
            }
        }
        /// <summary>
        /// Gets LO Harmonic number.
        /// </summary>
        protected int LOHarmonic
        {
            get
            {
                return this.m_loSegment.LOHarmonic;
            }
        }
        /// <summary>
        /// Gets VCO Harmonic number.
        /// </summary>
        protected int VCOHarmonic
        {
            get
            {
                return this.m_loSegment.VCOHarmonic;
            }
        }
        /// <summary>
        /// Gets the reference frequency.
        /// </summary>
        protected double RefFreq
        {
            get
            {
                return this.m_loSegment.RefFreq;
            }
        }
        /// <summary>
        /// Gets the harmonic band number.
        /// </summary>
        protected int RFBand
        {
            get
            {
                return this.m_loSegment.RFBand;
            }
        }
        /// <summary>
        /// Gets the LO mode.
        /// </summary>
        protected LOMode LOMode
        {
            get
            {
                return this.m_loSegment.LOMode;
            }
        }
        /// <summary>
        /// Gets the LO multiplier.
        /// </summary>
        protected int LOMultiplier
        {
            get
            {
                return this.m_loSegment.LOMultiplier;
            }
        }
        /// <summary>
        /// Gets the LO multiplier harmonic number.
        /// </summary>
        protected int LOMultiplierHarmonic
        {
            get
            {
                return this.m_loSegment.LOMultiplierHarmonic;
            }
        }
        /// <summary>
        /// Gets or sets the Fractional N LO Frequency.
        /// </summary>
        public abstract double FracNFreq { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public object Clone()
        {
            // Shallow copy: the clone shares the same LODataAcqSegment instance.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Calculates the N (LO N) for the given Fractional N LO frequency and floors the value to
        /// near by integer.
        /// </summary>
        public void NFFloor()
        {
            // Rounds the fractional-N frequency down to a whole multiple of RefFreq. For example,
            // with a RefFreq of 50 MHz, 4.321 GHz becomes N=86, which is 4.3 GHz. Writing
            // FracNFreq back updates Freq through the subclass conversion.
            NFFreqInfo nfFreqInfo = new NFFreqInfo(this.RefFreq) { Freq = this.FracNFreq };
            double f = Math.Floor(nfFreqInfo.NF);
            int intPart = (int)f;
            FracNFreq = intPart * RefFreq;
        }
        /// <summary>
        /// Calculates the N (LO N) for the given Fractional N LO frequency and ceils the value to
        /// near by integer.
        /// </summary>
        public void NFCeiling()
        {
            NFFreqInfo nfFreqInfo = new NFFreqInfo(this.RefFreq) { Freq = this.FracNFreq };
            double f = Math.Ceiling(nfFreqInfo.NF);
            int intPart = (int)f;
            FracNFreq = intPart * RefFreq;
        }
        #endregion
    }
}
