namespace PelraRel.SAPhysics.IQPairsStream
{
    using System.ComponentModel;

    /// <summary>
    /// Lets a property grid show IQPairsStreamParameters as an expandable object, one row per
    /// setting.
    /// </summary>
    public class IQPairsStreamConverter : ExpandableObjectConverter
    {
    }
}
