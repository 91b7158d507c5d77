// Stand-in for the CyUSB driver library and the analyzer's USB device behind it:
// the constants the project passes to the device list and the control endpoint.
// Request-type values follow the USB setup packet (bmRequestType) layout.
namespace CyUSB
{
    public static class CyConst
    {
        /// <summary>Device-list filter: devices bound to the CyUSB driver.</summary>
        public const byte DEVICES_CYUSB = 0x01;

        /// <summary>Recipient of a control request: the device.</summary>
        public const byte TGT_DEVICE = 0x00;

        /// <summary>Request type: vendor request.</summary>
        public const byte REQ_VENDOR = 0x40;

        /// <summary>Direction of a control request: host to device.</summary>
        public const byte DIR_TO_DEVICE = 0x00;
    }
}
