using System;
using System.Threading;
using System.Xml.Serialization;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{

	/// <summary>
	/// An <see cref="Maxim10xxAddress"/> type address routes to an address associated with a Max1033Board device.
	/// There is a buffer on top of the Max1033 chip.
	/// 
	/// </summary>
	/// <remarks>
	/// This class has no public methods and properties, the HardwareDevice calls them via the IAddress.read/write interface.
	/// To make sure an address is instantiated at initialization, call <see cref="HardwareDevice.addAddress"/>.
	/// </remarks> 
	///
	[XmlType("Maxim10xx")]
    [SimulationType(typeof(RamAddress))]

	internal class Maxim10xxAddress : MuxAdcAddress
	{
        #region enums
        /// <summary>
        /// Register words sent by ResetDevice, in the order unipolar mode, setup, averaging; the
        /// hex values are passed through as they stand.
        /// </summary>
        private enum Maxim1031RegisterSetting
        {
            SetupRegisterDefault = 0x68,
            AveragingRegisterDefault = 0x20,
            UnipolarModeRegister = 0xFF
        }
        #endregion
        #region constants
        /// <summary>
        /// Each SPI transfer built here holds five packets; ResetDevice fills the last three and
        /// vread reads the reply from index m_ReturnDataIndex of the same five-word array.
        /// </summary>
        const int READ_PACKETS = 5;
        /// <summary>
        /// Upper bound for Speed in Init, 2,000,000, so a configured speed of 5,000,000 is cut down
        /// to 2,000,000 while 1,000,000 is kept.
        /// </summary>
        const int MAX_DATA_SPEED = 2000000;
        #endregion

        #region constructors
		/// <summary>
		/// Constructor arguments are stored for later
		/// </summary>
		/// <param name="devIn">HardwareDevice owning this address</param>
		/// <param name="abortHandle">Abort handle used to protect Runtime Errors</param>
        public Maxim10xxAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn,abortHandle)
		{
            
		}
        #endregion

		#region public methods and properties
        /// <summary>
        /// Called after construction. Sets the max speed, 2MHz, don't go over.
        /// </summary>
        public override void Init()
        {
            base.Init();

            // The data field starts at bit 2 and is 10 bits wide, so a 16-bit reply of 0x0FFC
            // shifts right by 2 and masks to 0x3FF.
            m_DataStart = 2;
            m_DataWidth = 10;
            m_RegStart = 8;
            m_RegWidth = 8;
            // A clear mask of all ones and a set mask of zero leave m_PacketShadow unchanged when
            // vread builds the outgoing word.
            m_RegClearMask = 0xFFFF;
            m_RegSetMask = 0;
            m_PacketWidth = 16;

            // The shift must equal m_DataStart so vread lines up bit 2 of the reply with bit 0 of
            // the result.
            m_Shift = m_DataStart;
            // The reply word at index 3 is used; the earlier words in the reply carry no ADC data.
            m_ReturnDataIndex = 3;

            Speed.Value = (Speed.Value > MAX_DATA_SPEED) ? MAX_DATA_SPEED : Speed.Value;

            // Runs after the widths above are set, since the masks are built from them.
            SetupMasksForData();

            // Passed as the data of the pause packet in each vread transfer.
            m_PauseCount = 16;
        }

        /// <summary>
        /// Sends the mode, setup and averaging words in one non-blocking write; vread calls it
        /// first, so every conversion starts from these register defaults.
        /// </summary>
        private void ResetDevice()
        {
            using (SpieDataBuffer<WordPack> buffer = new SpieDataBuffer<WordPack>(READ_PACKETS))
            {
                SetupHeader(buffer, READ_PACKETS);
                SetupAddressAndDirection(buffer, m_PacketWidth, true, false);
                // Packet READ_PACKETS - 3 (index 2) keeps the command set up by
                // SetupAddressAndDirection; only its data is replaced.
                buffer.data[READ_PACKETS - 3].dataVal = (UInt64)Maxim1031RegisterSetting.UnipolarModeRegister;
                buffer.data[READ_PACKETS - 2].cmdVal = (UInt16)((m_PacketWidth << 8) | (int)SerialAddress.HardwareCommands.ControlData);
                buffer.data[READ_PACKETS - 2].dataVal = (UInt64)Maxim1031RegisterSetting.SetupRegisterDefault;
                buffer.data[READ_PACKETS - 1].cmdVal = (UInt16)((m_PacketWidth << 8) | (int)SerialAddress.HardwareCommands.ControlData);
                buffer.data[READ_PACKETS - 1].dataVal = (UInt64)Maxim1031RegisterSetting.AveragingRegisterDefault;
                // WriteNoWait returns before the transfer completes, and no exception is caught
                // here, so a failure goes straight to the vread caller.
                BufferMgr.WriteNoWait(buffer, buffer.Size);
            }
        }

        /// <summary>
        /// Implements IAddress.vRead for an ADC address.
        /// </summary>
        /// <param name="rtrn">Data read from the ADC</param>
        protected override void vread(out UInt16 rtrn)
        {
            // Receives one word per packet of the second transfer; it is overwritten on each loop
            // pass, so only the last pass is decoded.
            UInt16[] miso = new UInt16[READ_PACKETS];
            //the 1st byte read from the adc is zero,second byte is the last tracking packet to tracking device,third byte is gpio and fourth byte is  first packet of adc
            // reset device first
            ResetDevice();

            // there are 4 packets out and 4 packets in the first read.  Output packets 2 and 3 are used to setup
            // the ADC MUX channel for input.  Those seem to be necessary.  Two more packets are output
            // to read the data.  For some reason, there is no return data on the same packets - you have to wait
            // for the next packet to get to you (next write) and then read the return data.
            for (int index = 0; index < 2; ++index)
            {
                using (SpieDataBuffer<WordPack> buffer = new SpieDataBuffer<WordPack>(READ_PACKETS))
                {
                    SetupHeader(buffer, READ_PACKETS);
                    SetupAddressAndDirection(buffer, m_PacketWidth, true, false);

                    // For readable access the outgoing word comes from Shadow; otherwise it is the
                    // packet shadow with the register masks applied.
                    if ((Access == AccessType.ReadOnly) || (Access == AccessType.WriteRead))
                    {
                        rtrn = Shadow.u16;
                    }
                    else
                    {
                        rtrn = m_PacketShadow;
                        rtrn = (UInt16)(rtrn & m_RegClearMask);
                        rtrn = (UInt16)(rtrn | m_RegSetMask);
                    }
                    buffer.data[2].dataVal = rtrn;
                    // Pause packet: 16 bits wide with command byte 0x4F, the same form vechoValue
                    // uses for its pause.
                    buffer.data[3].cmdVal = (16 << 8) | 0x4F;
                    buffer.data[3].dataVal = m_PauseCount;
                    buffer.data[4].cmdVal = (UInt16)((m_PacketWidth << 8) | (int)SerialAddress.HardwareCommands.ControlData);
                    // The same word is built again for packet 4, so packets 2 and 4 always carry
                    // the same value.
                    if ((Access == AccessType.ReadOnly) || (Access == AccessType.WriteRead))
                    {
                        rtrn = Shadow.u16;
                    }
                    else
                    {
                        rtrn = m_PacketShadow;
                        rtrn = (UInt16)(rtrn & m_RegClearMask);
                        rtrn = (UInt16)(rtrn | m_RegSetMask);
                    }
                    buffer.data[4].dataVal = rtrn;
                    // Must run before ReadWait so the call blocks until miso is filled.
                    SetupBlockingIo();
                    try
                    {
                        // The 10u argument is passed through as it stands to ReadWait.
                        BufferMgr.ReadWait(buffer, buffer.Size, miso, 10u, BufferIoCtrl);
                    }
                    catch (Exception hwMgrCommunicationsFailure)
                    {
                        // A failed transfer is logged and not rethrown, so the loop continues and
                        // the decode below uses whatever miso holds, which is zero for words never
                        // filled.
                        SerialAddressBufferMgr.TimeStampRuntimeError("MuxAdcAddress.vRead, " + hwMgrCommunicationsFailure.Message);
                    }
                }
                
            }
            // Decoding happens once, after both transfers, from the last reply.
            rtrn = miso[m_ReturnDataIndex];
            rtrn = (UInt16)(rtrn >> m_Shift);
            rtrn = (UInt16)(rtrn & m_SetMask);
        }
		#endregion

	}
}
