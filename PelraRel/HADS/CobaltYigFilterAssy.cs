/// \file CobaltYigFilterAssy.cs
/// \date January 3, 2012
/// \brief Assembly class for TTA, Part Number B28218, Rev 1 core
/// filter.

using System;
using System.Diagnostics;
using System.Net;
using PelraRel.Physics.Logging;
using HADS;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
    /// \class CobaltYigFilterAssy
    /// \brief This class controls the core filter 
    /// assembly for Cobalt.
    /// \date January 3, 2012
    public class CobaltYigFilterAssy : LogicalMeasHW
    {
        #region LatchValues

        /// \brief Tune path fault detector latch 
        /// Read only latch..
        public EepromLatch YtfFaultDetLatch;

        /// \brief Tune path factory tuning coefficients latch.
        /// This latch sets read/write access to the 
        /// EEPROM sends the tuning coefficients for the 
        /// core filter.  
        /// It also sets the
        /// latch into the correct mode based on reading/writing.
        public EepromLatch YtfTuningCoefficientsLatch;

        /// \brief Path delay compensation coefficients latch.
        /// This latch reads the EEPROM and writes the delay 
        /// compensation values to the core filter.  It also sets the
        /// latch into the correct mode based on reading/writing.
        public EepromLatch YtfDelayCompCoefficientsLatch;

        #endregion

        #region Constants

        /// \brief Number of bytes used to store tuning path
        /// coefficients.
        private const int YTFCOEFFICIENTBYTELEN = 274;

        /// \brief Tune temperature field index.  This field is 16 
        /// bit signed integer specified in 100th DegC.
        /// This is one of several 2-byte values, so its 
        /// Byte array index is 2.
        private const int TUNETEMPINDEX = 2;

        /// \brief Tune date field index.  This field is 64-bit
        /// unsigned number of seconds since January 1, 1970.
        /// Because the previous field (Tmp field) is 2-bytes
        /// The Byte array index is 4.
        private const int TUNEDATETIMEINDEX = 4;

        /// \brief Tune DAC slope.  This field is a 32-bit 
        /// unsigned integer.  
        /// The Byte array index is 12.
        private const int TUNESLOPEINDEX = 12;

        /// \brief Tune DAC offset.  This field is a 16-bit
        /// integer.  The Byte array index is 16.
        private const int TUNEOFFSETINDEX = 16;

        /// \brief Tune path offset data starting index.  This
        /// field is an array of sixteen bit unsigned integers.
        /// The starting byte array index is
        /// 18.  The offset is 128 elements in length.
        private const int YTFOFFSETINDEX = 18;

        /// \brief Tune path indexing offset array length,
        /// 128 points.
        private const int YTFOFFSETLEN = 128;

        /// \brief Number of bytes used to store the delay
        /// compensation coefficients.
        private const int YTFDELAYCOMPBYTELEN = 78;

        /// \brief Delay compensation temperature index.  
        /// 16 bit signed integer specified in 100th DegC.
        /// This is one of several 2-byte values, so its 
        /// Byte array index is 2.
        private const int DELAYCOMPTEMPINDEX = 2;

        /// \brief Delay compensation date field index.  
        /// This field is 64-bit
        /// unsigned number of seconds since January 1, 1970.
        /// Because the previous field (Tmp field) is 2-bytes
        /// The Byte array index is 4.
        private const int DELAYCOMPDATETIMEINDEX = 4;

        /// \brief Is the coefficient aligned
        /// Because the previous field (date field) is 8-bytes
        /// The Byte array index is 12.
        private const int DELAYCOEFFSALIGNEDINDEX = 12;

        /// \brief First delay compensation byte coefficient field index.  
        /// This field is an array of eleven three byte values. 
        /// The Byte array index is 13.
        private const int DELAYCOMPBYTECOEFFINDEX = 13;

        /// \brief Delay compensation byte coefficient array length.
        /// Eleven structures 3 bytes long.
        private const int DELAYCOMPBYTECOEFFLEN = 33;

        /// \brief First delay compensation delay  compensation two byte coefficients
        /// field index.  This field is an array of eleven two
        /// byte values. The Byte array index is 46.
        private const int DELAYCOMPSHORTCOEFFINDEX = 46;

        /// \brief Delay compensation short coefficient array length.
        /// Eleven 2-byte values.
        private const int DELAYCOMPSHORTCOEFFLEN = 11;
        #endregion

        /// \brief Binds approriate latches whose underlying physical hardware
        /// section is supplied by interested classes.
        /// \param hwMgr Hardware manager object (interface used by 
        /// this method to bind the class).
        /// \date January 30, 2012
        public override void Bind(HardwareManager hwMgr)
        {
            // Each latch must be bound before any cal file read or write, because the data blocks
            // are built on these latches.
            YtfFaultDetLatch.Bind(hwMgr);
            YtfTuningCoefficientsLatch.Bind(hwMgr);
            YtfDelayCompCoefficientsLatch.Bind(hwMgr);
        }

        /// \copydoc LogicalHW::WriteCalFile
        public override void WriteCalFile(int fileN,
                                          BasicCalFile file)
        {
            // File numbers come from EepromCalDataEnum. An unknown number is only traced, not
            // thrown, so the caller gets no error and the file is left untouched.
            switch (fileN)
            {
                case EepromCalDataEnum.TuningCoefficientFileNum:
                    WriteCobaltYtfCoefficientAlignData(file);
                    break;
                case EepromCalDataEnum.AlignedDelayCompFileNum:
                    WriteCobaltYtfDelayCompAlignData(file);
                    break;
                case EepromCalDataEnum.FaultDetectiveFileNum:
                    WriteFaultDetectiveData(file, YtfFaultDetLatch);
                    break;
                default:
                    PhysicsTrace.Trace(TraceEventType.Information,
                        String.Format("CobaltYigFilterAssy::WriteCalFile: " + 
                        "File number {0} not supported", fileN));
                    break;
            }
            
        }

        /// \copydoc LogicalHW::ReadCalFile
        public override void ReadCalFile(int fileN,
                                         BasicCalFile file)
        {
            switch (fileN)
            {
                case EepromCalDataEnum.TuningCoefficientFileNum:
                    ReadCobaltYtfCoefficientAlignData(file);
                    break;
                case EepromCalDataEnum.AlignedDelayCompFileNum:
                    ReadCobaltYtfDelayCompAlignData(file);
                    break;
                case EepromCalDataEnum.FaultDetectiveFileNum:
                    // Fault detective data uses the shared base routine on the read-only fault
                    // latch rather than a local data block.
                    ReadFaultDetectiveData(file, YtfFaultDetLatch);
                    break;
                default:
                    PhysicsTrace.Trace(TraceEventType.Information,
                        String.Format("CobaltYigFilterAssy::ReadCalFile: " +
                        "File number {0} not supported", fileN));
                    break;
            }
        }
        /// \brief Writes tune path coefficients from align data file
        /// to the EEPROM.
        /// \param file A reference to a BaseCalFile.  When the object is
        /// passed to this function, it is expected to contain
        /// the Tune path tuning coeeficients, otherwise this
        /// function will throw an exception.  The data read is 
        /// written into the EEPROM.
        /// \date January 19, 2012
        private void WriteCobaltYtfCoefficientAlignData(BasicCalFile file)
        {
            Double rawValue;
            YtfCoefficientAlignData dataBlock;
            Int16ToUInt16 ND_val16;
            Int32ToUInt32 ND_val32;

            // The file must hold exactly 128 offset entries plus temperature, date, slope and
            // offset: 128 + 4 = 132 indices. Any other count throws before anything is written to
            // the EEPROM.
            if ((file.Indices == null) ||
                (file.Indices.Count != (
                    ((EepromCalDataEnum.LastYtfOffsetIndex -
                    EepromCalDataEnum.FirstYtfOffsetIndex + 1) + 4))))
            {
                // enum starts at 0
                string msg = String.Format("CobaltYigFilterAssy::WriteYtfCoefficientAlignData: " +
                    "{0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }
            // A fresh block is used, so any index that the loop does not visit is written as the
            // block's default value.
            dataBlock = new YtfCoefficientAlignData(YtfTuningCoefficientsLatch);
            foreach (int i in file.Indices)
            {
                rawValue = file[i];
                switch (i)
                {
                    case EepromCalDataEnum.TuneTemperatureIndex:
                        // Temperature is stored in hundredths of a degree and rounded by adding
                        // 0.5 before the cast. For example, 23.456 becomes 2345.6 + 0.5 = 2346.1,
                        // which is stored as 2346. The value must fit in Int16.
                        dataBlock.TuneTemp = IPAddress.HostToNetworkOrder(
                            (Int16)((rawValue * 100.0) + 0.5));
                        break;
                    case EepromCalDataEnum.TuneDateTimeIndex:
                        // The date is converted by EepromConverter and stored as-is; no byte swap
                        // is applied here, unlike the other fields.
                        dataBlock.TuneDateTime = (ulong)EepromConverter.ConvertCalDataToEepromData(rawValue, 
                            EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalDataEnum.TuneSlopeIndex:
                        // HostToNetworkOrder has no unsigned overload. The unsigned slope is
                        // therefore passed through the signed field of this pair so its bytes are
                        // swapped to big-endian.
                        ND_val32 = new Int32ToUInt32();
                        ND_val32.UInt32Field = (uint)rawValue;
                        ND_val32.Int32Field = IPAddress.HostToNetworkOrder(ND_val32.Int32Field);
                        dataBlock.TuneSlope = ND_val32.UInt32Field;
                        break;
                    case EepromCalDataEnum.TuneOffsetIndex:
                        dataBlock.TuneOffset = IPAddress.HostToNetworkOrder((Int16)rawValue);
                        break;
                    default:
                        // Indices 4 to 131 map to YtfOffsets 0 to 127. Any other index throws, so
                        // the file may carry no extra rows.
                        if ((i >= EepromCalDataEnum.FirstYtfOffsetIndex) &&
                            (i <= EepromCalDataEnum.LastYtfOffsetIndex))
                        {
                            // Each offset is swapped through the signed view for the same reason
                            // as the slope, since there is no unsigned byte-order overload.
                            ND_val16 = new Int16ToUInt16();
                            ND_val16.UInt16Field = (ushort)rawValue;
                            ND_val16.Int16Field =
                                    IPAddress.HostToNetworkOrder(ND_val16.Int16Field);
                            dataBlock.YtfOffsets[i -
                                    EepromCalDataEnum.FirstYtfOffsetIndex] =
                                    ND_val16.UInt16Field;
                        }
                        else
                        {
                            string msg = String.Format("CobaltYigFilterAssy::WriteYtfCoefficientAlignData: " +
                                    "{0}; DataTable overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
            // compute checksum
            dataBlock.CheckSum = IPAddress.HostToNetworkOrder(dataBlock.ComputeCheckSum());
            dataBlock.Write();
        }

        /// \brief Reads tune path coefficients from the EEFPOM
        /// and writes the results into the align data file.
        /// object.
        /// \param file A reference to a BaseCalFile.  When the object is
        /// passed to this function, it is expected to contain
        /// the Tune path tuning coeeficients, otherwise this
        /// function will throw an exception.  The data read is 
        /// read from the EEPROM is stored into the align data file.
        /// \date January 19, 2012
        private void ReadCobaltYtfCoefficientAlignData(BasicCalFile file)
        {
            YtfCoefficientAlignData dataBlock;
            Int16ToUInt16 ND_val16;
            Int32ToUInt32 ND_val32;


            // The same 132-index check as the write path applies, so a file from another layout is
            // rejected before the EEPROM is read.
            if ((file.Indices == null) ||
                (file.Indices.Count != (
                    ((EepromCalDataEnum.LastYtfOffsetIndex -
                    EepromCalDataEnum.FirstYtfOffsetIndex + 1) + 4))))
            {
                // enum starts at 0
                string msg = String.Format("CobaltYigFilterAssy::ReadYtfCoefficientAlignData: " +
                    "{0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }

            dataBlock = new YtfCoefficientAlignData(YtfTuningCoefficientsLatch);
            // read data from the eeprom
            dataBlock.Read();
            // validate checksum
            if (IPAddress.NetworkToHostOrder(dataBlock.CheckSum) !=
                dataBlock.ComputeCheckSum())
            {
                string msg = String.Format("CobaltYigFilterAssy::ReadYtfCoefficientAlignData: " +
                    "{0} Checksum failure", YtfTuningCoefficientsLatch.Name);
                throw new Exception(msg);
            }

            // read data into align data file
            foreach (int i in file.Indices)
            {
                switch (i)
                {
                    case EepromCalDataEnum.TuneTemperatureIndex:
                        // The stored value is in hundredths of a degree; 2346 reads back as 23.46.
                        file[i] = (double)(IPAddress.NetworkToHostOrder(
                            dataBlock.TuneTemp) / 100.0);
                        break;
                    case EepromCalDataEnum.TuneDateTimeIndex:
                        file[i] = EepromConverter.ConvertEepromDataToCalData(dataBlock.TuneDateTime);
                        break;
                    case EepromCalDataEnum.TuneSlopeIndex:
                        ND_val32 = new Int32ToUInt32();
                        ND_val32.UInt32Field = dataBlock.TuneSlope;
                        ND_val32.Int32Field = IPAddress.NetworkToHostOrder(ND_val32.Int32Field);
                        // The slope is swapped back through the signed view and returned as an
                        // unsigned value, so large slopes stay positive.
                        file[i] = ND_val32.UInt32Field;
                        break;
                    case EepromCalDataEnum.TuneOffsetIndex:
                        file[i] = IPAddress.NetworkToHostOrder(dataBlock.TuneOffset);
                        break;
                    default:
                        if ((i >= EepromCalDataEnum.FirstYtfOffsetIndex) &&
                            (i <= EepromCalDataEnum.LastYtfOffsetIndex))
                        {
                            // Offsets are reversed the same way as on write; the file index minus
                            // 4 gives the array slot.
                            ND_val16 = new Int16ToUInt16();
                            ND_val16.UInt16Field = dataBlock.YtfOffsets[i -
                                    EepromCalDataEnum.FirstYtfOffsetIndex];
                            ND_val16.Int16Field =
                                    IPAddress.NetworkToHostOrder(ND_val16.Int16Field);
                            file[i] = ND_val16.UInt16Field;
                        }
                        else
                        {
                            string msg = String.Format("CobaltYigFilterAssy::ReadYtfCoefficientAlignData: " +
                                    "{0}; DataTable overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
        }

        /// \brief Writes tune path coefficients from align data file
        /// to the EEPROM.
        /// \param file A reference to a BaseCalFile.  When the object is
        /// passed to this function, it is expected to contain
        /// the tune path delay compensation data, otherwise this
        /// function will throw an exception.  The data read from the align data file
        /// is written into the EEPROM.
        /// \date January 19, 2012
        private void WriteCobaltYtfDelayCompAlignData(BasicCalFile file)
        {
            YtfDelayCompAlignData dataBlock;
            Int16ToUInt16 ND_val16;
            Double rawValue;

            // The delay comp file must hold LastDelayCompIndex + 1 = 6 + 33 + 11 = 50 indices.
            // Indices 3 to 5 are accepted but carry no EEPROM data.
            if ((file.Indices == null) ||
                (file.Indices.Count != (EepromCalDataEnum.LastDelayCompIndex + 1)))
            {
                string msg = String.Format("CobaltYigFilterAssy::WriteYtfDelayCompAlignData: " +
                    "{0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }
            // Fields that the loop does not fill keep their defaults in the written block.
            dataBlock = new YtfDelayCompAlignData(YtfDelayCompCoefficientsLatch);
            foreach (int i in file.Indices)
            {
                rawValue = file[i];
                switch (i)
                {
                    case EepromCalDataEnum.DelayCompTemperatureIndex:
                        // The temperature is rounded to hundredths of a degree exactly as in the
                        // tuning block.
                        dataBlock.DelayTemp = IPAddress.HostToNetworkOrder((Int16)
                            ((rawValue * 100.0) + 0.5));
                        break;
                    case EepromCalDataEnum.DelayCompDateTimeIndex:
                        dataBlock.DelayDateTime = 
                            (ulong)EepromConverter.ConvertCalDataToEepromData(rawValue, 
                            EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalDataEnum.DelayCompAlignedIndex:
                        // The aligned flag is stored as a single byte, so only 0 to 255 survive
                        // the cast.
                        dataBlock.DelayCoeffsAligned = (byte)rawValue;
                        break;
                    default:
                        // Indices 3 to 49 pass the range test. Only indices 6 and above are
                        // stored, and 3 to 5 are silently skipped.
                        if ((i > EepromCalDataEnum.DelayCompAlignedIndex) &&
                            (i <= EepromCalDataEnum.LastDelayCompIndex))
                        {
                            if (i >= EepromCalDataEnum.FirstDelayCompIndex)
                            {
                                ND_val16 = new Int16ToUInt16();
                                // Coefficients come in groups of four per step: step, slope, ramp
                                // (one byte each) and ramp time (two bytes). For example, i = 13
                                // gives chNum 7, step 1, item 3, which is ramp time slot 1. i = 10
                                // gives chNum 4, step 1, item 0, which is byte slot 3.
                                int chNum = i - EepromCalDataEnum.FirstDelayCompIndex;
                                int step = chNum / (EepromCalDataEnum.RampTimeCoeffOffset + 1);
                                int item = chNum % (EepromCalDataEnum.RampTimeCoeffOffset + 1);
                                if (item == EepromCalDataEnum.RampTimeCoeffOffset)
                                {
                                    int dataBlockIndex = step;
                                    // Ramp time is the only two-byte coefficient, so it is swapped
                                    // to big-endian through the signed view.
                                    ND_val16.UInt16Field = (ushort)rawValue;
                                    ND_val16.Int16Field =
                                            IPAddress.HostToNetworkOrder(ND_val16.Int16Field);
                                    dataBlock.DelayShortCoeffs[dataBlockIndex] = ND_val16.UInt16Field;
                                }
                                else
                                {
                                    // The three byte coefficients of a step are packed next to
                                    // each other, so the slot is step * 3 + item.
                                    int dataBlockIndex = step * 3 + item;
                                    dataBlock.DelayByteCoeffs[dataBlockIndex] = (byte)rawValue;
                                }
                            }
                        }
                        else
                        {
                            string msg = String.Format("CobaltYigFilterAssy::WriteYtfDelayCompAlignData: " +
                                    "{0}; DataTable overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
            // compute checksum
            dataBlock.CheckSum = IPAddress.HostToNetworkOrder(dataBlock.ComputeCheckSum());
            dataBlock.Write();
        }

        /// \brief Reads tune path delay compensation coefficients 
        /// from the EEFPOM and writes the results into the
        /// align data file.
        /// \param  file A reference to a BaseCalFile.  When the object is
        /// passed to this function, it is expected to contain
        /// the tune path delay compensation data, otherwise this
        /// function will throw an exception.  The data read from 
        /// the EEPROM is
        /// written into the align data file.
        /// \date January 19, 2012
        private void ReadCobaltYtfDelayCompAlignData(BasicCalFile file)
        {
            YtfDelayCompAlignData dataBlock;
            Int16ToUInt16 ND_val16;

            if ((file.Indices == null) ||
                (file.Indices.Count != (EepromCalDataEnum.LastDelayCompIndex + 1)))
            {
                string msg = String.Format("CobaltYigFilterAssy::ReadYtfDelayCompAlignData: " +
                    "{0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }

            // A fresh block is filled by Read from the delay comp latch.
            dataBlock = new YtfDelayCompAlignData(YtfDelayCompCoefficientsLatch);
            // read data from the eeprom
            dataBlock.Read();
            // validate checksum
            if (IPAddress.NetworkToHostOrder(dataBlock.CheckSum) !=
                dataBlock.ComputeCheckSum())
            {
                string msg = String.Format("CobaltYigFilterAssy::ReadYtfDelayCompAlignData: " +
                    "{0} Checksum failure", YtfDelayCompCoefficientsLatch.Name);
                throw new Exception(msg);
            }

            // read the cal file
            foreach (int i in file.Indices)
            {
                switch (i)
                {
                    case EepromCalDataEnum.DelayCompTemperatureIndex:
                        // The temperature is read back from hundredths of a degree, for example
                        // 2346 becomes 23.46.
                        file[i] = (double)(IPAddress.NetworkToHostOrder(
                            dataBlock.DelayTemp) / 100.0);
                        break;
                    case EepromCalDataEnum.DelayCompDateTimeIndex:
                        file[i] = 
                            EepromConverter.ConvertEepromDataToCalData(dataBlock.DelayDateTime);
                        break;
                    case EepromCalDataEnum.DelayCompAlignedIndex:
                        file[i] = dataBlock.DelayCoeffsAligned;
                        break;
                    default:
                        if ((i > EepromCalDataEnum.DelayCompAlignedIndex) &&
                            (i <= EepromCalDataEnum.LastDelayCompIndex))
                        {
                            // Indices 3 to 5 are left unchanged in the file.
                            if (i >= EepromCalDataEnum.FirstDelayCompIndex)
                            {
                                ND_val16 = new Int16ToUInt16();
                                int chNum = i - EepromCalDataEnum.FirstDelayCompIndex;
                                // The same four-per-step split as on write: chNum / 4 is the step
                                // and chNum % 4 is the item.
                                int step = chNum / (EepromCalDataEnum.RampTimeCoeffOffset + 1);
                                int item = chNum % (EepromCalDataEnum.RampTimeCoeffOffset + 1);
                                if (item == EepromCalDataEnum.RampTimeCoeffOffset)
                                {
                                    int dataBlockIndex = step;
                                    ND_val16.UInt16Field =
                                            dataBlock.DelayShortCoeffs[dataBlockIndex];
                                    ND_val16.Int16Field =
                                            IPAddress.HostToNetworkOrder(ND_val16.Int16Field);
                                    file[i] = ND_val16.UInt16Field;
                                }
                                else
                                {
                                    // The byte coefficients need no byte swap.
                                    int dataBlockIndex = step * 3 + item;
                                    file[i] =
                                        dataBlock.DelayByteCoeffs[dataBlockIndex];
                                }
                            }
                        }
                        else
                        {
                            string msg = String.Format("CobaltYigFilterAssy::ReadYtfDelayCompAlignData: " +
                                    "{0}; DataTable overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
        }

        /// \class YtfCoefficientAlignData
        /// \brief A instance of this class 
        /// is a data block for core filter EEPROM.
        /// \date January 26, 2012
        private class YtfCoefficientAlignData : EepromCalData
        {
            #region Public Members

            /// \brief The tune temperature,  in
            /// hundredths of Centegrade.
            public short TuneTemp;
            /// \brief The tune date.  This is
            /// represented as a 64 bit unsigned integer while the 
            /// electronic equivalent is a signed integer.
            public ulong TuneDateTime;

            /// \brief The tune slope.  Again it is
            /// a 32 bit integer whereas the electronic equivalent 
            /// uses a signed integer.
            public uint TuneSlope;

            /// \brief The tune offset.  This field is a signed 
            /// integer value. 
            public short TuneOffset;

            /// \brief This field is an array of
            /// one hundred twenty-eight uint16 values corresponding
            /// to the offsets for the tune path.
            public ushort[] YtfOffsets;
            #endregion

            /// \brief A constructor
            /// \param eepromLatch The latch that interfaces to the EEPROM.
            /// \date January 26, 2012
            public YtfCoefficientAlignData(EepromLatch
                eepromLatch) :
                base(eepromLatch, YTFCOEFFICIENTBYTELEN)
            {
                YtfOffsets = new ushort[YTFOFFSETLEN];
            }

            /// \copydoc ConfigEepromData::Synchronize
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // BitConverter uses host byte order, so the fields keep the EEPROM's
                    // big-endian bytes unchanged. Callers swap them when they convert.
                    TuneTemp = BitConverter.ToInt16(m_EepromData, TUNETEMPINDEX);
                    TuneDateTime = BitConverter.ToUInt64(m_EepromData, TUNEDATETIMEINDEX);
                    TuneSlope = BitConverter.ToUInt32(m_EepromData, TUNESLOPEINDEX);
                    TuneOffset = BitConverter.ToInt16(m_EepromData, TUNEOFFSETINDEX);
                    // 128 ushorts are copied as 256 raw bytes starting at byte 18, ending at byte
                    // 274, which fills the block.
                    System.Buffer.BlockCopy(m_EepromData, YTFOFFSETINDEX,
                            YtfOffsets, 0,
                            (YTFOFFSETLEN * sizeof(ushort)));
                }
                else
                {
                    // Each field is written back at its fixed offset: temperature at 2, date at 4,
                    // slope at 12, offset at 16, and the offset table at 18.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(TuneTemp),
                            0,
                            m_EepromData,
                            TUNETEMPINDEX,
                            sizeof(short));
                    System.Buffer.BlockCopy(BitConverter.GetBytes(TuneDateTime),
                            0,
                            m_EepromData,
                            TUNEDATETIMEINDEX,
                            sizeof(ulong));
                    System.Buffer.BlockCopy(BitConverter.GetBytes(TuneSlope),
                            0,
                            m_EepromData,
                            TUNESLOPEINDEX,
                            sizeof(uint));
                    System.Buffer.BlockCopy(BitConverter.GetBytes(TuneOffset),
                            0,
                            m_EepromData,
                            TUNEOFFSETINDEX,
                            sizeof(short));
                    System.Buffer.BlockCopy(YtfOffsets,
                            0,
                            m_EepromData,
                            YTFOFFSETINDEX,
                            (YTFOFFSETLEN * sizeof(ushort)));
                }
            }
        }

        /// \class YtfDelayCompAlignData
        /// \brief A instance of this class 
        /// is a data block for core filter EEPROM.
        /// \date January 26, 2012
        private class YtfDelayCompAlignData : EepromCalData
        {
            #region Public Members

            /// \brief Core filter delay compensation temperature,
            /// in hundredths Centegrade.
            /// This is represented as a 16 bit integer.
            public short DelayTemp;
            /// \brief Core filter delay compensation date.  This is
            /// represented as a 64 bit unsigned integer while the 
            /// electronic equivalent is a signed integer.
            public ulong DelayDateTime;
            /// \brief Flag telling whether the delay compensation
            /// coefficients are aligned.
            public byte DelayCoeffsAligned;
            /// \brief This array of 33
            /// bytes contains the eleven three byte values.
            /// The index order is Step Offset, Slope, Ramp.
            public byte[] DelayByteCoeffs;

            /// \brief This short contains the data 
            /// for the ramp time of each structure.
            public ushort[] DelayShortCoeffs;
            #endregion


            /// \brief A constructor
            /// \param eepromLatch The latch that interfaces to the EEPROM.
            /// \date January 26, 2012
            public YtfDelayCompAlignData(EepromLatch
                eepromLatch) :
                base(eepromLatch, YTFDELAYCOMPBYTELEN)
            {
                DelayByteCoeffs = new byte[DELAYCOMPBYTECOEFFLEN];
                DelayShortCoeffs = new ushort[DELAYCOMPSHORTCOEFFLEN];
            }

            /// \copydoc ConfigEepromData::Synchronize
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    DelayTemp = BitConverter.ToInt16(m_EepromData,
                        DELAYCOMPTEMPINDEX);
                    DelayDateTime = BitConverter.ToUInt64(m_EepromData,
                        DELAYCOMPDATETIMEINDEX);
                    DelayCoeffsAligned = m_EepromData[DELAYCOEFFSALIGNEDINDEX];
                    // Byte coefficients are copied as they stand. The short coefficients are
                    // copied as raw bytes, so the length is 11 * 2 = 22.
                    System.Buffer.BlockCopy(m_EepromData, DELAYCOMPBYTECOEFFINDEX,
                            DelayByteCoeffs, 0,
                            DELAYCOMPBYTECOEFFLEN);
                    System.Buffer.BlockCopy(m_EepromData, DELAYCOMPSHORTCOEFFINDEX,
                            DelayShortCoeffs, 0,
                            (DELAYCOMPSHORTCOEFFLEN * sizeof(ushort)));
                }
                else
                {
                    // The flag byte is placed directly, since it needs no conversion.
                    m_EepromData[DELAYCOEFFSALIGNEDINDEX] = DelayCoeffsAligned;
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DelayTemp),
                            0,
                            m_EepromData,
                            DELAYCOMPTEMPINDEX,
                            sizeof(short));
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DelayDateTime),
                            0,
                            m_EepromData,
                            DELAYCOMPDATETIMEINDEX,
                            sizeof(ulong));
                    System.Buffer.BlockCopy(DelayByteCoeffs,
                            0,
                            m_EepromData,
                            DELAYCOMPBYTECOEFFINDEX,
                            DELAYCOMPBYTECOEFFLEN);
                    System.Buffer.BlockCopy(DelayShortCoeffs,
                            0,
                            m_EepromData,
                            DELAYCOMPSHORTCOEFFINDEX,
                            (DELAYCOMPSHORTCOEFFLEN * sizeof(ushort)));
                }
            }
        }

        /// \class EepromCalDataEnum
        /// \brief This Enum class is a list of the
        /// variable in the DataTable file and then specified 
        /// in the landing zone variables.
        /// \date January 26, 2012
        private static class EepromCalDataEnum
        {
            /// <summary>
            /// Tuning file indices: 0 to 3 are scalars and 4 to 131 are the 128 offsets.
            /// </summary>
            public const int TuneTemperatureIndex = 0;
            public const int TuneDateTimeIndex = 1;
            public const int TuneSlopeIndex = 2;
            public const int TuneOffsetIndex = 3;
            public const int FirstYtfOffsetIndex = 4;
            public const int LastYtfOffsetIndex = FirstYtfOffsetIndex + YTFOFFSETLEN - 1;
            /// <summary>
            /// Delay comp file indices share the numbering from 0. Indices 3 to 5 are not used,
            /// coefficients start at 6, and the last is 6 + 44 - 1 = 49.
            /// </summary>
            public const int DelayCompTemperatureIndex = 0;
            public const int DelayCompDateTimeIndex = 1;
            public const int DelayCompAlignedIndex = 2;
            public const int FirstDelayCompIndex = 6;
            public const int LastDelayCompIndex = FirstDelayCompIndex + DELAYCOMPBYTECOEFFLEN + DELAYCOMPSHORTCOEFFLEN - 1;
            /// <summary>
            /// These are item positions within each group of four delay coefficients.
            /// RampTimeCoeffOffset + 1 is the group size.
            /// </summary>
            public const int StepCoeffOffset = 0;
            public const int SlopeCoeffOffset = 1;
            public const int RampCoeffOffset = 2;
            public const int RampTimeCoeffOffset = 3;
            public const int TuningCoefficientFileNum = 254;
            public const int DelayCompCoefficientFileNum = 255;
            public const int FaultDetectiveFileNum = 256;
            public const int AlignedDelayCompFileNum = 194;
        }
    }
}
