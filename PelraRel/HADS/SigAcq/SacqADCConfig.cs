using System;
using System.Diagnostics;

using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    /// <summary>
    /// ADC specific configuration class.
    /// </summary>
    public class SacqADCConfig : SacqBaseConfig
    {

        /// <summary>
        /// ADC format type being used
        /// </summary>
        public enum ADCFormatType{ADCRegister, ADCVolts};

        /// <summary>
        /// ADC Acquisition Mode types
        /// </summary>
        public enum ADCModeType { Normal, ChannelA, ChannelB };

        private int m_DecimationRatio;
        private ADCFormatType m_ADCFormat;
        private bool m_RampOn;
        private int m_Channel;
        private ADCModeType m_ADCMode;
        /// <summary>
        /// Constructor
        /// </summary>
        public SacqADCConfig()
            : base()
        {
            // Defaults: no decimation, register format, normal mode.
            m_DecimationRatio = 1;
            m_ADCFormat = ADCFormatType.ADCRegister; 
            m_SacqReqType = SacqReqTypes.ADCAcq;
            m_ADCMode = ADCModeType.Normal;
        }

        /// <summary>
        /// ADC decimation ratio
        /// </summary>
        public int DecimationRatio
        {
            get { return m_DecimationRatio; }
            set { m_DecimationRatio = value; }
        }

        /// <summary>
        /// ADC format type
        /// </summary>
        public ADCFormatType ADCFormat
        {
            get { return m_ADCFormat; }
            set { m_ADCFormat = value; }
        }

        /// <summary>
        /// ADC Acquisition mode
        /// </summary>
        public ADCModeType ADCMode
        {
            get { return this.m_ADCMode; }
            set { this.m_ADCMode = value; }
        }

        /// <summary>
        /// Flag to determine if the ADC ramping should be used
        /// </summary>
        public bool UseRamp
        {
            get { return m_RampOn; }
            set { m_RampOn = value; }
        }

        /// <summary>
        /// ADC channel. Used only channel 2 is used
        /// as the data can be used along with External
        /// ADC and the configuration is not going to work
        /// </summary>
        public int Channel
        {
            get { return m_Channel; }
            set { m_Channel = value; }
        }
        #region ICloneable Members
		/// <summary>
		/// UseRamp is not copied, so a copy keeps its own ramp setting.
		/// </summary>
		public override void copyFrom(SacqBaseConfig source)
		{
			SacqADCConfig adcSource = source as SacqADCConfig;
			if (adcSource != null)
			{
				this.m_DecimationRatio = adcSource.m_DecimationRatio;
				this.m_ADCFormat = adcSource.m_ADCFormat;
                this.m_Channel = adcSource.m_Channel;
                this.m_ADCMode = adcSource.m_ADCMode;
			}
			else
			{
				PhysicsTrace.Trace(TraceEventType.Information,"Warning: SacqADCConfig::copyFrom()source not same type.");
			}
			base.copyFrom(source);
		}
        #endregion
    }
}
