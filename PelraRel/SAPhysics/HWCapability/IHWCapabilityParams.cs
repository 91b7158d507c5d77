namespace PelraRel.SAPhysics.HWCapability
{
    /// <summary>
    /// Parameters of a HWCapability request. A capability query takes no settings of its own:
    /// the request carries only the base physics parameters.
    /// </summary>
    public interface IHWCapabilityParams
    {
    }
}
