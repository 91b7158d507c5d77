/*
 * Groups a length, a long ID, an index and a list of ReturnDataItem values. Nothing here ties
 * Length to the number of items in ReturnData.
 */
using System;
using System.Collections.Generic;

namespace ObreTra.Device.CPAAnalyzer
{
    public class SendData
    {
        public int Length { get; set; }

        public long ID { get; set; }

        public int Index { get; set; }

        public List<ReturnDataItem> ReturnData { get; set; }
    }
}
