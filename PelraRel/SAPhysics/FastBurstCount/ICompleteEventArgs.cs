namespace PelraRel.SAPhysics.FastBurstCount 
{
    #region Complete interface declaration
    /// <summary>
    /// Complete event arguments for FastBurstCount results.
    /// </summary>
    public interface ICompleteEventArgs
    {
        #region Public properties
        /// <summary>Returns BurstCount after measurement.</summary>
        /// <value>Number of Triggers that have occured before measurement timeout.</value>
        int BurstCount
        {
            // The count is of triggers seen before the measurement timed out. It can be less than
            // NumberOfBursts.
            get;
        }

        #endregion // Public properties

        /// <summary>Sets the burst count</summary>
        /// <exclude/>
        void SetBurstCount(int arg);
    }
    #endregion  // Complete interface declaration
}
