/*
 * Attribute that carries one or several alternative names plus a priority. In the array form the
 * first entry becomes the primary name. GetNameAttribute expands entry num into its own
 * single-name attribute whose priority is offset by num. GetNameInstance maps a name back to that
 * index, or -1 when it is not found.
 */
using System;

namespace PelraRel.Physics
{
    public class AlignmentNameAttribute : Attribute
    {
        public AlignmentNameAttribute(string name, int priority)
        {
            m_Name = name;
            m_Names = null;
            m_Priority = priority;
        }
        public AlignmentNameAttribute(string[] names, int priority)
        {
            m_Names = names;
            // names must hold at least one entry, and its first element becomes Name, so index 0
            // means the same name in both forms.
            m_Name = m_Names[0];
            m_Priority = priority;
        }
        public string Name 
        {
            get
            {
                return m_Name;
            }
        }
        public int Priority
        {
            get
            {
                return m_Priority;
            }
        }
        public int NumNames
        {
            get
            {
                // A single-name attribute counts as one name, which matches GetNameAttribute
                // accepting only 0 in that case.
                if (m_Names == null)
                {
                    return 1;
                }
                else
                {
                    return m_Names.Length;
                }
            }
        }
        public AlignmentNameAttribute GetNameAttribute(int num)
        {
            if (num == 0)
            {
                return this;
            }
            else if (m_Names != null && num < m_Names.Length)
            {
                // Priority grows with position: with priority 5 and names {a, b, c}, num 2 yields
                // name c with priority 7.
                return new AlignmentNameAttribute(m_Names[num], m_Priority + num);
            }
            else
            {
                throw new IndexOutOfRangeException();
            }
        }
        public int GetNameInstance(string thisName)
        {
            // This check covers index 0 in both forms, so the loop below can only add matches for
            // later entries.
            if (string.Equals(thisName,m_Name))
            {
                return 0;
            }
            else
            {
                if (m_Names != null)
                {
                    for (int index = 0; index < m_Names.Length; ++index)
                    {
                        if (string.Equals(m_Names[index], thisName))
                        {
                            return index;
                        }
                    }
                }
            }

            return -1;
        }

        #region private variable declarations

        private string m_Name;
        private string[] m_Names;
        private int m_Priority;

        #endregion
    }
}
