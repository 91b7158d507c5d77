/*
 * Holds one correction data entry of an external comb calibrator in plain properties, apart from
 * the table row type it is loaded from or saved to. The constructor that takes an
 * ICombCalibratorCorrectionDataCalTable copies its six fields in and marks the row as found.
 * CopyTo writes the same six fields back to a table row.
 */
using System;


using PelraRel.SAPhysics.AlignData.CalFiles;

namespace PelraRel.SAPhysics.AlignData
{
    namespace CalFiles
    {
        public class ExternalCombCalibratorCorrectionDataRow
        {
            /// <summary>
            /// True only when the instance was built from a table row. The parameterless
            /// constructor leaves it false, so a default instance signals that no row was found.
            /// </summary>
            bool m_RowFound = false;
            public bool RowFound
            {
                get { return m_RowFound; }
            }

            #region Entry Properties
            public Int32 Index { get; set; } // Part of the primary key

            //Part of the primary key.
            public Int32 PathElementID { get; set; }

            public Double CenterFrequency { get; set; }

            public Double Frequency { get; set; }

            public Double Magnitude { get; set; }
            
            public Double Phase { get; set; }
   
            #endregion

            #region Constructors
            public ExternalCombCalibratorCorrectionDataRow()
            {
                m_RowFound = false;
            }

            // ---------------------------------------------------------------
            // External comb calibrator correction data row -----------------------
            // ---------------------------------------------------------------
            public ExternalCombCalibratorCorrectionDataRow(
                ICombCalibratorCorrectionDataCalTable row)
            {
                m_RowFound = true;

                Index = row.Index;
                PathElementID = row.PathElementID;
                Frequency = row.Frequency;
                Magnitude = row.Magnitude;
                Phase = row.Phase;
                CenterFrequency = row.CenterFrequency;
            }
            #endregion 

            #region Somewhat Mysterious Methods
            /// <summary>
            /// A field-by-field copy keeps the two types independent of each other's mapping.
            /// RowFound is not copied.
            /// </summary>
            public void CopyTo(
                ICombCalibratorCorrectionDataCalTable tableRow)
            {
                //Trying to avoid mapping names
                tableRow.Index = Index;
                tableRow.PathElementID = PathElementID;
                tableRow.Frequency = Frequency;
                tableRow.Magnitude = Magnitude;
                tableRow.Phase = Phase;
                tableRow.CenterFrequency = CenterFrequency;
            }
            #endregion
        }
    }
}
