using System.Collections.Generic;

namespace HADS
{
    /// <summary>
    /// Holds the ICustomConstructionPolicy a customConstructor attribute names (a type name, full
    /// or in HADS, optionally with ":" and constructor arguments) and runs it.
    /// </summary>
    public class CustomConstructionPolicyHandler
    {
        private ICustomConstructionPolicy m_Policy;

        public CustomConstructionPolicyHandler(string policyKey)
        {
            m_Policy = PelraRel.Physics.CustomVerifierFactory.Create<ICustomConstructionPolicy>(policyKey);
        }

        public List<CustomConstructionInfo> GetSuffixes(List<string> installedBoards, int[] satisfiedIndices)
        {
            return m_Policy.GetSuffixes(installedBoards, satisfiedIndices);
        }
    }
}
