namespace PelraRel.SAPhysics.Apd
{
    using System.ComponentModel;

    /// <summary>
    /// Lets a property grid show ApdParameters as an expandable object, one row per setting.
    /// </summary>
    public class ApdConverter : ExpandableObjectConverter
    {
    }
}
