/*
 * Holds three fixed tables of digital IF bandwidth settings, one per filter shape, and answers
 * lookups against them. GetTable maps the shape selector to its table, or to null for any other
 * value, and both public lookups stop on that null before reading an entry. GetIfBwInfo scans the
 * chosen table for the row whose ifBw lies closest to the request. GetMaxBandwidth reads the last
 * row. So every table must stay non-empty and sorted ascending by ifBw. The tables are static and
 * shared by all instances, and nothing in the class writes to them.
 */
using System;

namespace HADS.SigAcq
{
    /// <summary>
    /// The IF bandwidths the digital IF offers for each filter shape, ascending, with the
    /// settings each one needs. Lookups return the nearest entry.
    /// </summary>
    /// <remarks>
    /// Nothing in the tree gives the hardware table, so its values are chosen to agree with the
    /// rest of the digital IF:
    /// - decimation N = (coarseDec+1)*(fineDec+1) is the nearest N to 6.12e6/ifBw that splits
    ///   into coarseDec+1 &lt;= 4096 and fineDec+1 &lt;= 256 (the 12-bit and 8-bit decimation
    ///   counters ToronadoFractionalTrigger reads). 6.12e6/N is the -3 dB width of five length-N
    ///   boxcars in the ToronadoIfBwFreqResponse normalization; 1 MHz gets coarse 1, fine 2.
    /// - alignCode 0x80000: all eight RBW delays 0 (three post-decimation and five
    ///   pre-decimation stages of length N).
    /// - delays in 30 MHz clocks: IQ and gate 76 (PreviewMinDelayIF) plus 5*(N-1) for the five
    ///   stages; the bucket (PDSF) path one more decimated sample, 2*N.
    /// - noiseBWFactor: 1.056, the noise to -3 dB bandwidth ratio of the five stages, for the
    ///   Gaussian and custom shapes; 1.0 for the flattop shape.
    /// - overSwpComp: 1.0, except sqrt(5.17/12.98) = 0.631 for flattop, the settling constants
    ///   of ToronadoDigitalIf, so that the flattop's longer settling counts as a narrower filter.
    /// </remarks>
    public class ToronadoIfBwTables
    {
        /// <summary>
        /// Each row can be checked from its own numbers against the rules in the remarks. For the
        /// 10 Hz row, N = 2400*255 = 612000 and 6.12e6/612000 = 10 Hz. The two equal delays are 76
        /// + 5*611999 = 3060071, and the first delay adds 2*N to give 4284071. The same check on
        /// the 1 MHz row gives N = 2*3 = 6, delays 76 + 5*5 = 101 and 101 + 12 = 113. Where N would
        /// fall below 1, the row stays at N = 1: 5, 6 and 8 MHz share coarse 0 and fine 0, and 3
        /// and 4 MHz share N = 2.
        /// </summary>
        private static readonly ToronadoIfBwInfo[] sm_GaussianTable =
        {
            new ToronadoIfBwInfo(10.0, 2399, 254, 0x80000, 4284071, 3060071, 3060071, 1.056, 1.0),
            new ToronadoIfBwInfo(20.0, 1199, 254, 0x80000, 2142071, 1530071, 1530071, 1.056, 1.0),
            new ToronadoIfBwInfo(30.0, 799, 254, 0x80000, 1428071, 1020071, 1020071, 1.056, 1.0),
            new ToronadoIfBwInfo(50.0, 479, 254, 0x80000, 856871, 612071, 612071, 1.056, 1.0),
            new ToronadoIfBwInfo(100.0, 239, 254, 0x80000, 428471, 306071, 306071, 1.056, 1.0),
            new ToronadoIfBwInfo(200.0, 169, 179, 0x80000, 214271, 153071, 153071, 1.056, 1.0),
            new ToronadoIfBwInfo(300.0, 135, 149, 0x80000, 142871, 102071, 102071, 1.056, 1.0),
            new ToronadoIfBwInfo(500.0, 101, 119, 0x80000, 85751, 61271, 61271, 1.056, 1.0),
            new ToronadoIfBwInfo(1e3, 71, 84, 0x80000, 42911, 30671, 30671, 1.056, 1.0),
            new ToronadoIfBwInfo(2e3, 50, 59, 0x80000, 21491, 15371, 15371, 1.056, 1.0),
            new ToronadoIfBwInfo(3e3, 39, 50, 0x80000, 14351, 10271, 10271, 1.056, 1.0),
            new ToronadoIfBwInfo(5e3, 33, 35, 0x80000, 8639, 6191, 6191, 1.056, 1.0),
            new ToronadoIfBwInfo(9e3, 19, 33, 0x80000, 4831, 3471, 3471, 1.056, 1.0),
            new ToronadoIfBwInfo(10e3, 17, 33, 0x80000, 4355, 3131, 3131, 1.056, 1.0),
            new ToronadoIfBwInfo(20e3, 16, 17, 0x80000, 2213, 1601, 1601, 1.056, 1.0),
            new ToronadoIfBwInfo(30e3, 11, 16, 0x80000, 1499, 1091, 1091, 1.056, 1.0),
            new ToronadoIfBwInfo(50e3, 1, 60, 0x80000, 925, 681, 681, 1.056, 1.0),
            new ToronadoIfBwInfo(100e3, 0, 60, 0x80000, 498, 376, 376, 1.056, 1.0),
            new ToronadoIfBwInfo(120e3, 2, 16, 0x80000, 428, 326, 326, 1.056, 1.0),
            new ToronadoIfBwInfo(200e3, 0, 30, 0x80000, 288, 226, 226, 1.056, 1.0),
            new ToronadoIfBwInfo(300e3, 3, 4, 0x80000, 211, 171, 171, 1.056, 1.0),
            new ToronadoIfBwInfo(500e3, 2, 3, 0x80000, 155, 131, 131, 1.056, 1.0),
            new ToronadoIfBwInfo(1e6, 1, 2, 0x80000, 113, 101, 101, 1.056, 1.0),
            new ToronadoIfBwInfo(2e6, 0, 2, 0x80000, 92, 86, 86, 1.056, 1.0),
            new ToronadoIfBwInfo(3e6, 0, 1, 0x80000, 85, 81, 81, 1.056, 1.0),
            new ToronadoIfBwInfo(4e6, 0, 1, 0x80000, 85, 81, 81, 1.056, 1.0),
            new ToronadoIfBwInfo(5e6, 0, 0, 0x80000, 78, 76, 76, 1.056, 1.0),
            new ToronadoIfBwInfo(6e6, 0, 0, 0x80000, 78, 76, 76, 1.056, 1.0),
            new ToronadoIfBwInfo(8e6, 0, 0, 0x80000, 78, 76, 76, 1.056, 1.0),
        };

        /// <summary>
        /// Rows match the Gaussian rows of equal width in decimation, alignment and delays, and
        /// differ only in the last two values. This table has no 9 kHz, 120 kHz, 5 MHz or 6 MHz
        /// rows, so those requests resolve to a neighbour. For example, 6 MHz is 2 MHz from both 4
        /// and 8 MHz and, through the tie rule in GetIfBwInfo, gets 4 MHz.
        /// </summary>
        private static readonly ToronadoIfBwInfo[] sm_FlattopTable =
        {
            new ToronadoIfBwInfo(10.0, 2399, 254, 0x80000, 4284071, 3060071, 3060071, 1.0, 0.631),
            new ToronadoIfBwInfo(20.0, 1199, 254, 0x80000, 2142071, 1530071, 1530071, 1.0, 0.631),
            new ToronadoIfBwInfo(30.0, 799, 254, 0x80000, 1428071, 1020071, 1020071, 1.0, 0.631),
            new ToronadoIfBwInfo(50.0, 479, 254, 0x80000, 856871, 612071, 612071, 1.0, 0.631),
            new ToronadoIfBwInfo(100.0, 239, 254, 0x80000, 428471, 306071, 306071, 1.0, 0.631),
            new ToronadoIfBwInfo(200.0, 169, 179, 0x80000, 214271, 153071, 153071, 1.0, 0.631),
            new ToronadoIfBwInfo(300.0, 135, 149, 0x80000, 142871, 102071, 102071, 1.0, 0.631),
            new ToronadoIfBwInfo(500.0, 101, 119, 0x80000, 85751, 61271, 61271, 1.0, 0.631),
            new ToronadoIfBwInfo(1e3, 71, 84, 0x80000, 42911, 30671, 30671, 1.0, 0.631),
            new ToronadoIfBwInfo(2e3, 50, 59, 0x80000, 21491, 15371, 15371, 1.0, 0.631),
            new ToronadoIfBwInfo(3e3, 39, 50, 0x80000, 14351, 10271, 10271, 1.0, 0.631),
            new ToronadoIfBwInfo(5e3, 33, 35, 0x80000, 8639, 6191, 6191, 1.0, 0.631),
            new ToronadoIfBwInfo(10e3, 17, 33, 0x80000, 4355, 3131, 3131, 1.0, 0.631),
            new ToronadoIfBwInfo(20e3, 16, 17, 0x80000, 2213, 1601, 1601, 1.0, 0.631),
            new ToronadoIfBwInfo(30e3, 11, 16, 0x80000, 1499, 1091, 1091, 1.0, 0.631),
            new ToronadoIfBwInfo(50e3, 1, 60, 0x80000, 925, 681, 681, 1.0, 0.631),
            new ToronadoIfBwInfo(100e3, 0, 60, 0x80000, 498, 376, 376, 1.0, 0.631),
            new ToronadoIfBwInfo(200e3, 0, 30, 0x80000, 288, 226, 226, 1.0, 0.631),
            new ToronadoIfBwInfo(300e3, 3, 4, 0x80000, 211, 171, 171, 1.0, 0.631),
            new ToronadoIfBwInfo(500e3, 2, 3, 0x80000, 155, 131, 131, 1.0, 0.631),
            new ToronadoIfBwInfo(1e6, 1, 2, 0x80000, 113, 101, 101, 1.0, 0.631),
            new ToronadoIfBwInfo(2e6, 0, 2, 0x80000, 92, 86, 86, 1.0, 0.631),
            new ToronadoIfBwInfo(3e6, 0, 1, 0x80000, 85, 81, 81, 1.0, 0.631),
            new ToronadoIfBwInfo(4e6, 0, 1, 0x80000, 85, 81, 81, 1.0, 0.631),
            new ToronadoIfBwInfo(8e6, 0, 0, 0x80000, 78, 76, 76, 1.0, 0.631),
        };

        /// <summary>
        /// Steps are finer here (10, 12, 15, 20, 25, 30, 40, 50, 60, 80 per decade) and the widest
        /// row is 3 MHz, so GetMaxBandwidth reports 3e6 for this shape. Where the ideal N has no
        /// exact split, the nearest one is used. For 2.5 MHz, 6.12e6/2.5e6 = 2.448 rounds to N = 2,
        /// the same as the 3 MHz row, so those two rows differ only in ifBw.
        /// </summary>
        private static readonly ToronadoIfBwInfo[] sm_CustomTable =
        {
            new ToronadoIfBwInfo(10.0, 2399, 254, 0x80000, 4284071, 3060071, 3060071, 1.056, 1.0),
            new ToronadoIfBwInfo(12.0, 1999, 254, 0x80000, 3570071, 2550071, 2550071, 1.056, 1.0),
            new ToronadoIfBwInfo(15.0, 1599, 254, 0x80000, 2856071, 2040071, 2040071, 1.056, 1.0),
            new ToronadoIfBwInfo(20.0, 1199, 254, 0x80000, 2142071, 1530071, 1530071, 1.056, 1.0),
            new ToronadoIfBwInfo(25.0, 959, 254, 0x80000, 1713671, 1224071, 1224071, 1.056, 1.0),
            new ToronadoIfBwInfo(30.0, 799, 254, 0x80000, 1428071, 1020071, 1020071, 1.056, 1.0),
            new ToronadoIfBwInfo(40.0, 599, 254, 0x80000, 1071071, 765071, 765071, 1.056, 1.0),
            new ToronadoIfBwInfo(50.0, 479, 254, 0x80000, 856871, 612071, 612071, 1.056, 1.0),
            new ToronadoIfBwInfo(60.0, 399, 254, 0x80000, 714071, 510071, 510071, 1.056, 1.0),
            new ToronadoIfBwInfo(80.0, 299, 254, 0x80000, 535571, 382571, 382571, 1.056, 1.0),
            new ToronadoIfBwInfo(100.0, 239, 254, 0x80000, 428471, 306071, 306071, 1.056, 1.0),
            new ToronadoIfBwInfo(120.0, 203, 249, 0x80000, 357071, 255071, 255071, 1.056, 1.0),
            new ToronadoIfBwInfo(150.0, 199, 203, 0x80000, 285671, 204071, 204071, 1.056, 1.0),
            new ToronadoIfBwInfo(200.0, 169, 179, 0x80000, 214271, 153071, 153071, 1.056, 1.0),
            new ToronadoIfBwInfo(250.0, 152, 159, 0x80000, 171431, 122471, 122471, 1.056, 1.0),
            new ToronadoIfBwInfo(300.0, 135, 149, 0x80000, 142871, 102071, 102071, 1.056, 1.0),
            new ToronadoIfBwInfo(400.0, 101, 149, 0x80000, 107171, 76571, 76571, 1.056, 1.0),
            new ToronadoIfBwInfo(500.0, 101, 119, 0x80000, 85751, 61271, 61271, 1.056, 1.0),
            new ToronadoIfBwInfo(600.0, 99, 101, 0x80000, 71471, 51071, 51071, 1.056, 1.0),
            new ToronadoIfBwInfo(800.0, 84, 89, 0x80000, 53621, 38321, 38321, 1.056, 1.0),
            new ToronadoIfBwInfo(1e3, 71, 84, 0x80000, 42911, 30671, 30671, 1.056, 1.0),
            new ToronadoIfBwInfo(1.2e3, 67, 74, 0x80000, 35771, 25571, 25571, 1.056, 1.0),
            new ToronadoIfBwInfo(1.5e3, 59, 67, 0x80000, 28631, 20471, 20471, 1.056, 1.0),
            new ToronadoIfBwInfo(2e3, 50, 59, 0x80000, 21491, 15371, 15371, 1.056, 1.0),
            new ToronadoIfBwInfo(2.5e3, 47, 50, 0x80000, 17207, 12311, 12311, 1.056, 1.0),
            new ToronadoIfBwInfo(3e3, 39, 50, 0x80000, 14351, 10271, 10271, 1.056, 1.0),
            new ToronadoIfBwInfo(4e3, 33, 44, 0x80000, 10781, 7721, 7721, 1.056, 1.0),
            new ToronadoIfBwInfo(5e3, 33, 35, 0x80000, 8639, 6191, 6191, 1.056, 1.0),
            new ToronadoIfBwInfo(6e3, 29, 33, 0x80000, 7211, 5171, 5171, 1.056, 1.0),
            new ToronadoIfBwInfo(8e3, 16, 44, 0x80000, 5426, 3896, 3896, 1.056, 1.0),
            new ToronadoIfBwInfo(10e3, 17, 33, 0x80000, 4355, 3131, 3131, 1.056, 1.0),
            new ToronadoIfBwInfo(12e3, 16, 29, 0x80000, 3641, 2621, 2621, 1.056, 1.0),
            new ToronadoIfBwInfo(15e3, 16, 23, 0x80000, 2927, 2111, 2111, 1.056, 1.0),
            new ToronadoIfBwInfo(20e3, 16, 17, 0x80000, 2213, 1601, 1601, 1.056, 1.0),
            new ToronadoIfBwInfo(25e3, 6, 34, 0x80000, 1786, 1296, 1296, 1.056, 1.0),
            new ToronadoIfBwInfo(30e3, 11, 16, 0x80000, 1499, 1091, 1091, 1.056, 1.0),
            new ToronadoIfBwInfo(40e3, 8, 16, 0x80000, 1142, 836, 836, 1.056, 1.0),
            new ToronadoIfBwInfo(50e3, 1, 60, 0x80000, 925, 681, 681, 1.056, 1.0),
            new ToronadoIfBwInfo(60e3, 5, 16, 0x80000, 785, 581, 581, 1.056, 1.0),
            new ToronadoIfBwInfo(80e3, 3, 18, 0x80000, 603, 451, 451, 1.056, 1.0),
            new ToronadoIfBwInfo(100e3, 0, 60, 0x80000, 498, 376, 376, 1.056, 1.0),
            new ToronadoIfBwInfo(120e3, 2, 16, 0x80000, 428, 326, 326, 1.056, 1.0),
            new ToronadoIfBwInfo(150e3, 0, 40, 0x80000, 358, 276, 276, 1.056, 1.0),
            new ToronadoIfBwInfo(200e3, 0, 30, 0x80000, 288, 226, 226, 1.056, 1.0),
            new ToronadoIfBwInfo(250e3, 3, 5, 0x80000, 239, 191, 191, 1.056, 1.0),
            new ToronadoIfBwInfo(300e3, 3, 4, 0x80000, 211, 171, 171, 1.056, 1.0),
            new ToronadoIfBwInfo(400e3, 2, 4, 0x80000, 176, 146, 146, 1.056, 1.0),
            new ToronadoIfBwInfo(500e3, 2, 3, 0x80000, 155, 131, 131, 1.056, 1.0),
            new ToronadoIfBwInfo(600e3, 1, 4, 0x80000, 141, 121, 121, 1.056, 1.0),
            new ToronadoIfBwInfo(800e3, 1, 3, 0x80000, 127, 111, 111, 1.056, 1.0),
            new ToronadoIfBwInfo(1e6, 1, 2, 0x80000, 113, 101, 101, 1.056, 1.0),
            new ToronadoIfBwInfo(1.2e6, 0, 4, 0x80000, 106, 96, 96, 1.056, 1.0),
            new ToronadoIfBwInfo(1.5e6, 1, 1, 0x80000, 99, 91, 91, 1.056, 1.0),
            new ToronadoIfBwInfo(2e6, 0, 2, 0x80000, 92, 86, 86, 1.056, 1.0),
            new ToronadoIfBwInfo(2.5e6, 0, 1, 0x80000, 85, 81, 81, 1.056, 1.0),
            new ToronadoIfBwInfo(3e6, 0, 1, 0x80000, 85, 81, 81, 1.056, 1.0),
        };

        /// <summary>
        /// Returns the static array itself, so an element stored through it changes later lookups
        /// for every instance. It can also break the ascending order that GetMaxBandwidth depends
        /// on.
        /// </summary>
        public ToronadoIfBwInfo[] GaussianTable
        {
            get { return sm_GaussianTable; }
        }

        /// <summary>
        /// Row count of the Gaussian table, 29 as listed; it always equals GaussianTable.Length.
        /// </summary>
        public int GaussianLength
        {
            get { return sm_GaussianTable.Length; }
        }

        /// <summary>
        /// Same shared array as the other table properties; the same rule about storing elements
        /// holds.
        /// </summary>
        public ToronadoIfBwInfo[] FlattopTable
        {
            get { return sm_FlattopTable; }
        }

        /// <summary>
        /// Row count of the flattop table, 25 as listed.
        /// </summary>
        public int FlattopLength
        {
            get { return sm_FlattopTable.Length; }
        }

        /// <summary>
        /// Same shared array as the other table properties; the custom table is the only one
        /// reaching below 10 Hz steps of 10, 20, 30.
        /// </summary>
        public ToronadoIfBwInfo[] CustomTable
        {
            get { return sm_CustomTable; }
        }

        /// <summary>
        /// Row count of the custom table, 56 as listed.
        /// </summary>
        public int CustomLength
        {
            get { return sm_CustomTable.Length; }
        }

        /// <summary>
        /// Copies the entry nearest to requestBw into info. Requests beyond either end of the
        /// table get that end. Returns false, leaving info as it was, for an unknown type.
        /// </summary>
        public bool GetIfBwInfo(ref ToronadoIfBwInfo info, double requestBw, IfBwTypeSELECT type)
        {
            // The type is resolved first, so an unknown selector returns false before any row or
            // info is touched.
            ToronadoIfBwInfo[] table = GetTable(type);
            if (table == null)
            {
                return false;
            }

            // The scan starts from row 0 and moves only on a strictly smaller distance, so a
            // request exactly between two rows keeps the narrower one. For example, 15 Hz in the
            // Gaussian table is 5 Hz from both 10 and 20 and gets 10 Hz. A NaN request makes every
            // comparison false and also ends on row 0.
            int index = 0;
            // Every row is compared and the scan does not depend on sorting, so requests outside
            // the table land on its end row. For example, 20 MHz in the custom table gets 3 MHz,
            // and 1 Hz in any table gets 10 Hz.
            for (int i = 1; i < table.Length; i++)
            {
                // Distances are absolute in Hz, not ratios, so at low bandwidths a request is
                // matched by linear closeness. For example, 14 Hz in the custom table is 1 Hz from
                // 15 and 2 Hz from 12, and gets 15.
                if (Math.Abs(table[i].ifBw - requestBw) < Math.Abs(table[index].ifBw - requestBw))
                {
                    index = i;
                }
            }

            // This is the only place info is written, and only after a row has been chosen; the
            // false path above leaves the caller's value as it was.
            table[index].Assign(ref info);
            return true;
        }

        /// <summary>
        /// The widest bandwidth of the type; 0 for an unknown type.
        /// </summary>
        public double GetMaxBandwidth(IfBwTypeSELECT type)
        {
            // Resolved the same way as in GetIfBwInfo, so both lookups agree on which selectors
            // are known.
            ToronadoIfBwInfo[] table = GetTable(type);
            if (table == null)
            {
                // Zero doubles as the failure signal, since every table's narrowest row is 10 Hz
                // and no known type can return it.
                return 0.0;
            }
            // Takes the last row as the widest, which holds only while the table stays ascending.
            // This gives 8e6 for the Gaussian and flattop shapes and 3e6 for the custom shape.
            return table[table.Length - 1].ifBw;
        }

        /// <summary>
        /// Both public lookups share this mapping, so a new filter shape needs a case here as well
        /// as its own table.
        /// </summary>
        private ToronadoIfBwInfo[] GetTable(IfBwTypeSELECT type)
        {
            switch (type)
            {
                case IfBwTypeSELECT.ifbwGAUSSIAN:
                    return sm_GaussianTable;

                case IfBwTypeSELECT.ifbwFLATTOP:
                    return sm_FlattopTable;

                case IfBwTypeSELECT.ifbwCUSTOM:
                    return sm_CustomTable;

                // Any selector outside the three cases, including an integer cast to the enum,
                // returns null, which both callers treat as failure.
                default:
                    return null;
            }
        }
    } // end of ToronadoIfBwTables
} // end of namespace
