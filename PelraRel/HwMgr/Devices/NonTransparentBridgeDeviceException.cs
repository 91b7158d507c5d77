/*
 * Exception subclass adding nothing beyond the message-taking and parameterless base constructors.
 */
using System;

namespace HwMgr.Devices
{
    public class NonTransparentBridgeDeviceException : Exception
    {
        public NonTransparentBridgeDeviceException(string message)
            : base(message) { }

        public NonTransparentBridgeDeviceException()
        {
        }
    }
}
