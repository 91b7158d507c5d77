/*
 * Event data for a noise-source Complete event: whether valid hardware was found, a temperature
 * reading and a Hashtable of EEPROM data. Each value is written through a SetX method and read
 * through a get-only property. Custom serialization stores the three values under
 * "CompleteEventArgs+" keys after the base class's data. CompleteEventArgs1 returns this object
 * unless reading those values back failed, in which case it is null.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;

//Public event class handler for the NoiseSourcePhysicsBase class Complete event.

namespace PelraRel.SAPhysics.NoiseSource
{
    /// <summary>
    /// Summary description for NoiseSourceEventArgs.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        private ICompleteEventArgs m_CompleteEventArgs1;
        private bool m_ValidHardware = false;
        private double m_Temperature = 0;
        /// <summary>
        /// Stays null until SetEepromData is called; a null table is stored by AddValue and comes
        /// back as null on deserialization.
        /// </summary>
        private Hashtable m_EepromData = null;

        public  ICompleteEventArgs CompleteEventArgs1
        {
            get
            {
                return m_CompleteEventArgs1;
            }
        }
        public  bool ValidHardware
        {
            get
            {
                return m_ValidHardware;
            }
        }
        public  void SetValidHardware(bool arg)
        {
            m_ValidHardware = arg;
        }
        public  double Temperature
        {
            get
            {
                return m_Temperature;
            }
        }
        public  void SetTemperature(double arg)
        {
            m_Temperature = arg;
        }
        public  Hashtable EepromData
        {
            get
            {
                return m_EepromData;
            }
        }
        public  void SetEepromData(Hashtable arg)
        {
            m_EepromData = arg;
        }
        public  CompleteEventArgs()
        {
            m_CompleteEventArgs1 = this;
        }
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // One try covers all three values. A missing or unconvertible key makes
            // CompleteEventArgs1 null, while the base data and any values read before the failure
            // are kept.
            try
            {
                m_CompleteEventArgs1 = this;
                m_ValidHardware = (System.Boolean)info.GetValue("CompleteEventArgs+m_ValidHardware",
                    typeof(System.Boolean));
                m_Temperature = (System.Double)info.GetValue("CompleteEventArgs+m_Temperature",
                    typeof(System.Double));
                m_EepromData = (System.Collections.Hashtable)info.GetValue("CompleteEventArgs+m_EepromData",
                    typeof(System.Collections.Hashtable));
            }
            catch
            {
                m_CompleteEventArgs1 = null;
            }
        }
        /// <summary>
        /// These keys must match the ones read in the deserializing constructor. The new keyword
        /// hides the base method, and because ISerializable is listed again, formatter calls come
        /// here.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData (info, context);
            info.AddValue("CompleteEventArgs+m_ValidHardware", m_ValidHardware);
            info.AddValue("CompleteEventArgs+m_Temperature", m_Temperature);
            info.AddValue("CompleteEventArgs+m_EepromData", m_EepromData);
        }
    }
}
