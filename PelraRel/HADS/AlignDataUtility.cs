using System;
using System.Collections.Generic;
using System.Linq;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class AlignDataUtility
    {
        /// <summary>
        /// Utility to simplify checking for Cal File presence and data . Useful during bootstrap and 
        /// other checks for the presence of Cal file Data. Returns true if all indices are 
        /// present in the indicated cal file
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="indices"></param>
        /// <param name="fileValues"></param>
        /// <returns></returns>
        public static bool CheckCalFilePresentAndHasData(string tableName, int[] indices, out Dictionary<int,double> fileValues)
        {
            bool calfilePresentWithIndices = true;
            // This returns false when the file is missing or is not a BasicCalFile. In that case
            // fileValues is left null.
            var basicCalFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile(tableName) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            fileValues = null;
            if ( basicCalFile != null)
            {
                // fileValues is assigned even when the check later fails, so callers can still
                // inspect the partial table.
                fileValues = basicCalFile.GetTable();

                // Duplicate indices still count toward the length. This means a valid but repeated
                // list longer than the table fails.
                if (indices.Length <= fileValues.Count) // no point going any further if there are more indices than table entries
                {
                    for (int i = 0; i < indices.Length; i++)
                    {
                        if (!fileValues.ContainsKey(indices[i]))
                        {
                            calfilePresentWithIndices = false;
                            break;
                        }
                    }
                }
                else
                    calfilePresentWithIndices = false;   // indices is more than file values 
            }
            else
                calfilePresentWithIndices = false; // Base Cal File itself missing 
            return calfilePresentWithIndices;
        }
    }
}
