/*
 * Adapts the performance second LO to a lower-cost board. Several drive-level DACs, the NLTL and
 * 2400 MHz detector points and the DRO tune selection are fixed: they report -1 or InternalPLL,
 * discard writes, and have their latch references dropped after the base binding. Init loads the
 * 1200 MHz reference and 4800 MHz LO ALC pot settings, one byte each, from the pots-adjust EEPROM
 * record. Calibration file 623 maps a seven-entry file onto that 16-byte record, storing only the
 * date and the two pot bytes under a big-endian checksum. File 614 goes to the inherited
 * fault-detective helpers.
 */
using System;
using System.Text;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System.Net;
using PelraRel.Physics.Logging;
using System.Diagnostics;

namespace HADS
{
    public class SecondLOLowCost : SecondLOPerfP2
    {
        /// <summary>
        /// Holds the entry indices of the seven-entry pots file and the two supported calibration
        /// file numbers; on this class only indices 0, 2 and 5 carry data.
        /// </summary>
        private class EepromCalDataEnum
        {
            public const int NLTL300MHzALCPotIndex  = 1;   // coarse EEPROM data
            public const int REF1200MHzALCPotIndex  = 2;   // index of 1200MHz ALC pot value
            public const int NLTL2400MHzALCPot1Index= 3;   // index of 2400M NLTL1 bias  pot value
            public const int NLTL2400MHzALCPot2Index= 4;   //  index of 2400M NLTL2 bias pot value
            public const int LO4800MHzALCPotIndex   = 5;   //  index of 4800MHz LO ALC pot value
            public const int LO2400MHzALCPotIndex   = 6;   // index of 2400MLO ALC pot value

            public const int LoPhaseDetSenseIndex   = 1;


            public const int FaultDetectiveFileNum  = 614;
            public const int PotsAdjustFileNum      = 623;
        }
        
        /// <summary>
        /// Length of the pots-adjust EEPROM record and the byte offsets of the two pot values
        /// within it; the date takes the eight bytes starting at offset 2.
        /// </summary>
        private const int SECONDLOPOTSEEPROMBYTELEN = 16;
        private const int REF1200MHZALCINDEX = 11;
        private const int LO4800MHZALCINDEX = 14;
        
        /// <summary>
        /// Field view of the 16-byte pots record; Synchronize copies between these fields and the
        /// inherited byte buffer m_EepromData in either direction.
        /// </summary>
        class PotsData : EepromCalData
        {
            public UInt64 DateTime;
            public byte Ref1200MHzAlcPot;
            public byte Lo4800MHzAlcPot;


            
            public PotsData(EepromLatch eepromLatch) : base(eepromLatch, SECONDLOPOTSEEPROMBYTELEN)
            {
            }
            
            
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // BitConverter reads and writes the eight date bytes in the host's byte order.
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    Ref1200MHzAlcPot = m_EepromData[REF1200MHZALCINDEX];
                    Lo4800MHzAlcPot = m_EepromData[LO4800MHZALCINDEX];
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, sizeof(UInt64));
                    // BitConverter has no byte overload, so the pot value is widened to a larger
                    // integer type. Only the first byte is copied, and on a little-endian host
                    // that byte holds the value.
                    Buffer.BlockCopy(BitConverter.GetBytes(Ref1200MHzAlcPot), 0, m_EepromData, REF1200MHZALCINDEX, sizeof(byte));
                    Buffer.BlockCopy(BitConverter.GetBytes(Lo4800MHzAlcPot), 0, m_EepromData, LO4800MHZALCINDEX, sizeof(byte));
                }
            }

        }

        /// <summary>
        /// Diagnostic mux selections passed to ReadDiagADC for the 1200 MHz reference ALC drive
        /// reading and RF detector reading.
        /// </summary>
        public const int DiagMuxRef1200AlcLatchValue = 2;
        public const int DiagMuxRef1200RfLatchValue = 3;
        public const int REF1200MHZALCPOTVALUE = 2;

        [AnalogDebugTestpoint("2ndLoRef1200AlcDriveVoltage")]
        public double Ref1200AlcDriveVoltage
        {
            get { return (ReadDiagADC(DiagMuxRef1200AlcLatchValue, 3.15)); }
        }

        [AnalogDebugTestpoint("2ndLoRef1200RfDetectorVoltage")]
        public double Ref1200RfDetectorVoltage
        {
            get { return (ReadDiagADC(DiagMuxRef1200RfLatchValue, DiagMuxMultDetVoltageScaling)); }
        }


        /// <summary>
        /// On this class these test points always read -1.
        /// </summary>
        [AnalogDebugTestpoint("2ndLo300NltlALCDriveVolts")]
        public override double NLTL300ALCDriveVoltage
        {
            get { return (-1.0); }
        }

        [AnalogDebugTestpoint("2ndLo300NltlRFDetectorVolts")]
        public override double NLTL300RFDetectorVoltage
        {
            get { return (-1.0); }
        }

        [AnalogDebugTestpoint("2ndLo2400RefALCDriveVolts")]
        public override double Ref2400ALCDriveVoltage
        {
            get { return (-1.0); }
        }

        [AnalogDebugTestpoint("2ndLo2400RefRFDetectorVolts")]
        public override double Ref2400RFDetectorVoltage
        {
            get { return (-1.0); }
        }

        [AnalogDebugTestpoint("2ndLo2400LOALCDriveVolts")]
        public override double Lo2400ALCDriveVoltage
        {
            get { return (-1.0); }
        }

        [AnalogDebugTestpoint("2ndLo2400LORFDetectorVolts")]
        public override double Lo2400RFDetectorVoltage
        {
            get { return (-1.0); }
        }

        [AnalogDebugTestpoint("2ndLoDRO4800TuneVolt")]
        public override double DRO4800TuneVoltage
        {
            get { return (-1.0); }
        }

        /// <summary>
        /// DRO tuning is fixed to the internal PLL, and the drive-level settings below read -1;
        /// every write is discarded.
        /// </summary>
        public override SecondLO.DROTuneSource DROTuneSelection
        {
            get { return (SecondLO.DROTuneSource.InternalPLL); }
            set { }
        }

        public override int PLLGainDriveLevel
        {
            get { return (-1); }
            set { }
        }

        public override int NLTL300MALCRefVoltValue
        {
            get { return (-1); }
            set { }
        }

        public override int NLTL2400MBiasVolt1Value
        {
            get { return (-1); }
            set { }
        }

        public override int NLTL2400MBiasVolt2Value
        {
            get { return (-1); }
            set { }
        }

        public override int Vco2400MAlcRefVoltValue
        {
            get { return (-1); }
            set { }
        }

        /// <summary>
        /// base.Bind runs first, then the latches for the members fixed above are set to null so
        /// this object no longer holds them.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            DiagADCChan3Latch = null;
            REFDB_2400MPLLSteeringDisableLatch = null;
            PLLGainLevelLatch = null;
            REFDB_300MNltlAlcLevelDac = null;
            REFDB_2400MNltlLevelDac1 = null;
            REFDB_2400MNltlLevelDac2 = null;
            REFDB_2400MVcoLevelDac = null;
        }

        /// <summary>
        /// base.Init runs before the pot values are loaded, so the EEPROM values assigned here are
        /// in place after the base initialisation.
        /// </summary>
        public override void Init()
        {
            base.Init();
            DROALCPotValue = ReadDigitalPotEEPROM(EepromCalDataEnum.LO4800MHzALCPotIndex);
            MultALCPotValue = ReadDigitalPotEEPROM(EepromCalDataEnum.REF1200MHzALCPotIndex);
        }

        /// <summary>
        /// Reads one byte from the pots latch at the selection's offset; for example,
        /// REF1200MHzALCPotIndex (2) reads offset 11. Any other selection leaves the zero-filled
        /// buffer untouched and returns 0.
        /// </summary>
        private Int32 ReadDigitalPotEEPROM(Int32 digPotSelection)
        {
            Byte[] levelByte = new Byte[1];
            switch (digPotSelection)
            {
                case EepromCalDataEnum.REF1200MHzALCPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, levelByte, REF1200MHZALCINDEX);
                    break;
                case EepromCalDataEnum.LO4800MHzALCPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, levelByte, LO4800MHZALCINDEX);
                    break;
            }
            return levelByte[0];
        }
       

        ////////////////////////////////////////////////////////////////////
        //& 
        //& Calibration Data Interface
        //&
        ////////////////////////////////////////////////////////////////////
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            // Unsupported file numbers are traced as information and otherwise ignored rather than
            // thrown.
            switch (fileN)
            {
                case EepromCalDataEnum.PotsAdjustFileNum:
                    WritePotsAdjust (file);
                    break;
                case EepromCalDataEnum.FaultDetectiveFileNum:
                    WriteFaultDetectiveData(file, REFDB_FaultDetLatch);
                    break;
                default:
                    PhysicsTrace.Trace(TraceEventType.Information,
                           String.Format("{0}::WriteCalFile: File number {1} not supported",
                                            "GenovaFrequencyReference", fileN));
                    break;
            }
        }

        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            // Uses the same dispatch as WriteCalFile, in the read direction.
            switch (fileN)
            {
                case EepromCalDataEnum.PotsAdjustFileNum:
                    ReadPotsAdjust (file);
                    break;
                case EepromCalDataEnum.FaultDetectiveFileNum:
                    ReadFaultDetectiveData(file, REFDB_FaultDetLatch);
                    break;
                default:
                    PhysicsTrace.Trace(TraceEventType.Information,
                           String.Format("{0}::ReadCalFile: File number {1} not supported",
                                            "GenovaFrequencyReference", fileN));
                    break;
            }
        }

        private void WritePotsAdjust(BasicCalFile file)
        {
            // The file must list exactly seven indices; a count mismatch throws before anything is
            // written.
            if ((file.Indices == null) || (file.Indices.Count != 7))
            {
                String msg = String.Format("{0}::WritePotsAdjust: {1}; DataTable count error",
                              "GenovaFrequencyReference", file.FileName);
                throw new Exception(msg);
            }
            PotsData potsData = new PotsData(REFDB_PotsAdjustLatch);
            //check the EEPROM write up for order of data to be written in..
            foreach (int i in file.Indices)
            {
                double caldata = file[i];
                // Only indices 0, 2 and 5 are stored, and 1, 3, 4 and 6 are accepted and skipped.
                // Any other index throws even when the count was seven, so the EEPROM is left
                // unwritten.
                switch (i)
                {
                    case 0 :
                        // The date is converted by EepromConverter into its 64-bit EEPROM form.
                        potsData.DateTime = (UInt64)(EepromConverter.ConvertCalDataToEepromData(caldata, EepromConverter.EepromDataType.UInt64));
                        break;
                    case 1 :
                        break;
                    case 2 :
                        potsData.Ref1200MHzAlcPot = (byte)caldata;
                        break;
                    case 3 : 
                    case 4 :
                        break;
                    case 5 :
                        potsData.Lo4800MHzAlcPot = (byte)caldata;
                        break;
                    case 6 :
                        break;
                    default :
                        string msg = String.Format("{0}::WritePotsAdjust: {1}; DataTable overflow",
                            "GenovaFrequencyReference", file.FileName);
                        throw new Exception(msg);
                }
            }

            // The checksum is computed after all fields are set and stored in network (big-endian)
            // order; ReadPotsAdjust reverses this before comparing.
            potsData.CheckSum = IPAddress.HostToNetworkOrder(potsData.ComputeCheckSum());
            potsData.Write();
        }

        private void ReadPotsAdjust(BasicCalFile file)
        {
            if ((file.Indices == null) || (file.Indices.Count != 7))
            {
                String msg = String.Format("{0}::ReadPotsAdjust: {1}; DataTable count error",
                                    "GenovaFrequencyReference", file.FileName);
                throw new Exception(msg);
            }

            PotsData potsData = new PotsData(REFDB_PotsAdjustLatch);
            // Reads the whole record from the EEPROM latch before any field is used.
            potsData.Read();


            // A checksum mismatch throws an error naming the latch and leaves the file's values
            // unchanged.
            if (IPAddress.NetworkToHostOrder(potsData.CheckSum) != potsData.ComputeCheckSum())
            {
                String msg = String.Format("{0}::ReadPotsAdjust: {1} Checksum failure",
                                    "GenovaFrequencyReference", REFDB_PotsAdjustLatch.Name);
                throw new Exception(msg);
            }
            
            //check the EEPROM write up for order of data to be written in..
            foreach (int i in file.Indices)
            {
                // Fills indices 0, 2 and 5 from the record and leaves 1, 3, 4 and 6 as they were.
                // Any other index throws, possibly after earlier entries have already been filled.
                switch (i)
                {
                    case 0 :
                        file[i] = EepromConverter.ConvertEepromDataToCalData(potsData.DateTime);
                        break;
                    case 1 :
                        break;
                    case 2 :
                        file[i] = potsData.Ref1200MHzAlcPot;
                        break;
                    case 3 :
                    case 4 :
                        break;
                    case 5 :
                        file[i] = potsData.Lo4800MHzAlcPot;
                        break;
                    case 6:
                        break;
                    default :
                        String msg = String.Format("{0}::ReadPotsAdjust: {1}; DataTable overflow",
                                    "GenovaFrequencyReference", file.FileName);
                        throw new Exception(msg);
               }
            }

        }
    }
}
