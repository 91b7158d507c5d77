namespace PelraRel.SAPhysics.SourceCapability
{
    /// <summary>
    /// Parameters of a SourceCapability request: the compatible source whose capabilities are asked for.
    /// </summary>
    public interface ISourceCapabilityParams
    {
        CompatibleSource SelectedSource { get; set; }
    }
}
