namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    using System.ComponentModel;

    /// <summary>
    /// Lets a property grid show EMCMonitorSpectrumParameters as an expandable object, one row
    /// per setting.
    /// </summary>
    public class EMCMonitorSpectrumConverter : ExpandableObjectConverter
    {
    }
}
