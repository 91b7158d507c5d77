/*
 * Extends the deep-capture description with an IFName string and a spectral inversion flag, both
 * plain settable properties that start as null and false.
 */
namespace HADS.SigAcq
{
    public class ExternalWidebandIFDeepCaptureInfo : DeepCaptureInfo
    {
        private string m_ifName;
        public string IFName 
        {
            get { return m_ifName; }
            set { m_ifName = value; }
        }

        private bool m_spectralInversion;
        public bool SpectralInversion
        {
            get { return m_spectralInversion; }
            set { m_spectralInversion = value; }
        }


        public ExternalWidebandIFDeepCaptureInfo()
            : base()            
        {
        }
    }
}
