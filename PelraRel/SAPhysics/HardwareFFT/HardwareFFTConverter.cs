namespace PelraRel.SAPhysics.HardwareFFT
{
    using System.ComponentModel;

    /// <summary>
    /// Lets a property grid show HardwareFFTParameters as an expandable object, one row per
    /// setting.
    /// </summary>
    public class HardwareFFTConverter : ExpandableObjectConverter
    {
    }
}
