namespace HwMgr
{
    /// <summary>
    /// This class is an entity to store information about PCI Slaves. It keeps track of the hardware device's
    /// slave number and a boolean variable to determine whether the slave exists
    /// </summary>
    public class PciSlave
    {
        /// <summary>
        /// Store the slave number
        /// </summary>
        int m_slaveNumber = 0;

        /// <summary>
        /// Store whether the device exists
        /// </summary>
        bool m_slaveExists = false;

        /// <summary>
        /// PciSlave constructor. Basically it is a way of remembering whether the slave exists on a bus.
        /// </summary>
        /// <param name="slaveNumber">PCI slave number</param>
        /// <param name="slaveExists">true if slave exists, false if the PCI query has failed</param>
        public PciSlave(int slaveNumber, bool slaveExists)
        {
            // Values are fixed at construction; both properties are read-only.
            m_slaveNumber = slaveNumber;
            m_slaveExists = slaveExists;
        }

        public int SlaveNumber
        {
            get { return m_slaveNumber; }
        }

        /// <summary>
        /// False when the PCI query for this slave failed, so SlaveNumber then names a slot with no
        /// confirmed device.
        /// </summary>
        public bool SlaveExists
        {
            get { return m_slaveExists; }
        }
    }
}
