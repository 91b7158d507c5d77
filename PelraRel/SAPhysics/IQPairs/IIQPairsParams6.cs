namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.DataMarshalling;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams6 : IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Deep Data Marshalling DDLIV
        /// <summary>
        /// A DataMarshallingObject is a simple class containing a list of publishedResults (stuff you are getting out of the test or you put into the test manually) and a list of desiredValues
        /// that exist just in the test request but might not be really available at any point.
        /// You can put values into the desiredValues field of the DataMarshallingObject and if they are needed later at ParameterSet time they will appear in a dictionary there. For example since
        /// packets are not retained the PacketSequenceID is kind of nice (we should have added more!). If you need a desiredValue just list each one that you want with the "needed using" criteria because (updated by the SegmentID later) because
        /// if you are burst sounding and have 50 but want to name them "ABCDEF0.B0" ... "ABCDEF0.B49" since we redo ParameterSets with each new Burst. This adds flexibility. If it is unclear
        /// what needs to go into the "desiredValues" dictionary the GuildEntryList25 can listValues so that you know all your options that can be re-used.
        /// </summary>
        [RequestInitString("new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()"), Equality(false)]
        DataMarshallingObject DataMarshallingObject { get; set; }
        #endregion
    }
}
