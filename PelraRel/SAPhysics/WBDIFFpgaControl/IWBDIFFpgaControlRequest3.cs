namespace PelraRel.SAPhysics.WBDIFFpgaControl
{
    using PelraRel.Physics;

    /// <summary>
    /// What a WBDIFFpgaControl request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IWBDIFFpgaControlRequest3 : IPhysicsRequest, IWBDIFFpgaControlParams, IWBDIFFpgaControlParams2, IWBDIFFpgaControlParams3, IWBDIFFpgaControlEvents
    {
    }
}
