using System;
using System.Threading;
using HwMgr.Devices;
using System.Xml.Serialization;

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Abstract base class for SPI RAM type parts.  Transforms single element reads and writes to
    ///   buffered RAM: 1) read if this address is the first write to buffered RAM and there are read transactions
    ///   pending to a c-address to c-address transaction and all reads are directed to this address
    ///   which will return a 0 (zero) for every element milliseconds;
    ///   2) write and save of address is directed to 0; 2) read - 
    ///
    /// 
    /// The xml structure of this address is a composite of any other address that derives from SerialAddress type.
    /// 
    /// Element size should always be 1
    /// 
    /// </summary>
    /// <remarks>
    /// <para>
    ///   Jumbo addresses can be written by setting a consecutive set of elements with the write command.
    ///   Jumbo addresses can be read by calling the bulk read id the JumboAddress class has buffering AND
    ///   by calling read() for each element (no buffering).
    /// </para>
    /// </remarks>
    ///
    ///<example>
    ///<para>
    /// The following shows the xml for a jumbo address, in register
    /// space and three elements (3-SRAM devices) set for direct
    /// addresses (direct to 1st, 2nd, and 3rd).
    ///</para>
    /// 
    ///<para>
    /// Method 1: (direct to SRAMS)
    /// <address direct="false" name="Ram2PortA32Device1" pingroup="Pins" serial="true" shadow="true" xsi:type="Maxim11052Address">
    ///    <registers>
    ///      <reg bit="0x000000FF" default="0xFFFFFFFF" increment="        0" name="Ram" type="UInt32" />
    ///    </registers>
    ///    <width>8</width>
    ///    <echo value="True" />
    ///    <elementSize echo="0" value="1" />
    ///    <numElements echo="0" value="size" />
    ///    <label5 name="Ram2PortA32Device1" />
    ///  </address>
    /// </para>
    /// 
    /// <para>
    /// would produce a single serial dataIo packet and packet length of 3+label5.
    /// <code>
    ///   write(0xAAAAAAAA);  <=> writes 0xAA in all three address locations - NOTE, the size of the write is three bytes.
    ///   read(uint32) <=> reads 0xAAAAAAAA - the data is checked for each byte and all must read 0xAA
    ///   read(size3, array)<=>reads 0xAA into array[0]; 0xaa into array[1], 0xAA into array[2]
    /// </code>
    /// </para>
    ///
    /// <para>
    /// Method 2: (direct to register)
    /// <address name="Ram2PortA32Device1" pingroup="Pins" serial="true" shadow="true" xsi:type="Maxim11052Address">
    ///   <registers> 
    ///      <reg bit=   "0x000000FF" default= "0xFFFFFFFF" increment=      "0" name="Ram" type="UInt32" />
    ///   </registers> 
    ///   <width>8</width> 
    ///   <echo value="True" /> 
    ///   <elementSize echo="0" value="0x00000001" /> 
    ///   <numElements echo="0" value="0x00000004" /> 
    ///   <label5 name="Ram2PortA32Device1" /> 
    /// </address> 
    /// </para>
    /// 
    /// <code>
    /// write(0xAAAABBBB, 0, 2);  <=> writes 0xBB in all the memory three address locations
    /// read(uint32, 0, 2)  <=> assert on miscompare
    /// read(size=3, array, start=0,len=2)<=>reads 0xBA into array[0]; 0xBA into array[1]
    /// </code>
    /// </example>  
    [SimulationType(typeof(JumboRamAddress))]
    public abstract class JumboSerialAddress : SerialAddress, IJumboAddress
    {
        #region protected members
        /// <summary>
        /// Size in bytes of an element.
        /// </summary>
        protected int m_ElementSize;

        /// <summary>
        /// Number of elements.
        /// </summary>
        protected int m_NumElements;
        
        /// <summary>
        /// Total address space size of the (components within) the 
        /// </summary>
        protected int m_Size;
        #endregion

        #region private members
        /// <summary>
        /// True if address is shadowed (use shadow memory).
        /// </summary>
        private Boolean m_Shadow;
        /// <summary>
        /// Our shadow RAM, depending on the physical device we are connected to,
        /// may not be able to read, so every read is really just a read of shadow
        /// RAM and can mostly be implemented as a memcpy type operation.
        /// </summary>
        private byte[] m_JumboShadow;
        #endregion
        #region constructors
        /// <summary>
        /// Protected constructor - used to pass parameters from derived class
        /// </summary>
        /// <param name="devIn"></param>
        /// <param name="doShadowIn"></param>
        protected JumboSerialAddress(HardwareDevice devIn, EventWaitHandle abortHandle, Boolean doShadowIn) : base(devIn, abortHandle)
        {
            // Only records whether to keep a shadow; the shadow array is allocated in Init, after
            // the XML properties are set.
            m_Shadow = doShadowIn;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Called AFTER applications stuffs the panel with values. Constructs the Address.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Init drops any earlier shadow, so re-running Init clears the shadow contents.
            m_JumboShadow = null;
            // The size in bytes is the element size times the element count: 1 × 4 gives a 4-byte
            // shadow.
            m_Size = m_ElementSize * m_NumElements;
            
            // With shadowing off, m_JumboShadow stays null and getShadow clears the caller's
            // buffer.
            if (m_Shadow)
            {
                m_JumboShadow = new byte[m_Size];
            }
        }
        /// <summary>
        /// Returns size of the jumboAddress (register0*EleSize1 + ... + registerN*EleSizeN)
        /// </summary>
        public int ByteSize { get { return m_Size; } }

        /// <summary>
        /// Indicates the default access is write only.
        /// </summary>
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

        /// <summary>
        /// Indicates the element size factored into the address space. Value
        /// is read from the XML.
        /// </summary>
        [XmlProperty("elementSize")]
        public int ElementSize
        { 
            get {return m_ElementSize;}
            set { m_ElementSize = value; } 
        }

        /// <summary>
        /// Indicates the number of elements taken into account to determine the
        /// address space. Is read from the XML.
        /// </summary>
        [XmlProperty("numElements")]
        public int NumElements
        { 
            get { return m_NumElements;}
            set { m_NumElements = value; }
        }
        #endregion
		#region IJumboAddress Members
        /// <summary>
        /// Reads an array of bytes into the into pin in a contiguous group of N registers where N=byteArraySize
        /// or into a repeating pattern if the address is not direct to SRAM register.
        /// </summary>
        /// <param name="count">Number of bytes to write, width of the write is count*ElementSize.</param>
        /// <param name="value">The array to write.</param>
        /// <param name="startPos">to write with byte array at start(non-zero only if direct and not Write-Only).</param>
        /// <param name="maskedWrite">tells if is requesting a masked write (parameter is ignored).</param>
        public void read(int count, byte[] value, int startPos, Boolean maskedWrite = false)
        {
            // Reads are served from the shadow for WriteOnly access, and for WriteRead when
            // maskedWrite is true; all other cases go to the device.
            if (Access == AccessType.WriteOnly ||
                Access == AccessType.WriteRead && maskedWrite == true)
            {
                getShadow(value, count, startPos);
            }
            else
            {
                vread(count, value, startPos);
            }
        }

        /// <summary>
        /// Reads the value of the contiguous group of registers starting at startPos into an array UInt16s.
        /// </summary>
        /// <param name="count">Number of ushorts to write, width of the write is count*BytesPerUshort*ElementSize.</param>
        /// <param name="value">The array of ushorts to write.</param>
        /// <param name="startPos"> offset from the beginning of the memory address.</param>
        /// <param name="maskedWrite">tells if is requesting a masked write (parameter is ignored).</param>
        public void read(int count, UInt16[] value, int startPos, Boolean maskedWrite = false)
        {
            if (Access == AccessType.WriteOnly ||
                Access == AccessType.WriteRead && maskedWrite == true)
            {
                getShadow(value, count, startPos);
            }
            else
            {
                vread(count, value, startPos);
            }
        }

        /// <summary>
        /// Writes the value of the contiguous group of registers starting at startPos into an array UInt32s.
        /// </summary>
        /// <param name="count">Number of uints to write, width of the write is count*BytesPerUint*ElementSize.</param>
        /// <param name="value">The array of uints to write.</param>
        /// <param name="startPos"> offset from the beginning of the memory address.</param>
        /// <param name="maskedWrite">tells if is requesting a masked write (parameter is ignored).</param>
        public void read(int count, UInt32[] value, int startPos, Boolean maskedWrite = false)
        {
            if (Access == AccessType.WriteOnly ||
                Access == AccessType.WriteRead && maskedWrite == true)
            {
                getShadow(value, count, startPos);
            }
            else
            {
                vread(count, value, startPos);
            }
        }

        /// <summary>
        /// Writes the value of the contiguous group of registers starting at startPos into an array UInt64s.
        /// </summary>
        /// <param name="count">Number of UInt64s to write, width of the write is count*BytesPerUlong*ElementSize.</param>
        /// <param name="value">The array of UInt64s to write.</param>
        /// <param name="startPos"> offset from the beginning of the memory address.</param>
        /// <param name="maskedWrite">tells if is requesting a masked write (parameter is ignored).</param>
        public void read(int count, UInt64[] value, int startPos, Boolean maskedWrite = false)
        {
            if (Access == AccessType.WriteOnly ||
                Access == AccessType.WriteRead && maskedWrite == true)
            {
                getShadow(value, count, startPos);
            }
            else
            {
                vread(count, value, startPos);
            }
        }

        /// <summary>
        /// read an array starting at startPos reading DataType unit.
        /// </summary>
        /// <typeparam name="DataType">value has to be byte, ushort, uint, UInt64.</typeparam>
        /// <param name="count">number of DataType count to be read.</param>
        /// <param name="value">data in the format of DataType[].</param>
        /// <param name="startPos">address to be written to the address/register. </param>
        /// <param name="maskedWrite">tells if is requesting a masked write (masked write is on by default).</param>
        public void read<DataType>(int count, DataType[] value, int startPos, Boolean maskedWrite = false)
            where DataType : struct
        {
            // Copies through a typed temporary array; value must hold at least count elements, and
            // types other than the four listed do nothing.
            Type dType = typeof(DataType);
            if (dType == typeof(byte))
            {
                byte[] ret = new byte[count];
                read(count, ret, startPos, maskedWrite);
                Array.Copy(ret, value, count);
            }
            else if (dType == typeof(UInt16))
            {
                UInt16[] ret = new UInt16[count];
                read(count, ret, startPos, maskedWrite);
                Array.Copy(ret, value, count);
            }
            else if (dType == typeof(UInt32))
            {
                UInt32[] ret = new UInt32[count];
                read(count, ret, startPos, maskedWrite);
                Array.Copy(ret, value, count);
            }
            else if (dType == typeof(UInt64))
            {
                UInt64[] ret = new UInt64[count];
                read(count, ret, startPos, maskedWrite);
                Array.Copy(ret, value, count);
            }
        }
        /// <summary>
        /// Writes a byte array into the address starting at startPos
        /// </summary>
        /// <param name="count">Number of bytes to write.</param>
        /// <param name="valueArray">The array to be written the the address/register.</param>
        /// <param name="startPos"> address to be written to the address/register. </param>
        public void write(int count, byte[] valueArray, int startPos)
        {
            // The device is written first, then the shadow; under ReadOnly access neither happens.
            if (Access != AccessType.ReadOnly)
            {
                vwrite(count, valueArray, startPos);
                // The shadow is updated even when the device write has logged an error, so it
                // holds what was requested.
                update(valueArray, count, startPos);
            }
        }

        /// <summary>
        /// Writes a byte array into the address starting at startPos
        /// </summary>
        /// <param name="count">Number of ushorts to write.</param>
        /// <param name="valueArray">The array to be written the the address/register.</param>
        /// <param name="startPos"> address to be written to the address/register. </param>
        public void write(int count, UInt16[] valueArray, int startPos)
        {
            if (Access != AccessType.ReadOnly)
            {
                vwrite(count, valueArray, startPos);
                update(valueArray, count, startPos);
            }
        }

        /// <summary>
        /// Writes a byte array into the address starting at startPos
        /// </summary>
        /// <param name="count">Number of uints to write.</param>
        /// <param name="valueArray">The array to be written the the address/register.</param>
        /// <param name="startPos"> address to be written to the address/register. </param>
        public void write(int count, UInt32[] valueArray, int startPos)
        {
            if (Access != AccessType.ReadOnly)
            {
                vwrite(count, valueArray, startPos);
                update(valueArray, count, startPos);
            }
        }

        /// <summary>
        /// Writes a byte array into the address starting at startPos
        /// </summary>
        /// <param name="count">Number of UInt64s to write.</param>
        /// <param name="valueArray">The array to be written the the address/register.</param>
        /// <param name="startPos"> address to be written to the address/register. </param>
        public void write(int count, UInt64[] valueArray, int startPos)
        {
            if (Access != AccessType.ReadOnly)
            {
                vwrite(count, valueArray, startPos);
                update(valueArray, count, startPos);
            }
        }

        /// <summary>
        /// write an array starting at the startPos
        /// </summary>
        /// <typeparam name="DataType">value has to be byte, ushort, uint, UInt64.</typeparam>
        /// <param name="count">number of DataType to write into the address.</param>
        /// <param name="valueArray">ushort to be written to the address/register.</param>
        /// <param name="startPos">address to be written to the address/register. </param>
        public void write<DataType>(int count, DataType[] valueArray, int startPos) where DataType : struct
        {
            // Copies the input into a typed array before calling the matching overload;
            // unsupported types are ignored.
            if (Access != AccessType.ReadOnly)
            {
                Type dType = typeof(DataType);
                if (dType == typeof(byte))
                {
                    byte[] ret = new byte[count];
                    Array.Copy(valueArray, ret, count);
                    write(count, ret, startPos);
                }
                else if (dType == typeof(UInt16))
                {
                    UInt16[] ret = new UInt16[count];
                    Array.Copy(valueArray, ret, count);
                    write(count, ret, startPos);
                }
                else if (dType == typeof(UInt32))
                {
                    UInt32[] ret = new UInt32[count];
                    Array.Copy(valueArray, ret, count);
                    write(count, ret, startPos);
                }
                else if (dType == typeof(UInt64))
                {
                    UInt64[] ret = new UInt64[count];
                    Array.Copy(valueArray, ret, count);
                    write(count, ret, startPos);
                }
            }
        }
        #endregion
		#region IAddress Members
        /// <summary>
        /// Implements IAddress.vRead. This method gets a byte from shadow and returns it as the read value;
        /// 
        /// </summary>
        /// <param name="rtrn">Read value.</param>
        protected override void vread(out byte rtrn)
        {
            // Single-value reads and writes go through the array forms with count 1 at position 0.
            byte[] value = new byte[1];
            vread(1, value, 0);
            rtrn = value[0];
        }

        /// <summary>
        /// Implements IAddress.vRead. This method gets a byte from shadow and returns it as the read value;
        /// </summary>
        /// <param name="value">read value</param>
        protected override void vread(out UInt16 value)
        {
            UInt16[] v = new UInt16[1];
            vread(1, v, 0);
            value = v[0];
        }

        /// <summary>
        /// Implements IAddress.vRead. This method gets a byte from shadow and returns it as the read value;
        /// </summary>
        /// <param name="value">read value</param>
        protected override void vread(out UInt32 value)
        {
            UInt32[] v = new UInt32[1];
            vread(1, v, 0);
            value = v[0];
        }

        /// <summary>
        /// Implements IAddress.vRead. This method gets a byte from shadow and returns it as the read value;
        /// </summary>
        /// <param name="value">read value</param>
        protected override void vread(out UInt64 value)
        {
            UInt64[] v = new UInt64[1];
            vread(1, v, 0);
            value = v[0];
        }

        /// <summary>
        /// Implements IAddress.vWrite
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">ignored for write</param>
        protected override void vwrite(byte value, uint bitEnable = 0x00)
        {
            vwrite(1, new byte[]{value}, 0); 
        }

        /// <summary>
        /// Implements IAddress.vWrite
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">ignored for write</param>
        protected override void vwrite(UInt16 value, uint bitEnable = 0x00)
        {
            vwrite(1, new UInt16[]{value}, 0); 
        }

        /// <summary>
        /// Implements IAddress.vWrite
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">ignored for write</param>
        protected override void vwrite(UInt32 value, uint bitEnable = 0x00)
        {
            vwrite(1, new UInt32[]{value}, 0); 
        }

        /// <summary>
        /// Implements IAddress.vWrite
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">ignored for write</param>
        protected override void vwrite(UInt64 value, uint bitEnable = 0x00)
        {
            vwrite(1, new UInt64[]{value}, 0); 
        }
        #endregion

		#region protected virtual methods
        /// <summary>
        /// Returns the data from Shadow.
        /// 
        /// Shadow pointer doesn't change - stale data will represent data
        /// If startPosition extends more than the address, data is filled with 0 (zero).
        /// If the length of the (start position+(2*width)) is greater than the length of the uint[address],
        /// length is truncated.
        /// </summary>
        /// <param name="buffer">buffer where address information is stored</param>
        /// <param name="len">length of the ushort[] </param>
        /// <param name="startPos">start position in the ushort[]</param>
        protected virtual void getShadow(byte[] buffer, int len, int startPos)
        {
            // len and startPos are in bytes here; if the range runs past m_Size, the length is cut
            // to what remains.
            if (m_Shadow)
            {
                if ((len+startPos) > m_Size)
                {
                    len = m_Size - startPos;
                }

                // If startPos is at or past m_Size nothing is copied, and the buffer keeps its old
                // contents.
                if (startPos < m_Size)
                {
                    System.Buffer.BlockCopy(m_JumboShadow, startPos, buffer, 0, len);
                }
            }
            else
            {
                // With shadowing off, the first len elements of the buffer are zeroed.
                System.Array.Clear(buffer, 0, (len/sizeof(byte)));
            }
        }

        /// <summary>
        /// Returns the data from Shadow.
        /// 
        /// Shadow pointer doesn't change - stale data will represent data
        /// If startPosition extends more than the address, data is filled with 0 (zero).
        /// If the length of the (start position+(2*width)) is greater than the length of the uint[address],
        /// length is truncated.
        /// </summary>
        /// <param name="buffer">buffer where address information is stored</param>
        /// <param name="len">length of the ushort[] </param>
        /// <param name="startPos">start position in the ushort[]</param>
        protected virtual void getShadow(UInt16[] buffer, int len, int startPos)
        {
            // Element counts and positions become byte offsets into the shadow: for UInt16, count
            // 3 at position 1 covers bytes 2 through 7.
            len *= 2;
            startPos *= 2;
            if (m_Shadow)
            {
                if ((len + startPos) > m_Size)
                {
                    len = m_Size - startPos;
                }

                if (startPos < m_Size)
                {
                    System.Buffer.BlockCopy(m_JumboShadow, startPos, buffer, 0, len);
                }
            }
            else
            {
                // len is already in bytes at this point, so dividing by 2 gives back the element
                // count to clear.
                System.Array.Clear(buffer, 0, (len / sizeof(UInt16)));
            }
        }

        /// <summary>
        /// Returns the data from Shadow.
        /// 
        /// Shadow pointer doesn't change - stale data will represent data
        /// If startPosition extends more than the address, data is filled with 0 (zero).
        /// If the length of the (start position+(4*width)) is greater than the length of the uint[address],
        /// length is truncated.
        /// </summary>
        /// <param name="buffer">buffer where address information is stored</param>
        /// <param name="len">length of the ushort[] </param>
        /// <param name="startPos">start position in the ushort[]</param>
        protected virtual void getShadow(UInt32[] buffer, int len, int startPos)
        {
            // UInt32 counts and positions are scaled by 4 to bytes.
            len *= 4;
            startPos *= 4;
            if (m_Shadow)
            {
                if ((len + startPos) > m_Size)
                {
                    len = m_Size - startPos;
                }

                if (startPos < m_Size)
                {
                    System.Buffer.BlockCopy(m_JumboShadow, startPos, buffer, 0, len);
                }
            }
            else
            {
                System.Array.Clear(buffer, 0, (len / sizeof(UInt32)));
            }
        }

        /// <summary>
        /// Returns the data from Shadow.
        /// 
        /// Shadow pointer doesn't change - stale data will represent data
        /// If startPosition extends more than the address, data is filled with 0 (zero).
        /// If the length of the (start position+(4*width)) is greater than the length of the uint[address],
        /// length is truncated.
        /// </summary>
        /// <param name="buffer">buffer where address information is stored</param>
        /// <param name="len">length of the ushort[] </param>
        /// <param name="startPos">start position in the ushort[]</param>
        protected virtual void getShadow(UInt64[] buffer, int len, int startPos)
        {
            // UInt64 counts and positions are scaled by 8 to bytes.
            len *= 8;
            startPos *= 8;
            if (m_Shadow)
            {
                if ((len + startPos) > m_Size)
                {
                    len = m_Size - startPos;
                }

                if (startPos < m_Size)
                {
                    System.Buffer.BlockCopy(m_JumboShadow, startPos, buffer, 0, len);
                }
            }
            else
            {
                System.Array.Clear(buffer, 0, (len / sizeof(UInt64)));
            }
        }

        /// <summary>
        /// Updates shadow memory at start position with data.
        /// Shadow pointer doesn't change - stale data will represent data
        /// </summary>
        /// <param name="data">The data to copy into our shadow.</param>
        /// <param name="len">Length of the data to copy into our shadow.</param>
        /// <param name="startPos">Start address in our shadow where we copy data.</param>
        protected virtual void update(byte[] data, int len, int startPos)
        {
            // Does nothing when shadowing is off.
            if (m_Shadow)
            {
                // Non overflowing of Jumbo Address space requested, all is good
                if ((len + startPos) > m_Size)
                {   
                    // truncate shadow memory back into our jumbo-space.
                    len = m_Size - startPos;
                }

                // Just have to insure that startPos (0 <= startPos < m_Size=xxxxx)
                if (startPos < m_Size)
                {
                    // Copies len bytes, after any truncation, into the shadow at byte offset
                    // startPos.
                    System.Buffer.BlockCopy(data, 0, m_JumboShadow, startPos, len);
                }
            }
        }

        /// <summary>
        /// Updates shadow memory at start position with data.
        /// Shadow pointer doesn't change - stale data will represent data
        /// </summary>
        /// <param name="data">The data to copy into our shadow.</param>
        /// <param name="len">Length of the data to copy into our shadow.</param>
        /// <param name="startPos">Start address in our shadow where we copy data.</param>
        protected virtual void update(UInt16[] data, int len, int startPos)
        {
            if (m_Shadow)
            {
                // Converts to bytes before the bounds check, so m_Size is compared in bytes.
                len *= 2;
                startPos *= 2;
                
                // Non overflowing of Jumbo Address space requested, all is good
                if ((len + startPos) > m_Size)
                {   
                    // truncate shadow memory back into our jumbo-space.
                    len = m_Size - startPos;
                }

                // Just have to insure that startPos (0 <= startPos < m_Size=xxxxx)
                if (startPos < m_Size)
                {
                    System.Buffer.BlockCopy(data, 0, m_JumboShadow, startPos, len);
                }
            }
        }

        /// <summary>
        /// Updates shadow memory at start position with data.
        /// Shadow pointer doesn't change - stale data will represent data
        /// </summary>
        /// <param name="data">The data to copy into our shadow.</param>
        /// <param name="len">Length of the data to copy into our shadow.</param>
        /// <param name="startPos">Start address in our shadow where we copy data.</param>
        protected virtual void update(UInt32[] data, int len, int startPos)
        {
            if (m_Shadow)
            {
                // Scaled by 4 to bytes before the bounds check.
                len *= 4;
                startPos *= 4;
                
                // Non overflowing of Jumbo Address space requested, all is good
                if ((len + startPos) > m_Size)
                {   
                    // truncate shadow memory back into our jumbo-space.
                    len = m_Size - startPos;
                }

                // Just have to insure that startPos (0 <= startPos < m_Size=xxxxx)
                if (startPos < m_Size)
                {
                    System.Buffer.BlockCopy(data, 0, m_JumboShadow, startPos, len);
                }
            }
        }

        /// <summary>
        /// Updates shadow memory at start position with data.
        /// Shadow pointer doesn't change - stale data will represent data
        /// </summary>
        /// <param name="data">The data to copy into our shadow.</param>
        /// <param name="len">Length of the data to copy into our shadow.</param>
        /// <param name="startPos">Start address in our shadow where we copy data.</param>
        protected virtual void update(UInt64[] data, int len, int startPos)
        {
            if (m_Shadow)
            {
                // Scaled by 8 to bytes before the bounds check.
                len *= 8;
                startPos *= 8;
                
                // Non overflowing of Jumbo Address space requested, all is good
                if ((len + startPos) > m_Size)
                {   
                    // truncate shadow memory back into our jumbo-space.
                    len = m_Size - startPos;
                }

                // Just have to insure that startPos (0 <= startPos < m_Size=xxxxx)
                if (startPos < m_Size)
                {
                    System.Buffer.BlockCopy(data, 0, m_JumboShadow, startPos, len);
                }
            }
        }
        #endregion

        #region Virtual methods that must be implemented by the actual hardware interface type.
        /// <summary>
        /// read method reads *count* registers from address starting at *startPos*
        /// into an array of *byte*.  Jumbo reads should only use
        /// the Shadow data (they will call getShadow()).
        /// It's up to the jumbo user to read from an address set (each bit)  to get a real value.
        /// </summary>
        /// <param name="count">Number of registers to read (in count of 'type' from address)</param>
        /// <param name="valueArray">byte[] to read into  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vread(int count, byte[] valueArray, int startPos);

        /// <summary>
        /// read method reads *count* registers from address starting at *startPos*
        /// into an array of UInt16s. Jumbo reads should only use
        /// the Shadow data (they will call getShadow()).
        /// It's up to the jumbo user to read from an address set (each bit)  to get a real value.
        /// </summary>
        /// <param name="count">Number of registers to read (in count of 'type' from address)</param>
        /// <param name="valueArray">ushor[] to read into  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vread(int count, UInt16[] valueArray, int startPos);

        /// <summary>
        /// readmethod reads *count* registers from address starting at *startPos*
        /// into an array of UInt32s. Jumbo reads should only use
        /// the Shadow data (they will call getShadow()).
        /// It's up to the jumbo user to read from an address set (each bit)  to get a real value.
        /// </summary>
        /// <param name="count">Number of registers to read (in count of 'type' from address)</param>
        /// <param name="valueArray">uint[] to read into  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vread(int count, UInt32[] valueArray, int startPos);

        /// <summary>
        /// read method with *count* registers from address starting at *startPos*
        /// into an array of UInt64s. Jumbo reads should only use
        /// the Shadow data (they will call getShadow()).
        /// It's up to the jumbo user to read from an address set (each bit)  to get a real value.
        /// </summary>
        /// <param name="count">Number of registers to read (in count of 'type' from address)</param>
        /// <param name="valueArray">UInt64[] to read into  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vread(int count, UInt64[] valueArray, int startPos);

        /// <summary>
        /// write method that writes *count* registers to address starting at *startPos*
        /// from an array of *byte*. call write which will call getShadow()
        /// and then call the actual device write. If the address has a bit enable
        /// field in the vwrite, will read the value and then write 
        /// </summary>
        /// <param name="count">Number of registers to write.</param>
        /// <param name="valueArray">byte[]  to write  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vwrite(int count, byte[] valueArray, int startPos);

        
        /// <summary>
        /// write method with *count* registers from address starting at *startPos*
        /// from an array of UInt16s. call write which will call getShadow()
        /// and then call the actual device write. If the address has a bit enable
        /// field in the vwrite, will read the value and then write 
        /// </summary>
        /// <param name="count">Number of registers to write.</param>
        /// <param name="valueArray">ushort[]  to write  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vwrite(int count, UInt16[] valueArray, int startPos);


        /// <summary>
        /// write method with *count* registers from address starting at *startPos*
        /// from an array of UInt32s. call write which will call getShadow()
        /// and then call the actual device write. If the address has a bit enable
        /// field in the vwrite, will read the value and then write 
        /// </summary>
        /// <param name="count">Number of registers to write.</param>
        /// <param name="valueArray">uint[]  to write  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vwrite(int count, UInt32[] valueArray, int startPos);

        /// <summary>
        /// write method with 'count' registers from address starting at 'startPos'
        /// from an array of 'UInt64's. vwrite() calls write, which will call getShadow()
        /// and then call the actual device write. If the address has a bit enable
        /// field in the vwrite, will read the value and then write 
        /// </summary>
        /// <param name="count">Number of registers to write.</param>
        /// <param name="valueArray">UInt64[]  to write  </param>
        /// <param name="startPos">Start address, offset in SRAM word count</param>
        protected abstract void vwrite(int count, UInt64[] valueArray, int startPos);
        #endregion
    }
}
