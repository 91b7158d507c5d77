using System.Diagnostics;
using System.Collections.Generic;
using System;

using PelraRel.Physics.Logging;

using HwMgr.Devices;
using HwMgr.Latches;

namespace HwMgr.Addresses
{
    /// <summary>
    /// This is the abstract base class for all address types.  It defines the interface with which
    /// a HardwareDevice object interacts with an AccessType instance.
    /// </summary>
    /// <remarks>
    /// Each address type handles a specific access type.  Multiple access addresses may be
    /// specified for a single hardware subsystem.  The exchange of message bits is performed
    /// by derived classes, typically, when the vread or vwrite methods are implemented.
    /// </remarks>

    public abstract class Address : IAddress
    {
        #region public members

        /// <summary>
        /// protected data members that define read write address behavior.    
        /// </summary>
        
        protected string m_AddressTypeString;
        /// <summary>
        /// Separates an explicit initial value of zero from no initial value at all. Only the
        /// InitialValue setter turns it on, and Init seeds the shadow only when it is true.
        /// </summary>
        protected bool m_InitialValueSet;
        protected bool m_UsesFloatingPointNumbers;
        #endregion

        /// <summary>
        /// All Addresses require a hardware device with which to communicate.  This member
        /// establishes that first line of communication.
        /// </summary>
        private HardwareDevice m_device;

        /// <summary>
        /// Zero until the size property is set from the device file; this class never reads it
        /// itself.
        /// </summary>
        private uint m_Size;

        /// <summary>
        /// Member stores access type that is read from device file, or is set within the scope of 
        /// the instantiated device class.  
        /// </summary>
        private HwMgr.Addresses.AccessType m_Access;

        /// <summary>
        /// Address managed shadow data space
        /// </summary>
        private Shadow m_Shadow;

        /// <summary>
        /// Address managed initial value (optionally, during init-time, writes shadow and hardware component to this value)
        /// </summary>
        private ulong m_InitialValue;

        #region public properties

        /// <summary>
        /// Evaluated by the base constructor before any derived constructor body runs, so overrides
        /// must return a constant and must not rely on fields the derived constructor sets.
        /// </summary>
        public abstract AccessType DefaultAccess { get; }

        #endregion        
        #region protected abstract class methods

        protected abstract void vread(out byte rtrn);
        protected abstract void vread(out ushort rtrn);
        protected abstract void vread(out uint rtrn);
        protected abstract void vread(out ulong rtrn);
        protected abstract void vwrite(byte value, uint bitEnable = 0);
        protected abstract void vwrite(ushort value, uint bitEnable = 0);
        protected abstract void vwrite(uint value, uint bitEnable = 0);
        protected abstract void vwrite(ulong value, uint bitEnable = 0);

        #endregion

        /// <summary>
        /// Access starts at DefaultAccess and is replaced later if the device file supplies an
        /// access property. Each instance gets its own shadow, and nothing is written to hardware
        /// here.
        /// </summary>
        public Address(HardwareDevice deviceIn)
        {
            m_device = deviceIn;
            m_Access = DefaultAccess;
            m_InitialValueSet = false;
            m_Shadow = new Shadow();
            m_UsesFloatingPointNumbers = false;
        }

        /// <summary>
        /// The Size member identifies the number of bytes a specific address instance requires to exchange 
        /// between the hardware and the host.
        /// </summary>
        [HwMgr.Addresses.XmlProperty("size")]
        public virtual uint Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        /// <summary>
        /// The Access member establishes the expected behavior for this address at run-time.  Access values
        /// are pulled from the XML file associated with this device instance.
        /// </summary>
        [HwMgr.Addresses.XmlProperty("access")]
        public virtual HwMgr.Addresses.AccessType Access
        {
            get { return m_Access; }
            set { m_Access = value; }
        }

        /// <summary>
        /// Address managed initial value (optionally, during init-time, writes shadow and hardware component to this value)
        /// </summary>
        [HwMgr.Addresses.XmlProperty("value")]
        public virtual ulong InitialValue
        {
            get { return m_InitialValue; }
            set 
            { 
                // Setting the flag here means a value of 0 from the device file still seeds the
                // shadow at Init.
                m_InitialValue = value;
                m_InitialValueSet = true;
            }
        }

        /// <summary>
        /// Address instances have the ability to interpret references to device specific resources or data type.  In order
        /// for it to do that, it also needs access to the fully qualified names for those device names.
        /// </summary>
        public string ExtensionString 
        {
            get { return m_device.ExtensionString; }
        }

        public bool UseFloatingPointValues
        {
            get { return m_UsesFloatingPointNumbers; }
        }

        /// <summary>
        /// read-only accessor for address instance's current shadow
        /// </summary>
        protected Shadow Shadow { get { return m_Shadow; } }

        #region public methods

        /// <summary>
        /// During definition file reads, the HardwareDevice will track and record the type of address 
        /// being defined in a dictionary below for use outside the expected scope.  Like for example
        /// when creating messages for streaming across the bus.  This call would set the address
        /// instance type to the type pulled from the xml document.
        /// </summary>
        /// <param name="type"></param>
        public virtual void SetAddressTypeString(string type)
        {
            // The write methods compare this string to "PCI" with an exact, case-sensitive match.
            // A null string or any other value takes the path that always writes.
            m_AddressTypeString = type;
        }


        /// <summary>
        /// Initialize any data associated with the address.  And if initial value had been set, write it now.
        /// </summary>
        public virtual void Init()
        {
            // Derived classes that override Init must call the base, or the initial value is never
            // seeded.
            AddressInit();
        }

        protected virtual void AddressInit()
        {
            // Only the shadow is seeded and no vwrite is issued, so the hardware keeps its current
            // value until the first write.
            if (m_InitialValueSet)
            {
                // Set the size of the shadow, in element of 8 bits and element value matching ulong case
                m_Shadow.u64 = m_InitialValue;
            }
        }

        public virtual void PostInit()
        {
        }

        /// <summary>
        /// Control Address functional operation
        /// </summary>
        public virtual int Ctrl(int function, ref System.Object data)
        {
            // The base behavior echoes the function code back and leaves data untouched.
            return function;
        }

#region write and read routines for integer data sizes, generally not intended for real data

        /// <summary>
        /// Read-only addresses drop the write silently and leave the shadow unchanged. For "PCI"
        /// addresses, a value equal to the shadow is skipped unless bForceWrite is set. Other types
        /// reach the hardware on every call and ignore bForceWrite. Example: a PCI shadow holding 5
        /// means write(5) issues nothing, while write(5, true) and write(6) both reach vwrite. The
        /// shadow is updated only after vwrite returns, so a vwrite that throws leaves the old
        /// value in place.
        /// </summary>
        public void write(byte value, bool bForceWrite=false, uint bitEnable = 0)
        {
            //  Don't bother with writes if this is a read only address
            if( Access != AccessType.ReadOnly )
            {
                // Special case for PCIe - write twice as optimization over single BAR based virtual space.
                if (m_AddressTypeString == "PCI")
                {
                    // only write the value if it doesn't match the most recent shadow value
                    if ((m_Shadow.u8 != value) || bForceWrite)
                    {
                        vwrite(value, bitEnable);
                        m_Shadow.u8 = value;
                    }
                }
                else
                {
                    vwrite(value, bitEnable);
                    // Apply write to the shadow space
                    m_Shadow.u8 = value;
                }
            }
        }

        /// <summary>
        /// Same rules as the byte overload, applied to the 16-bit shadow view.
        /// </summary>
        public void write(ushort value, bool bForceWrite=false, uint bitEnable = 0)
        {
            //  Don't bother with writes if this is a read only address
            if( Access != AccessType.ReadOnly )
            {
                // Special case for PCIe - write twice as optimization over single BAR based virtual space.
                if (m_AddressTypeString == "PCI")
                {
                    // only write the value if it doesn't match the most recent shadow value
                    if ((m_Shadow.u16 != value) || bForceWrite)
                    {
                        vwrite(value, bitEnable);
                        m_Shadow.u16 = value;
                    }
                }
                else
                {
                    vwrite(value, bitEnable);
                    // Apply write operating on the shadow space
                    m_Shadow.u16 = value;
                }
            }
        }

        /// <summary>
        /// Same rules as the byte overload, applied to the 32-bit shadow view.
        /// </summary>
        public void write(uint value, bool bForceWrite=false, uint bitEnable = 0)
        {
            //  Don't bother with writes if this is a read only address
            if( Access != AccessType.ReadOnly )
            {
                // Special case for PCIe - write twice as optimization over single BAR based virtual space.
                if (m_AddressTypeString == "PCI")
                {
                    // only write the value if it doesn't match the most recent shadow value
                    if ((m_Shadow.u32 != value) || bForceWrite)
                    {
                        vwrite(value, bitEnable);
                        m_Shadow.u32 = value;
                    }
                }
                else
                {
                    vwrite(value, bitEnable);
                    // Apply write to the shadow space
                    m_Shadow.u32 = value;
                }
            }
        }

        /// <summary>
        /// Same rules as the byte overload, applied to the 64-bit shadow view.
        /// </summary>
        public void write(ulong value, bool bForceWrite=false, uint bitEnable = 0)
        {
            //  Don't bother with writes if this is a read only address
            if( Access != AccessType.ReadOnly )
            {
                // Special case for PCIe - write twice as optimization over single BAR based virtual space.
                if (m_AddressTypeString == "PCI")
                {
                    // only write the value if it doesn't match the most recent shadow value
                    if ((m_Shadow.u64 != value) || bForceWrite)
                    {
                        vwrite(value, bitEnable);
                        m_Shadow.u64 = value;
                    }
                }
                else
                {
                    vwrite(value, bitEnable);
                    // Apply write to the shadow space
                    m_Shadow.u64 = value;
                }
            }
        }

#endregion
#region Write methods for real data

        /// <summary>
        /// The base vwrite(float) throws HardwareManagerException, so this works only on address
        /// types that override it. When it throws, the shadow stays unchanged.
        /// </summary>
        public void WriteReal(float value, bool bForceWrite = false)
        {
            //  Don't bother with writes if this is a read only address
            if (Access != AccessType.ReadOnly)
            {
                // Special case for PCIe - write twice as optimization over single BAR based virtual space.
                if (m_AddressTypeString == "PCI")
                {
                    // only write the value if it doesn't match the most recent shadow value
                    if ((m_Shadow.RealFloat != value) || bForceWrite)
                    {
                        vwrite(value);
                        m_Shadow.RealFloat = value;
                    }
                }
                else
                {
                    vwrite(value);
                    m_Shadow.RealFloat = value;
                }
            }
        }

        public void WriteReal(double value, bool bForceWrite = false)
        {
            //  Don't bother with writes if this is a read only address
            if (Access != AccessType.ReadOnly)
            {
                // Special case for PCIe - write twice as optimization over single BAR based virtual space.
                if (m_AddressTypeString == "PCI")
                {
                    // only write the value if it doesn't match the most recent shadow value
                    if ((m_Shadow.RealDouble != value) || bForceWrite)
                    {
                        vwrite(value);
                        m_Shadow.RealDouble = value;
                    }
                }
                else
                {
                    vwrite(value);
                    m_Shadow.RealDouble = value;
                }
            }
        }

        #endregion


        #region Read methods for integer data

        /// <summary>
        /// Write-only addresses, and write-read addresses read with maskedWrite, return the last
        /// value written or seeded without touching hardware. A hardware read never refreshes the
        /// shadow, so PCI write suppression still compares against the last value written.
        /// </summary>
        public void read(out byte rtrn, bool maskedWrite = false)
        {
            // A write-only addresses, may or many not be handled by the shadow.
            if (Access == AccessType.WriteOnly ||
                    (Access == AccessType.WriteRead && maskedWrite))
            {
                rtrn = m_Shadow.u8;
            }
            else
            {
                vread(out rtrn);
            }
        }

        /// <summary>
        /// Chooses between shadow and hardware exactly as the byte overload does.
        /// </summary>
        public void read(out ushort rtrn, bool maskedWrite = false)
        {
            if (Access == AccessType.WriteOnly ||
                    (Access == AccessType.WriteRead && maskedWrite))
            {
                rtrn = m_Shadow.u16;
            }
            else
            {
                vread(out rtrn);
            }
        }

        public void read(out uint rtrn, bool maskedWrite = false)
        {
            if (Access == AccessType.WriteOnly ||
                    (Access == AccessType.WriteRead && maskedWrite))
            {
                rtrn = m_Shadow.u32;
            }
            else
            {
                vread(out rtrn);
            }
        }

        public void read(out ulong rtrn, bool maskedWrite = false)
        {
            if (Access == AccessType.WriteOnly ||
                    (Access == AccessType.WriteRead && maskedWrite))
            {
                rtrn = m_Shadow.u64;
            }
            else
            {
                vread(out rtrn);
            }
        }
        #endregion

        #region Read methods for float and double (no override support for this case 

        /// <summary>
        /// The shadow path works on any address. The hardware path throws HardwareManagerException
        /// unless vread(out float) is overridden.
        /// </summary>
        public void ReadReal(out float rtrn, bool maskedWrite = false)
        {
            // A write-only addresses, may or many not be handled by the shadow.
            if (Access == AccessType.WriteOnly ||
                    (Access == AccessType.WriteRead && maskedWrite))
            {
                rtrn = m_Shadow.RealFloat;
            }
            else
            {
                vread(out rtrn);
            }
        }

        public void ReadReal(out double rtrn, bool maskedWrite = false)
        {
            if (Access == AccessType.WriteOnly ||
                    (Access == AccessType.WriteRead && maskedWrite))
            {
                rtrn = m_Shadow.RealDouble;
            }
            else
            {
                vread(out rtrn);
            }
        }
        #endregion

#region Messaging interface

        /// <summary>
        /// Echo Write Interface is different from standard write interface in call signatures and
        /// expected behavior.  Memory usage by the AxiStreamInterworkBlock can be saved if writes are 
        /// suppressed when the value written does not change.
        /// </summary>
        public int echoWrite(byte value, int pause, List<DataPacket> stream)
        {
            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
            {
                // The shadow is updated after vecho, so later shadow reads and PCI write
                // suppression see the streamed value. A read-only address returns 0 and adds
                // nothing to stream.
                int consumption = vecho(value, pause, stream);
                update(value);
                return consumption;
}
            else return 0;
        }

        /// <summary>
        /// Echo Write Interface is different from standard write interface in call signatures and
        /// expected behavior.  Memory usage by the AxiStreamInterworkBlock can be saved if writes are 
        /// suppressed when the value written does not change.
        /// </summary>
        public int echoWrite(ushort value, int pause, List<DataPacket> stream)
        {
            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
            {
                int consumption = vecho(value, pause, stream);
                update(value);
                return consumption;
            }
            else return 0;
        }

        /// <summary>
        /// Echo Write Interface is different from standard write interface in call signatures and
        /// expected behavior.  Memory usage by the AxiStreamInterworkBlock can be saved if writes are 
        /// suppressed when the value written does not change.
        /// </summary>
        public int echoWrite(uint value, int pause, List<DataPacket> stream)
        {
            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
            {
                int consumption = vecho(value, pause, stream);
                update(value);
                return consumption;
            }
            else return 0;
        }

        /// <summary>
        /// Echo Write Interface is different from standard write interface in call signatures and
        /// expected behavior.  Memory usage by the AxiStreamInterworkBlock can be saved if writes are 
        /// suppressed when the value written does not change.
        /// </summary>
        public int echoWrite(ulong value, int pause, List<DataPacket> stream)
        {
            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
            {
                int consumption = vecho(value, pause, stream);
                update(value);
                return consumption;
            }
            else return 0;
        }

        /// <summary>
        /// While streaming messages between over-the-network instances of Hardware Manager, the 
        /// calling entity needs insight into bit widths of the individual messages for informed
        /// packet construction.
        /// </summary>
        public int echoInfo(byte value, int pause, out uint bitWidth)
        {
            // Assigned first so the out parameter is defined on the read-only path, which reports
            // 0 bytes and width 0.
            bitWidth = 0;

            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
               return vinfo(value, pause, out bitWidth);
            else 
                return 0;
        }

        /// <summary>
        /// While streaming messages between over-the-network instances of Hardware Manager, the 
        /// calling entity needs insight into bit widths of the individual messages for informed
        /// packet construction.
        /// </summary>
        public int echoInfo(ushort value, int pause, out uint bitWidth)
        {
            bitWidth = 0;

            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
                return vinfo(value, pause, out bitWidth);
            else
                return 0;
        }

        /// <summary>
        /// While streaming messages between over-the-network instances of Hardware Manager, the 
        /// calling entity needs insight into bit widths of the individual messages for informed
        /// packet construction.
        /// </summary>
        public int echoInfo(uint value, int pause, out uint bitWidth)
        {
            bitWidth = 0;

            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
                return vinfo(value, pause, out bitWidth);
            else
                return 0;
        }

        /// <summary>
        /// While streaming messages between over-the-network instances of Hardware Manager, the 
        /// calling entity needs insight into bit widths of the individual messages for informed
        /// packet construction.
        /// </summary>
        public int echoInfo(ulong value, int pause, out uint bitWidth)
        {
            bitWidth = 0;

            // Don't bother if this a read only address
            if (AccessType.ReadOnly != Access)
                return vinfo(value, pause, out bitWidth);
            else
                return 0;
        }
        #endregion

        #endregion
        #region virtual protected methods
#region write and read routines specific to real (float, double) data

        /// <summary>
        /// Real-valued access is opt-in; address types without floating-point support keep these
        /// throwing defaults.
        /// </summary>
        protected virtual void vread(out float rtrn)
        {
            throw new HardwareManagerException("Address.vread(out float) not supported for address");
        }

        protected virtual void vread(out double rtrn)
        {
            throw new HardwareManagerException("Address.vread(out double) not supported for address");
        }

        protected virtual void vwrite(float value)
        {
            throw new HardwareManagerException("Address.vwrite(float) not supported for address");
        }

        protected virtual void vwrite(double value)
        {
            throw new HardwareManagerException("Address.vwrite(float) not supported for address");
        }


        #endregion

        /// <summary>
        /// Called by echoWrite after vecho; overrides decide how streamed values are mirrored into
        /// the shadow.
        /// </summary>
        protected virtual void update(byte value)
        {
            m_Shadow.u8 = value;
        }

        protected virtual void update(ushort value)
        {
            m_Shadow.u16 = value;
        }

        protected virtual void update(uint value)
        {
            m_Shadow.u32 = value;
        }

        protected virtual void update(ulong value)
        {
            m_Shadow.u64 = value;
        }


        #endregion
        #region virtual protected methods for command generation

        /// <summary>
        /// Debug.Assert fires only in debug builds. In release, an address without an override
        /// returns 0 and appends nothing to the stream.
        /// </summary>
        protected virtual int vecho(byte value, int pause, List<DataPacket> stream)
        {
            Debug.Assert(false);
            return 0;
        }

        protected virtual int vecho(ushort value, int pause, List<DataPacket> stream)
        {
            Debug.Assert(false);
            return 0;
        }

        protected virtual int vecho(uint value, int pause, List<DataPacket> stream)
        {
            Debug.Assert(false);
            return 0;
        }

        protected virtual int vecho(ulong value, int pause, List<DataPacket> stream)
        {
            Debug.Assert(false);
            return 0;
        }

        /// <summary>
        /// Same default as vecho: 0 bytes and width 0 unless overridden.
        /// </summary>
        protected virtual int vinfo(byte value, int pause, out uint bitWidth)
        {
            Debug.Assert(false);
            bitWidth = 0;
            return 0;
        }

        protected virtual int vinfo(ushort value, int pause, out uint bitWidth)
        {
            Debug.Assert(false);
            bitWidth = 0;
            return 0;
        }

        protected virtual int vinfo(uint value, int pause, out uint bitWidth)
        {
            Debug.Assert(false);
            bitWidth = 0;
            return 0;
        }

        protected virtual int vinfo(ulong value, int pause, out uint bitWidth)
        {
            Debug.Assert(false);
            bitWidth = 0;
            return 0;
        }

        #endregion
        #region protected methods

        /// <summary>
        /// Provides a message size and width estimate based on the control and status latch 
        /// and values provided.
        /// </summary>
        /// <returns>
        /// Size of message in bytes for the configuration provided.
        /// </returns>
        protected int GetLatchInfo(ControlLatch[] ctlLatches, ulong[] ctlValues, int pause, out uint maxWidth)
        {
            // Sums each latch's ioInfo result and keeps the widest width reported. Example:
            // latches reporting widths 8, 32 and 16 give maxWidth 32. Each latch is passed its
            // matching control value ctlValues[j]. An empty array yields 0 and maxWidth 0.
            uint width = 0;
            int consumption = 0;
            maxWidth = 0;
            uint j = 0;

            foreach (var elem in ctlLatches)
            {
                consumption += elem.ioInfo(ctlValues[j], pause, out width);
                if (width > maxWidth)
                {
                    maxWidth = width;
                }
                ++j;
            }
            return consumption;
        }
        #endregion
    }

    /// <summary>
    /// Custom type to be used in the address class to identify data and element associations from
    /// the device files.
    /// </summary>
    class XmlProperty : Attribute
    {
        private string m_XmlTag;

        /// <summary>
        /// No AttributeUsage is declared, so the .NET defaults apply: any target, and at most one
        /// per element.
        /// </summary>
        public XmlProperty(string xmlTagIn) { m_XmlTag = xmlTagIn; }

        public string XmlTag
        {
            get { return m_XmlTag; }
        }
    }

    /// <summary>
    /// Custom attribute used to identify, for a given address, what the associated simulator is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    class SimulationType : Attribute
    {
        private Type m_SimulationType;

        /// <summary>
        /// Inherited = true means a derived address class reports its base's simulator unless it
        /// declares its own.
        /// </summary>
        public SimulationType( Type simTypeIn )
        {
            m_SimulationType = simTypeIn;
        }

        public Type SimType { get { return m_SimulationType; } }
    }

    /// <summary>
    /// With Inherited = false, a derived class does not pick up its base class's setting.
    /// AllowMultiple keeps its default of false, so there is one per class.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, Inherited = false )]
    class SimulationPropertySet : Attribute
    {
        private string m_PropertyName;
        private object m_PropertyValue;

        public SimulationPropertySet( string propName, object propVal )
        {
            m_PropertyName = propName;
            m_PropertyValue = propVal;
        }

        public string PropertyName { get { return m_PropertyName; } }
        public object PropertyValue { get { return m_PropertyValue; } }
    }


    class DeviceType : Attribute
    {
        private string m_DeviceType;

        public DeviceType( string devType )
        {
            m_DeviceType = devType;
        }

        public string DeviceTag { get { return m_DeviceType;  } }
    }
}
