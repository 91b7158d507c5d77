using System;
using System.Linq;


namespace HADS
{
     /// <summary>
    /// SweptLogicalMeasHW class is the base class for all swept measurement hardware components. 
    /// It inherits from the <see cref="LogicalMeasHW"/> object for its
    /// behaviors and attributes. It adds in the setting for the start/stop measurement frequencies, 
    /// reference levels, and measurement polarity.
    /// </summary>
    public abstract class SweptLogicalMeasHW : LogicalMeasHW, IBasicSweep
    {
        #region Private Member Variables
        private Int32 m_BandLock;
        private Int32 m_LOBandLock;

        private double m_UserStartCenterFreq;
        private double m_UserStopCenterFreq;

        private double m_UserStartCenterAmpl;
        private double m_UserStopCenterAmpl;
        #endregion

        #region Properties
        /// <summary>
        /// User specified start frequency, as opposed to the actual start frequency, which may be different due to alignment constraints.
        /// </summary>
        public double UserStartCenterFreq
        {
            get { return m_UserStartCenterFreq; }
            set { m_UserStartCenterFreq = value; }
        }

        /// <summary>
        /// User specified stop frequency, as opposed to the actual stop frequency, which may be different due to alignment constraints.
        /// </summary>
        public double UserStopCenterFreq
        {
            get { return m_UserStopCenterFreq; }
            set { m_UserStopCenterFreq = value; }
        }

        /// <summary>
        /// User specified start amplitude, as opposed to the actual start amplitude, which may be different due to alignment constraints.
        /// </summary>
        public double UserStartCenterAmpl
        {
            get { return m_UserStartCenterAmpl; }
            set { m_UserStartCenterAmpl = value; }
        }

        /// <summary>
        /// User specified stop amplitude, as opposed to the actual stop amplitude, which may be different due to alignment constraints.
        /// </summary>
        public double UserStopCenterAmpl
        {
            get { return m_UserStopCenterAmpl; }
            set { m_UserStopCenterAmpl = value; }
        }


        /// <summary>
        /// Gets or sets the band lock. This is the control value for the user selected path and 
        /// UWBand and should be used only by display code.
        /// </summary>
        /// <value>The band lock.</value>
        public virtual int BandLock
        {
            get { return m_BandLock; }
            set { m_BandLock = value; }
        }

        /// <summary>
        /// Gets or sets the LO band lock. This is the control value for the selected harmonic band 
        /// and should be used only by display code.
        /// </summary>
        /// <value>The band lock.</value>
        public virtual int LOBandLock
        {
            get { return m_LOBandLock; }
            set { m_LOBandLock = value; }
        }
        #endregion

        #region CoreBasic Interface Methods
        /// <summary>
        /// Abstract method for the <see cref="BasicBandwidthMeas.SetupSweep"/> family of methods
        /// </summary>
        /// <param name="startFrequency">start frequency</param>
        /// <param name="stopFrequency">stop frequency</param>
        public abstract void SetupSweep(Double startFrequency, Double stopFrequency, Double sweepTime, Int32 nBuckets);

        /// <summary>
        /// Abstract method for the <see cref="Tune"/> family of methods
        /// </summary>
        /// <param name="centerFrequency"></param>
        public abstract void Tune(Double centerFrequency);
        #endregion

        #region Overrides of base class methods
        /// <summary>
        /// Gets the mix band route.
        /// </summary>
        /// <param name="harmonicBandNum">The harmonic band num.</param>
        /// <returns>MixFreqBandRouteSelectEnum</returns>
        public MixFreqBandRouteSelectEnum GetMixFreqBandRoute(int harmonicBandNum)
        {
            // Harmonic bands 1 to 3 map to the UW routes; any other defined numeric value is cast
            // directly, so 0 becomes whatever route has value 0.
            MixFreqBandRouteSelectEnum mixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
            switch (harmonicBandNum)
            {
                case 1:
                    mixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
                    break;

                case 2:
                    mixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand2;
                    break;

                case 3:
                    mixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand3;
                    break;

                default:
                    // Undefined numbers, including negatives, map to InvalidBand rather than
                    // throwing.
                    if (Enum.IsDefined(typeof(MixFreqBandRouteSelectEnum), harmonicBandNum))
                    {
                        mixFreqBandRoute = (MixFreqBandRouteSelectEnum)harmonicBandNum;
                    }
                    else
                    {
                        mixFreqBandRoute = MixFreqBandRouteSelectEnum.InvalidBand;
                    }
                    break;
            }
            return mixFreqBandRoute;
        }

        #endregion

        /// <summary>
        /// Constructor. Dispose not defined because there are no member variables that require disposable content. But 
        /// if this changes in the future must add and create here.
        /// </summary>
        protected SweptLogicalMeasHW()
            : base()
        {
        }

    }

    
}
