/*
 * Reads a request's parameter Hashtable, keeps only the ArrayList stored under the key Requests,
 * and offers that list read-only through Requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace PelraRel.Physics.Batch
{
    public class BatchParams : IBatchParams
    {
        #region constants

        private static class BatchParamStrings
        {
            public const string RequestsString = "Requests";
        }

        #endregion
        #region Public Methods

        public System.Collections.Hashtable ParametersHT
        {
            set
            {
                IEnumerator keyObjectEnumerator = value.Keys.GetEnumerator();
                while (keyObjectEnumerator.MoveNext())
                {
                    string keyString = keyObjectEnumerator.Current as string;
                    // The match is case-sensitive; a key that is not a string becomes null and
                    // never matches, and a Requests value that is not an ArrayList is stored as
                    // null.
                    if (String.Compare(keyString, BatchParamStrings.RequestsString) == 0)
                    {
                        m_Requests = value[BatchParamStrings.RequestsString] as ArrayList;
                    }
                }
                // The caller's table is emptied after reading; when it had no Requests key,
                // m_Requests keeps its previous value.
                value.Clear();
            }
        }

        public ArrayList Requests
        {
            get
            {
                return m_Requests;
            }
            set
            {
                Trace.Assert(false, "It is invalid to set a property from here");
            }
        }

        #endregion
        #region private
        private ArrayList m_Requests;
        #endregion
    }
}
