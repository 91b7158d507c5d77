// Stand-in for the CyUSB driver library and the analyzer's USB device behind it: the device's
// instrument local bus, the serial bus to the boards' monitor parts, and those parts.
//
// Its controller is function 4 of the register frames, driven by the serial-bus driver emulation
// of part 007 (DeviceIoControlEx): area 1 holds its registers (SPCR3 in the high half of word
// 0x04, SPCR5 in the high half of word 0x08, SSIC in the low half of word 0x0C, SPCR4 and SPSR in
// word 0x10), area 2 its queue RAM (receive data at 0x00, transmit data at 0x40, commands at 0x80;
// two 16-bit entries a word, the even one in the low half). Setting SPE (SPCR5 bit 0) runs the
// queue at once, from entry 0 (1 when SPCR3 bit 0 skips a repeated select) to the end entry in
// SPCR3 bits 8-12, clears SPE and raises SPIF (SPSR bit 5), the transfer-done interrupt the driver
// waits for; writing SSIC drops SPIF.
//
// Queue entries (command bits 0-4): 14 selects a board device (bus address card * 8 + device),
// 13 a register of it, 27 and 11 move one data word of the command's width (bits 8-11, 0 for 16)
// to and from that register; the word the register sends back goes to the entry's receive slot
// (0 for the other entries).
//
// The parts, at the addresses the measurement control (MeasureDisplay) gives them (chosen so
// for the stand-in): a register is a shift register (it sends its value back and keeps the word
// sent), except that on the power board (bus address 8) the I2C lines (bit 0 SDA, bit 1 SCL) of
// two bit-banged I2C buses are driven at registers 0x14 and 0x0A and sensed at 0x15 and 0x0B,
// and that the board ADCs (bus address 8 register 3, 16 and 24 register 7) send conversions. On
// each I2C bus a byte-register part answers at every 7-bit address: the first byte written after
// its address sets its register pointer, further bytes are written and read from the pointer on.
// The ADC inputs are not connected (the stand-in has no analog input): every conversion is 0.
using System.Collections.Generic;

namespace CyUSB
{
    public partial class CyUSBDevice
    {
        private const int FuncLocalBus = 4;
        private const int LocalBusRamArea = 2;
        private const uint Spcr3Word = 0x04;
        private const uint Spcr5Word = 0x08;
        private const uint SsicWord = 0x0C;
        private const uint BusStatusWord = 0x10;
        private const uint SpeBit = 0x1u << 16;
        private const uint SpifBit = 0x20u << 16;
        private const uint ReceiveRam = 0x00;
        private const uint TransmitRam = 0x40;
        private const uint CommandRam = 0x80;
        private const int SelectEntry = 14;
        private const int RegisterEntry = 13;
        private const int DataEntry = 27;
        private const int DataEntryNoClock = 11;

        // { bus address, register driving the lines, register sensing them }
        private static readonly int[][] I2CLineRegisters = { new[] { 8, 0x14, 0x15 }, new[] { 8, 0x0A, 0x0B } };

        // { bus address, register }
        private static readonly int[][] AdcRegisters = { new[] { 8, 3 }, new[] { 16, 7 }, new[] { 24, 7 } };

        private readonly Dictionary<int, ushort> m_busRegisters = new Dictionary<int, ushort>();
        private readonly Dictionary<int, I2CBus> m_i2cBuses = new Dictionary<int, I2CBus>();
        private int m_busDevice;
        private int m_busRegister;

        /// <summary>A write to the local-bus controller's registers (function 4, area 1).</summary>
        private void RunLocalBus(uint addr, uint keepMask)
        {
            uint status = Get(FuncLocalBus, 1, BusStatusWord);
            if (addr == Spcr5Word && (Get(FuncLocalBus, 1, Spcr5Word) & SpeBit) != 0)
            {
                RunLocalBusQueue();
                m_registers[Key(FuncLocalBus, 1, Spcr5Word)] = Get(FuncLocalBus, 1, Spcr5Word) & ~SpeBit;
                m_registers[Key(FuncLocalBus, 1, BusStatusWord)] = status | SpifBit;
            }
            else if (addr == SsicWord && (keepMask & 0xFFFF) == 0)
            {
                m_registers[Key(FuncLocalBus, 1, BusStatusWord)] = status & ~SpifBit;
            }
        }

        private void RunLocalBusQueue()
        {
            uint spcr3 = Get(FuncLocalBus, 1, Spcr3Word) >> 16;
            int last = (int)((spcr3 >> 8) & 0x1F);
            for (int entry = (int)(spcr3 & 1); entry <= last; entry++)
            {
                ushort sent = RamEntry(TransmitRam, entry);
                ushort command = RamEntry(CommandRam, entry);
                ushort received = 0;
                switch (command & 0x1F)
                {
                    case SelectEntry:
                        m_busDevice = sent & 0xFF;
                        break;
                    case RegisterEntry:
                        m_busRegister = sent & 0xFF;
                        break;
                    case DataEntry:
                    case DataEntryNoClock:
                        int width = (command >> 8) & 0xF;
                        ushort mask = width == 0 ? (ushort)0xFFFF : (ushort)((1 << width) - 1);
                        received = (ushort)(BusTransfer((ushort)(sent & mask)) & mask);
                        break;
                }
                SetRamEntry(ReceiveRam, entry, received);
            }
        }

        /// <summary>One data word to and from the selected register; returns the word it sends back.</summary>
        private ushort BusTransfer(ushort sent)
        {
            foreach (int[] adc in AdcRegisters)
            {
                if (adc[0] == m_busDevice && adc[1] == m_busRegister)
                {
                    return 0;
                }
            }
            foreach (int[] lines in I2CLineRegisters)
            {
                if (lines[0] != m_busDevice)
                {
                    continue;
                }
                I2CBus bus;
                if (!m_i2cBuses.TryGetValue(lines[1], out bus))
                {
                    bus = new I2CBus();
                    m_i2cBuses[lines[1]] = bus;
                }
                if (lines[2] == m_busRegister)
                {
                    return bus.Lines;
                }
                if (lines[1] == m_busRegister)
                {
                    bus.Drive(sent);
                }
            }
            int key = (m_busDevice << 8) | m_busRegister;
            ushort old;
            m_busRegisters.TryGetValue(key, out old);
            m_busRegisters[key] = sent;
            return old;
        }

        private ushort RamEntry(uint ram, int entry)
        {
            uint word = Get(FuncLocalBus, LocalBusRamArea, ram + (uint)(entry / 2) * 4);
            return (ushort)((entry & 1) == 0 ? word : word >> 16);
        }

        private void SetRamEntry(uint ram, int entry, ushort value)
        {
            uint addr = ram + (uint)(entry / 2) * 4;
            uint word = Get(FuncLocalBus, LocalBusRamArea, addr);
            word = (entry & 1) == 0 ? (word & 0xFFFF0000) | value : (word & 0xFFFF) | ((uint)value << 16);
            m_registers[Key(FuncLocalBus, LocalBusRamArea, addr)] = word;
        }

        /// <summary>
        /// A bit-banged I2C bus (the master drives the lines, bytes most significant bit first,
        /// acknowledge on the ninth clock) and its byte-register parts.
        /// </summary>
        private sealed class I2CBus
        {
            private enum Phase { Idle, Receive, Send }

            private sealed class Part
            {
                public readonly byte[] Bytes = new byte[256];
                public byte Pointer;
            }

            private readonly Dictionary<int, Part> m_parts = new Dictionary<int, Part>();
            private Phase m_phase = Phase.Idle;
            private bool m_sda = true;
            private bool m_scl = true;
            private bool m_partLow;
            private bool m_ackSlot;
            private bool m_masterAck;
            private bool m_reading;
            private bool m_pointerNext;
            private Part m_part;
            private int m_bits;
            private int m_byte;

            /// <summary>The lines as sensed: SDA low while the master or the addressed part pulls it low.</summary>
            public ushort Lines
            {
                get { return (ushort)((m_sda && !m_partLow ? 1 : 0) | (m_scl ? 2 : 0)); }
            }

            public void Drive(ushort lines)
            {
                bool sda = (lines & 1) != 0;
                bool scl = (lines & 2) != 0;
                if (m_scl && scl && m_sda != sda)
                {
                    // SDA falling while SCL is high is a (repeated) start, rising a stop.
                    m_phase = sda ? Phase.Idle : Phase.Receive;
                    m_part = null;
                    m_bits = m_byte = 0;
                    m_partLow = m_ackSlot = m_reading = false;
                }
                else if (!m_scl && scl)
                {
                    if (m_phase == Phase.Receive && !m_ackSlot && m_bits < 8)
                    {
                        m_byte = (m_byte << 1) | (sda ? 1 : 0);
                        m_bits++;
                    }
                    else if (m_phase == Phase.Send && m_ackSlot)
                    {
                        m_masterAck = !sda;
                    }
                }
                else if (m_scl && !scl)
                {
                    ClockFell();
                }
                m_sda = sda;
                m_scl = scl;
            }

            private void ClockFell()
            {
                if (m_phase == Phase.Receive)
                {
                    if (m_ackSlot)
                    {
                        m_ackSlot = m_partLow = false;
                        m_bits = m_byte = 0;
                        if (m_reading)
                        {
                            m_phase = Phase.Send;
                            LoadByte();
                        }
                    }
                    else if (m_bits == 8)
                    {
                        Take((byte)m_byte);
                        m_ackSlot = m_partLow = true;
                    }
                }
                else if (m_phase == Phase.Send)
                {
                    if (!m_ackSlot)
                    {
                        m_bits++;
                        m_ackSlot = m_bits == 8;
                        m_partLow = !m_ackSlot && SendsLow();
                    }
                    else if (m_masterAck)
                    {
                        m_ackSlot = false;
                        LoadByte();
                    }
                    else
                    {
                        m_phase = Phase.Idle;
                        m_ackSlot = m_partLow = false;
                    }
                }
            }

            private void Take(byte value)
            {
                if (m_part == null)
                {
                    int address = value >> 1;
                    if (!m_parts.TryGetValue(address, out m_part))
                    {
                        m_part = new Part();
                        m_parts[address] = m_part;
                    }
                    m_reading = (value & 1) != 0;
                    m_pointerNext = !m_reading;
                }
                else if (m_pointerNext)
                {
                    m_part.Pointer = value;
                    m_pointerNext = false;
                }
                else
                {
                    m_part.Bytes[m_part.Pointer++] = value;
                }
            }

            private void LoadByte()
            {
                m_byte = m_part.Bytes[m_part.Pointer++];
                m_bits = 0;
                m_partLow = SendsLow();
            }

            private bool SendsLow()
            {
                return ((m_byte >> (7 - m_bits)) & 1) == 0;
            }
        }
    }
}
