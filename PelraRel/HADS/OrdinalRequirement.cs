/*
 * Checks a logical hardware requirement in two stages. First the requires expression is evaluated
 * against the prefixes. Then, for each board picked by the resulting indices, the number of board
 * names in againstArr that share its prefix must equal the count given to the constructor.
 */
using System;
using System.Text.RegularExpressions;

using PelraRel.Physics.Logging;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// OrdinalRequirement supports the ordinal type for board based key requirement verification
    /// </summary>
    public class OrdinalRequirement : PelraRel.Physics.ICustomLogicalHardwareRequirementVerifier
    {
        /// <summary>
        /// Greedy match, since \w also matches '_'. For "AB_CD_1" the prefix is "AB_CD" and the
        /// suffix is "1". A name with no '_' followed by a word character does not match.
        /// </summary>
        private Regex m_BoardNameSuffixRegex = new Regex(@"^(?<prefix>\w+)_(?<suffix>\w+)");

        private int m_Count = 0;

        public OrdinalRequirement(int countIn)
        {
            m_Count = countIn;
        }

        #region ICustomLogicalHardwareRequirementVerifier Members

        public bool Verify(string requires, string[] againstArr, string[] prefixes, ref int[] indices)
        {
            // Indices come only from the first '+' term of requires. If requires is null or empty,
            // this returns true without setting them, so the caller's array is used as passed.
            bool retVal = Requirements.Verify(requires, prefixes, ref indices);
            int occurances = 0;
            
            if (retVal == true)
            {
                //Now the index contains the boards which have equal prefixes

                Match tMatch;

                foreach (int i in indices)
                {
                    occurances = 0;
                    
                    tMatch = m_BoardNameSuffixRegex.Match(againstArr[i]);

                    // A picked board whose name does not split into prefix and suffix is skipped
                    // and does not fail the check.
                    if (tMatch.Success)
                    {
                        string tPrefix = tMatch.Result("${prefix}");

                        foreach (string tStr in againstArr)
                        {
                            tMatch = m_BoardNameSuffixRegex.Match(tStr);

                            if ((tMatch.Success) &&
                                (tPrefix.Equals(tMatch.Result("${prefix}"))))
                            {
                                occurances++;
                            }
                        }

                        // Any picked board with the wrong number of same-prefix names fails the
                        // whole check at once.
                        if (occurances != m_Count)
                        {
                            retVal= false;

                            break;
                        }
                    }                    
                }
            }

            return retVal;
        }

        #endregion ICustomLogicalHardwareRequirementVerifier Members        
    }
}
