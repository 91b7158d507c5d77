/*
 * Exposes a measurement board's front-end diagnostics through hardware latches bound from a
 * HardwareManager: named analog readings, a firmware revision value and fault-detective
 * calibration file access. Bind must run first, and until a latch is bound its readers return zero
 * instead of touching hardware. Each analog property in the base class passes a mux selection and
 * a scale factor to BaseReadDiagADC. That method writes the selection to the mux latch, waits,
 * reads the ADC channel latch serving that block of eight selections, and converts counts to
 * volts. The derived variant reads five dedicated port latches directly through its own
 * ReadDiagADC, without a mux.
 */
using System;
using System.IO;
using System.Diagnostics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;


using PelraRel.SAPhysics;
using SAPhysics = PelraRel.SAPhysics;

namespace HADS
{
    /// <summary>
    /// Base front-end diagnostics class. Its latch fields are public and must be assigned before
    /// Bind is called, because Bind dereferences each one.
    /// </summary>
    public class SAFecDiagnostics : LogicalMeasHW
    {

        /// <summary>
        /// One ADC channel latch per block of eight mux selections: channel 0 serves selections
        /// 0–7, channel 1 serves 8–15, and so on up to channel 6 for 48–55.
        /// </summary>
        public Latch DiagADCChan0Latch;
        public Latch DiagADCChan1Latch;
        public Latch DiagADCChan2Latch;
        public Latch DiagADCChan3Latch;
        public Latch DiagADCChan4Latch;
        public Latch DiagADCChan5Latch;
        public Latch DiagADCChan6Latch;
        /// <summary>
        /// Receives the mux selection in BaseReadDiagADC. If it is null or unbound, every analog
        /// reading in this class returns 0.
        /// </summary>
        public Latch DiagMuxLatch;
        /// <summary>
        /// Source of ControlCodeVersion; a null or unbound latch yields version 0.
        /// </summary>
        public Latch FeFpgaCodeRev;
        /// <summary>
        /// EEPROM latch handed to the fault-detective read and write helpers for calibration file
        /// 229.
        /// </summary>
        public EepromLatch FeFaultDetLatch;
        /// <summary>
        /// Converts a raw ADC count to volts at the ADC. For example, a count of 2048 gives 2048 ×
        /// 0.0006103515625 = 1.25 V before the per-testpoint factor is applied.
        /// </summary>
        protected readonly double m_diagADCCountToVoltScaling = 0.0006103515625; // = (2.5 / 4096)  

        /// <summary>
        /// Calibration file numbers known to this class; only FaultDetectiveFileNum is dispatched
        /// by ReadCalFile and WriteCalFile.
        /// </summary>
        protected enum CalFileNumbers
        {
            FaultDetectiveFileNum = 229,
            IFMuxAuxIFOutStatsFileNum = 0x11B
        }
        /// <summary>
        /// Only emits a trace; the latches are left for the owner to assign and bind.
        /// </summary>
        public SAFecDiagnostics()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing SAFecDiagnostics object");
        }

        /// <summary>
        /// Each testpoint property below is tagged with AnalogDebugTestpoint under its own name. It
        /// reads through BaseReadDiagADC with a fixed mux selection and a factor that is multiplied
        /// into the ADC voltage.
        /// </summary>
        [SAPhysics.AnalogDebugTestpoint("Fec1_2VVoltageRegulatorVolts")]
        public virtual double Fec1_2VVoltageRegulatorVolts
        {
            // TP 1, MUX 0
            get { 
                // Factor 1.0 returns the ADC voltage unchanged, so a count of 1966 reads as about
                // 1.2.
                return BaseReadDiagADC(0, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeICC1Amps")]
        public virtual double SafeICC1Amps
        {
            // TP 2, MUX 1
            get { 
                return BaseReadDiagADC(1, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeICC2Amps")]
        public virtual double SafeICC2Amps
        {
            // TP 3, MUX 2
            get { 
                return BaseReadDiagADC(2, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeICC3Amps")]
        public virtual double SafeICC3Amps
        {
            // TP 4, MUX 3
            get { 
                // Factor 0.1 scales the ADC voltage down tenfold: a count of 4095 gives 4095 ×
                // 0.0006103515625 × 0.1 ≈ 0.25.
                return BaseReadDiagADC(3, 0.1); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeICC4Amps")]
        public virtual double SafeICC4Amps
        {
            // TP 5, MUX 4
            get { 
                return BaseReadDiagADC(4, 0.1); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeICC5Amps")]
        public virtual double SafeICC5Amps
        {
            // TP 6, MUX 5
            get { 
                return BaseReadDiagADC(5, 0.1); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeICC6Amps")]
        public virtual double SafeICC6Amps
        {
            // TP 7, MUX 6
            get { 
                return BaseReadDiagADC(6, 0.1); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeIEE6Amps")]
        public virtual double SafeIEE6Amps
        {
            // TP 8, MUX 7
            get { 
                // Factor 0.01 turns the full ADC span of about 2.5 V into about 0.025.
                return BaseReadDiagADC(7, 0.01); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP1Volts")]
        public virtual double SafeTP1Volts
        {
            // MUX 8
            get { 
                return BaseReadDiagADC(8, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP2Volts")]
        public virtual double SafeTP2Volts
        {
            // MUX 9    
            get { 
                return BaseReadDiagADC(9, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP3Volts")]
        public virtual double SafeTP3Volts
        {
            // MUX 10    
            get { 
                return BaseReadDiagADC(10, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP4Volts")]
        public virtual double SafeTP4Volts
        {
            // MUX 11    
            get { 
                return BaseReadDiagADC(11, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP5Volts")]
        public virtual double SafeTP5Volts
        {
            //  MUX 12    
            get { 
                return BaseReadDiagADC(12, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP6Volts")]
        public virtual double SafeTP6Volts
        {
            //  MUX 13    
            get { 
                return BaseReadDiagADC(13, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP7Volts")]
        public virtual double SafeTP7Volts
        {
            //  MUX 14    
            get { 
                return BaseReadDiagADC(14, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTP8Volts")]
        public virtual double SafeTP8Volts
        {
            //  MUX 15    
            get { 
                return BaseReadDiagADC(15, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAD1Volts")]
        public virtual double SafeTWAD1Volts
        {
            // MUX 16     
            get { 
                // Factor 5.0: a count of 2048 is 1.25 V at the ADC and reads as 6.25 here.
                return BaseReadDiagADC(16, 5.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAD2Volts")]
        public virtual double SafeTWAD2Volts
        {
            // MUX 17     
            get { 
                return BaseReadDiagADC(17, 5.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAD3Volts")]
        public virtual double SafeTWAD3Volts
        {
            // MUX 18     
            get { 
                return BaseReadDiagADC(18, 5.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAD4Volts")]
        public virtual double SafeTWAD4Volts
        {
            // MUX 19     
            get { 
                return BaseReadDiagADC(19, 5.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAD5Volts")]
        public virtual double SafeTWAD5Volts
        {
            // MUX 20     
            get { 
                return BaseReadDiagADC(20, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTWAD1Volts")]
        public virtual double InputSwitchTWAD1Volts
        {
            // MUX 21     
            get { 
                return BaseReadDiagADC(21, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTWAD2Volts")]
        public virtual double InputSwitchTWAD2Volts
        {
            // MUX 22     
            get { 
                return BaseReadDiagADC(22, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeIFAD1Volts")]
        public virtual double SafeIFAD1Volts
        {
            // MUX 23     
            get { 
                return BaseReadDiagADC(23, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAG1Volts")]
        public virtual double SafeTWAG1Volts
        {
            // MUX 24     
            get { 
                // A negative factor flips the sign, so a count of 1000 (about 0.610 V) reads as
                // about -1.221. Because the raw count is unsigned, readings with this factor are
                // never positive.
                return BaseReadDiagADC(24, -2.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAG2Volts")]
        public virtual double SafeTWAG2Volts
        {
            // MUX 25     
            get { 
                return BaseReadDiagADC(25, -2.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAG3Volts")]
        public virtual double SafeTWAG3Volts
        {
            // MUX 26     
            get { 
                return BaseReadDiagADC(26, -2.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAG4Volts")]
        public virtual double SafeTWAG4Volts
        {
            // MUX 27     
            get { 
                return BaseReadDiagADC(27, -2.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeTWAG5Volts")]
        public virtual double SafeTWAG5Volts
        {
            // MUX 28     
            get { 
                return BaseReadDiagADC(28, -2.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTWAG1Volts")]
        public virtual double InputSwitchTWAG1Volts
        {
            // TP 9, MUX 29     
            get { 
                return BaseReadDiagADC(29, -2.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTWAG2Volts")]
        public virtual double InputSwitchTWAG2Volts
        {
            // TP 10, MUX 30     
            get { 
                return BaseReadDiagADC(30, -2.0); 
            }
        }

        /// <summary>
        /// Selection 31 lies in the channel 3 block but has no property; this selection starts the
        /// channel 4 block.
        /// </summary>
        [SAPhysics.AnalogDebugTestpoint("SafeIFAG1Volts")]
        public virtual double SafeIFAG1Volts
        {
            // MUX 32     
            get { 
                return BaseReadDiagADC(32, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeIFAD1IAmps")]
        public virtual double SafeIFAD1IAmps
        {
            // MUX 33     
            get { 
                // The factor divides by 29.2, so a count of 2048 gives 1.25 / 29.2 ≈ 0.0428.
                return BaseReadDiagADC(33, (1.0 / 29.2)); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeIBIASPlusAmps")]
        public virtual double SafeIBIASPlusAmps
        {
            // MUX 34     
            get { 
                return BaseReadDiagADC(34, 0.01); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeIBIASMinusAmps")]
        public virtual double SafeIBIASMinusAmps
        {
            // MUX 35     
            get { 
                return BaseReadDiagADC(35, 0.01); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTP1Volts")]
        public virtual double InputSwitchTP1Volts
        {
            // MUX 36     
            get { 
                return BaseReadDiagADC(36, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTP2Volts")]
        public virtual double InputSwitchTP2Volts
        {
            // MUX 37     
            get { 
                return BaseReadDiagADC(37, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTP3Volts")]
        public virtual double InputSwitchTP3Volts
        {
            // MUX 38     
            get { 
                return BaseReadDiagADC(38, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("InputSwitchTP4Volts")]
        public virtual double InputSwitchTP4Volts
        {
            // MUX 39     
            get { 
                return BaseReadDiagADC(39, 1.0); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("FecPreselectorTuneVoltageVolts")]
        public virtual double FecPreselectorTuneVoltageVolts
        {
            // MUX 40     
            get { 
                return BaseReadDiagADC(40, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec8VVoltageRegulatorAVolts")]
        public virtual double Fec8VVoltageRegulatorAVolts
        {
            // MUX 41     
            get { 
                return BaseReadDiagADC(41, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec8VVoltageRegulatorBVolts")]
        public virtual double Fec8VVoltageRegulatorBVolts
        {
            // MUX 42     
            get { 
                return BaseReadDiagADC(42, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec10VVoltageRegulatorVolts")]
        public virtual double Fec10VVoltageRegulatorVolts
        {
            // MUX 43     
            get { 
                return BaseReadDiagADC(43, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("FecYtfCoilVoltageVolts")]
        public virtual double FecYtfCoilVoltageVolts
        {
            // MUX 44     
            get { 
                // Factor 13 lets readings reach about 32.5 at full scale; 4095 counts give about
                // 32.49.
                return BaseReadDiagADC(44, 13); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("FecYtfSupplyVoltageVolts")]
        public virtual double FecYtfSupplyVoltageVolts
        {
            // MUX 45     
            get { 
                return BaseReadDiagADC(45, 13); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec25VVoltageRegulatorVolts")]
        public virtual double Fec25VVoltageRegulatorVolts
        {
            // MUX 46     
            get { 
                return BaseReadDiagADC(46, 13); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec15VSupplyVoltageVolts")]
        public virtual double Fec15VSupplyVoltageVolts
        {
            // MUX 47     
            get { 
                return BaseReadDiagADC(47, 13); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("SafeBIASPlusVolts")]
        public virtual double SafeBIASPlusVolts
        {
            //  MUX 48     
            get { 
                return BaseReadDiagADC(48, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec9VVoltageRegulatorVolts")]
        public virtual double Fec9VVoltageRegulatorVolts
        {
            //  MUX 49     
            get { 
                return BaseReadDiagADC(49, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec5_2VSupplyVoltageVolts")]
        public virtual double Fec5_2VSupplyVoltageVolts
        {
            //  MUX 50     
            get { 
                return BaseReadDiagADC(50, 5); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec3_3VVoltageRegulatorVolts")]
        public virtual double Fec3_3VVoltageRegulatorVolts
        {
            //  MUX 51     
            get { 
                // Factor 2 is used for selections 51 and 52, so 2048 counts read as 2.5.
                return BaseReadDiagADC(51, 2); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("Fec2_5VVoltageRegulatorVolts")]
        public virtual double Fec2_5VVoltageRegulatorVolts
        {
            //  MUX 52         
            get { 
                return BaseReadDiagADC(52, 2); 
            }
        }

        [SAPhysics.AnalogDebugTestpoint("FecLogVideoVolts")]
        public virtual double FecLogVideoVolts
        {
            get {
                // Returns a fixed 0.0 with no hardware access, unlike the other testpoints; no mux
                // selection is used.
                return 0.0;
            }
        }

        #region Overrides of LogicalMeasHW

        /// <summary>
        /// Binds all ten latches of this class to the hardware manager. Each field must be non-null
        /// here or the call throws, whereas the readers tolerate unbound latches by returning zero.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            DiagADCChan0Latch.Bind(hwMgr);
            DiagADCChan1Latch.Bind(hwMgr);
            DiagADCChan2Latch.Bind(hwMgr);
            DiagADCChan3Latch.Bind(hwMgr);
            DiagADCChan4Latch.Bind(hwMgr);
            DiagADCChan5Latch.Bind(hwMgr);
            DiagADCChan6Latch.Bind(hwMgr);
            DiagMuxLatch.Bind(hwMgr);
            FeFpgaCodeRev.Bind(hwMgr);
            FeFaultDetLatch.Bind(hwMgr);
            return;
        }

        /// <summary>
        /// Nothing is initialized beyond what Bind does.
        /// </summary>
        public override void Init()
        {
            return;
        }

        /// <summary>
        /// Routes calibration file writes by number. Only file 229 is handled, through
        /// WriteFaultDetectiveData with the EEPROM latch.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)CalFileNumbers.FaultDetectiveFileNum :
                    // Specialized code needs to be written to write the FD file to the "main" FD file on the EEPROM
                    WriteFaultDetectiveData(file, FeFaultDetLatch);
                    break;
                default:
                    // Any other number, including IFMuxAuxIFOutStatsFileNum, is only traced as an
                    // error. The file is not written and no exception reaches the caller.
                    PhysicsTrace.Trace(TraceEventType.Error, string.Format("SAFecDiagnostics::WriteCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        /// <summary>
        /// Mirror of WriteCalFile for reads: file 229 is filled from the EEPROM latch by
        /// ReadFaultDetectiveData.
        /// </summary>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)CalFileNumbers.FaultDetectiveFileNum :
                    // Specialized code needs to be written to read the FD file on the "main" FD file on the EEPROM
                    ReadFaultDetectiveData(file, FeFaultDetLatch);
                    break;
                default:
                    // As with writes, any other number leaves the file untouched and only logs an
                    // error.
                    PhysicsTrace.Trace(TraceEventType.Error, string.Format("SAFecDiagnostics::ReadCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Returns 0 with no hardware action; subclasses can override this and the two relay
        /// counters below.
        /// </summary>
        public virtual int WriteBdStats()
        {
            return 0;
        }

        public virtual int IncrementAuxIFOutRelayIF()
        {
            return 0;
        }

        public virtual int IncrementAuxIFOutRelayLogVideo()
        {
            return 0;
        }

        /// <summary>
        /// Reads the front-end revision value through FeFpgaCodeRev.
        /// </summary>
        public override ushort ControlCodeVersion
        {
           get {
               ushort uCodeVer = 0;
               // The null and Bound checks make an unassigned or unbound latch yield 0 rather than
               // an exception.
               if (FeFpgaCodeRev != null && FeFpgaCodeRev.Bound)
               {
                   FeFpgaCodeRev.Get(ref uCodeVer);
               }
               return uCodeVer;
           }
        }

        #region Protected and private members for dealing with various FEC Diagnostic latches.

        /// <summary>
        /// Reads one testpoint and returns raw count × (2.5 / 4096) × scalingValue. Valid
        /// selections are 0–55, and the selection picks both the mux input and, by its block of
        /// eight, the channel latch. For example, selection 44 falls in 40–47 and is read from
        /// channel 5; 3000 counts give 1.831 V, and with factor 13 the result is about 23.80.
        /// </summary>
        protected double BaseReadDiagADC(uint diagMuxSelection, double scalingValue)
        {
            double retVal = 0;
            uint uRawCode = 0;

            // Without a bound mux latch, nothing is read and 0.0 is returned. An out-of-range
            // selection is not rejected in that case either, since the range check sits inside
            // this block.
            if (this.DiagMuxLatch != null && this.DiagMuxLatch.Bound)
            {
                // The mux is switched before the range check below, so the selection is written
                // even when it later raises the exception.
                this.DiagMuxLatch.Set(diagMuxSelection);

                // Pauses through SystemTimer.Tarry between switching the mux and reading the ADC,
                // so the channel is read only after the mux change has had time to take effect.
                SystemTimer.Tarry(0.010); // For tap down

                // The selection is unsigned, so the >= 0 test always holds. For example, selection
                // 29 falls in 24–31 and is read from DiagADCChan3Latch.
                if (diagMuxSelection >= 0 && diagMuxSelection <= 7)
                {
                    // An unassigned or unbound channel latch leaves the raw count at 0, which
                    // gives a 0.0 result rather than an error.
                    if (this.DiagADCChan0Latch != null && this.DiagADCChan0Latch.Bound)
                    {
                        this.DiagADCChan0Latch.Get(ref uRawCode);
                    }
                }
                else if (diagMuxSelection >= 8 && diagMuxSelection <= 15)
                {
                    if (this.DiagADCChan1Latch != null && this.DiagADCChan1Latch.Bound)
                    {
                        this.DiagADCChan1Latch.Get(ref uRawCode);
                    }
                }
                else if (diagMuxSelection >= 16 && diagMuxSelection <= 23)
                {
                    if (this.DiagADCChan2Latch != null && this.DiagADCChan2Latch.Bound)
                    {
                        this.DiagADCChan2Latch.Get(ref uRawCode);
                    }
                }
                else if (diagMuxSelection >= 24 && diagMuxSelection <= 31)
                {
                    if (this.DiagADCChan3Latch != null && this.DiagADCChan3Latch.Bound)
                    {
                        this.DiagADCChan3Latch.Get(ref uRawCode);
                    }
                }
                else if (diagMuxSelection >= 32 && diagMuxSelection <= 39)
                {
                    if (this.DiagADCChan4Latch != null && this.DiagADCChan4Latch.Bound)
                    {
                        this.DiagADCChan4Latch.Get(ref uRawCode);
                    }
                }
                else if (diagMuxSelection >= 40 && diagMuxSelection <= 47)
                {
                    if (this.DiagADCChan5Latch != null && this.DiagADCChan5Latch.Bound)
                    {
                        this.DiagADCChan5Latch.Get(ref uRawCode);
                    }
                }
                else if (diagMuxSelection >= 48 && diagMuxSelection <= 55)
                {
                    if (this.DiagADCChan6Latch != null && this.DiagADCChan6Latch.Bound)
                    {
                        this.DiagADCChan6Latch.Get(ref uRawCode);
                    }
                }
                else
                {
                    // Selections 56 and above reach here. The exception is a plain Exception, so
                    // callers catching narrower types will not stop it.
                    throw new Exception("Requested MuxSelection Does Not Exist");
                }

                // Convert raw code to units
                retVal = uRawCode * m_diagADCCountToVoltScaling;

                // Scale by appropriate test point scaling
                retVal *= scalingValue;
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same mux write, wait and channel routing as the double overload, but returns
        /// the raw ADC count with no volt conversion or scaling. For example, 1.25 V at the ADC
        /// comes back as 2048.
        /// </summary>
        protected uint BaseReadDiagADC(uint diagMuxSelection)
        {
            uint retVal = 0;
 
            // As in the double overload, returns 0 when the mux latch is missing or unbound, and
            // no range check is made.
            if (this.DiagMuxLatch != null && this.DiagMuxLatch.Bound)
            {
                this.DiagMuxLatch.Set(diagMuxSelection);

                SystemTimer.Tarry(0.010); // For tap down

                if (diagMuxSelection >= 0 && diagMuxSelection <= 7)
                {
                    if (this.DiagADCChan0Latch != null && this.DiagADCChan0Latch.Bound)
                    {
                        this.DiagADCChan0Latch.Get(ref retVal);
                    }
                }
                else if (diagMuxSelection >= 8 && diagMuxSelection <= 15)
                {
                    if (this.DiagADCChan1Latch != null && this.DiagADCChan1Latch.Bound)
                    {
                        this.DiagADCChan1Latch.Get(ref retVal);
                    }
                }
                else if (diagMuxSelection >= 16 && diagMuxSelection <= 23)
                {
                    if (this.DiagADCChan2Latch != null && this.DiagADCChan2Latch.Bound)
                    {
                        this.DiagADCChan2Latch.Get(ref retVal);
                    }
                }
                else if (diagMuxSelection >= 24 && diagMuxSelection <= 31)
                {
                    if (this.DiagADCChan3Latch != null && this.DiagADCChan3Latch.Bound)
                    {
                        this.DiagADCChan3Latch.Get(ref retVal);
                    }
                }
                else if (diagMuxSelection >= 32 && diagMuxSelection <= 39)
                {
                    if (this.DiagADCChan4Latch != null && this.DiagADCChan4Latch.Bound)
                    {
                        this.DiagADCChan4Latch.Get(ref retVal);
                    }
                }
                else if (diagMuxSelection >= 40 && diagMuxSelection <= 47)
                {
                    if (this.DiagADCChan5Latch != null && this.DiagADCChan5Latch.Bound)
                    {
                        this.DiagADCChan5Latch.Get(ref retVal);
                    }
                }
                else if (diagMuxSelection >= 48 && diagMuxSelection <= 55)
                {
                    if (this.DiagADCChan6Latch != null && this.DiagADCChan6Latch.Bound)
                    {
                        this.DiagADCChan6Latch.Get(ref retVal);
                    }
                }
                else
                {
                    // Selections above 55 throw here, after the mux has already been set.
                    throw new Exception("Requested MuxSelection Does Not Exist");
                }
            }

            return retVal;
        }

        #endregion
    }

    /// <summary>
    /// Variant whose diagnostics come from five dedicated port latches instead of the mux. It
    /// overrides Bind and the calibration methods, so the inherited mux-based testpoints only read
    /// hardware if their latches are bound by other means.
    /// </summary>
    public class SAFecDiagnosticsEconUW : SAFecDiagnostics
    {
        /// <summary>
        /// Ports 0–3 and 7 each have their own latch. Ports 4–6 have none, and ReadDiagADC returns
        /// 0 for them.
        /// </summary>
        public Latch DiagAdcPort0ReadVRETLatch;
        public Latch DiagAdcPort1Read200VoltLatch;
        public Latch DiagAdcPort2Read800VoltLatch;
        public Latch DiagAdcPort3ReadIF225AmplitudeLatch;
        public Latch DiagAdcPort7ReadTemperatureLatch;

        /// <summary>
        /// Together with the 0x1000 count span, this gives the same 2.5 / 4096 volts-per-count
        /// factor as the base class.
        /// </summary>
        protected const double ADCRefVoltage = 2.5; // ADC reference voltage on econouw =  2.5
        /// <summary>
        /// ADCCountRange holds the 0x1000 (4096) count span; ReadDiagADC divides by the literal
        /// 0x1000 rather than by this member.
        /// </summary>
        protected enum ADCValues
        {
            ADCCountRange = 0x1000
        }

        #region Overrides of SAFecDiagnostic

        /// <summary>
        /// The base constructor still runs and emits its trace; the port latches are assigned and
        /// bound by the owner.
        /// </summary>
        public SAFecDiagnosticsEconUW()
        {
            
        }

        /// <summary>
        /// Port 0 reading in volts at the ADC, computed as raw × 2.5 / 4096.
        /// </summary>
        public virtual double VRETVoltageDet
        {
            get
            {
                return ReadDiagADC(0, 1.0);

            }

        }
        

        /// <summary>
        /// Port 1 reading in volts; unlike the port 0, 3 and 7 readings, this property is not
        /// virtual.
        /// </summary>
        public double Freq200MHzMultiVolt
        {
            get
            {
                return ReadDiagADC(1, 1.0);
            }

        }
        
        /// <summary>
        /// Port 2 reading in volts, converted the same way as port 1.
        /// </summary>
        public double Freq800MHzMultiVolt
        {
            get
            {
                return ReadDiagADC(2, 1.0);
            }

        }

        /// <summary>
        /// Port 3 reading in volts, using the same conversion as ports 0–2.
        /// </summary>
        public virtual double Freq225MHzIFAmpDet
        {
            get
            {
                return ReadDiagADC(3, 1.0);
            }

        }

        /// <summary>
        /// Port 7 gets an extra factor of 100 in ReadDiagADC, so a count of 1229 is about 0.750 V
        /// and reads as about 75.0.
        /// </summary>
        public virtual double RFTemperature
        {
            get
            {
                return ReadDiagADC(7, 1.0);
            }

        }

        #endregion
        #region Overrides of LogicalMeasHW

        /// <summary>
        /// Binds only the five port latches and does not call the base Bind, so the mux, channel,
        /// revision and EEPROM latches are left as they were. Each port field must be assigned or
        /// this throws.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            DiagAdcPort0ReadVRETLatch.Bind(hwMgr);
            DiagAdcPort1Read200VoltLatch.Bind(hwMgr);
            DiagAdcPort2Read800VoltLatch.Bind(hwMgr);
            DiagAdcPort3ReadIF225AmplitudeLatch.Bind(hwMgr);
            DiagAdcPort7ReadTemperatureLatch.Bind(hwMgr);
            return;
        }

        public override void Init()
        {
            return;
        }

        /// <summary>
        /// Does nothing for any file number, so fault-detective file 229 is neither written nor
        /// logged in this variant.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
        }

        /// <summary>
        /// Likewise reads nothing, leaving the passed file unchanged.
        /// </summary>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
        }

        #endregion
        /// <summary>
        /// Reads the latch for port 0–3 or 7 directly, with no mux write, wait or bound check, and
        /// converts counts to volts as raw × 2.5 / 4096. Any other selection matches no case and
        /// returns 0.0 without error.
        /// </summary>
        protected double ReadDiagADC(uint diagMuxSelection, double scalingValue)
        {
            double retVal=0;
            uint uRawCode = 0;

            switch (diagMuxSelection)
            {
                case 0:
                    this.DiagAdcPort0ReadVRETLatch.Get(ref uRawCode);
                    retVal = uRawCode * 1;
                    // For example, 2048 counts × 2.5 / 4096 = 1.25 V.
                    retVal = retVal * ADCRefVoltage / 0x1000;
                    break;
                case 1:   
                    this.DiagAdcPort1Read200VoltLatch.Get(ref uRawCode);
                    retVal = uRawCode * 1;
                    retVal = retVal * ADCRefVoltage / 0x1000;
                    break;
                case 2:   
                    this.DiagAdcPort2Read800VoltLatch.Get(ref uRawCode);
                    retVal = uRawCode * 1;
                    retVal = retVal * ADCRefVoltage / 0x1000;
                    break;
                case 3:   
                    this.DiagAdcPort3ReadIF225AmplitudeLatch.Get(ref uRawCode);
                    retVal = uRawCode * 1;
                    retVal = retVal * ADCRefVoltage / 0x1000;
                    break;
                case 7:   
                    this.DiagAdcPort7ReadTemperatureLatch.Get(ref uRawCode);
                    retVal = uRawCode * 1;
                    // Port 7 alone is multiplied by 100 after conversion, so 819 counts (about 0.5
                    // V at the ADC) report as about 50.
                    retVal = retVal * ADCRefVoltage * 100 / 0x1000;
                  
                    break;
            }
            return retVal;
        }
    }
}
