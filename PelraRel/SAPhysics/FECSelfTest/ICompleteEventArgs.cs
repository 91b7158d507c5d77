namespace PelraRel.SAPhysics.FECSelfTest
{
    #region ICompleteEventArgs Interface
    /// <summary>
    /// Completion event details for the Fer Correction Fixed Self-Test
    /// </summary>    
    public interface ICompleteEventArgs
    {
        /// <summary>Get whether or not this unit fails the test.</summary>                         
        bool IsTestFail
        {
            // True means the unit failed. A false value reports a pass.
            get;
        }
    }
    #endregion
}
