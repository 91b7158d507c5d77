/*
 * Drives the reference-board DACs and EEPROM calibration records for a second LO that extends
 * SecondLOPerfP2. Bind must run before Init: Bind attaches the extra DAC and EEPROM latches and
 * fetches the Ref4800MHzToLO connection, and Init then loads three pot bytes from the pots-adjust
 * EEPROM into the 300 MHz, 600 MHz SAW and 7200 MHz DACs and switches that connection on.
 * Tuning-curve coefficients reach m_TuningCurveCoefficients through a cal-file ItemChanged
 * handler, and Calculate4800MHZPllGainSetting uses the curve's derivative at the DRO tune voltage
 * to pick a PLL gain index. ReadCalFile and WriteCalFile dispatch by file number to routines that
 * move seven-row cal files to and from checksummed EEPROM byte images laid out by the nested
 * EepromCalData classes.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Net;
using System.Xml.Serialization;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Keeps the inherited NLTL and aux-out members as fixed placeholders that return false or -1
    /// and ignore writes. It adds its own DAC latches and the EEPROM records for pots,
    /// phase-detector sensitivity and tuning curve.
    /// </summary>
    public class SecondLOPlus : SecondLOPerfP2
    {
        /// <summary>
        /// The tuning-curve image ends at the last byte of coefficient E: 43 plus 8 bytes gives 51,
        /// so offsets 0 to 50 are used.
        /// </summary>
        private const int TUNINGCURVEEEPROMBYTELEN = 51;
        /// <summary>
        /// The byte offsets below follow the 8-byte DateTime that each record stores at offset 2,
        /// so record fields start at offset 10. The valid flag is one byte at 10 and each
        /// coefficient after it takes 8 bytes: A covers 11 to 18, B 19 to 26, and so on.
        /// </summary>
        private const int VALIDCOEFFSINDEX = 10;
        private const int COEFFICIENTAINDEX = 11;
        private const int COEFFICIENTBINDEX = 19;
        private const int COEFFICIENTCINDEX = 27;
        private const int COEFFICIENTDINDEX = 35;
        private const int COEFFICIENTEINDEX = 43;

        /// <summary>
        /// 12 bytes covers the 2-byte sensitivity value at offsets 10 and 11.
        /// </summary>
        private const int LOPHASEDETSENSEBYTELEN = 12;
        private const int LOPHASEDETSENSEINDEX = 10;

        /// <summary>
        /// 16 bytes covers the six one-byte pot values at offsets 10 to 15.
        /// </summary>
        private const int SECONDLOPOTSEEPROMBYTELEN = 16;
        private const int MULT300MHZALCINDEX = 10;
        private const int REF2400MHZALCINDEX = 11;
        private const int SAW600MHZRESINDEX = 12;
        private const int MOD7200MHZALCINDEX = 13;
        private const int LO4800MHZALCINDEX = 14;
        private const int LO2400MHZALCINDEX = 15;

        /// <summary>
        /// Mixes two kinds of value, pot selectors for ReadDigitalPotEEPROM and the cal file
        /// numbers handled by ReadCalFile and WriteCalFile.
        /// </summary>
        private enum EepromCalDataEnum
        {
            /// <summary>
            /// The six pot selectors run from 1 to 6 in declaration order, from
            /// MULT300MHzALCPotIndex to LO2400MHzALCPotIndex.
            /// </summary>
            MULT300MHzALCPotIndex = 1,
            REF2400MHzALCPotIndex,
            SAW600MHzResPotIndex,
            MOD7200MHzALCPotIndex,
            LO4800MHzALCPotIndex,
            LO2400MHzALCPotIndex,
            /// <summary>
            /// Explicitly set to 1, so it compares equal to MULT300MHzALCPotIndex; a switch cannot
            /// list both as separate cases.
            /// </summary>
            LoPhaseDetSenseIndex = 1,

            /// <summary>
            /// Each file number is cast to int and matched against fileN in ReadCalFile and
            /// WriteCalFile.
            /// </summary>
            FaultDetectiveFileNum = 614,
            LoPhaseDetSenseFileNum = 615,
            PotsAdjustFileNum = 622,
            TuningCurveFileNum = 627
        }

        /// <summary>
        /// Row numbers of the seven-row tuning-curve cal file. Row 1 holds the valid flag and rows
        /// 2 to 6 hold coefficients A to E, which is the same split RefPlusDbTuningCurveRowChanged
        /// applies.
        /// </summary>
        private static class EepromCalFileIndex
        {
            public const int DateTimeIndex = 0;
            public const int ValidCoeffsIndex = 1;
            public const int CoefficientAIndex = 2;
            public const int CoefficientBIndex = 3;
            public const int CoefficientCIndex = 4;
            public const int CoefficientDIndex = 5;
            public const int CoefficientEIndex = 6;
        }
        
        /// <summary>
        /// Byte image of the phase-detector sensitivity record: DateTime at offset 2 and a ushort
        /// at offset 10, both in host byte order as BitConverter produces them.
        /// </summary>
        private class LoPhaseDetSenseData : EepromCalData
        {
            public ulong DateTime;
            public ushort LoPhaseDetSense;

            public LoPhaseDetSenseData(EepromLatch eepromLatch)
                : base(eepromLatch, LOPHASEDETSENSEBYTELEN)
            {
            }

            /// <summary>
            /// Copies one way only. FromByteArrayToFields decodes m_EepromData into the fields, and
            /// any other option encodes the fields back into the same offsets.
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    LoPhaseDetSense = BitConverter.ToUInt16(m_EepromData, LOPHASEDETSENSEINDEX);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(LoPhaseDetSense), 0, m_EepromData, LOPHASEDETSENSEINDEX, 2);
                }
            }
        }

        /// <summary>
        /// Byte image of the pots-adjust record: DateTime at offset 2, then one byte per pot at
        /// offsets 10 to 15, in the order of the index constants.
        /// </summary>
        private class PotsData : EepromCalData
        {
            public ulong DateTime;
            public byte Mult300MHzAlcPot;
            public byte Ref2400MHzAlcPot;
            public byte Saw600MHzResPot;
            public byte Mod7200MHzAlcPot;
            public byte Lo4800MHzAlcPot;
            public byte Lo2400MHzAlcPot;

            public PotsData(EepromLatch eepromLatch)
                : base(eepromLatch, SECONDLOPOTSEEPROMBYTELEN)
            {
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    // Each pot is a single raw byte, so the value read back is always in 0 to 255.
                    Mult300MHzAlcPot = m_EepromData[MULT300MHZALCINDEX];
                    Ref2400MHzAlcPot = m_EepromData[REF2400MHZALCINDEX];
                    Saw600MHzResPot = m_EepromData[SAW600MHZRESINDEX];
                    Mod7200MHzAlcPot = m_EepromData[MOD7200MHZALCINDEX];
                    Lo4800MHzAlcPot = m_EepromData[LO4800MHZALCINDEX];
                    Lo2400MHzAlcPot = m_EepromData[LO2400MHZALCINDEX];
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, 8);
                    // BitConverter has no byte overload, so the pot byte is widened and only the
                    // first output byte is copied. On a little-endian host that byte is the pot
                    // value itself.
                    Buffer.BlockCopy(BitConverter.GetBytes(Mult300MHzAlcPot), 0, m_EepromData, MULT300MHZALCINDEX,
                                     1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Ref2400MHzAlcPot), 0, m_EepromData, REF2400MHZALCINDEX,
                                     1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Saw600MHzResPot), 0, m_EepromData, SAW600MHZRESINDEX,
                                     1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Mod7200MHzAlcPot), 0, m_EepromData, MOD7200MHZALCINDEX,
                                     1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Lo4800MHzAlcPot), 0, m_EepromData, LO4800MHZALCINDEX,
                                     1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Lo2400MHzAlcPot), 0, m_EepromData, LO2400MHZALCINDEX,
                                     1);
                }
            }
        }

        /// <summary>
        /// Byte image of the tuning-curve record: DateTime at offset 2, a one-byte valid flag at 10
        /// and five 8-byte coefficients from 11 to 50. The coefficients are kept in their raw
        /// EEPROM form, and EepromConverter turns them into cal values.
        /// </summary>
        private class TuningCurveData : EepromCalData
        {
            public ulong DateTime;
            public byte ValidCoefficients;
            public ulong CoefficientA;
            public ulong CoefficientB;
            public ulong CoefficientC;
            public ulong CoefficientD;
            public ulong CoefficientE;

            public TuningCurveData(EepromLatch eepromLatch)
                : base(eepromLatch, TUNINGCURVEEEPROMBYTELEN)
            {
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    ValidCoefficients = m_EepromData[VALIDCOEFFSINDEX];
                    // Each coefficient is read 8 bytes after the previous one, matching the
                    // spacing of the COEFFICIENT*INDEX constants.
                    CoefficientA = BitConverter.ToUInt64(m_EepromData, COEFFICIENTAINDEX);
                    CoefficientB = BitConverter.ToUInt64(m_EepromData, COEFFICIENTBINDEX);
                    CoefficientC = BitConverter.ToUInt64(m_EepromData, COEFFICIENTCINDEX);
                    CoefficientD = BitConverter.ToUInt64(m_EepromData, COEFFICIENTDINDEX);
                    CoefficientE = BitConverter.ToUInt64(m_EepromData, COEFFICIENTEINDEX);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(ValidCoefficients), 0, m_EepromData, VALIDCOEFFSINDEX, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientA), 0, m_EepromData, COEFFICIENTAINDEX, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientB), 0, m_EepromData, COEFFICIENTBINDEX, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientC), 0, m_EepromData, COEFFICIENTCINDEX, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientD), 0, m_EepromData, COEFFICIENTDINDEX, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientE), 0, m_EepromData, COEFFICIENTEINDEX, 8);
                }
            }
        }
        
        /// <summary>
        /// These three DAC latches back Mult300MHzALCValue, Saw600MHzResValue and
        /// Mod7200MHzALCValue. They must be bound in Bind before any of those properties is used.
        /// </summary>
        public Latch REFDB_300MHzMultAlcLevelDac;
        public Latch REFDB_600MHzSawTuneDac;
        public Latch REFDB_7200MHzModTuneDac;
        /// <summary>
        /// Backs the tuning-curve record (file 627) read and written through TuningCurveData.
        /// </summary>
        public EepromLatch RefDbTuningCurveEepromLatch;

        /// <summary>
        /// Indicates whether a the 600 MHz SAW has been aligned.
        /// 
        /// Until such time that the Alignment class has a place to store static
        /// data, this countmust be stored here
        /// </summary>
        protected bool m_SawAligned = false;
        /// <summary>
        /// Obtained in Bind with an "as" cast, so it is null if the hardware entry is missing or of
        /// another type. Init turns it on unconditionally.
        /// </summary>
        protected SignalConnection m_RefToLOAmpOn;
        protected SignalConnection m_RefToLOSelect;
        /// <summary>
        /// Set only by RefPlusDbTuningCurveRowChanged, to true when cal row 1 equals exactly 1.0.
        /// Init reports an error while it is false on real hardware.
        /// </summary>
        private bool m_TuningCurveCoefficientsValid = false;

        #region Public Overridden Properties

        /// <summary>
        /// Gets whether the Enable of the LO Amps
        /// </summary>
        public override bool SecondLOAuxOutA
        {
            // Always reports false, and the setter discards its value.
            get // LO2400MHz Amp
            {
                return (false);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the NLTL Ref300M ALC.  Not applicable to G2.
        /// </summary>
        public override int NLTL300MALCRefVoltValue
        {
            // -1 marks the value as not present, and writes are ignored.
            get
            {
                return -1;
            }
            set
            {
            }
        }
        /// <summary>
        /// Gets the NLTL Bias 1 DAC.  Not applicable to G2.
        /// </summary>
        public override int NLTL2400MBiasVolt1Value
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the NLTL Bias 2 DAC.  Not applicable to G2.
        /// </summary>
        public override int NLTL2400MBiasVolt2Value
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Gets and Sets the value of the Ref DB 300MHz Mult ALC
        /// Returns the Dac value of 0-255.
        /// 
        /// 300MHz = REF300/3 * [M1]
        /// </summary>
        public int Mult300MHzALCValue
        {
            // Values pass through the uint cast unchanged while the DAC stays in its 0 to 255
            // range.
            get
            {
                uint val = (uint)REFDB_300MHzMultAlcLevelDac.Value;
                return (((int)val));
            }
            set
            {
                REFDB_300MHzMultAlcLevelDac.Set(value, false);
            }
        }

        /// <summary>
        /// Gets whether the the SAW211's 600 MHz resonance is aligned or not
        /// </summary>
        public bool Saw600MHzAligned
        {
            get
            {
                return m_SawAligned;
            }
        }

        /// <summary>
        /// Gets/Sets the setting of the 600MHz SAW Res
        /// 
        /// The SAW 211D (REF300M600MPLL) is inserted in the 300MHz path to inject enough
        /// signal in order for the 150MHz to 600MHz PLL in the REFDB to lock.
        /// This is done by optimizing a resistor voltage divider to match the attenuation
        /// of the SAW at 600MHz..
        /// </summary>
        public int Saw600MHzResValue
        {
            // Reads the DAC directly, so the value is returned whether or not Saw600MHzAligned is
            // true.
            get
            {
                uint val = (uint)REFDB_600MHzSawTuneDac.Value;
                return (((int)val));
            }
            set
            {
                // -1 is a sentinel: it clears the aligned flag and leaves the DAC untouched. Any
                // other value, including out-of-range ones, goes to the DAC and marks the SAW
                // aligned.
                if (value != -1)
                {
                    REFDB_600MHzSawTuneDac.Set(value, false);
                    m_SawAligned = true;
                }
                else
                {
                    m_SawAligned = false;
                }
            }
        }

        /// <summary>
        /// Gets the maximum value for the DAC.
        /// </summary>
        public int Saw600MHzResMaxValue
        {
            // Matches the 0 to 255 range of a single pot byte stored in EEPROM.
            get
            {
                return 255;
            }
        }

        /// <summary>
        /// Get/Set the value of the Ref DB 7200MHz Mod ALC
        /// Returns the Dac Value of 0-255.
        /// This is the value of the ALC DAC.
        /// 
        /// 7200MHz = LO2400 * 3
        /// </summary>
        public int Mod7200MHzALCValue
        {
            get
            {
                uint val = (uint)(REFDB_7200MHzModTuneDac.Value);
                return (((int)val));
            }
            set
            {
                REFDB_7200MHzModTuneDac.Set(value, false);
            }
        }

        /// <summary>
        /// Looks the file up on each access. The "as" cast yields null if the factory has no such
        /// file or it is not a BasicCalFile.
        /// </summary>
        public override BasicCalFile TuningCurveEepromCalFile
        {
            get { return m_AlignDataFactory.GetCalFile("RefPlusDbTuningCurveCoefficients") as BasicCalFile; }
        }

        /// <summary>
        /// Reflects only the last row-1 change seen by RefPlusDbTuningCurveRowChanged, not a fresh
        /// EEPROM read.
        /// </summary>
        public override bool TuningCurveCoefficientsValid
        {
            get { return m_TuningCurveCoefficientsValid; }
        }

        #region Public routines

        /// <summary>
        /// Binds the respective Logical Hardware object to a the proper
        /// connection in the Hardware Manager.
        /// </summary>
        /// <param name="hwMgr">reference to the HardwareManager object</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The base binding runs first so the inherited latches used later, such as
            // REFDB_PotsAdjustLatch, are ready too.
            base.Bind(hwMgr);

            REFDB_300MHzMultAlcLevelDac.Bind(hwMgr);
            REFDB_600MHzSawTuneDac.Bind(hwMgr);
            REFDB_7200MHzModTuneDac.Bind(hwMgr);

            RefDbTuningCurveEepromLatch.Bind(hwMgr);
            // Init sets SignalOn on this connection, so a lookup that returns null here makes Init
            // throw.
            m_RefToLOAmpOn = hwMgr.GetHardware("Ref4800MHzToLO") as SignalConnection;
        }

        /// <summary>
        /// Initializes enough to allow the second lo monitor
        /// </summary>
        public override void Init()
        {
            // Clearing these inherited hardware references after base.Init leaves the NLTL and
            // aux-out members above as the only way to reach them, and those are fixed no-ops.
            base.Init();

            Latch4800MHZDROALCEeprom = null;
            Latch4800MHZREFALCEeprom = null;
            DROTuneSelectLatch = null;
            AuxOutAAmp = null;
            AuxOutASwitch = null;
            REFDB_300MNltlAlcLevelDac = null;
            REFDB_2400MNltlLevelDac1 = null;
            REFDB_2400MNltlLevelDac2 = null;            

            // ReadDigitalPotEEPROM returns a byte value from 0 to 255, so these setters push
            // stored pot settings straight into the DACs.
            Mult300MHzALCValue = ReadDigitalPotEEPROM(EepromCalDataEnum.MULT300MHzALCPotIndex);
            // The value read is never -1, so this call always marks the SAW as aligned.
            Saw600MHzResValue = ReadDigitalPotEEPROM(EepromCalDataEnum.SAW600MHzResPotIndex);
            Mod7200MHzALCValue = ReadDigitalPotEEPROM(EepromCalDataEnum.MOD7200MHzALCPotIndex);
            
            m_RefToLOAmpOn.SignalOn = true;

            // The valid flag is only as current as the last cal-file row change, so it is false
            // here unless row 1 of the tuning-curve file has already been set to 1.0.
            if (!TuningCurveCoefficientsValid && !SimulatedHardware)
                insertError(ReportEnumType.SECONDLO_ERR, "SecondLO Tuning curve coefficients invalid, run 'SecondLOTuningCurvePretest' alignment and SERV:CAL:STOR 627");
        }

        #endregion

        /// <summary>
        /// Control for Disabling 2400 MHz PLL Steering loop
        /// </summary>
        public bool Disable2400MHzPllSteering
        {
            // Only the value 1 counts as disabled, and any other latch value reads as enabled.
            get { return REFDB_2400MPLLSteeringDisableLatch.Value == 1; }
            set
            {
                // avoid unnecessary latch transactions
                if (Disable2400MHzPllSteering != value)
                    REFDB_2400MPLLSteeringDisableLatch.Set(value ? (byte)1 : (byte)0, false);
            }
        }

        /// <summary>
        /// Subscribes row-change handlers on four cal files, and a file that cannot be found is
        /// skipped without error. The first lookup uses a direct cast, so a file of another type
        /// throws there instead of being skipped.
        /// </summary>
        protected override void AttachCalFileListeners()
        {
            // Code free tune file handler
            BasicCalFile cfTuneFile = (BasicCalFile)m_AlignDataFactory.GetCalFile("RefPlusDbTuningCurveCoefficients");
            // Row changes in this file feed m_TuningCurveCoefficients and the valid flag used by
            // the slope and gain calculations.
            if (cfTuneFile != null)
            {
                cfTuneFile.ItemChanged += RefPlusDbTuningCurveRowChanged;
            }

            cfTuneFile = AlignDataFactory.Instance.GetCalFile("REFDBSecondLOPhaseDetSensitivity") as BasicCalFile;
            if (cfTuneFile != null)
            {
                cfTuneFile.ItemChanged += REFDBSecondLOPhaseDetSensitivityRowChanged;
            }

            cfTuneFile = AlignDataFactory.Instance.GetCalFile("RefDbPlusSecondLoPllGainRange") as BasicCalFile;
            if (cfTuneFile != null)
            {
                cfTuneFile.ItemChanged += REFDBSecondLOPllGainRangeRowChanged;
            }

            cfTuneFile = AlignDataFactory.Instance.GetCalFile("SecondLOLoopBandwidth") as BasicCalFile;
            if (cfTuneFile != null)
            {
                cfTuneFile.ItemChanged += SecondLOLoopBandwidthRowChanged;
            }
        }

        /// <summary>
        /// Turns the tuning-curve slope and PhaseDetSensitivity into a gain ratio in dB and stores
        /// the index FindBestRatio picks as PLLGainDriveLevel. Example with sensitivity 1 and the
        /// fallback slope 120000: 1.5e5 / 120000 = 1.25, divided by 7.85232 gives about 0.1592, and
        /// 20·log10(0.1592) is about -15.96 dB.
        /// </summary>
        protected override void Calculate4800MHZPllGainSetting()
        {
            double gainRatio = 1.5e5 / (this.PhaseDetSensitivity * DetermineSlopeAtTuneVoltage());            //mv/v
            const double dPHASEDETGAIN = 7.852320000000001;
            gainRatio = gainRatio / dPHASEDETGAIN;       // Phase Det gain

            // Converts the amplitude ratio to dB, for example 0.1 becomes -20 dB and 1 becomes 0
            // dB.
            double gainRatiodB = 20 * Math.Log10(gainRatio);

            var ratioIndex = FindBestRatio(gainRatiodB);
            PLLGainDriveLevel = ratioIndex.Index;
        }

        /// <summary>
        /// Maps cal-file rows onto state: row 1 sets the valid flag, and rows 2 and up go to
        /// m_TuningCurveCoefficients at index minus 2, so row 2 (coefficient A) lands at 0. Row 0
        /// is ignored.
        /// </summary>
        protected virtual void RefPlusDbTuningCurveRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            if (index == 1)
            {
                // Only an exact 1.0 marks the coefficients valid, and any other value, such as 0
                // or 0.999, clears the flag.
                m_TuningCurveCoefficientsValid = value == 1.0;
            }
            else if (index > 1)
                m_TuningCurveCoefficients[index - 2] = value;
        }

        /// <summary>
        /// Determines the slope of the tuning curve at the current DRO tune voltage.
        /// </summary>
        private double DetermineSlopeAtTuneVoltage()
        {
            // Evaluates the derivative of the polynomial sum of c[i]·v^i: each term c[i]·i·v^(i-1)
            // for i from 1. The constant term c[0] drops out.
            double slopeAtTuneVoltage = 0;
            double v = DROTuneVoltage;

            int count = 1;
            for (int i = 1; i < m_TuningCurveCoefficients.Length; i++)
            {
                // count always equals i, so this is c[i]·i·v^(i-1). Example with c = [x, 2, 0.5,
                // 0, 0] and v = 4: 2·1·1 + 0.5·2·4 = 6.
                slopeAtTuneVoltage += m_TuningCurveCoefficients[i] * (count) * Math.Pow(v, count - 1.0);
                count++;
            }

            // A zero slope or a zero tune voltage falls back to 120000. This keeps the caller's
            // division finite, and v == 0 uses the fallback even when the sum is non-zero.
            if (slopeAtTuneVoltage == 0 || v == 0)
                return 120000;

            return slopeAtTuneVoltage;
        }

        /// <summary>
        /// Asks REFDB_PotsAdjustLatch for one byte at the offset the PotsData layout uses for the
        /// chosen pot. This path needs no checksum check or PotsData object.
        /// </summary>
        private int ReadDigitalPotEEPROM(EepromCalDataEnum digPotSelection)
        {
            // A selector with no matching case leaves this zero-filled byte untouched, so the
            // method returns 0.
            byte[] data = new byte[1];
            switch (digPotSelection)
            {
                case EepromCalDataEnum.MULT300MHzALCPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, data, MULT300MHZALCINDEX);
                    break;
                case EepromCalDataEnum.REF2400MHzALCPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, data, REF2400MHZALCINDEX);
                    break;
                case EepromCalDataEnum.SAW600MHzResPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, data, SAW600MHZRESINDEX);
                    break;
                case EepromCalDataEnum.MOD7200MHzALCPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, data, MOD7200MHZALCINDEX);
                    break;
                case EepromCalDataEnum.LO4800MHzALCPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, data, LO4800MHZALCINDEX);
                    break;
                case EepromCalDataEnum.LO2400MHzALCPotIndex:
                    REFDB_PotsAdjustLatch.Get(1, data, LO2400MHZALCINDEX);
                    break;
            }

            return data[0];
        }

        /// <summary>
        /// Dispatches a cal-file write by file number to the matching EEPROM routine. An
        /// unsupported number is only traced and does not throw.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    {
                        WritePotsAdjust(file);
                    }
                    break;

                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    {
                        WriteFaultDetectiveData(file, REFDB_FaultDetLatch);
                    }
                    break;
                case (int)EepromCalDataEnum.LoPhaseDetSenseFileNum:
                    {
                        WriteLoPhaseDetSenseAdjust(file);
                    }
                    break;
                case (int)EepromCalDataEnum.TuningCurveFileNum:
                    {
                        WriteTuningCurveEeprom(file);
                    }
                    break;
                default:
                    {
                        PhysicsTrace.Trace(TraceEventType.Information,
                                           string.Format("GenovaFrequencyReference::WriteCalFile: File number {0} not supported",
                                                         fileN));
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirror of WriteCalFile for reads: the same four file numbers go to their read routines,
        /// and others are traced and ignored.
        /// </summary>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    {
                        ReadPotsAdjust(file);
                    }
                    break;

                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    {
                        ReadFaultDetectiveData(file, REFDB_FaultDetLatch);
                    }
                    break;

                case (int)EepromCalDataEnum.LoPhaseDetSenseFileNum:
                    {
                        ReadLoPhaseDetSenseAdjust(file);
                    }
                    break;
                case (int)EepromCalDataEnum.TuningCurveFileNum:
                    {
                        ReadTuningCurveEeprom(file);
                    }
                    break;

                default:
                    {
                        PhysicsTrace.Trace(TraceEventType.Information,
                                           string.Format("SecondLoPlus.ReadCalFile: File number {0} not supported",
                                                         fileN));
                    }
                    break;
            }
        }

        /// <summary>
        /// Requires exactly seven rows and copies rows 0 to 6 into the PotsData fields, then stamps
        /// a network-order checksum and writes the image. A row index outside 0 to 6 throws before
        /// anything is written.
        /// </summary>
        private void WritePotsAdjust(BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 7)
            {
                string msg = string.Format("SecondLoPlus.WritePotsAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }

            // Starts from a new image, so any field whose row is missing, as with a duplicated
            // index among the seven, is left at its default.
            var data = new PotsData(REFDB_PotsAdjustLatch);

            foreach (int j in file.Indices)
            {
                double value = file[j];
                switch (j)
                {
                    case 0:
                        data.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    case 1:
                        // The double is truncated to a byte, so 37.9 is stored as 37.
                        data.Mult300MHzAlcPot = (byte)value;
                        break;
                    case 2:
                        data.Ref2400MHzAlcPot = (byte)value;
                        break;
                    case 3:
                        data.Saw600MHzResPot = (byte)value;
                        break;
                    case 4:
                        data.Mod7200MHzAlcPot = (byte)value;
                        break;
                    case 5:
                        data.Lo4800MHzAlcPot = (byte)value;
                        break;
                    case 6:
                        data.Lo2400MHzAlcPot = (byte)value;
                        break;
                    default:
                        string msg = string.Format("SecondLoPlus.WritePotsAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(msg);
                }
            }

            // The checksum is stored in network byte order. The read routines reverse this with
            // NetworkToHostOrder before comparing.
            data.CheckSum = IPAddress.HostToNetworkOrder(data.ComputeCheckSum());
            data.Write();
        }

        /// <summary>
        /// Reads the whole pots record, verifies its checksum and only then fills the seven cal
        /// rows, so a corrupt record throws without changing the file.
        /// </summary>
        private void ReadPotsAdjust(BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 7)
            {
                string msg = string.Format("SecondLoPlus.ReadPotsAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }

            var data = new PotsData(REFDB_PotsAdjustLatch);
            // Loads the latch contents into the new image before the checksum and field values are
            // used.
            data.Read();

            // check sum check
            // The values are stored in the memory latches with the proper endianness, so we have to undo the little
            // endianness before comparing it to the calculated checksum.  Also we have to loop backwards as latches
            // parse the data in a little endian order, so we have to go backwards to get to get the correct endianness.
            if (IPAddress.NetworkToHostOrder(data.CheckSum) != data.ComputeCheckSum())
            {
                string msg = string.Format("SecondLoPlus.ReadPotsAdjust: {0} Checksum failure", REFDB_PotsAdjustLatch.Name);
                throw new Exception(msg);
            }

            // Pot bytes are stored as plain numbers, while the DateTime goes back through
            // EepromConverter to undo the conversion used on write.
            foreach (int j in file.Indices)
            {
                switch (j)
                {
                    case 0:
                        file[j] = EepromConverter.ConvertEepromDataToCalData(data.DateTime);
                        break;
                    case 1:
                        file[j] = data.Mult300MHzAlcPot;
                        break;
                    case 2:
                        file[j] = data.Ref2400MHzAlcPot;
                        break;
                    case 3:
                        file[j] = data.Saw600MHzResPot;
                        break;
                    case 4:
                        file[j] = data.Mod7200MHzAlcPot;
                        break;
                    case 5:
                        file[j] = data.Lo4800MHzAlcPot;
                        break;
                    case 6:
                        file[j] = data.Lo2400MHzAlcPot;
                        break;
                    default:
                        string msg = string.Format("SecondLoPlus.ReadPotsAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Reads and checksum-checks the tuning-curve record, then writes rows 0 to 6 of the file.
        /// Row 1 gets the raw valid byte, and RefPlusDbTuningCurveRowChanged treats only 1.0 as
        /// valid.
        /// </summary>
        protected void ReadTuningCurveEeprom(BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 7)
            {
                string msg = string.Format("SecondLoPlus.Read10MHzFreqDACAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }

            // Builds its own image on RefDbTuningCurveEepromLatch, so this routine does not touch
            // m_TuningCurveCoefficients.
            var data = new TuningCurveData(RefDbTuningCurveEepromLatch);
            data.Read();

            // check sum check
            // The values are stored in the memory latches with the proper endianness, so we have to undo the little
            // endianness before comparing it to the calculated checksum.  Also we have to loop backwards as latches
            // parse the data in a little endian order, so we have to go backwards to get to get the correct endianness.
            if (IPAddress.NetworkToHostOrder(data.CheckSum) != data.ComputeCheckSum())
            {
                string msg = string.Format("SecondLoPlus.ReadTuningCurveEeprom: {0} Checksum failure - 627", RefDbTuningCurveEepromLatch.Name);
                throw new Exception(msg);
            }

            //Get and store tuning curve coefficiants values
            foreach (int j in file.Indices)
            {
                switch (j)
                {
                    case EepromCalFileIndex.DateTimeIndex:
                        file[j] = EepromConverter.ConvertEepromDataToCalData(data.DateTime);
                        break;
                    // The flag is copied unconverted, unlike the coefficients, which go through
                    // EepromConverter.
                    case EepromCalFileIndex.ValidCoeffsIndex:
                        file[j] = data.ValidCoefficients;
                        break;
                    case EepromCalFileIndex.CoefficientAIndex:
                        file[j] = EepromConverter.ConvertEepromDataToCalData(data.CoefficientA);
                        break;
                    case EepromCalFileIndex.CoefficientBIndex:
                        file[j] = EepromConverter.ConvertEepromDataToCalData(data.CoefficientB);
                        break;
                    case EepromCalFileIndex.CoefficientCIndex:
                        file[j] = EepromConverter.ConvertEepromDataToCalData(data.CoefficientC);
                        break;
                    case EepromCalFileIndex.CoefficientDIndex:
                        file[j] = EepromConverter.ConvertEepromDataToCalData(data.CoefficientD);
                        break;
                    case EepromCalFileIndex.CoefficientEIndex:
                        file[j] = EepromConverter.ConvertEepromDataToCalData(data.CoefficientE);
                        break;
                    default:
                        string msg = string.Format("SecondLoPlus.TuningCurveCoefficients: {0}; DataTable overflow", file.FileName);
                        throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Inverse of ReadTuningCurveEeprom: each of rows 0 to 6 is converted to its EEPROM form,
        /// the checksum is stamped in network order and the image is written. A count other than
        /// seven, or an unknown row index, throws before any write.
        /// </summary>
        protected void WriteTuningCurveEeprom(BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 7)
            {
                string msg = string.Format("SecondLoPlus.WriteTuningCurveEeprom: {0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }

            var data = new TuningCurveData(RefDbTuningCurveEepromLatch);

            foreach (int j in file.Indices)
            {
                // GetValue is used here, while WritePotsAdjust reads rows through the indexer.
                double value = file.GetValue(j);
                switch (j)
                {
                    case EepromCalFileIndex.DateTimeIndex:
                        data.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.ValidCoeffsIndex:
                        // The flag is truncated to a byte, so 1.0 is stored as 1.
                        data.ValidCoefficients = (byte)value;
                        break;
                    case EepromCalFileIndex.CoefficientAIndex:
                        data.CoefficientA = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientBIndex:
                        data.CoefficientB = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientCIndex:
                        data.CoefficientC = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientDIndex:
                        data.CoefficientD = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientEIndex:
                        data.CoefficientE = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    default:
                        string msg = string.Format("SecondLoPlus.WriteTuningCurveEeprom: {0}; DataTable overflow", file.FileName);
                        throw new Exception(msg);
                }
            }

            // The checksum must be set after all fields are assigned, so it covers the final
            // values that Write sends to the latch.
            data.CheckSum = IPAddress.HostToNetworkOrder(data.ComputeCheckSum());
            data.Write();
        }
    }
}
