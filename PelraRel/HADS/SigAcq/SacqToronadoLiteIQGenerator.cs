/*
 * After the base late configuration, sets the digital IF's Q inversion from the front end's mixer
 * band route: routes UWBand4 to UWBand6 clear InvQ, and every other route sets it to 1.
 */
namespace HADS.SigAcq
{
    public class SacqToronadoLiteIQGenerator : SacqToronadoIQGenerator
    {
        private SAFrontEndLite m_FrontEnd = null;

        public override void Bind(HardwareManager hwMgr)
        {
            // The cast throws if the "FrontEnd" hardware is some other type; a null lookup leaves
            // InvQ alone in LateConfigure.
            m_FrontEnd = (SAFrontEndLite)hwMgr.GetHardware("FrontEnd");
            base.Bind(hwMgr);
        }
        
        public override bool LateConfigure(PelraRel.Physics.AbortHandler abortHandler)
        {
            bool done = true;
            // The base runs first, so the InvQ chosen below is the value left on the digital IF;
            // its result is returned unchanged.
            done = base.LateConfigure(abortHandler);
            
            // otherwise the default is no inves (InvQ==1 on don't invert)
            if (m_FrontEnd != null)
            {
                switch (m_FrontEnd.MixFreqBandRoute)
                {
                    case MixFreqBandRouteSelectEnum.UWBand4:
                    case MixFreqBandRouteSelectEnum.UWBand5:
                    case MixFreqBandRouteSelectEnum.UWBand6:
                        m_ToronadoDigitalIf.InvQ = 0;
                        break;
                    default:
                        m_ToronadoDigitalIf.InvQ = 1;
                        break;
                }
            }
            
            return done;
        }
    }
}
