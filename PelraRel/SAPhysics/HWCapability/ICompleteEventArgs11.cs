using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.HWCapability
{
	#region Complete interface declaration
    /// <summary>An interface that adds whether or not we're using a post preselector low noise preamp to the hardware capability interface.</summary>
    public interface ICompleteEventArgs11 : PelraRel.SAPhysics.HWCapability.ICompleteEventArgs10
    {
        /// <summary>Gets a value indicating whether the low noise preamp input switch is present.</summary>
        /// <value>
        /// 	<c>true</c> if [low noise preamp input switch]; otherwise, <c>false</c>.
        /// </value>
        [SerializationName("m_LowNoisePreampInputSwitch")]
        bool LowNoisePreampInputSwitch
        {
            // The serialized name is fixed as m_LowNoisePreampInputSwitch and must stay stable to
            // keep stored data readable.
            get;
        }
        /// <summary>Sets the low noise preamp input switch.</summary>
        /// <exclude />
        void SetLowNoisePreampInputSwitch(bool arg);
    }
	#endregion  // Complete interface declaration
}
