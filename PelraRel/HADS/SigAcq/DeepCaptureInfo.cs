/*
 * Describes one deep capture: channel count, IF type, gain compensation, generator, internal and
 * dual flags, and a per-channel capture-size array. Subclasses may replace m_CaptureSize with a
 * longer array and override the virtual members to aggregate sub-captures. They use
 * AddToCaptureSize to sum sizes without overflowing Int64.
 */
using PelraRel.Physics;
using System;

namespace HADS.SigAcq
{
    /// <summary>
    /// Information for DeepCapture.
    /// </summary>
    public class DeepCaptureInfo
    {
        #region Member Variables                                                                            //
        /// <summary>
        /// One entry per channel slot; two by default, and subclasses may reallocate it in their
        /// constructors.
        /// </summary>
        protected Int64[] m_CaptureSize;
        private int m_ActiveChannels;
        private double m_ReceiverGainCompensation;
        private bool m_InternalCapture;
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        private SacqGenerator m_Generator;
        private bool m_IsDualAcquisition;
        private IFTypes m_IFType = IFTypes.IF_A;
        #endregion

        #region C'tor                                                                                       //
        /// <summary>
        /// C'tor.
        /// </summary>
        public DeepCaptureInfo()
        {
            m_ActiveChannels = 0;
            // Sizes start at zero, one slot for each of the two default channels.
            m_CaptureSize = new Int64[2];
            m_InternalCapture = true;
            m_IsDualAcquisition = false;
        }
        #endregion

        #region Virtual Properties                                                                          //
        /// <summary>
        /// Gets and sets the number of active channels.
        /// </summary>
        public virtual Int32 ActiveChannels
        {
            get
            {
                return m_ActiveChannels;
            }

            set
            {
                m_ActiveChannels = value;
            }
        }

        /// <summary>
        /// Gets and sets the IF type.
        /// </summary>
        public virtual IFTypes IFType
        {
            get
            {
                return m_IFType;
            }

            set
            {
                m_IFType = value;
            }
        }

        /// <summary>
        /// Gets and sets the receiver gain compensation.
        /// </summary>
        public double ReceiverGainCompensation
        {
            get
            {
                return m_ReceiverGainCompensation;
            }

            set
            {
                m_ReceiverGainCompensation = value;
            }
        }

        /// <summary>
        /// Gets and sets whether the capture is internal.
        /// </summary>
        public bool InternalCapture
        {
            get
            {
                return m_InternalCapture;
            }

            set
            {
                m_InternalCapture = value;
            }
        }

        public SacqGenerator Generator
        {
            get
            {
                return m_Generator;
            }
            set
            {
                m_Generator = value ;
            }
        }

        public bool IsDualAcquisition
        {
            get
            {
                return m_IsDualAcquisition;
            }

            set
            {
                m_IsDualAcquisition = value;
            }
        }

        /// <summary>
        /// Returns the array itself, so callers that write into it change this object's sizes.
        /// </summary>
        public virtual Int64[] CaptureSize
        {
            get
            {
                return m_CaptureSize;
            }
        }

        public virtual int MaxChannels { get { return 2; } }
        #endregion

        #region Public Methods                                                                              //
        /// <summary>
        /// Channels are numbered from zero. With ActiveChannels 1 only channel 0 is enabled, and
        /// with 2 channels 0 and 1 are; a zero or negative count enables none.
        /// </summary>
        public virtual bool IsChannelEnabled(UInt32 num)
        {
            if (num < m_ActiveChannels)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Protected Methods                                                                           //
        /// <summary>
        /// Adds size to m_CaptureSize.
        /// </summary>
        /// <param name="extraCaptureSize"></param>
        protected void AddToCaptureSize(int index, Int64 extraCaptureSize)
        {
            // The sum is done in UInt64 so that exceeding Int64.MaxValue can be detected and
            // clamped instead of wrapping negative; for example, Int64.MaxValue plus 10 stores
            // Int64.MaxValue.
            UInt64 newVal = (UInt64)m_CaptureSize[index];
            // A negative extra cast to UInt64 wraps, so adding it subtracts: 1000 plus -256 leaves
            // 744.
            newVal += (UInt64)extraCaptureSize;

            // limit to max value
            if (newVal > Int64.MaxValue)
            {
                m_CaptureSize[index] = Int64.MaxValue;
            }
            else
            {
                m_CaptureSize[index] = (Int64)newVal;
            }
        }
        #endregion
    }
}
