/*
 * Looks up an external IF-out loss value in dB for bands 7 and 8 from two calibration tables,
 * whose integer keys are compared against the center frequency in GHz. ReBind fetches both cal
 * files and subscribes to their change events, and those events only mark the tables stale. Setup
 * reloads the tables when stale, copies them into sorted dictionaries and picks a value. Other
 * bands or a missing table leave CompensationdB at 0.
 */
namespace HADS
{
    using System;
    using System.Collections.Generic;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    using System.Diagnostics;
    using IDictionary = System.Collections.IDictionary;

    [CompensatorType(HADS.CompensatorAttributeType.CompensatorType.GainCompensator,
        HADS.CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
    public class ExternalIFOutCompensator : Compensator
    {
        /// <summary>
        /// Starts true so that the first Setup loads the tables.
        /// </summary>
        private bool m_TableStale = true;
        private SortedDictionary<int, double> m_band7 = null;
        private SortedDictionary<int, double> m_band8 = null;
        private double m_CompensationdB;

        PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile m_ExternalIFOutLossBand7CalFile;
        PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile m_ExternalIFOutLossBand8CalFile;

        public double CompensationdB { get { return m_CompensationdB; } }

        public void CalFileChangedBand7(object sender, CalFileChangedEventArgs e)
        {
            m_TableStale = true;
        }
        public void CalFileChangedBand8(object sender, CalFileChangedEventArgs e)
        {
            m_TableStale = true;
        }
        public void Setup(double centerFreq, MixFreqBandRouteSelectEnum band)
        {
            try
            {
                // Reset first so that unsupported bands, missing tables and caught exceptions all
                // yield 0.
                m_CompensationdB = 0;
                if (m_TableStale) LoadCalTables();
                SortedDictionary<int, double> table = null;
                if (band == MixFreqBandRouteSelectEnum.UWBand7) table = m_band7;
                else if(band==MixFreqBandRouteSelectEnum.UWBand8) table=m_band8;
                bool found = false;
                if (table != null)
                {
                    int TableEntriesIndex = 0;
                    foreach (KeyValuePair<int, double> kvp in table)
                    {
                        // Picks the first key at or above the frequency in GHz, or the last entry
                        // when the frequency exceeds every key. Example: keys 10, 20, 30 with
                        // centerFreq 15e9 give the value at 20, and 35e9 gives the value at 30.
                        if (centerFreq / 1e9 <= kvp.Key || TableEntriesIndex == table.Count - 1)
                        {
                            m_CompensationdB = kvp.Value;                            
                            found = true;
						    break;
                        }
                        ++TableEntriesIndex;
                    }
                    // Reached only with an empty table, since a non-empty table always matches at
                    // its last entry.
                    if (!found)
                    {
                        System.Diagnostics.Debug.WriteLine("Did not find compensation value for external IF Out)");                        
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are written to debug output and not rethrown.
                System.Diagnostics.Debug.WriteLine(e);
            }
        }

        private void LoadCalTables()
        {
            // A cal file that was not found leaves that band's table as it was.
            if (m_ExternalIFOutLossBand7CalFile!=null) m_band7 = new SortedDictionary<int, double>(m_ExternalIFOutLossBand7CalFile.GetTable());
            if (m_ExternalIFOutLossBand8CalFile!=null) m_band8 = new SortedDictionary<int, double>(m_ExternalIFOutLossBand8CalFile.GetTable());
        }

        public override void Bind(HardwareManager hwMgr)
        {
            ReBind(hwMgr);
        }
        /// <summary>
        /// Bind delegates here. Returns false whether or not the cal files were found.
        /// </summary>
        public override bool ReBind(HardwareManager hwMgr)
        {
            m_ExternalIFOutLossBand7CalFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("ExternalIFOutLossBand7") as BasicCalFile;
            if (m_ExternalIFOutLossBand7CalFile != null)
            {
                m_ExternalIFOutLossBand7CalFile.ItemChanged += CalFileChangedBand7;
            }
            m_ExternalIFOutLossBand8CalFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("ExternalIFOutLossBand8") as BasicCalFile;
            if (m_ExternalIFOutLossBand8CalFile != null)
            {
                m_ExternalIFOutLossBand8CalFile.ItemChanged += CalFileChangedBand8;
            }

            return false;
        }
    }
}
