/*
 * Extends the wideband IQ creator for a front end that reports a mix band route: after the base
 * retrieval has filled the IQ result, Q samples are negated unless the route is RFBand0, UWBand1
 * or UWBand7. Bind fetches the front end before running the base binding. Also holds a read-only
 * pair of chirp correction filter bandwidth and delay.
 */
using System;


using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class ToronadoWideBandIQCreatorEconUW : ToronadoWideBandIQCreator
    {
        private EconomyUWaveSAFrontEndRev1 m_FrontEnd;

        public ToronadoWideBandIQCreatorEconUW()
        {
            m_FrontEnd = null;
        }
        
        /// <summary>
        /// Binds to private members of hardware.
        /// </summary>
        /// <param name="hwMgr">hardware manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The explicit cast throws if the "FrontEnd" hardware is another type; a null lookup
            // leaves m_FrontEnd null, which skips the Q negation in AutoRetrieval.
            m_FrontEnd = (EconomyUWaveSAFrontEndRev1)hwMgr.GetHardware("FrontEnd");

            base.Bind(hwMgr);
        }

        public override bool AutoRetrieval(AbortHandler abortHandler)
        {
            bool autoRetrievalOk = base.AutoRetrieval(abortHandler);

            //Negate Q for all band routes except RFBand0, UWBand1 and UWBand7.
            if (m_FrontEnd != null)
            {
                MixFreqBandRouteSelectEnum mixBandRoute = m_FrontEnd.MixFreqBandRoute;
                if (mixBandRoute != MixFreqBandRouteSelectEnum.RFBand0 && mixBandRoute != MixFreqBandRouteSelectEnum.UWBand1 &&
                    mixBandRoute != MixFreqBandRouteSelectEnum.UWBand7)
                {
                    double[] toBuffer = (double[])m_IQResult.Signal.Data.Buffer;
                    int toOffset = m_IQResult.Signal.Data.Offset;
                    // The buffer holds interleaved I/Q pairs, so odd indices are Q; e.g. 3 points
                    // touch indices 1, 3 and 5.
                    for (int i = 0; i < m_IQConfig.AcquisitionPoints * 2; i = i + 2)
                    {
                        toBuffer[toOffset + i + 1] = -toBuffer[toOffset + i + 1];
                    }
                }

            }

            return autoRetrievalOk;
        }
    }


    /// <summary>
    /// Holds a chirp correction filter delay together with the filter's bandwidth.
    /// </summary>
    public class ChirpCorrectionFilterDelay
    {
        private double bandWidth;
        private double delayInSamples;

        /// <summary>
        /// Values are fixed here and exposed only through the delay and rbw getters.
        /// </summary>
        public ChirpCorrectionFilterDelay (double bw, double delay)
        {
            bandWidth = bw;
            delayInSamples = delay;
        }
        public double delay
        {
            get 
            {
                return delayInSamples;
            }
        }
        public double rbw
        {
            get 
            {
                return bandWidth;
            }
        }
    }

 }
