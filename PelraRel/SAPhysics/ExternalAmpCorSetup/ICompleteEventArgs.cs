using System.Collections;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
    #region Complete interface declaration

    /// <summary>
    /// Complete event arguments for External Amp-Cor Setup results.
    /// </summary>
    public interface ICompleteEventArgs
    {
        #region Public properties
        
        /// <summary>HashTable containing external amplitude correction information.</summary>
        Hashtable AmpCorInfos
        {
            // This is an untyped Hashtable, so keys and values carry no compile-time type. Readers
            // must cast each entry.
            get;
            set;
        }

        #endregion // Public properties
    }
    #endregion  // Complete interface declaration
}
