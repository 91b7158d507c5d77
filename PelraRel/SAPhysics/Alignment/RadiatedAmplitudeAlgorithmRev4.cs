using System;
using System.Linq;

using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.Roles;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.Alignment
{
    /// <summary>
    /// Preamp-off variant; it measures the reference frequencies and stores the deltas in the
    /// RFPreselRadiatedDeltaP0 file after the temperature and time entries.
    /// </summary>
    [AlignAllNowAttribute(AlignAllNowAttribute.DoOrNot.Do)]
    [ScheduledAlignment(ScheduledAlignmentAttribute.DoOrNot.Do)]
    [AlignmentGroup("RFPreselRadiated")]
    [AlignmentName("RadiatedAmplitudeAlgorithmRev4", 1)]
    [PowerUpAlign(PowerUpAlignAttribute.DoOrNot.Do)]
    public class RadiatedAmplitudeAlgorithmRev4 : RFPreselAmplitudeAlgorithmRev4
    {
        public RadiatedAmplitudeAlgorithmRev4(PhysicsServer server)
            : base(server, RFPreselAmplitudeAlgorithmRev4.RFPreselCalibratorFreqEnum.WBSynthesizer)

        {
            // Every per-frequency array and loop is sized by this count; with 18 the source files
            // must reach index 41 and the delta file index 42.
            m_totalReferenceFreq = 18;
            m_filterReferenceFreq = new Double[m_totalReferenceFreq];

            /// Measurement Data
            m_inputThroughMeasured = new Double[m_totalReferenceFreq];
            m_filterMeasured = new Double[m_totalReferenceFreq];
            m_deltaCalculated = new Double[m_totalReferenceFreq];

            // The as-cast gives null if the file is not a BasicCalFile, and the indexing below
            // then throws.
            var referenceFrequency = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedReferenceFrequency") as BasicCalFile;
            // Reads entries 24 to 41, so i = 0 maps to entry 24 and i = 17 to entry 41.
            for (int i = 0; i < m_filterReferenceFreq.Length; i++)
            {
                // 0th element is not having any values, starts from 1
                m_filterReferenceFreq[i] = referenceFrequency[i + 23 + 1];
            }

            /// Filter Path States for each reference frequency
            m_rfpAlignmentfilterPath = new int[m_totalReferenceFreq];
            // Uses the same indexing as the frequency file, so path i belongs to reference
            // frequency i.
            var filterPath = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedAlignmentFilterPathRev3") as BasicCalFile;
            // The cast to int drops any fraction of a stored entry.
            for (int i = 0; i < m_rfpAlignmentfilterPath.Length; i++)
            {
                // 0th element is not having any values, starts from 1
                m_rfpAlignmentfilterPath[i] = (int)filterPath[i + 23 + 1];
            }

            /// Limits
            m_deltaSystemGainLimitMin = new Double[m_totalReferenceFreq];
            m_deltaSystemGainLimitMax = new Double[m_totalReferenceFreq];

            // The min and max arrays must already be sized to the frequency count before this call
            // fills them.
            GetCalFileLimitsData("RFPreselRadiatedDeltaP0Limits", m_deltaSystemGainLimitMin, m_deltaSystemGainLimitMax);

            /// for Temperature and Datetime (from systemStatus)
            m_AlignmentThermometer = ThermometerSet.ThermometerNames.RfPreselectorFilterThermometer;
            /// last alignment datetime taken from Alignment file for viewing in System status GUI
            /// note: Alignment time written into calfiles is continuously overwritten with latest time (so that it will avoid RT alignment on power up)
            /// later again alignment datetime of this algorithm is calculated with TimeofLastAlignment written into softmeasured datafile (for dependency alignment only !!).
            var deltaP0Data = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP0") as BasicCalFile;
            // Entries 0 and 1 are the slots SetCurrentDateTimeAndTemperature writes, so this reads
            // the values of the last completed run.
            DateTimeAndTempOfLastAlignment.Temperature[m_AlignmentThermometer] = deltaP0Data[0];
            DateTimeAndTempOfLastAlignment.Time = CalFileEntryToDateTime(deltaP0Data[1]);
        }
        /// <summary>
        /// Overwrites entries 0 and 1, the ones the constructor reads back as the last alignment.
        /// </summary>
        protected override void SetCurrentDateTimeAndTemperature()
        {
            // Write changed datetime to cal file.
            var deltaData = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP0") as BasicCalFile;
            deltaData[0] = TempOfLastAlignmentInDegC;
            deltaData[1] = FormatDateTimeForCalFiles(DateTime.Now);
            deltaData.Update(); 
        }

        protected override void SetupRFPreselAlignmentPath(IQPairsRequest iqPairsRequest)
        {
            /// align the RF preselector amplitude in the following configuration:
            /// amplifier = disabled, 
            /// RF Presel filter path = BW_Intermediate1, 
            /// RBW = 9.1 KHz. 
            iqPairsRequest.UseRFPreselector = true;
            // Preamp off is what separates this P0 alignment from the P1 one, which uses the same
            // frequencies and filter paths.
            iqPairsRequest.PreAmpMode = PreAmpMode.Off;
            iqPairsRequest.IFBW = 9.1e3;
            iqPairsRequest.RFPresel_BandLock = RFPresel_BandLockEnum.BWInt1;
            iqPairsRequest.RFPresel_CalPath = RFPresel_CalPathEnum.Path1;
            iqPairsRequest.AcquisitionTime = 0.01;
        }
        protected override void SetRFPreselAlignmentCalFileValues()
        {
            var deltaData = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP0") as BasicCalFile;
            for (int i = 0; i < m_totalReferenceFreq; i++)
            {
                // Delta entries sit one index above the source entries because entry 0 holds
                // temperature and entry 1 holds time; i = 0 goes to 25 and i = 17 to 42.
                deltaData[i + 2 + 23] = m_deltaCalculated[i];
            }
        }
    }

    /// <summary>
    /// Preamp-on variant; it shares reference frequencies and filter paths with the preamp-off one
    /// but has its own limits and the RFPreselRadiatedDeltaP1 file.
    /// </summary>
    [AlignAllNowAttribute(AlignAllNowAttribute.DoOrNot.Do)]
    [ScheduledAlignment(ScheduledAlignmentAttribute.DoOrNot.Do)]
    [AlignmentGroup("RFPreselRadiated")]
    [AlignmentName("RadiatedPreampAmplitudeAlgorithmRev4", 2)]
    [PowerUpAlign(PowerUpAlignAttribute.DoOrNot.Do)]
    public class RadiatedPreampAmplitudeAlgorithmRev4 : RFPreselAmplitudeAlgorithmRev4
    {
        public RadiatedPreampAmplitudeAlgorithmRev4(PhysicsServer server)
             : base(server, RFPreselAmplitudeAlgorithmRev4.RFPreselCalibratorFreqEnum.WBSynthesizer)
        {
            m_totalReferenceFreq = 18;
            m_filterReferenceFreq = new Double[m_totalReferenceFreq];

            /// Measurement Data
            m_inputThroughMeasured = new Double[m_totalReferenceFreq];
            m_filterMeasured = new Double[m_totalReferenceFreq];
            m_deltaCalculated = new Double[m_totalReferenceFreq];

            var referenceFrequency = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedReferenceFrequency") as BasicCalFile;
            for (int i = 0; i < m_filterReferenceFreq.Length; i++)
            {
                // 0th element is not having any values, starts from 1
                m_filterReferenceFreq[i] = referenceFrequency[i + 23 + 1];
            }

            /// Filter Path States for each reference frequency
            m_rfpAlignmentfilterPath = new int[m_totalReferenceFreq];
            var filterPath = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedAlignmentFilterPathRev3") as BasicCalFile;
            for (int i = 0; i < m_rfpAlignmentfilterPath.Length; i++)
            {
                // 0th element is not having any values, starts from 1
                m_rfpAlignmentfilterPath[i] = (int)filterPath[i + 23 + 1];
            }

            /// Limits
            m_deltaSystemGainLimitMin = new Double[m_totalReferenceFreq];
            m_deltaSystemGainLimitMax = new Double[m_totalReferenceFreq];

            // These limits come from the P1 file, so they apply only to the preamp-on deltas.
            GetCalFileLimitsData("RFPreselRadiatedDeltaP1Limits", m_deltaSystemGainLimitMin, m_deltaSystemGainLimitMax);

            /// for Temperature and Datetime (from systemStatus)
            m_AlignmentThermometer = ThermometerSet.ThermometerNames.RfPreselectorFilterThermometer;
            /// last alignment datetime taken from Alignment file for viewing in System status GUI
            /// note: Alignment time written into calfiles is continuously overwritten with latest time (so that it will avoid RT alignment on power up)
            /// later again alignment datetime of this algorithm is calculated with TimeofLastAlignment written into softmeasured datafile (for dependency alignment only !!).
            var deltaP1Data = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP1") as BasicCalFile;
            DateTimeAndTempOfLastAlignment.Temperature[m_AlignmentThermometer] = deltaP1Data[0];
            DateTimeAndTempOfLastAlignment.Time = CalFileEntryToDateTime(deltaP1Data[1]);
        }
        protected override void SetCurrentDateTimeAndTemperature()
        {
            // Write changed datetime to cal file.
            var deltaData = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP1") as BasicCalFile;
            deltaData[0] = TempOfLastAlignmentInDegC;
            deltaData[1] = FormatDateTimeForCalFiles(DateTime.Now);
            deltaData.Update();
        }
        protected override void SetupRFPreselAlignmentPath(IQPairsRequest iqPairsRequest)
        {
            /// align the RF preselector amplitude in the following configuration:
            /// mechanical attenuator = 30 db, 
            /// amplifier = enabled, 
            /// RF Presel filter path = BW_Intermediate1, 
            /// RBW = 9.1 KHz. 
            iqPairsRequest.UseRFPreselector = true;
            iqPairsRequest.PreAmpMode = PreAmpMode.On;
            iqPairsRequest.IFBW = 9.1e3;
            iqPairsRequest.RFPresel_BandLock = RFPresel_BandLockEnum.BWInt1;
            iqPairsRequest.RFPresel_CalPath = RFPresel_CalPathEnum.Path1;
            iqPairsRequest.AcquisitionTime = 0.01;
            // Only this variant sets the mechanical attenuation; the preamp-off path leaves the
            // request's value as it is.
            iqPairsRequest.MechAttenuation = 30.0;
        }
        protected override void SetRFPreselAlignmentCalFileValues()
        {
            var deltaData = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP1") as BasicCalFile;
            for (int i = 0; i < m_totalReferenceFreq; i++)
            {
                // Same layout as the P0 file: i = 0 goes to entry 25 and i = 17 to entry 42.
                deltaData[i + 2 + 23] = m_deltaCalculated[i];
            }
        }
    }
}
