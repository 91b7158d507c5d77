using System;

namespace HADS
{
    /// <summary>
    /// Marks a property of a hardware object as a latch access testpoint: a latch state
    /// that can be read back and set by name for diagnostics.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class LatchAccessTestPointAttribute : Attribute
    {
        private readonly string m_Name;

        /// <summary>
        /// Names the testpoint the marked property accesses.
        /// </summary>
        public LatchAccessTestPointAttribute(string name)
        {
            m_Name = name;
        }

        /// <summary>
        /// The testpoint name.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }
    }
}
