/*
 *      Contains confugurations specific to Swept Receiver
 */
using System;
using System.Diagnostics;

using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    public class SacqReceiverConfig : SacqBaseConfig
    {
        private const int sm_DefaultNumberOfChannels = 2;
        private bool m_AdcDirect;
        private bool m_ReverseFrequency;
        private bool m_SynchUpReceiver;
        private bool m_MultiCapture;
        private bool m_CalFilterAutoScaling;
        private double m_PredictedTransitDelay;

        /// <summary>
        /// By default the receiver syncs up and every other option starts off; the request type
        /// stays unknown until set.
        /// </summary>
        public SacqReceiverConfig()
            : base()
        {
            m_AdcDirect = false;
            m_ReverseFrequency = false;
            m_SynchUpReceiver = true;
            m_CalFilterAutoScaling = false;
            m_PredictedTransitDelay = 0.0;

            m_SacqReqType = SacqReqTypes.UnknownAcq;
        }

        public SacqReqTypes RequestType
        {
            get { return m_SacqReqType; }
            set { m_SacqReqType = value; }
        }

        public bool SynchUpReceiver
        {
            get { return m_SynchUpReceiver; }
            set { m_SynchUpReceiver = value; }
        }

        /// <summary>
        /// Indicates whether to mirror/flip the preprocessing on the 31vals
        /// before they get interpolated....
        /// </summary>
        public bool ReverseFrequency
        {
            get { return m_ReverseFrequency; }
            set { m_ReverseFrequency = value; }
        }

        /// <summary>
        /// Indicates whether ADC is directly connected to converter or
        /// via a regular channel input
        /// i.e. used during FFT Optimization / ADC Calibration 
        /// </summary>
        public bool AdcDirect
        {
            get { return m_AdcDirect; }
            set { m_AdcDirect = value; }
        }

        public bool MultiCapture
        {
            get
            { return m_MultiCapture; }
            set
            { m_MultiCapture = value; }
        }

        /// <summary>
        /// To control auto scaling 
        /// </summary>
        public bool CalFilterAutoScaling
        {
            get { return m_CalFilterAutoScaling; }
            set { m_CalFilterAutoScaling = value; }
        }

        /// <summary>
        /// Predicted Tuner Transit Delay updated with each frequency
        /// change
        /// </summary>
        public double PredictedTransitDelay
        {
            get { return m_PredictedTransitDelay; }
            set { m_PredictedTransitDelay = value; }
        }

		#region ICloneable Members

		/// <summary>
		/// Copies the receiver flags only when the source has this type, and always copies base
		/// fields. PredictedTransitDelay is not copied.
		/// </summary>
		public override void copyFrom(SacqBaseConfig source)
		{
			SacqReceiverConfig sweptSource = source as SacqReceiverConfig;
			if (sweptSource != null)
			{
                this.m_AdcDirect = sweptSource.m_AdcDirect;
                this.m_ReverseFrequency = sweptSource.m_ReverseFrequency;
                this.m_SynchUpReceiver = sweptSource.m_SynchUpReceiver;
                this.m_MultiCapture = sweptSource.m_MultiCapture;
                this.m_CalFilterAutoScaling = sweptSource.m_CalFilterAutoScaling;
			}
			else
			{
				PhysicsTrace.Trace(TraceEventType.Information, "SacqReceiverConfig::copyFrom() source not same type.");
			}
			base.copyFrom(source);
		}

		#endregion
    }
}
