
namespace HADS.SigAcq
{
    /// <summary>
    /// Class that holds data unique to the SAAdapted implementation of
    /// Real-Time Spectrum Analysis.  Defines LoFrequency, SliceInfo
    /// which breaks the realtime acquisition into smaller frequency bands
    /// to produce a stitched spectrum display.
    /// </summary>
    public class RealTimeSACaptureInfo : DeepCaptureInfo
    {
        #region Public Methods                                                                              //
        public RealTimeSACaptureInfo()
            : base()
        {
        }
        #endregion

        #region Properties                                                                                  //
        public SliceInfo[] SliceInfo
        {
            get
            {
                return m_SliceInfo;
            }
            set
            {
                m_SliceInfo = value;
            }
        }
        #endregion

        #region Private Variables                                                                           //
        private SliceInfo[] m_SliceInfo;
        #endregion
    }
}
