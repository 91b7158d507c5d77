namespace PelraRel.SAPhysics.FECSelfTest
{
    #region interface IFECSelfTestEvents Declaration
    /// <summary>Completion event for this measurement.</summary>
    /// <seealso cref="IFECSelfTestParams"/>
    /// <seealso cref="ICompleteEventArgs"/>
    /// <seealso cref="IAbort"/>
    public interface IFECSelfTestEvents
    {
        /// <summary>Completion event for this measurement.</summary>
        event CompleteEventHandler Complete;
    }
    #endregion
}
