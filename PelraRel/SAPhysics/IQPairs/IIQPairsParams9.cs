namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.ExternalMixing;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams9 : IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        /// <summary>
        /// Mixer set up
        /// </summary>
        [RequestCategoryAttribute("ExternalMixing"), RequestInitString("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()")]
        MixerSetup MixerSetup { get; set; }
    }
}
