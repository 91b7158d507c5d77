using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{
    #region Complete interface declaration
    /// <summary>
    /// Complete event arguments for Mixer results.
    /// </summary>
    public interface ICompleteEventArgs
    {
        #region Public Categories

        /// <summary>Get the results for the mixer correction setup.</summary>
        MixerSetup MixerSetup
        {
            // This is read-only here. The result is filled in through SetMixerSetup, which is
            // excluded from the docs.
            get;
        }

        #endregion // Public Categories


        /// <summary>Set the results for the mixer correction setup.</summary>
        /// <param name="arg">Mixer Setup Information.</param>
        /// <exclude/>
        void SetMixerSetup(MixerSetup arg);
    }
    #endregion  // Complete interface declaration
}
