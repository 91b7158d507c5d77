/*
 * Holds one IF bandwidth setting: bandwidth in Hz, two decimation values, an align code, three
 * delays and two scale factors. ToronadoIfBwFreqResponse reads ifBw, coarseDec, fineDec and
 * alignCode from it.
 */
namespace HADS.SigAcq
{
    public class ToronadoIfBwInfo
    {
        public double ifBw;
        public int coarseDec;
        public int fineDec;
        public int alignCode;
        public int rbwpdsfDelay;
        public int rbwIQDelay;
        public int rbwGateDelay;
        public double noiseBWFactor;
        public double overSwpComp;
        public ToronadoIfBwInfo(double bw, int coarse, int fine, int acode,
                     int rbwDelay, int iqDelay, int gateDelay, double nbwf, double ovrswp)
        {
            this.ifBw = bw;
            this.coarseDec = coarse;
            this.fineDec = fine;
            this.alignCode = acode;
            this.rbwpdsfDelay = rbwDelay;
            this.rbwIQDelay = iqDelay;
            this.rbwGateDelay = gateDelay;
            this.noiseBWFactor = nbwf;
            this.overSwpComp = ovrswp;
        }

        /// <summary>
        /// Fills every field with -1.
        /// </summary>
        public ToronadoIfBwInfo()
        {
            this.ifBw = -1.0;
            this.coarseDec = -1;
            this.fineDec = -1;
            this.alignCode = -1;
            this.rbwpdsfDelay = -1;
            this.rbwIQDelay = -1;
            this.rbwGateDelay = -1;
            this.noiseBWFactor = -1.0;
            this.overSwpComp = -1.0;
        }
        /// <summary>
        /// Copies every field of this instance into rhs and returns this instance, not rhs.
        /// </summary>
        public ToronadoIfBwInfo Assign(ref ToronadoIfBwInfo rhs)
        {
            rhs.ifBw = this.ifBw;
            rhs.coarseDec = this.coarseDec;
            rhs.fineDec = this.fineDec;
            rhs.alignCode = this.alignCode;
            rhs.rbwpdsfDelay = this.rbwpdsfDelay;
            rhs.rbwIQDelay = this.rbwIQDelay;
            rhs.rbwGateDelay = this.rbwGateDelay;
            rhs.noiseBWFactor = this.noiseBWFactor;
            rhs.overSwpComp = this.overSwpComp;
            return (this);
        }

    } // end of ToronadoIfBwInfo
} // end of namespace
