/*
 * Three small property holders with no logic. Their values are stored as given, with no range or
 * consistency checks.
 */
using System;

namespace ObreTra.Device.CPAAnalyzer
{
    public class RecAlignData
    {
        public int Align { get; set; }


    }

    public class ReqFreqCountData
    {
        public double Freq { get; set; }

        public double RBW { get; set; }

        public double Gate { get; set; }

        public double Span { get; set; }
    }

    public class ReqCMDData
    {
        public long ID { get; set; }
    }
}
