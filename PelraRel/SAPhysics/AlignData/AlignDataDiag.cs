/*
 * Writes a DataTable to the trace listeners: first the table name, then each column value of every
 * non-deleted row, one value per line.
 */
using System.Data;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.AlignData
{
    /// <summary>
    /// This code traces the alignment tables information
    /// </summary>
    public class AlignDataDiag
    {
        public static void TraceOut(DataTable currentTable)
        {
            Trace.WriteLine(currentTable.TableName + ": ");
            foreach (DataRow row in currentTable.Rows)
            {
                // Deleted rows are skipped, because reading their current values throws.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                foreach (DataColumn column in currentTable.Columns)
                {
                    Trace.WriteLine(row[column]);
                }
            }
        }
    }
}
