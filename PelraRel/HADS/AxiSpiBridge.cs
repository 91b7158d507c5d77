using System;
using System.Linq;
using System.Threading.Tasks;

namespace HADS
{
    /// <summary>
    /// Drives the SPI controller through latches, moving at most FifoDepth bytes per transfer.
    /// </summary>
    public class AxiSpiBridge : LogicalMeasHW
    {

        public Latch ml_SpiReset;
        public Latch ml_SpiInterruptStatus;
        public Latch ml_SpiControl;
        public Latch ml_SpiTxFifo;
        public Latch ml_SpiRxFifo;
        public Latch ml_SpiStatus;
        public Latch ml_SpiSlaveSelect;
        public Latch ml_TransmistOccupancy;

        /// <summary>
        /// Caps bytes per FIFO load and read; it must be set before any transfer, because 0 would
        /// make callers that loop until all bytes are sent never finish.
        /// </summary>
        public int FifoDepth;

        private const int SpiReset = 10;

        public override void Bind(HardwareManager hardwareManager)
        {
            ml_SpiReset.Bind(hardwareManager);
            ml_SpiControl.Bind(hardwareManager);
            ml_SpiInterruptStatus.Bind(hardwareManager);
            ml_SpiTxFifo.Bind(hardwareManager);
            ml_SpiRxFifo.Bind(hardwareManager);
            ml_SpiStatus.Bind(hardwareManager);
            ml_SpiSlaveSelect.Bind(hardwareManager);
            ml_TransmistOccupancy.Bind(hardwareManager);
        }

        #region SpiHelpers

        /// <summary>
        /// Initialize the SPI controller to a known configuration
        /// configuration is master with fifo's enabled, all SPI slave
        /// deselected and all interrupt sources off.
        /// Returns failure if the control register does not read back the configuration
        /// </summary>
        /// <returns>bool success/failure</returns>
        public bool SpiInit()
        {
            UInt32 InterruptStatus = 0;
            UInt32 Control = 0;
            ControlRegisterBits ConfiguredControlSettings =
                ControlRegisterBits.SpiSystemEnable |
                ControlRegisterBits.SpiMasterMode |
                ControlRegisterBits.ManualSlaveSelection;

            // Writes the reset value to the controller before configuring it, so earlier state
            // does not remain.
            ml_SpiReset.Set(SpiReset, false);

            // Clear any "sticky" interrupt bits
            ml_SpiInterruptStatus.Get(ref InterruptStatus);
            // Writing the read value back clears the latched bits, which are cleared by writing a
            // one.
            ml_SpiInterruptStatus.Set(InterruptStatus);

            // Disable all the interrupt sources, configure as master,
            // system enable, reset Tx/Rx fifos
            ml_SpiControl.Set(
                (int)(ControlRegisterBits.RxFifoReset |
                    ControlRegisterBits.TxFifoReset) | (int)ConfiguredControlSettings);

            ml_SpiControl.Get(ref Control);
            // The FIFO reset bits are left out of the expected value because they are not part of
            // the configured settings compared after masking.
            if ((Control & (UInt32)ControlRegisterBits.Mask) != (UInt32)ConfiguredControlSettings)
            {
                return false;
            }

            return true;
        }

        private void SendByte(SpiDataBuffer buffer, int pos)
        {
            ml_SpiTxFifo.Set(buffer[pos]);
        }

        /// <summary>
        /// Loads given number of bytes starting from start position in specified buffer
        /// into SPI Fifo to be transmitted.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="startPos"></param>
        /// <param name="length">Len. to be transfered</param>
        /// <returns></returns>
        private int FillTxFifo(SpiDataBuffer buffer, int startPos, int length)
        {
            if (length > FifoDepth)
                length = FifoDepth;

            var bytes = new byte[length];
            for (var i = 0; i < length; i++)
            {
                bytes[i] = buffer[startPos + i];
            }

            ml_SpiTxFifo.Set(bytes);
            return length;
        }
        /// <summary>
        /// Reads the given number of bytes (at most the fifo depth) from the SPI Rx Fifo
        /// into the buffer starting at the start position.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="startPos"></param>
        /// <param name="length">Number of bytes to read from fifo</param>
        private void EmptyRxFifo(SpiDataBuffer buffer, int startPos, int length)
        {
            if (length > FifoDepth)
                length = FifoDepth;

            var bytes = new byte[length];
            // Reads the full requested count at once; call this only after the transmit side has
            // drained so that many bytes have been received.
            ml_SpiRxFifo.Get(bytes);
            for (int i = 0; i < length; i++)
            {
                buffer[startPos + i] = bytes[i];
            }
        }

        /// <summary>
        ///Queries transmit fifo occupancy to detect if transmit is currently in progress
        /// </summary>
        /// <returns></returns>
        private bool TransmitReady()
        {
            UInt32 Occupancy = 0;
            ml_SpiStatus.Get(ref Occupancy);
            return ((Occupancy & (UInt32)StatusRegisterBits.TxFull) == 0);
        }

        /// <summary>
        /// Polls until the Tx FIFO is empty, with no timeout. The Task.Delay result is not awaited,
        /// so the loop spins without pausing.
        /// </summary>
        public bool WaitForTxReady()
        {
            UInt32 Occupancy = 0;
            while (true)
            {
                ml_SpiStatus.Get(ref Occupancy);
                if ((Occupancy & (UInt32)StatusRegisterBits.TxEmpty) != 0)
                    break;
                Task.Delay(TimeSpan.FromMilliseconds(0.001));
            }
            return true;
        }

        /// <summary>
        /// Polls until the Rx FIFO holds data, with no timeout; the delay is likewise not awaited.
        /// </summary>
        private bool WaitForRxReady()
        {
            UInt32 Occupancy = 0;
            while (true)
            {
                ml_SpiStatus.Get(ref Occupancy);
                if ((Occupancy & (UInt32)StatusRegisterBits.RxEmpty) == 0)
                    break;
                Task.Delay(TimeSpan.FromMilliseconds(0.001));
            }
            return true;
        }

        /// <summary>
        /// "Generic Transfer" any SPI transfer using a given buffer object or
        /// array of bytes to transfer.
        /// </summary>
        /// <param name="txBuffer">Buffer of bytes to transmit, or an empty buffer</param>
        /// <param name="rxBuffer">Buffer to receive into, or an empty buffer</param>
        /// <param name="commandContinuation">When false, the Tx/Rx fifos are reset before the transfer</param>
        /// <returns>The number of bytes transferred</returns>
        public int TransferData(SpiDataBuffer txBuffer, SpiDataBuffer rxBuffer, bool commandContinuation = false)
        {
            int length = 0;
            if (txBuffer.BufferValid)
            {
                length = txBuffer.Count;
            }
            if (rxBuffer.BufferValid)
            {
                if (length != 0 && rxBuffer.Count != length)
                {
                    throw new ArgumentException("Transfer and Receive buffers must be of same length");
                }
                else
                {
                    length = rxBuffer.Count;
                }
            }

            // Commands that continue a transfer already started under one slave select pass true
            // so that bytes still in the FIFO are not discarded.
            if (!commandContinuation)
                Clear();

            var txLen = FillTxFifo(txBuffer, 0, length);

            if (rxBuffer.BufferValid)
            {
                WaitForTxReady();
                EmptyRxFifo(rxBuffer, 0, txLen);
            }
            else
            {

                WaitForTxReady();
            }

            return txLen;
        }

        /// <summary>
        /// Resets the Tx and Rx FIFOs
        /// </summary>
        public void Clear()
        {
            UInt32 Control = 0;

            ml_SpiControl.Get(ref Control);
            Control = Control | (UInt32)(ControlRegisterBits.RxFifoReset | ControlRegisterBits.TxFifoReset);
            ml_SpiControl.Set(Control);
        }

        /// <summary>
        /// check spi bridge tx busy - look for bit clear, any bit clear in pending if Tx_EMPTY
        /// </summary>
        /// <returns></returns>
        private Boolean SpiPending()
        {
            UInt32 Occupancy = 0;
            ml_SpiStatus.Get(ref Occupancy);

            return ((Occupancy & (UInt32)StatusRegisterBits.TxEmpty) == 0);
        }
        /// <summary>
        /// Flush SPI - need to wait until InProgress is off (TX_EMPTY if on)
        /// </summary>
        public void SpiFlush()
        {
            while (SpiPending())
            {
                Task.Delay(TimeSpan.FromMilliseconds(0.001));
            }
        }
        /// <summary>
        /// Selects a slave - passes parameter to SPI slave select ripple bus 1 Hot Low
        /// slave parameter is position of slave on the bus ie $0 = 0xFE
        /// </summary>
        /// <param name="slave"></param>
        public void SpiSelectSlave(int slave)
        {
            // One-hot active-low mask, e.g. slave 0 gives 0xFFFFFFFE and slave 2 gives 0xFFFFFFFB.
            Int32 SlaveSelectValue = 1 << slave;
            ml_SpiSlaveSelect.Set(~SlaveSelectValue);
        }

        /// <summary>
        /// Deselect the SPI slave
        /// </summary>
        public void SpiDeselectSlave()
        {
            // All ones leaves every slave-select line high, so no slave is selected.
            ml_SpiSlaveSelect.Set(-1);
        }

        #endregion // helpers

        #region MappedTypes
        /// <summary>
        /// View of a byte array from a start offset; the parameterless form is empty, reads as
        /// zeros and ignores writes.
        /// </summary>
        public class SpiDataBuffer
        {
            byte[] m_DataBuffer;
            int m_StartPos;

            public SpiDataBuffer(byte[] array, UInt32 startPosIn)
            {
                if (array == null)
                {
                    throw new ArgumentNullException("array can not be null");
                }
                m_DataBuffer = array;
                // A start equal to the array length is allowed and gives an empty buffer.
                if (startPosIn > array.Length)
                {
                    throw new Exception("start position must be less than array length");
                }
                m_StartPos = (int)startPosIn;
            }
            public SpiDataBuffer()
            {
                m_DataBuffer = null;
                m_StartPos = 0;
            }
            public int Length {
                get { return m_DataBuffer != null ? (m_DataBuffer.Length - m_StartPos) : 0; }
            }

            public int Count { get { return Length; } }

            public byte this[int index]
            {
                get { return m_DataBuffer != null ? m_DataBuffer[m_StartPos + index] : (byte)0; }
                set { if (m_DataBuffer != null) m_DataBuffer[m_StartPos + index] = value; }
            }

            public bool BufferValid { get { return m_DataBuffer != null; } }
        }
        #endregion

        #region Enumerations
        [Flags]
        private enum ControlRegisterBits
        {
            LoopBackMode = 1 << 0,            //Local loopback mode all bits
            SpiSystemEnable = 1 << 1,            //Enabled all bits
            SpiMasterMode = 1 << 2,            //Master mode all bits
            ClockPolarity = 1 << 3,            //Idle high (with SCK_IO doing low-to-high transition as rising edge) all bits
            ClockPhase = 1 << 4,            //start in middle of data cycle (all bits)
            TxFifoReset = 1 << 5,            //Keep full reset for Tx and RX fifo to be cleared all bits
            RxFifoReset = 1 << 6,            //keep full reset for Tx and RX fifo to be cleared all bits
            ManualSlaveSelection = 1 << 7,      //Mask for SLAVE_SELECT register
            MasterTransactionInhibit = 1 << 8,            //master transaction in hibit all bits
            LSBFirst = 1 << 9,            //Put LSB data at MSB end mode 0 normal mode (same bit definition as Spi Status & meas block bits)
            Mask = 0x1FF,
        }

        private enum StatusRegisterBits
        {
            RxEmpty = (1 << 0),
            RxFull = (1 << 1),
            TxEmpty = (1 << 2),
            TxFull = (1 << 3),
            ModeFault = (1 << 4),
            SlaveModeSelect = (1 << 5),
            CPolCPhaError = (1 << 6),
            SlaveModeError = (1 << 7),
            MSBError = (1 << 8),
            LoopbackError = (1 << 9),
            CommandError = (1 << 10),
        };
        #endregion
    }
}
