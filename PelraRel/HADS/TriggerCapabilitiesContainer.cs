using System.Collections;

using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Base of every trigger capabilities container.
    /// </summary>
    public abstract class TriggerCapabilitiesContainer : LogicalMeasHW
    {        
        /// <summary>
        /// Triger capabilities
        /// </summary>
        protected Hashtable m_HashTable;
        protected PelraRel.Physics.TriggerSource[] m_supportedTriggers;

        protected abstract void CreateSupportedTriggerSources();
        protected abstract void CreateTriggerCapabilitiesTables();
        protected abstract void CreateSupportedTriggerHashTable();

        public TriggerCapabilitiesContainer()
        {
            m_HashTable  = new Hashtable();
        }

        /// <summary>
        /// Used by the hardware manager to connect the instrument apis to each other.
        /// </summary>
        /// <param name="hwMgr">Hardware Manager</param>
        /// <returns>void</returns>
        public override void Bind(HardwareManager hwMgr)
        {

        }

           
        /// <summary>
        /// Null until Init has stored the name.
        /// </summary>
        public virtual string GetTriggerName()
        {
            return m_HashTable["Name"] as string;    
        }

        /// <summary>
        /// Returns the internal array itself, so changes by the caller affect this container.
        /// </summary>
        public virtual PelraRel.Physics.TriggerSource[] GetSupportedTriggerSources()
        {
            return m_supportedTriggers;
        }

        public virtual Hashtable GetTriggerCapabilitiesHashTable()
        {
            return m_HashTable;
        }
    }
}
