using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.HWCapability
{
	#region Complete interface declaration
    /// <summary>An interface that adds ranging mode to the hardware capability interface.  Used and implemented on the PowerRanging resource</summary>
    public interface ICompleteEventArgs10 : PelraRel.SAPhysics.HWCapability.ICompleteEventArgs9
    {
        /// <summary>Gets the supported ranging modes.</summary>
        /// <value>The supported ranging modes.</value>
        PowerRangingMode[] RangingMode
        {
            // This is filled only through SetRangingMode.
            get;
        }

        /// <summary>
        /// This sets the supported ranging modes.
        /// </summary>
        void SetRangingMode(PowerRangingMode[] arg);
    }
	#endregion  // Complete interface declaration
}
