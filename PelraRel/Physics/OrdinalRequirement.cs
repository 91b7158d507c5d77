/*
 * Checks a hardware requirement in two stages. First it runs the general requirement check with
 * its last flag set to false. It then requires that every matched hardware name appears as the
 * prefix of exactly the configured number of board names in the prefix_suffix form.
 */
using System;
using System.Text.RegularExpressions;

namespace PelraRel.Physics
{
    public class OrdinalRequirement : ICustomGeneralRequirementVerifier
    {
        private int m_Count;
        /// <summary>
        /// The prefix group is greedy and \w includes the underscore, so the split happens at the
        /// last underscore. For example, "ADC_2" gives the prefix "ADC", while "RF_IN_1" gives
        /// "RF_IN". Board names with no underscore never match.
        /// </summary>
        private Regex m_BoardNameSuffixRegex = new Regex(@"^(?<prefix>\w+)_(?<suffix>\w+)");

        public OrdinalRequirement(int countIn)
        {
            m_Count = countIn;
        }

        public bool CheckRequirements(GeneralRequirement requirementHandler, string[] hwMgrTypesAsStrings, string[] hwNamesAsStrings, string family, string[] options)
        {
            requirementHandler.CheckRequirements(hwMgrTypesAsStrings, hwNamesAsStrings, family, options, false);
            if (requirementHandler.IsValid())
            {
                foreach (string brdName in requirementHandler.MatchedHardwareNames)
                {
                    Int32 ordinalCount = 0;
                    foreach (string boardName in hwNamesAsStrings)
                    {
                        Match matcher = m_BoardNameSuffixRegex.Match(boardName);
                        if (matcher.Success && matcher.Result("${prefix}").Equals(brdName))
                        {
                            ordinalCount++;
                        }
                    }
                    // If any one matched name has the wrong count, the whole check fails. If no
                    // names matched, the loop is skipped and the result of IsValid alone decides.
                    if (ordinalCount != m_Count)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
