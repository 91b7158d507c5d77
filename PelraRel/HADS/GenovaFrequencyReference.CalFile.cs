using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
        #region #Wrapper Class: GenovaFrequencyReferenceLiteP4#

        /// <summary>
        /// This is the wrapper class for handling the Genova Frequency Reference Lite and detail calculation for frequency correction.
        /// </summary>
        public class GenovaFrequencyReferenceLiteP4 : GenovaFrequencyReferenceLiteP3
        {
            public GenovaFrequencyReferenceLiteP4()
            {
            }

            private void TCXOTimebase10MHzRowChanged(Object sender, CalFileChangedEventArgs e)
            {
            }

            protected override void Timebase10MHzRowChanged(Object sender, CalFileChangedEventArgs e)
            {
                int fileN = e.Index;
                if (1 == fileN)
                {
                    // The value arrives boxed as a double and is unboxed first, then truncated
                    // toward zero to a DAC count. Only field index 1 sets the DAC; other indices
                    // are ignored.
                    uint counts = (uint)((double)e.Value);
                    InternalTimebaseDacValue = counts;
                }
            }
        }
        #endregion

        #region #Wrapper Class: GenovaFrequencyReferenceLiteP5#

        /// <summary>
        /// This is the wrapper class for handling the Genova Frequency Reference Lite and detail calculation for frequency correction.
        /// </summary>
        public class GenovaFrequencyReferenceLiteP5 : GenovaFrequencyReferenceLiteP4
        {

            #region #Private ENUM#

            /// <summary>
            /// <para>Used as CalFile #s, starting indices, or readwrite passwords in EEPROM Cal Data</para> 
            /// <para>Depends on Eeprom Files and field indices defintion in the respective calibration file</para>
            /// </summary>
            private enum EepromCalDataEnum
            {
                /// <summary>
                /// This is the index of a field in the 10 MHz timebase frequency DAC/Offset file
                /// </summary>
                FreqDACIndex = 1,
                /// <summary>
                /// This is a file number in the 10 MHz timebase frequency DAC CalFile specific to Genova FRL P5,
                /// !!!but this only applies to Eeprom Cal Files!!!
                /// </summary>
                TimebaseFreqFileNum = 600,
                /// <summary>
                /// This is the index of a field in the 10 MHz Timebase Offset file
                /// </summary>
                Timebase10MHzOffsetIndex = 1,
                /// <summary>
                /// This is a file number in the 10 MHz TimebaseOffset CalFile specific to GRF P5
                /// </summary>
                Reference10MHzTimebaseOffsetFileNum = 613,

            }
            #endregion

            #region Private Class FreqOffsetData

            /// <summary>
            ///  This is the data class that reflects the Ref10MHzOffsetAdjust structure stored in the eeprom of Genova FRL P5.
            /// </summary>
            private class FreqOffsetData : EepromCalData
            {
                /// <summary>
                /// Time and Date of the calibration when 10MHzTimebaseOffsetAdjust is synthesized, do not parse this value inside this structure
                /// </summary>
                public UInt64 DateTime;

                /// <summary>
                /// This is the 16bits DAC value writing to the 10 MHz Timebase Offset Adjust latch.
                /// </summary>
                public UInt16 FreqOffset;

                public FreqOffsetData(EepromLatch eepromLatch)
                    : base(eepromLatch, FREQOffsetBYTELEN)
                {
                }

                /// <summary>
                /// Implement Repository Synchronize() method, for parsing byte array to fields or vice verser.
                /// </summary>
                /// <param name="direction">Synchronization direction</param>
                public override void Synchronize(EepromCalDataSyncOptions direction)
                {

                    if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                    {
                        // The layout is bytes 2..9 for the date and bytes 10..11 for the offset,
                        // within the 12-byte buffer. Bytes 0..1 are left to the base class, and
                        // both directions must keep these offsets matched.
                        DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                        FreqOffset  = BitConverter.ToUInt16(m_EepromData, 10);
                    }
                    else
                    {
                        // The reverse of the parse above writes the fields back into the same byte
                        // positions. BitConverter uses host byte order, so any big-endian
                        // conversion has to be done on the field value before this runs.
                        Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, 8);
                        Buffer.BlockCopy(BitConverter.GetBytes(FreqOffset), 0, m_EepromData, 10, 2);
                    }

                }
            }
            #endregion

            #region Extended Functionality
            /// <summary>
            /// <para>This is the eeprom lacth that writes 10 MHz Timebase Offset Adjust parameter to the device.</para>
            /// </summary>
            public EepromLatch Ref10MHzOffsetAdjustLatch;

            /// <summary>
            /// Byte Length of Frequency DAC Adjust Parameter.
            /// </summary>
            const int FREQDACBYTELEN = 12;

            /// <summary>
            /// Index of Frequency DAC Adjust Parameter.
            /// </summary>
            const int FREQDACINDEX = 10;

            /// <summary>
            /// Byte Length of Frequency Offset Adjust Parameter.
            /// </summary>
            const int FREQOffsetBYTELEN = 12;

            /// <summary>
            /// Index of Frequency Offset Adjust Parameter.
            /// </summary>
            const int FREQOffsetINDEX = 10;

            /// <summary>
            /// This is the constructor of GenovaFrequencyReferenceLiteP5-wrapper of the 3G LITE.
            /// </summary>
            public GenovaFrequencyReferenceLiteP5()
            {

            }

            /// <summary>
            /// Add the implementation of bind to remaining Eeprom Latch.
            /// </summary>
            /// <param name="hwMgr"></param>
            public override void Bind(HardwareManager hwMgr)
            {
                // The base latches are bound first, then the offset latch that this class adds; a
                // read or write before Bind has no bound latch to use.
                base.Bind(hwMgr);
                Ref10MHzOffsetAdjustLatch.Bind(hwMgr);
            }

            public override void SetTBControl(bool arg)
            {
                if (arg)
                {
                    // true writes 1 and false writes 0 to TBVregLatch.
                    TBVregLatch.Set((uint)1, false);
                }
                else
                {
                    TBVregLatch.Set((uint)0, false);
                }
            }
            #endregion

            #region #Overrides#

            /// <summary>
            /// Specific implementation of reading ADC by different reference frequencies
            /// </summary>
            /// <param name="diagMuxSelection">diagMux selection</param>
            /// <param name="scalingValue">voltage scaling</param>
            /// <returns>the voltage i.e, the value waited to be to measured.</returns>
            protected override double ReadDiagADC(int diagMuxSelection, double scalingValue)
            {
                double value = 0;
                uint count = 0;
                // The mux is selected before the ADC is read, so the count belongs to the selected
                // channel. Volts are count × DiagADCCountToVoltScaling × scalingValue.
                DiagMuxLatch.Set(diagMuxSelection, false);
                DiagADCChan3Latch.Get(ref count);
                value = count * DiagADCCountToVoltScaling;
                value *= scalingValue;
                return value;
            }

            /// <summary>
            /// Specific implementation of reading ADC by different reference frequencies
            /// </summary>
            /// <param name="diagMuxSelection">diagMux selection</param>
            /// <returns>the raw ADC count i.e, the value waited to be to measured.</returns>
            protected override uint ReadDiagADCRaw(int diagMuxSelection)
            {
                uint count = 0;
                DiagMuxLatch.Set(diagMuxSelection, false);
                DiagADCChan3Latch.Get(ref count);
                return count;
            }

            /// <summary>
            /// Writing calibration data of frequency reference file to the instrument.
            /// </summary>
            /// <param name="fileN">file number</param>
            /// <param name="file">basic file structure</param>
            public override void WriteCalFile(int fileN, BasicCalFile file)
            {
                // Only files 600 and 613 are handled. Other numbers are logged at Information
                // level and ignored, not reported as errors.
                switch (fileN)
                {
                    case (int)EepromCalDataEnum.TimebaseFreqFileNum: //10MHz Timebase Freq DAC Adjust
                        Write10MHzFreqDACAdjust(file);
                        break;
                    case (int)EepromCalDataEnum.Reference10MHzTimebaseOffsetFileNum: //10MHz Timebase Freq Offset Adjust.
                        Write10MHzTimeBaseOffsetAdjust(file);
                        break;
                    default:
                        PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::WriteCalFile: File number {0} not supported", fileN));
                        break;
                }

            }

            /// <summary>
            /// Reading calibration data of frequency reference file to the instrument.
            /// </summary>
            /// <param name="fileN">file number</param>
            /// <param name="file">basic file structure</param>
            public override void ReadCalFile(int fileN, BasicCalFile file)
            {
                switch (fileN)
                {
                    case (int)EepromCalDataEnum.TimebaseFreqFileNum: //10MHz Timebase Freq DAC Adjust
                        Read10MHzFreqDACAdjust(file);
                        // Update is called only after a successful read. An unsupported file
                        // number is traced and the file is left unchanged, without throwing.
                        file.Update();
                        break;
                    case (int)EepromCalDataEnum.Reference10MHzTimebaseOffsetFileNum: //10MHz Timebase Freq Offset Adjust.
                        Read10MHzTimeBaseOffsetAdjust(file);
                        file.Update();
                        break;
                    default:
                        PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::ReadCalFile: File number {0} not supported", fileN));
                        break;
                }


            }

            #endregion

            #region #Read & Write Eeprom Parameters#

            /// <summary>
            /// This method is specific for GRFP5 ugprade timebase offset ajust
            /// </summary>
            /// <param name="file"></param>
            protected void Write10MHzTimeBaseOffsetAdjust(BasicCalFile file)
            {
                //If reading calibration file after file count check up.
                if (null == file.Indices || file.Indices.Count != 2)
                {
                    string msg = string.Format("GenovaFrequencyReference::Write10MHzTimeBaseOffsetAdjust: {0}; DataTable count error", file.FileName);
                    throw new Exception(msg);
                }

                FreqOffsetData ref10MHzOffsetAdjustData = new FreqOffsetData(Ref10MHzOffsetAdjustLatch);

                //At this point, we should have a date and correct data table size
                foreach (int entryIdx in file.Indices)
                {
                    double calFileValue = file.GetValue(entryIdx);
                    switch (entryIdx)
                    {
                        case 0:
                            ref10MHzOffsetAdjustData.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(calFileValue, EepromConverter.EepromDataType.UInt64);
                            break;
                        case (int)EepromCalDataEnum.Timebase10MHzOffsetIndex:
                            // The offset is stored big-endian: the value is cut to 16 bits and its
                            // bytes swapped. For example, 0x1234 becomes 0x3412 in memory on a
                            // little-endian host. A cal value outside 0..65535 is truncated rather
                            // than rejected.
                            ref10MHzOffsetAdjustData.FreqOffset = (UInt16)IPAddress.HostToNetworkOrder((Int16)(UInt16)calFileValue);
                            break;
                        default:
                            string msg = string.Format("GenovaFrequencyReference::Write10MHzOffsetAdjust: {0}; DataTable overflow", file.FileName);
                            throw new Exception(msg);
                    }
                }

                // The checksum is computed over the buffer after all fields are set, then stored
                // in network byte order; the read path converts it back with NetworkToHostOrder
                // before comparing, so both sides must use the same order.
                ref10MHzOffsetAdjustData.CheckSum = IPAddress.HostToNetworkOrder(ref10MHzOffsetAdjustData.ComputeCheckSum());


                // The write happens only after every field and the checksum are filled in. An
                // exception in the loop above leaves the EEPROM untouched.
                ref10MHzOffsetAdjustData.Write();
            }

            /// <summary>
            /// This method is specific for GRFP5 timebase offset ajust
            /// </summary>
            /// <param name="file"></param>
            protected void Read10MHzTimeBaseOffsetAdjust(BasicCalFile file)
            {
                //If reading calibration file after file count check up.
                if (null == file.Indices || file.Indices.Count != 2)
                {
                    string msg = string.Format("GenovaFrequencyReference::Read10MHzOffsetAdjust: {0}; DataTable count error", file.FileName);
                    throw new Exception(msg);
                }

                //Define eepromdata container
                FreqOffsetData ref10MHzOffsetAdjustData = new FreqOffsetData(Ref10MHzOffsetAdjustLatch);

                //Read eeprom data
                ref10MHzOffsetAdjustData.Read();

                //Validate data Checksum
                if (IPAddress.NetworkToHostOrder(ref10MHzOffsetAdjustData.CheckSum) != ref10MHzOffsetAdjustData.ComputeCheckSum())
                {
                    string msg = string.Format("GenovaFrequencyReference::Read10MHzOffsetAdjust: {0} Checksum failure", Ref10MHzFreqDACAdjustLatch.Name);
                    throw new Exception(msg);
                }

                //At this point, we should have a date and correct data table size
                foreach (int entryIdx in file.Indices)
                {
                    switch (entryIdx)
                    {
                        case 0:
                            file[entryIdx] = EepromConverter.ConvertEepromDataToCalData(ref10MHzOffsetAdjustData.DateTime);
                            break;
                        case (int)EepromCalDataEnum.Timebase10MHzOffsetIndex:
                            LogicalMeasHW.Int16ToUInt16 d = new LogicalMeasHW.Int16ToUInt16();
                            d.UInt16Field = ref10MHzOffsetAdjustData.FreqOffset;
                            // This undoes the swap made on write. The 16-bit pattern is swapped
                            // through the Int16 view of the union, then read back as unsigned, so
                            // a stored 0x3412 yields 4660.
                            d.Int16Field = IPAddress.NetworkToHostOrder(d.Int16Field);
                            file[entryIdx] = d.UInt16Field;
                            break;
                        default:
                            string msg = string.Format("GenovaFrequencyReference::Read10MHzOffsetAdjust: {0}; DataTable overflow", file.FileName);
                            throw new Exception(msg);
                    }
                }

            }
            #endregion
        }
        #endregion
}
