/*
 * Checks a board requirement by counting exact, case-sensitive matches: each name in boards must
 * appear in assemblies exactly the count given to the constructor, no more and no fewer.
 */
using System;

using PelraRel.Physics.Logging;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// OrdinalKeyRequirement supports the ordinal type for board based key requirement verification
    /// </summary>
    public class OrdinalKeyRequirement : PelraRel.Physics.ICustomKeysRequirementVerifier
    {
        private int m_Count = 0;

        public OrdinalKeyRequirement(int countIn)
        {
            m_Count = countIn;
        }

        #region ICustomKeysRequirementVerifier Members

        public bool CheckBoards(string[] boards, string[] assemblies)
        {
            int tCounter = 0;

            foreach (String tBoard in boards)
            {
                // The counter is reset for each board, so each name is checked on its own. With a
                // count of 2, boards {A} and assemblies {A, A, B} give 2 and pass. An empty boards
                // array returns true.
                tCounter = 0;

                foreach (String tAssy in assemblies)
                {
                    if (tBoard.Equals(tAssy))
                    {
                        tCounter++;
                    }
                }

                if (tCounter != m_Count)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion ICustomKeysRequirementVerifier Members        
    }
}
