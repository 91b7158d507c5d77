/*
 * Attribute pairing a name with a list of aliases; the single-argument constructor leaves Aliases
 * empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace PelraRel.Physics
{
    public class RequestAttribute : Attribute
    {
        public RequestAttribute(string name)
        {
            m_Name = name;
            m_aliases = new List<string>();
        }
        public RequestAttribute(string name, string[] aliases)
        {
            m_Name = name;
            // The list constructor copies the array, so later changes to that array do not reach
            // Aliases.
            m_aliases = new List<string>(aliases);
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
        }
        public List<string> Aliases
        {
            get 
            {
                // This returns the stored list itself, so callers that modify it change this
                // attribute's aliases.
                return m_aliases;
            }
        }
        #region private variable declarations

        private string m_Name;
        private List<string> m_aliases;

        #endregion
    }
}
