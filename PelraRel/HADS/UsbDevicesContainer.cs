/*
 * Holds a process-wide registry of USB device information tables keyed by caller-chosen objects.
 * The single instance is created lazily behind double-checked locking. A separate static lock
 * guards every add, remove and snapshot, and snapshots hand out copies rather than the stored
 * tables.
 */
using System;
using System.Threading;
using System.Collections;

namespace HADS
{
    public class UsbDevicesContainer
    {
        private Hashtable m_Devices;
        /// <summary>
        /// Guards only the creation of the instance, not the registry contents.
        /// </summary>
        private static object m_SyncRoot= new object();
        private static object m_UsbDevicesLock = new object();
        /// <summary>
        /// volatile keeps the unlocked first read in Instance from observing a partly constructed
        /// object.
        /// </summary>
        private static volatile UsbDevicesContainer m_Instance;

        public static UsbDevicesContainer Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new UsbDevicesContainer();
                        }              
                    }
                }
                return m_Instance;
            }
        }

        private UsbDevicesContainer()
        {
            m_Devices = new Hashtable();            
        }

        public void AddUsbDevicesInfo(Object key, Hashtable deviceInfo)
        {
            Monitor.Enter(m_UsbDevicesLock);

            // Null keys are ignored, and an existing key keeps its first table. The stored table
            // is the caller's own object, not a copy.
            if (key != null && m_Devices.ContainsKey(key) == false)
            {
                m_Devices.Add(key, deviceInfo);
            }
            
            Monitor.Exit(m_UsbDevicesLock);
        }

        public void RemoveUsbDevicesInfo(Object key)
        {
            Monitor.Enter(m_UsbDevicesLock);

            if (key != null && m_Devices.ContainsKey(key) == true)
            {
                m_Devices.Remove(key);
            }

            Monitor.Exit(m_UsbDevicesLock);
        }

        public Hashtable[] GetUsbDevicesInfo()
        {
            int index = 0;
            Monitor.Enter(m_UsbDevicesLock);
            // The array is sized to the full count, but null or empty entries are skipped without
            // advancing index. Trailing slots can therefore stay null, and callers must allow for
            // that.
            Hashtable[] retVluse = new Hashtable[m_Devices.Count];
            IDictionaryEnumerator enu = m_Devices.GetEnumerator();
            while (enu.MoveNext())
            {
                Hashtable dev = (Hashtable)enu.Value;
                if (dev != null && dev.Count != 0)
                {
                    // Hashtable.Clone is shallow, so callers get their own key set while nested
                    // values stay shared with the stored table.
                    retVluse[index] = dev.Clone() as Hashtable;                    
                    index ++;
                }
            }
            Monitor.Exit(m_UsbDevicesLock);

            return retVluse;
        }
    }
}
