/*
 * Keeps an in-memory table of multiplier input attenuation ranges built from one calibration file
 * and kept in step with it. The constructor fetches the file by name and subscribes to its change
 * and blank events. One handler decodes packed integer indices from a plain cal file. The other
 * takes typed rows from the attenuation cal file and keeps only rows of the chosen temperature
 * type. LoadData replays every stored entry through the same handlers, so the table is filled the
 * same way at load and on later edits, and each accepted change or blank calls the dirty callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class VWMultiplierInputAttenFile
    {
        #region Members

        private BaseCalFile m_CalFile;

        private Dictionary<int, VWMultiplierInputAttenData> m_MultiplierAttenValuesContainer;

        // Callback to cause dirty flag to be updated as the alignment object has been changed

        private Action m_DirtyCallback;

        // Temperature from the driver coarse alignment defining temperature for this file

        private double m_TemperatureAtAlignment;

        // Band of the file

        private VWMultiplierInputAttenData.AttenuationStateData.BandCalFile m_CalFileBand;

        // To ensure calibration temperature is accurate for cal file used, only allow one temperature point for the band
        private PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting m_TempType;
        #endregion

        #region Constants
        /// <summary>
        /// Entry types sit in bits 16 and 17 of a plain cal file index, so the mask and the
        /// detector flag share the value 0x00030000.
        /// </summary>
        public const int EntryTypeFlag = 0x00030000;
        public const int StartFrequencyFlag = 0x00000000;
        public const int StopFrequencyFlag = 0x00010000;
        public const int AttenuatorFlag = 0x00020000;
        public const int DetectorFlag = 0x00030000;
        #endregion

        #region Properties
        public Dictionary<int, VWMultiplierInputAttenData> MultiplierAttenData { get { return m_MultiplierAttenValuesContainer; } }

        public double TemperatureAtAlignment { get { return m_TemperatureAtAlignment; } }

        public VWMultiplierInputAttenData.AttenuationStateData.BandCalFile Band { get { return m_CalFileBand; } }
        #endregion

        #region Construction

        /// <summary>
        /// If GetCalFile returns null, or a file of neither known type, no events are subscribed
        /// and LoadData does nothing. The table is still created, so MultiplierAttenData is never
        /// null.
        /// </summary>
        public VWMultiplierInputAttenFile(string fileName, Action dirtyCallback, PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting tempType = VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Room)
        {
            m_DirtyCallback = dirtyCallback;
            m_CalFile = AlignDataFactory.Instance.GetCalFile(fileName);
            m_TempType = tempType;  // default to the room (coarse) temperature
            
            if (m_CalFile != null)
            {
                if (m_CalFile is BasicCalFile)
                {
                    ((BasicCalFile)m_CalFile).ItemChanged += VWMultiplierInputAttenAdjustRowChanged;
                    ((BasicCalFile)m_CalFile).Blanked += VWMulitplierInputAttenAdjustBlanked;

                    // Only the typed-row handler updates these, so for a plain cal file the
                    // temperature stays NaN and the band stays Undefined.
                    m_TemperatureAtAlignment = double.NaN;
                    m_CalFileBand = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined;
                }
                else if (m_CalFile is VWMultiplierInputAttenuationCalFile)
                {
                    ((VWMultiplierInputAttenuationCalFile)m_CalFile).ItemChanged += VWMultiplierInputAttenAdjustRowChanged;
                    ((VWMultiplierInputAttenuationCalFile)m_CalFile).Blanked += VWMulitplierInputAttenAdjustBlanked;

                }
            }

            m_MultiplierAttenValuesContainer = new Dictionary<int, VWMultiplierInputAttenData>();
        }
        #endregion

        
        #region Private
        private void VWMultiplierInputAttenAdjustRowChanged(object sender, CalFileChangedEventArgs e)
        {
            VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFileType = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined;
            // determine the band
            if (sender is BasicCalFile)
            {
                BasicCalFile calSender = sender as BasicCalFile;
                // The band comes from the last character of the file name; any other ending leaves
                // it Undefined.
                if (calSender.FileName.EndsWith("V"))
                {
                    calFileType = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.VBand;
                }
                else if (calSender.FileName.EndsWith("W"))
                {
                    calFileType = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.WBand;
                }
            }

            int index = e.Index;
            double value = e.Value;

            // Lower 16 bits hold the selection index
            int freqIndex = index & 0x0000ffff;

            // Example: index 0x00020005 lands in entry 5 as an attenuator value, and 0x00010005
            // sets entry 5's stop frequency. An entry is created the first time its low 16 bits
            // are seen.
            VWMultiplierInputAttenData multiplierData = null;
            if (m_MultiplierAttenValuesContainer.ContainsKey(freqIndex))
            {
                multiplierData = m_MultiplierAttenValuesContainer[freqIndex];
            }
            else
            {
                multiplierData = new VWMultiplierInputAttenData();
                m_MultiplierAttenValuesContainer[freqIndex] = multiplierData;
            }

            // Bits 16 and 17 hold the entry type...
            switch (index & 0x00030000)
            {
                case StartFrequencyFlag:
                    multiplierData.StartFrequency = e.Value;
                    break;
                case StopFrequencyFlag:
                    multiplierData.StopFrequency = e.Value;
                    break;
                case AttenuatorFlag:
                case DetectorFlag:
                    // The key is built from the full index, type bits included, plus the band. An
                    // existing entry with an equal key is removed first so that Add does not throw
                    // on a duplicate. The detector part is stored as 0.0.
                    VWMultiplierInputAttenData.AttenuationStateData key = new VWMultiplierInputAttenData.AttenuationStateData(index, calFileType);

                    if (m_MultiplierAttenValuesContainer[freqIndex].AttenStates.ContainsKey(key))
                    {
                        m_MultiplierAttenValuesContainer[freqIndex].AttenStates.Remove(key);
                    }
                    // we really only should be getting attenuators here
                    m_MultiplierAttenValuesContainer[freqIndex].AttenStates.Add(key, new VWMultiplierInputAttenData.AttenDetectorValue(e.Value, 0.0));
                    break;
            }

            if (m_DirtyCallback != null)
            {
                m_DirtyCallback();
            }
        }

        private void VWMultiplierInputAttenAdjustRowChanged(object sender, VWMultiplierInputAttenuationChangedEventArgs e)
        {
            VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFileType = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined;

            // determine the band
            if (sender is VWMultiplierInputAttenuationCalFile)
            {
                VWMultiplierInputAttenuationCalFile calSender = sender as VWMultiplierInputAttenuationCalFile;
                if (calSender.FileName.EndsWith("V"))
                {
                    calFileType = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.VBand;
                }
                else if (calSender.FileName.EndsWith("W"))
                {
                    calFileType = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.WBand;
                }

            }

            // Rows of another temperature type are dropped before any change or dirty callback, so
            // the table and temperature reflect one temperature point only.
            if (e.Value.TemperatureType != m_TempType)
                return;

            // Was this already added... Search our frequncy ranges for one that matches our incoming frequency values
            var foundFreqRanges = from t in m_MultiplierAttenValuesContainer where t.Value.StartFrequency == e.Value.StartFrequency && t.Value.StopFrequency == e.Value.StopFrequency select t.Value.AttenStates;
            // For each found range, add anything else if it doesn't exist...
            bool addRange = false;

            // The band found from the file name replaces whatever band the row carried.
            VWMultiplierInputAttenData.AttenuationStateData key = new VWMultiplierInputAttenData.AttenuationStateData(e.Value);
            key.CalFile = calFileType;  // ensure correct band type

            // Every stored range with exactly the same start and stop frequency receives the
            // value: the key is updated if present and added otherwise. The query is evaluated
            // lazily here. Only inner dictionaries change inside the loop, and the outer table is
            // written only after the loop ends.
            foreach (Dictionary<VWMultiplierInputAttenData.AttenuationStateData, VWMultiplierInputAttenData.AttenDetectorValue> subDict in foundFreqRanges)
            {
                addRange = true;
                if (subDict.ContainsKey(key))
                {
                    subDict[key].Attenuator  = e.Value.Value;
                    subDict[key].Detector = e.Value.DetectorValue;
                }
                else
                {
                    subDict.Add(key, new VWMultiplierInputAttenData.AttenDetectorValue(e.Value.Value, e.Value.DetectorValue));
                }
            }
            // Example: a row with start 60 and stop 65, when no stored range has exactly those
            // bounds, becomes a new range holding just this key.
            if (!addRange)
            {
                // Add a new frequency range
                var newRange = new VWMultiplierInputAttenData();
                
                newRange.StartFrequency = e.Value.StartFrequency;
                newRange.StopFrequency = e.Value.StopFrequency;
                newRange.AttenStates.Add(key, new VWMultiplierInputAttenData.AttenDetectorValue(e.Value.Value, e.Value.DetectorValue));
                // A new range is keyed by the row index. It replaces any range already stored
                // under that index with different frequencies.
                m_MultiplierAttenValuesContainer[e.Index] = newRange;
            }

            // The alignment temperature and band come from the most recently accepted row, so
            // after LoadData they reflect the last index replayed.
            if (e.Value.TemperatureType == m_TempType)
            {
                m_TemperatureAtAlignment = e.Value.Temperature;
                m_CalFileBand = calFileType;
            }
            if (m_DirtyCallback != null)
            {
                m_DirtyCallback();
            }
        }

        private void VWMulitplierInputAttenAdjustBlanked(object sender)
        {
            // Only the ranges are cleared; the alignment temperature and band keep their last
            // values.
            m_MultiplierAttenValuesContainer.Clear();

            if (m_DirtyCallback != null)
            {
                m_DirtyCallback();
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// One event-args object is reused per loop. Each iteration overwrites Index and Value
        /// before the handler runs, and the handler reads them synchronously. Replaying rows
        /// through the handlers also calls the dirty callback once per accepted entry.
        /// </summary>
        public void LoadData()
        {
            if (m_CalFile is BasicCalFile)
            {
                BasicCalFile x5CalFile = (BasicCalFile)m_CalFile;

                CalFileChangedEventArgs eventArgs = new CalFileChangedEventArgs();
                foreach (var index in x5CalFile.Indices)
                {
                    eventArgs.Index = index;
                    eventArgs.Value = x5CalFile[index];

                    VWMultiplierInputAttenAdjustRowChanged(x5CalFile, eventArgs);
                }
            }
            else if (m_CalFile is VWMultiplierInputAttenuationCalFile)
            {
                VWMultiplierInputAttenuationCalFile x40CalFile = (VWMultiplierInputAttenuationCalFile)m_CalFile;

                VWMultiplierInputAttenuationChangedEventArgs eventArgs = new VWMultiplierInputAttenuationChangedEventArgs();
                foreach (var index in x40CalFile.Indices)
                {
                    eventArgs.Index = index;
                    eventArgs.Value = x40CalFile[index];

                    VWMultiplierInputAttenAdjustRowChanged(x40CalFile, eventArgs);
                }
            }
        }
        #endregion
    }
}
