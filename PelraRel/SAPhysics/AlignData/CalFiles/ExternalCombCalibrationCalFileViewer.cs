/*
 * Presents an external comb calibrator correction set cal file for display as a flat sequence,
 * with one view item for each state of each correction set. The viewer hands out an enumerator
 * that takes the file's set IDs and fetches each set's row with GetRow when it reaches that set.
 * The enumerator then walks the row's States list. Each item reads set-level fields from the row
 * and state-level fields from the state at its index, mostly formatted as strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LinqToDB;

using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Each GetEnumerator call starts a fresh walk over the file's sets.
    /// </summary>
    public class ExternalCombCalibrationCalFileViewer : IEnumerable<ExternalCombCalibratorCalFileViewItem>
    {
        ExternalCombCalibratorCorrectionSetCalFile m_CalFile;
        public ExternalCombCalibratorCorrectionSetCalFile CalFile
        {
            get { return m_CalFile; }
        }

        public ExternalCombCalibrationCalFileViewer(ExternalCombCalibratorCorrectionSetCalFile calFileIn)
        {
            m_CalFile = calFileIn;
        }

        public IEnumerator<ExternalCombCalibratorCalFileViewItem> GetEnumerator()
        {
            return new ExternalCombCalibratorCalFileViewEnumerator(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ExternalCombCalibratorCalFileViewEnumerator(this);
        }
    }

    public class ExternalCombCalibratorCalFileViewEnumerator : IEnumerator<ExternalCombCalibratorCalFileViewItem>
    {
        ExternalCombCalibrationCalFileViewer m_Viewer;
        /// <summary>
        /// Set IDs taken from the cal file when the enumerator is created.
        /// </summary>
        List<Guid> m_Sets;

        // state tracking
        int m_CurrentSet;
        /// <summary>
        /// Index into m_CurrentRow.States. Both counters start at -1, so the first MoveNext lands
        /// on set 0, state 0.
        /// </summary>
        int m_CurrentState;
        ExternalCombCalibratorCorrectionSetRow m_CurrentRow;

        public ExternalCombCalibratorCalFileViewEnumerator(ExternalCombCalibrationCalFileViewer viewIn)
        {
            m_Viewer = viewIn;
            m_Sets = m_Viewer.CalFile.IDs;
            m_CurrentSet = -1;
            m_CurrentState = -1;
            m_CurrentRow = null;
        }

        public ExternalCombCalibratorCalFileViewItem Current
        {
            get { return GetCurrent(); }
        }

        /// <summary>
        /// m_CurrentState is not reset here, but the null row makes the next MoveNext set it to 0
        /// while moving to set 0.
        /// </summary>
        public void Reset()
        {
            m_CurrentSet = -1;
            m_CurrentRow = null;
        }

        /// <summary>
        /// Example with set A having two states and set B one: the calls yield (A,0), (A,1) and
        /// (B,0), then return false. The state index passes A's count of 2 on the third call and
        /// B's count of 1 on the fourth, and the set index then reaches the set count of 2.
        /// </summary>
        public Boolean MoveNext()
        {
            Boolean AdvanceSet = false;

            if (m_CurrentRow == null)
            {
                AdvanceSet = true;
            }

            m_CurrentState++;

            if ((AdvanceSet == false) && (!(m_CurrentState < m_CurrentRow.States.Count)))
            {
                AdvanceSet = true;
            }


            if (AdvanceSet)
            {
                m_CurrentState = 0;
                m_CurrentSet++;
                if (!(m_CurrentSet < m_Sets.Count))
                {
                    return false;
                }
                else
                {
                    // Rows are fetched lazily, with one GetRow call per set as the walk reaches
                    // it.
                    m_CurrentRow = m_Viewer.CalFile.GetRow(m_Sets[m_CurrentSet]);
                }
            }

            return true;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return GetCurrent(); }
        }
        public void Dispose()
        {

        }

        /// <summary>
        /// A new item is built on each access, so an item keeps its row and state after the
        /// enumerator moves on.
        /// </summary>
        private ExternalCombCalibratorCalFileViewItem GetCurrent()
        {
            return new ExternalCombCalibratorCalFileViewItem(m_CurrentRow, m_CurrentState);
        }
    }

    /// <summary>
    /// Describes one state of one correction set. Set-level properties read the row; the rest index
    /// the row's States list with m_State each time they are read.
    /// </summary>
    public class ExternalCombCalibratorCalFileViewItem
    {
        ExternalCombCalibratorCorrectionSetRow m_Row;
        Int32 m_State;
        public String SetID
        {
            get { return m_Row.ID.ToString(); }
        }
        public String Name
        {
            get { return m_Row.Name; }
        }

        public String InputPort
        {
            get { return m_Row.Port.ToString(); }
        }

        public Double FrequencyOffset
        {
            get { return m_Row.FrequencyOffset; }
        }


        // The following is state specific
        public String StateName
        {
            get { return m_Row.States[m_State].Name; }
        }

        public String StateID
        {
            get { return m_Row.States[m_State].ID.ToString(); }
        }

        public Boolean UserEnabled
        {
            get { return m_Row.States[m_State].UserEnabled; }
        }

        public String CalibrationType
        {
            get { return m_Row.States[m_State].CalibrationType.ToString(); }
        }

        public String Frequencies
        {
            get { return m_Row.States[m_State].Frequencies.ToString(); }
        }

        public String IFTypes
        {
            // List values are joined with "+", so two IF types show as their two ToString forms
            // joined by "+", and an empty list gives an empty string.
            get { return String.Join("+", m_Row.States[m_State].IFType.Select(iftype => iftype.ToString())); }
        }

        public String LOModes
        {
            get { return String.Join("+", m_Row.States[m_State].LoMode.Select(lomode => lomode.ToString())); }
        }

        public String PreAmps
        {
            get { return String.Join("+", m_Row.States[m_State].PreAmpMode.Select(mode => mode.ToString())); }
        }

        public Boolean UsePreselector
        {
            get { return m_Row.States[m_State].UsePreselector; }
        }

        public Boolean UseRFPreselector
        {
            get { return m_Row.States[m_State].UseRFPreselector; }
        }

        public Boolean DCCoupled
        {
            get { return m_Row.States[m_State].DCCoupled; }
        }

        public Boolean LowBandSwitchBypass
        {
            get { return m_Row.States[m_State].LowBandSwitchBypass; }
        }

        public Boolean MatchState
        {
            get { return m_Row.States[m_State].MatchState; }
        }

        public DateTime LastCalibration
        {
            get { return m_Row.States[m_State].LastCalibration; }
        }

        public String MechanicalAttenuatorRange
        {
            get { return m_Row.States[m_State].MechanicalAttenuatorRange.ToString(); }
        }

        public String ElectricalAttenuatorRange
        {
            get { return m_Row.States[m_State].ElectricalAttenuatorRange.ToString(); }
        }

        public String IFAttenuatorRange
        {
            get { return m_Row.States[m_State].IFAttenuatorRange.ToString(); }
        }

        public ExternalCombCalibratorCalFileViewItem(ExternalCombCalibratorCorrectionSetRow rowIn, Int32 stateIn)
        {
            m_Row = rowIn;
            m_State = stateIn;
        }
    }
}
