using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Basics.Control;
using System.IO.Ports;
using PelraRel.Basics.Control.Controllers;
using PelraRel.Basics.Cypress_USB_LIB;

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
