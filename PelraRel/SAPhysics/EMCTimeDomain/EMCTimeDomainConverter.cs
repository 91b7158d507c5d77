using System.ComponentModel;

namespace PelraRel.SAPhysics.EMCTimeDomain 
{
    /// <summary>
    /// Lets a property grid show EMCTimeDomainParameters as an expandable object, one row per
    /// setting.
    /// </summary>
    public class EMCTimeDomainConverter : ExpandableObjectConverter
    {
    }
}
