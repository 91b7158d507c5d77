namespace PelraRel.SAPhysics.FrequencyCount
{
    #region Complete interface declaration
    /// <summary>Complete event arguments for Frequency Counter results. </summary>
    public interface ICompleteEventArgs1 : ICompleteEventArgs
    {
        #region Public properties
        /// <summary>
        /// Tells whether or not the external switch box was used.
        /// <para>
        /// If the 'bypass' feature of the ASD/ASE is off, this flag can be used
        /// to check if the switch box is needed/fitted, and whether or not it
        /// can be controlled.  If it is being bypassed and/or used, the
        /// measurement has to know.
        /// </para>
        /// </summary>
        bool ExternalSwitchBoxUsed
        {
            // This reports whether the switch box was actually used. Compare it with the
            // UseExternalSwitchBox request parameter.
            get;
        }

        #endregion // Public properties

        /// <summary>Set the boolean value on whether or not the external switch box was used.</summary>
        /// <param name="arg">If true, the external switch box was used in this measurement.  If false, it wasn't.</param>
        /// <exclude/>
        void SetExternalSwitchBoxUsed(bool arg);
    }
    #endregion
}
