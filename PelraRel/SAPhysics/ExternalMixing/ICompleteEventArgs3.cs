using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{
    #region Complete interface declaration
    /// <summary>
    /// Complete event interface extension for Mixer Setup results.
    /// </summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2
    {
        #region Public Categories

        /// <summary>Get the Aux If Correction Date/Time.</summary>
        string AuxIfCorrectionDateTime
        {
            // The timestamp is carried as a string, so its format is whatever the producer writes.
            get;
        }

        #endregion // Public Categories

      
        /// <summary>Set the Aux If Correction Date/Time.</summary>
        /// <param name="arg">Aux If Correction Date/Time.</param>
        /// <exclude/>
        void SetAuxIfCorrectionDateTime(string arg);
    }
    #endregion  // Complete interface declaration
}
