/*
 * Hot-plug devices expose their latch file names and an extension string.
 */
using System;

namespace HwMgr.Devices
{
    interface IHotplugDevice
    {
        string[] LatchFiles { get; }
        String ExtensionString { get; }
    }
}
