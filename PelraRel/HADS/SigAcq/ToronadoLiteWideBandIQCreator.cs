using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics.Timing;
using System;
using System.Numerics;
using HADS;

namespace HADS.SigAcq
{

    /// <summary>
    /// Acquire IQ data from either the primary or optional local oscillator on SA Front End
    /// using the SignalPath resource
    /// </summary>
    public class ToronadoLiteWideBandIQCreator : ToronadoWideBandIQCreator
    {
        private SAFrontEndLite m_FrontEnd;

        public ToronadoLiteWideBandIQCreator()
        {
            m_FrontEnd = null;
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // Required for Signal inversion for bands 4,5,6
            m_FrontEnd = (SAFrontEndLite)hwMgr.GetHardware("FrontEnd");
            // The front end is fetched before base binding. The cast throws if "FrontEnd" is not
            // an SAFrontEndLite.
            base.Bind(hwMgr);
        }

        public override bool AutoRetrieval(PelraRel.Physics.AbortHandler abortHandler)
        {
            // I Q running wrong way
            bool RetVal = base.AutoRetrieval(abortHandler);

            // With no front end bound, the base result is returned unchanged.
            if (m_FrontEnd != null)
                if ((m_FrontEnd.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand4) || (m_FrontEnd.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand5) || (m_FrontEnd.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand6 ))
                {
                    // invert the sense of the Q values
                    double[] IQBuffer = (double[])m_IQResult.Signal.Data.Buffer;
                    int Offset = m_IQResult.Signal.Data.Offset;
                    // The buffer holds interleaved I,Q pairs. Only the odd (Q) slots are negated,
                    // for AcquisitionPoints pairs starting at Offset.
                    for (int i = 0; i < m_IQConfig.AcquisitionPoints * 2; i += 2)
                    {
                        IQBuffer[Offset + i + 1] = -IQBuffer[Offset + i + 1];
                    }
                }
            return RetVal;
        }
    }
}
