/*
 * Base for USB devices handled by the hardware layer. It holds the OS handle, the matched device
 * string, the latch file names and a connected flag. Subclasses supply connecting, removal, moving
 * a connection to another object and revision checks. A static helper asks SetupAPI for every
 * present interface of a device-interface class GUID and appends each interface path to the
 * caller's list. A shared regex pulls the VID and PID out of such strings.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;


using HwMgr.Latches;

namespace HwMgr.Devices
{
    public abstract partial class UsbDevice : HardwareDevice, IHotplugDevice
    {
        protected DeviceString m_DeviceString;
        protected string m_ExtensionString;

        /// <summary>
        /// Owned by this object; Erase disposes it and sets the field back to null.
        /// </summary>
        protected SafeHandle m_Handle;
        public SafeHandle GetHandle()
        {
            return m_Handle;
        }

        protected string[] m_LatchFiles;
        public string[] LatchFiles
        {
            get { return m_LatchFiles; }
        }

        public override string ExtensionString
        {
            get
            {
                return m_ExtensionString;
            }
        }

        public abstract string Identifier
        {
            get;
        }

        public DeviceString DeviceString
        {
            get { return m_DeviceString; }
        }

        protected bool m_IsConnected;
        public bool IsConnected
        {
            get { return m_IsConnected; }
        }

        /// <summary>
        /// A new object starts with no handle, no device string and not connected.
        /// </summary>
        public UsbDevice(string nameIn, string assemblyIdIn) : base(nameIn, assemblyIdIn)
        {
            m_Handle = null;
            m_DeviceString = null;
            m_IsConnected = false;
        }

        public abstract UsbDevice ConnectToUsbDevice(DeviceString devStr);

        /// <summary>
        /// Expects a handle to be present, since it calls Dispose on it directly. It clears the
        /// handle and device string but leaves m_IsConnected unchanged.
        /// </summary>
        public virtual void Erase()
        {
            m_Handle.Dispose();
            m_Handle = null;
            m_DeviceString = null;
        }

        public abstract bool RemoveUsbDevice();

        public abstract void MoveConnectionTo(UsbDevice targetDevice);
        
        public abstract bool CheckRevision(List<LatchBase> devLatches);

        /// <summary>
        /// Not anchored, so it finds "VID_xxxx&amp;PID_yyyy" inside a longer string and captures
        /// the IDs in the VID and PID groups. The class allows digits and uppercase A to F, so
        /// lowercase hex such as "04d8" does not match.
        /// </summary>
        protected static Regex m_IDExpression = new Regex("VID_(?<VID>[\\d|A-F]{4})&PID_(?<PID>[\\d|A-F]{4})");
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        /// <summary>
        /// Appends rather than clears, so paths already in the list are kept. guid must be text the
        /// Guid constructor accepts, or it throws before any SetupAPI call.
        /// </summary>
        protected static void GetInterfacePaths(List<string> paths, string guid)
        {
            // DIGCF_PRESENT limits results to devices currently attached, and
            // DIGCF_DEVICEINTERFACE makes the GUID an interface class rather than a setup class.
            const uint DIGCF_PRESENT = 0x02;
            const uint DIGCF_DEVICEINTERFACE = 0x10;

            Guid customGUID = new Guid(guid);

            // capture everything in the class
            IntPtr hwDeviceInfo = SetupDiGetClassDevs(ref customGUID, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);

            // Nothing was allocated, so there is no list to destroy and paths stays as it was.
            if (INVALID_HANDLE_VALUE == hwDeviceInfo) // invalid
            {
                return;
            }

            // prepare an instance of the interface detail data
            SP_DEVICE_INTERFACE_DATA interfaceInfo = new SP_DEVICE_INTERFACE_DATA();

            // make sure the size is filled in before calling the API
            interfaceInfo.cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));

            int index = 0;
            uint bufferSize = 256; // must be bigger than the returned path length

            // Enumeration returns false once index passes the last interface, which ends the loop.
            // Index is raised before the detail call, so a failed detail lookup still moves on to
            // the next interface.
            while (SetupDiEnumDeviceInterfaces(hwDeviceInfo, IntPtr.Zero, ref customGUID, (uint)index, ref interfaceInfo))
            {
                index++;

                uint requiredBufferSize;

                SP_DEVINFO_DATA tHoldingHandle = new SP_DEVINFO_DATA();
                // SetupAPI requires each structure's cbSize to be filled in, or the detail call
                // fails for this interface.
                tHoldingHandle.cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA));

                // build a DevInfo Data structure
                SP_DEVICE_INTERFACE_DETAIL_DATA deviceDetailData = new SP_DEVICE_INTERFACE_DETAIL_DATA();

                // store the size information, x86: (4byte int + \0), x64: (4 byte int + padding + 1 byte \0), for convenience we will use UIntPtr.Size == 8
                if (IntPtr.Size == 8)
                    deviceDetailData.cbSize = 8;
                else // x86
                    deviceDetailData.cbSize = (uint)(4 + Marshal.SystemDefaultCharSize);

                // now we can get some more detailed information
                if (SetupDiGetDeviceInterfaceDetail(hwDeviceInfo, ref interfaceInfo, ref deviceDetailData, bufferSize, out requiredBufferSize, ref tHoldingHandle))
                {
                    // build our device path
                    paths.Add(deviceDetailData.DevicePath);
                }
            }

            // Frees the list from SetupDiGetClassDevs once enumeration is over.
            SetupDiDestroyDeviceInfoList(hwDeviceInfo);
        }
    }
}
