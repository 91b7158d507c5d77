/*
 * Holds the outcome of a logical hardware access request. It adds to the base result the command
 * that ran and three string arrays exposed as LogicalHardwareList, PropertyList and FieldList.
 * Each value is set on its own through a Set method and read through a read-only property. None of
 * the fields has a default, so an array that is never set stays null and the action stays at the
 * enum's zero value. Custom serialization writes all four fields under fixed keys, which the
 * serialization constructor reads back, so the two lists of keys must change together.
 */
using PelraRel.Physics;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        #region constructors
        /// <summary>
        /// Both constructors make CompleteEventArgs1 return the instance itself through its
        /// ICompleteEventArgs interface.
        /// </summary>
        public CompleteEventArgs() { m_CompleteEventArgs1 = this; }
        private ICompleteEventArgs m_CompleteEventArgs1;
        public ICompleteEventArgs CompleteEventArgs1
        {
            get { return m_CompleteEventArgs1; }
        }
        #endregion

 
        #region Member Variables
        private CommandEnum m_Action;
        private string[]m_LogicalHardwareList;
        private string[]m_PropertyList;
        private string[]m_FieldList;
        #endregion

        #region Properties
        public CommandEnum Action
        {
            get { return m_Action; }
        }
        public string []LogicalHardwareList
        {
            get { return m_LogicalHardwareList; }
        }
        public string []PropertyList
        {
            get { return m_PropertyList; }
        }
        public string []FieldList
        {
            get { return m_FieldList; }
        }
        #endregion

        #region Sets
        /// <summary>
        /// The setters store the caller's array reference as given, without copying it.
        /// </summary>
        public void SetLogicalHardwareList(string[] arg)
        {
            this.m_LogicalHardwareList = arg;
        }
        public void SetAction(CommandEnum arg)
        {
            this.m_Action = arg;
        }
        public void SetPropertyList(string[] arg)
        {
            this.m_PropertyList = arg;
        }
        public void SetFieldList(string[] arg)
        {
            this.m_FieldList = arg;
        }
        #endregion

        #region serialization
        /// <summary>
        /// A key missing from the stream makes GetValue throw a SerializationException, so every
        /// key written below must be present when reading.
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_CompleteEventArgs1 = this;
            // The command is read back as a CommandEnum value stored under its own key.
            m_Action = (CommandEnum)info.GetValue("CompleteEventArgs+m_Action", typeof(CommandEnum));
            m_LogicalHardwareList= (string [])info.GetValue("CompleteEventArgs+m_LogicalHardwareList", typeof(string []));
            m_PropertyList = (string[])info.GetValue("CompleteEventArgs+m_PropertyList", typeof(string[]));
            m_FieldList = (string[])info.GetValue("CompleteEventArgs+m_FieldList", typeof(string[]));
        }
        
        /// <summary>
        /// The new modifier hides the base method for calls through a base-class reference. Because
        /// the class lists ISerializable itself, calls through that interface map here, and the
        /// base data is written first.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_Action", m_Action);
            info.AddValue("CompleteEventArgs+m_LogicalHardwareList", m_LogicalHardwareList);
            info.AddValue("CompleteEventArgs+m_PropertyList", m_PropertyList);
            info.AddValue("CompleteEventArgs+m_FieldList", m_FieldList);
        }
        #endregion
    }
}
