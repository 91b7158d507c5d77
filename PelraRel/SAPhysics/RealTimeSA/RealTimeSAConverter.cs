using System.ComponentModel;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Lets a property grid show RealTimeSAParameters as an expandable object, one row per
    /// setting.
    /// </summary>
    public class RealTimeSAConverter : ExpandableObjectConverter
    {
    }
}
