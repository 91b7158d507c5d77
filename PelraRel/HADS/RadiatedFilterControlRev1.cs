using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelraRel;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Adds V-Tune 3 coefficient and lookup-table latches, V-Tune 1 and 2 F7 coefficient latches, a
    /// variable step attenuator and preamp relay control to the radiated filter control it derives
    /// from.
    /// </summary>
    public class RadiatedFilterControlRev1 : RadiatedFilterControl
    {
        /// <summary>
        /// Fixed cal file numbers and index positions used by the EEPROM read and write helpers to
        /// place each cal file value.
        /// </summary>
        private class EepromCalDataEnum
        {
            /// <summary>
            /// Temperature and date/time sit at indices 0 and 1 in both tuning and RAM offset cal
            /// files, and the helpers convert these two separately from the coefficients.
            /// </summary>
            public const int TuneTemperatureIndex = 0;    // Index of degC temperature in cal file
            public const int TuneDateTimeIndex = 1;       // Index of date/time of last tuning in cal file
            /// <summary>
            /// Slope, offset and RAM offset files are numbered in blocks of ten with V1, V2 and V3
            /// on consecutive numbers; WriteCalFile and ReadCalFile act only on these nine numbers.
            /// </summary>
            public const int V1TuningSlopeFileNum = 4870; // V1 Tuning slope cal file
            public const int V2TuningSlopeFileNum = 4871; // V2 Tuning slope cal file
            public const int V3TuningSlopeFileNum = 4872; // V3 Tuning slope cal file
            public const int V1TuningOffsetFileNum = 4880; // V1 Tuning offset cal file
            public const int V2TuningOffsetFileNum = 4881; // V2 Tuning offset cal file
            public const int V3TuningOffsetFileNum = 4882; // V3 Tuning offset cal file
            public const int V1RamOffsetFileNum = 4890;    // V1 Ram offset cal file
            public const int V2RamOffsetFileNum = 4891;    // V2 Ram offset cal file
            public const int V3RamOffsetFileNum = 4892;    // V3 Ram offset cal file
            /// <summary>
            /// Indices 2 through 8 give seven tuning coefficients, one per filter, which is why the
            /// tuning helpers require exactly 9 indices and store index n in coefficient slot n -
            /// 2.
            /// </summary>
            public const int FirstTuningIndex = 2;        // Index of first tuning coefficient in cal file
            public const int LastTuningIndex = 8;         // Index of last tuning coeffieicnt in cal file
            /// <summary>
            /// Indices 2 through 141 give 140 RAM offsets, so together with the two header indices
            /// a RAM offset file must hold exactly 142 indices.
            /// </summary>
            public const int FirstRamOffsetIndex = 2;     // Index of first ram offset in cal file
            public const int LastRamOffsetIndex = 141;    // Index of last ram offset in cal file
        }

        /// <summary>
        /// Number of filters: the tuning coefficient count, the number of lookup-table groups
        /// InitializeFilterLatches walks, and the base of the 20-per-group index arithmetic for
        /// V-Tune 3 RAM offsets.
        /// </summary>
        private const int MAX_FILTERS = 7;

        #region Latches
        /// <summary>
        /// Public latch fields that this class never constructs; Bind calls Bind on each one
        /// without a null check, so all must be assigned before Bind runs.
        /// </summary>
        public Latch RadRampDacTune3Latch;
        public Latch RadRampDacTune3ReadbackLatch;
        public Latch RadTuningSlopeTune1F7Latch;
        public Latch RadTuningSlopeTune2F7Latch;
        public Latch RadTuningOffsetTune1F7Latch;
        public Latch RadTuningOffsetTune2F7Latch;
        public Latch RadTuningSlopeTune3F1Latch;
        public Latch RadTuningSlopeTune3F2Latch;
        public Latch RadTuningSlopeTune3F3Latch;
        public Latch RadTuningSlopeTune3F4Latch;
        public Latch RadTuningSlopeTune3F5Latch;
        public Latch RadTuningSlopeTune3F6Latch;
        public Latch RadTuningSlopeTune3F7Latch;
        public Latch RadTuningOffsetTune3F1Latch;
        public Latch RadTuningOffsetTune3F2Latch;
        public Latch RadTuningOffsetTune3F3Latch;
        public Latch RadTuningOffsetTune3F4Latch;
        public Latch RadTuningOffsetTune3F5Latch;
        public Latch RadTuningOffsetTune3F6Latch;
        public Latch RadTuningOffsetTune3F7Latch;
        public Latch RadF7T1OffsetLookupTableWriteDataLatch;
        public Latch RadF7T1OffsetLookupTableReadDataLatch;
        public Latch RadF7T2OffsetLookupTableWriteDataLatch;
        public Latch RadF7T2OffsetLookupTableReadDataLatch;
        public Latch RadF1T3OffsetLookupTableWriteDataLatch;
        public Latch RadF1T3OffsetLookupTableReadDataLatch;
        public Latch RadF2T3OffsetLookupTableWriteDataLatch;
        public Latch RadF2T3OffsetLookupTableReadDataLatch;
        public Latch RadF3T3OffsetLookupTableWriteDataLatch;
        public Latch RadF3T3OffsetLookupTableReadDataLatch;
        public Latch RadF4T3OffsetLookupTableWriteDataLatch;
        public Latch RadF4T3OffsetLookupTableReadDataLatch;
        public Latch RadF5T3OffsetLookupTableWriteDataLatch;
        public Latch RadF5T3OffsetLookupTableReadDataLatch;
        public Latch RadF6T3OffsetLookupTableWriteDataLatch;
        public Latch RadF6T3OffsetLookupTableReadDataLatch;
        public Latch RadF7T3OffsetLookupTableWriteDataLatch;
        public Latch RadF7T3OffsetLookupTableReadDataLatch;
        /// <summary>
        /// EEPROM latches for the V-Tune 3 slope, offset and RAM offset data, chosen by the EEPROM
        /// helpers when the file number is a V3 one.
        /// </summary>
        public EepromLatch RadV3TuningSlopeEEProm;
        public EepromLatch RadV3TuningOffsetEEProm;
        public EepromLatch RadV3RamOffsetEEProm;
        public Latch RadVarStepAttLatch;
        #endregion

        /// <summary>
        /// Relays for the high and low band preamps, looked up by name in Bind and always driven to
        /// the same position by RadiatedPreampState.
        /// </summary>
        private BasicSwitch m_preampHighSwitch;
        private BasicSwitch m_preampLowSwitch;

        /// <summary>
        /// Last values written through the property setters; each setter compares against its cache
        /// to skip redundant writes, while the getters read the latch back instead of returning
        /// these.
        /// </summary>
        protected int m_RadTuningSlopeTune1F7;
        protected int m_RadTuningSlopeTune2F7;
        protected int m_RadTuningOffsetTune1F7;
        protected int m_RadTuningOffsetTune2F7;
        protected int m_RadTuningSlopeTune3F1;
        protected int m_RadTuningSlopeTune3F2;
        protected int m_RadTuningSlopeTune3F3;
        protected int m_RadTuningSlopeTune3F4;
        protected int m_RadTuningSlopeTune3F5;
        protected int m_RadTuningSlopeTune3F6;
        protected int m_RadTuningSlopeTune3F7;
        protected int m_RadTuningOffsetTune3F1;
        protected int m_RadTuningOffsetTune3F2;
        protected int m_RadTuningOffsetTune3F3;
        protected int m_RadTuningOffsetTune3F4;
        protected int m_RadTuningOffsetTune3F5;
        protected int m_RadTuningOffsetTune3F6;
        protected int m_RadTuningOffsetTune3F7;
        /// <summary>
        /// Caches for the set-only lookup-table write data properties, updated only when the
        /// matching latch exists.
        /// </summary>
        protected int m_RadF7T1OffsetLookupTableWriteData;
        protected int m_RadF7T2OffsetLookupTableWriteData;
        protected int m_RadF1T3OffsetLookupTableWriteData;
        protected int m_RadF2T3OffsetLookupTableWriteData;
        protected int m_RadF3T3OffsetLookupTableWriteData;
        protected int m_RadF4T3OffsetLookupTableWriteData;
        protected int m_RadF5T3OffsetLookupTableWriteData;
        protected int m_RadF6T3OffsetLookupTableWriteData;
        protected int m_RadF7T3OffsetLookupTableWriteData;
        /// <summary>
        /// Last Tune 3 ramp DAC value, which is also what the RadRampDacTune3 getter returns.
        /// </summary>
        protected uint m_RadRampDacTune3;
        /// <summary>
        /// Clamped attenuation in dB, kept in 0.5 dB steps between 0 and 15.5.
        /// </summary>
        protected double m_RadVarStepAtt;


        /// <summary>
        /// Cached preamp on/off request, mirrored onto both preamp switches.
        /// </summary>
        private bool m_PreampState;
        /// <summary>
        /// Attenuation in dB per band, filled by RFPreselVarStepAttChanged as the
        /// stepped-attenuator cal file changes and read by the BandSelect setter; a band with no
        /// entry leaves the attenuator as it is.
        /// </summary>
        private Dictionary<RFPreselectorBand, double> m_RfPreselVarStepAtten;

        /// <summary>
        /// Byte sizes for the EEPROM data objects: two bytes per coefficient, so 14 bytes hold 7
        /// tuning coefficients, 280 hold 140 RAM offsets and 120 hold the 60 V-Tune 3 offsets. Each
        /// total byte length is its coefficient length plus 12, and the RAM helpers pass half the
        /// coefficient length as the coefficient count.
        /// </summary>
        private const int VTUNINGCOEFFLEN = 14;
        private const int VTUNINGBYTELEN = 26;
        private const int VRAMOFFSETCOEFFLEN = 280;
        private const int VRAMOFFSETBYTELEN = 292;
        private const int VRAMOFFSETCOEFFLEN_TUNE3 = 120;
        private const int VRAMOFFSETBYTELEN_TUNE3 = 132;

        #region Constructor
        /// <summary>
        /// RadiatedFilterControl constructor
        /// </summary>
        public RadiatedFilterControlRev1()
        {
            // Only the attenuation table is created here; the preamp switches are resolved in
            // Bind, so no hardware is touched until Bind and Init run.
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Constructing RadiatedFilterControlRev1 object");
            m_RfPreselVarStepAtten = new Dictionary<RFPreselectorBand, double>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Property, band select, 7 filter bands
        /// </summary>
        public override RFPreselectorBand BandSelect
        {
            get
            {
                // Returns the last requested band, even when that request matched no path code.
                return m_FilterBandSelected;
            }
            set
            {
                // m_sync forces the write during Init even when the band is already selected;
                // otherwise an unchanged band skips the path latch.
                if (m_FilterBandSelected != value || m_sync)
                {
                    // Stored before the switch, so a band with no case below is still remembered
                    // though no path code is written.
                    m_FilterBandSelected = value;

                    // Each band maps to a path select code: F0Hi gives 1 and each following band
                    // one more, up to 9 for F8Hi.
                    switch (value.EnumeratedValue)
                    {
                        case RFPresel_BandLockEnum.F0Hi:
                            RadPathSelectLatch.Set(1); 									//F7
                            break;
                        case RFPresel_BandLockEnum.F1Hi:
                            RadPathSelectLatch.Set(2); 									//F6
                            break;
                        case RFPresel_BandLockEnum.F2Hi:
                            RadPathSelectLatch.Set(3); 									//F5
                            break;
                        case RFPresel_BandLockEnum.F3Hi:
                            RadPathSelectLatch.Set(4); 									//F4
                            break;
						case RFPresel_BandLockEnum.F4Hi:
                            RadPathSelectLatch.Set(5); 									//F3
                            break; 
                        case RFPresel_BandLockEnum.F5Hi:
                            RadPathSelectLatch.Set(6); 						                //F2
                            break;
                        case RFPresel_BandLockEnum.F6Hi:
                            RadPathSelectLatch.Set(7); 									//F1
                            break; 
                        case RFPresel_BandLockEnum.F7Hi:
                            RadPathSelectLatch.Set(8); 									//F0   
                            break;
                        case RFPresel_BandLockEnum.F8Hi:
                            RadPathSelectLatch.Set(9); 									//FV1
                            break; 
                    }
                }

                // This runs even when the band is unchanged or unmatched. The attenuator setter
                // skips the hardware write itself when the value is the same. A band with no
                // attenuation from the cal file yet keeps the current setting.
                double stepAtt;
                if (m_RfPreselVarStepAtten.TryGetValue(value, out stepAtt))
                {
                    RadVarStepAtt = stepAtt;
                }

            }
        } 

        /// <summary>
        /// Property, radiated variable step attenuator, 0 - 15.5dB range in 0.5dB steps
        /// </summary>
        public double RadVarStepAtt
        {
            get
            {
                return m_RadVarStepAtt;
            }

            set
            {
                // Equal values skip both the validation and the hardware write unless m_sync is
                // set.
                if (m_RadVarStepAtt != value || m_sync)
                {
                    // Check for 0.5dB steps
                    if ((Math.Ceiling(value / 0.5)) != (value / 0.5))
                    {
                        // The step check runs before clamping: 1.25 gives 2.5 against a ceiling of
                        // 3 and throws, while 20 or -3 are whole multiples of 0.5, pass, and are
                        // clamped to 15.5 or 0 below.
                        throw new System.ArgumentException("RadiatedFilterControlRev1::set_RadVarStepAtt(): Invalid input. It has to be in 0.5 precision");
                    }

                    // Valid 0 - 15.5dB
                    if (value > 15.5) // limit max
                        value = 15.5;
                    if (value < 0.0) // limit min
                        value = 0.0;	// zero out rounding

                    // Decomposes the attenuation into binary-weighted bits where bit i has weight
                    // attExp[i] dB, so the latch code equals value / 0.5. Example, 5.5 dB: weight
                    // 8 gives floor 0 and is skipped, 4 fits once leaving 1.5 and num 8, 2 is
                    // skipped, 1 fits leaving 0.5 and num 10, 0.5 fits leaving 0 and num 11.
                    var attExp = new[] { 0.5, 1, 2, 4, 8 };
                    var attenVal = value;
                    int num = 0;
                    // Walks from the largest weight down so each step removes the biggest piece
                    // that still fits; 15.5 dB sets all five bits and gives code 31.
                    for (int i = attExp.Length - 1; i > -1; i--)
                    {
                        // After the larger weights are removed the quotient is only ever 0 or 1,
                        // because a clamped value of at most 15.5 stays below twice the current
                        // weight.
                        if (Math.Floor(attenVal / attExp[i]) > 0.0)
                        {
                            attenVal -= Math.Floor(attenVal / attExp[i]) * attExp[i];
                            // Adds bit i, so weight 8 contributes 16 and weight 0.5 contributes 1.
                            num = num + (int)Math.Pow(2, i);
                        }
                    }

                    // The cache holds the clamped value, not the request.
                    m_RadVarStepAtt = value;
                    // The latch receives the bit code, not the dB value.
                    RadVarStepAttLatch.Set(num);
                    // Short pause after the latch write, before the setter returns.
                    SystemTimer.Tarry(0.0001);
                }
            }

        }

        /// <summary>
        /// Property, radiated band preamp power
        /// </summary>
        public bool RadiatedPreampState
        {
            get
            {
                return m_PreampState;
            }

            set
            {
                // Writes both preamp relays only on a change or under m_sync; Init uses the latter
                // to drive them off at start-up.
                if (m_PreampState != value || m_sync)
                {
                    m_PreampState = value;
                    // Both switches get the same position, Position1 when on and Position0 when
                    // off.
                    m_preampHighSwitch.SwitchPosition = m_PreampState? BasicSwitch.PositionEnum.Position1 : BasicSwitch.PositionEnum.Position0;
                    m_preampLowSwitch.SwitchPosition = m_PreampState ? BasicSwitch.PositionEnum.Position1 : BasicSwitch.PositionEnum.Position0;
                    // A longer pause than the attenuator's, taken after both relays have moved.
                    SystemTimer.Tarry(0.020);
                }
            }
        }

        /// <summary>
        /// Property, control DAC used in Tune 3 YTF tuning
        /// </summary>
        public uint RadRampDacTune3
        {
            get
            {
                return m_RadRampDacTune3;
            }

            set
            {
                // When the latch is null neither the cache nor the hardware changes, so the getter
                // keeps returning the previous value.
                if (m_RadRampDacTune3 != value || m_sync)
                {
                    if (RadRampDacTune3Latch != null)
                    {
                        m_RadRampDacTune3 = value;
                        // The DAC latch takes the unsigned value as given, with no range check
                        // here.
                        RadRampDacTune3Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 1 F7 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune1F7
        {
            // The getter reads the value back from the hardware latch rather than from
            // m_RadTuningSlopeTune1F7, so it also reflects writes made straight to the latch, such
            // as those in InitializeFilterLatches.
            get
            {
                int val = 0;
                RadTuningSlopeTune1F7Latch.Get(ref val);
                return val;
            }

            set
            {
                // Skips the write when the cache already holds the value, unless m_sync is set;
                // the cache only changes when the latch exists. The coefficient properties that
                // follow repeat this pattern with their own latch and cache.
                if (m_RadTuningSlopeTune1F7 != value || m_sync)
                {
                    if (RadTuningSlopeTune1F7Latch != null)
                    {
                        m_RadTuningSlopeTune1F7 = value;
                        RadTuningSlopeTune1F7Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 2 F7 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune2F7
        {
            // V-Tune 2 F7 slope: read back from its latch, written through the same change check
            // as the V-Tune 1 slope above.
            get
            {
                int val = 0;
                RadTuningSlopeTune2F7Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune2F7 != value || m_sync)
                {
                    if (RadTuningSlopeTune2F7Latch != null)
                    {
                        m_RadTuningSlopeTune2F7 = value;
                        RadTuningSlopeTune2F7Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 1 F7 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune1F7
        {
            // F7 offsets for V-Tune 1 and 2 mirror the slope properties, each with its own latch
            // and cache.
            get
            {
                int val = 0;
                RadTuningOffsetTune1F7Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune1F7 != value || m_sync)
                {
                    if (RadTuningOffsetTune1F7Latch != null)
                    {
                        m_RadTuningOffsetTune1F7 = value;
                        RadTuningOffsetTune1F7Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 2 F7 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune2F7
        {
            get
            {
                int val = 0;
                RadTuningOffsetTune2F7Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune2F7 != value || m_sync)
                {
                    if (RadTuningOffsetTune2F7Latch != null)
                    {
                        m_RadTuningOffsetTune2F7 = value;
                        RadTuningOffsetTune2F7Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F1 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune3F1
        {
            // V-Tune 3 coefficients, one slope and one offset per filter F1 to F7, each reading
            // back through its own latch and caching only writes that reached a latch.
            get
            {
                int val = 0;
                RadTuningSlopeTune3F1Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune3F1 != value || m_sync)
                {
                    if (RadTuningSlopeTune3F1Latch != null)
                    {
                        m_RadTuningSlopeTune3F1 = value;
                        RadTuningSlopeTune3F1Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F2 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune3F2
        {
            get
            {
                int val = 0;
                RadTuningSlopeTune3F2Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune3F2 != value || m_sync)
                {
                    if (RadTuningSlopeTune3F2Latch != null)
                    {
                        m_RadTuningSlopeTune3F2 = value;
                        RadTuningSlopeTune3F2Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F3 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune3F3
        {
            get
            {
                int val = 0;
                RadTuningSlopeTune3F3Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune3F3 != value || m_sync)
                {
                    if (RadTuningSlopeTune3F3Latch != null)
                    {
                        m_RadTuningSlopeTune3F3 = value;
                        RadTuningSlopeTune3F3Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F4 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune3F4
        {
            get
            {
                int val = 0;
                RadTuningSlopeTune3F4Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune3F4 != value || m_sync)
                {
                    if (RadTuningSlopeTune3F4Latch != null)
                    {
                        m_RadTuningSlopeTune3F4 = value;
                        RadTuningSlopeTune3F4Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F5 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune3F5
        {
            get
            {
                int val = 0;
                RadTuningSlopeTune3F5Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune3F5 != value || m_sync)
                {
                    if (RadTuningSlopeTune3F5Latch != null)
                    {
                        m_RadTuningSlopeTune3F5 = value;
                        RadTuningSlopeTune3F5Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F6 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune3F6
        {
            get
            {
                int val = 0;
                RadTuningSlopeTune3F6Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune3F6 != value || m_sync)
                {
                    if (RadTuningSlopeTune3F6Latch != null)
                    {
                        m_RadTuningSlopeTune3F6 = value;
                        RadTuningSlopeTune3F6Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F7 tuning slope coefficient
        /// </summary>
        public int RadTuningSlopeTune3F7
        {
            get
            {
                int val = 0;
                RadTuningSlopeTune3F7Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningSlopeTune3F7 != value || m_sync)
                {
                    if (RadTuningSlopeTune3F7Latch != null)
                    {
                        m_RadTuningSlopeTune3F7 = value;
                        RadTuningSlopeTune3F7Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F1 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune3F1
        {
            // V-Tune 3 offset properties for F1 to F7, laid out the same way as the V-Tune 3
            // slopes above.
            get
            {
                int val = 0;
                RadTuningOffsetTune3F1Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune3F1 != value || m_sync)
                {
                    if (RadTuningOffsetTune3F1Latch != null)
                    {
                        m_RadTuningOffsetTune3F1 = value;
                        RadTuningOffsetTune3F1Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F2 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune3F2
        {
            get
            {
                int val = 0;
                RadTuningOffsetTune3F2Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune3F2 != value || m_sync)
                {
                    if (RadTuningOffsetTune3F2Latch != null)
                    {
                        m_RadTuningOffsetTune3F2 = value;
                        RadTuningOffsetTune3F2Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F3 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune3F3
        {
            get
            {
                int val = 0;
                RadTuningOffsetTune3F3Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune3F3 != value || m_sync)
                {
                    if (RadTuningOffsetTune3F3Latch != null)
                    {
                        m_RadTuningOffsetTune3F3 = value;
                        RadTuningOffsetTune3F3Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F4 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune3F4
        {
            get
            {
                int val = 0;
                RadTuningOffsetTune3F4Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune3F4 != value || m_sync)
                {
                    if (RadTuningOffsetTune3F4Latch != null)
                    {
                        m_RadTuningOffsetTune3F4 = value;
                        RadTuningOffsetTune3F4Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F5 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune3F5
        {
            get
            {
                int val = 0;
                RadTuningOffsetTune3F5Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune3F5 != value || m_sync)
                {
                    if (RadTuningOffsetTune3F5Latch != null)
                    {
                        m_RadTuningOffsetTune3F5 = value;
                        RadTuningOffsetTune3F5Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F6 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune3F6
        {
            get
            {
                int val = 0;
                RadTuningOffsetTune3F6Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune3F6 != value || m_sync)
                {
                    if (RadTuningOffsetTune3F6Latch != null)
                    {
                        m_RadTuningOffsetTune3F6 = value;
                        RadTuningOffsetTune3F6Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Radiated V-Tune 3 F7 tuning offset coefficient
        /// </summary>
        public int RadTuningOffsetTune3F7
        {
            get
            {
                int val = 0;
                RadTuningOffsetTune3F7Latch.Get(ref val);
                return val;
            }

            set
            {
                if (m_RadTuningOffsetTune3F7 != value || m_sync)
                {
                    if (RadTuningOffsetTune3F7Latch != null)
                    {
                        m_RadTuningOffsetTune3F7 = value;
                        RadTuningOffsetTune3F7Latch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 1 F7 filter offset lookup table
        /// </summary>
        public int F7T1OffsetLookupTableWriteData
        {
            // Set-only property with no getter; InitializeFilterLatches writes these data latches
            // directly instead, after setting RadOffsetLookupTableAddressLatch for each point.
            set
            {
                if (m_RadF7T1OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF7T1OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF7T1OffsetLookupTableWriteData = value;
                        RadF7T1OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 2 F7 filter offset lookup table
        /// </summary>
        public int F7T2OffsetLookupTableWriteData
        {
            set
            {
                if (m_RadF7T2OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF7T2OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF7T2OffsetLookupTableWriteData = value;
                        RadF7T2OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 3 F1 filter offset lookup table
        /// </summary>
        public int F1T3OffsetLookupTableWriteData
        {
            // V-Tune 3 lookup-table write data for filters F1 to F7, using the same set-only,
            // write-on-change pattern.
            set
            {
                if (m_RadF1T3OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF1T3OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF1T3OffsetLookupTableWriteData = value;
                        RadF1T3OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 3 F2 filter offset lookup table
        /// </summary>
        public int F2T3OffsetLookupTableWriteData
        {
            set
            {
                if (m_RadF2T3OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF2T3OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF2T3OffsetLookupTableWriteData = value;
                        RadF2T3OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 3 F3 filter offset lookup table
        /// </summary>
        public int F3T3OffsetLookupTableWriteData
        {
            set
            {
                if (m_RadF3T3OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF3T3OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF3T3OffsetLookupTableWriteData = value;
                        RadF3T3OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 3 F4 filter offset lookup table
        /// </summary>
        public int F4T3OffsetLookupTableWriteData
        {
            set
            {
                if (m_RadF4T3OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF4T3OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF4T3OffsetLookupTableWriteData = value;
                        RadF4T3OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 3 F5 filter offset lookup table
        /// </summary>
        public int F5T3OffsetLookupTableWriteData
        {
            set
            {
                if (m_RadF5T3OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF5T3OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF5T3OffsetLookupTableWriteData = value;
                        RadF5T3OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 3 F6 filter offset lookup table
        /// </summary>
        public int F6T3OffsetLookupTableWriteData
        {
            set
            {
                if (m_RadF6T3OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF6T3OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF6T3OffsetLookupTableWriteData = value;
                        RadF6T3OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }

        /// <summary>
        /// Write data latch for V-Tune 3 F7 filter offset lookup table
        /// </summary>
        public int F7T3OffsetLookupTableWriteData
        {
            set
            {
                if (m_RadF7T3OffsetLookupTableWriteData != value || m_sync)
                {
                    if (RadF7T3OffsetLookupTableWriteDataLatch != null)
                    {
                        m_RadF7T3OffsetLookupTableWriteData = value;
                        RadF7T3OffsetLookupTableWriteDataLatch.Set(value);
                    }
                }
            }
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Bind method.
        /// Binds all latches and cal file handlers
        /// </summary>
        /// <param name="hwMgr">Parent hardware manager object</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The inherited latches are bound first; the latches declared in this class are bound
            // after.
            base.Bind(hwMgr);

            // Each latch field must be non-null here, since Bind is called on every one without a
            // check.
            RadRampDacTune3Latch.Bind(hwMgr);
            RadRampDacTune3ReadbackLatch.Bind(hwMgr);
            RadTuningSlopeTune1F7Latch.Bind(hwMgr);
            RadTuningSlopeTune2F7Latch.Bind(hwMgr);
            RadTuningOffsetTune1F7Latch.Bind(hwMgr);
            RadTuningOffsetTune2F7Latch.Bind(hwMgr);
            RadTuningSlopeTune3F1Latch.Bind(hwMgr);
            RadTuningSlopeTune3F2Latch.Bind(hwMgr);
            RadTuningSlopeTune3F3Latch.Bind(hwMgr);
            RadTuningSlopeTune3F4Latch.Bind(hwMgr);
            RadTuningSlopeTune3F5Latch.Bind(hwMgr);
            RadTuningSlopeTune3F6Latch.Bind(hwMgr);
            RadTuningSlopeTune3F7Latch.Bind(hwMgr);
            RadTuningOffsetTune3F1Latch.Bind(hwMgr);
            RadTuningOffsetTune3F2Latch.Bind(hwMgr);
            RadTuningOffsetTune3F3Latch.Bind(hwMgr);
            RadTuningOffsetTune3F4Latch.Bind(hwMgr);
            RadTuningOffsetTune3F5Latch.Bind(hwMgr);
            RadTuningOffsetTune3F6Latch.Bind(hwMgr);
            RadTuningOffsetTune3F7Latch.Bind(hwMgr);
            RadF7T1OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF7T1OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF7T2OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF7T2OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF1T3OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF1T3OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF2T3OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF2T3OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF3T3OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF3T3OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF4T3OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF4T3OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF5T3OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF5T3OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF6T3OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF6T3OffsetLookupTableReadDataLatch.Bind(hwMgr);
            RadF7T3OffsetLookupTableWriteDataLatch.Bind(hwMgr);
            RadF7T3OffsetLookupTableReadDataLatch.Bind(hwMgr);
            // The three V-Tune 3 EEPROM latches are bound like the others so the EEPROM helpers
            // can read and write through them.
            RadV3TuningSlopeEEProm.Bind(hwMgr);
            RadV3TuningOffsetEEProm.Bind(hwMgr);
            RadV3RamOffsetEEProm.Bind(hwMgr);
            RadVarStepAttLatch.Bind(hwMgr);

            // Get hardware for preamp relays late binding
            m_preampHighSwitch = hwMgr.GetHardware(@"RadiatedHiBandPreamp") as BasicSwitch;
            // The as casts give null if the named hardware is absent or is not a BasicSwitch;
            // RadiatedPreampState uses both switches, so Init's preamp write needs them found
            // here.
            m_preampLowSwitch = hwMgr.GetHardware(@"RadiatedLoBandPreamp") as BasicSwitch;

            // Alignment cal file handlers, late binding
            // RF Preselector stepped attenuator handler
            BasicCalFile file = AlignDataFactory.Instance.GetCalFile(@"RFPreselStepAttenuator") as BasicCalFile;
            // After this, every item change in the stepped-attenuator cal file updates the
            // per-band attenuation table; if the file is not found the table stays empty and the
            // BandSelect setter never changes the attenuator.
            if (file != null)
                file.ItemChanged += RFPreselVarStepAttChanged;

        }

        /// <summary>
        /// Init method
        /// </summary>
        public override void Init()
        {
            // Set hardware so it's coherent with software request
            m_sync = true;

            // Method to initialize all Filter Latches within hardware
            InitializeFilterLatches();

            // Turn off sweep enables to start "known"
            SweepEnable = false;
            // Runs after the latches are loaded and while m_sync is still true.
            UseRampDac = false;
            FastSweepEnable = false;
            // The preamp switches are driven off here, so the cached state matches the
            // hardware.
            RadiatedPreampState = false;

            // Resetting the sweep strobe is the last hardware step before sync mode is cleared.
            ResetSweepStrobe();

            // From here on the setters in this class write to hardware only when a value differs
            // from its cache.
            m_sync = false;

        }

        /// <summary>
        /// Initialize filter latches method
        /// </summary>
        /// <remarks>
        /// Used only during initialization after power-up/reset
        /// </remarks>
        public override void InitializeFilterLatches()
        {
            // Copy alignment data to hardware
            BasicCalFile file;

            // V-Tune 1
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterTuneSlopeVTune1") as BasicCalFile;
            // Cal file index 8 goes to F1 and indices 2 to 7 go to F2 through F7; the latches are
            // written directly, so the m_ cache fields and the property change checks are
            // bypassed.
            RadTuningSlopeTune1F1Latch.Set((int)file[8]);
            RadTuningSlopeTune1F2Latch.Set((int)file[2]);
            RadTuningSlopeTune1F3Latch.Set((int)file[3]);
            RadTuningSlopeTune1F4Latch.Set((int)file[4]);
            RadTuningSlopeTune1F5Latch.Set((int)file[5]);
            RadTuningSlopeTune1F6Latch.Set((int)file[6]);
            RadTuningSlopeTune1F7Latch.Set((int)file[7]);

            // V-Tune 2
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterTuneSlopeVTune2") as BasicCalFile;
            // Same index-to-filter mapping, for the V-Tune 2 slopes.
            RadTuningSlopeTune2F1Latch.Set((int)file[8]);
            RadTuningSlopeTune2F2Latch.Set((int)file[2]);
            RadTuningSlopeTune2F3Latch.Set((int)file[3]);
            RadTuningSlopeTune2F4Latch.Set((int)file[4]);
            RadTuningSlopeTune2F5Latch.Set((int)file[5]);
            RadTuningSlopeTune2F6Latch.Set((int)file[6]);
            RadTuningSlopeTune2F7Latch.Set((int)file[7]);

            // V-Tune 1
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterTuneOffsetVTune1") as BasicCalFile;
            // Offset files use the same mapping; this block loads the V-Tune 1 offsets.
            RadTuningOffsetTune1F1Latch.Set((int)file[8]);
            RadTuningOffsetTune1F2Latch.Set((int)file[2]);
            RadTuningOffsetTune1F3Latch.Set((int)file[3]);
            RadTuningOffsetTune1F4Latch.Set((int)file[4]);
            RadTuningOffsetTune1F5Latch.Set((int)file[5]);
            RadTuningOffsetTune1F6Latch.Set((int)file[6]);
            RadTuningOffsetTune1F7Latch.Set((int)file[7]);

            // V-Tune 2
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterTuneOffsetVTune2") as BasicCalFile;
            RadTuningOffsetTune2F1Latch.Set((int)file[8]);
            RadTuningOffsetTune2F2Latch.Set((int)file[2]);
            RadTuningOffsetTune2F3Latch.Set((int)file[3]);
            RadTuningOffsetTune2F4Latch.Set((int)file[4]);
            RadTuningOffsetTune2F5Latch.Set((int)file[5]);
            RadTuningOffsetTune2F6Latch.Set((int)file[6]);
            RadTuningOffsetTune2F7Latch.Set((int)file[7]);

            // V-Tune 3
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterTuneSlopeVTune3") as BasicCalFile;
            // The V-Tune 3 slope file is loaded only when it exists; without it the V-Tune 3 slope
            // latches keep their previous contents.
            if (file != null)
            {
                RadTuningSlopeTune3F1Latch.Set((int)file[8]);
                RadTuningSlopeTune3F2Latch.Set((int)file[2]);
                RadTuningSlopeTune3F3Latch.Set((int)file[3]);
                RadTuningSlopeTune3F4Latch.Set((int)file[4]);
                RadTuningSlopeTune3F5Latch.Set((int)file[5]);
                RadTuningSlopeTune3F6Latch.Set((int)file[6]);
                RadTuningSlopeTune3F7Latch.Set((int)file[7]);
            }

            // V-Tune 3
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterTuneOffsetVTune3") as BasicCalFile;
            // V-Tune 3 offsets are an optional load, like the slopes above.
            if (file != null)
            {
                RadTuningOffsetTune3F1Latch.Set((int)file[8]);
                RadTuningOffsetTune3F2Latch.Set((int)file[2]);
                RadTuningOffsetTune3F3Latch.Set((int)file[3]);
                RadTuningOffsetTune3F4Latch.Set((int)file[4]);
                RadTuningOffsetTune3F5Latch.Set((int)file[5]);
                RadTuningOffsetTune3F6Latch.Set((int)file[6]);
                RadTuningOffsetTune3F7Latch.Set((int)file[7]);
            }

            // For filter group i the address file gives the point count at index 2(i+1) and the
            // starting lookup-table address at index 2(i+1)+1, so group 0 uses indices 2 and 3 and
            // group 6 uses 14 and 15.
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterRamOffsetAddressRev1") as BasicCalFile;
            var pointByGroup = new double[MAX_FILTERS];
            var addByGroup = new double[MAX_FILTERS];
            for (int i = 0; i < MAX_FILTERS; i++)
            {
                pointByGroup[i] = file[2 * (i + 1)];
                addByGroup[i] = file[2 * (i + 1) + 1];
            }

            // One RAM offset file per V-Tune; all three are read with the same index arithmetic,
            // so each needs values at indices 2 through 141.
            file = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterRamOffsetVTune1") as BasicCalFile;
            var file2 = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterRamOffsetVTune2") as BasicCalFile;
            var file3 = AlignDataFactory.Instance.GetCalFile(@"RFPreselFilterRamOffsetVTune3") as BasicCalFile;

            // 140 slots, 20 for each of the seven filter groups.
            var rampData = new double[140];
            var data2 = new double[140];
            var data3 = new double[140];

            // Load the last 20 file elements first so smallest addresses are first loaded, this works around register sweep
            // problems
            // at lower addresses
            for (int i = 0; i < 20; i++)
            {
                // Slot i for i from 0 to 19 takes file index i + 122, so slots 0 to 19 hold
                // indices 122 to 141.
                rampData[i] = file[i + 122];
                data2[i] = file2[i + 122];
                data3[i] = file3[i + 122];
            }

            // Continue with the remaining elements
            for (int i = 20; i < 140; i++)
            {
                // The rest fill slots 20 to 139 from file indices 2 to 121: slot 20 takes index 2
                // and slot 139 takes index 121.
                rampData[i] = file[i - 18];
                data2[i] = file2[i - 18];
                data3[i] = file3[i - 18];
            }

            // arrayPos walks the reordered arrays within a group and is reset to the next group's
            // 20-slot boundary afterward.
            int arrayPos = 0;
            for (int i = 0; i < MAX_FILTERS; i++)
            {
                // A zero point count writes nothing for that filter. Example: group 0 with 15
                // points from address 100 writes addresses 100 to 114 with slots 0 to 14, which
                // hold file indices 122 to 136; group 1 then starts at slot 20, file index 2.
                for (int j = 0; j < pointByGroup[i]; j++)
                {
                    // The address is set before each point's data writes and then advanced, so
                    // successive points of a group go to successive addresses.
                    RadOffsetLookupTableAddressLatch.Set((int)addByGroup[i]);
                    // The group index picks the F1 to F7 data latches; each point writes the
                    // V-Tune 1, 2 and 3 values for that filter after the same address.
                    switch (i)
                    {
                        case 0:
                            RadF1T1OffsetLookupTableWriteDataLatch.Set((int)rampData[arrayPos]);
                            RadF1T2OffsetLookupTableWriteDataLatch.Set((int)data2[arrayPos]);
                            RadF1T3OffsetLookupTableWriteDataLatch.Set((int)data3[arrayPos]);
                            break;
                        case 1:
                            RadF2T1OffsetLookupTableWriteDataLatch.Set((int)rampData[arrayPos]);
                            RadF2T2OffsetLookupTableWriteDataLatch.Set((int)data2[arrayPos]);
                            RadF2T3OffsetLookupTableWriteDataLatch.Set((int)data3[arrayPos]);
                            break;
                        case 2:
                            RadF3T1OffsetLookupTableWriteDataLatch.Set((int)rampData[arrayPos]);
                            RadF3T2OffsetLookupTableWriteDataLatch.Set((int)data2[arrayPos]);
                            RadF3T3OffsetLookupTableWriteDataLatch.Set((int)data3[arrayPos]);
                            break;
                        case 3:
                            RadF4T1OffsetLookupTableWriteDataLatch.Set((int)rampData[arrayPos]);
                            RadF4T2OffsetLookupTableWriteDataLatch.Set((int)data2[arrayPos]);
                            RadF4T3OffsetLookupTableWriteDataLatch.Set((int)data3[arrayPos]);
                            break;
                        case 4:
                            RadF5T1OffsetLookupTableWriteDataLatch.Set((int)rampData[arrayPos]);
                            RadF5T2OffsetLookupTableWriteDataLatch.Set((int)data2[arrayPos]);
                            RadF5T3OffsetLookupTableWriteDataLatch.Set((int)data3[arrayPos]);
                            break;
                        case 5:
                            RadF6T1OffsetLookupTableWriteDataLatch.Set((int)rampData[arrayPos]);
                            RadF6T2OffsetLookupTableWriteDataLatch.Set((int)data2[arrayPos]);
                            RadF6T3OffsetLookupTableWriteDataLatch.Set((int)data3[arrayPos]);
                            break;
                        case 6:
                            RadF7T1OffsetLookupTableWriteDataLatch.Set((int)rampData[arrayPos]);
                            RadF7T2OffsetLookupTableWriteDataLatch.Set((int)data2[arrayPos]);
                            RadF7T3OffsetLookupTableWriteDataLatch.Set((int)data3[arrayPos]);
                            break;
                    }
                    arrayPos++;
                    // Incrementing the stored start address moves the next point to the following
                    // address.
                    addByGroup[i]++;
                }
                // Set array position for next group
                arrayPos = (i + 1) * 20;	// 20 elements per group
            }
        }

        /// <summary>
        /// Write cal data method.
        /// </summary>
        /// <remarks>
        /// Write cal data passed as BasicCalFile type in update fileN
        /// </remarks>
        /// <param name="file">BasicCalFile type containing cal data members</param>
        /// <param name="fileN">Unique integer cal designation</param>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            // Dispatches by cal file number: tuning slope and offset files for V1 to V3 share one
            // helper, RAM offset files another.
            switch (fileN)
            {
                //V1-V3 Tuning slope
                case EepromCalDataEnum.V1TuningSlopeFileNum:
                case EepromCalDataEnum.V2TuningSlopeFileNum:
                case EepromCalDataEnum.V3TuningSlopeFileNum:
                //V1-V3 Tuning offset
                case EepromCalDataEnum.V1TuningOffsetFileNum:
                case EepromCalDataEnum.V2TuningOffsetFileNum:
                case EepromCalDataEnum.V3TuningOffsetFileNum:
                    // Slope and offset numbers share one helper because their files have the same
                    // nine-index layout.
                    WriteTuningAlignEepromData(fileN, file);
                    break;

                //V1-V3 Ram Offset
                case EepromCalDataEnum.V1RamOffsetFileNum:
                case EepromCalDataEnum.V2RamOffsetFileNum:
                case EepromCalDataEnum.V3RamOffsetFileNum:
                    // RAM offset files go to a helper that sizes the EEPROM object per V-Tune.
                    WriteRamAlignEepromData(fileN, file);
                    break;
                default:
                    {
                        // Unsupported numbers are only traced at Information level; no exception
                        // is thrown and nothing is written.
                        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, string.Format("RadiatedFilterControlRev1::WriteCalFile(): File number {0} not supported", fileN));
                        break;
                    }
            }

        }

        /// <summary>
        /// Read cal data method.
        /// </summary>
        /// <remarks>
        /// Read cal data passed as BasicCalFile type in update fileN
        /// </remarks>
        /// <param name="file">BasicCalFile type containing cal data members</param>
        /// <param name="fileN">Unique integer cal designation</param>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            // Same file-number routing as WriteCalFile, to the read helpers.
            switch (fileN)
            {
                //V1-V3 Tuning slope
                case EepromCalDataEnum.V1TuningSlopeFileNum:
                case EepromCalDataEnum.V2TuningSlopeFileNum:
                case EepromCalDataEnum.V3TuningSlopeFileNum:
                //V1-V3 Tuning offset
                case EepromCalDataEnum.V1TuningOffsetFileNum:
                case EepromCalDataEnum.V2TuningOffsetFileNum:
                case EepromCalDataEnum.V3TuningOffsetFileNum:
                    ReadTuningAlignEepromData(fileN, file);
                    break;

                //V1-V3 Ram Offset
                case EepromCalDataEnum.V1RamOffsetFileNum:
                case EepromCalDataEnum.V2RamOffsetFileNum:
                case EepromCalDataEnum.V3RamOffsetFileNum:
                    ReadRamAlignEepromData(fileN, file);
                    break;
                default:
                    // Unsupported numbers are traced and leave the file untouched.
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, string.Format("RadiatedFilterControl::ReadCalFile(): File number {0} not supported", fileN));
                    break;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Write tuning align Eeprom data method.
        /// </summary>
        /// <remarks>
        /// Write tuning slope or offset cal data to v1/v2/v3 EEPROM
        /// </remarks>
        /// <param name="file">BasicCalFile type containing cal data members</param>
        /// <param name="fileN">Unique integer cal designation</param>
        /// <exceptions>
        /// <li>RadiatedFilterControlRev1::WriteTuningAlignEepromData(%s): DataTable count error</li>
        /// <li>RadiatedFilterControlRev1::WriteTuningAlignEepromData(%s): DataTable overflow</li>
        /// </exceptions>
        protected override void WriteTuningAlignEepromData(int fileN, BasicCalFile file)
        {
            // The EEPROM object is built for the latch matching fileN, filled from the file,
            // checksummed after all fields are set, stored big-endian, and written in one call.
            VTuningAlignEepromData writeData;
            switch (fileN)
            {
                //V1 Tuning slope
                case EepromCalDataEnum.V1TuningSlopeFileNum:		
                    // Every tuning EEPROM object is sized for MAX_FILTERS coefficients and
                    // VTUNINGBYTELEN bytes; only the target latch differs between the six cases.
                    writeData = new VTuningAlignEepromData(RadV1TuningSlopeEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V2 Tuning slope
                case EepromCalDataEnum.V2TuningSlopeFileNum:		
                    writeData = new VTuningAlignEepromData(RadV2TuningSlopeEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V3 Tuning slope
                case EepromCalDataEnum.V3TuningSlopeFileNum:		
                    writeData = new VTuningAlignEepromData(RadV3TuningSlopeEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;

                //V1 Tuning offset
                case EepromCalDataEnum.V1TuningOffsetFileNum:	    
                    writeData = new VTuningAlignEepromData(RadV1TuningOffsetEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V2 Tuning offset
                case EepromCalDataEnum.V2TuningOffsetFileNum:		
                    writeData = new VTuningAlignEepromData(RadV2TuningOffsetEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V3 Tuning offset
                case EepromCalDataEnum.V3TuningOffsetFileNum:		
                    writeData = new VTuningAlignEepromData(RadV3TuningOffsetEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                default:
                    // Any other file number returns without touching the EEPROM.
                    return;
            }

            // The index count is checked before any EEPROM work: exactly 9 indices, for
            // temperature, date/time and seven coefficients.
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string errorMsg = string.Format("RadiatedFilterControlRev1::WriteTuningAlignEepromData({0}): DataTable count error", file.FileName);
                throw new Exception(errorMsg);
            }

            // Each value is placed by its index, not its position in the list, so the order of
            // indices in the file does not matter.
            foreach (int index in file.Indices)
            {
                double value = file[index];
                switch (index)
                {
                    //Tuning temperature
                    case EepromCalDataEnum.TuneTemperatureIndex:	
                        // Temperature is stored as big-endian hundredths of a degree: 23.456
                        // becomes 2345.6 + 0.5 = 2346.1, truncated to 2346.
                        writeData.VTuningTemp = System.Net.IPAddress.HostToNetworkOrder((Int16)(value * 100 + 0.5));
                        break;
                    //Tuning date/time
                    case EepromCalDataEnum.TuneDateTimeIndex:		
                        // EepromConverter turns the cal file's date/time value into the 64-bit
                        // EEPROM form.
                        writeData.VTuningDateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    //Tuning coefficients
                    default:
                        // Index n from 2 to 8 lands in coefficient slot n - 2, truncated to
                        // UInt16; any index above 8 or below 0 throws the overflow error.
                        if((index >= EepromCalDataEnum.FirstTuningIndex) && (index <= EepromCalDataEnum.LastTuningIndex))
                            writeData.VTuningCoefficients[index - EepromCalDataEnum.FirstTuningIndex] = (UInt16)value;
                        else
                        {
                            string errorMsg = string.Format("RadiatedFilterControlRev1::WriteTuningAlignEepromData({0}): DataTable overflow", file.FileName);
                            throw new Exception(errorMsg);
                        }
                            break;
                }
            }

            //Compute checksum
            writeData.CheckSum = System.Net.IPAddress.HostToNetworkOrder(writeData.ComputeCheckSum());

            //Write to EEPROM
            writeData.Write();
        }

        /// <summary>
        /// Read tuning align Eeprom data method.
        /// </summary>
        /// <remarks>
        /// Read tuning slope or offset cal data from v1/v2/v3 EEPROM
        /// </remarks>
        /// <param name="file">BasicCalFile type containing cal data members</param>
        /// <param name="fileN">Unique integer cal designation</param>
        /// <exceptions>
        /// <li>RadiatedFilterControlRev1::ReadTuningAlignEepromData(%s): DataTable count error</li>
        /// <li>RadiatedFilterControlRev1::ReadTuningAlignEepromData(%s): DataTable overflow</li>
        /// <li>RadiatedFilterControlRev1::ReadTuningAlignEepromData(): %s Checksum failure</li>
        /// </exceptions>
        protected override void ReadTuningAlignEepromData(int fileN, BasicCalFile file)
        {
            // Reading mirrors the write path: choose the EEPROM by fileN, check the file shape,
            // read, verify the checksum, then fill the file.
            VTuningAlignEepromData readData;
            switch (fileN)
            {
                //V1 Tuning slope
                case EepromCalDataEnum.V1TuningSlopeFileNum:		
                    readData = new VTuningAlignEepromData(RadV1TuningSlopeEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V2 Tuning slope
                case EepromCalDataEnum.V2TuningSlopeFileNum:		
                    readData = new VTuningAlignEepromData(RadV2TuningSlopeEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V3 Tuning slope
                case EepromCalDataEnum.V3TuningSlopeFileNum:		
                    readData = new VTuningAlignEepromData(RadV3TuningSlopeEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V1 Tuning offset
                case EepromCalDataEnum.V1TuningOffsetFileNum:		
                    readData = new VTuningAlignEepromData(RadV1TuningOffsetEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V2 Tuning offset
                case EepromCalDataEnum.V2TuningOffsetFileNum:		
                    readData = new VTuningAlignEepromData(RadV2TuningOffsetEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                //V3 Tuning offset
                case EepromCalDataEnum.V3TuningOffsetFileNum:		
                    readData = new VTuningAlignEepromData(RadV3TuningOffsetEEProm, MAX_FILTERS, VTUNINGBYTELEN);
                    break;
                default:
                    return;
            }

            // The file shape is checked before the EEPROM is read, so a malformed file fails
            // without any hardware access.
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string errorMsg = string.Format("RadiatedFilterControlRev1::ReadTuningAlignEepromData({0}): DataTable count error", file.FileName);
                throw new Exception(errorMsg);
            }

            // Read from EEPROM
            readData.Read();

            // Verify checksum
            if (System.Net.IPAddress.NetworkToHostOrder(readData.CheckSum) != readData.ComputeCheckSum())
            {
                // A mismatch between the stored big-endian checksum and the one recomputed from
                // the read data throws with the EEPROM latch name, before any file value changes.
                string errorMsg = string.Format("RadiatedFilterControlRev1::ReadTuningAlignEepromData(): {0} Checksum failure", readData.EepromLatch.Name);
                throw new Exception(errorMsg);
            }

            // Only indices present in the file are filled.
            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    //Tuning temperature
                    case EepromCalDataEnum.TuneTemperatureIndex:	
                        // Stored hundredths are converted back to degrees: 2346 gives 23.46.
                        file[index] = (((Double)System.Net.IPAddress.NetworkToHostOrder(readData.VTuningTemp)))/100;
                        break;
                    //Tuning date/time
                    case EepromCalDataEnum.TuneDateTimeIndex:		
                        // EepromConverter turns the 64-bit EEPROM form back into the cal file's
                        // date/time value.
                        file[index] = EepromConverter.ConvertEepromDataToCalData(readData.VTuningDateTime);
                        break;
                    //Tuning coefficients
                    default:
                        // Coefficient slot n - 2 goes back to index n; indices outside 2 to 8
                        // throw the overflow error.
                        if((index >= EepromCalDataEnum.FirstTuningIndex) && (index <= EepromCalDataEnum.LastTuningIndex))
                            file[index] = readData.VTuningCoefficients[index - EepromCalDataEnum.FirstTuningIndex];
                        else
                        {
                            string errorMsg = string.Format("RadiatedFilterControlRev1::ReadTuningAlignEepromData({0}): DataTable overflow", file.FileName);
                            throw new Exception(errorMsg);
                        }
                            break;
                }
            }
        }

        /// <summary>
        /// Write ram align Eeprom data method.
        /// </summary>
        /// <remarks>
        /// Write ram cal data to v1/v2/v3 EEPROM
        /// </remarks>
        /// <param name="file">BasicCalFile type containing cal data members</param>
        /// <param name="fileN">Unique integer cal designation</param>
        /// <exceptions>
        /// <li>RadiatedFilterControlRev1::WriteRamAlignEepromData(%s): DataTable count error</li>
        /// <li>RadiatedFilterControlRev1::WriteRamAlignEepromData(%s): DataTable overflow</li>
        /// </exceptions>
        protected override void WriteRamAlignEepromData(int fileN, BasicCalFile file)
        {
            // The V1 and V2 RAM offset EEPROMs take 140 coefficients; the V3 one takes 60.
            VRamOffsetAlignEepromData writeData;
            switch (fileN)
            {
                //V1 Ram Offset
                case EepromCalDataEnum.V1RamOffsetFileNum:			
                    // Half of 280 bytes gives a count of 140 coefficients for V1 and V2.
                    writeData = new VRamOffsetAlignEepromData(RadV1RamOffsetEEProm, VRAMOFFSETCOEFFLEN / 2, VRAMOFFSETBYTELEN);
                    break;
                //V2 Ram Offset
                case EepromCalDataEnum.V2RamOffsetFileNum:			
                    writeData = new VRamOffsetAlignEepromData(RadV2RamOffsetEEProm, VRAMOFFSETCOEFFLEN / 2, VRAMOFFSETBYTELEN);
                    break;
                //V3 Ram Offset
                case EepromCalDataEnum.V3RamOffsetFileNum:		
                    // V-Tune 3 uses the shorter layout: 60 coefficients in 132 bytes.
                    writeData = new VRamOffsetAlignEepromData(RadV3RamOffsetEEProm, VRAMOFFSETCOEFFLEN_TUNE3 / 2, VRAMOFFSETBYTELEN_TUNE3);
                    break;
                default:
                    return;
            }

            // A RAM offset file must have exactly 142 indices: the two header values and 140
            // offsets.
            if (file.Indices == null || file.Indices.Count != 142)
            {
                string errorMsg = string.Format("RadiatedFilterControlRev1::WriteRamAlignEepromData({0}): DataTable count error", file.FileName);
                throw new Exception(errorMsg);
            }

            foreach (int index in file.Indices)
            {
                double value = file.GetValue(index);
                switch (index)
                {
                    //Tuning temperature
                    case EepromCalDataEnum.TuneTemperatureIndex:	
                        // Temperature is packed into big-endian hundredths, as in the tuning
                        // write.
                        writeData.VRamOffsetTemp = System.Net.IPAddress.HostToNetworkOrder((Int16)(value * 100 + 0.5));
                        break;
                    //Tuning date/time
                    case EepromCalDataEnum.TuneDateTimeIndex:		
                        writeData.VRamOffsetDateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);
                        break;
                    //Tuning coefficients.
                    default:
                        // Indices 2 to 141 are offsets; any other index past the header throws.
                        if((index >= EepromCalDataEnum.FirstRamOffsetIndex) && (index <= EepromCalDataEnum.LastRamOffsetIndex))
                        {
                            // V1 and V2 store all 140 offsets at slot index - 2; FirstTuningIndex
                            // and FirstRamOffsetIndex are both 2, so the slot is the same either
                            // way.
                            if (fileN != EepromCalDataEnum.V3RamOffsetFileNum)
                                writeData.VRamOffsetCoefficients[index - EepromCalDataEnum.FirstTuningIndex] = (UInt16)value;
                            else
                            {//V-Tune 3 stores 60 coefficients: indices 122-141 first, then 82-121
                                // The first branch starts at 2 + 6*20 = 122, so index 122 goes to
                                // slot 0 and 141 to slot 19; the second starts at 2 + 4*20 = 82
                                // and subtracts 2 + 3*20 = 62, so index 82 goes to slot 20 and 121
                                // to slot 59. Indices 2 to 81 are not stored.
                                if(index >= (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 1) * 20))	
                                    writeData.VRamOffsetCoefficients[index - (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 1) * 20)] = (UInt16)value;
                                else if(index >= (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 3) * 20))
                                    writeData.VRamOffsetCoefficients[index - (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 4) * 20)] = (UInt16)value;
                                //if not, do nothing
                            }
                        }
                        else
                        {
                            string errorMsg = string.Format("RadiatedFilterControlRev1::WriteRamAlignEepromData({0}): DataTable overflow", file.FileName);
                            throw new Exception(errorMsg);
                        }
                        break;
                }
            }

            //Compute checksum
            writeData.CheckSum = System.Net.IPAddress.HostToNetworkOrder(writeData.ComputeCheckSum());

            //Write to EEPROM
            writeData.Write();
        }

        /// <summary>
        /// Read ram align Eeprom data method.
        /// </summary>
        /// <remarks>
        /// Read ram cal data from v1/v2/v3 EEPROM
        /// </remarks>
        /// <param name="file">BasicCalFile type containing cal data members</param>
        /// <param name="fileN">Unique integer cal designation</param>
        /// <exceptions>
        /// <li>RadiatedFilterControlRev1::ReadRamAlignEepromData(%s): DataTable count error</li>
        /// <li>RadiatedFilterControlRev1::ReadRamAlignEepromData(%s): DataTable overflow</li>
        /// <li>RadiatedFilterControlRev1::ReadRamAlignEepromData(): %s Checksum failure</li>
        /// </exceptions>
        protected override void ReadRamAlignEepromData(int fileN, BasicCalFile file)
        {
            // Same EEPROM selection and sizes as WriteRamAlignEepromData.
            VRamOffsetAlignEepromData readData;
            switch (fileN)
            {
                //V1 Ram Offset
                case EepromCalDataEnum.V1RamOffsetFileNum:		
                    readData = new VRamOffsetAlignEepromData(RadV1RamOffsetEEProm, VRAMOFFSETCOEFFLEN / 2, VRAMOFFSETBYTELEN);
                    break;
                //V2 Ram Offset
                case EepromCalDataEnum.V2RamOffsetFileNum:			
                    readData = new VRamOffsetAlignEepromData(RadV2RamOffsetEEProm, VRAMOFFSETCOEFFLEN / 2, VRAMOFFSETBYTELEN);
                    break;
                //V3 Ram Offset
                case EepromCalDataEnum.V3RamOffsetFileNum:			
                    readData = new VRamOffsetAlignEepromData(RadV3RamOffsetEEProm, VRAMOFFSETCOEFFLEN_TUNE3 / 2, VRAMOFFSETBYTELEN_TUNE3);
                    break;
                default:
                    return;
            }

            // Checked before the EEPROM read, as in the tuning read.
            if (file.Indices == null || file.Indices.Count != 142)
            {
                string errorMsg = string.Format("RadiatedFilterControlRev1::ReadRamAlignEepromData({0}): DataTable count error", file.FileName);
                throw new Exception(errorMsg);
            }

            //Read from EEPROM
            readData.Read();

            //Verify Checksum
            if (System.Net.IPAddress.NetworkToHostOrder(readData.CheckSum) != readData.ComputeCheckSum())
            {
                // A checksum failure throws before any file value is changed.
                string errorMsg = string.Format("RadiatedFilterControlRev1::ReadRamAlignEepromData(): {0} Checksum failure", readData.EepromLatch.Name);
                throw new Exception(errorMsg);
            }
            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    //Tuning temperature
                    case EepromCalDataEnum.TuneTemperatureIndex:	
                        // Dividing by 100.0 turns the stored hundredths back into degrees.
                        file[index] = System.Net.IPAddress.NetworkToHostOrder(readData.VRamOffsetTemp) / 100.0;
                        break;
                    //Tuning date/time
                    case EepromCalDataEnum.TuneDateTimeIndex:		
                        file[index] = EepromConverter.ConvertEepromDataToCalData(readData.VRamOffsetDateTime);
                        break;
                    //Tuning coefficients
                    default:
                        if((index >= EepromCalDataEnum.FirstRamOffsetIndex) && (index <= EepromCalDataEnum.LastRamOffsetIndex))
                        {
                            // V1 and V2 restore every offset from slot index - 2. V-Tune 3 inverts
                            // its write mapping: slots 0 to 19 go back to indices 122 to 141 and
                            // slots 20 to 59 to indices 82 to 121, while indices 2 to 81, which
                            // have no EEPROM slot, are set to 0.
                            if (fileN != EepromCalDataEnum.V3RamOffsetFileNum)
                                file[index] = readData.VRamOffsetCoefficients[index - EepromCalDataEnum.FirstTuningIndex];
                            else
                            {
                                //V-Tune 3 stores 60 coefficients: indices 122-141 first, then 82-121
                                if(index >= (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 1) * 20))	
                                    file[index] = readData.VRamOffsetCoefficients[index - (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 1) * 20)];
                                else if(index >= (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 3) * 20))
                                    file[index] = readData.VRamOffsetCoefficients[index - (EepromCalDataEnum.FirstRamOffsetIndex + (MAX_FILTERS - 4) * 20)];
                                else	//if not, set to 0
                                    file.SetValue(index, 0, false);
                            }
                        }
                        else
                        {
                            string errorMsg = string.Format("RadiatedFilterControlRev1::ReadRamAlignEepromData({0}): DataTable overflow", file.FileName);
                            throw new Exception(errorMsg);
                        }
                        break;
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// RF preselector VSA attenuator change event handler method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event data</param>
        private void RFPreselVarStepAttChanged(object sender, CalFileChangedEventArgs e)
        {
            // The event index is cast to the band enumeration, so the stepped-attenuator cal
            // file's item indices must be RFPresel_BandLockEnum values.
            RFPreselectorBand band =  new RFPreselectorBand((RFPresel_BandLockEnum)e.Index);
            // A repeated index overwrites the earlier attenuation; the new value reaches hardware
            // only the next time BandSelect is set, and a value that is not a multiple of 0.5 is
            // stored here but makes that set throw.
            m_RfPreselVarStepAtten[band] = e.Value;
        }
        #endregion

    }
}
