/*
 * Moves arrays of byte, ushort, uint, ulong or other element types through a serial address, and
 * can keep an optional byte copy of the last written data. The public read and write overloads all
 * pass through execRead and execWrite. These check Access and choose between the subclass's
 * abstract bulk vread/vwrite and the shadow helpers. The single-value vread/vwrite overrides wrap
 * the value in a one-element array and call the bulk overloads. Init must run before any shadow
 * access, because it recomputes the byte size and allocates the shadow only when DoShadow is set.
 */
using System;
using System.Runtime.InteropServices;
using HwMgr.Devices;
using System.Threading;
using System.Xml.Serialization;

namespace HwMgr.Addresses.Serial
{
    [SimulationType(typeof(DataStreamRamAddress))]
    public abstract class DataStreamAddress : SerialAddress, IDataStreamAddress
    {
        #region ctors
        protected DataStreamAddress(HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle) : base(devIn, abortHandle)
        {
        }
        /// <summary>
        /// The byte size is derived here from the element size times the element count, so 4 and 8
        /// give 32.
        /// </summary>
        protected DataStreamAddress(HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle, int elementSize, int numElements)
            : base(devIn, abortHandle)
        {
            m_ElementSize = elementSize;
            m_Bytes = elementSize * numElements;
            m_Elements = numElements;
        }
        #endregion

        #region properties
        /// <summary>
        /// ElementSize and NumElements are set through XmlProperty, and setting them does not
        /// change ByteSize or the shadow until Init runs again.
        /// </summary>
        [XmlProperty("elementSize")]
        public int ElementSize
        {
            get { return m_ElementSize; }
            set { m_ElementSize = value; }
        }

        [XmlProperty("numElements")]
        public int NumElements
        {
            get { return m_Elements; }
            set { m_Elements = value; }
        }

        /// <summary>
        /// ByteSize has no setter; it holds the value last computed by the constructor or by Init.
        /// </summary>
        public int ByteSize
        {
            get { return m_Bytes; }
        }

        /// <summary>
        /// DoShadow is read only at Init, where it decides whether the shadow buffer exists.
        /// </summary>
        public bool DoShadow
        {
            get { return m_LocalShadow; }
            set { m_LocalShadow = value; }
        }

        /// <summary>
        /// Because the default is WriteOnly, an address left at its default access answers reads
        /// from the shadow, or with zeros, and never from the hardware.
        /// </summary>
        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }

        #endregion

        #region IDataStreamAddress implementation

        protected int m_ElementSize;
        protected int m_Bytes;
        protected int m_Elements;
        protected bool m_LocalShadow;
        /// <summary>
        /// m_Shadow is ByteSize bytes long while shadowing is on and null otherwise.
        /// </summary>
        private byte[] m_Shadow;
        /// <summary>
        /// Subclasses implement these bulk transfers of count elements; the single-value overrides
        /// further down route through them with a count of 1.
        /// </summary>
        protected abstract void vread(int count, byte[] data);
        protected abstract void vread(int count, ushort[] data);
        protected abstract void vread(int count, uint[] data);
        protected abstract void vread(int count, ulong[] data);
        protected abstract void vread<DataType>(int count, DataType[] data);
        /// <summary>
        /// maskedWrite matters only for a WriteRead address, where it returns the shadow instead of
        /// reading the hardware; a WriteOnly address uses the shadow either way.
        /// </summary>
        public void read(int count, byte[] data, bool maskedWrite = false)
        {
            execRead<byte>(count, data, maskedWrite);
        }
        public void read(int count, ushort[] data, bool maskedWrite = false)
        {
            execRead<ushort>(count, data, maskedWrite);
        }
        public void read(int count, uint[] data, bool maskedWrite = false)
        {
            execRead<uint>(count, data, maskedWrite);
        }
        public void read(int count, ulong[] data, bool maskedWrite = false)
        {
            execRead<ulong>(count, data, maskedWrite);
        }

        /// <summary>
        /// The generic entry takes any element type with the same routing, but the shadow copy
        /// below works only for primitive element types.
        /// </summary>
        internal void read<DataType>(int count, DataType[] data, bool maskedWrite = false)
        {
            execRead<DataType>(count, data, maskedWrite);
        }

        protected abstract void vwrite(int count, byte[] data);
        protected abstract void vwrite(int count, ushort[] data);
        protected abstract void vwrite(int count, uint[] data);
        protected abstract void vwrite(int count, ulong[] data);
        protected abstract void vwrite<DataType>(int count, DataType[] data) where DataType : struct;
        /// <summary>
        /// On a ReadOnly address execWrite does nothing, so the write is dropped without an error.
        /// </summary>
        public void write(int count, byte[] data)
        {
            execWrite(count, data);
        }
        public void write(int count, ushort[] data)
        {
            execWrite(count, data);
        }
        public void write(int count, uint[] data)
        {
            execWrite(count, data);
        }
        public void write(int count, ulong[] data)
        {
            execWrite(count, data);
        }
        internal void write<DataType>(int count, DataType[] data)
            where DataType : struct
        {
            execWrite<DataType>(count, data);
        }
        /// <summary>
        /// This divides ByteSize by the element count rather than returning ElementSize, so 32
        /// bytes over 8 elements gives 4.
        /// </summary>
        public int GetStreamElementSize()
        {
            int retVal = 0;
            if (m_Elements != 0)
            {
                // Integer division, so a byte size that is not an exact multiple of the element
                // count rounds down; with zero elements the result is 0.
                retVal = m_Bytes / m_Elements;
            }
            return retVal;
        }
        public override void Init()
        {
            base.Init();
            // Recomputed here because ElementSize and NumElements may have been set after
            // construction; the shadow is sized in bytes, not elements.
            m_Bytes = m_ElementSize * m_Elements;
            // Init clears the shadow reference every time it runs, so calling it again discards
            // the last written data.
            m_Shadow = null;
            if (m_LocalShadow)
            {
                m_Shadow = new byte[m_Bytes];
            }
        }
        #endregion

        #region vread
        /// <summary>
        /// The one-element array is read with the bulk overload, and only its first element is
        /// returned.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            byte[] temp = new byte[1];
            vread(1, temp);
            rtrn = temp[0];
        }

        protected override void vread(out ushort rtrn)
        {
            ushort[] temp = new ushort[1];
            vread(1, temp);
            rtrn = temp[0];
        }

        protected override void vread(out uint rtrn)
        {
            uint[] temp = new uint[1];
            vread(1, temp);
            rtrn = temp[0];
        }

        protected override void vread(out ulong rtrn)
        {
            ulong[] temp = new ulong[1];
            vread(1, temp);
            rtrn = temp[0];
        }
        #endregion

        #region vwrite
        /// <summary>
        /// bitEnable is ignored, so the whole value is written as a one-element bulk write.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0u)
        {
            byte[] data = new byte[1] { value };
            vwrite(1, data);
        }
        protected override void vwrite(ushort value, uint bitEnable = 0u)
        {
            ushort[] data = new ushort[1] { value };
            vwrite(1, data);
        }
        protected override void vwrite(uint value, uint bitEnable = 0u)
        {
            uint[] data = new uint[1] { value };
            vwrite(1, data);
        }
        protected override void vwrite(ulong value, uint bitEnable = 0u)
        {
            ulong[] data = new ulong[1] { value };
            vwrite(1, data);
        }
        #endregion

        #region Shadow
        /// <summary>
        /// These shadow hooks are virtual, and the default versions pass straight to the exec
        /// helpers. Their argument order is buffer then count, the reverse of vread and vwrite.
        /// </summary>
        protected virtual void getShadow(byte[] buffer, int count)
        {
            execGetShadow(buffer, count);

        }
        protected virtual void getShadow(ushort[] buffer, int count)
        {
            execGetShadow(buffer, count);

        }
        protected virtual void getShadow(uint[] buffer, int count)
        {
            execGetShadow(buffer, count);
        }
        protected virtual void getShadow(ulong[] buffer, int count)
        {
            execGetShadow(buffer, count);
        }
        protected virtual void getShadow<DataType>(DataType[] buffer, int count)
        {
            execGetShadow(buffer, count);
        }
        protected virtual void update(byte[] data, int count)
        {
            execUpdate(data, count);
        }
        protected virtual void update(ushort[] data, int count)
        {
            execUpdate(data, count);
        }
        protected virtual void update(uint[] data, int count)
        {
            execUpdate(data, count);
        }
        protected virtual void update(ulong[] data, int count)
        {
            execUpdate(data, count);
        }
        protected virtual void update<DataType>(DataType[] data, int count)
        {
            execUpdate(data, count);
        }
        #endregion
        #region execRead, execWrite, execGetShadow, execUpdate
        private void execRead<DataType>(int count, DataType[] data, bool maskedWrite)
        {
            // Write-only addresses, and write-read addresses in masked mode, return the last
            // written data instead of reading the hardware.
            if (Access == AccessType.WriteOnly || (maskedWrite && Access == AccessType.WriteRead))
            {
                // The shadow copy is clamped to ByteSize, so a request longer than the shadow
                // leaves the tail of data unchanged.
                getShadow(data, count);
            }
            else
            {
                // All other cases read from the hardware, including WriteRead without masking and
                // ReadOnly.
                vread(count, data);
            }
        }
        private void execWrite<DataType>(int count, DataType[] data)
            where DataType : struct
        {
            if (Access != AccessType.ReadOnly)
            {
                // The shadow is updated only after the hardware write, and it is updated even if
                // that write logged an error.
                vwrite(count, data);
                update(data, count);
            }
        }
        private void execGetShadow<DataType>(DataType[] buffer, int count)
        {
            // Count is converted to bytes and clamped to the shadow size: 4 uints with m_Bytes 10
            // copy 10 bytes.
            count *= Marshal.SizeOf(typeof(DataType));
            // Clamping uses bytes, so a request that is not aligned to the element width, such as
            // 3 uints against a 10-byte shadow, copies part of the third element.
            if (count > m_Bytes)
            {
                count = m_Bytes;
            }
            if (m_LocalShadow)
            {
                // Buffer.BlockCopy accepts only arrays of primitive elements and throws if data is
                // shorter than count bytes.
                Buffer.BlockCopy(m_Shadow, 0, buffer, 0, count);
            }
            else
            {
                // Array.Clear takes an element count, so the byte count is converted back.
                Array.Clear(buffer, 0, count / Marshal.SizeOf(typeof(DataType)));
            }
        }
        /// <summary>
        /// The written data replaces the start of the shadow. For example, 2 ushorts written to a
        /// 10-byte shadow replace bytes 0 to 3 and leave bytes 4 to 9 as they were.
        /// </summary>
        private void execUpdate<DataType>(DataType[] data, int count)
        {
            if (m_LocalShadow)
            {
                // Marshal.SizeOf gives the unmanaged size, which matches the width in the array
                // for the four primitive types used here.
                count *= Marshal.SizeOf(typeof(DataType));
                if (count > m_Bytes)
                {
                    count = m_Bytes;
                }
                Buffer.BlockCopy(data, 0, m_Shadow, 0, count);
            }
        }
        #endregion
    }
}
