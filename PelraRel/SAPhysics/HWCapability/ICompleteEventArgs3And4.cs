using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.HWCapability
{
    #region Complete interfaces extension for BBIQ query

    /// <summary>Complete event interface for HW Capability.</summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2, ICompleteEventArgs
    {
        #region Public properties

        /// <summary>Gets the BBIQ query.</summary>
        /// <value>The BBIQ query.</value>
        Hashtable BBIQQuery
        {
            // This is kept apart from the general Query table in the base interface.
            get;
        }

        #endregion // Public properties

          /// <summary>Sets the BBIQ query.</summary>
        void SetBBIQQuery(Hashtable arg);
    }

    #endregion  // Complete interfaces extension for BBIQ query

    #region Complete interfaces extension for DIF capabilities

    /// <summary>Complete event interface extension for HW Capability.</summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        #region Public properties

        /// <summary>Gets the DIF Capabilities</summary>
        Hashtable[] DIFCapability
        {
            // This holds one Hashtable for each capability entry. Each table is untyped.
            get;
        }

        #endregion // Public properties


        /// <summary>Sets the DIF Capabilities.</summary>
        void SetDIFCapability(Hashtable[] arg);
    }

    #endregion  // Complete interfaces extension for DIF
}
