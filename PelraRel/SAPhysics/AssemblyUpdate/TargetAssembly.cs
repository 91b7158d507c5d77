/*
 * Holds one target assembly's specifier, description, revision, hardware id revision, opaque
 * hardware object and update format, and carries them through .NET custom serialization.
 * GetObjectData writes each field under a fixed "TargetAssembly+" key, and the serialization
 * constructor reads the same keys back, so a key renamed on one side breaks the round trip. The
 * two interface fields are not serialized, so both constructors point them back at the instance
 * itself.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.AssemblyUpdate
{
    /// <summary>
    /// Class used to communicate with the Physics Layer.
    /// </summary>
    [Serializable]
    public class TargetAssembly : ITargetAssembly, ITargetAssembly2, ISerializable
    {
        #region Variables and Properties

        /// <summary>
        /// Both fields refer to this same object and expose it through TargetAssembly1 and
        /// TargetAssembly2 as each interface type.
        /// </summary>
        private ITargetAssembly m_TargetAssembly1;  
        private ITargetAssembly2 m_TargetAssembly2;  
        
        private string m_TargetSpecifier;
		private string m_TargetDescription;
		private string m_TargetRevision;
		private string m_TargetHardwareIdRev ;
		private object m_TargetHw;
		private string m_UpdateFormat;

        public TargetAssembly()
        {
            this.m_TargetAssembly1 = this;
            this.m_TargetAssembly2 = this;

            m_TargetSpecifier = "";
            m_TargetDescription = "";
            m_TargetRevision = "";
            m_TargetHardwareIdRev = "";
            // m_UpdateFormat is not set here and stays null until it is assigned.
            m_TargetHw = null;
        }
        public ITargetAssembly TargetAssembly1 { get { return m_TargetAssembly1; } }
        public ITargetAssembly2 TargetAssembly2 { get { return m_TargetAssembly2; } }

		public string TargetSpecifier { get { return m_TargetSpecifier; } set { m_TargetSpecifier = value; } }
		public string TargetDescription { get { return m_TargetDescription; } set { m_TargetDescription = value; } }
		public string TargetRevision { get { return m_TargetRevision; } set { m_TargetRevision = value; } }
		public object TargetHw { get { return m_TargetHw; } set { m_TargetHw = value; } }
		public string TargetHardwareIdRev { get { return m_TargetHardwareIdRev; } set { m_TargetHardwareIdRev = value; } }
		public string UpdateFormat { get { return m_UpdateFormat; } set { m_UpdateFormat = value; } }
        #endregion

        #region SerializationInfo Control

        /// <summary>
        /// Required for serialization.
        /// </summary>
       /// <remarks>
       /// The following constructor is only called when the objects are deserialized.
       /// </remarks>
        public TargetAssembly(SerializationInfo info, StreamingContext context)
        {
            this.m_TargetAssembly1 = this;
            this.m_TargetAssembly2 = this;

            // GetString throws SerializationException when a key is absent. None of these five
            // reads has a fallback, so a stream missing any of them fails to deserialize.
            m_TargetSpecifier = info.GetString("TargetAssembly+m_TargetSpecifier");
            m_TargetDescription = info.GetString("TargetAssembly+m_TargetDescription");
            m_TargetRevision = info.GetString("TargetAssembly+m_TargetRevision");
            m_TargetHardwareIdRev = info.GetString("TargetAssembly+m_TargetHardwareIdRev");
            m_TargetHw = info.GetValue("TargetAssembly+m_TargetHw", typeof(object));
            // Only the update format key may be missing. Any exception from this read, not just a
            // missing key, leaves the format as xsvf.
            try
            {
                m_UpdateFormat = info.GetString("TargetAssembly+m_UpdateFormat");
            }
            catch
            {
                m_UpdateFormat = "xsvf"; // If an old assembly type target, then we have an XSVF.  There was no m_UpdateFormat in the old assembly.
            }
        }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            info.AddValue("TargetAssembly+m_TargetSpecifier", m_TargetSpecifier);
            info.AddValue("TargetAssembly+m_TargetDescription", m_TargetDescription);
            info.AddValue("TargetAssembly+m_TargetRevision", m_TargetRevision);
            info.AddValue("TargetAssembly+m_TargetHardwareIdRev", m_TargetHardwareIdRev);
            // m_TargetHw is typed object, so whatever it holds must itself be serializable for the
            // formatter to write it.
            info.AddValue("TargetAssembly+m_TargetHw", m_TargetHw);
            info.AddValue("TargetAssembly+m_UpdateFormat", m_UpdateFormat);
		}
        #endregion
    }
}
