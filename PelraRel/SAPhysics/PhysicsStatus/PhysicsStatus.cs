/*
 * Event-argument objects carry physics debug details and device-connection states, and save and
 * restore themselves through a SerializationInfo under fixed string keys. Each class keeps a field
 * pointing at the object itself for every interface version it offers. The deserializing
 * constructor sets that reference, reads the keys for that version, and sets the reference to null
 * if reading fails. A caller can therefore check which version references are non-null to learn
 * which groups of values were restored. GetObjectData must write every key the matching
 * constructor reads, using identical strings, for a round trip to bring the values back.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;


namespace PelraRel.SAPhysics.PhysicsStatus
{
    [Serializable]
    public class DebugInfoEventArgs: 
        PhysicsResultEventArgs, 
        IPhysicsDebugInfo,
        ISerializable
    {
        /// <summary>
        /// Points at this object when its serialized fields were read, or is null when reading them
        /// failed; the default constructor always sets it to this.
        /// </summary>
        private IPhysicsDebugInfo m_PhysicsDebugInfo; 
        private string m_CurrentRequestName;
        private IPhysicsParameters2 m_CurrentParameters;

        public IPhysicsDebugInfo PhysicsDebugInfo
        {
            get
            {
                return m_PhysicsDebugInfo;
            }
        }

        public string CurrentRequestName
        {
            get
            {
                return m_CurrentRequestName;
            }
        }

        public void SetCurrentRequestName(string arg)
        {
            m_CurrentRequestName = arg;
        }

        public IPhysicsParameters2 CurrentParameters
        {
            get
            {
                return m_CurrentParameters;
            }
        }

        public void SetCurrentParameters(IPhysicsParameters2 arg)
        {
            m_CurrentParameters = arg;
        }

        public DebugInfoEventArgs()
        {
            m_PhysicsDebugInfo = this;
        }

        /// <summary>
        /// Runs the base deserialization first, then reads this class's two keys; an exception from
        /// a missing key or a failed cast is swallowed here and is not passed to the caller.
        /// </summary>
        public DebugInfoEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                m_PhysicsDebugInfo = this;
                m_CurrentRequestName = (string)info.GetValue("DebugInfoEventArgs+m_CurrentRequestName", typeof(string));
                m_CurrentParameters = (IPhysicsParameters2)info.GetValue("DebugInfoEventArgs+m_CurrentParameters", typeof(IPhysicsParameters2));
            }
            catch
            {
                // Null signals that the debug fields did not come back; a request name read before
                // the parameters read failed keeps its value.
                m_PhysicsDebugInfo = null;
            }
        }

        /// <summary>
        /// Because ISerializable is listed again on this class, calls through that interface map to
        /// this public method instead of the base one; it writes the base values first, then the
        /// two prefixed keys the constructor above reads back.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("DebugInfoEventArgs+m_CurrentRequestName", m_CurrentRequestName);
            info.AddValue("DebugInfoEventArgs+m_CurrentParameters", m_CurrentParameters);
        }
    }

    [Serializable]
    public class ConnectionEventArgs:
        PhysicsResultEventArgs,
        IConnectionEventArgs3,
        IConnectionEventArgs2,
        IConnectionEventArgs1,
        IConnectionEventArgs,
        ISerializable
    {
        /// <summary>
        /// One self-reference per interface version; the deserializing constructor sets or nulls
        /// each one separately, so each shows whether that version's fields were restored.
        /// </summary>
        private IConnectionEventArgs m_ConnectionEventArgs01;
        private IConnectionEventArgs1 m_ConnectionEventArgs1;
        private IConnectionEventArgs2 m_ConnectionEventArgs2;
        private IConnectionEventArgs3 m_ConnectionEventArgs3;

        private bool m_SNSConnected;
        /// <summary>
        /// Held by reference: the setter stores the caller's array without copying it, and
        /// GetObjectData writes whatever array is here, including null.
        /// </summary>
        private bool[] m_ProbeConnected;
        private bool[] m_ProbeConnectionChanged;

        private bool m_ExternalMixerUSBConnected;

        private bool m_USBDeviceConnected;

        private bool m_DiscoveringHardware;	

        public IConnectionEventArgs ConnectionEventArgs01
        {
            get
            {
                return m_ConnectionEventArgs01;
            }
        }

        public IConnectionEventArgs1 ConnectionEventArgs1
        {
            get
            {
                return m_ConnectionEventArgs1;
            }
        }

        public IConnectionEventArgs2 ConnectionEventArgs2
        {
            get
            {
                return m_ConnectionEventArgs2;
            }
        }

        public IConnectionEventArgs3 ConnectionEventArgs3
        {
            get
            {
                return m_ConnectionEventArgs3;
            }
        }

        public bool SNSConnected
        {
            get
            {
                return m_SNSConnected;
            }
        }

        public void SetSNSConnected(bool arg)
        {
            m_SNSConnected = arg;
        }

        public bool[] ProbeConnected
        {
            get
            {
                return m_ProbeConnected;
            }
        }

        public void SetProbeConnected(bool[] arg)
        {
            m_ProbeConnected = arg;
        }

        public bool[] ProbeConnectionChanged
        {
            get
            {
                return m_ProbeConnectionChanged;
            }
        }

        public void SetProbeConnectionChanged(bool[] arg)
        {
            m_ProbeConnectionChanged = arg;
        }

        public bool ExternalMixerUSBConnected
        {
            get
            {
                return m_ExternalMixerUSBConnected;
            }
        }

        public void SetExternalMixerUSBConnected(bool arg)
        {
            m_ExternalMixerUSBConnected = arg;
        }

        public bool USBDeviceConnected
        {
            get
            {
                return m_USBDeviceConnected;
            }
        }

        public void SetUSBDeviceConnected(bool arg)
        {
            m_USBDeviceConnected = arg;
        }

        public bool DiscoveringHardware
        {
            get
            {
                return m_DiscoveringHardware;
            }
        }

        public void SetDiscoveringHardware(bool arg)
        {
            m_DiscoveringHardware = arg;
        }

        /// <summary>
        /// SNSConnected and both probe arrays keep their defaults of false and null until their
        /// setters are called.
        /// </summary>
        public ConnectionEventArgs()
        {
            m_ConnectionEventArgs01 = this;

            m_ConnectionEventArgs1 = this;

            m_ExternalMixerUSBConnected = false;

            m_ConnectionEventArgs2 = this;

            m_USBDeviceConnected = false;		

            m_ConnectionEventArgs3 = this;
            m_DiscoveringHardware = false;		
        }

        /// <summary>
        /// Reads four groups of keys in separate try blocks, so a failure in one group does not
        /// stop the later groups from being read. Example: a stream with the SNS, probe and mixer
        /// keys but no USB key leaves ConnectionEventArgs01 and ConnectionEventArgs1 set. It nulls
        /// ConnectionEventArgs2 and leaves USBDeviceConnected false. It still reads
        /// DiscoveringHardware and sets ConnectionEventArgs3 if that key is present.
        /// </summary>
        public ConnectionEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                m_ConnectionEventArgs01 = this;

                m_SNSConnected = (bool)info.GetValue("ConnectionEventArgs+m_SNSConnected", typeof(bool));

                m_ProbeConnected = (bool[])info.GetValue("ConnectionEventArgs+m_ProbeConnected", typeof(bool[]));

                m_ProbeConnectionChanged = (bool[])info.GetValue("ConnectionEventArgs+m_ProbeConnectionChanged", typeof(bool[]));
            }
            catch
            {
                m_ConnectionEventArgs01 = null;
            }

            try
            {
                m_ConnectionEventArgs1 = this;

                m_ExternalMixerUSBConnected = (bool)info.GetValue("ConnectionEventArgs+m_ExternalMixerUSBConnected", typeof(bool));
            }
            catch
            {
                m_ConnectionEventArgs1 = null;
                m_ExternalMixerUSBConnected = false;
            }

            try
            {
                m_ConnectionEventArgs2 = this;

                m_USBDeviceConnected = (bool)info.GetValue("ConnectionEventArgs+m_USBDeviceConnected", typeof(bool));
            }
            catch
            {
                m_ConnectionEventArgs2 = null;
                m_USBDeviceConnected = false;
            }

            try
            {
                m_ConnectionEventArgs3 = this;
                m_DiscoveringHardware = (bool)info.GetValue("ConnectionEventArgs+m_DiscoveringHardware", typeof(bool));
            }
            catch
            {
                m_ConnectionEventArgs3 = null;
                m_DiscoveringHardware = false;
            }

        }

        /// <summary>
        /// Mapped to ISerializable in the same way as in DebugInfoEventArgs; it writes all six
        /// keys, grouped as the constructor reads them, so each group's keys are present when read
        /// back.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("ConnectionEventArgs+m_SNSConnected", m_SNSConnected);
            info.AddValue("ConnectionEventArgs+m_ProbeConnected", m_ProbeConnected);
            info.AddValue("ConnectionEventArgs+m_ProbeConnectionChanged", m_ProbeConnectionChanged);

            info.AddValue("ConnectionEventArgs+m_ExternalMixerUSBConnected", m_ExternalMixerUSBConnected);

            info.AddValue("ConnectionEventArgs+m_USBDeviceConnected", m_USBDeviceConnected);

            // A new field needs its key added both here and in its own try group in the
            // constructor, with exactly the same string.
            info.AddValue("ConnectionEventArgs+m_DiscoveringHardware", m_DiscoveringHardware);
        }
    }
}
