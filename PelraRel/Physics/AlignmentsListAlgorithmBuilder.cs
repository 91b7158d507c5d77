/*
 * Stores a group list and an alignment dictionary set through write-only properties and passes
 * both to each new AlignmentsListAlgorithm. Both construction methods ignore their other arguments
 * and build the same algorithm.
 */
using System.Collections;
using PelraRel.Physics;
using System;
using System.Collections.Generic;

namespace PelraRel.Physics
{
    /// <summary>
    /// Ties this builder to the "AlignmentsList" request.
    /// </summary>
    [RequestAttribute("AlignmentsList")]
    public class AlignmentsListAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        private Dictionary<string, SortedList<int, Tuple<string, Type>>> m_AlignmentsHT = null;

        private SortedList<int, string> m_GroupsList = null;

        /// <summary>
        /// If the properties were never set, the algorithm receives null references.
        /// </summary>
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new AlignmentsListAlgorithm(server, m_GroupsList, m_AlignmentsHT);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            return new AlignmentsListAlgorithm(server, m_GroupsList, m_AlignmentsHT);
        }

        public SortedList<int, string> GroupsList
        {
            set
            {
                m_GroupsList = value;
            }
        }

        public Dictionary<string, SortedList<int, Tuple<string, Type>>> AlignmentsHT
        {
            set
            {
                m_AlignmentsHT = value;
            }
        }
    }
}
