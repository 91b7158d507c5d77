using HwMgr.Addresses;
using PelraRel.Physics.Logging;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Diagnostics;

namespace HwMgr.AddressHandles
{
    /// <summary>
    /// Helper class to handle a masked range of an address, based on an external
    /// shift and mask, instead of a range in bits
    /// </summary>
    /// <typeparam name="T">The type of the data</typeparam>
    internal class MaskedAddressHandle<T> : AddressHandle where T : struct
    {


        /// <summary>
        /// Bit position of the field's lowest bit inside the register. The mask constructor always
        /// leaves this at 0.
        /// </summary>
        private UInt32 m_Shift;
        private UInt32 m_Width;

        /// <summary>
        /// Field mask right-aligned at bit 0. Reads apply it after shifting down; writes apply it
        /// before shifting up, so bits of the new value above the field width are dropped.
        /// </summary>
        private UInt64 m_SetMask;
        /// <summary>
        /// Register-wide mask with zeros over the field and ones everywhere else. Writes AND the
        /// current register with it so that only the field is cleared and neighbouring bits
        /// survive.
        /// </summary>
        private UInt64 m_ClearMask;

        /// <summary>
        /// Constructor that accepts a shift and width.
        /// </summary>
        /// <param name="addrIn">The address to which to apply the mask</param>
        /// <param name="startIn">The shift at which the mask should start</param>
        /// <param name="widthIn">The width, in bits, of the mask</param>
        public MaskedAddressHandle(IAddress addrIn, UInt32 startIn, UInt32 widthIn) : base(addrIn)
        {
            // Builds a right-aligned run of widthIn ones. For example, a width of 3 gives 0b111 =
            // 7, and a shift of 4 then gives a clear mask of ~0x70. A width of 0 gives an empty
            // field, and a width of 64 gives all ones.
            UInt64 uintMask;

            // Create the base mask
            uintMask = 0;
            m_Shift = startIn;
            m_Width = widthIn;

            // go through the bits shifting left by one
            for (int i = 1; i <= m_Width; ++i)
            {
                uintMask = ((uintMask << 1) | 1);
            }

            m_SetMask = uintMask;
            // The shift is applied only to the clear mask. The set mask stays right-aligned
            // because reads shift the value down before masking and writes mask before shifting
            // up.
            m_ClearMask = ~(uintMask << (int)m_Shift);
        }


        /// <summary>
        /// Constructor that accepts a shift and width.
        /// </summary>
        /// <param name="addrIn">The address to which to apply the mask</param>
        /// <param name="mask">The mask to apply.  Shift will be based on position of the first bit in the mask</param>
        public MaskedAddressHandle(IAddress addrIn, T mask) : base(addrIn)
        {
            // The mask is used exactly where it sits in the register, so no shift is derived from
            // it. It is applied unshifted in both directions.
            m_Shift = 0;
            m_SetMask = SafeIntegerTypeConverter.ConvertTo<UInt64>(mask);

            // The clear mask is narrowed to the width of T, so its bits above T's size are zero.
            // For example, a Byte mask of 0x30 gives a clear mask of 0xCF rather than
            // 0xFFFFFFFFFFFFFFCF.
            Type Ctype = typeof(T);
            if ( Ctype == typeof(Byte))
            {
                m_ClearMask = (Byte)~((Byte)m_SetMask);
            }
            else if (Ctype == typeof(UInt16))
            {
                m_ClearMask = (UInt16)~((UInt16)m_SetMask);
            }
            else if (Ctype == typeof(UInt32))
            {
                m_ClearMask = ~((UInt32)m_SetMask);
            }
            else if (Ctype == typeof(UInt64))
            {
                m_ClearMask = ~m_SetMask;
            }
            else
            {
                // Only Byte, UInt16, UInt32 and UInt64 are accepted. Any other T fails here, when
                // the handle is built, rather than on first access.
                throw new Exception("MaskedAddressHandle - Invalid type: " + Ctype.ToString());
            }
        }


        #region Read Functions
        /// <summary>
        /// Reads a byte typed data at the masked address 
        /// </summary>
        /// <param name="rtrn">The byte typed destination where the read data should be returned </param>
        public override void read(out byte rtrn)
        {
            rtrn = 0;
            UInt64 value;
            // This is true only when T is Byte, because rtrn is a byte. Any other T reads the full
            // register through MismatchedSizeRead and narrows it afterwards.
            if (rtrn is T)
            {
                // read the full value
                m_Addr.read(out rtrn, false);
                // Plain reads pass false as the second argument. The read that happens inside a
                // write passes true instead.
                value = rtrn;
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Information, "MaskedAddressHandle.write(byte) size mismatch");
                PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");

                value = MismatchedSizeRead();
            }
            // perform the mask and shift
            rtrn = (byte)((value >> (int)m_Shift) & m_SetMask);
        }

        /// <summary>
        /// Reads a ushort typed data at the masked address 
        /// </summary>
        /// <param name="rtrn">The ushort typed destination where the read data should be returned </param>
        public override void read(out UInt16 rtrn)
        {
            rtrn = 0;
            UInt64 value;
            // This is true only when T is UInt16.
            if (rtrn is T)
            {
                m_Addr.read(out rtrn, false);
                value = rtrn;
            }
            else
            {
                
                // The magnitude-loss warning is logged only when the register is wider than the
                // 2-byte destination. A narrower register is traced at Verbose level only.
                if( Marshal.SizeOf(typeof(T)) > 2)
                {
                    PhysicsTrace.Trace(TraceEventType.Information, "MaskedAddressHandle.write(ushort) size mismatch");
                    PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
                }
                else
                {
                    PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(ushort) size mismatch");
                }
                value = MismatchedSizeRead();
            }
            rtrn = (UInt16)((value >> (int)m_Shift) & m_SetMask);
        }

        /// <summary>
        /// Reads a uint typed data at the masked address 
        /// </summary>
        /// <param name="rtrn">The uint typed destination where the read data should be returned </param>
        public override void read(out UInt32 rtrn)
        {
            rtrn = 0;
            UInt64 value;
            // This is true only when T is UInt32.
            if (rtrn is T)
            {
                m_Addr.read(out rtrn, false);
                value = rtrn;
            }
            else
            {
                // The warning is logged only when the register is wider than 4 bytes. At most that
                // is UInt64, since the constructor rejects other types.
                if (Marshal.SizeOf(typeof(T)) > 4)
                {
                    PhysicsTrace.Trace(TraceEventType.Information, "MaskedAddressHandle.write(uint) size mismatch");
                    PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
                }
                else
                {
                    PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(uint) size mismatch");
                }
                value = MismatchedSizeRead();
            }
            rtrn = (UInt32)((value >> (int)m_Shift) & m_SetMask);
        }

        /// <summary>
        /// Reads a ulong typed data at the masked address 
        /// </summary>
        /// <param name="rtrn">The ulong typed destination where the read data should be returned </param>
        public override void read(out UInt64 rtrn)
        {
            rtrn = 0;
            UInt64 value;
            // This is true only when T is UInt64. A ulong destination can hold any register width,
            // so a mismatch is only traced at Verbose level.
            if (rtrn is T)
            {
                m_Addr.read(out rtrn, false);
                value = rtrn;
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(ulong) size mismatch");
                value = MismatchedSizeRead();
            }
            rtrn = (((value) >> (int)m_Shift) & m_SetMask);
        }

        /// <summary>
        /// Read a void with double typed data at 
        /// masked address 
        /// </summary>
        /// <param name="rtrn">The Double typed destination where the read data should be returned </param>
        public override void ReadFloating(out Double rtrn)
        {
            throw new HardwareManagerException("MaskedAddressHandle.WriteReal: Not supported");
        }

        /// <summary>
        /// Read a void with float typed data at 
        /// masked address 
        /// </summary>
        /// <param name="rtrn">The float typed destination where the read data should be returned </param>
        public override void ReadFloating(out Single rtrn)
        {
            throw new HardwareManagerException("MaskedAddressHandle.WriteReal: Not supported");
        }

        /// <summary>
        /// Reads a byte array typed data at the masked address 
        /// </summary>
        /// <param name="count">The number of Elements from 0th position in the array to read</param>
        /// <param name="buffer">The Byte typed destination where the read data should be returned </param>
        public override void read(int count, byte[] buffer, UInt32 startPos)
        {
            // Array access is not available through a masked handle. All four array overloads
            // throw.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads a ushort array typed data at the masked address 
        /// </summary>
        /// <param name="count">The number of Elements from 0th position in the array  to read</param>
        /// <param name="buffer">The UShort typed destination where the read data should be returned </param>
        public override void read(int count, ushort[] buffer, UInt32 startPos)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads a uint array typed data at the masked address 
        /// </summary>
        /// <param name="count">The number of Elements from 0th position in the array to read</param>
        /// <param name="buffer">The UInt typed destination where the read data should be returned </param>
        public override void read(int count, uint[] buffer,UInt32 startPos)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads a ulong array typed data at the masked address 
        /// </summary>
        /// <param name="count">The number of Elements from 0th position in the array to read</param>
        /// <param name="buffer">The ulong typed destination where the read data should be returned </param>
        public override void read(int count, ulong[] buffer, UInt32 startPos)
        {
            throw new NotImplementedException();
        }


        #endregion

        #region Write functions
        /// <summary>
        /// Writes a byte typed value to masked address
        /// </summary>
        /// <param name="value">The byte typed value to be written</param>
        /// <param name="bForceWrite">True if writing a known data value, and 
        /// wish that unknown bits not be masked </param>
        public override void write(Byte value, bool bForceWrite = false)
        {
            // This is true only when T is Byte. In that case the register is read, changed and
            // written back at its own width.
            if (value is T)
            {
                Byte tmp;

                // read the current data
                m_Addr.read(out tmp, true);

                // clear the bits to be set.
                tmp = (Byte)((tmp) & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (Byte)(tmp | ((value & m_SetMask) << (int)m_Shift));

                // now write it
                m_Addr.write(tmp, bForceWrite);
            }
            else
            {
                // We are writing/reading a type which is different than the size of T
                PhysicsTrace.Trace(TraceEventType.Verbose,
                    "MaskedAddressHandle.write(byte) size mismatch");

                UInt64 tmp;
            
                // When T is not Byte, the whole register is fetched at T's width and widened to 64
                // bits. The merge is then done in UInt64.
                tmp = this.MismatchedSizeRead(true);

                // clear the bits to be set.
                tmp = (tmp & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (tmp | ((value & m_SetMask) << (int)m_Shift));

                // now write it
                this.MismatchedSizeWrite(tmp, bForceWrite);
            }    

        }


        /// <summary>
        /// Writes a ushort typed value to masked address
        /// </summary>
        /// <param name="value">The ushort typed value to be written</param>
        /// <param name="bForceWrite">True if writing a known data value, and 
        /// wish that unknown bits not be masked </param>

        public override void write(UInt16 value, bool bForceWrite = false)
        {
            // This is true only when T is UInt16.
            if (value is T)
            {
                UInt16 tmp;

                // read the current data
                m_Addr.read(out tmp, true);

                // clear the bits to be set.
                tmp = (UInt16)((tmp) & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (UInt16)(tmp | ((value & m_SetMask) << (int)m_Shift));
                
                // now write it
                m_Addr.write(tmp, bForceWrite);
            }
            else
            {
                // The warning is logged only when the register is narrower than the 2-byte value,
                // because upper bits of the value cannot reach it.
                if (Marshal.SizeOf(typeof(T)) < 2)
                {
                    PhysicsTrace.Trace(TraceEventType.Information,
                        "MaskedAddressHandle.write(ushort) size mismatch");
                    PhysicsTrace.Trace(TraceEventType.Information,
                        "  WARNING: Potential data magnitude loss");

                }
                else
                {
                    PhysicsTrace.Trace(TraceEventType.Verbose,
                        "MaskedAddressHandle.write(ushort) size mismatch");
                }

                UInt64 tmp;

                // The same read-modify-write as the matching branch above, carried out at T's
                // width through the UInt64 helpers.
                tmp = this.MismatchedSizeRead(true);

                // clear the bits to be set.
                tmp = (tmp & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (tmp | ((value & m_SetMask) << (int)m_Shift));

                // now write it
                this.MismatchedSizeWrite(tmp, bForceWrite);
            }

        }


        /// <summary>
        /// Writes a uint typed value to masked address
        /// </summary>
        /// <param name="value">The uint typed value to be written</param>
        /// <param name="bForceWrite">True if writing a known data value, and 
        /// wish that unknown bits not be masked </param>

        public override void write(UInt32 value, bool bForceWrite = false)
        {
            // This is true only when T is UInt32.
            if (value is T)
            {
                UInt32 tmp;

                // read the current data
                m_Addr.read(out tmp, true);

                // clear the bits to be set.
                tmp = (UInt32)((tmp) & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (UInt32)(tmp | ((value & m_SetMask) << (int)m_Shift));

                // now write it
                m_Addr.write(tmp, bForceWrite);
            }
            else
            {
                // The warning is logged only when the register is narrower than the 4-byte value.
                if (Marshal.SizeOf(typeof(T)) < 4)
                {
                    PhysicsTrace.Trace(TraceEventType.Information,
                        "MaskedAddressHandle.write(uint) size mismatch");
                    PhysicsTrace.Trace(TraceEventType.Information,
                        "  WARNING: Potential data magnitude loss");
                }
                else
                {
                    PhysicsTrace.Trace(TraceEventType.Verbose,
                        "MaskedAddressHandle.write(uint) size mismatch");
                }

                UInt64 tmp;

                tmp = this.MismatchedSizeRead(true);

                // clear the bits to be set.
                tmp = (tmp & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (tmp | ((value & m_SetMask) << (int)m_Shift));

                // now write it
                this.MismatchedSizeWrite(tmp, bForceWrite);
            }
        }

        /// <summary>
        /// Writes a ulong typed value to masked address
        /// </summary>
        /// <param name="value">The ulong typed value to be written</param>
        /// <param name="bForceWrite">True if writing a known data value, and 
        /// wish that unknown bits not be masked </param>

        public override void write(UInt64 value, bool bForceWrite = false)
        {
            // This is true only when T is UInt64. The full 64-bit register is merged directly.
            if (value is T)
            {
                UInt64 tmp;

                // read the current data
                m_Addr.read(out tmp, true);

                // clear the bits to be set.
                tmp = (tmp & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (tmp | ((value & m_SetMask) << (int)m_Shift));

                // now write it
                m_Addr.write(tmp, bForceWrite);
            }
            else
            {
                // Every other T is narrower than 8 bytes, so this branch always logs the
                // magnitude-loss warning.
                PhysicsTrace.Trace(TraceEventType.Information,
                        "MaskedAddressHandle.write(ulong) size mismatch");
                PhysicsTrace.Trace(TraceEventType.Information,
                        "  WARNING: Potential data magnitude loss");

                UInt64 tmp;

                tmp = this.MismatchedSizeRead(true);

                // clear the bits to be set.
                tmp = (tmp & m_ClearMask);
                // now or in the bits.  First mask the new value, then shift it
                tmp = (tmp | ((value & m_SetMask) << (int)m_Shift));

                // now write it
                this.MismatchedSizeWrite(tmp, bForceWrite);
            }
        }

        /// <summary>
        /// Writes a double typed value to masked address
        /// </summary>
        /// <param name="value">The double typed value to be written</param>
        /// <param name="bForceWrite">True if writing a known data value, and 
        /// wish that unknown bits not be masked </param>
        public override void WriteFloating(double value, bool bForceWrite = false)
        {
            // Floating-point values cannot be placed into a bit field. Both floating overloads
            // throw.
            throw new HardwareManagerException("MaskedAddressHandle.WriteReal: Not supported");
        }

        /// <summary>
        /// Writes a float typed value to masked address
        /// </summary>
        /// <param name="value">The float typed value to be written</param>
        /// <param name="bForceWrite">True if writing a known data value, and 
        /// wish that unknown bits not be masked </param>
        public override void WriteFloating(float value, bool bForceWrite = false)
        {
            throw new HardwareManagerException("MaskedAddressHandle.WriteReal: Not supported");
        }

        /// <summary>
        /// Writes a byte array typed value to masked address
        /// </summary>
        /// <param name="count">The count of Elements from 0th position in the ulong array which needs to be written</param>
        /// <param name="valueArray">The byte array typed bit segment in which the new data should be stored </param>
        public override void write(int count, byte[] valueArray, UInt32 startPos)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Writes a ushort array typed value to masked address
        /// </summary>
        /// <param name="count">The count of Elements from 0th position in the ulong array which needs to be written</param>
        /// <param name="valueArray">The ushort array typed bit segment in which the new data should be stored </param>
        public override void write(int count, ushort[] valueArray, UInt32 startPos)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Writes a uint array typed value to masked address
        /// </summary>
        /// <param name="count">The count of Elements from 0th position in the ulong array which needs to be written</param>
        /// <param name="valueArray">The uint array typed bit segment in which the new data should be stored </param>
        public override void write(int count, uint[] valueArray, UInt32 startPos)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Writes a ulong array typed value to masked address
        /// </summary>
        /// <param name="count">The count of Elements from 0th position in the ulong array which needs to be written</param>
        /// <param name="valueArray">The ulong array typed bit segment in which the new data should be stored </param>
        public override void write(int count, ulong[] valueArray, UInt32 startPos)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Misc helper functions

        /// <summary>
        /// Function to convert the full range
        /// </summary>
        private UInt64 MismatchedSizeRead(bool maskedWrite = false)
        {
            // This stays 0 only if T is not a value type. The struct constraint rules that out, so
            // in practice every path either reads or throws.
            UInt64 retVal = 0;
            Type Ctype = typeof(T);

            if (Ctype.IsValueType)
            {
                
                if (Ctype.Equals(typeof(Byte)))
                {
                    Byte tmp;
                    // maskedWrite is passed straight through as the address's second read
                    // argument. It is true when the caller is a write.
                    m_Addr.read(out tmp, maskedWrite);
                    retVal = tmp;
                }
                else if (Ctype.Equals(typeof(UInt16)))
                {
                    UInt16 tmp;

                    m_Addr.read(out tmp, maskedWrite);

                    retVal = tmp;
                }
                else if (Ctype.Equals(typeof(UInt32)))
                {
                    UInt32 tmp;

                    m_Addr.read(out tmp, maskedWrite);

                    retVal = tmp;
                }
                else if (Ctype.Equals(typeof(UInt64)))
                {
                    UInt64 tmp;

                    m_Addr.read(out tmp, maskedWrite);

                    retVal = tmp;
                }
                else
                {
                    // Types other than the four unsigned integers cannot reach this point, because
                    // the constructor already rejects them.
                    throw new NotImplementedException();
                }

            }

            return retVal;
        }

        /// <summary>
        /// Function to convert the full range
        /// </summary>
        private void MismatchedSizeWrite(UInt64 value, bool bForceWrite = false, UInt32 bitEnable = 0)
        {
            Type Ctype = typeof(T);
            // Any bitEnable passed in by the caller is replaced here by the value derived from the
            // field's shift and width.
            bitEnable = GetBitEnable();
            if (Ctype.IsValueType)
            {
                if (Ctype.Equals(typeof(Byte)))
                {
                    // The cast keeps only T's low bytes. The merge never sets bits above T's
                    // width, because both the register value and the shifted field came from
                    // T-sized data.
                    Byte tmp = (Byte)value;
                    m_Addr.write(tmp, bForceWrite,bitEnable);
                    
                }
                else if (Ctype.Equals(typeof(UInt16)))
                {
                    UInt16 tmp = (UInt16)value;
                    m_Addr.write(tmp, bForceWrite, bitEnable);
                    
                }
                else if (Ctype.Equals(typeof(UInt32)))
                {
                    UInt32 tmp = (UInt32)value;

                    m_Addr.write(tmp, bForceWrite, bitEnable);

                }
                else if (Ctype.Equals(typeof(UInt64)))
                {
                    UInt64 tmp = value;

                    m_Addr.write(tmp, bForceWrite, bitEnable);

                }
                else
                {
                    throw new NotImplementedException();
                }

            }
        }
        #endregion

        /// <summary>
        /// Number of bytes that are accessed by this access
        /// </summary>
        public override int NumBytes
        {
            get
            {
                // The size reported is the register width T, not the field width.
                return Marshal.SizeOf(typeof(T));
            }
        }



        /// <summary>
        ///  Deferred write this handle.  
        /// </summary>
        public override int DeferWrite(UInt64 value, int pause, List<DataPacket> stream)
        {
            UInt64 tmp;

            // The whole register is read at 64 bits, whatever T is. The field is then merged in so
            // that the queued value carries the current neighbouring bits.
            m_Addr.read(out tmp, false);
            
            tmp = tmp & m_ClearMask;
            tmp = tmp | ((value & m_SetMask) << (int)m_Shift);

            value = tmp;

            // The merged full-register value is queued, not the raw field value. The return value
            // comes straight from echoWrite.
            return m_Addr.echoWrite(value, pause, stream);
        }


        /// <summary>
        /// Used to get hardware information at the given data value
        /// </summary>
        public override int AdrsInfo(UInt64 value, int pause, out UInt32 width)
        {
            UInt64 tmp;

            // This uses the same merge as DeferWrite. The query is made with the value the
            // register would hold after the field is written.
            m_Addr.read(out tmp, false);
            
            tmp = tmp & m_ClearMask;
            tmp = tmp | ((value & m_SetMask) << (int)m_Shift);

            value = tmp;

            return m_Addr.echoInfo(value, pause, out width);
        }   

        #region Protected functions
        /// <summary>
        /// Returns the shift and the mask
        /// </summary>
        public override void GetShiftAndMask(out ulong ulMask, out UInt32 uShift)
        {
            // The mask returned is right-aligned. Callers must shift it left by uShift to get the
            // field's place in the register.
            ulMask = m_SetMask;
            uShift = m_Shift;
        }


        /// <summary>
        /// Builds a 32-bit mask with zeros over the field and ones elsewhere. For example, shift 4
        /// and width 3 give 0x0FFFFFFF, then 0xE0000000, then 0x70, and finally 0xFFFFFF8F.
        /// </summary>
        private uint GetBitEnable()
        {
            uint mask;
            uint maskFF = uint.MaxValue;
            // The byte casts matter because C# masks a uint shift count to its low five bits, so a
            // count of 32 acts as 0.
            uint lowShifted = maskFF >> (byte)(m_Shift);
            uint highShifted = lowShifted << (byte)(32 - m_Width);
            uint rightShifted = highShifted >> (byte)(32 - (m_Shift + m_Width));
            mask = ~rightShifted;

            return mask;
        }
        #endregion
    }
}
