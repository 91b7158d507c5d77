using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
    /// <summary>
    /// This abstract base class defines the common contract for the preselector.  
    /// Each family of preselectors will have its own class derived from this abstract base class
    /// </summary>
    public abstract class Preselector : SweptLogicalMeasHW
    {
        #region Sweep information
        // Preselector-specific sweep settings passed down from SASweep
        /// <summary>
        /// The Preselector control is a second state machine - this is a list of the Preselector states
        /// This array corresponds to the PreselectorSegments array in SweepManager
        /// </summary>
        protected PreselectorSegment[] m_PreselectorSegments;
        /// <summary>
        /// The start frequency provided by the user
        /// </summary>
        protected double m_UserStartFrequency;
        /// <summary>
        /// The stop frequency provided by the user
        /// </summary>
        protected double m_UserStopFrequency;
        #endregion

        /// <summary>
        /// The BFC span limit provided by the user
        /// </summary>
        protected double m_BfcSpanLimit;

        /// <summary>
        /// The external mixing bypass flag
        /// </summary>
        protected bool m_ExternalMixingBypass;

        /// <summary>
        /// Stores the first IF frequency
        /// </summary>
        protected double m_firstIfFrequency;

        /// <summary>
        /// Stores the wideband filter route flag
        /// </summary>
        protected bool m_WidebandFilterRoute;

        /// <summary>
        /// Stores the maximum sweep rates keyed by band, accuracy mode and gated mode
        /// </summary>
        protected Hashtable m_SavedMaxSweepRates;

        public enum PreselectorRouteSelectEnum
        {
            Presel,
            PreselBypass,
            InBuildEstimationPath = Presel, BypassPath = PreselBypass, // names SignalPathRole uses
        } ;

        public abstract PreselectorRouteSelectEnum PreselectorRoute { get; set; }

        // One-time initialization of PSS (may be refined later)
        public abstract void PreviewFullSweep(IList<SweepSegmentInfo> segments);
        // One-time initialization of PSS (may be refined later)
        public abstract void InitializeFullSweep(IList<SweepSegmentInfo> segments);
        public abstract void SetupSweep(SweepSegmentInfo segment);
        public abstract void DisableStateMachine();
        public abstract double GetScanUpTimeForESCInSecs(double tgStartFreq, double tgStopFreq);

        // New members for user control mode.
        public abstract double UserCenterFrequencyInHz { get; set; }
        public abstract double UserSpanInHz { get; set; }
        public abstract bool ParkPreselector { get; set; }
        public abstract double PreselectorAdjustInHz { get; set; }

        public abstract double PreselectorCurrentTemperatureInDegC { get; set; }

        public abstract bool PreselectorBypassPresent { get; }


        protected bool m_enableDebugOutput;


        public Preselector()
        {
            m_ExternalMixingBypass = false; 
            // Default BFC span limit of 600000 until a caller sets BfcSpanLimit.
            m_BfcSpanLimit = 600000.0;

            // Starts empty, so GetMaximumSweepRate on a preselected low band needs entries added
            // to this table first.
            m_SavedMaxSweepRates = new Hashtable();
            m_enableDebugOutput = false;
        }



        /// <summary>
        /// Gets or sets the enable debug output flag.
        /// </summary>
        public bool EnableDebugOutput 
        {
            get
            { return m_enableDebugOutput; }

            set
            { m_enableDebugOutput = value; }
        }

        /// <summary>
        /// This is the primary preselector to SA interface
        /// </summary>
        public PreselectorSegment[] PreselectorSegments
        {
            get { return m_PreselectorSegments; }
            set { m_PreselectorSegments = value; }
        }


        public bool ExternalMixingBypass
        {
            get
            {
                return m_ExternalMixingBypass;
            }

            set
            {
                m_ExternalMixingBypass = value;
            }
        }


        /// <summary>
        /// Gets or sets the preselector low noise flag.
        /// </summary>
        public virtual bool PreselectorLowNoise
        {
            get
            {
                // The base preselector has no low noise mode, so this always reads false and
                // writes are ignored.
                return false;
            }

            set
            {
                // Do nothing
            }
        }


        /// <summary>
        /// Gets the expected time delay to setup preselector
        /// </summary>
        public virtual double SystemDelay
        {
            get
            {
                // The base preselector reports no setup delay.
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the user start frequency.
        /// </summary>
        public virtual double UserStartFrequency
        {
            get
            {
                return m_UserStartFrequency;
            }

            set
            {
                m_UserStartFrequency = value;
            }
        }

        /// <summary>
        /// Gets or sets the user stop frequency.
        /// </summary>
        public virtual double UserStopFrequency
        {
            get
            {
                return m_UserStopFrequency;
            }

            set
            {
                m_UserStopFrequency = value;
            }
        }

        /// <summary>
        /// Gets or sets the BFC span limit.
        /// </summary>
        public virtual double BfcSpanLimit
        {
            get
            {
                return m_BfcSpanLimit;
            }

            set
            {
                m_BfcSpanLimit = value;
            }
        }

        public double FirstIfFrequency
        {
            get
            {
                return m_firstIfFrequency;
            }

            set
            {
                m_firstIfFrequency = value;
            }
        }


        /// <summary>
        /// Returns the fastest allowed sweep rate for one band under the given accuracy and gated
        /// modes.
        /// </summary>
        public double GetMaximumSweepRate(int bandLock, bool accyMode, bool gatedMode,
            double stopFrequency, bool preselectorRouted) 
        {
            double sweepRate = 0;
            double rawSweepRate = Double.MaxValue;
            // Bands above Band6, and any path that skips the preselector, report Double.MaxValue,
            // which means no sweep rate limit applies.
            if (preselectorRouted && (bandLock <= (int) PelraRel.Physics.RFPresel_BandLockEnum.Band6))
            {
                int key = AssembleMaximumSweepRatesHashKey(bandLock, accyMode, gatedMode);
                // Any preselector-routed band at or below Band6 must have a saved rate for this
                // exact key, or the unboxing cast to double fails.
                rawSweepRate = (double) m_SavedMaxSweepRates[key];
                // The base clamp returns the saved rate unchanged; derived preselectors may lower
                // it by accuracy mode, gated mode or stop frequency.
                sweepRate = clampPreselectorSweepRate(rawSweepRate, accyMode, gatedMode, stopFrequency);
            }
            else
            {
                sweepRate = rawSweepRate;   //Double.MaxValue
            }
            return sweepRate; 
        }

        /// <summary>
        /// Gets or sets the preselector sweep accuracy mode flag
        /// </summary>
        public abstract PreselectorSweepAccuracyModeEnum PreselectorSweepAccuracyMode { get; set; }

        public abstract UInt32 FreqReg
        {
            get;
            set;
        }

        public abstract double FreqStep
        {
            set;
        }

        public abstract double RFPreselFreqStep
        {
            set;
        }

        public enum PreselectorSweepAccuracyModeEnum
        {
            NormalSweepAccuracyMode, AccuracySweepAccuracyMode, AlignmentSweepAccuracyMode,
            Normal = NormalSweepAccuracyMode, // names SignalPathRole uses
        };


        public abstract double MaximumSweepRate(SweepSegmentInfo[] segments);


        protected abstract void LimitFreq(ref UInt32 freq);

        public abstract UInt32 ComputeFreqCount4Register(double freqInHz);

        /// <summary>
        /// Hook for derived classes to lower the saved rate; the base version leaves it unchanged.
        /// </summary>
        protected virtual double clampPreselectorSweepRate(double sweepRate, bool accyMode,
            bool gatedMode, double stopFrequency) 
        {
            return sweepRate;
        }

        /// <summary>
        /// Builds the rate table key as band + 100 for accuracy mode + 1000 for gated mode. Band 3
        /// in both modes gives 3 + 100 + 1000 = 1103. Keys only stay distinct while band numbers
        /// stay below 100.
        /// </summary>
        protected int AssembleMaximumSweepRatesHashKey(int mixingBand, bool accuracyMode,
            bool gatedMode) 
        {
            int key = mixingBand;
            if (accuracyMode)
            {
                key += 100;
            }
            if (gatedMode)
            {
                key += 1000;
            }
            return key;
        }
    }
}
