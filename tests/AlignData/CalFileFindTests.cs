/*
 * Tests three cal file behaviours. A comb calibrator correction-state row is copied into an
 * in-memory table row and read back intact, and foreign serialized bytes in its mixer setup column
 * are expected to throw SerializationException. A tail value set twice before Update keeps the
 * second value. Looking up an unknown probe leaves the probes table's row count unchanged. The
 * probe test opens real connections through AlignDataFactory.MainDataConnectionString, so it needs
 * that database reachable.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using MySql.Data.MySqlClient;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.CombCalibration;
using PelraRel.SAPhysics.ExternalMixing;
using Xunit;

namespace Tests.AlignData
{
    public class CalFileFindTests
    {
        /// <summary>A state table row as the comb calibration cal file stores it.</summary>
        private class StateTableRow : ICombCalibratorCorrectionStateCalTable
        {
            /// <summary>
            /// These are plain auto-properties with no logic, so whatever CopyTo stores is exactly
            /// what the reading constructor gets back, without any database.
            /// </summary>
            public byte[] ID { get; set; } public byte[] SetID { get; set; } public string Name { get; set; } public bool UserEnabled { get; set; }
            public string CalibrationType { get; set; } public double FrequencyStart { get; set; } public double FrequencyStop { get; set; } public double FrequencyStep { get; set; }
            public string IFType { get; set; } public string LOMode { get; set; } public string PreAmpMode { get; set; }
            public bool UsePreselector { get; set; } public bool UseRFPreselector { get; set; } public bool DCCoupled { get; set; } public bool LowBandSwitchBypass { get; set; }
            public bool MatchState { get; set; } public DateTime LastCalibration { get; set; }
            public string MechanicalAttenuatorRangeType { get; set; } public double MechanicalAttenuatorRangeStart { get; set; } public double MechanicalAttenuatorRangeStop { get; set; } public double MechanicalAttenuatorRangeStep { get; set; }
            public string ElectricalAttenuatorRangeType { get; set; } public double ElectricalAttenuatorRangeStart { get; set; } public double ElectricalAttenuatorRangeStop { get; set; } public double ElectricalAttenuatorRangeStep { get; set; }
            public string IFAttenuatorRangeType { get; set; } public double IFAttenuatorRangeStart { get; set; } public double IFAttenuatorRangeStop { get; set; } public double IFAttenuatorRangeStep { get; set; }
            public string SecondInputAttenuatorRangeType { get; set; } public double SecondInputAttenuatorRangeStart { get; set; } public double SecondInputAttenuatorRangeStop { get; set; } public double SecondInputAttenuatorRangeStep { get; set; }
            public bool IFStepGain { get; set; } public bool PreFilterEnable { get; set; } public double PreFilterBandwidth { get; set; }
            public string ImageShiftType { get; set; } public double ImageShiftFrequency { get; set; } public byte[] MixerSetup { get; set; }
        }

        /// <summary>
        /// Each call makes new Guids for the state and its LO band, so two built states never share
        /// IDs.
        /// </summary>
        private static CorrectionState NewState()
        {
            MixerSetup setup = new MixerSetup { MixerID = MixerSelection.A90_XZ, NumBands = 2, LOBandID = Guid.NewGuid() };
            // Setting a harmonic entry means the mixer setup compared at the assert carries more
            // than the initializer fields.
            setup.Harmonic[1] = 6;
            return new CorrectionState
            {
                Name = "state", ID = Guid.NewGuid(), Frequencies = new Range(1e9, 2e9, 1e8),
                IFTypes = new[] { IFTypes.NarrowBandIF }, LOModes = new[] { LOMode.SLW }, PreAmpModes = new[] { PreAmpMode.Low },
                MechanicalAttenuator = AttenuatorRange.All(), ElectricalAttenuator = AttenuatorRange.Bypass(),
                SecondInputAttenuator = AttenuatorRange.Reference(), IFAttenuator = IFAttenuatorRange.Default(), MixerSetup = setup
            };
        }

        [Fact]
        public void StoredMixerSetupIsReadBackAndOtherStoredTypesAreRefused()
        {
            CorrectionState state = NewState();
            StateTableRow tableRow = new StateTableRow();
            ExternalCombCalibratorCorrectionStateRow written = new ExternalCombCalibratorCorrectionStateRow(Guid.NewGuid(), state);
            // CopyTo fills the table row's columns, including the serialized MixerSetup bytes that
            // the next constructor reads.
            written.CopyTo(tableRow);

            ExternalCombCalibratorCorrectionStateRow read = new ExternalCombCalibratorCorrectionStateRow(tableRow);
            Assert.Equal(state.MixerSetup, read.MixerSetup);
            // read back from the table, the row still matches the one written
            Assert.True(read.Equivalent(written));

            // bytes of another type in the mixer setup column are refused before that type is built
            using (MemoryStream ms = new MemoryStream())
            {
                // The BinaryFormatter bytes of a Range are valid formatter output but of another
                // type than MixerSetup, and the test expects SerializationException from the row
                // constructor.
                new BinaryFormatter().Serialize(ms, state.Frequencies);
                tableRow.MixerSetup = ms.ToArray();
            }
            Assert.Throws<SerializationException>(() => new ExternalCombCalibratorCorrectionStateRow(tableRow));
        }

        [Fact]
        public void TailValueSetTwiceBeforeUpdateIsStored()
        {
            TailDataCalFile calFile = new TailDataCalFile();
            calFile.DefaultFile();
            TailDataParameters parameters = new TailDataParameters(false, 10, true, false, 0, false);

            // Both calls use the same parameters and index 3 before a single Update, so the test
            // expects the later 2.5 to win over 1.5.
            calFile.SetTailDataValue(parameters, 3, 1.5);
            calFile.SetTailDataValue(parameters, 3, 2.5);
            calFile.Update();

            Assert.Equal(2.5, calFile.GetValue(parameters, 3));
        }

        private static long ProbeRowCount()
        {
            // Each call opens its own connection and counts every row in probes. ExecuteScalar
            // returns an object, hence Convert.ToInt64.
            using (MySqlConnection connection = new MySqlConnection(AlignDataFactory.MainDataConnectionString))
            {
                connection.Open();
                return Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM `probes`", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void LookingUpAnUnknownProbeStoresNothing()
        {
            ProbeCalFile calFile = new ProbeCalFile();
            // The model and serial strings are chosen so that no stored probe matches the key.
            ProbeParameters key = ProbeCalFile.BuildProbeKeyParameters(7, "no such model", "no such serial", 1);
            // The count is taken before the lookup, so any row added by GetProbeRows or by Update
            // shows up as a difference.
            long rowsBefore = ProbeRowCount();

            // The returned rows are ignored because the test only checks what the lookup leaves
            // behind.
            calFile.GetProbeRows(key);
            // the probe is still unknown afterwards, and a save adds no row
            Assert.Equal("", calFile.GetUserProbeModel(key));
            calFile.Update();
            Assert.Equal(rowsBefore, ProbeRowCount());
        }
    }
}
