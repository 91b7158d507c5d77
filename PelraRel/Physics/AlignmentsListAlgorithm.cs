/*
 * Builds the list of alignment groups and the alignment names in each group, then hands both to
 * Complete subscribers. The result is built on the first Execute and cached for later calls.
 * Outside simulation, every alignment from the supplied dictionary is used, and the group order
 * comes from the sorted group list. When the SimulatedHardware registry flag is set, only
 * alignments whose builder type carries a SupportSimulationModeAttribute with IsSupported true are
 * kept, and groups left empty are dropped. Nothing is built or raised if an abort was already
 * requested.
 */
using System;
using System.Collections;
using PelraRel.Physics.AlignmentsList;
using PelraRel.Physics;
using System.Collections.Generic;
using System.Linq;

namespace PelraRel.Physics
{
    public class AlignmentsListAlgorithm : PhysicsAlgorithm, IAlignmentsListEvents
    {
        //Hash Table to hold Available Alignments key-Group,value-arraylist alignments
        private Hashtable m_AlignmentsHT = null;

        /// <summary>
        /// Group names keyed by an int; outside simulation its Values, in ascending key order,
        /// become m_GroupsList.
        /// </summary>
        private SortedList<int, string> m_SortedGroup;

        /// <summary>
        /// Group name mapped to that group's alignments keyed by priority index; each tuple holds
        /// the alignment name and the builder type checked for simulation support.
        /// </summary>
        private Dictionary<string, SortedList<int, Tuple<string, Type>>> m_AlignmentInfo;

        // Groups list
        private ArrayList m_GroupsList = null;

        /// <summary>
        /// Read once here, so a later change to the registry value does not affect this instance.
        /// </summary>
        private bool m_SimulatedHardware;

        public AlignmentsListAlgorithm(PhysicsServer server, SortedList<int, string> groupList, Dictionary<string, SortedList<int, Tuple<string, Type>>> alignmentDict)
            : base(server)
        {
            m_SimulatedHardware = RegistryAccess.Instance.GetBoolSAPhysicsRegistryValue("SimulatedHardware");
            m_AlignmentInfo = alignmentDict;
            m_SortedGroup = groupList;
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            if (!m_currentAbortHandler.abortRequested())
            {
                PelraRel.Physics.AlignmentsList.AlignmentsListEventArgs eventArgs = new PelraRel.Physics.AlignmentsList.AlignmentsListEventArgs();

                // The cache is built only on the first run; later Execute calls pass the same
                // Hashtable and ArrayList instances to subscribers.
                if(m_AlignmentsHT == null || m_GroupsList == null)
                {
                    m_AlignmentsHT = new Hashtable();
                    m_GroupsList = new ArrayList();

                    if (!m_SimulatedHardware)
                    {
                        // Obtain available alignments
                        foreach (KeyValuePair<string, SortedList<int, Tuple<string, Type>>> alignmentInfo in m_AlignmentInfo)
                        {
                            // Keeps only the names (Item1), in ascending priority order, because
                            // SortedList.Values is sorted by key.
                            m_AlignmentsHT.Add(alignmentInfo.Key, new ArrayList(alignmentInfo.Value.Values.Select(t => t.Item1).ToArray()));
                        }

                        // Obtain sorted groups
                        m_GroupsList = new ArrayList(m_SortedGroup.Values.ToArray());
                    }
                    else
                    {
                        m_GroupsList = new ArrayList();
                        foreach (KeyValuePair<string, SortedList<int, Tuple<string, Type>>> alignmentInfo in m_AlignmentInfo)
                        {
                            string group = alignmentInfo.Key;
                            SortedList<int, Tuple<string, Type>> groupAlignmentsList = alignmentInfo.Value;

                            ArrayList filteredAlignmentsList = new ArrayList();
                            foreach (KeyValuePair<int, Tuple<string, Type>> node in groupAlignmentsList)
                            {
                                int priorityIndex = node.Key;
                                string alignmentName = node.Value.Item1;
                                Type algorithmBuilderType = node.Value.Item2;

                                // Get SupportSimulationMode attribute
                                SupportSimulationModeAttribute baseSimMode = (SupportSimulationModeAttribute)Attribute.GetCustomAttribute(algorithmBuilderType, typeof(SupportSimulationModeAttribute));
                                // A builder type without the attribute counts as unsupported, so
                                // its alignment is left out.
                                if(null != baseSimMode)
                                {
                                    if (baseSimMode.IsSupported)
                                    {
                                        // if simulation mode is supported , add to the list
                                        filteredAlignmentsList.Add(alignmentName);
                                    }
                                }      
                            }

                            // A group with no supported alignment gets no table entry and is not
                            // in m_GroupsList; in this branch the group order follows the
                            // dictionary's enumeration order, not m_SortedGroup.
                            if (filteredAlignmentsList.Count > 0)
                            {
                                // Obtain available alignments
                                m_AlignmentsHT[group] = filteredAlignmentsList;

                                // Obtain groups where atleast one alignment is supported
                                m_GroupsList.Add(group);
                            }
                        }
                    }
                }

                eventArgs.setAlignmentsHT(m_AlignmentsHT);
                eventArgs.setGroupsList(m_GroupsList);

                // Complete is raised with a null sender; with no subscriber the lists are still
                // built but not delivered.
                if (Complete != null)
                {
                    Complete(null, eventArgs);
                }
            }
        }
        public event PelraRel.Physics.AlignmentsList.CompleteHandler Complete;
    }
}
