/*
 * Extends DoubleVCOSynthesizerCubeRev0 with one extra LO band (24), a 26-entry band-break table,
 * new LO spur and residual-response frequency ranges, a CW-only loop bandwidth and a lock angle
 * DAC latch write in Init. MapLOBandToHarmonicBand and MapHarmonicBandToLOBand group LO bands 0–24
 * into harmonic bands 0–11 with the same boundaries, so a change to one grouping must be made in
 * the other. InitializeFreqInLOSpurAndRFResidualResponse fills per-band lists, most inherited,
 * plus three static band-24 lists declared here that every instance shares. GetLOSpurFreqList and
 * GetRFResidualResponseFreqList hand bands 0–23 to the base and serve band 24 from those static
 * lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;

namespace HADS
{
	/// <summary>
	/// This class is a concrete class that extends the 
    /// class DoubleVCOSynthesizerCubeRev0. The differences over the 
    /// base class version are
    /// - LOSpurs, RF residual response  locations
    /// - Band breaks and the mapping of LO bands to harmonic bands
    /// - Lock angle DAC latch setting
    /// - PLL loop bandwidth
    /// - Number of bands
    /// </summary>
    public class DoubleVCOSynthesizerCubeRev1 : DoubleVCOSynthesizerCubeRev0
    {
        /// <summary>
        /// GetMaxBandBasedOnOptions adds this count to the base result, which accounts for the
        /// band-24 lists and the 0–24 range checks below.
        /// </summary>
        const int NewAddBands = 1;
        /// <summary>
        /// Static, so one band-24 list is shared by all instances; it is passed by ref to
        /// SetupLoSpurPoints in InitializeFreqInLOSpurAndRFResidualResponse and read back in
        /// GetLOSpurFreqList.
        /// </summary>
        protected static ArrayList m_LOSpurFreqPointInBand24;
        /// <summary>
        /// Created once by InstantiateResidualsLists and kept across calls because of its null
        /// check; GetRFResidualResponseFreqList reads it for band 24 when the span is not zero.
        /// </summary>
        protected static ArrayList m_SweptRFResiRespFreqInBand24;
        /// <summary>
        /// Read in place of the swept band-24 list when the user start and stop center frequencies
        /// match, that is, for a zero span.
        /// </summary>
        protected static ArrayList m_FftRFResiRespFreqInBand24;
        #region Constructors;destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public DoubleVCOSynthesizerCubeRev1()
        {
        }
        #endregion

        public override  void Bind(HardwareManager hwMgr)
        {
            
            base.Bind(hwMgr);
            
        }
        public override void Init()
        {
            base.Init();
            // An instance whose Name contains "PredictSettings" stops after base initialization
            // and never writes the lock angle DAC latch below.
            if (Name.IndexOf("PredictSettings") >= 0)
            {
                return;
            }
            // Runs after base.Init, so this latch write comes after everything the base
            // initialization does.
            LockAngleDacLatch.Set(0x333000, false);
        }
        /// <summary>
        /// Loop bandwidth for the given LO mode.
        /// </summary>
        /// <param name="loSegment"></param>
        /// <returns></returns>
        protected override int LoopControlBandWidth(LODataAcqSegment loSegment)
        {
            // Only CW mode gets bandwidth setting 3; GA mode and every other mode fall through to
            // 4.
            if (loSegment.LOMode == LOMode.GA_MODE)
            {
                return 4;
            }
            else if (loSegment.LOMode == LOMode.CW_MODE)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }

        /// <summary>
        /// Turns a band-break index into a harmonic band. The index is first checked against the
        /// band-break array, then replaced by AdjustBandBreakIndex's result, and that adjusted
        /// value picks the band. Example with BandLock -1: an adjusted index of 12 fails the &lt;=
        /// 11 test, passes &lt;= 13 and gives harmonic band 4, which MapHarmonicBandToLOBand maps
        /// back to LO bands 12 and 13.
        /// </summary>
        public override int MapLOBandToHarmonicBand(int bandBreakIndex)
        {
            // Both exclusion counts are zero, so the band-0 and band-11 upper limits work out to 4
            // and 24; raising either value shrinks that band and leaves the removed indices to the
            // neighbouring test or to -1.
            int noBandsToExcludeAtStart = 0;
            int noBandsToExcludeAtEnd = 0;
            int thisBandBreakIndex;
            int nextBandBreakIndex;
            int rfBand = 0;

            thisBandBreakIndex = bandBreakIndex;
            nextBandBreakIndex = bandBreakIndex + 1;

            // The valid range follows the array's length. With the 26 entries from
            // GetInitialBandBreakArrays it would be 0..25.
            if (thisBandBreakIndex < 0 || thisBandBreakIndex >= m_BandBreakArrForLOSpurAndRFResidResp.Count)
            {
                throw new Exception(string.Format(
                    "DoubleVCOSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}",
                    bandBreakIndex));
            }

            // For the last index there is no following break. The next index is clamped to the
            // current one, so that index's frequency is passed twice and nothing reads past the
            // end of the array.
            if (nextBandBreakIndex >= m_BandBreakArrForLOSpurAndRFResidResp.Count)
            {
                nextBandBreakIndex = thisBandBreakIndex;
            }

            // The caller's index is overwritten here. Every test below, and the message at the
            // second throw, uses the adjusted value and not the one passed in.
            bandBreakIndex = AdjustBandBreakIndex(
                        m_BandBreakArrForLOSpurAndRFResidResp[thisBandBreakIndex].Frequency,
                        m_BandBreakArrForLOSpurAndRFResidResp[nextBandBreakIndex].Frequency,
                        thisBandBreakIndex);

            // An adjusted index outside 0..25 throws instead of returning -1.
            if (bandBreakIndex >= 0 && bandBreakIndex <= 25)
            {
                // A BandLock of -1 selects the automatic mapping from index to band. Any other
                // value skips the index table altogether.
                if (-1 == BandLock)
                {
                    // The segment belongs to the first band.
                    if (bandBreakIndex < 0)
                    {
                        rfBand = -1;
                    }

                    else if (bandBreakIndex <= 4 - noBandsToExcludeAtStart)
                    {
                        // Indices 0 through 4 give harmonic band 0, matching the five LO bands
                        // that MapHarmonicBandToLOBand returns for band 0.
                        rfBand = 0;
                    }

                    else if (bandBreakIndex <= 7)
                    {
                        rfBand = 1;
                    }

                    else if (bandBreakIndex <= 10)
                    {
                        rfBand = 2;
                    }

                    else if (bandBreakIndex <= 11)
                    {
                        rfBand = 3;
                    }

                    else if (bandBreakIndex <= 13)
                    {
                        rfBand = 4;
                    }

                    else if (bandBreakIndex <= 14)
                    {
                        rfBand = 5;
                    }

                    else if (bandBreakIndex <= 16)
                    {
                        rfBand = 6;
                    }

                    else if (bandBreakIndex <= 17)
                    {
                        rfBand = 7;
                    }

                    else if (bandBreakIndex <= 18)
                    {
                        rfBand = 8;
                    }

                    else if (bandBreakIndex <= 20)
                    {
                        rfBand = 9;
                    }

                    else if (bandBreakIndex <= 21)
                    {
                        rfBand = 10;
                    }
                    
                    else if (bandBreakIndex <= 24 - noBandsToExcludeAtEnd)
                    {
                        // Indices 22 through 24 give band 11, the highest harmonic band. Index 24
                        // is the band-24 slot this class adds.
                        rfBand = 11;
                    }

                    else
                    {
                        // Within the 0..25 range, only an adjusted index of 25 reaches this branch
                        // and gets -1.
                        rfBand = -1;
                    }
                }
                else if (BandLock < 0 || BandLock > 24)
                {
                    // BandLock values below -1 or above 24 give -1 whatever the index.
                    rfBand = -1;
                }
                else
                {
                    // A locked band from 0 to 24 is returned as it stands, even though the
                    // automatic table only yields 0 to 11.
                    rfBand = BandLock;
                }
            }
            else
            {
                throw new Exception(string.Format(
                    "DoubleVCOSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}",
                    bandBreakIndex));
            }

            return rfBand;
        }

        protected override int GetMaxBandBasedOnOptions()
        {
            int MaxBand = base.GetMaxBandBasedOnOptions();
            // Example: if the base allows 23 bands, this returns 24.
            return MaxBand + NewAddBands;
        }

        

        #region Protected methods
        protected override void InitializeFreqInLOSpurAndRFResidualResponse()
        {
            //LO Spur frequencies in EconUW

            SetupLoSpurPoints(-35e6, 20e6, 0.1e9, ref m_LOSpurFreqPointInBand0);
            // Each call passes two frequencies and a third value and fills one per-band LO spur
            // list by ref. The calls run in band order from band 0 to band 24, and band 24 targets
            // the static list declared in this class.
            SetupLoSpurPoints(35e6, 470e6, 0.1e9, ref m_LOSpurFreqPointInBand1);
            SetupLoSpurPoints(565e6, 1.350E9, 0.1e9, ref m_LOSpurFreqPointInBand2);
            SetupLoSpurPoints(1.365e9, 1.87e9, 0.1e9, ref m_LOSpurFreqPointInBand3);
            SetupLoSpurPoints(1.965e9, 3.05e9, 0.1e9, ref m_LOSpurFreqPointInBand4);
            SetupLoSpurPoints(3.065e9, 4.27e9, 0.2e9, ref m_LOSpurFreqPointInBand5);
            SetupLoSpurPoints(4.465e9, 4.47e9, 0.2e9, ref m_LOSpurFreqPointInBand6);
            SetupLoSpurPoints(4.665e9, 7.55e9, 0.2e9, ref m_LOSpurFreqPointInBand7);
            SetupLoSpurPoints(7.665e9, 8.27e9, 0.2e9, ref m_LOSpurFreqPointInBand8);
            SetupLoSpurPoints(8.465e9, 8.47e9, 0.2e9, ref m_LOSpurFreqPointInBand9);
            SetupLoSpurPoints(8.665e9, 9.05e9, 0.2e9, ref m_LOSpurFreqPointInBand10);
            SetupLoSpurPoints(9.065e9, 10.85e9, 0.2e9, ref m_LOSpurFreqPointInBand11);
            SetupLoSpurPoints(10.865e9, 11.365e9, 0.2e9, ref m_LOSpurFreqPointInBand12);
            SetupLoSpurPoints(11.665e9, 12.75e9, 0.4e9, ref m_LOSpurFreqPointInBand13);
            SetupLoSpurPoints(12.865e9, 14.55e9, 0.4e9, ref m_LOSpurFreqPointInBand14);
            SetupLoSpurPoints(14.865e9, 16.07e9, 0.4e9, ref m_LOSpurFreqPointInBand15);
            SetupLoSpurPoints(16.465e9, 16.3e9, 0.4e9, ref m_LOSpurFreqPointInBand16);
            SetupLoSpurPoints(16.465e9, 18.55e9, 0.4e9, ref m_LOSpurFreqPointInBand17);
            SetupLoSpurPoints(18.865e9, 20.55e9, 0.4e9, ref m_LOSpurFreqPointInBand18);
            SetupLoSpurPoints(20.735e9, 20.835e9, 0.2e9, ref m_LOSpurFreqPointInBand19);
            SetupLoSpurPoints(21.135e9, 22.55e9, 0.4e9, ref m_LOSpurFreqPointInBand20);
            SetupLoSpurPoints(22.735e9, 24.55e9, 0.4e9, ref m_LOSpurFreqPointInBand21);
            SetupLoSpurPoints(24.735e9, 25.485e9, 0.4e9, ref m_LOSpurFreqPointInBand22);
            SetupLoSpurPoints(25.535e9, 25.54e9, 0.4e9, ref m_LOSpurFreqPointInBand23);
            SetupLoSpurPoints(25.935e9, 26.55e9, 0.4e9, ref m_LOSpurFreqPointInBand24);

            // Must run before the tuple lists below. Each tuple holds the list reference it gets
            // at construction, so a band-24 list still null here would stay null inside its tuple.
            InstantiateResidualsLists();
            
            // Pairs each band's swept residual list with a lower and upper frequency. The ranges
            // join end to end, each upper bound equal to the next lower bound, from -80 MHz to
            // 26.55 GHz.
            List<Tuple<ArrayList, Tuple<double, double>>> sweptResidualsList = new List<Tuple<ArrayList, Tuple<double, double>>>()
            {
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand0, new Tuple<double,double>(-80e6, 20e6)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand1, new Tuple<double,double>(20e6,465e6)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand2, new Tuple<double,double>(465e6,1.35E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand3, new Tuple<double,double>(1.35E9,1.865E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand4, new Tuple<double,double>(1.865E9,3.05E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand5, new Tuple<double,double>(3.05E9,4.265E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand6, new Tuple<double,double>(4.265E9,4.465E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand7, new Tuple<double,double>(4.465E9,7.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand8, new Tuple<double,double>(7.55E9,8.265E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand9, new Tuple<double,double>(8.265E9,8.465E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand10, new Tuple<double,double>(8.465E9,9.05E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand11, new Tuple<double,double>(9.05E9,10.85E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand12, new Tuple<double,double>(10.85E9,11.365E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand13, new Tuple<double,double>(11.365E9,12.75E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand14, new Tuple<double,double>(12.75E9,14.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand15, new Tuple<double,double>(14.55E9,16.065E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand16, new Tuple<double,double>(16.065E9,16.3E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand17, new Tuple<double,double>(16.3E9,18.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand18, new Tuple<double,double>(18.55E9,20.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand19, new Tuple<double,double>(20.55E9,20.835E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand20, new Tuple<double,double>(20.835E9,22.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand21, new Tuple<double,double>(22.55E9,24.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand22, new Tuple<double,double>(24.55E9,25.485E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand23, new Tuple<double,double>(25.485E9,25.535E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_SweptRFResiRespFreqInBand24, new Tuple<double,double>(25.535E9,26.55E9)),
            };

            // Passes the swept tuples with the shared EconUW swept table, so only the swept lists
            // are touched by this call.
            AddFrequenciesAndSort(sweptResidualsList, DoubleVCOBaseSynthesizer.sm_EconUWSweptResidualsFreqHt);

            // Uses the same 25 frequency ranges as the swept list, but with the FFT lists and,
            // below, the EconUW FFT table.
            List<Tuple<ArrayList, Tuple<double, double>>> fftResidualsList = new List<Tuple<ArrayList, Tuple<double, double>>>()
            {
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand0, new Tuple<double,double>(-80e6, 20e6)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand1, new Tuple<double,double>(20e6,465e6)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand2, new Tuple<double,double>(465e6,1.35E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand3, new Tuple<double,double>(1.35E9,1.865E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand4, new Tuple<double,double>(1.865E9,3.05E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand5, new Tuple<double,double>(3.05E9,4.265E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand6, new Tuple<double,double>(4.265E9,4.465E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand7, new Tuple<double,double>(4.465E9,7.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand8, new Tuple<double,double>(7.55E9,8.265E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand9, new Tuple<double,double>(8.265E9,8.465E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand10, new Tuple<double,double>(8.465E9,9.05E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand11, new Tuple<double,double>(9.05E9,10.85E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand12, new Tuple<double,double>(10.85E9,11.365E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand13, new Tuple<double,double>(11.365E9,12.75E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand14, new Tuple<double,double>(12.75E9,14.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand15, new Tuple<double,double>(14.55E9,16.065E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand16, new Tuple<double,double>(16.065E9,16.3E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand17, new Tuple<double,double>(16.3E9,18.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand18, new Tuple<double,double>(18.55E9,20.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand19, new Tuple<double,double>(20.55E9,20.835E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand20, new Tuple<double,double>(20.835E9,22.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand21, new Tuple<double,double>(22.55E9,24.55E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand22, new Tuple<double,double>(24.55E9,25.485E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand23, new Tuple<double,double>(25.485E9,25.535E9)),
                new Tuple<ArrayList, Tuple<double, double>> (m_FftRFResiRespFreqInBand24, new Tuple<double,double>(25.535E9,26.55E9)),
            };

            AddFrequenciesAndSort(fftResidualsList, DoubleVCOBaseSynthesizer.sm_EconUWFftResidualsFreqHt);
        }

        protected override void InstantiateResidualsLists()
        {
            // Base lists are created first. The two band-24 residual lists are then created only
            // if still null, so a repeated call keeps the static contents already built.
            base.InstantiateResidualsLists();

            if (m_SweptRFResiRespFreqInBand24 == null)
            {
                m_SweptRFResiRespFreqInBand24 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand24 == null)
            {
                m_FftRFResiRespFreqInBand24 = new ArrayList();
            }
        }

        protected override ArrayList GetLOSpurFreqList(int segIndex)
        {
            // Only indices 0 to 24 are accepted, one more than the base range, matching the extra
            // band.
            if (segIndex < 0 || segIndex > 24)
            {
                throw new Exception(string.Format(
                    "DoubleVCOSynthesizer::GetLOSpurFreqList(): Invalid segIndex = {0}",
                    segIndex));
            }
            // Bands 0 to 23 come from the base unchanged. Only band 24 is handled here.
            if (segIndex <= 23)
            {
                return base.GetLOSpurFreqList(segIndex);
            }
            else
            {
                // A new list is built and filled by AddRange. Adding or removing entries in the
                // returned list leaves the static band-24 list unchanged.
                ArrayList splusHtLOSpursFreqList = new ArrayList();
                // After the checks above, 24 is the only value that can reach this switch.
                switch (segIndex)
                {
                    case 24:
                        splusHtLOSpursFreqList.AddRange(m_LOSpurFreqPointInBand24);
                        break;
                }
                return splusHtLOSpursFreqList;
            }

        }

        protected override ArrayList GetRFResidualResponseFreqList(int segIndex)
        {
            if (segIndex < 0 || segIndex > 24)
            {
                throw new Exception(string.Format(
                    "DoubleVCOSynthesizer::GetRFResidualResponseFreqList(): Invalid segIndex = {0}",
                    segIndex));
            }

            // As in GetLOSpurFreqList, bands 0 to 23 come from the base and band 24 from this
            // class's static lists.
            if (segIndex <= 23)
            {
                return base.GetRFResidualResponseFreqList(segIndex);
            }
            else
            {
                ArrayList rfResiRespFreqList = new ArrayList();

                // A start-to-stop span under 1e-6 counts as zero and picks the FFT list. Example:
                // start and stop both 10e9 give 0 and the FFT list; start 1e9 with stop 2e9 gives
                // 1e9 and the swept list.
                if (Math.Abs(UserStopCenterFreq - UserStartCenterFreq) < 1e-6)
                {
                    switch (segIndex)
                    {
                        case 24:
                            rfResiRespFreqList.AddRange(m_FftRFResiRespFreqInBand24);
                            break;
                    }
                }
                else
                {
                    switch (segIndex)
                    {
                        case 24:
                            rfResiRespFreqList.AddRange(m_SweptRFResiRespFreqInBand24);
                            break;
                    }
                }
                // Always a new list holding copies of the static list's elements, so callers may
                // change it.
                return rfResiRespFreqList;
            }
        }
        #region Public Methods
        public override List<int> MapHarmonicBandToLOBand(int rfBand)
        {
		    // This method maps the input harmonic band to
		    // a list of LO Bands.
		    List<int> retList = new List<int>();

		    // Each harmonic band returns the LO bands that MapLOBandToHarmonicBand's automatic
		    // table sends to it. Example: band 1 gives 5, 6 and 7, which that table maps back to
		    // 1.
		    if( rfBand == 0 )
		    {
			    retList.Add(0);
			    retList.Add(1);
                retList.Add(2);
                retList.Add(3);
                retList.Add(4);
            }
		    else if( rfBand == 1 )
		    {
			    retList.Add(5);
                retList.Add(6);
                retList.Add(7);
            }
            else if (rfBand == 2)
            {
                retList.Add(8);
                retList.Add(9);
                retList.Add(10);
            }
            else if (rfBand == 3)
            {
                retList.Add(11);
            }
            else if (rfBand == 4)
            {
                retList.Add(12);
                retList.Add(13);
            }
            else if (rfBand == 5)
            {
                retList.Add(14);
            }
            else if (rfBand == 6)
            {
                retList.Add(15);
                retList.Add(16);
            }
            else if (rfBand == 7)
            {
                retList.Add(17);
            }
            else if (rfBand == 8)
            {
                retList.Add(18);
            }
            else if (rfBand == 9)
            {
                retList.Add(19);
                retList.Add(20);
            }
            else if (rfBand == 10)
            {
                retList.Add(21);
            }
            else if (rfBand == 11)
            {
                // The last harmonic band takes three LO bands, including band 24. Any rfBand
                // outside 0..11 matches no branch and returns an empty list.
                retList.Add(22);
                retList.Add(23);
                retList.Add(24);
            }
            return retList;
        }
        protected override IList<CapabilityItem> GetInitialBandBreakArrays()
        {
            // Builds 26 break entries, indexes 0 to 25, with frequencies rising from -80 MHz to
            // 26.75 GHz. Neighbouring entries bound one LO band, giving bands 0 to 24. The 0..25
            // index range matches the check in MapLOBandToHarmonicBand.
            List<CapabilityItem> CapableLO = new List<CapabilityItem>();
            CapableLO.Add(new CapabilityItem(-80e6, 0));
            CapableLO.Add(new CapabilityItem(20e6, 1));
            CapableLO.Add(new CapabilityItem((0.74e9), 2));
            CapableLO.Add(new CapabilityItem((1.35e9), 3));
            CapableLO.Add(new CapabilityItem((1.87e9), 4));
            CapableLO.Add(new CapabilityItem((3.045e9), 5));
            CapableLO.Add(new CapabilityItem((4.27e9), 6));
            CapableLO.Add(new CapabilityItem((4.47e9), 7));
            CapableLO.Add(new CapabilityItem((7.545e9), 8));
            CapableLO.Add(new CapabilityItem((8.27e9), 9));
            CapableLO.Add(new CapabilityItem((8.47e9), 10));
            CapableLO.Add(new CapabilityItem((9.05e9), 11));
            CapableLO.Add(new CapabilityItem((10.85e9), 12));
            CapableLO.Add(new CapabilityItem((11.365e9), 13));
            CapableLO.Add(new CapabilityItem((12.750e9), 14));
            CapableLO.Add(new CapabilityItem((14.550e9), 15));
            CapableLO.Add(new CapabilityItem((16.07e9), 16));
            CapableLO.Add(new CapabilityItem((16.385e9), 17));
            CapableLO.Add(new CapabilityItem((18.550e9), 18));
            CapableLO.Add(new CapabilityItem((20.550e9), 19));
            CapableLO.Add(new CapabilityItem((20.835e9), 20));
            CapableLO.Add(new CapabilityItem((22.550e9), 21));
            CapableLO.Add(new CapabilityItem((24.550e9), 22));
            CapableLO.Add(new CapabilityItem((25.485e9), 23));
            CapableLO.Add(new CapabilityItem((25.54e9), 24));
            // The final entry only marks the top edge of band 24. MapLOBandToHarmonicBand turns
            // index 25 into -1 rather than into a band.
            CapableLO.Add(new CapabilityItem((26.750e9), 25));

            return CapableLO;
        }
        #endregion
    }       
        #endregion
    }
