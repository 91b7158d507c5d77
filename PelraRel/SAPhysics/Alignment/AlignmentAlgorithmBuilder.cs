/*
 * Builds a catalogue of the alignment algorithms in its own assembly by reflection, once, in the
 * constructor: each type keyed by each of its names, plus per group a priority-sorted list of
 * (name, type). A request by name then creates a fresh instance, passing the server to the type's
 * PhysicsServer constructor. The group and alignment properties build their views from this
 * catalogue, which nothing changes after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Alignment
{
    /// <summary>
    /// The "Alignment" builder the physics server requires: it offers every alignment algorithm of
    /// the library (a concrete PhysicsAlgorithm marked with AlignmentName, built from the server),
    /// under each of its names, grouped by its AlignmentGroup and ordered by priority.
    /// </summary>
    [Request("Alignment")]
    public class AlignmentAlgorithmBuilder : PhysicsAlignmentAlgorithmBuilder
    {
        /// <summary>
        /// Maps an alignment name to its type; when two types share a name, the one scanned later
        /// wins.
        /// </summary>
        private readonly Dictionary<string, Type> m_Types = new Dictionary<string, Type>();
        /// <summary>
        /// Maps a group name (empty for types without AlignmentGroup) to its alignments, keyed by a
        /// priority that is unique within the group.
        /// </summary>
        private readonly Dictionary<string, SortedList<int, Tuple<string, Type>>> m_Alignments =
            new Dictionary<string, SortedList<int, Tuple<string, Type>>>();

        public AlignmentAlgorithmBuilder()
        {
            foreach (Type type in typeof(AlignmentAlgorithmBuilder).Assembly.GetTypes())
            {
                // The PhysicsServer constructor check ensures that the Activator call in
                // ConstructAlgorithm finds a matching constructor.
                if (type.IsAbstract || !type.IsSubclassOf(typeof(PhysicsAlgorithm)) || type.GetConstructor(new[] { typeof(PhysicsServer) }) == null)
                    continue;
                AlignmentNameAttribute name = (AlignmentNameAttribute)Attribute.GetCustomAttribute(type, typeof(AlignmentNameAttribute));
                if (name == null)
                    continue;
                AlignmentGroupAttribute group = (AlignmentGroupAttribute)Attribute.GetCustomAttribute(type, typeof(AlignmentGroupAttribute));
                string groupName = group == null ? "" : group.Group;
                SortedList<int, Tuple<string, Type>> alignments;
                if (!m_Alignments.TryGetValue(groupName, out alignments))
                    m_Alignments[groupName] = alignments = new SortedList<int, Tuple<string, Type>>();
                // An attribute may carry several names, and each becomes its own entry, so one
                // type can appear more than once in a group.
                for (int i = 0; i < name.NumNames; i++)
                {
                    AlignmentNameAttribute instance = name.GetNameAttribute(i);
                    m_Types[instance.Name] = type;
                    int priority = instance.Priority;
                    // A clashing priority is bumped up to the next free key: names at priorities
                    // 5, 5 and 6 land at 5, 6 and 7, in scan order.
                    while (alignments.ContainsKey(priority))
                        priority++;
                    alignments.Add(priority, new Tuple<string, Type>(instance.Name, type));
                }
            }
        }

        /// <summary>An alignment is always asked for by name.</summary>
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            // No alignment can be chosen without a name, so both nameless overloads return null.
            return null;
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            return null;
        }

        /// <summary>A new instance of the alignment of that name, or null for an unknown name.</summary>
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, string s)
        {
            Type type;
            if (s == null || !m_Types.TryGetValue(s, out type))
                return null;
            // Each call builds a new instance; none is cached.
            return (IPhysicsAlgorithm)Activator.CreateInstance(type, server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, string s, Hashtable args)
        {
            return ConstructAlgorithm(server, s);
        }

        /// <summary>The groups in name order.</summary>
        public override SortedList<int, string> SortedGroupsList
        {
            get
            {
                List<string> names = new List<string>(m_Alignments.Keys);
                // The sort is ordinal, so the empty group comes first and uppercase sorts before
                // lowercase: groups "RF", "" and "IF" get indices 0 "", 1 "IF" and 2 "RF".
                names.Sort(StringComparer.Ordinal);
                SortedList<int, string> groups = new SortedList<int, string>();
                for (int i = 0; i < names.Count; i++)
                    groups.Add(i, names[i]);
                return groups;
            }
        }

        public override ArrayList GroupsList
        {
            get { return new ArrayList(SortedGroupsList.Values as ICollection); }
        }

        public override Dictionary<string, SortedList<int, Tuple<string, Type>>> AlignmentsDictionary
        {
            // Only the outer map is copied; the SortedList values are the builder's own objects.
            get { return new Dictionary<string, SortedList<int, Tuple<string, Type>>>(m_Alignments); }
        }

        /// <summary>Group name to the names of its alignments, in priority order.</summary>
        public override Hashtable AlignmentsHT
        {
            get
            {
                Hashtable table = new Hashtable();
                foreach (KeyValuePair<string, SortedList<int, Tuple<string, Type>>> group in m_Alignments)
                {
                    ArrayList names = new ArrayList();
                    // SortedList values come in ascending key order, which is the priority order.
                    foreach (Tuple<string, Type> alignment in group.Value.Values)
                        names.Add(alignment.Item1);
                    table[group.Key] = names;
                }
                return table;
            }
        }
    }
}
