/*
 * Drives a PCI bridge device through a Windows device handle. It speaks a byte-framed command
 * protocol over overlapped ReadFile, WriteFile and DeviceIoControl calls. BindToChannel wraps the
 * caller's handle in a NonTransparentBridgeChannel, reads the device path, selects the named
 * channel and synchronizes it; the resulting m_Bound flag gates the register, EEPROM read, data
 * and wait commands. Each command writes a header whose byte 0 is a command code and whose byte 1
 * is either a payload length or 0xff followed by a four-byte length, then writes or reads payload
 * bytes. Hot-plug queries open short-lived extra channels on the same path through OpenNewChannel.
 * Failed data transfers set m_ResyncNeeded for ResyncChannel, and m_InSimulation makes the I/O
 * helpers return false without touching the device.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HwMgr.Addresses;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;

namespace HwMgr.Devices
{
    public partial class NonTransparentBridgeDevice : HardwareDevice, IHotplugDevice
    {
        /// <summary>
        /// Builds an unbound, non-simulated device with empty names and passes empty strings as the
        /// base name and assembly id. Only this constructor sets m_FirstTime, so the one-time FPGA
        /// word check in BindToChannel runs only for devices created here.
        /// </summary>
        public NonTransparentBridgeDevice(HardwareDevice devIn) : base(string.Empty, string.Empty)
        {
            m_Bound = false;
            m_InSimulation = false;
            m_ResyncNeeded = false;
            m_ChannelName = "";
            m_HotPlugControlChannel = "";
            m_HotPlugId = "";
            m_AbortDelay = 0;
            m_FileChannel = null;
            m_HotPlugActive = false;
            m_FirstTime = true;
        }

        /// <summary>
        /// Copies name, assembly id, binding and simulation flags, channel names, hot-plug id and
        /// the same LatchFiles array reference from source. The channel, path name and device
        /// string are not copied. m_FirstTime keeps its default false, so a copy never performs the
        /// first-bind FPGA check.
        /// </summary>
        public NonTransparentBridgeDevice(NonTransparentBridgeDevice source) : base(source.Name, source.AssemblyId)
        {
            m_Bound = source.m_Bound;
            m_InSimulation = source.m_InSimulation;
            m_ResyncNeeded = false;
            m_ChannelName = source.m_ChannelName;
            m_HotPlugControlChannel = source.m_HotPlugControlChannel;
            m_HotPlugId = source.m_HotPlugId;
            m_AbortDelay = 0;
            m_FileChannel = null;
            m_HotPlugActive = false;
            m_LatchFiles = source.m_LatchFiles;
        }
        
        // XML properties

        [XmlProperty("ntbchannelname")]
        public string ChannelName
        {
            // Sent to the device by the channel-select control in BindToChannel, ASCII-encoded
            // into a zero-padded 64-byte buffer; an empty value makes BindToChannel skip selection
            // and sync entirely.
            get
            {
                return m_ChannelName;
            }
            set
            {
                m_ChannelName = value;
            }        
        }

        /// <summary>
        /// Channel name opened by HotplugDevicePresent and HotplugIsMe to reach the hot-plug
        /// controller; together with HotPlugId it decides IsHotplugEnabled.
        /// </summary>
        [XmlProperty("hotplugcontrolchannel")]
        public string HotPlugChannel
        {
            get
            {
                return m_HotPlugControlChannel;
            }
            set
            {
                m_HotPlugControlChannel = value;
            }
        }

        /// <summary>
        /// Sent by HotplugDevicePresent and compared with the controller's reply in HotplugIsMe.
        /// Its character count is sent as the byte length, so count and encoded length agree only
        /// for ASCII text.
        /// </summary>
        [XmlProperty("hotplugid")]
        public string HotPlugId
        {
            get
            {
                return m_HotPlugId;
            }
            set
            {
                m_HotPlugId = value;
            }
        }

        /// <summary>
        /// Held by reference; the copy constructor shares this same array with its source.
        /// </summary>
        public string[] LatchFiles
        {
            get
            {
                return m_LatchFiles;
            }
            set
            {
                m_LatchFiles = value;
            }
        }

        /// <summary>
        /// Set only by HotplugIsMe, when the controller's answer for a PCI identity matches this
        /// device's HotPlugId.
        /// </summary>
        public PciDeviceString DeviceString
        {
            get
            {
                return m_DeviceString;
            }
        }

        /// <summary>
        /// Changes only through SetHotPlugState; the constructors clear it.
        /// </summary>
        public bool HotPlugActive
        {
            get
            {
                return m_HotPlugActive;
            }
        }

        /// <summary>
        /// True only after BindToChannel selected the channel and SyncChannel succeeded. While it
        /// is false, the register, EEPROM read, data and wait commands return false or 0 without
        /// sending anything.
        /// </summary>
        public bool Bound
        {
            get
            {
                return m_Bound;
            }
        }

        /// <summary>
        /// The channel created by BindToChannel. It is null before binding and when binding ran in
        /// simulation.
        /// </summary>
        public NonTransparentBridgeChannel Channel
        {
            get
            {
                return m_FileChannel;
            }            
        }

        // class constants

        public const int MAX_CHANNEL_NAME_LENGTH = 64;

        protected string[] m_LatchFiles;
        protected PciDeviceString m_DeviceString;

        /// <summary>
        /// Size of the path buffer and also of DrainChannel's scratch buffer, which is why
        /// DrainChannel caps each read at 0x200 (512) bytes.
        /// </summary>
        private const int PATHNAME_LENGTH = 512;

        /// <summary>
        /// Control codes passed to DeviceIoControl, used as given: FPGA word query,
        /// pending-byte-count query, path query, data read, release request, channel select and
        /// data set.
        /// </summary>
        private const uint PCIBRD_GETFPGAWORD = 2254884;
        private const uint PCIBRD_ISIOB = 2254888;
        private const uint PCIBRD_GETPATHNAME = 2254892;
        private const uint PCIBRD_READDATA = 2254898;
        private const uint WBDIFBRD_RLSEHANG = 2271236;
        private const uint PCIBRD_SETCHANNEL = 2271256;
        private const uint PCIBRD_SETDATA = 2271264;
        /// <summary>
        /// Opening with this flag lets ReadFile, WriteFile and DeviceIoControl return
        /// ERROR_IO_PENDING and finish later through the channel's NativeOverlapped, which the wait
        /// loops below rely on.
        /// </summary>
        private const uint FILE_FLAG_OVERLAPPED = 0x40000000;

        /// <summary>
        /// Win32 results tested after overlapped calls: 995 means the request was cancelled, 996
        /// means it has not finished yet, and 997 means it was queued and will complete later.
        /// </summary>
        private const int ERROR_OPERATION_ABORTED = 995;
        private const int ERROR_IO_INCOMPLETE = 996;
        private const int ERROR_IO_PENDING = 997;

        /// <summary>
        /// Named command codes for byte 0 of a request header; the other requests write their codes
        /// as literals (0 ping, 1 register read, 2 register write, 3 wait, 4 short data read, 5
        /// after sync, 6 data write).
        /// </summary>
        private const byte EEPROM_READ = 7;
        private const byte EEPROM_WRITE = 8;
        private const byte REQ_FLUSHDATA = 16;
        private const byte REQ_DATAAVAIL = 17;


        // data members
        private bool m_Bound;
        /// <summary>
        /// Set by BindToChannel. When true, the transfer and control helpers return false and
        /// OpenNewChannel returns null, so no call reaches the driver.
        /// </summary>
        private bool m_InSimulation;
        /// <summary>
        /// Raised when a data command fails after touching the stream, which may leave a partial
        /// request or reply behind; ResyncChannel acts on it without force and clears it.
        /// </summary>
        private bool m_ResyncNeeded;
        /// <summary>
        /// Owned by this object: it wraps the handle passed to BindToChannel, and disposing it
        /// closes that handle.
        /// </summary>
        private NonTransparentBridgeChannel m_FileChannel;
        /// <summary>
        /// ASCII path reported by the device. OpenNewChannel opens extra handles on it, and
        /// BindToChannel and HotplugDevicePresent refresh it.
        /// </summary>
        private string m_PathName;
        private string m_ChannelName;
        private string m_HotPlugControlChannel;
        private string m_HotPlugId;
        private bool m_HotPlugActive;
        /// <summary>
        /// Milliseconds to sleep after an abort signal before cancelling the pending request; 0
        /// cancels at once.
        /// </summary>
        private int m_AbortDelay;
        /// <summary>
        /// Limits the FPGA word check in BindToChannel to the first successful channel select.
        /// </summary>
        private bool m_FirstTime;

        public string PathName 
        { 
            get
            {
                return m_PathName;
            }
        }

        /// <summary>
        /// Returns the path as a zero-padded 512-byte ASCII buffer and truncates longer paths. A
        /// 20-character path fills bytes 0 to 19 and leaves 492 zeros, and a null path yields all
        /// zeros.
        /// </summary>
        private byte[] PathNameArray
        {
            get
            {
                byte[] retval = new byte[PATHNAME_LENGTH];
                if (m_PathName != null)
                {
                    byte[] arr1 = Encoding.ASCII.GetBytes(m_PathName);
                    Buffer.BlockCopy(arr1, 0, retval, 0, Math.Min(arr1.Length, PATHNAME_LENGTH));
                }
                return retval;
            }

        }

        // public methods
        public void Dispose()
        {
            // Closes the bound channel and with it the handle given to BindToChannel. Channels
            // returned by OpenNewChannel belong to their callers and are not touched here.
            if (m_FileChannel != null)
                m_FileChannel.Dispose();         
        }

        /// <summary>
        /// Takes ownership of deviceHandle by wrapping it in m_FileChannel, then reads the device
        /// path. When a channel name is configured and the device is not yet bound, it selects that
        /// channel and synchronizes it. m_Bound becomes SyncChannel's result, and SyncChannel
        /// throws on a failed ping, so a sync failure reaches the caller as an exception. In
        /// simulation nothing is opened and m_Bound keeps its value.
        /// </summary>
        public void BindToChannel(SafeFileHandle deviceHandle, bool simulated)
        {
            uint bytesReturned;
            m_InSimulation = simulated;
            if (m_InSimulation)
            {
                return;
            }
            m_FileChannel = new NonTransparentBridgeChannel(deviceHandle);

            byte[] retPath = new byte[PATHNAME_LENGTH];
            // The path is decoded from exactly bytesReturned bytes, so the unused tail of the
            // 512-byte buffer is not part of it.
            DeviceControl(m_FileChannel, PCIBRD_GETPATHNAME, null, 0, retPath, (uint)(retPath.Length), out bytesReturned, 100, null); // get the device path name
            m_PathName = Encoding.ASCII.GetString(retPath, 0, (int)bytesReturned);
            if (!string.IsNullOrEmpty(m_ChannelName) && !m_Bound && !deviceHandle.IsInvalid)
            {
                // Same zero-padded 64-byte layout that OpenNewChannel builds for its channel
                // names.
                byte[] chName = new byte[MAX_CHANNEL_NAME_LENGTH];
                byte[] src = Encoding.ASCII.GetBytes(m_ChannelName);
                Buffer.BlockCopy(src, 0, chName, 0, src.Length);
                if (DeviceControl(m_FileChannel, PCIBRD_SETCHANNEL, chName, (uint)chName.Length, null, 0, out bytesReturned, 1000, null))
                {
                    // Only on the first successful select, the 4-byte FPGA word is read. When it
                    // equals 0x55, the code sends WBDIFBRD_RLSEHANG, waits, selects the channel
                    // again and logs the warning below.
                    if (m_FirstTime)
                    {
                        byte[] stateBuf = new byte[4];
                        DeviceControl(m_FileChannel, PCIBRD_GETFPGAWORD, null, 0, stateBuf, 4, out bytesReturned, 100, null);
                        int state = BitConverter.ToInt32(stateBuf, 0);
                        if (state == 0x55)
                        {
                            DeviceControl(m_FileChannel, WBDIFBRD_RLSEHANG, null, 0, null, 0, out bytesReturned, 100, null);
                            // Blocks the calling thread for 20000 ms before the channel is
                            // selected again.
                            Thread.Sleep(20000); 
                            DeviceControl(m_FileChannel, PCIBRD_SETCHANNEL, chName, (uint)chName.Length, null, 0, out bytesReturned, 1000, null);
                            PhysicsTrace.PostToLog(System.Diagnostics.EventLogEntryType.Warning,
                            "A message from the WBDIF HW was received requesting a reboot which means the CPLD on the WBDIF did not load the FPGA. The HW was reset.");
                        }
                        // Cleared whether or not the reset ran, so a later rebind skips the check.
                        m_FirstTime = false;
                    }
                    // Bind successful, go ahead and do sync
                    m_Bound = SyncChannel(m_FileChannel);
                }
            }
        }

        /// <summary>
        /// True only when both the control channel name and the hot-plug id are non-empty.
        /// </summary>
        public bool IsHotplugEnabled()
        {
            return ((!string.IsNullOrEmpty(m_HotPlugControlChannel)) && (!string.IsNullOrEmpty(m_HotPlugId)));
        }

        /// <summary>
        /// queries the messenger process whether there's a device fucntioning with the hotplug ID of the PCI device this driver represents
        /// </summary>
        /// <returns></returns>
        public bool HotplugDevicePresent(SafeFileHandle deviceHandle, bool simulated)
        {
            uint bytes;
            bool retval = false;
            bool ret = true;

            // need to get buffer name
            using (var tmpChannel = new NonTransparentBridgeChannel(new SafeFileHandle(deviceHandle.DangerousGetHandle(), false)))
            {
                // tmpChannel wraps the caller's raw handle with ownsHandle false, so disposing it
                // at the end of the block frees its overlapped structure without closing
                // deviceHandle. The buffer is pre-filled with the current path but overwritten by
                // the query, and m_PathName is refreshed before OpenNewChannel opens the control
                // channel on it.
                byte[] pathBytes = new byte[PATHNAME_LENGTH];
                if (m_PathName != null)
                {
                    byte[] arr1 = Encoding.ASCII.GetBytes(m_PathName);
                    Buffer.BlockCopy(arr1, 0, pathBytes, 0, Math.Min(arr1.Length, PATHNAME_LENGTH));
                }
                DeviceControl(tmpChannel, PCIBRD_GETPATHNAME, null, 0, pathBytes, 512, out bytes, 100, null); // get the device path name
                m_PathName = Encoding.ASCII.GetString(pathBytes, 0, (int)bytes);
            }

            // if that succeeds we can open a different channel to connect to messenger process
            
            var tmpChannel2 = OpenNewChannel(m_HotPlugControlChannel, true);
            // The control channel is null in simulation or when the open fails. SyncChannel then
            // fails or throws, the empty catch absorbs it, and retval stays false, which leads to
            // the else branch.
            try
            {
                // kind of a hack:
                retval = SyncChannel(tmpChannel2);
            }
            catch { } // exceptions here are ok. 

            // Request layout: byte 0 = 7, byte 1 = 0xff for the extended length, bytes 2 to 5 = id
            // length, then the id bytes in a second write. On a little-endian machine a
            // 6-character id gives the header 07 FF 06 00 00 00 followed by 6 ASCII bytes.
            if (retval)    // if this succeeded we sent above we can start control authority
            {
                byte[] buffer = new byte[10];
                int instring=m_HotPlugId.Length;
                buffer[0] = 0x07;
                buffer[1] = 0xff;
                // Only the first 6 of the 10 buffer bytes are sent; the same buffer later receives
                // the one-byte answer.
                Buffer.BlockCopy(BitConverter.GetBytes(instring), 0, buffer, 2, 4);
                try
                {
                    if (!WriteToDevice(tmpChannel2, buffer, 6, 1000))
                        ret = false;
                    if (ret)
                    {
                        if (!WriteToDevice(tmpChannel2, Encoding.ASCII.GetBytes(m_HotPlugId), instring, 10000))
                            ret = false;
                    }
                    if (ret)
                    {
                        // The controller answers with one byte. Only the character 't' counts as
                        // present, and any other byte yields false.
                        if (!ReadFromDevice(tmpChannel2, buffer, 1, 10000))
                            ret = false;
                        else 
                            ret = ((char)(buffer[0]) == 't');
                    }
                }
                catch
                {
                    ret = false;
                }


                // The control channel is disposed on both paths, which closes the handle
                // OpenNewChannel opened.
                if (tmpChannel2 != null)
                {
                    tmpChannel2.Dispose();
                }
            }
            else
            {
                ret = false;
                if (tmpChannel2 != null)
                {
                    tmpChannel2.Dispose();
                }
            }
            // False when the channel could not be synchronized, when any write or read failed, or
            // when an exception was thrown.
            return ret;
        }

        /// <summary>
        /// Asks the hot-plug controller which hot-plug id belongs to the given PCI identity, using
        /// command byte 8. It follows the same open, sync, request and dispose pattern as
        /// HotplugDevicePresent. When the answer equals HotPlugId, it returns true and stores path
        /// in m_DeviceString.
        /// </summary>
        public bool HotplugIsMe(PciDeviceString path)
        {
            bool retval = false;
            bool ret = true;

            var tmpChannel2 = OpenNewChannel(m_HotPlugControlChannel, true);
            try
            {
                // kind of a hack:
                retval = SyncChannel(tmpChannel2);
            }
            catch { } // exceptions here are ok. 

            if (retval)    // if this succeeded we sent above we can start control authority
            {
                // The query text has the form SubsystemVendor:SubsystemDevice PCI_ANY
                // Vendor:Device, with each field appended in its string form; fields A, B, C and D
                // give A:B PCI_ANY C:D.
                StringBuilder instring = new StringBuilder();
                byte[] buffer = new byte[100];
                instring.Append(path.PciSubsystemVendor);
                instring.Append(":");
                instring.Append(path.PciSubsystemDevice);
                instring.Append(" PCI_ANY ");
                instring.Append(path.PciVendor);
                instring.Append(":");
                instring.Append(path.PciDevice);
                // The character count goes into bytes 2 to 5 as the length; ASCII encoding yields
                // the same number of bytes for the second write.
                int stringlen = instring.Length;
                buffer[0] = 0x08;
                buffer[1] = 0xff;
                Buffer.BlockCopy(BitConverter.GetBytes(stringlen), 0, buffer, 2, 4);
                try
                {
                    if (!WriteToDevice(tmpChannel2, buffer, 6, 1000))
                        ret = false;
                    if (ret)
                    {
                        if (!WriteToDevice(tmpChannel2, Encoding.ASCII.GetBytes(instring.ToString()), stringlen, 10000))
                            ret = false;
                    }
                    if (ret)
                    {
                        // fill is false, so the read returns after the first completed chunk of up
                        // to 100 bytes instead of waiting for all 100.
                        if (!ReadFromDevice(tmpChannel2, buffer, 100, 10000, null, false))
                            ret = false;
                        else
                        {
                            // The whole 100-byte buffer is decoded, not only the bytes just read.
                            // The answer matches only when string.CompareTo against m_HotPlugId
                            // returns 0.
                            string idString = Encoding.ASCII.GetString(buffer);
                            int cmp = m_HotPlugId.CompareTo(idString);
                            ret = (cmp == 0);
                        }
                    }
                }
                catch
                {
                    ret = false;
                }


                if (tmpChannel2 != null)
                {
                    tmpChannel2.Dispose();
                }
            }
            else
            {
                ret =  false;
                if (tmpChannel2 != null)
                {
                    tmpChannel2.Dispose();
                }
            }
            
            // m_DeviceString changes only on a match; a failed or negative query keeps the
            // previous value.
            if (ret)
            {
                m_DeviceString = path;
            }
            return ret;
        }


        /// <summary>
        /// Stores the flag read back by HotPlugActive and sends nothing to the device.
        /// </summary>
        public void SetHotPlugState(bool state)
        {
            m_HotPlugActive = state;
        }



        /// <summary>
        /// Writes the specified number of bytes to the registers of an assembly
        /// </summary>
        public bool WriteRegisters<DataType>(uint regAddress, byte assemblyId, ArraySegment<DataType> data, int numBytes)
        {
            // numBytes counts bytes of data, taken from data.Array starting at element
            // data.Offset, and selects the header form. Below 16 bytes, the data is packed after a
            // 7-byte header into one write. From 16 to 223 bytes, the 7-byte header and the data
            // go out as two writes. From 224 bytes up, byte 1 becomes 0xff and an 11-byte header
            // carries a four-byte length.
            int length = numBytes;
            byte[] writeBuffer = new byte[40];
            int wbOffset;
            // Element size in bytes, used to turn the element offset of the segment into a byte
            // offset for Buffer.BlockCopy.
            int dataSize = Marshal.SizeOf(typeof(DataType));
            if (!m_Bound)
                return false;
	        // Example: 8 bytes give byte 1 = 13 (8 data + 1 id + 4 address) and a single 15-byte
	        // write. numBytes is then zeroed so the second write is skipped.
	        if (numBytes < 16)
            {
                writeBuffer[0] = 2;
                writeBuffer[1] = (byte)(numBytes + 5);
                writeBuffer[2] = assemblyId;
                Buffer.BlockCopy(BitConverter.GetBytes(regAddress), 0, writeBuffer, 3, 4);
                Buffer.BlockCopy(data.Array, data.Offset * dataSize, writeBuffer, 7, numBytes);
                wbOffset = 7 + numBytes;
                numBytes = 0;
		    }
	        else if (numBytes < 224)
            {
                // Byte 1 holds numBytes + 5, at most 228 here, so it stays below the 0xff
                // extended-length marker.
                writeBuffer[0] = 2;
                writeBuffer[1] = (byte)(numBytes + 5);
                writeBuffer[2] = assemblyId;
                Buffer.BlockCopy(BitConverter.GetBytes(regAddress), 0, writeBuffer, 3, 4);
                wbOffset = 7;
            }
	        else
            {
                writeBuffer[0] = 2;
                writeBuffer[1] = 0xff;
                // Extended form: 256 data bytes give length 261 in bytes 2 to 5, the assembly id
                // in byte 6 and the address in bytes 7 to 10, so the header is 11 bytes.
                length = numBytes + 5;
                Buffer.BlockCopy(BitConverter.GetBytes(length), 0, writeBuffer, 2, 4);
                writeBuffer[6] = assemblyId;
                Buffer.BlockCopy(BitConverter.GetBytes(regAddress), 0, writeBuffer, 7, 4);
                wbOffset = 11;
            }
            try
            {
                if (!WriteToDevice(m_FileChannel, writeBuffer, wbOffset, 10000))
                    return false;

                // Only the two larger forms send the data separately, through the element-aware
                // generic writer, which counts numBytes in bytes.
                if (numBytes != 0)
                {
                    if (!WriteToDevice<DataType>(m_FileChannel, data, numBytes, 10000))
                        return false;
                }
            }
            catch
            {
                // Exceptions from the overlapped writers are reported as false and do not raise
                // m_ResyncNeeded.
                return false;
            }

            return true;
        }


        /// <summary>
        /// Sends command 1 with byte 1 = 9 (1 id + 4 address + 4 count) as an 11-byte header, then
        /// reads until numBytes bytes have filled data. A read cancelled by timeout returns false.
        /// A failure here does not set m_ResyncNeeded.
        /// </summary>
        public bool ReadRegisters<DataType>(uint regAddress, byte assemblyId, ArraySegment<DataType> data, int numBytes) where DataType : struct
        {
            byte[] writeBuffer = new byte[5 + 8];

            writeBuffer[0] = 1;
            writeBuffer[1] = 9;
            writeBuffer[2] = assemblyId;
            if (!m_Bound)
                return false;
            Buffer.BlockCopy(BitConverter.GetBytes(regAddress), 0, writeBuffer, 3, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(numBytes), 0, writeBuffer, 3 + 4, 4);
            
            try
            {
                if (!WriteToDevice(m_FileChannel, writeBuffer, 3 + 8, 10000))
                    return false;

                if (!ReadFromDevice<DataType>(m_FileChannel, data, numBytes, 10000, null, true))
                    return false;
            }
            catch
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Sends command 7 with byte 1 = 8, the start offset in bytes 2 to 5 and the count in bytes
        /// 6 to 9, 10 bytes in all. It then waits until count bytes have filled dataBuffer from
        /// index 0. For offset 0x40 and count 16, bytes 2 to 5 hold 0x40 and bytes 6 to 9 hold 16.
        /// </summary>
        public bool ReadEeprom(int count, byte[] dataBuffer, int startOffset)
        {
            byte[] writeBuffer = new byte[5 + 8];

            if (!m_Bound)
            {
                return false;
            }
            writeBuffer[0] = EEPROM_READ;
            writeBuffer[1] = 8;
            Buffer.BlockCopy(BitConverter.GetBytes(startOffset), 0, writeBuffer, 2, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(count), 0, writeBuffer, 6, 4);
            try
            {

                if (!WriteToDevice(m_FileChannel, writeBuffer, 3 + 7, 10000))
                    return false;
               
                if (!ReadFromDevice(m_FileChannel, dataBuffer, count, 10000, null, true))
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the extended form. Byte 1 = 0xff, and bytes 2 to 5 hold count + 4, covering the
        /// 4-byte offset plus the data, so 32 data bytes give 36. The 10-byte header and then count
        /// bytes of dataBuffer go out as two writes. It checks m_InSimulation rather than m_Bound
        /// and writes through m_FileChannel as created by BindToChannel.
        /// </summary>
        public bool WriteEeprom(int count, byte[] dataBuffer, int startOffset)
        {
            // The buffer holds 14 bytes, of which only the first 10 are sent.
            byte[] writeBuffer = new byte[5 + 4 + 4 + 1];
            int totalCount = count + 4;

            if (m_InSimulation)
            {
                return false;
            }
            writeBuffer[0] = EEPROM_WRITE;
            writeBuffer[1] = 0xff;

            Buffer.BlockCopy(BitConverter.GetBytes(totalCount), 0, writeBuffer, 2, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(startOffset), 0, writeBuffer, 6, 4);
            
            try
            {          
                if (!WriteToDevice(m_FileChannel, writeBuffer, 10, 1000))
                    return false;

                if (!WriteToDevice(m_FileChannel, dataBuffer, count, 10000))
                    return false;
            }
            catch
            {
                return false;
            }
            return true;



        }
        
            /// <summary>
            /// Asks the device to wait microSeconds: command 3, length 4, then the 4-byte value.
            /// The write uses timeout -1, which WaitHandle.WaitAny treats as infinite. It always
            /// goes through m_FileChannel, including when SyncChannel calls it for another channel,
            /// and returns false without sending while m_Bound is false.
            /// </summary>
            public bool Wait(uint microSeconds)
        {
            byte[] c1w = new byte[6];

            //make the command buffer
            c1w[0] = 3;             // wait command header
            c1w[1] = 4;             // one data item, length 4
            Buffer.BlockCopy(BitConverter.GetBytes(microSeconds), 0, c1w, 2, 4);
            if (!m_Bound)
                return false;
            // and do it
            return WriteToDevice(m_FileChannel, c1w, 6, -1);
        }

        /// <summary>
        /// length counts 32-bit words. Channel 0 transfers of up to 0x100 words use short command 4
        /// on the stream. Any other channel, or more than 0x100 words, uses the PCIBRD_READDATA
        /// control with channel as input and length * 4 output bytes. For length 100 on channel 0,
        /// the header is 04 04 64 00 00 00 and 400 bytes are read; for length 300, the control asks
        /// for 1200 bytes.
        /// </summary>
        public bool ReadData(int channel, IntPtr dataBuffer, int length, int timeout, EventWaitHandle abortHandle)
        {
            if (!m_Bound)
            {
                return false;
            }
            try
            {
                if ((length > 0x100) ||(channel != 0))
                {   // if the transfer is big then we'll use the IOCTL method.
                    uint readBytes;
                    // A failed control returns false without raising m_ResyncNeeded, and readBytes
                    // is not compared with the requested size.
                    if (!DeviceControl(m_FileChannel, PCIBRD_READDATA, channel, (uint)Marshal.SizeOf(channel), dataBuffer, (uint)(length * 4), out readBytes, timeout, abortHandle) ) return false;
                }
                else
                {   // if the transfer is small then using a sub-command will minimize overhead
                    byte[] writeBuffer = new byte[5 + 4 + 4];

                    writeBuffer[0] = 4;             // sub command
                    writeBuffer[1] = 4;             // one DataType
                    Buffer.BlockCopy(BitConverter.GetBytes(length), 0, writeBuffer, 2, 4);
                    if (!WriteToDevice(m_FileChannel, writeBuffer, 6, timeout, abortHandle))
                    {
                        // With the flag set, the next ResyncChannel call drains and pings the
                        // stream even when force is false.
                        m_ResyncNeeded = true;
                        return false;
                    }

                    if (!ReadFromDevice(m_FileChannel, dataBuffer, length * 4, timeout, abortHandle, true))
                    {
                        m_ResyncNeeded = true;
                        return false;
                    }
                }
            }
            catch
            {
                // Exceptions return false but do not set m_ResyncNeeded.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same routing as the IntPtr overload. The control path sizes its output as
        /// length * Marshal.SizeOf(DataType), so for double and length 300 it asks for 2400 bytes.
        /// The short path reads length * 4 bytes whatever DataType is.
        /// </summary>
        public bool ReadData<DataType>(int channel, ArraySegment<DataType> dataBuffer, int length, int timeout, EventWaitHandle abortHandle) where DataType : struct
        {
            if (!m_Bound)
            {
                return false;
            }
            try
            {
                if ((length > 0x100) || (channel != 0))
                {   // if the transfer is big then we'll use the IOCTL method.
                    uint readBytes;
                    Type typ = typeof(DataType);
                    int structSize = Marshal.SizeOf(typ);
                    if (!DeviceControl(m_FileChannel, PCIBRD_READDATA, channel, (uint)Marshal.SizeOf(channel), dataBuffer, (uint)(length * structSize), out readBytes, timeout, abortHandle)) return false;
                }
                else
                {   // if the transfer is small then using a sub-command will minimize overhead
                    byte[] writeBuffer = new byte[5 + 4 + 4];

                    writeBuffer[0] = 4;             // sub command
                    writeBuffer[1] = 4;             // one DataType
                    Buffer.BlockCopy(BitConverter.GetBytes(length), 0, writeBuffer, 2, 4);
                    if (!WriteToDevice(m_FileChannel, writeBuffer, 6, timeout, abortHandle))
                    {
                        m_ResyncNeeded = true;
                        return false;
                    }

                    // numBytes is passed as length * 4, a byte count, to the generic reader.
                    if (!ReadFromDevice<DataType>(m_FileChannel, dataBuffer, length * 4, timeout, abortHandle, true))
                    {
                        m_ResyncNeeded = true;
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends command 16 with byte 1 = 9: the channel in byte 2, cut to a byte, the timeout in
        /// bytes 3 to 6 and the length in bytes 7 to 10, 11 bytes in all. No reply is read. The
        /// same timeout value is both sent to the device and used to bound the local write.
        /// </summary>
        public bool FlushData(int channel, int length, int timeout, EventWaitHandle abortHandle)
        {
            if (!m_Bound)
            {
                return false;
            }
            try
            {
                byte[] writeBuffer = new byte[5 + 4 + 4];
                writeBuffer[0] = REQ_FLUSHDATA;             // sub command
                writeBuffer[1] = 9; // i byte for channel, 4 for timeout, 4 for length.
                writeBuffer[2] = (byte)channel;
                Buffer.BlockCopy(BitConverter.GetBytes(timeout), 0, writeBuffer, 3, 4);
                Buffer.BlockCopy(BitConverter.GetBytes(length), 0, writeBuffer, 3 + 4, 4);
                if (!WriteToDevice(m_FileChannel, writeBuffer, 3 + 8, timeout, abortHandle))
                {
                    m_ResyncNeeded = true;
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the 4-byte count the device reports for channel after command 17. It returns 0
        /// when unbound, on failure and on exception, so callers cannot tell an error from an empty
        /// channel.
        /// </summary>
        public uint DataAvail(int channel, int timeout, EventWaitHandle abortHandle)
        {
            uint retval;
            if (!m_Bound)
            {
                return 0;
            }
            try
            {
                // The 3-byte request is command 17, length 1 and the channel cut to a byte.
                byte[] writeBuffer = new byte[3];
                writeBuffer[0] = REQ_DATAAVAIL;
                writeBuffer[1] = 1; 
                writeBuffer[2] = (byte)channel;
                
                if (!WriteToDevice(m_FileChannel, writeBuffer, 3, timeout, abortHandle))
                {
                    m_ResyncNeeded = true;
                    return 0;
                }
                byte[] readBuffer = new byte[4];
                // The reply read always waits up to 10000 ms and ignores abortHandle; only the
                // request write uses timeout and can raise m_ResyncNeeded.
                if (!ReadFromDevice(m_FileChannel, readBuffer, 4, 10000))
                {
                    return 0;
                }
                retval = BitConverter.ToUInt32(readBuffer,0);
            }
            catch
            {
                return 0;
            }

            return retval;
        }


        /// <summary>
        /// length counts ints and is turned into bytes before use, so 50 ints give a length field
        /// of 200. The extended header (6, 0xff, length) is written first, then the ints from index
        /// 0 of dataBuffer. Either failure raises m_ResyncNeeded.
        /// </summary>
        public bool WriteData(int[] dataBuffer, int length, int timeout, EventWaitHandle abortHandle)
        {
            if (!m_Bound)
            {
                return false;
            }

            try
            {
                byte[] writeBuffer = new byte[5 + 1];
                   
                length *= 4;
                writeBuffer[0] = 6;                 // write command
                writeBuffer[1] = 0xff;              // extended length
                Buffer.BlockCopy(BitConverter.GetBytes(length), 0, writeBuffer, 2, 4);   // length 
                if (!WriteToDevice(m_FileChannel, writeBuffer, 6, timeout, abortHandle))
                {
                    m_ResyncNeeded = true;
                    return false;
                }
                if (!WriteToDevice(m_FileChannel, new ArraySegment<int>(dataBuffer), length, timeout, abortHandle))
                {
                    m_ResyncNeeded = true;
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends command 0 with the four-byte value 1 and waits for a single reply byte, reusing
        /// writeBuffer as the receive buffer. It checks m_InSimulation but not m_Bound. Exceptions
        /// from the transfer helpers are not caught here.
        /// </summary>
        public bool Ping(int timeOut)
        {
            byte[] writeBuffer = new byte[5 + 1];

            uint length;
            if (m_InSimulation)
            {
                return false;
            }
            writeBuffer[0] = 0;     // ping command
            writeBuffer[1] = 4;     // one long follows
            length = 1;            // length of bytes to follow
            Buffer.BlockCopy(BitConverter.GetBytes(length), 0, writeBuffer, 2, 4);

            // Send the ping underlying request and wait for the acknowledgement

            if (!WriteToDevice(m_FileChannel, writeBuffer, 6, timeOut) ||
                !ReadFromDevice(m_FileChannel, writeBuffer, 1, timeOut))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Acts only when m_ResyncNeeded is set or force is true. It sends PCIBRD_SETDATA with 1,
        /// drains the stream and sends a ping. It then polls the pending byte count until exactly 1
        /// byte is waiting and discards larger backlogs along the way. A final drain consumes that
        /// byte. Any failed control or read ends the method early.
        /// </summary>
        public void ResyncChannel(bool force)
        {
            if (m_InSimulation)
            {
                return;
            }

            // The 128-byte buffer serves both the 6-byte ping request and the discard reads in the
            // poll loop.
            var requestBuffer = new byte[128];
            var numToRead = 1;

            if (m_ResyncNeeded || force)
            {
                //some subtle things are going on here. the code seems to have been changed sometime
                //but the following two lines were never removed. The sequence is that we flush the
                //data still left in the receiving IOB, then we resync it. The resync routine waits
                //till it is flushed and then checks it again. However, what if we have some data left
                //that is in the port? That would then come after the read from the queue and could
                //get tacked on, interleaved.
                //So, first we flush everything in the data from the port, then in the queue.
                WriteIobToDevice(m_FileChannel, 1, 100);
                // Cleared as soon as recovery starts, so later data calls proceed even if the
                // steps below fail.
                m_ResyncNeeded = false;
                DrainChannel(m_FileChannel);

                //OK, so, we ping the device once and then flush it. This ensures
                // that everything in the buffer is gone.

                // set data to sync the device
                requestBuffer[0] = 0;
                requestBuffer[1] = 4;
                Buffer.BlockCopy(BitConverter.GetBytes(numToRead), 0, requestBuffer, 2, 4);
                WriteToDevice(m_FileChannel, requestBuffer, 6, 100);

                // read form the IOB until a ping returns
                var tries = 0u;
                var maxTries = 100u;
                while (tries < maxTries)
                {
                    uint status;
                    var readBuffer = new byte[4];
                    // A status of 1 is taken as the ping's reply alone. Above 1, other data is
                    // still queued and is read and thrown away. At 0, nothing has arrived, so the
                    // loop pauses through SystemTimer.Tarry(0.01) and counts a try. Only empty
                    // polls count, so 100 empty polls end the wait, while discard reads do not.
                    if (!DeviceControl(m_FileChannel, PCIBRD_ISIOB, null, 0, readBuffer, sizeof(UInt32), out var numStatus, 100))
                        return;
                    status = BitConverter.ToUInt32(readBuffer, 0);

                    if (status == 1u)
                        break;
                    if (status > 1u)
                    {	// if there is data then grab it and throw it away
                        // fill is false, so each pass takes one chunk of at most 128 bytes; a
                        // 300-byte backlog needs several passes.
                        if (!ReadFromDevice(m_FileChannel, requestBuffer, 128, 1000, null, false))
                            return;
                    }
                    else
                    {
                        SystemTimer.Tarry(0.01);
                        tries++;
                    }
                }
                // Drains what remains, including the ping reply, so the next command starts on an
                // empty stream.
                DrainChannel(m_FileChannel);
            }
        }

        /// <summary>
        /// Encodes at most 64 characters of channelName as ASCII into a zero-padded 64-byte buffer.
        /// The name ctl becomes 3 bytes followed by 61 zeros, and longer names are truncated.
        /// </summary>
        public NonTransparentBridgeChannel OpenNewChannel(string channelName, bool bindToThreadPool = true)
        {
            byte[] chName = new byte[MAX_CHANNEL_NAME_LENGTH];
            Encoding.ASCII.GetBytes(channelName, 0, Math.Min(channelName.Length, MAX_CHANNEL_NAME_LENGTH), chName, 0);
            return OpenNewChannel(chName, bindToThreadPool);
        }

        /// <summary>
        /// Opens a new overlapped handle on PathName, so BindToChannel or HotplugDevicePresent must
        /// have set the path first. It then selects the channel with a 1000 ms control. A failed or
        /// throwing select disposes the new channel, which closes its handle, and returns null. The
        /// caller owns any returned channel and must dispose it.
        /// </summary>
        public NonTransparentBridgeChannel OpenNewChannel(byte[] channel, bool bindToThreadPool = true)
        {
            if (m_InSimulation)
            {
                return null;
            }
            var fileName = PathName;
            var fileHandle = CreateFile(fileName, FileAccess.ReadWrite, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open, FILE_FLAG_OVERLAPPED, IntPtr.Zero);
            NonTransparentBridgeChannel retval  = null;

            if (!fileHandle.IsInvalid)
            {
                if (bindToThreadPool)
                {
                    // Binding to the thread pool routes completions of this handle to
                    // TaskCompletionCallback, which sets the event the transfer helpers wait on.
                    ThreadPool.BindHandle(fileHandle);
                }
                retval = new NonTransparentBridgeChannel(fileHandle);
                try
                {
                    if (!DeviceControl(retval, PCIBRD_SETCHANNEL, channel, (uint)channel.Length, null, 0, out var _, 1000))
                    {
                        if (retval != null)
                        {
                            retval.Dispose();
                        }
                        retval = null;
                    }
                }
                catch
                {
                    if (retval != null)
                    {
                        retval.Dispose();
                    }
                    retval = null;
                }
            }
            return retval;
        }

        /// <summary>
        /// Brings a channel to a known state. It sends PCIBRD_SETDATA with 1, calls Wait(1000),
        /// drains, then pings with a 100 ms write and a 1000 ms read. A failed ping throws
        /// NonTransparentBridgeDeviceException, so the method returns true or throws. Wait acts on
        /// m_FileChannel and sends nothing while m_Bound is false, as during BindToChannel.
        /// </summary>
        public bool SyncChannel(NonTransparentBridgeChannel channel)
        {
            bool retval = false;

            byte[] requestBuffer = new byte[6];
            UInt32 numToRead = 1;
            
            //some subtle things are going on here. the code seems to have been changed sometime
            //but the following two lines were never removed. The sequence is that we flush the
            //data still left in the receiving IOB, then we resync it. The resync routine waits
            //till it is flushed and then checks it again. However, what if we have some data left
            //that is in the port? That would then come after the read from the queue and could
            //get tacked on, interleaved.
            //So, first we flush everything in the data from the port, then in the queue.
            WriteIobToDevice(channel, 1, 100);
            Wait(1000);
            DrainChannel(channel);
            //OK, so, we ping the device once and then flush it. This ensures
            // that everything in the buffer is gone.
            
            // set data to sync the device
            requestBuffer[0] = 0;
            requestBuffer[1] = 4;
            Buffer.BlockCopy(BitConverter.GetBytes(numToRead), 0, requestBuffer, 2, 4);
            
            if (!WriteToDevice(channel, requestBuffer, 6, 100) ||
                !ReadFromDevice(channel, requestBuffer, 1, 1000))
            {
                throw new NonTransparentBridgeDeviceException("NonTransparentBridgeDevice:syncChannel: ping timed out");
            }
            retval = true;

            // Command 5 carries 0x100 as its four-byte value; its write result is not checked and
            // no reply is read.
            UInt32 numToWrite = 0x100;
            requestBuffer[0] = 5;
            requestBuffer[1] = 4;
            Buffer.BlockCopy(BitConverter.GetBytes(numToWrite), 0, requestBuffer, 2, 4);

            
            WriteToDevice(channel, requestBuffer, 6, 100);

            return retval;
        }


        /// <summary>
        /// Reads numBytes into buffer from index 0 with overlapped ReadFile. A pending pass waits
        /// on the channel event and the optional abortHandle. On abort or timeout it cancels and
        /// keeps waiting until the cancelled read ends, which returns false through
        /// ERROR_OPERATION_ABORTED. With fill true it loops until all bytes have arrived; with fill
        /// false it returns after the first pass. Other Win32 failures throw.
        /// </summary>
        public bool ReadFromDevice(NonTransparentBridgeChannel channel, byte[] buffer, int numBytes, int timeOut, EventWaitHandle abortHandle = null, bool fill = true)
        {
            int numRemain = numBytes;
            int bufOffset = 0;
            // Index 0 of the wait set is always the channel event and index 1 the abort handle,
            // which is why the switch treats result 1 as abort.
            List<EventWaitHandle> handleArray = new List<EventWaitHandle>();
            uint numRead;
            bool done = false;
            if (m_InSimulation)
            {
                return false;
            }
            handleArray.Add(channel.Event);
            if (abortHandle != null)
            {
                handleArray.Add(abortHandle);   // the abort handle is abandonedData in the wait.
            }
            while (numRemain > 0)
            {
                using (AutoPin pin = new AutoPin(new ArraySegment<byte>(buffer, bufOffset, numRemain)))
                {
                    // Each pass pins only the unread tail, starting at bufOffset. When 10 bytes
                    // are requested and 4 arrive, the next pass pins bytes 4 to 9.
                    if (!ReadFile(channel.Fd, pin.Ptr, (uint)numRemain, out numRead, channel.OverlapBuffer))      // for performance reasons we'll try to read first in case there is data waiting.
                    {
                        if (Marshal.GetLastWin32Error() != ERROR_IO_PENDING)
                            throw new NonTransparentBridgeDeviceException("NonTransparentBridgeDevice:readFromDevice: ReadFile");
                        done = false;
                        while (!done)
                        {
                            var conditions = handleArray.ToArray();
                            // The channel event is an AutoResetEvent, so a completed wait consumes
                            // its signal.
                            var waitStatus = WaitHandle.WaitAny(conditions, timeOut); // synchronize with the group of events
                            switch (waitStatus)
                            {
                                case 1: // some thread asked us to abort
                                    if (m_AbortDelay != 0)
                                        Thread.Sleep(m_AbortDelay);
                                    CancelIo(channel.Fd);
                                    break;
                                case WaitHandle.WaitTimeout:  // we've timed out.
                                    // After CancelIo the loop waits again with the same timeout;
                                    // it leaves only when GetOverlappedResult reports completion,
                                    // cancellation or a hard error.
                                    CancelIo(channel.Fd);
                                    break;
                                case 0:   // buffer transfer complete     
                                    bool status = GetOverlappedResult(channel.Fd, channel.OverlapBuffer, out numRead, false);           // get covered overlapped bytes and pass them in so we have some
                                    if (status != true)
                                    {
                                        int err = Marshal.GetLastWin32Error();
                                        // Woken before the request finished: keep waiting.
                                        if (err == ERROR_IO_INCOMPLETE)
                                            continue;
                                        // The abort or timeout branch cancelled the request, so
                                        // the read reports false with numRemain bytes still
                                        // missing.
                                        if (err == ERROR_OPERATION_ABORTED)
                                            return false;
                                        throw new NonTransparentBridgeDeviceException("readFromDevice: GetOverlappedResults");
                                    }
                                    done = true;
                                    numRemain -= (int)numRead;
                                    bufOffset += (int)numRead;
                                    break;

                                case -1:  // error has occurred check GetLastError(0)
                                default:
                                    throw new NonTransparentBridgeDeviceException("readFromDevice: WaitForMultipleObjects");
                            }
                        }
                    }
                    else
                    {
                        numRemain -= (int)numRead;
                        bufOffset += (int)numRead;
                    }
                    // With fill false, one completed pass is enough even if fewer than numBytes
                    // bytes arrived.
                    if (!fill)
                        return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Follows the byte[] overload but reads straight into unmanaged memory, so the caller must
        /// keep at least numBytes bytes valid at buffer until the call returns.
        /// </summary>
        public bool ReadFromDevice(NonTransparentBridgeChannel channel, IntPtr buffer, int numBytes, int timeOut, EventWaitHandle abortHandle = null, bool fill = true)
        {
            int numRemain = numBytes;
            int bufOffset = 0;
            List<EventWaitHandle> handleArray = new List<EventWaitHandle>();
            uint numRead;
            bool done = false;
            if (m_InSimulation)
            {
                return false;
            }
            handleArray.Add(channel.Event);
            if (abortHandle != null)
            {
                handleArray.Add(abortHandle);   // the abort handle is abandonedData in the wait.
            }
            while (numRemain > 0)
            {
                // IntPtr.Add advances by bytes, so after 400 of 1200 bytes the next ReadFile
                // starts 400 bytes past buffer.
                if (!ReadFile(channel.Fd, IntPtr.Add(buffer, bufOffset), (uint)numRemain, out numRead, channel.OverlapBuffer))      // for performance reasons we'll try to read first in case there is data waiting.
                {
                    if (Marshal.GetLastWin32Error() != ERROR_IO_PENDING)
                        throw new NonTransparentBridgeDeviceException("readFromDevice: ReadFile");
                    done = false;
                    while (!done)
                    {
                        var conditions = handleArray.ToArray();
                        var waitStatus = WaitHandle.WaitAny(conditions, timeOut); // synchronize with the group of events
                        switch (waitStatus)
                        {
                            case 1: // some thread asked us to abort
                                if (m_AbortDelay != 0)
                                    Thread.Sleep(m_AbortDelay);
                                CancelIo(channel.Fd);
                                break;
                            case WaitHandle.WaitTimeout:  // we've timed out.
                                CancelIo(channel.Fd);
                                break;
                            case 0:   // buffer transfer complete     
                                bool status = GetOverlappedResult(channel.Fd, channel.OverlapBuffer, out numRead, false);           // get covered overlapped bytes and pass them in so we have some
                                if (status != true)
                                {
                                    int err = Marshal.GetLastWin32Error();
                                    if (err == ERROR_IO_INCOMPLETE)
                                        continue;
                                    if (err == ERROR_OPERATION_ABORTED)
                                        return false;
                                    throw new NonTransparentBridgeDeviceException("readFromDevice: GetOverlappedResults");
                                }
                                done = true;
                                numRemain -= (int)numRead;
                                bufOffset += (int)numRead;
                                break;

                            case -1:  // error has occurred check GetLastError(0)
                            default:
                                throw new NonTransparentBridgeDeviceException("readFromDevice: WaitForMultipleObjects");
                        }
                    }
                }
                else
                {
                    numRemain -= (int)numRead;
                    bufOffset += (int)numRead;
                }
                if (!fill)
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Pins the segment once for the whole loop and advances pin.Ptr by bufOffset bytes.
        /// numBytes counts bytes, not elements, so reading 3 ints needs numBytes 12.
        /// </summary>
        public bool ReadFromDevice<DataType>(NonTransparentBridgeChannel channel, ArraySegment<DataType> buffer, int numBytes, int timeOut, EventWaitHandle abortHandle = null, bool fill = true) where DataType : struct
        {
            int numRemain = numBytes;
            int bufOffset = 0;
            List<EventWaitHandle> handleArray = new List<EventWaitHandle>();
            uint numRead;
            bool done = false;
            if (m_InSimulation)
            {
                return false;
            }
            handleArray.Add(channel.Event);
            if (abortHandle != null)
            {
                handleArray.Add(abortHandle);   // the abort handle is abandonedData in the wait.
            }
            using (AutoPin pin = new AutoPin(buffer))
            {
                while (numRemain > 0)
                {
                    if (!ReadFile(channel.Fd, pin.Ptr + bufOffset, (uint)numRemain, out numRead, channel.OverlapBuffer))      // for performance reasons we'll try to read first in case there is data waiting.
                    {
                        if (Marshal.GetLastWin32Error() != ERROR_IO_PENDING)
                            throw new NonTransparentBridgeDeviceException("readFromDevice: ReadFile");
                        done = false;
                        while (!done)
                        {
                            var conditions = handleArray.ToArray();
                            var waitStatus = WaitHandle.WaitAny(conditions, timeOut); // synchronize with the group of events
                            switch (waitStatus)
                            {
                                case 1: // some thread asked us to abort
                                    if (m_AbortDelay != 0)
                                        Thread.Sleep(m_AbortDelay);
                                    CancelIo(channel.Fd);
                                    break;
                                case WaitHandle.WaitTimeout:  // we've timed out.
                                    CancelIo(channel.Fd);
                                    break;
                                case 0:   // buffer transfer complete     
                                    bool status = GetOverlappedResult(channel.Fd, channel.OverlapBuffer, out numRead, false);           // get covered overlapped bytes and pass them in so we have some
                                    if (status != true)
                                    {
                                        int err = Marshal.GetLastWin32Error();
                                        if (err == ERROR_IO_INCOMPLETE)
                                            continue;
                                        if (err == ERROR_OPERATION_ABORTED)
                                            return false;
                                        throw new NonTransparentBridgeDeviceException("readFromDevice: GetOverlappedResults");
                                    }
                                    done = true;
                                    numRemain -= (int)numRead;
                                    bufOffset += (int)numRead;
                                    break;

                                case -1:  // error has occurred check GetLastError(0)
                                default:
                                    throw new NonTransparentBridgeDeviceException("readFromDevice: WaitForMultipleObjects");
                            }
                        }
                    }
                    else
                    {
                        numRemain -= (int)numRead;
                        bufOffset += (int)numRead;
                    }
                    if (!fill)
                        return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes numBytes from index 0 of buffer with overlapped WriteFile, looping until every
        /// byte is accepted. Each pass copies the unwritten tail into a fresh array and pins that
        /// copy, not buffer. Waiting, abort, timeout and cancellation behave as in ReadFromDevice:
        /// a cancelled write returns false and other failures throw.
        /// </summary>
        public bool WriteToDevice(NonTransparentBridgeChannel channel, byte[] buffer, int numBytes, int timeOut, EventWaitHandle abortHandle = null)
        {
            int numRemain = numBytes;
            int bufOffset = 0;
            List<EventWaitHandle> handleArray = new List<EventWaitHandle>();
            uint numWrote;
            if (m_InSimulation)
            {
                return false;
            }
            handleArray.Add(channel.Event);
            if (abortHandle != null)
            {
                handleArray.Add(abortHandle);
            }
            while (numRemain > 0)
            {
                int numToWrite = numRemain;
                byte[] temp = new byte[numRemain];
                // For 6 bytes with 4 accepted, the next pass copies bytes 4 and 5 into a 2-byte
                // array.
                Array.Copy(buffer, bufOffset, temp, 0, numRemain);
                using (AutoPin pin = new AutoPin(temp))
                {
                    if (!WriteFile(channel.Fd, pin.Ptr, (uint)numToWrite, out numWrote, channel.OverlapBuffer))      // for performance reasons we'll try to write first in case there is data waiting.
                    {
                        if (Marshal.GetLastWin32Error() != ERROR_IO_PENDING)
                            throw new NonTransparentBridgeDeviceException("writeToDevice: WriteFile");
                        bool done = false;
                        while (!done)
                        {
                            var conditions = handleArray.ToArray();
                            var waitStatus = WaitHandle.WaitAny(conditions, timeOut);  // synchronize with the group of events
                            switch (waitStatus)
                            {
                                case 1: // some thread asked us to abort
                                    if (m_AbortDelay != 0)
                                        Thread.Sleep(m_AbortDelay);
                                    CancelIo(channel.Fd);
                                    break;
                                case WaitHandle.WaitTimeout: // we've timed out.
                                    CancelIo(channel.Fd);
                                    break;
                                case 0: // buffer transfer complete     
                                    bool status = GetOverlappedResult(channel.Fd, channel.OverlapBuffer, out numWrote, false);           // get covered overlapped bytes and pass them in so we have some
                                    if (status != true)
                                    {
                                        int err = Marshal.GetLastWin32Error();
                                        if (err == ERROR_IO_INCOMPLETE)
                                            continue;
                                        if (err == ERROR_OPERATION_ABORTED)
                                            return false;
                                        throw new NonTransparentBridgeDeviceException("writeToDevice: GetOverlappedResults");
                                    }
                                    numRemain -= (int)numWrote;
                                    bufOffset += (int)numWrote;
                                    done = true;
                                    break;

                                case -1:  // error has occurred check GetLastError(0)
                                default:
                                    // Unlike the read helpers, an unexpected wait result cancels
                                    // the pending write before throwing.
                                    CancelIo(channel.Fd);
                                    throw new NonTransparentBridgeDeviceException("writeToDevice: WaitForMultipleObjects");
                            }
                        }
                    }
                    else
                    {
                        numRemain -= (int)numWrote;
                        bufOffset += (int)numWrote;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// numBytes counts bytes. When the remaining count is a multiple of the element size, the
        /// elements are pinned in place as a segment. Otherwise the remaining bytes are copied into
        /// a byte array starting at byte buffer.Offset * dataSize + bufOffset.
        /// </summary>
        public bool WriteToDevice<DataType>(NonTransparentBridgeChannel channel, ArraySegment<DataType> buffer, int numBytes, int timeOut, EventWaitHandle abortHandle = null)
        {
            int numRemain = numBytes;
            int bufOffset = 0;
            List<EventWaitHandle> handleArray = new List<EventWaitHandle>();
            uint numWrote;
            int dataSize = Marshal.SizeOf(typeof(DataType));
            if (m_InSimulation)
            {
                return false;
            }
            handleArray.Add(channel.Event);
            if (abortHandle != null)
            {
                handleArray.Add(abortHandle);
            }
            while (numRemain > 0)
            {
                int numToWrite = numRemain;
                object tempArray;
                // With int elements, 12 bytes pin a 3-element segment directly, while 10 bytes do
                // not divide by 4 and are copied. After 4 of 12 bytes are accepted, the next pass
                // pins 2 elements starting at buffer.Offset + 1.
                if ((numRemain % dataSize) != 0)
                {
                    byte[] temp = new byte[numRemain];
                    Buffer.BlockCopy(buffer.Array, buffer.Offset * dataSize + bufOffset, temp, 0, numRemain);
                    tempArray = temp;
                }
                else
                {
                    tempArray = new ArraySegment<DataType>(buffer.Array, buffer.Offset + bufOffset / dataSize, numRemain / dataSize);
                }
                using (AutoPin pin = new AutoPin(tempArray))
                {
                    if (!WriteFile(channel.Fd, pin.Ptr, (uint)numToWrite, out numWrote, channel.OverlapBuffer))      // for performance reasons we'll try to write first in case there is data waiting.
                    {
                        if (Marshal.GetLastWin32Error() != ERROR_IO_PENDING)
                            throw new NonTransparentBridgeDeviceException("writeToDevice: WriteFile");
                        bool done = false;
                        while (!done)
                        {
                            var conditions = handleArray.ToArray();
                            var waitStatus = WaitHandle.WaitAny(conditions, timeOut);  // synchronize with the group of events
                            switch (waitStatus)
                            {
                                case 1: // some thread asked us to abort
                                    if (m_AbortDelay != 0)
                                        Thread.Sleep(m_AbortDelay);
                                    CancelIo(channel.Fd);
                                    break;
                                case WaitHandle.WaitTimeout: // we've timed out.
                                    CancelIo(channel.Fd);
                                    break;
                                case 0: // buffer transfer complete     
                                    bool status = GetOverlappedResult(channel.Fd, channel.OverlapBuffer, out numWrote, false);           // get covered overlapped bytes and pass them in so we have some
                                    if (status != true)
                                    {
                                        int err = Marshal.GetLastWin32Error();
                                        if (err == ERROR_IO_INCOMPLETE)
                                            continue;
                                        if (err == ERROR_OPERATION_ABORTED)
                                            return false;
                                        throw new NonTransparentBridgeDeviceException("writeToDevice: GetOverlappedResults %d");
                                    }
                                    numRemain -= (int)numWrote;
                                    bufOffset += (int)numWrote;
                                    done = true;
                                    break;

                                case -1:  // error has occurred check GetLastError(0)
                                default:
                                    CancelIo(channel.Fd);
                                    throw new NonTransparentBridgeDeviceException("writeToDevice: WaitForMultipleObjects");
                            }
                        }
                    }
                    else
                    {
                        numRemain -= (int)numWrote;
                        bufOffset += (int)numWrote;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Issues one overlapped DeviceIoControl with both buffers pinned for the whole call. It
        /// returns true when the request completes at once or after waiting. On abort or timeout it
        /// cancels and still asks GetOverlappedResult: a request that finished before the cancel
        /// gives true, a cancelled one gives false, and an unfinished one waits again. Any other
        /// failure throws.
        /// </summary>
        public bool DeviceControl(NonTransparentBridgeChannel channel, UInt32 ioctl, object inBuffer, UInt32 inBufSize,
                                  object outBuffer, UInt32 outBufSize, out UInt32 bytesReturned, Int32 timeOut, EventWaitHandle abortHandle = null)
        {
            bytesReturned = 0;
            List<EventWaitHandle> handleArray = new List<EventWaitHandle>();
            Int32 err;
            bool fail = false;
            bool retval = false;
            if (m_InSimulation)
            {
                return false;
            }
            handleArray.Add(channel.Event);
            if (abortHandle != null)
            {
                handleArray.Add(abortHandle);
            }
            bytesReturned = 0;
            using (AutoPin inPin = new AutoPin(inBuffer))
            using (AutoPin outPin = new AutoPin(outBuffer))
            {
                // Immediate success fills bytesReturned from the call itself, so no wait is
                // needed.
                if (DeviceIoControl(channel.Fd, ioctl, inPin.Ptr, inBufSize, outPin.Ptr, outBufSize, out bytesReturned, channel.OverlapBuffer))
                {
                    retval = true;
                } 
                else if ((err = Marshal.GetLastWin32Error()) !=  ERROR_IO_PENDING)
                {
                    throw new NonTransparentBridgeDeviceException("deviceControl: DeviceIoControl 0x%x");
                }
                else // waiting for async io to complete.
                {
                    // The loop ends when fail becomes true, which happens only after a completed
                    // request; abort and timeout do not end it by themselves.
                    while (!fail)
                    {
                        var conditions = handleArray.ToArray();
                        int result = WaitHandle.WaitAny(conditions, timeOut);
                        if (result == 1)
                        {
                            if (m_AbortDelay != 0)
                                Thread.Sleep(m_AbortDelay);
                            CancelIo(channel.Fd);
                        }
                        if (result == WaitHandle.WaitTimeout)
                        {
                            CancelIo(channel.Fd);
                        }
                        if ((result == 0) ||(result == 1) || (result == WaitHandle.WaitTimeout))
                        {
                            // if a control channel is aborted we don't want to mark anything as bad.
                            bool status = GetOverlappedResult(channel.Fd, channel.OverlapBuffer, out bytesReturned, false);           // get covered overlapped bytes and pass them in so we have some
                            if (status != true)
                            {
                                Int32 err3 = Marshal.GetLastWin32Error();
                                if (err3 == ERROR_IO_INCOMPLETE)
                                    continue;
                                if (err3 == ERROR_OPERATION_ABORTED)
                                    return false;
                                throw new NonTransparentBridgeDeviceException("deviceControl: DeviceIoControl");
                            }
                            fail = true;
                            retval = true;
                        }
                        else
                        {
                            // An unexpected wait result cancels the request before throwing.
                            CancelIo(channel.Fd);
                            throw new NonTransparentBridgeDeviceException("readFromDevice: WaitForMultipleObjects");
                        }
                    }
                }
            }
            return retval;
        }

        public bool WriteIobToDevice(NonTransparentBridgeChannel channel, UInt32 message, Int32 timeOut)
        {
            // Sends message as a 4-byte input to the PCIBRD_SETDATA control with no output.
            // SyncChannel and ResyncChannel call it with 1 before draining.
            return DeviceControl(channel, PCIBRD_SETDATA, message, 4, null, 0, out uint _, timeOut);
        }

        /// <summary>
        /// Repeatedly asks the control how many bytes are waiting and reads that many until the
        /// count is 0, discarding the data. With 1300 waiting bytes it reads 512, 512 and 276,
        /// querying before each read. It returns false as soon as a query or read fails.
        /// </summary>
        public bool DrainChannel(NonTransparentBridgeChannel channel)
        {
            uint avail = 0;
            byte[] buf = new byte[PATHNAME_LENGTH];
            byte[] availBuf = new byte[4];
            do
            {
                if (!DeviceControl(channel, PCIBRD_ISIOB, null, 0, availBuf, sizeof(UInt32), out uint ioctlResult, 100))
                    return false;
                avail = BitConverter.ToUInt32(availBuf, 0);

                // The cap keeps each read within the 512-byte scratch buffer.
                if (avail > 0x200)
                    avail = 0x200;
                if (avail != 0)
                {
                    if (!ReadFromDevice(channel, buf, (int)avail, 100))
                        return false;
                }
            } while (avail != 0);
            return true;

        }

        /// <summary>
        /// Applies to every later abort in the read, write and control helpers on all channels of
        /// this device.
        /// </summary>
        public void SetAbortDelay(int msDelay)
        {
            m_AbortDelay = msDelay;
        }

        /// <summary>
        /// Bundles a file handle, an AutoResetEvent and one NativeOverlapped packed with
        /// TaskCompletionCallback. Every helper passes OverlapBuffer, so a channel can have only
        /// one request outstanding at a time. Disposing closes the handle and frees the overlapped
        /// structure.
        /// </summary>
        public class NonTransparentBridgeChannel : IDisposable
        {
            private SafeFileHandle m_FileHandle;
            private EventWaitHandle m_EventHandle;
            /// <summary>
            /// Native structure used by every request on this channel; m_OverlapPtr holds the same
            /// address as an IntPtr for the P/Invoke calls.
            /// </summary>
            private unsafe NativeOverlapped* m_Overlap;
            private IntPtr m_OverlapPtr;
            private bool m_Disposed = false;

            /// <summary>
            /// Takes fdIn as its handle. Whether Dispose really closes it depends on how the
            /// SafeFileHandle was created, as HotplugDevicePresent shows with ownsHandle false.
            /// </summary>
            public unsafe NonTransparentBridgeChannel(SafeFileHandle fdIn)
            {
                m_FileHandle = fdIn;
                m_EventHandle = new AutoResetEvent(false);
                // UnsafePack ties the completion callback to this structure without capturing the
                // execution context; the pointer stays valid until Dispose frees it.
                m_Overlap = new Overlapped().UnsafePack(TaskCompletionCallback, null);
                m_OverlapPtr = new IntPtr(m_Overlap);
            }

            public EventWaitHandle Event
            {
                get
                {
                    return m_EventHandle;
                }
            }

            public SafeFileHandle Fd
            {
                get
                {
                    return m_FileHandle;
                }
            }

            public IntPtr OverlapBuffer
            {
                get
                {
                    return m_OverlapPtr;
                }
            }

            // Implement the IDispose interface so the user does not have 
            // to remember to manually destroy us.
            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }

            // Completion callback of the overlapped I/O; wakes up the thread waiting on the event.
            internal unsafe void TaskCompletionCallback(uint errorCode, uint numBytes, NativeOverlapped* overlapped)
            {
                // The error code and byte count are ignored here; waiters read them through
                // GetOverlappedResult.
                m_EventHandle.Set();
            }

            /// <summary>
            /// Closes the handle only on explicit disposal; m_Disposed keeps a second call from
            /// freeing the overlapped structure twice.
            /// </summary>
            protected virtual unsafe void Dispose(bool disposing)
            {
                if (!m_Disposed)
                {
                    if (disposing)
                    {
                        m_FileHandle.Close();
                    }
                    // Release unmanaged resources. If disposing is false, 
                    // only the following code is executed.
                    Overlapped.Unpack(m_Overlap);
                    Overlapped.Free(m_Overlap);

                    // Note disposing has been done.
                    m_Disposed = true;

                }
            }
        }


    }

}
