using System;

namespace HwMgr.Addresses.Serial.Aif255
{
    /// <summary>
    /// Transport functions an AIF packet's request command names (5-bit command codes).
    /// The codes are not given anywhere in the sources; they are chosen here, distinct and within
    /// 5 bits, and only compared against the requestCmd values of the device files.
    /// </summary>
    public enum AIFPacketTransportEnum
    {
        ReadTransportFunction = 0x01,
        WriteTransportFunction = 0x02,
        ReadExtendedDataTransportFunction = 0x03,
        ReadExtendedData2TransportFunction = 0x04
    }
}
