using System;
using HwMgr.Devices;

namespace HwMgr.Addresses.Pci
{
    /// <summary>
    /// Base of PCI addresses that carry an array of elements (a register region, a FIFO): the
    /// PCI counterpart of JumboSerialAddress. Derived classes move the arrays to and from the
    /// device; this class keeps the optional shadow copy, serves reads from it for write-only
    /// access (and for write-read access on a masked write), and turns single-value access into
    /// one-element array access at position 0.
    /// </summary>
    public abstract class JumboPciAddress : Address, IJumboAddress
    {
        /// <summary>
        /// The PCI device (null when the address was built on another kind of device).
        /// </summary>
        protected PciDevice m_PciDevice;

        /// <summary>
        /// Offset of the first element in the device's register window.
        /// </summary>
        protected PciOffset m_Offset;

        protected int m_ElementSize;
        protected int m_NumElements;

        /// <summary>
        /// Byte size of the whole array (element size times element count).
        /// </summary>
        protected int m_Size;

        private readonly bool m_Shadow;
        private byte[] m_JumboShadow;

        protected JumboPciAddress(HardwareDevice devIn, bool doShadowIn)
            : base(devIn)
        {
            m_PciDevice = devIn as PciDevice;
            m_Offset = new PciOffset(0);
            m_Shadow = doShadowIn;
        }

        [XmlProperty("offset")]
        public PciOffset Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        [XmlProperty("elementSize")]
        public int ElementSize
        {
            get { return m_ElementSize; }
            set { m_ElementSize = value; }
        }

        [XmlProperty("numElements")]
        public int NumElements
        {
            get { return m_NumElements; }
            set { m_NumElements = value; }
        }

        public int ByteSize { get { return m_Size; } }

        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

        /// <summary>
        /// Sizes the array from the properties read from the device file; the shadow starts
        /// cleared.
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_JumboShadow = null;
            m_Size = m_ElementSize * m_NumElements;
            if (m_Shadow)
            {
                m_JumboShadow = new byte[m_Size];
            }
        }

        #region IJumboAddress Members

        private bool FromShadow(bool maskedWrite)
        {
            return Access == AccessType.WriteOnly || (Access == AccessType.WriteRead && maskedWrite);
        }

        public void read(int count, byte[] value, int startPos, bool maskedWrite = false)
        {
            if (FromShadow(maskedWrite)) getShadow(value, count, startPos, sizeof(byte));
            else vread(count, value, startPos);
        }

        public void read(int count, UInt16[] value, int startPos, bool maskedWrite = false)
        {
            if (FromShadow(maskedWrite)) getShadow(value, count, startPos, sizeof(UInt16));
            else vread(count, value, startPos);
        }

        public void read(int count, UInt32[] value, int startPos, bool maskedWrite = false)
        {
            if (FromShadow(maskedWrite)) getShadow(value, count, startPos, sizeof(UInt32));
            else vread(count, value, startPos);
        }

        public void read(int count, UInt64[] value, int startPos, bool maskedWrite = false)
        {
            if (FromShadow(maskedWrite)) getShadow(value, count, startPos, sizeof(UInt64));
            else vread(count, value, startPos);
        }

        /// <summary>
        /// Goes through a typed temporary array; element types other than the four unsigned
        /// integers read nothing.
        /// </summary>
        public void read<DataType>(int count, DataType[] value, int startPos, bool maskedWrite = false)
            where DataType : struct
        {
            Type dType = typeof(DataType);
            Array ret = null;
            if (dType == typeof(byte)) { var a = new byte[count]; read(count, a, startPos, maskedWrite); ret = a; }
            else if (dType == typeof(UInt16)) { var a = new UInt16[count]; read(count, a, startPos, maskedWrite); ret = a; }
            else if (dType == typeof(UInt32)) { var a = new UInt32[count]; read(count, a, startPos, maskedWrite); ret = a; }
            else if (dType == typeof(UInt64)) { var a = new UInt64[count]; read(count, a, startPos, maskedWrite); ret = a; }
            if (ret != null)
            {
                Array.Copy(ret, value, count);
            }
        }

        /// <summary>
        /// The device is written first, then the shadow; read-only addresses write neither.
        /// </summary>
        public void write(int count, byte[] valueArray, int startPos)
        {
            if (Access != AccessType.ReadOnly) { vwrite(count, valueArray, startPos); update(valueArray, count, startPos, sizeof(byte)); }
        }

        public void write(int count, UInt16[] valueArray, int startPos)
        {
            if (Access != AccessType.ReadOnly) { vwrite(count, valueArray, startPos); update(valueArray, count, startPos, sizeof(UInt16)); }
        }

        public void write(int count, UInt32[] valueArray, int startPos)
        {
            if (Access != AccessType.ReadOnly) { vwrite(count, valueArray, startPos); update(valueArray, count, startPos, sizeof(UInt32)); }
        }

        public void write(int count, UInt64[] valueArray, int startPos)
        {
            if (Access != AccessType.ReadOnly) { vwrite(count, valueArray, startPos); update(valueArray, count, startPos, sizeof(UInt64)); }
        }

        public void write<DataType>(int count, DataType[] valueArray, int startPos) where DataType : struct
        {
            if (Access == AccessType.ReadOnly)
            {
                return;
            }
            Type dType = typeof(DataType);
            if (dType == typeof(byte)) { var a = new byte[count]; Array.Copy(valueArray, a, count); write(count, a, startPos); }
            else if (dType == typeof(UInt16)) { var a = new UInt16[count]; Array.Copy(valueArray, a, count); write(count, a, startPos); }
            else if (dType == typeof(UInt32)) { var a = new UInt32[count]; Array.Copy(valueArray, a, count); write(count, a, startPos); }
            else if (dType == typeof(UInt64)) { var a = new UInt64[count]; Array.Copy(valueArray, a, count); write(count, a, startPos); }
        }

        #endregion

        #region single values as one element at position 0

        protected override void vread(out byte rtrn) { var v = new byte[1]; vread(1, v, 0); rtrn = v[0]; }
        protected override void vread(out UInt16 rtrn) { var v = new UInt16[1]; vread(1, v, 0); rtrn = v[0]; }
        protected override void vread(out UInt32 rtrn) { var v = new UInt32[1]; vread(1, v, 0); rtrn = v[0]; }
        protected override void vread(out UInt64 rtrn) { var v = new UInt64[1]; vread(1, v, 0); rtrn = v[0]; }

        protected override void vwrite(byte value, uint bitEnable = 0) { vwrite(1, new byte[] { value }, 0); }
        protected override void vwrite(UInt16 value, uint bitEnable = 0) { vwrite(1, new UInt16[] { value }, 0); }
        protected override void vwrite(UInt32 value, uint bitEnable = 0) { vwrite(1, new UInt32[] { value }, 0); }
        protected override void vwrite(UInt64 value, uint bitEnable = 0) { vwrite(1, new UInt64[] { value }, 0); }

        #endregion

        #region shadow

        /// <summary>
        /// Copies count elements from element startPos of the shadow, cut at the end of the
        /// array; without a shadow the elements read are cleared.
        /// </summary>
        private void getShadow(Array buffer, int count, int startPos, int elementBytes)
        {
            int len = count * elementBytes;
            int start = startPos * elementBytes;
            if (m_Shadow)
            {
                if ((len + start) > m_Size)
                {
                    len = m_Size - start;
                }
                if (start < m_Size)
                {
                    Buffer.BlockCopy(m_JumboShadow, start, buffer, 0, len);
                }
            }
            else
            {
                Array.Clear(buffer, 0, count);
            }
        }

        /// <summary>
        /// Records written elements in the shadow, cut at the end of the array.
        /// </summary>
        private void update(Array data, int count, int startPos, int elementBytes)
        {
            if (!m_Shadow)
            {
                return;
            }
            int len = count * elementBytes;
            int start = startPos * elementBytes;
            if ((len + start) > m_Size)
            {
                len = m_Size - start;
            }
            if (start < m_Size)
            {
                Buffer.BlockCopy(data, 0, m_JumboShadow, start, len);
            }
        }

        #endregion

        protected abstract void vread(int count, byte[] valueArray, int startPos);
        protected abstract void vread(int count, UInt16[] valueArray, int startPos);
        protected abstract void vread(int count, UInt32[] valueArray, int startPos);
        protected abstract void vread(int count, UInt64[] valueArray, int startPos);
        protected abstract void vwrite(int count, byte[] valueArray, int startPos);
        protected abstract void vwrite(int count, UInt16[] valueArray, int startPos);
        protected abstract void vwrite(int count, UInt32[] valueArray, int startPos);
        protected abstract void vwrite(int count, UInt64[] valueArray, int startPos);
    }
}
