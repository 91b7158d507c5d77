using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System.IO.Ports;

namespace HADS
{
    /// <summary>
    /// Rev1 implementation of the TG.  
    /// </summary>
    public class TrackingGeneratorLiteRev1 : TrackingGeneratorLiteRev0
    {
        #region constructors
        #endregion constructors
    }
}
