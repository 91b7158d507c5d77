/*
 * Builds a mapping from the physics layer's IF types, detector modes, RBW shapes and VBW averaging
 * to the Antic platform's equivalents. The constructor reads the hardware capability tables once
 * and records, for each known IF type, the widest IF bandwidth among entries that support IQ pair
 * acquisition, plus the cutoff above which extended-wide processing applies. Setup picks the
 * active IF type, and the sample-rate calls then forward it, with that cutoff test, to the
 * delegate passed in. The static detector table behind Convert(DetectorMode) is filled only by the
 * constructor, so an instance must exist before the static Convert overloads are used for
 * detectors.
 */
using System;
using System.Collections;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.SteppedBuckets
{
    internal class AnticPhysicsPlatform : Antic.IPlatform3
    {
        /// <summary>
        /// Shared lookup indexed by the integer value of each DetectorMode; every construction
        /// rebuilds it with the same contents.
        /// </summary>
        static Antic.Detector[] s_Detectors = null; // Physics.DetectorMode:

        GetSampleRateDelegate m_SampleRateCalc = null;
        Physics.IFTypes m_SelectedIF = Physics.IFTypes.StandardWide;
        double m_wideExtendedCutoff = 0;
        Dictionary<Physics.IFTypes, double> m_maxBw = new Dictionary<Physics.IFTypes, double>()
        {
            {Physics.IFTypes.StandardWide, 0.0},
            {Physics.IFTypes.ArbitrateStandardWide, 0.0},
            {Physics.IFTypes.Narrow, 0.0},
            {Physics.IFTypes.ExtendedWide, 0.0},
            {Physics.IFTypes.ALLPurpose, 0.0},
        };

        public AnticPhysicsPlatform(HADS.HWCapabilitiesContainer hwCaps, GetSampleRateDelegate prevDel)
        {
            Debug.Assert(hwCaps != null);
            Debug.Assert(prevDel != null);

            m_SampleRateCalc = prevDel;

            // Every mode defaults to AUTO, and only the four modes below get a specific Antic
            // detector.
            s_Detectors = new Antic.Detector[Enum.GetValues(typeof(Physics.DetectorMode)).Length];
            for (int i = 0; i < s_Detectors.Length; i++) s_Detectors[i] = Antic.Detector.AUTO;
            s_Detectors[(int)Physics.DetectorMode.Normal] = Antic.Detector.NORMAL;
            s_Detectors[(int)Physics.DetectorMode.Peak] = Antic.Detector.POSNEG;
            s_Detectors[(int)Physics.DetectorMode.Average] = Antic.Detector.Average;
            s_Detectors[(int)Physics.DetectorMode.Sample] = Antic.Detector.REAL;

            Array hwCapsArray = hwCaps.GetDifCapabilities();
            // An entry counts only if its IFType parses to one of the five keys of m_maxBw, it
            // lists "IQPairs" among its acquisition requests, and it has a MaxIFBw. Several
            // entries of one type keep the largest bandwidth.
            foreach (Hashtable val in hwCapsArray)
            {
                // keep track on the supported IF widths
                string ifType = (string)val["IFType"];
                Physics.IFTypes result;
                if (!Enum.TryParse(ifType, out result))
                    continue;
                if (!m_maxBw.ContainsKey(result))
                    continue;
                if (!val.ContainsKey("SupportedAcquisitionRequests"))
                    continue;
                String[] acqRequests = (string[])val["SupportedAcquisitionRequests"];
                bool IQPairs = acqRequests.Any(a => a == "IQPairs");
                if (!IQPairs)
                    continue;
                if (!val.ContainsKey("MaxIFBw"))
                    continue;
                double ifbw = (double)val["MaxIFBw"];
                m_maxBw[result] = Math.Max(m_maxBw[result], ifbw);

                // The bandwidth of the entry named "WBDIF" becomes the extended-wide cutoff; if
                // several match, the last one wins. With no match the cutoff stays 0, so any
                // positive ifbw counts as extended.
                if ((string)val["Name"] == "WBDIF") {
                    
                    m_wideExtendedCutoff = ifbw;
                }
            }
        }

        /// <summary>
        /// A type is supported only when some qualifying capability entry gave it a bandwidth above
        /// 0.
        /// </summary>
        public bool DifIsSupported(Physics.IFTypes candidate)
        {
            if( !m_maxBw.ContainsKey(candidate) )
                return false;
            return m_maxBw[candidate] > 0;
        }

        public void Setup(Physics.IFTypes ifType)
        {
            Debug.Assert(DifIsSupported(ifType), "IFType is not valid");
            // When the assert is not active, an unsupported request falls back to Narrow, without
            // checking that Narrow is supported.
            if (!DifIsSupported(ifType))
            {
                m_SelectedIF = Physics.IFTypes.Narrow;
            }
            else
                m_SelectedIF = ifType;
        }

        /// <summary>
        /// The delegate can change ifbw through the ref parameter. For example, with a cutoff of
        /// 40e6, an ifbw of 80e6 is passed with the extended flag set to true.
        /// </summary>
        public double GetSampleRate(double centerFreq, int acqPoints, ref double ifbw, Boolean arbitrarySampleRate)
        {
            return m_SampleRateCalc(centerFreq, acqPoints, m_SelectedIF, ifbw > m_wideExtendedCutoff, ref ifbw, arbitrarySampleRate);
        }

        public double GetSampleRate(double centerFreq, int acqPoints, ref double ifbw)
        {
            return GetSampleRate(centerFreq, acqPoints, ref ifbw, false);
        }

        public Physics.IFTypes SelectedIF
        {
            get { return m_SelectedIF; }
        }

        /// <summary>
        /// Returns 0 for a type that no qualifying capability entry filled in.
        /// </summary>
        public double GetMaxIFBW()
        {
            double ret;
            var success = m_maxBw.TryGetValue(m_SelectedIF, out ret);
            if( !success )
                return m_maxBw[Physics.IFTypes.Narrow];
            return ret;
        }

        public bool ShouldUseExtendedWide(double ifbw)
        {
            return ifbw > m_wideExtendedCutoff;
        }

        #region Antic.IPlatform interface

        public static Antic.Detector Convert(Physics.DetectorMode det)
        {
            return s_Detectors[(int)det];
        }

        /// <summary>
        /// Any shape other than Gaussian maps to a flat top.
        /// </summary>
        public static Antic.RbwShape Convert(Physics.RBWType rbwType)
        {
            if (Physics.RBWType.Gaussian == rbwType)
                return Antic.RbwShape.GAUSSIAN;
            return Antic.RbwShape.FLAT_TOP;
        }

		/// <summary>
		/// FIVE and ZERO map directly, and every other value maps to TEN.
		/// </summary>
		public static Antic.AverageType Convert(Physics.VBWAverageType avgType)
		{
			if (Physics.VBWAverageType.FIVE == avgType)
				return Antic.AverageType.FIVE;
			else if (Physics.VBWAverageType.ZERO == avgType)
				return Antic.AverageType.ZERO;
			else
				return Antic.AverageType.TEN;
		}

		public static void ApplyToUserConfig(SteppedBuckets.SteppedBucketsParameters i, Antic.UserConfig o)
		{
			o.CenterFrequency = i.CenterFrequency;
			o.DataAmount      = i.DataAmount;
			o.Detector1       = Convert(i.DetectorMode1);
			o.Detector2       = Convert(i.DetectorMode2);
			o.Detector3       = Convert(i.DetectorMode3);
			// A non-positive MaxChunkWidth is replaced by 1e+20.
			if(i.MaxChunkWidth > 0)
				o.FftWidth = i.MaxChunkWidth;
            else
                o.FftWidth = 1e+20;
			o.NumDetectors    = i.NumDetectors;
			o.RbwShape        = Convert(i.RBWType);
			o.ResolutionBW    = i.ResolutionBW;
			o.Span            = i.Span;
			o.Vbw             = i.VideoBW1;
			o.VbwAverageType  = Convert(i.VBWAverageType1);
		}

		public Antic.FilterSegment[] GetFrequencyBands(Antic.UserConfig config)
		{
			return null;
		}
        #endregion
    }

}
