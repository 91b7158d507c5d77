using System;
using System.Collections.Generic;

using PelraRel.Physics.Logging;

namespace HADS
{
    /// <summary>
    /// Requirements class encapsulates the required key or board evaluation code.
    /// Developers should encapsulate code specifically aimed for required key or 
    /// an board verfication through classes inheriting ICustomKeysRequirementVerifier 
    /// interface or ICustomLogicalHardwareRequirementVerifier interface. Such components 
    /// should then use the Verify function in this class for verifying expression based
    /// functions.
    /// </summary>
    public static class Requirements
    {
        public static bool Verify(string requires, string[] prefixes, ref int[] indices)
        {
            // A null or empty requires means no requirement. In that case the result is true and
            // indices are left as passed in.
            if ((requires == null) || (requires.Equals("")))
            {
                return true;
            }

            try
            {
                if (CompareAND_OR(requires, prefixes, ref indices))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any failure while evaluating, such as a null prefixes array, is traced and
                // counts as not met.
                PhysicsTrace.TraceException("", e);
                return false;
            }         

            return false;
        }


        public static bool CompareAND_OR(string assemblies, string[] prefixes, ref int[] indices)
        {
            //Iteratively tack down the array of strings using OR

            bool r1 = true;

            string[] arr;
            string s = "+";
            // The "+" terms are ANDed, and every term is evaluated with no early exit.
            arr = assemblies.Split(s.ToCharArray());

            for (int i = 0; i < arr.Length; i++)
            {
                bool r2;
                int[] tempResult = new int[]{};

                r2 = CompareOR(arr[i], prefixes, ref tempResult);

                r1 &= r2;

                if (i == 0)
                {
                    // Only the first term's matches are reported back; indices from later terms
                    // are dropped.
                    indices = tempResult;
                }
            }

            return r1;
        }


        public static bool CompareOR(string assemblies, string[] prefixes, ref int[] indices)
        {
            //Requirements R should have the outcome R1, R2, .. Rn such that
            //R = R1 & R2 & ..... & Rn 
            //Ri = true, if assy(abc,def0r2{ghi}) has at least one of the {abc, def0r2 or ghi}
            //Ri = false, otherwise.
            //Also, if there is a NOT '!', then Ri = 
            //
            //   | (has ! in front)? !Ri: Ri
            //


            bool retVal = false;
            bool bWasNot = false;
            string[] arr;
            string s = "|";
            // Alternatives are compared exactly and case-sensitively with no trimming, so "A | B"
            // never matches a prefix "A".
            arr = assemblies.Split(s.ToCharArray());
            List<int> intArr = new List<int>();

            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].IndexOf("!") == 0)
                {
                    bWasNot = true;
                    // Only one leading "!" is stripped, so "!!A" is compared as "!A".
                    arr[i] = arr[i].Remove(0, 1);
                }
                else
                {
                    bWasNot = false;
                }

                bool found = false;

                for (int j = 0; j < prefixes.Length; j++)
                {
                    bool tstVal = String.Equals(arr[i], prefixes[j]);

                    found |= tstVal;

                    if (tstVal == true)
                    {
                        // Positions are recorded for negated alternatives too. A prefix listed
                        // twice is recorded once per entry.
                        intArr.Add(j);
                    }
                }

                if (bWasNot)
                {
                    // E.g. "A|!B" against {"A","C"} gives true with indices {0}. The "!B"
                    // alternative alone would also give true, because B is absent.
                    retVal |= !found;
                }
                else
                {
                    retVal |= found;
                }
            }

            indices = intArr.ToArray();

            return retVal;
        }
    }
}
