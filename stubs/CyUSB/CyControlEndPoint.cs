// Stand-in for the CyUSB driver library and the analyzer's USB device behind it:
// the control endpoint 0. The project sends zero-length vendor requests to the device
// (request code picks a control line, Value carries its level); the device keeps the level.
namespace CyUSB
{
    public class CyControlEndPoint : CyUSBEndPoint
    {
        internal CyControlEndPoint(CyUSBDevice device) : base(device, 0x00)
        {
        }

        public byte Target { get; set; }

        public byte ReqType { get; set; }

        public byte Direction { get; set; }

        public byte ReqCode { get; set; }

        public ushort Value { get; set; }

        public override bool XferData(ref byte[] buffer, ref int len)
        {
            LastError = 0;
            if (ReqType == CyConst.REQ_VENDOR && Direction == CyConst.DIR_TO_DEVICE)
            {
                m_device.VendorRequest(ReqCode, Value);
            }
            len = 0;
            return true;
        }
    }
}
