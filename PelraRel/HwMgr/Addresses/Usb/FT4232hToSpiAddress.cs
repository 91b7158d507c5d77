/*
 * Turns register reads and writes of 1, 2, 4 or 8 bytes into SPI transfers through the FTDI device
 * object. Writes copy the value's little-endian bytes into the device's control buffer and send
 * them as a control phase with no data phase. Reads send no control phase and clock m_Width bits
 * into the device's read buffer, then build the value from its first bytes. Init must run before
 * any transfer, because that is where m_Width falls back to Size * 8 when no width was configured.
 * Any non-zero status from the device becomes an InvalidOperationException whose text comes from
 * ErrorString, and reads first retry on status 20.
 */
using System;
using HwMgr.Addresses;
using HwMgr.Devices;
using Utils;

namespace HwMgr.Addresses.Usb
{
    /// <summary>
    /// SPI register on an FTDI MPSSE port; writes go out as control bytes, while reads clock data
    /// in without a control phase.
    /// </summary>
    [XmlType("FtdiUsbToSpi")]
    public class FT4232hToSpiAddress : FtdiAddress
    {
        // command control data
        protected FtdiUsbDevice.WriteControlByteBuffer m_ControlBuffer;
        // passthrough write data
        protected FtdiUsbDevice.WriteDataByteBuffer m_WriteDataBuffer;
        // passthrough read data
        protected FtdiUsbDevice.ReadDataByteBuffer m_ReadDataBuffer;
        // SPI target device
        protected UInt32 m_DeviceAddress;

        /// <summary>
        /// Applies only to status 20; other errors are returned at once.
        /// </summary>
        private const Int32 cm_MaxReadRetries = 3;    // retries after an incorrect response on read

        /// <summary>
        /// Passed by ref to every SPI call, so all transfers start from the same pin levels set in
        /// the constructor.
        /// </summary>
        private FtdiUsbDevice.Ftc_Init_Condition m_InitCondition;
        private FtdiUsbDevice.Fth_Higher_Output_Pins m_HighPinsActiveStates;

        // SPI width
        private UInt32 m_Width;
        /// <summary>
        /// Records that Width was configured, so an explicit width of 0 is kept by Init rather than
        /// replaced by Size * 8.
        /// </summary>
        private Boolean m_WidthSet;

        /// <summary>
        /// Messages for device status codes 1 to 4, looked up by ErrorString; the text is built
        /// into exceptions and never sent to the device.
        /// </summary>
        private String m_InvalidHandleString;
        private String m_DeviceNotFoundString;
        private String m_DeviceNotOpenedString;
        private String m_IoErrorString;

        public FT4232hToSpiAddress(HardwareDevice devIn)
            : base(devIn)
        {
            // m_UsbDevice must already be set when this body runs; the base constructor runs
            // first. Reads and writes go through the buffers taken here.
            m_ControlBuffer = m_UsbDevice.ControlBuffer;
            m_ReadDataBuffer = m_UsbDevice.ReadDataBuffer;
            m_WriteDataBuffer = m_UsbDevice.WriteDataBuffer;

            // Set to 0 here and assigned nowhere else in this class, so GetDeviceAddress returns 0
            // unless a derived class changes the field.
            m_DeviceAddress = 0;

            m_InvalidHandleString = "FTC_INVALID_HANDLE";
            m_DeviceNotFoundString = "FTC_DEVICE_NOT_FOUND";
            m_DeviceNotOpenedString = "FTC_DEVICE_NOT_OPENED";
            m_IoErrorString = "FTC_IO_ERROR";

            // setup init conditions for SPI
            m_InitCondition = new FtdiUsbDevice.Ftc_Init_Condition();
            m_InitCondition.bClockPinState = false;
            m_InitCondition.bDataOutPinState = false;
            // Chip select idles high, clock and data idle low, before each transfer.
            m_InitCondition.bChipSelectPinState = true;
            m_InitCondition.dwChipSelectPin = 0;

            // don't touch high pins
            m_HighPinsActiveStates = new FtdiUsbDevice.Fth_Higher_Output_Pins();
            // All eight high pins get both flags false here, and this class never changes them
            // afterwards.
            m_HighPinsActiveStates.bPin1ActiveState = false;
            m_HighPinsActiveStates.bPin1State = false;
            m_HighPinsActiveStates.bPin2ActiveState = false;
            m_HighPinsActiveStates.bPin2State = false;
            m_HighPinsActiveStates.bPin3ActiveState = false;
            m_HighPinsActiveStates.bPin3State = false;
            m_HighPinsActiveStates.bPin4ActiveState = false;
            m_HighPinsActiveStates.bPin4State = false;
            m_HighPinsActiveStates.bPin5ActiveState = false;
            m_HighPinsActiveStates.bPin5State = false;
            m_HighPinsActiveStates.bPin6ActiveState = false;
            m_HighPinsActiveStates.bPin6State = false;
            m_HighPinsActiveStates.bPin7ActiveState = false;
            m_HighPinsActiveStates.bPin7State = false;
            m_HighPinsActiveStates.bPin8ActiveState = false;
            m_HighPinsActiveStates.bPin8State = false;
        }

        /// <summary>
        /// Bit count clocked per transfer; without it Init uses Size * 8.
        /// </summary>
        [XmlProperty("width")]
        public uint Width
        {
            // Takes effect only if set before Init; m_WidthSet then stops Init from overwriting
            // it.
            set
            {
                m_Width = value;
                m_WidthSet = true;
            }
        }

        /// <summary>
        /// This is only the default; this class does not override Access, so a configured access is
        /// kept.
        /// </summary>
        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteOnly;
            }
        }

        public override void Init()
        {
            base.Init();
            // need to wait until Size is set by XML loader or by override of Size property for those addresses that impose a fixed size (like I2C)
            if (!m_WidthSet)
            {
                // For example, Size 2 gives 16 bits and Size 4 gives 32 bits, so one full register
                // is clocked per transfer.
                m_Width = (Size * 8);
            }
        }

        protected override void vread(out Byte rtrn)
        {
            // Reply bytes are cleared first so that a short read leaves zeros.
            m_ReadDataBuffer.Buffer[0] = 0;

            FtdiUsbDevice.WriteControlByteBuffer wcbb = new FtdiUsbDevice.WriteControlByteBuffer();
            // A read has no control phase: zero control bytes and bits, then m_Width data bits.
            UInt32 status = CommonRead(wcbb, 0, 0, m_ReadDataBuffer, 1, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
            // Only the first byte of the read buffer is returned, whatever m_Width is.
            rtrn = m_ReadDataBuffer.Buffer[0];
        }

        protected override void vread(out UInt16 rtrn)
        {
            m_ReadDataBuffer.Buffer[0] = 0;
            m_ReadDataBuffer.Buffer[1] = 0;

            FtdiUsbDevice.WriteControlByteBuffer wcbb = new FtdiUsbDevice.WriteControlByteBuffer();
            UInt32 status = CommonRead(wcbb, 0, 0, m_ReadDataBuffer, 2, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
            // The two bytes are joined in the host's byte order by BitConverter, so on a
            // little-endian host the first received byte is the low byte.
            rtrn = BitConverter.ToUInt16(m_ReadDataBuffer.Buffer, 0);
        }

        protected override void vread(out UInt32 rtrn)
        {
            m_ReadDataBuffer.Buffer[0] = 0;
            m_ReadDataBuffer.Buffer[1] = 0;
            m_ReadDataBuffer.Buffer[2] = 0;
            m_ReadDataBuffer.Buffer[3] = 0;

            FtdiUsbDevice.WriteControlByteBuffer wcbb = new FtdiUsbDevice.WriteControlByteBuffer();
            UInt32 status = CommonRead(wcbb, 0, 0, m_ReadDataBuffer, 4, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
            rtrn = BitConverter.ToUInt32(m_ReadDataBuffer.Buffer, 0);
        }

        /// <summary>
        /// Same steps as the smaller reads, with all eight reply bytes cleared and then joined into
        /// one value.
        /// </summary>
        protected override void vread(out UInt64 rtrn)
        {
            m_ReadDataBuffer.Buffer[0] = 0;
            m_ReadDataBuffer.Buffer[1] = 0;
            m_ReadDataBuffer.Buffer[2] = 0;
            m_ReadDataBuffer.Buffer[3] = 0;
            m_ReadDataBuffer.Buffer[4] = 0;
            m_ReadDataBuffer.Buffer[5] = 0;
            m_ReadDataBuffer.Buffer[6] = 0;
            m_ReadDataBuffer.Buffer[7] = 0;

            FtdiUsbDevice.WriteControlByteBuffer wcbb = new FtdiUsbDevice.WriteControlByteBuffer();
            UInt32 status = CommonRead(wcbb, 0, 0, m_ReadDataBuffer, 8, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
            rtrn = BitConverter.ToUInt64(m_ReadDataBuffer.Buffer, 0);
        }

        /// <summary>
        /// The width decides how many bytes are sent; for example, width 8 sends 1 byte and width
        /// 12 sends 2.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            // Number of control bytes, from the width.
            uint controlBytes = ComputeBytes(m_Width);

            // Only byte 0 is written, so with a width over 8 bits the next bytes go out with
            // whatever the control buffer already holds.
            m_ControlBuffer.Buffer[0] = value;
            UInt32 status = CommonControl(m_ControlBuffer, controlBytes, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
        }

        protected override void vwrite(UInt16 value, uint bitEnable = 0)
        {
            uint controlBytes = ComputeBytes(m_Width);

            // The two bytes go in little-endian order, low byte first. How many of them are sent,
            // and how many bits are clocked, comes from m_Width and not from the value's type.
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_ControlBuffer.Buffer, 0, 2);
            UInt32 status = CommonControl(m_ControlBuffer, controlBytes, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
        }

        protected override void vwrite(UInt32 value, uint bitEnable = 0)
        {
            uint controlBytes = ComputeBytes(m_Width);

            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_ControlBuffer.Buffer, 0, 4);
            UInt32 status = CommonControl(m_ControlBuffer, controlBytes, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
        }


        protected override void vwrite(UInt64 value, uint bitEnable = 0)
        {
            uint controlBytes = ComputeBytes(m_Width);

            // All eight bytes are copied. With width 32, for example, ComputeBytes gives 4, so
            // only the low four bytes are sent.
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_ControlBuffer.Buffer, 0, 8);
            UInt32 status = CommonControl(m_ControlBuffer, controlBytes, m_Width);
            if (status != 0)
            {
                throw new InvalidOperationException(ErrorString(status));
            }
        }

        /// <summary>
        /// Status codes are returned and not checked here; the callers check them.
        /// </summary>
        protected UInt32 CommonWrite(FtdiUsbDevice.WriteControlByteBuffer control, UInt32 controlLengthInBytes, UInt32 controlLengthInBits, FtdiUsbDevice.WriteDataByteBuffer data, UInt32 dataLengthInBytes, UInt32 dataLengthInBits)
        {
            UInt32 status = 0;
            FtdiUsbDevice.Ftc_Wait_Data_Write waitInfo = new FtdiUsbDevice.Ftc_Wait_Data_Write();
            waitInfo.WaitDataWriteComplete = false;
            waitInfo.WaitDataWritePin = 0;
            waitInfo.DataWriteCompleteState = true;
            // Completion waiting is off, and pin 0, the complete state and the 5000 ms timeout are
            // handed to the device call as given.
            waitInfo.DataWriteTimeoutmSecs = 5000;

            // Sends the control bytes and then the data bytes in one device call, returning the
            // device's status unchanged.
            status = m_UsbDevice.Spi_WriteHiSpeedDevice(ref m_InitCondition, true, false, controlLengthInBits, control, controlLengthInBytes, true, dataLengthInBits, data, dataLengthInBytes,
                                                          ref waitInfo, ref m_HighPinsActiveStates);
            return status;
        }

        protected UInt32 CommonRead(FtdiUsbDevice.WriteControlByteBuffer control, UInt32 controlLengthInBytes, UInt32 controlLengthInBits, FtdiUsbDevice.ReadDataByteBuffer data, UInt32 dataLengthInBytes, UInt32 dataLengthInBits)
        {
            UInt32 status = 0;
            UInt32 np;
            // np, the count the device reports, is not used; callers rely on the read buffer
            // having been cleared before the call.
            status = m_UsbDevice.Spi_ReadHiSpeedDevice(ref m_InitCondition, true, false, controlLengthInBits, control, controlLengthInBytes, true, false, dataLengthInBits, data, out np, ref m_HighPinsActiveStates);

            // 20 marks an incorrect response; up to cm_MaxReadRetries more tries follow.
            if (status == 20) // incorrect response
            {
                // arbitrary number of retries
                for (Int32 i = 0; i < cm_MaxReadRetries; ++i)
                {
                    // Gives at most four calls in all. If all four return 20, status 20 reaches
                    // the caller, and ErrorString turns it into the I/O error text.
                    status = m_UsbDevice.Spi_ReadHiSpeedDevice(ref m_InitCondition, true, false, controlLengthInBits, control, controlLengthInBytes, true, false, dataLengthInBits, data, out np, ref m_HighPinsActiveStates);
                    if (status != 20)
                    {
                        break;  // retry succeeds
                    }
                }
            }

            // Any status other than 20, including 0 for success, comes back from the first call
            // without a retry.
            return status;
        }

        protected UInt32 CommonControl(FtdiUsbDevice.WriteControlByteBuffer control, UInt32 controlLengthInBytes, UInt32 controlLengthInBits)
        {
            UInt32 status = 0;
            FtdiUsbDevice.Ftc_Wait_Data_Write waitInfo = new FtdiUsbDevice.Ftc_Wait_Data_Write();
            waitInfo.WaitDataWriteComplete = false;
            waitInfo.WaitDataWritePin = 0;
            waitInfo.DataWriteCompleteState = true;
            waitInfo.DataWriteTimeoutmSecs = 5000;

            // A zero length sends the control phase only; the write-data buffer is passed but not
            // used.
            UInt32 np = 0;  // manage w/o write data buffer
            // np is 0, so the data length in bits (np * 8) and in bytes are both 0.
            status = m_UsbDevice.Spi_WriteHiSpeedDevice(ref m_InitCondition, true, false, controlLengthInBits, control, controlLengthInBytes, false, np * 8, m_WriteDataBuffer, np,
                                                          ref waitInfo, ref m_HighPinsActiveStates);
            return status;
        }

        /// <summary>
        /// Returns the width as configured through Width, or as filled in by Init.
        /// </summary>
        protected virtual uint GetWidth()
        {
            return m_Width;
        }

        protected virtual uint GetDeviceAddress()
        {
            return m_DeviceAddress;
        }

        /// <summary>
        /// Codes above 4 also map to the I/O error string.
        /// </summary>
        protected virtual string ErrorString(uint status)
        {
            // For example, status 20 left after the read retries has no case of its own and falls
            // to default.
            switch (status)
            {
                case 1:
                    return m_InvalidHandleString;
                case 2:
                    return m_DeviceNotFoundString;
                case 3:
                    return m_DeviceNotOpenedString;
                case 4:
                    return m_IoErrorString;
                default:
                    return m_IoErrorString;
            }
        }

        /// <summary>
        /// Yields ceil(bits/8) when bits is a multiple of 8, e.g. 16 gives 2; otherwise one byte
        /// more, e.g. 12 gives 3.
        /// </summary>
        private UInt32 ComputeBytes(UInt32 bits)
        {
            // Works out to ceil(bits / 8) for every width. For 12 bits, 12 & 7 is 4, 4 + 7 = 11
            // masked with ~7 is 8, and (12 + 8) / 8 is 2. For 16 bits the added term is 0, giving
            // 2. For 1 bit it is 8, giving 1.
            return (bits + (((bits & 7) + 7) & ~(7u))) / 8;
        }
    }
}
