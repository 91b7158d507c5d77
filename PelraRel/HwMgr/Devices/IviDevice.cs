namespace HwMgr.Devices
{
    /// <summary>
    /// An instrument reached through an IVI/VISA driver rather than the local bus. It has no
    /// EEPROM, so the hardware manager reports its model and serial number, given when the
    /// instrument is opened, in place of a header.
    /// </summary>
    public class IviDevice : HardwareDevice
    {
        public IviDevice(string nameIn, string assemblyIdIn, string modelIn, string serialIn)
            : base(nameIn, assemblyIdIn)
        {
            Model = modelIn;
            Serial = serialIn;
            m_DeviceType = DeviceType.Ivi;
        }

        public string Model { get; private set; }
        public string Serial { get; private set; }
    }
}
