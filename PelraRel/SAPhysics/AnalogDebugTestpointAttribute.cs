using System;

namespace PelraRel.SAPhysics
{
    /// <summary>
    /// Marks a property of a hardware object as an analog debug testpoint: a voltage,
    /// current or temperature that can be read back by name for diagnostics.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class AnalogDebugTestpointAttribute : Attribute
    {
        private readonly string m_Name;

        /// <summary>
        /// Names the testpoint the marked property reads.
        /// </summary>
        public AnalogDebugTestpointAttribute(string name)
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
