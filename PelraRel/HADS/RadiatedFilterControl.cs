/*
 * Controls a radiated-path preselector filter board by writing values into hardware latches, and
 * moves its calibration data between cal files and EEPROM blocks. Most public properties keep a
 * cached copy of the last value written and touch their latch only when the value changes or when
 * m_sync forces a write. Init uses m_sync to push a full state after InitializeFilterLatches loads
 * slopes, offsets and a per-filter RAM offset table from named cal files. SetupSweep picks active
 * radiated segments, selects their band and hands each one to ProgramRFPreselector, which programs
 * fixed, stepped or swept operation and then strobes a sweep reset. WriteCalFile and ReadCalFile
 * route six file numbers to tuning or RAM offset blocks that pack fields into bytes and guard them
 * with a checksum, while Bind attaches the latches and obtains the bus controller that
 * IsProgramable and UpdateAssembly rely on.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Overrides its base class's bind, init, sweep, tune, version and cal-file members. Nothing in
    /// this class assigns the public latch fields, so they stay null until other code sets them.
    /// Most setters below tolerate a null latch by skipping the write, but Bind, the tuning getters
    /// and InitializeFilterLatches call their latches directly.
    /// </summary>
    public class RadiatedFilterControl : SweptLogicalMeasHW
    {
        #region Constructor

        /// <summary>
        /// Only writes a trace line. The cached fields keep their declared defaults of 0 or false,
        /// and the band cache starts at the invalid value.
        /// </summary>
        public RadiatedFilterControl()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing RadiatedFilterControl object");
        }

        #endregion Constructor

        #region Class Data

        // Latches
        public EepromLatch RadJTAGioPort;
        /// <summary>
        /// Read by ControlCodeVersion, which checks both that the field is non-null and that the
        /// latch is bound before calling Get.
        /// </summary>
        public Latch RadFpgaCodeRev;
        public Latch RadDiagCtrlLatch;
        public Latch RadDiagSwitchCtrlLatch;
        public Latch RadDiagADCChan1Latch;
        public Latch RadDiagADCChan2Latch;
        /// <summary>
        /// Receives path codes 1 through 8 from the BandSelect setter. A band outside the eight
        /// listed cases leaves it unwritten.
        /// </summary>
        public Latch RadPathSelectLatch;
        /// <summary>
        /// Written as 1 or 0 by StepModeSelect. ProgramRFPreselector sets it true for step segments
        /// and false for ordinary sweeps.
        /// </summary>
        public Latch RadStepModeSelectLatch;
        public Latch RadSweepEnableLatch;
        public Latch RadUseRampDACLatch;
        public Latch RadFastSweepEnableLatch;
        /// <summary>
        /// Strobed with 1 by ResetSweepStrobe at the end of Init and at the end of each active
        /// ProgramRFPreselector call.
        /// </summary>
        public Latch RadResetSweepLatch;
        public Latch RadStartFrequencyLatch;
        public Latch RadStopFrequencyLatch;
        public Latch RadSweepRateLatch;
        public Latch RadINTSweepDelayLatch;
        public Latch RadCenterFrequencyLatch;
        public Latch RadRampDacTune1Latch;
        public Latch RadRampDacTune1ReadbackLatch;
        public Latch RadRampDacTune2Latch;
        public Latch RadRampDacTune2ReadbackLatch;
        /// <summary>
        /// The 24 slope and offset latches (two tunes × six filters × slope/offset) are written by
        /// their cached properties and also directly by InitializeFilterLatches from four cal
        /// files.
        /// </summary>
        public Latch RadTuningSlopeTune1F1Latch;
        public Latch RadTuningSlopeTune1F2Latch;
        public Latch RadTuningSlopeTune1F3Latch;
        public Latch RadTuningSlopeTune1F4Latch;
        public Latch RadTuningSlopeTune1F5Latch;
        public Latch RadTuningSlopeTune1F6Latch;
        public Latch RadTuningSlopeTune2F1Latch;
        public Latch RadTuningSlopeTune2F2Latch;
        public Latch RadTuningSlopeTune2F3Latch;
        public Latch RadTuningSlopeTune2F4Latch;
        public Latch RadTuningSlopeTune2F5Latch;
        public Latch RadTuningSlopeTune2F6Latch;
        public Latch RadTuningOffsetTune1F1Latch;
        public Latch RadTuningOffsetTune1F2Latch;
        public Latch RadTuningOffsetTune1F3Latch;
        public Latch RadTuningOffsetTune1F4Latch;
        public Latch RadTuningOffsetTune1F5Latch;
        public Latch RadTuningOffsetTune1F6Latch;
        public Latch RadTuningOffsetTune2F1Latch;
        public Latch RadTuningOffsetTune2F2Latch;
        public Latch RadTuningOffsetTune2F3Latch;
        public Latch RadTuningOffsetTune2F4Latch;
        public Latch RadTuningOffsetTune2F5Latch;
        public Latch RadTuningOffsetTune2F6Latch;
        /// <summary>
        /// Shared by all twelve lookup-table write latches. InitializeFilterLatches sets it before
        /// every data pair, so the address in force decides where the next F&lt;n&gt;T1 and
        /// F&lt;n&gt;T2 values land.
        /// </summary>
        public Latch RadOffsetLookupTableAddressLatch;
        /// <summary>
        /// Write and read latches come in pairs for each filter F1..F6 and tune T1/T2. Only the
        /// write side is programmed in this class; the read side is bound in Bind.
        /// </summary>
        public Latch RadF1T1OffsetLookupTableWriteDataLatch;
        public Latch RadF1T1OffsetLookupTableReadDataLatch;
        public Latch RadF2T1OffsetLookupTableWriteDataLatch;
        public Latch RadF2T1OffsetLookupTableReadDataLatch;
        public Latch RadF3T1OffsetLookupTableWriteDataLatch;
        public Latch RadF3T1OffsetLookupTableReadDataLatch;
        public Latch RadF4T1OffsetLookupTableWriteDataLatch;
        public Latch RadF4T1OffsetLookupTableReadDataLatch;
        public Latch RadF5T1OffsetLookupTableWriteDataLatch;
        public Latch RadF5T1OffsetLookupTableReadDataLatch;
        public Latch RadF6T1OffsetLookupTableWriteDataLatch;
        public Latch RadF6T1OffsetLookupTableReadDataLatch;
        public Latch RadF1T2OffsetLookupTableWriteDataLatch;
        public Latch RadF1T2OffsetLookupTableReadDataLatch;
        public Latch RadF2T2OffsetLookupTableWriteDataLatch;
        public Latch RadF2T2OffsetLookupTableReadDataLatch;
        public Latch RadF3T2OffsetLookupTableWriteDataLatch;
        public Latch RadF3T2OffsetLookupTableReadDataLatch;
        public Latch RadF4T2OffsetLookupTableWriteDataLatch;
        public Latch RadF4T2OffsetLookupTableReadDataLatch;
        public Latch RadF5T2OffsetLookupTableWriteDataLatch;
        public Latch RadF5T2OffsetLookupTableReadDataLatch;
        public Latch RadF6T2OffsetLookupTableWriteDataLatch;
        public Latch RadF6T2OffsetLookupTableReadDataLatch;
        public Latch RadStartStepFractionFrequencyLatch;
        public Latch RadStepCountLatch;
        /// <summary>
        /// Together with RadStepRateLowLatch, this latch receives the step size split into MSB and
        /// LSB registers taken from the segment in step mode.
        /// </summary>
        public Latch RadStepRateHighLatch;
        public Latch RadStepRateLowLatch;
        public Latch RadCurrentAmbientTemperatureLatch;
        /// <summary>
        /// Set to 0 in step mode before the start frequencies are written.
        /// </summary>
        public Latch RadStepControlLatch;
        /// <summary>
        /// Receives the segment's extended start-step frequency register in step mode, right after
        /// StartFreqRegister.
        /// </summary>
        public Latch RadStartStepExtendedFrequencyLatch;
        /// <summary>
        /// The six EEPROM latches back the cal-file blocks. The tuning block builders choose among
        /// the four tuning latches by file number, and the RAM block builders choose between the
        /// two RAM offset latches.
        /// </summary>
        public EepromLatch RadV1TuningSlopeEEProm;
        public EepromLatch RadV2TuningSlopeEEProm;
        public EepromLatch RadV1TuningOffsetEEProm;
        public EepromLatch RadV2TuningOffsetEEProm;
        public EepromLatch RadV1RamOffsetEEProm;
        public EepromLatch RadV2RamOffsetEEProm;

        // Member Variables
        protected ILBControl m_BusCtrl;
        /// <summary>
        /// Starts from an invalid band value (-1), so the first real band always differs and gets
        /// written to the path latch.
        /// </summary>
        protected RFPreselectorBand m_FilterBandSelected = new RFPreselectorBand((RFPresel_BandLockEnum)(-1));

        // cached latch values
        protected int m_RadTuningOffsetTune1F1 = 0;
        /// <summary>
        /// Each m_ field here mirrors the last value a property setter actually wrote to its latch,
        /// starting at 0 or false. Setters compare against it to skip repeat writes, and the field
        /// stays unchanged when the latch is null.
        /// </summary>
        protected int m_RadTuningOffsetTune1F2 = 0;
        protected int m_RadTuningOffsetTune1F3 = 0;
        protected int m_RadTuningOffsetTune1F4 = 0;
        protected int m_RadTuningOffsetTune1F5 = 0;
        protected int m_RadTuningOffsetTune1F6 = 0;
        protected int m_RadTuningSlopeTune1F1 = 0;
        protected int m_RadTuningSlopeTune1F2 = 0;
        protected int m_RadTuningSlopeTune1F3 = 0;
        protected int m_RadTuningSlopeTune1F4 = 0;
        protected int m_RadTuningSlopeTune1F5 = 0;
        protected int m_RadTuningSlopeTune1F6 = 0;
        protected int m_RadTuningOffsetTune2F1 = 0;
        protected int m_RadTuningOffsetTune2F2 = 0;
        protected int m_RadTuningOffsetTune2F3 = 0;
        protected int m_RadTuningOffsetTune2F4 = 0;
        protected int m_RadTuningOffsetTune2F5 = 0;
        protected int m_RadTuningOffsetTune2F6 = 0;
        protected int m_RadTuningSlopeTune2F1 = 0;
        protected int m_RadTuningSlopeTune2F2 = 0;
        protected int m_RadTuningSlopeTune2F3 = 0;
        protected int m_RadTuningSlopeTune2F4 = 0;
        protected int m_RadTuningSlopeTune2F5 = 0;
        protected int m_RadTuningSlopeTune2F6 = 0;
        /// <summary>
        /// Cache behind OffsetLookupTableAddress. InitializeFilterLatches writes the address latch
        /// directly, so this field reflects only writes made through the property.
        /// </summary>
        protected int m_OffsetLookupTableAddress = 0;
        protected int m_RadF1T1OffsetLookupTableWriteData = 0;
        protected int m_RadF2T1OffsetLookupTableWriteData = 0;
        protected int m_RadF3T1OffsetLookupTableWriteData = 0;
        protected int m_RadF4T1OffsetLookupTableWriteData = 0;
        protected int m_RadF5T1OffsetLookupTableWriteData = 0;
        protected int m_RadF6T1OffsetLookupTableWriteData = 0;
        protected int m_RadF1T2OffsetLookupTableWriteData = 0;
        protected int m_RadF2T2OffsetLookupTableWriteData = 0;
        protected int m_RadF3T2OffsetLookupTableWriteData = 0;
        protected int m_RadF4T2OffsetLookupTableWriteData = 0;
        protected int m_RadF5T2OffsetLookupTableWriteData = 0;
        protected int m_RadF6T2OffsetLookupTableWriteData = 0;
        /// <summary>
        /// The bool caches below are written to their latches as 1 for true and 0 for false.
        /// </summary>
        protected bool m_SweepEnable = false;
        protected uint m_StartFreqReg = 0;
        protected uint m_StopFreqReg = 0;
        protected uint m_CenterFreqReg = 0;
        protected uint m_SweepRateReg = 0;
        protected uint m_DelayReg = 0;
        protected uint m_RadRampDacTune1 = 0;
        protected uint m_RadRampDacTune2 = 0;
        protected bool m_StepModeSelect = false;
        protected bool m_UseRampDac = false;
        protected bool m_FastSweepEnable = false;

        // Latch-caching tables
        protected static RadiatedFilterControl sm_DataTableEventsConnecter;

        // DataTable Indices
        private class EepromCalDataEnum
        {
            /// <summary>
            /// Indices 0 and 1 are shared by the tuning and RAM cal files as temperature and
            /// date/time. File numbers select which EEPROM block a cal file maps to.
            /// </summary>
            public const int TuneTemperatureIndex = 0;
            /// <summary>
            /// The tuning and RAM cal files both use index 0 for temperature and index 1 for
            /// date/time; their coefficient ranges differ.
            /// </summary>
            public const int TuneDateTimeIndex = 1;
            /// <summary>
            /// WriteCalFile and ReadCalFile switch on these six numbers. Each V1/V2 pair selects a
            /// different EEPROM latch of the same block type.
            /// </summary>
            public const int V1TuningSlopeFileNum = 4870;
            public const int V2TuningSlopeFileNum = 4871;
            public const int V1TuningOffsetFileNum = 4880;
            public const int V2TuningOffsetFileNum = 4881;
            public const int V1RamOffsetFileNum = 4890;
            public const int V2RamOffsetFileNum = 4891;
            /// <summary>
            /// FirstTuningIndex through LastTuningIndex is 2..7, giving 7 - 2 + 1 = 6 coefficients,
            /// which is the count passed when a tuning block is built.
            /// </summary>
            public const int FirstTuningIndex = 2;
            public const int LastTuningIndex = 7;
            /// <summary>
            /// A tuning cal file has CalFileLastTuningIndex + 1 = 9 entries. Index 8 lies inside
            /// the accepted range but outside the stored coefficients.
            /// </summary>
            public const int CalFileLastTuningIndex = 8;
            /// <summary>
            /// RAM offsets span 2..121, which is 121 - 2 + 1 = 120 coefficients. A RAM cal file has
            /// 141 + 1 = 142 entries.
            /// </summary>
            public const int FirstRamOffsetIndex = 2;
            public const int LastRamOffsetIndex = 121;
            public const int CalFileLastRamOffsetIndex = 141;
        }

        // VTuning Alignment Eeprom Data Definition
        protected const int VTUNINGTEMPINDEX = 2;
        /// <summary>
        /// The tuning block places the ulong date/time at byte 4 and the coefficients at byte 12.
        /// Six ushorts take 6 × 2 = 12 bytes, so the block ends at 12 + 12 = 24 = VTUNINGBYTELEN.
        /// </summary>
        protected const int VTUNINGDATETIMEINDEX = 4;
        protected const int VTUNINGCOEFFINDEX = 12;
        private const int VTUNINGCOEFFLEN = 12;
        private const int VTUNINGBYTELEN = 24;
        /// <summary>
        /// Byte layout of the tuning block (24 bytes): the checksum ahead of offset 2, a short
        /// temperature at offset 2, a ulong date/time at 4..11, and six ushort coefficients at
        /// 12..23. Offset + length must stay within the latch byte length passed to the base class.
        /// </summary>
        protected class VTuningAlignEepromData : EepromCalData
        {
            // Alignment data fields
            public short VTuningTemp;
            /// <summary>
            /// This field holds the 64-bit value produced by EepromConverter, stored without byte
            /// swapping.
            /// </summary>
            public ulong VTuningDateTime;
            /// <summary>
            /// Its length, set by the constructor, decides how many bytes Synchronize copies.
            /// </summary>
            public ushort[] VTuningCoefficients;

            /// <summary>
            /// Passing 6 coefficients with a byte length of 24 fills the byte array exactly. A
            /// larger count would make the coefficient copy run past the layout described above.
            /// </summary>
            public VTuningAlignEepromData(EepromLatch latch, int tuningCoefficientCount, int latchByteLen)
                : base(latch, latchByteLen)
            {
                // The array starts zeroed, so any coefficient index the cal file does not supply
                // is written as 0.
                VTuningCoefficients = new ushort[tuningCoefficientCount];
            }

            /// <summary>
            /// This converts between the raw EEPROM bytes and the typed fields. BitConverter and
            /// BlockCopy use host byte order, so any network ordering is applied by the callers.
            /// Coefficients are copied as 2 bytes each.
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                // Any value other than FromByteArrayToFields takes the else branch, so it is
                // treated as a fields-to-bytes sync.
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // Reads bytes 2..3 in host order. The value keeps the byte order it was stored
                    // with, and the read methods swap it back with NetworkToHostOrder.
                    VTuningTemp = BitConverter.ToInt16(m_EepromData, VTUNINGTEMPINDEX);

                    // Reads bytes 4 through 11 as one unsigned 64-bit value.
                    VTuningDateTime = BitConverter.ToUInt64(m_EepromData, VTUNINGDATETIMEINDEX);

                    // BlockCopy counts bytes, not elements, so six coefficients copy 12 bytes from
                    // offsets 12..23.
                    Buffer.BlockCopy(m_EepromData, VTUNINGCOEFFINDEX, VTuningCoefficients, 0, VTuningCoefficients.Length * 2);
                }
                else // direction == EepromCalDataSyncOptions.FromFieldsToByteArray
                {
                    // GetBytes on a short yields exactly 2 bytes, which land at offsets 2 and 3.
                    Buffer.BlockCopy(BitConverter.GetBytes(VTuningTemp), 0,
                        m_EepromData, VTUNINGTEMPINDEX, 2);
                    // GetBytes on a ulong yields 8 bytes, which fill offsets 4 through 11.
                    Buffer.BlockCopy(BitConverter.GetBytes(VTuningDateTime), 0,
                        m_EepromData, VTUNINGDATETIMEINDEX, 8);
                    // This is the reverse of the read copy: 12 bytes of coefficients go back into
                    // offsets 12..23.
                    Buffer.BlockCopy(VTuningCoefficients, 0, m_EepromData, VTUNINGCOEFFINDEX, VTuningCoefficients.Length * 2);
                }
            }
        }


        // Ram Offset Eeprom Data Definition
        protected const int VRAMOFFSETTEMPINDEX = 2;
        /// <summary>
        /// The RAM block uses the same offsets as the tuning block: temperature at 2, date/time at
        /// 4 and coefficients from 12.
        /// </summary>
        protected const int VRAMOFFSETDATETIMEINDEX = 4;
        protected const int VRAMOFFSETCOEFFINDEX = 12;
        /// <summary>
        /// 120 coefficients × 2 bytes = 240, and 12 + 240 = 252 = VRAMOFFSETBYTELEN.
        /// </summary>
        private const int VRAMOFFSETCOEFFLEN = 240;
        private const int VRAMOFFSETBYTELEN = 252;
        /// <summary>
        /// Sets the length of the point-count and base-address arrays and the filter loop bound in
        /// InitializeFilterLatches. It matches the six F1..F6 latch groups.
        /// </summary>
        private const int MAX_FILTERS = 6;
        /// <summary>
        /// The RAM offset block (252 bytes) has the same header layout as the tuning block, with
        /// 120 ushort coefficients at offset 12. That gives 12 + 240 = 252 bytes.
        /// </summary>
        protected class VRamOffsetAlignEepromData : EepromCalData
        {
            // Alignment data fields
            public short VRamOffsetTemp;
            /// <summary>
            /// Filled from EepromConverter output and copied as 8 bytes at offset 4.
            /// </summary>
            public ulong VRamOffsetDateTime;
            /// <summary>
            /// Sized to 120 by the RAM builders, which spans bytes 12 to 251 of the block.
            /// </summary>
            public ushort[] VRamOffsetCoefficients;

            /// <summary>
            /// Callers pass 120 coefficients and 252 bytes; the base class receives the latch and
            /// byte length.
            /// </summary>
            public VRamOffsetAlignEepromData(EepromLatch latch, int coefficientCount, int latchByteLen)
                : base(latch, latchByteLen)
            {
                // A zeroed array means file indices that are never assigned are stored as 0.
                VRamOffsetCoefficients = new ushort[coefficientCount];
            }

            /// <summary>
            /// Same mapping as the tuning block, with a longer coefficient array.
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions syncDirection)
            {
                if (syncDirection == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // The value stays in its stored byte order; ReadRamAlignEepromData swaps it to
                    // host order and divides by 100.
                    VRamOffsetTemp = BitConverter.ToInt16(m_EepromData, VRAMOFFSETTEMPINDEX);

                    VRamOffsetDateTime = BitConverter.ToUInt64(m_EepromData, VRAMOFFSETDATETIMEINDEX);

                    // 2 × 120 = 240 bytes are copied from offset 12, so the last coefficient
                    // occupies bytes 250..251.
                    Buffer.BlockCopy(m_EepromData, VRAMOFFSETCOEFFINDEX, VRamOffsetCoefficients, 0, 2 * VRamOffsetCoefficients.Length);
                }
                else // direction == EepromCalDataSyncOptions.FromFieldsToByteArray
                {
                    // Writes the already-swapped temperature into bytes 2..3.
                    Buffer.BlockCopy(BitConverter.GetBytes(VRamOffsetTemp), 0,
                        m_EepromData, VRAMOFFSETTEMPINDEX, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(VRamOffsetDateTime), 0,
                        m_EepromData, VRAMOFFSETDATETIMEINDEX, 8);
                    // Copies the coefficient array back into the block starting at offset 12.
                    Buffer.BlockCopy(VRamOffsetCoefficients, 0, m_EepromData, VRAMOFFSETCOEFFINDEX, 2 * VRamOffsetCoefficients.Length);
                }
            }
        }

        /// <summary>
        /// Minimum control code revision that supports in-field programming over JTAG.
        /// </summary>
        protected enum ProgSupport
        {
            /// <summary>
            /// IsProgramable compares ProgramableControlCode, not ControlCodeVersion, against this
            /// value.
            /// </summary>
            FirstProgramableVersion = 0xB1C4
        }

        #endregion Class Data

        #region Public Methods
        /// <summary>
        /// Virtual so a derived class can map bands differently. Both SetupSweep and
        /// ProgramRFPreselector assign it.
        /// </summary>
        public virtual RFPreselectorBand BandSelect
        {
            // Returns the cached band rather than reading the path latch. Before any set, it
            // returns the invalid starting band.
            get { return m_FilterBandSelected; }
            set
            {
                // When m_sync is set, the write is forced even if the band is unchanged. Init
                // relies on this to push cached state into hardware. A band not listed in the
                // switch is cached but writes no path.
                if ((m_FilterBandSelected != value) || m_sync)
                {
                    // The cache is updated before the switch, so an unlisted band is remembered
                    // even though no path code is written.
                    m_FilterBandSelected = value;

                    // Set filter select
                    switch (value.EnumeratedValue)
                    {
                        // Path codes follow the case order, 1 through 8. For example, selecting
                        // B24G writes 5 and B358G writes 8.
                        case RFPresel_BandLockEnum.B315M:
                            RadPathSelectLatch.Set(1, false);
                            break;
                        case RFPresel_BandLockEnum.B433M:
                            RadPathSelectLatch.Set(2, false);
                            break;
                        case RFPresel_BandLockEnum.B868M:
                            RadPathSelectLatch.Set(3, false);
                            break;
                        case RFPresel_BandLockEnum.B915M:
                            RadPathSelectLatch.Set(4, false);
                            break;
                        case RFPresel_BandLockEnum.B24G:
                            RadPathSelectLatch.Set(5, false);
                            break;
                        case RFPresel_BandLockEnum.B59G:
                            RadPathSelectLatch.Set(6, false);
                            break;
                        case RFPresel_BandLockEnum.B178G:
                            RadPathSelectLatch.Set(7, false);
                            break;
                        case RFPresel_BandLockEnum.B358G:
                            RadPathSelectLatch.Set(8, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// ProgramRFPreselector clears this in fixed mode and sets it in sweep mode, and Init
        /// forces it to false under m_sync.
        /// </summary>
        public bool SweepEnable
        {
            get { return m_SweepEnable; }
            set
            {
                // The cached value is only updated when the latch exists. A null latch leaves the
                // cache unchanged, so a later set is retried rather than skipped.
                if ((m_SweepEnable != value) || m_sync)
                {
                    if (RadSweepEnableLatch != null)
                    {
                        m_SweepEnable = value;
                        RadSweepEnableLatch.Set(value ? 1 : 0, false);
                    }
                }
            }
        }

        /// <summary>
        /// Written in both step and non-step sweep modes by ProgramRFPreselector, before the sweep
        /// rate and band.
        /// </summary>
        public uint StartFreqRegister
        {
            get { return m_StartFreqReg; }
            set
            {
                if ((m_StartFreqReg != value) || m_sync)
                {
                    if (RadStartFrequencyLatch != null)
                    {
                        m_StartFreqReg = value;
                        RadStartFrequencyLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// ProgramRFPreselector writes this only for non-step sweeps, so a step segment leaves the
        /// previous stop value in hardware.
        /// </summary>
        public uint StopFreqRegister
        {
            get { return m_StopFreqReg; }
            set
            {
                if ((m_StopFreqReg != value) || m_sync)
                {
                    if (RadStopFrequencyLatch != null)
                    {
                        m_StopFreqReg = value;
                        RadStopFrequencyLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Written for every non-fixed segment, stepped or not, just before the band is selected.
        /// </summary>
        public uint SweepRateRegister
        {
            get { return m_SweepRateReg; }
            set
            {
                if ((m_SweepRateReg != value) || m_sync)
                {
                    if (RadSweepRateLatch != null)
                    {
                        m_SweepRateReg = value;
                        RadSweepRateLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// The last register programmed for a sweep, written after SweepEnable and before the reset
        /// strobe.
        /// </summary>
        public uint INTSweepDelayRegister
        {
            get { return m_DelayReg; }
            set
            {
                if ((m_DelayReg != value) || m_sync)
                {
                    if (RadINTSweepDelayLatch != null)
                    {
                        m_DelayReg = value;
                        RadINTSweepDelayLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Used only in fixed mode, when start and stop frequencies are equal; the start register
        /// value goes here.
        /// </summary>
        public uint CenterFreqRegister
        {
            get { return m_CenterFreqReg; }
            set
            {
                if ((m_CenterFreqReg != value) || m_sync)
                {
                    if (RadCenterFrequencyLatch != null)
                    {
                        m_CenterFreqReg = value;
                        RadCenterFrequencyLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Init does not set the ramp DAC tune values, so the caches keep their last value (0 after
        /// construction) until a caller sets them.
        /// </summary>
        public uint RadRampDacTune1
        {
            get { return m_RadRampDacTune1; }
            set
            {
                if ((m_RadRampDacTune1 != value) || m_sync)
                {
                    if (RadRampDacTune1Latch != null)
                    {
                        m_RadRampDacTune1 = value;
                        RadRampDacTune1Latch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Same caching as RadRampDacTune1, but writing to the second tune's ramp DAC latch.
        /// </summary>
        public uint RadRampDacTune2
        {
            get { return m_RadRampDacTune2; }
            set
            {
                if ((m_RadRampDacTune2 != value) || m_sync)
                {
                    if (RadRampDacTune2Latch != null)
                    {
                        m_RadRampDacTune2 = value;
                        RadRampDacTune2Latch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// The getter reads the hardware latch rather than the cached field, and throws if the
        /// latch is null, whereas the setter tolerates a null latch.
        /// </summary>
        public int RadTuningOffsetTune1F1
        {
            // The local starts at 0 because a ref argument must be definitely assigned before Get
            // is called.
            get
            {
                int offset = 0;
                RadTuningOffsetTune1F1Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune1F1 != value) || m_sync)
                {
                    if (RadTuningOffsetTune1F1Latch != null)
                    {
                        m_RadTuningOffsetTune1F1 = value;
                        RadTuningOffsetTune1F1Latch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Each of the 24 tuning properties follows the F1 pattern: the getter reads its own latch,
        /// and the setter writes through the cache.
        /// </summary>
        public int RadTuningOffsetTune1F2
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune1F2Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune1F2 != value) || m_sync)
                {
                    if (RadTuningOffsetTune1F2Latch != null)
                    {
                        m_RadTuningOffsetTune1F2 = value;
                        RadTuningOffsetTune1F2Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune1F3
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune1F3Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune1F3 != value) || m_sync)
                {
                    if (RadTuningOffsetTune1F3Latch != null)
                    {
                        m_RadTuningOffsetTune1F3 = value;
                        RadTuningOffsetTune1F3Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune1F4
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune1F4Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune1F4 != value) || m_sync)
                {
                    if (RadTuningOffsetTune1F4Latch != null)
                    {
                        m_RadTuningOffsetTune1F4 = value;
                        RadTuningOffsetTune1F4Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune1F5
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune1F5Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune1F5 != value) || m_sync)
                {
                    if (RadTuningOffsetTune1F5Latch != null)
                    {
                        m_RadTuningOffsetTune1F5 = value;
                        RadTuningOffsetTune1F5Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune1F6
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune1F6Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune1F6 != value) || m_sync)
                {
                    if (RadTuningOffsetTune1F6Latch != null)
                    {
                        m_RadTuningOffsetTune1F6 = value;
                        RadTuningOffsetTune1F6Latch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// The slope properties for tune 1 pair with the offset properties above, filter by filter,
        /// F1 through F6.
        /// </summary>
        public int RadTuningSlopeTune1F1
        {
            get
            {
                // The local is zeroed before the ref call, for the same reason as in the offset
                // getters.
                int slope = 0;
                RadTuningSlopeTune1F1Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune1F1 != value) || m_sync)
                {
                    if (RadTuningSlopeTune1F1Latch != null)
                    {
                        m_RadTuningSlopeTune1F1 = value;
                        RadTuningSlopeTune1F1Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune1F2
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune1F2Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune1F2 != value) || m_sync)
                {
                    if (RadTuningSlopeTune1F2Latch != null)
                    {
                        m_RadTuningSlopeTune1F2 = value;
                        RadTuningSlopeTune1F2Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune1F3
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune1F3Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune1F3 != value) || m_sync)
                {
                    if (RadTuningSlopeTune1F3Latch != null)
                    {
                        m_RadTuningSlopeTune1F3 = value;
                        RadTuningSlopeTune1F3Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune1F4
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune1F4Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune1F4 != value) || m_sync)
                {
                    if (RadTuningSlopeTune1F4Latch != null)
                    {
                        m_RadTuningSlopeTune1F4 = value;
                        RadTuningSlopeTune1F4Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune1F5
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune1F5Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune1F5 != value) || m_sync)
                {
                    if (RadTuningSlopeTune1F5Latch != null)
                    {
                        m_RadTuningSlopeTune1F5 = value;
                        RadTuningSlopeTune1F5Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune1F6
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune1F6Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune1F6 != value) || m_sync)
                {
                    if (RadTuningSlopeTune1F6Latch != null)
                    {
                        m_RadTuningSlopeTune1F6 = value;
                        RadTuningSlopeTune1F6Latch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// The tune 2 offsets mirror tune 1 but target the Tune2 latches, which
        /// InitializeFilterLatches loads from the VTune2 offset cal file.
        /// </summary>
        public int RadTuningOffsetTune2F1
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune2F1Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune2F1 != value) || m_sync)
                {
                    if (RadTuningOffsetTune2F1Latch != null)
                    {
                        m_RadTuningOffsetTune2F1 = value;
                        RadTuningOffsetTune2F1Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune2F2
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune2F2Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune2F2 != value) || m_sync)
                {
                    if (RadTuningOffsetTune2F2Latch != null)
                    {
                        m_RadTuningOffsetTune2F2 = value;
                        RadTuningOffsetTune2F2Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune2F3
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune2F3Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune2F3 != value) || m_sync)
                {
                    if (RadTuningOffsetTune2F3Latch != null)
                    {
                        m_RadTuningOffsetTune2F3 = value;
                        RadTuningOffsetTune2F3Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune2F4
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune2F4Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune2F4 != value) || m_sync)
                {
                    if (RadTuningOffsetTune2F4Latch != null)
                    {
                        m_RadTuningOffsetTune2F4 = value;
                        RadTuningOffsetTune2F4Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune2F5
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune2F5Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune2F5 != value) || m_sync)
                {
                    if (RadTuningOffsetTune2F5Latch != null)
                    {
                        m_RadTuningOffsetTune2F5 = value;
                        RadTuningOffsetTune2F5Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningOffsetTune2F6
        {
            get
            {
                int offset = 0;
                RadTuningOffsetTune2F6Latch.Get(ref offset);
                return offset;
            }
            set
            {
                if ((m_RadTuningOffsetTune2F6 != value) || m_sync)
                {
                    if (RadTuningOffsetTune2F6Latch != null)
                    {
                        m_RadTuningOffsetTune2F6 = value;
                        RadTuningOffsetTune2F6Latch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// The tune 2 slopes are loaded at Init from the VTune2 slope cal file by direct latch
        /// writes.
        /// </summary>
        public int RadTuningSlopeTune2F1
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune2F1Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune2F1 != value) || m_sync)
                {
                    if (RadTuningSlopeTune2F1Latch != null)
                    {
                        m_RadTuningSlopeTune2F1 = value;
                        RadTuningSlopeTune2F1Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune2F2
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune2F2Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune2F2 != value) || m_sync)
                {
                    if (RadTuningSlopeTune2F2Latch != null)
                    {
                        m_RadTuningSlopeTune2F2 = value;
                        RadTuningSlopeTune2F2Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune2F3
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune2F3Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune2F3 != value) || m_sync)
                {
                    if (RadTuningSlopeTune2F3Latch != null)
                    {
                        m_RadTuningSlopeTune2F3 = value;
                        RadTuningSlopeTune2F3Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune2F4
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune2F4Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune2F4 != value) || m_sync)
                {
                    if (RadTuningSlopeTune2F4Latch != null)
                    {
                        m_RadTuningSlopeTune2F4 = value;
                        RadTuningSlopeTune2F4Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune2F5
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune2F5Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune2F5 != value) || m_sync)
                {
                    if (RadTuningSlopeTune2F5Latch != null)
                    {
                        m_RadTuningSlopeTune2F5 = value;
                        RadTuningSlopeTune2F5Latch.Set(value, false);
                    }
                }
            }
        }

        public int RadTuningSlopeTune2F6
        {
            get
            {
                int slope = 0;
                RadTuningSlopeTune2F6Latch.Get(ref slope);
                return slope;
            }
            set
            {
                if ((m_RadTuningSlopeTune2F6 != value) || m_sync)
                {
                    if (RadTuningSlopeTune2F6Latch != null)
                    {
                        m_RadTuningSlopeTune2F6 = value;
                        RadTuningSlopeTune2F6Latch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Has a getter, unlike the write-data properties, but it returns the cache, not a hardware
        /// readback.
        /// </summary>
        public int OffsetLookupTableAddress
        {
            get { return m_OffsetLookupTableAddress; }
            set
            {
                if ((m_OffsetLookupTableAddress != value) || m_sync)
                {
                    if (RadOffsetLookupTableAddressLatch != null)
                    {
                        m_OffsetLookupTableAddress = value;
                        RadOffsetLookupTableAddressLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// This property is write-only. Its cache exists only to suppress repeated writes of the
        /// same value outside sync.
        /// </summary>
        public int F1T1OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF1T1OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF1T1OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF1T1OffsetLookupTableWriteData = value;
                        RadF1T1OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// The F2..F6 and T2 write-data properties repeat the F1T1 pattern, each writing its own
        /// latch at the address currently held by the address latch.
        /// </summary>
        public int F2T1OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF2T1OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF2T1OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF2T1OffsetLookupTableWriteData = value;
                        RadF2T1OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F3T1OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF3T1OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF3T1OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF3T1OffsetLookupTableWriteData = value;
                        RadF3T1OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F4T1OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF4T1OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF4T1OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF4T1OffsetLookupTableWriteData = value;
                        RadF4T1OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F5T1OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF5T1OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF5T1OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF5T1OffsetLookupTableWriteData = value;
                        RadF5T1OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F6T1OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF6T1OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF6T1OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF6T1OffsetLookupTableWriteData = value;
                        RadF6T1OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// The T2 properties write the second tune's table. In InitializeFilterLatches each T1
        /// write is paired with the T2 write for the same filter at the same address.
        /// </summary>
        public int F1T2OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF1T2OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF1T2OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF1T2OffsetLookupTableWriteData = value;
                        RadF1T2OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F2T2OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF2T2OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF2T2OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF2T2OffsetLookupTableWriteData = value;
                        RadF2T2OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F3T2OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF3T2OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF3T2OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF3T2OffsetLookupTableWriteData = value;
                        RadF3T2OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F4T2OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF4T2OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF4T2OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF4T2OffsetLookupTableWriteData = value;
                        RadF4T2OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F5T2OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF5T2OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF5T2OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF5T2OffsetLookupTableWriteData = value;
                        RadF5T2OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        public int F6T2OffsetLookupTableWriteData
        {
            set
            {
                if ((m_RadF6T2OffsetLookupTableWriteData != value) || m_sync)
                {
                    if (RadF6T2OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF6T2OffsetLookupTableWriteData = value;
                        RadF6T2OffsetLookupTableWriteDataLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// For example, a step segment followed by a non-step segment writes 1 and then 0. Two step
        /// segments in a row write 1 only once outside sync.
        /// </summary>
        public bool StepModeSelect
        {
            get { return m_StepModeSelect; }
            set
            {
                if ((m_StepModeSelect != value) || m_sync)
                {
                    if (RadStepModeSelectLatch != null)
                    {
                        m_StepModeSelect = value;
                        RadStepModeSelectLatch.Set(value ? 1 : 0, false);
                    }
                }
            }
        }

        /// <summary>
        /// ProgramRFPreselector never touches this flag. After Init it stays false unless a caller
        /// sets it.
        /// </summary>
        public bool FastSweepEnable
        {
            get { return m_FastSweepEnable; }
            set
            {
                if ((m_FastSweepEnable != value) || m_sync)
                {
                    if (RadFastSweepEnableLatch != null)
                    {
                        m_FastSweepEnable = value;
                        RadFastSweepEnableLatch.Set(value ? 1 : 0, false);
                    }
                }
            }
        }

        /// <summary>
        /// Init clears this flag under sync. No sweep path in this class turns it back on.
        /// </summary>
        public bool UseRampDac
        {
            get { return m_UseRampDac; }
            set
            {
                if ((m_UseRampDac != value) || m_sync)
                {
                    if (RadUseRampDACLatch != null)
                    {
                        m_UseRampDac = value;
                        RadUseRampDACLatch.Set(value ? 1 : 0, false);
                    }
                }
            }
        }

        // Overridden HardwareManager Methods

        public override ushort ControlCodeVersion
        {
            // Reads the latch directly each time; nothing is cached.
            get
            {
                // Stays 0 when the latch is missing or unbound, so that is the value returned.
                ushort codeRev = 0;

                // Returns 0 when the revision latch is absent or unbound, so callers comparing
                // against version thresholds treat the board as oldest.
                if ((RadFpgaCodeRev != null) && RadFpgaCodeRev.Bound)
                    RadFpgaCodeRev.Get(ref codeRev);

                return codeRev;
            }
        }

        /// <summary>
        /// Every latch field must be assigned before Bind; a null one throws here. The ILB
        /// controller comes from the manager by Suffix, and the "as" cast leaves m_BusCtrl null if
        /// the type differs, which makes IsProgramable false.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // The latches are bound one after another. If one call throws, the earlier ones remain
            // bound and m_BusCtrl and the static connector are not assigned.
            RadDiagCtrlLatch.Bind(hwMgr);
            RadDiagSwitchCtrlLatch.Bind(hwMgr);
            RadDiagADCChan1Latch.Bind(hwMgr);
            RadDiagADCChan2Latch.Bind(hwMgr);
            RadPathSelectLatch.Bind(hwMgr);
            RadStepModeSelectLatch.Bind(hwMgr);
            RadSweepEnableLatch.Bind(hwMgr);
            RadUseRampDACLatch.Bind(hwMgr);
            RadFastSweepEnableLatch.Bind(hwMgr);
            RadResetSweepLatch.Bind(hwMgr);
            RadStartFrequencyLatch.Bind(hwMgr);
            RadStopFrequencyLatch.Bind(hwMgr);
            RadSweepRateLatch.Bind(hwMgr);
            RadINTSweepDelayLatch.Bind(hwMgr);
            RadCenterFrequencyLatch.Bind(hwMgr);
            RadRampDacTune1Latch.Bind(hwMgr);
            RadRampDacTune1ReadbackLatch.Bind(hwMgr);
            RadRampDacTune2Latch.Bind(hwMgr);
            RadRampDacTune2ReadbackLatch.Bind(hwMgr);
            RadTuningSlopeTune1F1Latch.Bind(hwMgr);
            RadTuningSlopeTune1F2Latch.Bind(hwMgr);
            RadTuningSlopeTune1F3Latch.Bind(hwMgr);
            RadTuningSlopeTune1F4Latch.Bind(hwMgr);
            RadTuningSlopeTune1F5Latch.Bind(hwMgr);
            RadTuningSlopeTune1F6Latch.Bind(hwMgr);
            RadTuningSlopeTune2F1Latch.Bind(hwMgr);
            RadTuningSlopeTune2F2Latch.Bind(hwMgr);
            RadTuningSlopeTune2F3Latch.Bind(hwMgr);
            RadTuningSlopeTune2F4Latch.Bind(hwMgr);
            RadTuningSlopeTune2F5Latch.Bind(hwMgr);
            RadTuningSlopeTune2F6Latch.Bind(hwMgr);
            RadTuningOffsetTune1F1Latch.Bind(hwMgr);
            RadTuningOffsetTune1F2Latch.Bind(hwMgr);
            RadTuningOffsetTune1F3Latch.Bind(hwMgr);
            RadTuningOffsetTune1F4Latch.Bind(hwMgr);
            RadTuningOffsetTune1F5Latch.Bind(hwMgr);
            RadTuningOffsetTune1F6Latch.Bind(hwMgr);
            RadTuningOffsetTune2F1Latch.Bind(hwMgr);
            RadTuningOffsetTune2F2Latch.Bind(hwMgr);
            RadTuningOffsetTune2F3Latch.Bind(hwMgr);
            RadTuningOffsetTune2F4Latch.Bind(hwMgr);
            RadTuningOffsetTune2F5Latch.Bind(hwMgr);
            RadTuningOffsetTune2F6Latch.Bind(hwMgr);
            RadOffsetLookupTableAddressLatch.Bind(hwMgr);
            RadF1T1OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF1T1OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF2T1OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF2T1OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF3T1OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF3T1OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF4T1OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF4T1OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF5T1OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF5T1OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF6T1OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF6T1OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF1T2OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF1T2OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF2T2OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF2T2OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF3T2OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF3T2OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF4T2OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF4T2OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF5T2OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF5T2OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF6T2OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF6T2OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadStartStepExtendedFrequencyLatch.Bind(hwMgr);
            RadStepCountLatch.Bind(hwMgr);
            RadStepRateHighLatch.Bind(hwMgr);
            RadStepRateLowLatch.Bind(hwMgr);
            RadCurrentAmbientTemperatureLatch.Bind(hwMgr);
            RadStepControlLatch.Bind(hwMgr);
            // Once bound, ControlCodeVersion reads the revision from hardware instead of returning
            // 0.
            RadFpgaCodeRev.Bind(hwMgr);
            RadV1TuningSlopeEEProm.Bind(hwMgr);
            RadV2TuningSlopeEEProm.Bind(hwMgr);
            RadV1TuningOffsetEEProm.Bind(hwMgr);
            RadV2TuningOffsetEEProm.Bind(hwMgr);
            RadV1RamOffsetEEProm.Bind(hwMgr);
            RadV2RamOffsetEEProm.Bind(hwMgr);
            // The JTAG port's Bound state is one of the conditions IsProgramable checks.
            RadJTAGioPort.Bind(hwMgr);

            // The controller is looked up by this object's Suffix, so boards with different
            // suffixes get their own controllers.
            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;

            // Use this instance as the class data table events connecter
            if (sm_DataTableEventsConnecter == null)
            {
                // The static field is shared by all instances. The first instance to finish Bind
                // claims it, and later instances leave it unchanged.
                sm_DataTableEventsConnecter = this;
            }
        }

        /// <summary>
        /// m_sync forces every setter below to write to hardware regardless of its cached value. It
        /// must be cleared at the end, or every later set would hit the bus.
        /// </summary>
        public override void Init()
        {
            // Force any sync of hardware.
            m_sync = true;

            // Initialize all the latches (e.g. Offset Lookup Table, vTune1 calibration coefficients, etc.)
            InitializeFilterLatches();

            // Initialize Sweep Enable & UseRampDac flags
            SweepEnable = false;
            // With m_sync set, these writes reach their latches even though the caches already
            // hold false. BandSelect is not set here, so the path latch keeps its prior state.
            UseRampDac = false;
            FastSweepEnable = false;

            // Reset the Sweep counter
            ResetSweepStrobe();

            // Turn off the override of syncing to hardware
            m_sync = false;
        }

        /// <summary>
        /// Both hooks do nothing here, and SetupSweep(segment) does not call them.
        /// </summary>
        public virtual void PreviewFullSweep(SweepSegmentInfo[] segments) { }
        public virtual void InitializeFullSweep(SweepSegmentInfo[] segments) { }
        /// <summary>
        /// Only active radiated-band preselector segments are programmed; the other segments in the
        /// list are skipped.
        /// </summary>
        public virtual void SetupSweep(SweepSegmentInfo segment)
        {
            // Every qualifying segment is programmed in list order, so with several active
            // radiated segments the registers end up holding the last one's values.
            for (int i = 0; i < segment.RFPreselectorSegments.Count; i++)
            {
                // The explicit cast throws InvalidCastException if an element is not an
                // RFPreselectorSegment.
                RFPreselectorSegment rfpreselectorSegment = (RFPreselectorSegment)segment.RFPreselectorSegments[i];

                if (rfpreselectorSegment.RFPreselectorActive && rfpreselectorSegment.Band.IsRadiatedBand)
                {
                    // For sweep segments, ProgramRFPreselector assigns the same band again.
                    // Outside sync that second assignment matches the cache and writes nothing.
                    BandSelect = rfpreselectorSegment.Band;
                    ProgramRFPreselector(rfpreselectorSegment);
                }
            }
        }
        /// <summary>
        /// This overload and Tune do nothing here; only the segment overload programs hardware.
        /// </summary>
        public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets) { }
        public override void Tune(double centerFrequency) { }
        /// <summary>
        /// Writes 1 every time with no cache, so each call strobes the hardware.
        /// </summary>
        public void ResetSweepStrobe()
        {
            // Reset the Sweep pointer.
            if (RadResetSweepLatch != null)
            {
                // No cache and no change check, so repeated calls strobe repeatedly, which Init
                // and ProgramRFPreselector both depend on to reset the sweep.
                RadResetSweepLatch.Set(1, false);
            }
        }

        /// <summary>
        /// Loads, in order, the VTune1 slopes, VTune2 slopes, VTune1 offsets and VTune2 offsets,
        /// then the address table and the two RAM offset files. Files are fetched by name from the
        /// AlignDataFactory singleton, and the "as" cast yields null for a file that is not a
        /// BasicCalFile.
        /// </summary>
        public virtual void InitializeFilterLatches()
        {
            // Initialize latches using alignment cal file values:
            BasicCalFile file = AlignDataFactory.Instance.GetCalFile("RFPreselFilterTuneSlopeVTune1") as BasicCalFile;

            // The six filter coefficients sit at cal-file indices 2..7, written here as
            // TuneDateTimeIndex + 1..6, which equals FirstTuningIndex..LastTuningIndex. Values are
            // truncated to int by the cast. This method writes the latches directly, bypassing the
            // cached properties, so the m_RadTuning* fields are not updated here.
            RadTuningSlopeTune1F1Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 1], false);
            // For example, TuneDateTimeIndex + 2 = 3 reads cal-file index 3, the second
            // coefficient, into filter 2's latch.
            RadTuningSlopeTune1F2Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 2], false);
            RadTuningSlopeTune1F3Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 3], false);
            RadTuningSlopeTune1F4Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 4], false);
            RadTuningSlopeTune1F5Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 5], false);
            RadTuningSlopeTune1F6Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 6], false);
            // The same variable is reused for each file, so after each reassignment the following
            // writes read the newly fetched file.
            file = AlignDataFactory.Instance.GetCalFile("RFPreselFilterTuneSlopeVTune2") as BasicCalFile;
            RadTuningSlopeTune2F1Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 1], false);
            RadTuningSlopeTune2F2Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 2], false);
            RadTuningSlopeTune2F3Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 3], false);
            RadTuningSlopeTune2F4Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 4], false);
            RadTuningSlopeTune2F5Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 5], false);
            RadTuningSlopeTune2F6Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 6], false);
            // The offset files use the same index layout as the slope files: coefficients at 2..7.
            file = AlignDataFactory.Instance.GetCalFile("RFPreselFilterTuneOffsetVTune1") as BasicCalFile;
            RadTuningOffsetTune1F1Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 1], false);
            RadTuningOffsetTune1F2Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 2], false);
            RadTuningOffsetTune1F3Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 3], false);
            RadTuningOffsetTune1F4Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 4], false);
            RadTuningOffsetTune1F5Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 5], false);
            RadTuningOffsetTune1F6Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 6], false);
            // This is the last of the four tuning files; the file variable is then reused for the
            // address table.
            file = AlignDataFactory.Instance.GetCalFile("RFPreselFilterTuneOffsetVTune2") as BasicCalFile;
            RadTuningOffsetTune2F1Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 1], false);
            RadTuningOffsetTune2F2Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 2], false);
            RadTuningOffsetTune2F3Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 3], false);
            RadTuningOffsetTune2F4Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 4], false);
            RadTuningOffsetTune2F5Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 5], false);
            RadTuningOffsetTune2F6Latch.Set((int)file[EepromCalDataEnum.TuneDateTimeIndex + 6], false);

            // This file supplies the point count and base address for each filter, which decide
            // how many RAM entries go where.
            file = AlignDataFactory.Instance.GetCalFile("RFPreselFilterRamOffsetAddress") as BasicCalFile;

            // Both arrays are doubles because cal-file values are read without conversion; casts
            // happen only when a latch is written.
            double[] numberPointsArray = new double[MAX_FILTERS];
            double[] baseAddressArray = new double[MAX_FILTERS];

            // The address file holds one pair per filter starting at index 2: the point count at
            // 2*i and the base address at 2*i+1. For example, filter 1 uses indices 2 and 3, and
            // filter 6 uses 12 and 13.
            for (int i = 1; i < (MAX_FILTERS + 1); i++)
            {
                // With i = 3 (filter 3), the count comes from index 6 and the base address from
                // index 7.
                numberPointsArray[i - 1] = file[i * 2];
                baseAddressArray[i - 1] = file[(i * 2) + 1];
            }

            // Two files are held at once because each address receives a T1 value and a T2 value
            // together.
            file = AlignDataFactory.Instance.GetCalFile("RFPreselFilterRamOffsetVTune1") as BasicCalFile;
            BasicCalFile file2 = AlignDataFactory.Instance.GetCalFile("RFPreselFilterRamOffsetVTune2") as BasicCalFile;
            // 120 = MAX_FILTERS × 20, one 20-entry slot per filter.
            double[] OffsetDataVTune1 = new double[120];
            double[] OffsetDataVTune2 = new double[120];

            // Cal-file indices 2..121 hold the 120 RAM offset points, matching
            // FirstRamOffsetIndex..LastRamOffsetIndex. Both tune files are read with the same
            // index range.
            for (int i = 0; i < 120; i++)
            {
                // For i = 0 this reads cal-file index 2 from both files; for i = 119 it reads
                // index 121.
                OffsetDataVTune1[i] = file[i + EepromCalDataEnum.FirstRamOffsetIndex];
                OffsetDataVTune2[i] = file2[i + EepromCalDataEnum.FirstRamOffsetIndex];
            }
            // Cal-file slots start 20 apart per filter: filter f's first point is
            // OffsetDataVTune1[f*20]. k advances once per written point, then jumps to the next
            // filter's slot start, so a filter with fewer than 20 points leaves the rest of its
            // slot unused. Six filters times 20 slots gives the 120 entries copied above.
            int k = 0;
            // Trace: if filter 0 has a count of 3 and a base of 100, addresses 100, 101 and 102
            // receive entries 0, 1 and 2 of both tables, then k jumps to 20 for filter 1.
            for (int filter = 0; filter < MAX_FILTERS; filter++)
            {
                // numberPointsArray holds doubles from the cal file, so the comparison is against
                // a double. A zero count writes nothing for that filter, and a fractional count
                // rounds up (2.5 gives 3 iterations).
                for (int i = 0; i < numberPointsArray[filter]; i++)
                {

                    // The address latch is rewritten before every data write, and
                    // baseAddressArray[filter] is incremented after it. Point i of a filter
                    // therefore lands at its base address + i, and both tune tables share the same
                    // address. The address must be set before the data latches for each point.
                    RadOffsetLookupTableAddressLatch.Set((int)baseAddressArray[filter], false);
                    // The filter index 0..5 selects the F1..F6 latch pair, so each filter's table
                    // is written through its own data latches.
                    switch (filter)
                    {
                        // Values are truncated toward zero by the int cast; for example, 12.9
                        // becomes 12.
                        case 0: RadF1T1OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune1[k], false);
                            RadF1T2OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune2[k], false);
                            break;
                        case 1: RadF2T1OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune1[k], false);
                            RadF2T2OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune2[k], false);
                            break;
                        case 2: RadF3T1OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune1[k], false);
                            RadF3T2OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune2[k], false);
                            break;
                        case 3: RadF4T1OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune1[k], false);
                            RadF4T2OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune2[k], false);
                            break;
                        case 4: RadF5T1OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune1[k], false);
                            RadF5T2OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune2[k], false);
                            break;
                        case 5: RadF6T1OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune1[k], false);
                            RadF6T2OffsetLookupTableWriteDataLatch.Set((int)OffsetDataVTune2[k], false);
                            break;
                    }
                    // k must advance together with the address so that entry k lands at base + i
                    // within the current filter's slot.
                    k++;
                    // This changes only the local array copy; the cal file keeps its original base
                    // addresses.
                    baseAddressArray[filter]++;
                }
                // Re-aligns k to the next filter's 20-entry slot. For example, if filter 0 wrote
                // 15 points, k is 15 here and becomes 20. A numberPoints value above 20 would read
                // into the next filter's slot, and past index 119 on the last filter.
                k = (filter + 1) * 20;
            }
        }


        /// <summary>
        /// Does nothing for an inactive segment, including no reset strobe.
        /// </summary>
        public void ProgramRFPreselector(RFPreselectorSegment rfpreselectorSegment)
        {
            // Segment fields become register values directly; no conversion is done here.
            if (rfpreselectorSegment.RFPreselectorActive)
            {
                // Check for Fixed Mode (I.E. StartFreq == StopFreq)
                if (rfpreselectorSegment.StartFreq == rfpreselectorSegment.StopFreq)
                {
                    // Fixed mode writes only SweepEnable and the center register. The band, rate
                    // and delay are not written here, though SetupSweep selects the band before
                    // calling.
                    SweepEnable = false;    // disable sweep
                    // The start register value doubles as the center frequency, since start equals
                    // stop in this branch.
                    CenterFreqRegister = rfpreselectorSegment.StartFreqRegister;
                }
                else
                {
                    // Step mode writes the start frequency plus the extended start and step size.
                    // The stop register is left at its previous value.
                    if (rfpreselectorSegment.IsStepModeEnable)
                    {
                        // enable StepMode
                        StepModeSelect = true;
                        // disable step feature
                        RadStepControlLatch.Set(0, false);
                        // set frequencies.
                        StartFreqRegister = rfpreselectorSegment.StartFreqRegister;
                        // This latch and the step-size latches are written directly with no cache,
                        // so each step segment rewrites them.
                        RadStartStepExtendedFrequencyLatch.Set(rfpreselectorSegment.ExtendedStartStepFreqRegister, false);
                        // The step size arrives already split into MSB and LSB registers; the high
                        // half goes here and the low half goes to the next latch.
                        RadStepRateHighLatch.Set(rfpreselectorSegment.StepSizeMSBRegister, false);
                        RadStepRateLowLatch.Set(rfpreselectorSegment.StepSizeLSBRegister, false);
                    }
                    else
                    {
                        // disable StepMode
                        StepModeSelect = false; // disable StepModeSelect
                        // set frequencies.
                        StartFreqRegister = rfpreselectorSegment.StartFreqRegister;
                        // For ordinary sweeps, start and stop both come from the segment; the
                        // sweep rate follows below.
                        StopFreqRegister = rfpreselectorSegment.StopFreqRegister;
                    }

                    // set sweep rate
                    SweepRateRegister = rfpreselectorSegment.SweepRateRegister;
                    // setup band
                    BandSelect = rfpreselectorSegment.Band;
                    // initiate sweep enable.
                    SweepEnable = true;
                    // program delays
                    INTSweepDelayRegister = rfpreselectorSegment.DelayAfterINT_SWPRegister;
                }

                // reset sweep
                ResetSweepStrobe();
            }
        }


        #endregion Public Methods

        #region Cal File Support Methods

        /// <summary>
        /// Field programming needs a bus controller, a JTAG-capable bus, a bound JTAG port and
        /// control code at or above the first programmable version.
        /// </summary>
        public override bool IsProgramable()
        {
            // Starts false, so a null bus controller makes the method return false without
            // checking the other conditions.
            bool result = false;    // not programable

            // The && chain short-circuits: if the bus is not JTAG-capable, the port and version
            // are not checked.
            if (m_BusCtrl != null)
                result = m_BusCtrl.JTAGcapable() &&
                    RadJTAGioPort.Bound &&
                    (ProgramableControlCode >= (ushort)ProgSupport.FirstProgramableVersion);

            return result;
        }

        /// <summary>
        /// JTAG programming goes through the bus controller with the JTAG port latch; otherwise the
        /// base class handles the update.
        /// </summary>
        public override void UpdateAssembly(string srcFile)
        {
            // Falls back to the base update when JTAG programming is not available.
            if (IsProgramable())
                m_BusCtrl.AssemblyUpdate(srcFile, RadJTAGioPort);
            else
                base.UpdateAssembly(srcFile);
        }

        /// <summary>
        /// Only the six file numbers listed below map to EEPROM blocks; others are logged and
        /// ignored, not thrown.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            // The four tuning numbers share one path and the two RAM numbers share another. The
            // handler then picks the EEPROM latch from the same number.
            switch (fileN)
            {
                case EepromCalDataEnum.V1TuningSlopeFileNum:
                case EepromCalDataEnum.V2TuningSlopeFileNum:
                case EepromCalDataEnum.V1TuningOffsetFileNum:
                case EepromCalDataEnum.V2TuningOffsetFileNum:
                    // The file is validated before anything is written to the EEPROM; a count
                    // error throws before the block is filled.
                    WriteTuningAlignEepromData(fileN, file);
                    break;
                case EepromCalDataEnum.V1RamOffsetFileNum:
                case EepromCalDataEnum.V2RamOffsetFileNum:
                    // RAM offset files need 142 entries, compared with 9 for the tuning files.
                    WriteRamAlignEepromData(fileN, file);
                    break;
                default:
                    // Only a trace entry is written; the file and the EEPROM are left untouched.
                    PhysicsTrace.Trace(TraceEventType.Information, String.Format
                        ("RadiatedFilterControl::WriteCalFile(): File number {0} not supported", fileN));
                    break;
            } // switch (fileN)
        } // WriteCalFile()

        /// <summary>
        /// Routes reads with the same file-number grouping as WriteCalFile, and overwrites the
        /// file's values from EEPROM.
        /// </summary>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case EepromCalDataEnum.V1TuningSlopeFileNum:
                case EepromCalDataEnum.V2TuningSlopeFileNum:
                case EepromCalDataEnum.V1TuningOffsetFileNum:
                case EepromCalDataEnum.V2TuningOffsetFileNum:
                    ReadTuningAlignEepromData(fileN, file);
                    break;
                case EepromCalDataEnum.V1RamOffsetFileNum:
                case EepromCalDataEnum.V2RamOffsetFileNum:
                    ReadRamAlignEepromData(fileN, file);
                    break;
                default:
                    PhysicsTrace.Trace(TraceEventType.Information, String.Format
                        ("RadiatedFilterControl::ReadCalFile(): File number {0} not supported", fileN));
                    break;
            } // switch (fileN)
        } // ReadCalFile()


        /// <summary>
        /// Builds a 24-byte tuning block, validates the file shape, fills the fields index by
        /// index, then sets the checksum and writes.
        /// </summary>
        protected virtual void WriteTuningAlignEepromData(int fileN, BasicCalFile file)
        {
            // Left unassigned by the default case, which returns before the variable is used.
            VTuningAlignEepromData Writedateblock;

            switch (fileN)
            {
                case EepromCalDataEnum.V1TuningSlopeFileNum:
                    // LastTuningIndex - FirstTuningIndex + 1 = 6 coefficients; all four cases
                    // differ only in the EEPROM latch passed.
                    Writedateblock = new VTuningAlignEepromData(RadV1TuningSlopeEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                case EepromCalDataEnum.V2TuningSlopeFileNum:
                    Writedateblock = new VTuningAlignEepromData(RadV2TuningSlopeEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                case EepromCalDataEnum.V1TuningOffsetFileNum:
                    Writedateblock = new VTuningAlignEepromData(RadV1TuningOffsetEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                case EepromCalDataEnum.V2TuningOffsetFileNum:
                    Writedateblock = new VTuningAlignEepromData(RadV2TuningOffsetEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                // Unknown file numbers return silently before any validation.
                default:
                    return;
            }

            // The cal file must hold exactly CalFileLastTuningIndex + 1 = 9 entries, indices 0..8.
            // Index 8 is accepted by the loop below but never stored in the EEPROM block.
            if (file.Indices == null || (file.Indices.Count != (EepromCalDataEnum.CalFileLastTuningIndex + 1)))
            {
                // The message names the cal file so the rejected file can be identified.
                string err = string.Format("RadiatedFilterControl::WriteTuningAlignEepromData({0}): DataTable count error",
                    file.FileName);
                throw new Exception(err);
            }

            // Every index reads its value before the switch, including indices that are not
            // stored.
            double fileData;
            // fill the structure from the .cal file
            foreach (int index in file.Indices)
            {
                fileData = file[index];

                switch (index)
                {
                    case EepromCalDataEnum.TuneTemperatureIndex:
                        // Temperature is stored as a 16-bit big-endian value in hundredths of a
                        // degree. For example, 25.37 becomes 2537.5, which truncates to 2537. The
                        // +0.5 rounds correctly only for non-negative values; for negatives,
                        // truncation toward zero shifts the result up by one. Values beyond
                        // ±327.67 overflow the short.
                        Writedateblock.VTuningTemp = IPAddress.HostToNetworkOrder
                            ((short)(fileData * 100.0 + 0.5));
                        break;
                    case EepromCalDataEnum.TuneDateTimeIndex:
                        // The date/time goes through EepromConverter and, unlike the temperature
                        // and checksum, is not byte-swapped here.
                        Writedateblock.VTuningDateTime = (ulong)
                            EepromConverter.ConvertCalDataToEepromData(fileData, EepromConverter.EepromDataType.UInt64);
                        break;
                    // Index 8 neither stores nor throws; any other index outside 0..8 throws
                    // overflow.
                    default:
                        // Coefficients are truncated by the ushort cast; for example, file index 4
                        // holding 1234.9 stores 1234 in coefficient 2.
                        if ((index >= EepromCalDataEnum.FirstTuningIndex) &&
                            (index <= EepromCalDataEnum.LastTuningIndex))
                            Writedateblock.VTuningCoefficients[index - EepromCalDataEnum.FirstTuningIndex] = (ushort)fileData;
                        else if ((index < EepromCalDataEnum.FirstTuningIndex) ||
                            (index > EepromCalDataEnum.CalFileLastTuningIndex))
                        {
                            // Reached only for indices below 2 that are neither 0 nor 1, or above
                            // 8.
                            string err = string.Format("RadiatedFilterControl::WriteTuningAlignEepromData({0}): DataTable overflow",
                                file.FileName);
                            throw new Exception(err);
                        }
                        break;
                }
            }

            // The checksum is computed after every field has been filled and is stored big-endian.
            // Setting any field after this line would leave a block that fails the read-back
            // check.
            Writedateblock.CheckSum = IPAddress.HostToNetworkOrder(Writedateblock.ComputeCheckSum());
            // Write is reached only after the checksum has been set.
            Writedateblock.Write();
        } // WriteTuningAlignEepromData()

        /// <summary>
        /// Mirrors the write: picks the same latch for the file number, validates the file shape,
        /// reads the block, checks the checksum and then fills the file.
        /// </summary>
        protected virtual void ReadTuningAlignEepromData(int fileN, BasicCalFile file)
        {
            // The default case returns before this variable is used, so unknown numbers never read
            // hardware.
            VTuningAlignEepromData Readdateblock;

            switch (fileN)
            {
                case EepromCalDataEnum.V1TuningSlopeFileNum:
                    // This read block has the same dimensions as the write block, so the byte
                    // layouts match.
                    Readdateblock = new VTuningAlignEepromData(RadV1TuningSlopeEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                case EepromCalDataEnum.V2TuningSlopeFileNum:
                    Readdateblock = new VTuningAlignEepromData(RadV2TuningSlopeEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                case EepromCalDataEnum.V1TuningOffsetFileNum:
                    Readdateblock = new VTuningAlignEepromData(RadV1TuningOffsetEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                case EepromCalDataEnum.V2TuningOffsetFileNum:
                    Readdateblock = new VTuningAlignEepromData(RadV2TuningOffsetEEProm,
                        EepromCalDataEnum.LastTuningIndex - EepromCalDataEnum.FirstTuningIndex + 1,
                        VTUNINGBYTELEN);
                    break;
                default:
                    return;
            }

            // Uses the same 9-entry rule as the write path, so a file that can be written can also
            // be read back.
            if (file.Indices == null || (file.Indices.Count != (EepromCalDataEnum.CalFileLastTuningIndex + 1)))
            {
                string err = string.Format("RadiatedFilterControl::ReadTuningAlignEepromData({0}): DataTable count error",
                    file.FileName);
                throw new Exception(err);
            }

            // The EEPROM is read only after the file shape has been validated, so a malformed file
            // never triggers a hardware read.
            Readdateblock.Read();


            // Reading fails hard on a checksum mismatch, so a blank or corrupt block never
            // overwrites the cal file's values.
            if (IPAddress.NetworkToHostOrder(Readdateblock.CheckSum) != Readdateblock.ComputeCheckSum())
            {
                // The message uses the EEPROM latch name rather than the file name.
                string err = string.Format("RadiatedFilterControl::ReadTuningAlignEepromData(): {0} Checksum failure",
                    Readdateblock.EepromLatch.Name);
                throw new Exception(err);
            }

            // fill the .cal file from the structure
            foreach (int index in file.Indices)
            {
                // Only indices present in the file are filled. Index 8 passes through both checks
                // without being assigned.
                switch (index)
                {
                    case EepromCalDataEnum.TuneTemperatureIndex:
                        // This is the inverse of the write scaling. For example, a stored 2537
                        // reads back as 25.37.
                        file[index] = IPAddress.NetworkToHostOrder(
                            Readdateblock.VTuningTemp) / 100.0;
                        break;
                    case EepromCalDataEnum.TuneDateTimeIndex:
                        // EepromConverter turns the stored 64-bit value back into the cal file's
                        // representation.
                        file[index] = EepromConverter.ConvertEepromDataToCalData
                            (Readdateblock.VTuningDateTime);
                        break;
                    default:
                        // A stored ushort becomes a double, so a coefficient of 1234 reads back as
                        // 1234.0.
                        if ((index >= EepromCalDataEnum.FirstTuningIndex) &&
                            (index <= EepromCalDataEnum.LastTuningIndex))
                            file[index] = Readdateblock.VTuningCoefficients[index - EepromCalDataEnum.FirstTuningIndex];
                        else if ((index < EepromCalDataEnum.FirstTuningIndex) ||
                            (index > EepromCalDataEnum.CalFileLastTuningIndex))
                        {
                            string err = string.Format("RadiatedFilterControl::ReadTuningAlignEepromData({0}): DataTable overflow",
                                file.FileName);
                            throw new Exception(err);
                        }
                        break;
                }
            } // foreach (int index in file.Indices)
        } // ReadTuningAlignEepromData()

        /// <summary>
        /// Builds a 252-byte RAM block the same way the tuning writer builds its block, with a
        /// 142-entry file rule.
        /// </summary>
        protected virtual void WriteRamAlignEepromData(int fileN, BasicCalFile file)
        {
            // Unassigned on the default path, which returns immediately.
            VRamOffsetAlignEepromData WriteData;

            switch (fileN)
            {
                case EepromCalDataEnum.V1RamOffsetFileNum:
                    // LastRamOffsetIndex - FirstRamOffsetIndex + 1 = 120 coefficients, matching
                    // the 240-byte coefficient area.
                    WriteData = new VRamOffsetAlignEepromData(RadV1RamOffsetEEProm,
                        EepromCalDataEnum.LastRamOffsetIndex - EepromCalDataEnum.FirstRamOffsetIndex + 1,
                        VRAMOFFSETBYTELEN);
                    break;
                case EepromCalDataEnum.V2RamOffsetFileNum:
                    WriteData = new VRamOffsetAlignEepromData(RadV2RamOffsetEEProm,
                        EepromCalDataEnum.LastRamOffsetIndex - EepromCalDataEnum.FirstRamOffsetIndex + 1,
                        VRAMOFFSETBYTELEN);
                    break;
                default:
                    return;
            }

            // RAM offset cal files must hold 142 entries, indices 0..141. Only 2..121 (120 values,
            // 240 bytes) are stored; indices 122..141 pass the overflow check but are dropped.
            if (file.Indices == null || (file.Indices.Count != (EepromCalDataEnum.CalFileLastRamOffsetIndex + 1)))
            {
                string err = string.Format("RadiatedFilterControl::WriteRamAlignEepromData({0}): DataTable count error",
                    file.FileName);
                throw new Exception(err);
            }

            double fileData;
            // fill the structure from the .cal file
            foreach (int index in file.Indices)
            {
                // Read for every index, including 122..141, whose values are not stored.
                fileData = file[index];

                switch (index)
                {
                    case EepromCalDataEnum.TuneTemperatureIndex:
                        // Uses the same hundredths scaling and byte swap as the tuning
                        // temperature, so both block types share one temperature format.
                        WriteData.VRamOffsetTemp = IPAddress.HostToNetworkOrder
                            ((short)(fileData * 100.0 + 0.5));
                        break;
                    case EepromCalDataEnum.TuneDateTimeIndex:
                        // The date/time is stored as the converter returns it, without a byte
                        // swap.
                        WriteData.VRamOffsetDateTime = (ulong)
                            EepromConverter.ConvertCalDataToEepromData(fileData, EepromConverter.EepromDataType.UInt64);
                        break;
                    default:
                        if ((index >= EepromCalDataEnum.FirstRamOffsetIndex) &&
                            (index <= EepromCalDataEnum.LastRamOffsetIndex))
                            WriteData.VRamOffsetCoefficients[index - EepromCalDataEnum.FirstRamOffsetIndex] = (ushort)fileData;
                        // This is a separate "if" rather than "else if". Indices 2..121 fall
                        // through to it harmlessly, because the range check only throws outside
                        // 2..141.
                        if ((index < EepromCalDataEnum.FirstRamOffsetIndex) ||
                            (index > EepromCalDataEnum.CalFileLastRamOffsetIndex))
                        {
                            string err = string.Format("RadiatedFilterControl::WriteRamAlignEepromData({0}): DataTable overflow",
                                file.FileName);
                            throw new Exception(err);
                        }
                        break;
                }
            }

            // The checksum is taken over the completed block and stored big-endian, the same as
            // the tuning blocks.
            WriteData.CheckSum = IPAddress.HostToNetworkOrder(WriteData.ComputeCheckSum());
            // Write follows the checksum assignment, the same order as the tuning writer.
            WriteData.Write();
        } // WriteRamAlignEepromData()

        /// <summary>
        /// Reads a RAM block, and it fills file indices 2..121 from it only after the file-shape
        /// and checksum checks both pass.
        /// </summary>
        protected virtual void ReadRamAlignEepromData(int fileN, BasicCalFile file)
        {
            VRamOffsetAlignEepromData ReadData;

            // Only the two RAM offset file numbers build a block; any other number returns without
            // touching the file.
            switch (fileN)
            {
                case EepromCalDataEnum.V1RamOffsetFileNum:
                    // This block has the same dimensions as the write path, so coefficient
                    // positions line up.
                    ReadData = new VRamOffsetAlignEepromData(RadV1RamOffsetEEProm,
                        EepromCalDataEnum.LastRamOffsetIndex - EepromCalDataEnum.FirstRamOffsetIndex + 1,
                        VRAMOFFSETBYTELEN);
                    break;
                case EepromCalDataEnum.V2RamOffsetFileNum:
                    ReadData = new VRamOffsetAlignEepromData(RadV2RamOffsetEEProm,
                        EepromCalDataEnum.LastRamOffsetIndex - EepromCalDataEnum.FirstRamOffsetIndex + 1,
                        VRAMOFFSETBYTELEN);
                    break;
                default:
                    return;
            }

            // The same 142-entry rule as the write path is checked before any EEPROM access.
            if (file.Indices == null || (file.Indices.Count != (EepromCalDataEnum.CalFileLastRamOffsetIndex + 1)))
            {
                string err = string.Format("RadiatedFilterControl::ReadRamAlignEepromData({0}): DataTable count error",
                    file.FileName);
                throw new Exception(err);
            }

            // Read runs after validation, so an invalid file causes no hardware access.
            ReadData.Read();


            // Reading fails on a checksum mismatch before the file is touched, leaving it
            // unchanged.
            if (IPAddress.NetworkToHostOrder(ReadData.CheckSum) != ReadData.ComputeCheckSum())
            {
                string err = string.Format("RadiatedFilterControl::ReadRamAlignEepromData(): {0} Checksum failure",
                    ReadData.EepromLatch.Name);
                throw new Exception(err);
            }

            // fill the .cal file from the structure
            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case EepromCalDataEnum.TuneTemperatureIndex:
                        // For example, a stored value of -150 after the swap reads back as -1.5.
                        file[index] = IPAddress.NetworkToHostOrder(
                            ReadData.VRamOffsetTemp) / 100.0;
                        break;
                    case EepromCalDataEnum.TuneDateTimeIndex:
                        // This is the same conversion the tuning reader uses for its date/time
                        // field.
                        file[index] = EepromConverter.ConvertEepromDataToCalData
                            (ReadData.VRamOffsetDateTime);
                        break;
                    default:
                        // Index 2 receives coefficient 0, and index 121 receives coefficient 119.
                        if ((index >= EepromCalDataEnum.FirstRamOffsetIndex) &&
                            (index <= EepromCalDataEnum.LastRamOffsetIndex))
                            file[index] = ReadData.VRamOffsetCoefficients[index - EepromCalDataEnum.FirstRamOffsetIndex];
                        // The range check runs after the copy, so valid indices 2..121 are already
                        // filled. Indices 122..141 are left as they were in the file.
                        if ((index < EepromCalDataEnum.FirstRamOffsetIndex) ||
                            (index > EepromCalDataEnum.CalFileLastRamOffsetIndex))
                        {
                            string err = string.Format("RadiatedFilterControl::ReadRamAlignEepromData({0}): DataTable overflow",
                                file.FileName);
                            throw new Exception(err);
                        }
                        break;
                }
            } // foreach (int index in file.Indices)
        } // ReadRamAlignEepromData()

        #endregion Cal File Support Methods

    } // class RadiatedFilterControl
}
