using PelraRel.Physics;


namespace PelraRel.SAPhysics.ExternalMixing
{
    #region Complete interface declaration
    /// <summary>
    /// Complete event interface extension for Mixer Setup results.
    /// </summary>
    public interface ICompleteEventArgs2 : ICompleteEventArgs
    {
        #region Public Categories

        /// <summary>Get the auxillary IF corrections.</summary>
        CorrectionInfo[] AuxIfCorrections
        {
            // This is filled only through SetAuxIfCorrections. Readers should allow for null if
            // the setter was never called.
            get;
        }

        #endregion // Public Categories

       
        /// <summary>Set the auxillary IF corrections.</summary>
        /// <param name="arg">Aux IF Corrections.</param>
        /// <exclude/>
        void SetAuxIfCorrections(CorrectionInfo[] arg);
    }
    #endregion  // Complete interface declaration
}
