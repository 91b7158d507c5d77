using System;
using System.Text;

using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.Physics
{
    /// <summary>
    /// Represents the information available for an list sequence acquisition
    /// </summary>
    [Serializable]
    public class ListSequenceAcquisitionInfo : ICloneable
    {
        #region SerializationValues

        /// <summary>
        /// A unique ID to keep track of associated acquired data
        /// </summary>
        public Guid AcquisitionId;

        /// <summary>
        /// The acquisition time, in seconds
        /// </summary>
        protected double m_AcquisitionTime;

        /// <summary>
        /// The sample time, in seconds
        /// </summary>
        protected double m_SampleTime;

        /// <summary>
        /// The number of power accumulations to perform
        /// </summary>
        protected int m_NumPowerAccumulations;

        /// <summary>
        /// The power accumulation info
        /// </summary>
        protected PowerAccumulationInfo[] m_PowerAccumulationInfo;


        /// <summary>
        /// The requested center frequency, in Hz
        /// </summary>
        protected double m_CenterFrequency;

        /// <summary>
        /// The electrical attenuation, in dB
        /// </summary>
        protected double m_ElecAttenuation;

        /// <summary>
        /// Do we want to bypass the Elec Attenuator.
        /// </summary>
        protected bool m_ElecAttBypass;

        /// <summary>
        /// What pre-amp mode did we use. Only used when 1E9 FOA equipped
        /// </summary>
        protected PreAmpMode m_PreAmpMode;

        /// <summary>
        /// The input signal to acquire data from
        /// </summary>
        protected SignalInput m_SignalInput;

        /// <summary>
        /// The source setting used for this acquisition
        /// </summary>
        protected QUAVIRIXSourceRFIO m_SourceOutput;

        /// <summary>
        /// Auto FE gain
        /// </summary>
        protected double m_AutoFeGain;

        /// <summary>
        /// front end setup
        /// </summary>
        protected IFrontEndSetup m_FrontEndSetup;

        /// <summary>
        /// The type of data we're acquring
        /// </summary>
        protected CaptureType m_CaptureType;

        /// <summary>
        /// The acquisition rectangular Bandwidth, in Hz
        /// </summary>
        protected double m_IFBW;

        /// <summary>
        /// The time, in seconds, to wait after leaving an acquisition step
        /// </summary>
        protected double m_AcquisitionRecovery;

        /// <summary>
        /// the shape factor for the channel filter.
        /// </summary>
        protected double m_ChannelFilterAlpha;

        /// <summary>
        /// the bandwidth for the channel filter
        /// </summary>
        protected double m_ChannelFilterBandwidth;

        /// <summary>
        /// the delay for the channel filter
        /// </summary>
        protected double m_ChannelFilterDelay;

        /// <summary>
        /// The shape, when used, of the channel filter
        /// </summary>
        protected ChannelFilterShapeEnum m_ChannelFilterShape;

        /// <summary>
        /// The number of taps contained in the channel filter.
        /// </summary>
        protected int m_ChannelFilterTapCount;

        /// <summary>
        /// The channel filter taps
        /// </summary>
        protected double[] m_ChannelFilterTapsChB;

        /// <summary>
        /// The chosen trigger source for this acquisition
        /// </summary>
        protected TriggerSource m_TriggerSource;

        /// <summary>
        /// The trigger level, in dBm or Hz if modulation trigger
        /// </summary>
        protected double m_TriggerLevel;

        /// <summary>
        /// The trigger delay from detection, in seconds
        /// </summary>
        protected double m_TriggerDelay;

        /// <summary>
        /// The trigger slope to use
        /// </summary>
        protected TriggerSlope m_TriggerSlope;

        /// <summary>
        /// The time the trigger signal must be above the upper trigger level. Units Seconds
        /// </summary>
        protected double m_TriggerGlitchMaskHigh;

        /// <summary>
        /// The time the trigger signal must be below the upper trigger level. Units Seconds
        /// </summary>
        protected double m_TriggerGlitchMaskLow;

        /// <summary>
        /// The time to wait for the trigger to occur externally
        /// </summary>
        protected double m_TriggerTimeout;

        /// <summary>
        /// The time, in seconds, to wait after a trigger to initiate the next trigger event. Units Seconds
        /// </summary>
        protected double m_TriggerHoldoff;

        /// <summary>
        /// The first output type
        /// </summary>
        protected TriggerOutType m_Trigger1Output;

        /// <summary>
        /// The first output's polarity
        /// </summary>
        protected TriggerOutPolarity m_Trigger1OutputPolarity;

        /// <summary>
        /// The second output type
        /// </summary>
        protected TriggerOutType m_Trigger2Output;

        /// <summary>
        /// The second output polarity
        /// </summary>
        protected TriggerOutPolarity m_Trigger2OutputPolarity;

        /// <summary>
        /// The third output type
        /// </summary>
        protected TriggerOutType m_Trigger3Output;

        /// <summary>
        /// The third output polarity
        /// </summary>
        protected TriggerOutPolarity m_Trigger3OutputPolarity;

        /// <summary>
        /// The fourth output type
        /// </summary>
        protected TriggerOutType m_Trigger4Output;

        /// <summary>
        /// The fourth output polarity
        /// </summary>
        protected TriggerOutPolarity m_Trigger4OutputPolarity;

        /// <summary>
        /// Toggle the internal trigger output
        /// </summary>
        protected bool m_InternalTriggerOutput;

        /// <summary>
        /// The chosen external RF signal input option
        /// </summary>
        protected ExternalSignalInput m_ExternalRxInSwitch;

        /// <summary>
        /// Should we turn the preamp on for when the external Rx IN option is active
        /// requires Option B01
        /// </summary>
        protected bool m_ExternalRxPreampOn;

        /// <summary>
        /// The signal path optimization requested to be used when finding the signal
        /// </summary>
        protected SignalPathOptimizationMode m_SignalPathOptimization;


        #endregion

        /// <summary>
        /// Gets or sets the acquisition time, in seconds
        /// </summary>
        public double AcquisitionTime
        {
            get { return this.m_AcquisitionTime; }
            set { this.m_AcquisitionTime = value; }
        }

        /// <summary>
        /// Gets or sets the sample time, in seconds
        /// </summary>
        public double SampleTime
        {
            get { return this.m_SampleTime; }
            set { this.m_SampleTime = value; }
        }


        /// <summary>
        /// Gets or sets the number of power accumulations to perform
        /// </summary>
        public int NumPowerAccumulations
        {
            get { return this.m_NumPowerAccumulations; }
            // Not kept in step with PowerAccumulationInfo.Length. Equals compares only the first
            // min of the two, and Parse reads count and array separately.
            set { m_NumPowerAccumulations = value; }
        }

        /// <summary>
        /// Gets or sets the power accumulation info
        /// </summary>
        public PowerAccumulationInfo[] PowerAccumulationInfo
        {
            get { return this.m_PowerAccumulationInfo; }
            set { m_PowerAccumulationInfo = value; }
        }

        /// <summary>
        /// Gets or sets the requested center frequency, in Hz
        /// </summary>
        public double CenterFrequency
        {
            get { return this.m_CenterFrequency; }
            set { this.m_CenterFrequency = value; }
        }

        /// <summary>
        /// Gets or sets the electrical attenuation, in dB
        /// </summary>
        public double ElecAttenuation
        {
            get { return this.m_ElecAttenuation; }
            set { this.m_ElecAttenuation = value; }
        }

        /// <summary>
        /// Gets or sets if the Electrical Attenuator should be bypassed
        /// </summary>
        public bool ElecAttBypass
        {
            get { return this.m_ElecAttBypass; }
            set { this.m_ElecAttBypass = value; }
        }

        /// <summary>
        /// Gets or sets the pre-amp mode in which the measurement was conducted. Used when 1E9 FOA equipped
        /// </summary>
        public PreAmpMode PreAmpMode
        {
            get { return this.m_PreAmpMode; }
            set { this.m_PreAmpMode = value; }
        }

        /// <summary>
        /// Gets or sets the input port for the signals
        /// </summary>
        public SignalInput SignalInput
        {
            get { return this.m_SignalInput; }
            set { this.m_SignalInput = value; }
        }

        /// <summary>
        /// Gets or sets the source setting used for this acquisition
        /// </summary>
        public QUAVIRIXSourceRFIO SourceOutput
        {
            get { return this.m_SourceOutput; }
            set { this.m_SourceOutput = value; }
        }

        /// <summary>
        /// Gets or sets the amount of gain (AutoFE+Gain) in dB the instrument applied to the front end
        /// </summary>
        public double AutoFeGain
        {
            get { return this.m_AutoFeGain; }
            set { this.m_AutoFeGain = value; }
        }

        /// <summary>
        /// Gets or sets the detailed information about the setup of the front end
        /// </summary>
        public IFrontEndSetup FrontEndSetup
        {
            get
            {
                return m_FrontEndSetup;
            }
            set
            {
                m_FrontEndSetup = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of data we're acquring
        /// </summary>
        public CaptureType CaptureType
        {
            get { return this.m_CaptureType; }
            set { this.m_CaptureType = value; }
        }

        /// <summary>
        /// Gets or sets the acquisition rectangular Bandwidth, in Hz
        /// </summary>
        public double IFBW
        {
            get { return this.m_IFBW; }
            set { this.m_IFBW = value; }
        }

        /// <summary>
        /// Gets or sets the time, in seconds, to wait after leaving an acquisition step
        /// </summary>
        public double AcquisitionRecovery
        {
            get { return this.m_AcquisitionRecovery; }
            set { this.m_AcquisitionRecovery = value; }
        }

        /// <summary>
        /// Gets or sets the shape factor for the channel filter.
        /// </summary>
        public double ChannelFilterAlpha
        {
            get { return this.m_ChannelFilterAlpha; }
            set { this.m_ChannelFilterAlpha = value; }
        }

        /// <summary>
        /// Gets or sets the bandwidth for the channel filter
        /// </summary>
        public double ChannelFilterBandwidth
        {
            get { return this.m_ChannelFilterBandwidth; }
            set { this.m_ChannelFilterBandwidth = value; }
        }

        /// <summary>
        /// Gets or sets the delay the channel filter
        /// </summary>
        public double ChannelFilterDelay
        {
            get { return this.m_ChannelFilterDelay; }
            set { this.m_ChannelFilterDelay = value; }
        }

        /// <summary>
        /// Gets or sets the shape, when used, of the channel filter
        /// </summary>
        public ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return this.m_ChannelFilterShape; }
            set { this.m_ChannelFilterShape = value; }
        }

        /// <summary>
        /// Gets or sets the number of taps contained in the channel filter.
        /// </summary>
        public int ChannelFilterTapCount
        {
            get { return this.m_ChannelFilterTapCount; }
            // Not kept in step with ChannelFilterTaps.Length. ToString, Parse and Equals treat the
            // count and the array as separate values.
            set { m_ChannelFilterTapCount = value; }
        }

        /// <summary>
        /// Gets or Sets the array of Taps contained in the channel filter
        /// </summary>
        public double[] ChannelFilterTaps
        {
            get { return this.m_ChannelFilterTapsChB; }
            set { this.m_ChannelFilterTapsChB = value; }
        }

        /// <summary>
        /// Gets or sets the chosen trigger source for this acquisition
        /// </summary>
        public TriggerSource TriggerSource
        {
            get { return this.m_TriggerSource; }
            set { this.m_TriggerSource = value; }
        }

        /// <summary>
        /// Gets or sets the trigger level, in dBm or Hz if modulation trigger
        /// </summary>
        public double TriggerLevel
        {
            get { return this.m_TriggerLevel; }
            set { this.m_TriggerLevel = value; }
        }

        /// <summary>
        /// Gets or sets the trigger delay from external trigger, in seconds
        /// </summary>
        public double TriggerDelay
        {
            get { return this.m_TriggerDelay; }
            set { this.m_TriggerDelay = value; }
        }

        /// <summary>
        /// Gets or sets the trigger slope to use
        /// </summary>
        public TriggerSlope TriggerSlope
        {
            get { return this.m_TriggerSlope; }
            set { this.m_TriggerSlope = value; }
        }

        /// <summary>
        /// Gets or sets the time the trigger signal must be above the upper trigger level. Units Seconds
        /// </summary>
        public double TriggerGlitchMaskHigh
        {
            get { return this.m_TriggerGlitchMaskHigh; }
            set { this.m_TriggerGlitchMaskHigh = value; }
        }
        
        /// <summary>
        /// Gets or sets the time the trigger signal must be below the upper trigger level. Units Seconds
        /// </summary>
        public double TriggerGlitchMaskLow
        {
            get { return this.m_TriggerGlitchMaskLow; }
            set { this.m_TriggerGlitchMaskLow = value; }
        }

        /// <summary>
        /// Gets or Sets the time to wait for the trigger to occur externally
        /// </summary>
        public double TriggerTimeout
        {
            get { return this.m_TriggerTimeout; }
            set { this.m_TriggerTimeout = value; }
        }

        /// <summary>
        /// Gets or Sets the time, in seconds, to wait after a trigger to initiate the next trigger event. Units Seconds
        /// </summary>
        public double TriggerHoldoff
        {
            get { return this.m_TriggerHoldoff; }
            set { this.m_TriggerHoldoff = value; }
        }

        /// <summary>
        /// Gets or Sets the first output type
        /// </summary>
        public TriggerOutType Trigger1Output
        {
            get { return this.m_Trigger1Output; }
            set { this.m_Trigger1Output = value; }
        }

        /// <summary>
        /// Gets or Sets the first output's polarity
        /// </summary>
        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return this.m_Trigger1OutputPolarity; }
            set { this.m_Trigger1OutputPolarity = value; }
        }


        /// <summary>
        /// Gets or Sets the second output type
        /// </summary>
        public TriggerOutType Trigger2Output
        {
            get { return this.m_Trigger2Output; }
            set { this.m_Trigger2Output = value; }
        }

        /// <summary>
        /// Gets or Sets the second output polarity
        /// </summary>
        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return this.m_Trigger2OutputPolarity; }
            set { this.m_Trigger2OutputPolarity = value; }
        }

        /// <summary>
        /// Gets or Sets the third output type
        /// </summary>
        public TriggerOutType Trigger3Output
        {
            get { return this.m_Trigger3Output; }
            set { this.m_Trigger3Output = value; }
        }

        /// <summary>
        /// Gets or Sets the third output polarity
        /// </summary>
        public TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return this.m_Trigger3OutputPolarity; }
            set { this.m_Trigger3OutputPolarity = value; }
        }

        /// <summary>
        /// Gets or Sets the fourth output type
        /// </summary>
        public TriggerOutType Trigger4Output
        {
            get { return this.m_Trigger4Output; }
            set { this.m_Trigger4Output = value; }
        }

        /// <summary>
        /// Gets or Sets the fourth output polarity
        /// </summary>
        public TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return this.m_Trigger4OutputPolarity; }
            set { this.m_Trigger4OutputPolarity = value; }
        }

        /// <summary>
        /// Gets or sets the internal trigger output state
        /// </summary>
        public bool InternalTriggerOutput
        {
            get { return this.m_InternalTriggerOutput; }
            set { this.m_InternalTriggerOutput = value; }
        }
        
        /// <summary>
        /// Gets or sets the chosen external rx input switch 
        /// </summary>
        public ExternalSignalInput ExternalRxInSwitch
        {
            get { return this.m_ExternalRxInSwitch; }
            set { this.m_ExternalRxInSwitch = value; }
        }

        /// <summary>
        /// Gets or sets whether the preamp should be turned on to support the external rx mode.
        /// requires Option B01
        /// </summary>
        public bool ExternalRxPreampOn
        {
            get { return this.m_ExternalRxPreampOn; }
            set { this.m_ExternalRxPreampOn = value; }
        }

        /// <summary>
        /// Gets or sets the signal path optimization requested to be used when finding the signal
        /// </summary>
        public SignalPathOptimizationMode SignalPathOptimization
        {
            get { return m_SignalPathOptimization; }
            set { this.m_SignalPathOptimization = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Clone this instance
        /// </summary>
        /// <returns>new instance</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field as is. ChannelFilterTaps gets a new array,
            // FrontEndSetup its own clone, and PowerAccumulationInfo a new array with each element
            // cloned.
            ListSequenceAcquisitionInfo ret = (this.MemberwiseClone() as ListSequenceAcquisitionInfo);
            if (ChannelFilterTaps != null) ret.ChannelFilterTaps = (double[])ChannelFilterTaps.Clone();
            if (FrontEndSetup is ICloneable) ret.FrontEndSetup = (IFrontEndSetup)((ICloneable)FrontEndSetup).Clone();

            if (PowerAccumulationInfo != null)
            {
                ret.PowerAccumulationInfo = new PowerAccumulationInfo[this.PowerAccumulationInfo.Length];
                for (int i = 0; i < PowerAccumulationInfo.Length; i++)
                {
                    // Every element must be non-null, or this line throws NullReferenceException.
                    // If an element's Clone returns something other than a PowerAccumulationInfo,
                    // the as cast stores null in the slot.
                    ret.PowerAccumulationInfo[i] = (this.PowerAccumulationInfo[i].Clone() as PowerAccumulationInfo);
                }
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// To string implementation
        /// </summary>
        /// <returns>string representatin</returns>
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder();

            buffer.Append(AcquisitionId.ToString());
            buffer.Append(":");

            buffer.Append(AcquisitionTime.ToString());
            buffer.Append(":");

            buffer.Append(SampleTime.ToString());
            buffer.Append(":");

            buffer.Append(NumPowerAccumulations.ToString());
            buffer.Append(":");
            if (PowerAccumulationInfo != null)
            {
                for (int i = 0; i < PowerAccumulationInfo.Length; i++)
                {
                    buffer.Append(PowerAccumulationInfo[i].ToString());
                    // Elements are joined with '#' and no trailing separator, so two elements give
                    // "a#b". A null or empty array writes an empty field, which Parse reads back
                    // as null. Element text must not contain '#' or ':'.
                    if (i < (PowerAccumulationInfo.Length - 1)) buffer.Append("#");
                }
            }
            buffer.Append(":");

            buffer.Append(CenterFrequency.ToString());
            buffer.Append(":");

            buffer.Append(ElecAttenuation.ToString());
            buffer.Append(":");

            buffer.Append(ElecAttBypass.ToString());
            buffer.Append(":");

            buffer.Append(this.PreAmpMode.ToString());
            buffer.Append(":");

            buffer.Append(this.SignalInput.ToString());
            buffer.Append(":");

            buffer.Append(SourceOutput.ToString());
            buffer.Append(":");

            buffer.Append(CaptureType.ToString());
            buffer.Append(":");

            buffer.Append(IFBW.ToString());
            buffer.Append(":");

            buffer.Append(AcquisitionRecovery.ToString());
            buffer.Append(":");

            buffer.Append(ChannelFilterAlpha.ToString());
            buffer.Append(":");

            buffer.Append(ChannelFilterBandwidth.ToString());
            buffer.Append(":");

            buffer.Append(ChannelFilterDelay.ToString());
            buffer.Append(":");

            buffer.Append(ChannelFilterShape.ToString());
            buffer.Append(":");

            buffer.Append(ChannelFilterTapCount.ToString());
            buffer.Append(":");

            if (this.ChannelFilterTaps != null)
            {
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    buffer.Append(ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // Taps are joined with ',' and written with the invariant culture, so no tap
                    // holds a ',' that Parse would split at.
                    if (i < (ChannelFilterTaps.Length - 1)) buffer.Append(",");
                }
            }
            buffer.Append(":");

            buffer.Append(TriggerSource.ToString());
            buffer.Append(":");

            buffer.Append(TriggerLevel.ToString());
            buffer.Append(":");

            buffer.Append(TriggerDelay.ToString());
            buffer.Append(":");

            buffer.Append(TriggerSlope.ToString());
            buffer.Append(":");

            buffer.Append(TriggerGlitchMaskHigh.ToString());
            buffer.Append(":");

            buffer.Append(TriggerGlitchMaskLow.ToString());
            buffer.Append(":");

            buffer.Append(TriggerTimeout.ToString());
            buffer.Append(":");

            buffer.Append(TriggerHoldoff.ToString());
            buffer.Append(":");

            buffer.Append(Trigger1Output.ToString());
            buffer.Append(":");

            buffer.Append(Trigger1OutputPolarity.ToString());
            buffer.Append(":");

            buffer.Append(InternalTriggerOutput.ToString());
            buffer.Append(":");

            buffer.Append(ExternalRxInSwitch.ToString());
            buffer.Append(":");

            buffer.Append(ExternalRxPreampOn.ToString());
            buffer.Append(":");

            buffer.Append(AutoFeGain.ToString());
            buffer.Append(":");

            buffer.Append(Trigger2Output.ToString());
            buffer.Append(":");

            buffer.Append(Trigger2OutputPolarity.ToString());
            buffer.Append(":");

            buffer.Append(Trigger3Output.ToString());
            buffer.Append(":");

            buffer.Append(Trigger3OutputPolarity.ToString());
            buffer.Append(":");

            buffer.Append(Trigger4Output.ToString());
            buffer.Append(":");

            buffer.Append(Trigger4OutputPolarity.ToString());
            buffer.Append(":");

            // A null FrontEndSetup writes an empty field. Otherwise '=' becomes '&', the platform
            // newline becomes '|' and ',' becomes '%', so "A=1", a newline and "B=2" is written as
            // "A&1|B&2". No replacement character is itself replaced, so the order of the three
            // calls does not matter. Any ':' left in the text still splits the field when parsed.
            buffer.Append(this.FrontEndSetup == null ? String.Empty :
                                FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            buffer.Append(":");


            // The last field has no trailing ':', so splitting yields exactly 42 parts.
            buffer.Append(SignalPathOptimization.ToString());

            return buffer.ToString();
        }
        
        /// <summary>
        /// Parses an existing string and sets properties.
        /// </summary>
        public void Parse(String s)
        {
            // Fields are split on ':' and read strictly by position, so this order must match
            // ToString exactly. ToString always writes 42 fields. The first 33 are required, and
            // fewer than that throws IndexOutOfRangeException. Any ':' inside a field's own text,
            // for example from a PowerAccumulationInfo or FrontEndSetup string, shifts every later
            // field. s must not be null.
            String[] strings = s.Split(new[] {':'});
            int index = 0;

            // Guid.ToString writes the default hyphenated form, which contains no ':'.
            AcquisitionId = new Guid(strings[index++]);
            
            // Double.Parse and Double.ToString both use the current culture, so the text reads
            // back only when writer and reader run under the same culture.
            AcquisitionTime = Double.Parse(strings[index++]);

            SampleTime = Double.Parse(strings[index++]);

            NumPowerAccumulations = Int32.Parse(strings[index++]);

            String powerAccumulationString = strings[index++];
            // An empty or whitespace-only field yields a null array, never an empty one.
            // NumPowerAccumulations keeps the value read above and is not checked against the
            // number of elements parsed.
            if (powerAccumulationString.Trim() != String.Empty)
            {
                String[] parseStrings = powerAccumulationString.Split(new[] { '#' });

                PowerAccumulationInfo = new PowerAccumulationInfo[parseStrings.Length];
                
                for (int i = 0; i < parseStrings.Length; i++)
                {
                    PowerAccumulationInfo[i] = new PowerAccumulationInfo();
                    PowerAccumulationInfo[i].Parse(parseStrings[i]);
                }
            }
            else
            {
                PowerAccumulationInfo = null;
            }

            CenterFrequency = Double.Parse(strings[index++]);

            ElecAttenuation = Double.Parse(strings[index++]);

            // Boolean.ToString writes "True" or "False", and Boolean.Parse reads either back
            // regardless of case.
            ElecAttBypass = Boolean.Parse(strings[index++]);

            // Enum values are written by member name and parsed back by name. Renaming a member
            // breaks existing text, while reordering members does not.
            this.PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), strings[index++]);

            this.SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), strings[index++]);

            SourceOutput = (QUAVIRIXSourceRFIO)(Enum.Parse(typeof(QUAVIRIXSourceRFIO), strings[index++]));

            this.CaptureType = (CaptureType)Enum.Parse(typeof(CaptureType), strings[index++]);

            IFBW = Double.Parse(strings[index++]);

            AcquisitionRecovery = Double.Parse(strings[index++]);

            ChannelFilterAlpha = Double.Parse(strings[index++]);

            ChannelFilterBandwidth = Double.Parse(strings[index++]);

            ChannelFilterDelay = Double.Parse(strings[index++]);

            ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), strings[index++]);

            ChannelFilterTapCount = Int32.Parse(strings[index++]);

            String channelFiltersString = strings[index++];
            // As with power accumulations, an empty field yields null. ChannelFilterTapCount is
            // not checked against the number of taps read.
            if (channelFiltersString.Trim() != String.Empty)
            {
                String[] parseStrings = channelFiltersString.Split(new[] { ',' });

                ChannelFilterTaps = new Double[parseStrings.Length];

                for (int i = 0; i < parseStrings.Length; i++)
                {
                    ChannelFilterTaps[i] = Double.Parse(parseStrings[i], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else
            {
                ChannelFilterTaps = null;
            }

            this.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), strings[index++]);

            TriggerLevel = Double.Parse(strings[index++]);

            TriggerDelay = Double.Parse(strings[index++]);

            this.TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), strings[index++]);

            TriggerGlitchMaskHigh = Double.Parse(strings[index++]);

            TriggerGlitchMaskLow = Double.Parse(strings[index++]);

            TriggerTimeout = Double.Parse(strings[index++]);

            TriggerHoldoff = Double.Parse(strings[index++]);

            Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), strings[index++]);

            Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), strings[index++]);

            InternalTriggerOutput = Boolean.Parse(strings[index++]);

            ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), strings[index++]);

            ExternalRxPreampOn = Boolean.Parse(strings[index++]);

            // Every field from here on is read only when the text still has one left, so a string
            // that ends after ExternalRxPreampOn (33 fields) still parses. An absent field keeps
            // the value this instance held before Parse was called; it is not reset to the
            // constructor default. New fields must go after SignalPathOptimization, at the same
            // position in ToString, and be guarded the same way.
            if (index < strings.Length) AutoFeGain = Double.Parse(strings[index++]);

            if(index < strings.Length) Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), strings[index++]);

            if(index < strings.Length) Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), strings[index++]);

            if(index < strings.Length) Trigger3Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), strings[index++]);

            if(index < strings.Length) Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), strings[index++]);

            if(index < strings.Length) Trigger4Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), strings[index++]);

            if (index < strings.Length) Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), strings[index++]);

            // The text reaches IFrontEndSetup.Parse as ToString wrote it, with '&', '|' and '%'
            // standing for '=', newline and ','.
            if (index < strings.Length) FrontEndSetup = IFrontEndSetup.Parse(strings[index++]);

            if (index < strings.Length) SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), strings[index++]);
        }

        #region operators

        /// <summary>
        /// Operator == override to allow for easier equality comparison.
        /// </summary>
        /// <param name="obj1">first object</param>
        /// <param name="obj2">second object</param>
        /// <returns>true if equal, false otherwise</returns>
        public static bool operator ==(ListSequenceAcquisitionInfo obj1,
                                                ListSequenceAcquisitionInfo obj2)
        {
            // The casts to object select the static Equals(object, object) below rather than an
            // operator, so null operands are handled there without recursion.
            return ListSequenceAcquisitionInfo.Equals(obj1, obj2);
        }

        /// <summary>
        /// Operator != override to allow for easier inequality comparison.
        /// </summary>
        /// <param name="obj1">first object</param>
        /// <param name="obj2">second object</param>
        /// <returns>true if not equal, false otherwise</returns>
        public static bool operator !=(ListSequenceAcquisitionInfo obj1,
                                                ListSequenceAcquisitionInfo obj2)
        {
            // Defined as the negation of == so the two operators never disagree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if the input objects are equal
        /// </summary>
        /// <param name="o">first object</param>
        /// <param name="o2">second object</param>
        public new static bool Equals(object o, object o2)
        {
            // Both parameters are typed object here, so == on them compares references and never
            // calls this class's operator ==. That is what keeps operator == from recursing. Two
            // nulls are equal, and a null against a non-null is not.
            if (o == null) return o2 == null;
            if ((o is ListSequenceAcquisitionInfo) && (o2 is ListSequenceAcquisitionInfo))
                return ((ListSequenceAcquisitionInfo)o).Equals((ListSequenceAcquisitionInfo)o2);
            // When either argument is of another type, o's own Equals decides, so the result can
            // depend on argument order.
            return o.Equals(o2);
        }

        /// <summary>
        /// Checks if the object is equal to the current instance
        /// </summary>
        /// <param name="obj">object to test</param>
        /// <returns>true if equal, false othrwise</returns>
        public override bool Equals(object obj)
        {
            ListSequenceAcquisitionInfo test = obj as ListSequenceAcquisitionInfo;

            // Past these two checks obj is a ListSequenceAcquisitionInfo, so test is non-null.
            // Doubles are compared with ==, so a NaN field never matches, even when an instance is
            // compared with itself.
            if (obj == null) return false;

            if (!(obj is ListSequenceAcquisitionInfo)) return false;

            {
                bool returnValue = true;

                returnValue &= AcquisitionId == test.AcquisitionId;

                returnValue &= AcquisitionTime == test.AcquisitionTime;

                returnValue &= SampleTime == test.SampleTime;

                if (PowerAccumulationInfo == null && test.PowerAccumulationInfo != null ||
                     PowerAccumulationInfo != null && test.PowerAccumulationInfo == null)
                {
                    return false;
                }

                // Only the first min(NumPowerAccumulations, array length) elements take part, and
                // a null array counts as size 0. For example, NumPowerAccumulations 1 with a
                // two-element array gives size 1. NumPowerAccumulations 2 with a two-element array
                // gives 2, so those two instances compare unequal at the next check.
                int size = PowerAccumulationInfo != null ?
                            Math.Min(NumPowerAccumulations, PowerAccumulationInfo.Length) :
                            0;
                int testsize = test.PowerAccumulationInfo != null ?
                            Math.Min(test.NumPowerAccumulations, test.PowerAccumulationInfo.Length):
                            0;

                if (testsize != size)
                {
                    return false;
                }

                // After the null check above, both arrays are null or both are non-null, so
                // test.PowerAccumulationInfo cannot be null here when this side's array is not.
                // Arrays of different lengths are unequal even when their first size elements
                // match.
                if (PowerAccumulationInfo != null && test.PowerAccumulationInfo.Length != PowerAccumulationInfo.Length)
                {
                    return false;
                }

                for (int i = 0; i < size; i++)
                {
                    // Elements that are null on this side are skipped, whatever the other side
                    // holds at that index. Non-null elements are compared with
                    // PowerAccumulationInfo's own == operator.
                    if (this.PowerAccumulationInfo[i] != null)
                    {
                        returnValue &= this.PowerAccumulationInfo[i] == test.PowerAccumulationInfo[i];
                    }
                }


                returnValue &= CenterFrequency == test.CenterFrequency;

                returnValue &= ElecAttenuation == test.ElecAttenuation;

                returnValue &= ElecAttBypass == test.ElecAttBypass;

                returnValue &= PreAmpMode == test.PreAmpMode;

                returnValue &= SignalInput == test.SignalInput;

                returnValue &= SourceOutput == test.SourceOutput;

                returnValue &= CaptureType == test.CaptureType;

                returnValue &= IFBW == test.IFBW;

                returnValue &= AcquisitionRecovery == test.AcquisitionRecovery;

                returnValue &= ChannelFilterAlpha == test.ChannelFilterAlpha;

                returnValue &= ChannelFilterBandwidth == test.ChannelFilterBandwidth;

                returnValue &= ChannelFilterDelay == test.ChannelFilterDelay;

                returnValue &= ChannelFilterShape == test.ChannelFilterShape;

                returnValue &= ChannelFilterTapCount == test.ChannelFilterTapCount;

                // Taps must be both null or both non-null, and then of equal length, before any
                // tap value is compared.
                if (ChannelFilterTaps == null && test.ChannelFilterTaps != null ||
                    ChannelFilterTaps != null && test.ChannelFilterTaps == null)
                {
                    return false;
                }

                if (ChannelFilterTaps != null && test.ChannelFilterTaps != null)
                {
                    if (ChannelFilterTaps.Length != test.ChannelFilterTaps.Length) return false;
                }

                if (ChannelFilterTaps != null)
                {
                    // The loop stops at the first mismatch, since returnValue is already false by
                    // then.
                    for (int i = 0; i < ChannelFilterTaps.Length && returnValue; i++)
                    {
                        returnValue &= (ChannelFilterTaps[i] == test.ChannelFilterTaps[i]);
                    }
                }

                returnValue &= (TriggerSource == test.TriggerSource);

                returnValue &= TriggerLevel == test.TriggerLevel;

                returnValue &= TriggerDelay == test.TriggerDelay;

                returnValue &= TriggerSlope == test.TriggerSlope;

                returnValue &= TriggerGlitchMaskHigh == test.TriggerGlitchMaskHigh;

                returnValue &= TriggerGlitchMaskLow == test.TriggerGlitchMaskLow;

                returnValue &= TriggerTimeout == test.TriggerTimeout;

                returnValue &= TriggerHoldoff == test.TriggerHoldoff;

                returnValue &= Trigger1Output == test.Trigger1Output;

                returnValue &= Trigger1OutputPolarity == test.Trigger1OutputPolarity;

                returnValue &= Trigger2Output == test.Trigger2Output;

                returnValue &= Trigger2OutputPolarity == test.Trigger2OutputPolarity;

                returnValue &= Trigger3Output == test.Trigger3Output;

                returnValue &= Trigger3OutputPolarity == test.Trigger3OutputPolarity;

                returnValue &= Trigger4Output == test.Trigger4Output;

                returnValue &= Trigger4OutputPolarity == test.Trigger4OutputPolarity;

                returnValue &= InternalTriggerOutput == test.InternalTriggerOutput;

                returnValue &= ExternalRxInSwitch == test.ExternalRxInSwitch;

                returnValue &= ExternalRxPreampOn == test.ExternalRxPreampOn;

                returnValue &= AutoFeGain == test.AutoFeGain;

                // A null FrontEndSetup equals only a null one. Otherwise FrontEndSetup's own
                // Equals decides.
                returnValue &= FrontEndSetup == null ? test.FrontEndSetup == null : FrontEndSetup.Equals(test.FrontEndSetup);

                returnValue &= SignalPathOptimization == test.SignalPathOptimization;

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the object has code
        /// </summary>
        /// <returns>hash code, unique per value</returns>
        public override int GetHashCode()
        {
            // Field hashes are combined by XOR, so the order of the terms does not matter.
            // FrontEndSetup is left out, which can only add collisions.
            int hash = 0;
            
            hash ^= AcquisitionId.GetHashCode();
            hash ^= AcquisitionTime.GetHashCode();
            hash ^= SampleTime.GetHashCode();
            
            hash ^= NumPowerAccumulations.GetHashCode();
            if(PowerAccumulationInfo != null) hash ^= this.PowerAccumulationInfo.Length.GetHashCode();

            hash ^= CenterFrequency.GetHashCode();
            hash ^= ElecAttenuation.GetHashCode();
            hash ^= ElecAttBypass.GetHashCode();
            hash ^= PreAmpMode.GetHashCode();
            hash ^= SignalInput.GetHashCode();
            hash ^= SourceOutput.GetHashCode();
            hash ^= CaptureType.GetHashCode();
            hash ^= IFBW.GetHashCode();
            hash ^= AcquisitionRecovery.GetHashCode();
            hash ^= ChannelFilterAlpha.GetHashCode();
            hash ^= ChannelFilterBandwidth.GetHashCode();
            hash ^= ChannelFilterDelay.GetHashCode();
            hash ^= ChannelFilterShape.GetHashCode();
            hash ^= ChannelFilterTapCount.GetHashCode();
            if(ChannelFilterTaps != null) hash ^= this.ChannelFilterTaps.Length.GetHashCode();
            hash ^= TriggerSource.GetHashCode();
            hash ^= TriggerLevel.GetHashCode();
            hash ^= TriggerDelay.GetHashCode();
            hash ^= TriggerSlope.GetHashCode();
            hash ^= TriggerGlitchMaskHigh.GetHashCode();
            hash ^= TriggerGlitchMaskLow.GetHashCode();
            hash ^= TriggerTimeout.GetHashCode();
            hash ^= TriggerHoldoff.GetHashCode();
            hash ^= Trigger1Output.GetHashCode();
            hash ^= Trigger1OutputPolarity.GetHashCode();
            hash ^= Trigger2Output.GetHashCode();
            hash ^= Trigger2OutputPolarity.GetHashCode();
            hash ^= Trigger3Output.GetHashCode();
            hash ^= Trigger3OutputPolarity.GetHashCode();
            hash ^= Trigger4Output.GetHashCode();
            hash ^= Trigger4OutputPolarity.GetHashCode();
            hash ^= InternalTriggerOutput.GetHashCode();
            hash ^= ExternalRxInSwitch.GetHashCode();
            hash ^= ExternalRxPreampOn.GetHashCode();
            hash ^= AutoFeGain.GetHashCode();
            hash ^= SignalPathOptimization.GetHashCode();

            return (hash);
        }

        #endregion

        #region Constructor


        /// <summary>
        /// Constructor
        /// </summary>
        public ListSequenceAcquisitionInfo()
        {
            AcquisitionId = new Guid();
            // With these defaults, an acquisition of 0.001 s at a sample time of 800e-9 s spans
            // 1250 sample periods.
            AcquisitionTime = 0.001;
            AcquisitionRecovery = 0.00025;
            CaptureType = CaptureType.IQPairs;
            CenterFrequency = 1e9;
            ChannelFilterShape = ChannelFilterShapeEnum.None;
            ElecAttBypass = true;
            ElecAttenuation = 0;
            IFBW = 1e6;
            NumPowerAccumulations = 1;
            // NumPowerAccumulations must be assigned first. With its value of 1 the array has
            // exactly the one slot filled on the next line.
            PowerAccumulationInfo = new PowerAccumulationInfo[NumPowerAccumulations];
            PowerAccumulationInfo[0] = new PowerAccumulationInfo();
            SampleTime = 800e-9;
            TriggerSource = TriggerSource.Free;
            TriggerSlope = TriggerSlope.Positive;
            ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            ExternalRxPreampOn = false;
            AutoFeGain = 0;
            SignalPathOptimization = SignalPathOptimizationMode.Auto;
        }


        #endregion

        #region Serialization

        /// <summary>
        /// Deserializing Constructor
        /// </summary>
        /// <param name="info">serialized data</param>
        /// <param name="context">streaming context</param>
        public ListSequenceAcquisitionInfo(System.Runtime.Serialization.SerializationInfo info,
                                                    System.Runtime.Serialization.StreamingContext context)
        {

            // Every key up to ExternalRxPreampOn is required, and a missing one throws out of this
            // constructor. Values are assigned through the properties, none of which check ranges.
            AcquisitionId = (Guid)info.GetValue("ListSequenceAcquisitionInfo+AcquisitionId", typeof(Guid));

            AcquisitionTime = (double)info.GetValue("ListSequenceAcquisitionInfo+AcquisitionTime", typeof(double));

            SampleTime = (double)info.GetValue("ListSequenceAcquisitionInfo+SampleTime", typeof(double));

            NumPowerAccumulations = (int)info.GetValue("ListSequenceAcquisitionInfo+NumPowerAccumulations", typeof(int));

            PowerAccumulationInfo = (PowerAccumulationInfo[])info.GetValue("ListSequenceAcquisitionInfo+PowerAccumulationInfo", typeof(PowerAccumulationInfo[]));

            CenterFrequency = (double)info.GetValue("ListSequenceAcquisitionInfo+CenterFrequency", typeof(double));

            ElecAttenuation = (double)info.GetValue("ListSequenceAcquisitionInfo+ElecAttenuation", typeof(double));

            ElecAttBypass = (bool)info.GetValue("ListSequenceAcquisitionInfo+ElecAttBypass", typeof(bool));

            this.PreAmpMode = (PreAmpMode)info.GetValue("ListSequenceAcquisitionInfo+PreAmpMode", typeof(PreAmpMode));

            this.SignalInput = (SignalInput)info.GetValue("ListSequenceAcquisitionInfo+SignalInput", typeof(SignalInput));

            SourceOutput = (QUAVIRIXSourceRFIO)info.GetValue("ListSequenceAcquisitionInfo+SourceOutput", typeof(QUAVIRIXSourceRFIO));

            this.CaptureType = (CaptureType)info.GetValue("ListSequenceAcquisitionInfo+CaptureType", typeof(CaptureType));

            IFBW = (double)info.GetValue("ListSequenceAcquisitionInfo+IFBW", typeof(double));

            AcquisitionRecovery = (double)info.GetValue("ListSequenceAcquisitionInfo+AcquisitionRecovery", typeof(double));

            ChannelFilterAlpha = (double)info.GetValue("ListSequenceAcquisitionInfo+ChannelFilterAlpha", typeof(double));

            ChannelFilterBandwidth = (double)info.GetValue("ListSequenceAcquisitionInfo+ChannelFilterBandwidth", typeof(double));

            ChannelFilterDelay = (double)info.GetValue("ListSequenceAcquisitionInfo+ChannelFilterDelay", typeof(double));

            ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("ListSequenceAcquisitionInfo+ChannelFilterShape", typeof(ChannelFilterShapeEnum));

            ChannelFilterTapCount = (int)info.GetValue("ListSequenceAcquisitionInfo+ChannelFilterTapCount", typeof(int));

            // Null is a valid stored value. ToString writes it as an empty field, and Equals
            // accepts it only against another null.
            ChannelFilterTaps = (double[])info.GetValue("ListSequenceAcquisitionInfo+ChannelFilterTaps", typeof(double[]));

            this.TriggerSource = (TriggerSource)info.GetValue("ListSequenceAcquisitionInfo+TriggerSource", typeof(TriggerSource));

            TriggerLevel = (double)info.GetValue("ListSequenceAcquisitionInfo+TriggerLevel", typeof(double));

            TriggerDelay = (double)info.GetValue("ListSequenceAcquisitionInfo+TriggerDelay", typeof(double));

            this.TriggerSlope = (TriggerSlope)info.GetValue("ListSequenceAcquisitionInfo+TriggerSlope", typeof(TriggerSlope));

            TriggerGlitchMaskHigh = (double)info.GetValue("ListSequenceAcquisitionInfo+TriggerGlitchMaskHigh", typeof(double));

            TriggerGlitchMaskLow = (double)info.GetValue("ListSequenceAcquisitionInfo+TriggerGlitchMaskLow", typeof(double));

            TriggerTimeout = (double)info.GetValue("ListSequenceAcquisitionInfo+TriggerTimeout", typeof(double));

            TriggerHoldoff = (double)info.GetValue("ListSequenceAcquisitionInfo+TriggerHoldoff", typeof(double));

            Trigger1Output = (TriggerOutType)info.GetValue("ListSequenceAcquisitionInfo+Trigger1Output", typeof(TriggerOutType));

            Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("ListSequenceAcquisitionInfo+Trigger1OutputPolarity", typeof(TriggerOutPolarity));

            InternalTriggerOutput = (bool)info.GetValue("ListSequenceAcquisitionInfo+InternalTriggerOutput", typeof(bool));

            ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("ListSequenceAcquisitionInfo+ExternalRxInSwitch", typeof(ExternalSignalInput));

            ExternalRxPreampOn = (bool)info.GetValue("ListSequenceAcquisitionInfo+ExternalRxPreampOn", typeof(bool));

            // AutoFeGain, the extra trigger outputs and SignalPathOptimization may be absent from
            // the stream, and each falls back to a default instead of failing the whole object.
            // Any exception from GetValue takes the fallback, not only a missing key.
            try
            {
                AutoFeGain = (double)info.GetValue("ListSequenceAcquisitionInfo+AutoFeGain", typeof(double));
            }
            catch
            {
                AutoFeGain = 0;
            }
            // All six extra trigger output values are read in one block. A failure on any key
            // resets all six to Off and Positive, including those already read.
            try
            {
                Trigger2Output = (TriggerOutType)info.GetValue("ListSequenceAcquisitionInfo+Trigger2Output", typeof(TriggerOutType));

                Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("ListSequenceAcquisitionInfo+Trigger2OutputPolarity", typeof(TriggerOutPolarity));

                Trigger3Output = (TriggerOutType)info.GetValue("ListSequenceAcquisitionInfo+Trigger3Output", typeof(TriggerOutType));

                Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue("ListSequenceAcquisitionInfo+Trigger3OutputPolarity", typeof(TriggerOutPolarity));

                Trigger4Output = (TriggerOutType)info.GetValue("ListSequenceAcquisitionInfo+Trigger4Output", typeof(TriggerOutType));

                Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue("ListSequenceAcquisitionInfo+Trigger4OutputPolarity", typeof(TriggerOutPolarity));

            }
            catch
            {
                // These are the values set when any of the six extra trigger output keys cannot be
                // read.
                Trigger2Output = TriggerOutType.Off;
                Trigger2OutputPolarity = TriggerOutPolarity.Positive;
                Trigger3Output = TriggerOutType.Off;
                Trigger3OutputPolarity = TriggerOutPolarity.Positive;
                Trigger4Output = TriggerOutType.Off;
                Trigger4OutputPolarity = TriggerOutPolarity.Positive;
            }

            // A missing or unreadable value falls back to Auto, the same default the parameterless
            // constructor sets.
            try
            {
                SignalPathOptimization = (SignalPathOptimizationMode)info.GetValue("ListSequenceAcquisitionInfo+SignalPathOptimization", typeof(SignalPathOptimizationMode));
            }
            catch
            {
                SignalPathOptimization = SignalPathOptimizationMode.Auto;
            }
        }

        /// <summary>
        /// Serialization hook
        /// </summary>
        /// <param name="info">where to store this object's data</param>
        /// <param name="context">streaming context</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                    System.Runtime.Serialization.StreamingContext context)
        {

            // Key names must match the deserializing constructor character for character.
            // FrontEndSetup has no key, so an instance built by that constructor leaves it null.
            info.AddValue("ListSequenceAcquisitionInfo+AcquisitionId", AcquisitionId);

            info.AddValue("ListSequenceAcquisitionInfo+AcquisitionTime", AcquisitionTime);

            info.AddValue("ListSequenceAcquisitionInfo+SampleTime", SampleTime);

            info.AddValue("ListSequenceAcquisitionInfo+NumPowerAccumulations", NumPowerAccumulations);

            info.AddValue("ListSequenceAcquisitionInfo+PowerAccumulationInfo", PowerAccumulationInfo);

            info.AddValue("ListSequenceAcquisitionInfo+CenterFrequency", CenterFrequency);

            info.AddValue("ListSequenceAcquisitionInfo+ElecAttenuation", ElecAttenuation);

            info.AddValue("ListSequenceAcquisitionInfo+ElecAttBypass", ElecAttBypass);

            info.AddValue("ListSequenceAcquisitionInfo+PreAmpMode", this.PreAmpMode);

            info.AddValue("ListSequenceAcquisitionInfo+SignalInput", this.SignalInput);

            info.AddValue("ListSequenceAcquisitionInfo+SourceOutput", SourceOutput);

            info.AddValue("ListSequenceAcquisitionInfo+CaptureType", this.CaptureType);

            info.AddValue("ListSequenceAcquisitionInfo+IFBW", IFBW);

            info.AddValue("ListSequenceAcquisitionInfo+AcquisitionRecovery", AcquisitionRecovery);

            info.AddValue("ListSequenceAcquisitionInfo+ChannelFilterAlpha", ChannelFilterAlpha);

            info.AddValue("ListSequenceAcquisitionInfo+ChannelFilterBandwidth", ChannelFilterBandwidth);

            info.AddValue("ListSequenceAcquisitionInfo+ChannelFilterDelay", ChannelFilterDelay);

            info.AddValue("ListSequenceAcquisitionInfo+ChannelFilterShape", ChannelFilterShape);

            info.AddValue("ListSequenceAcquisitionInfo+ChannelFilterTapCount", ChannelFilterTapCount);

            info.AddValue("ListSequenceAcquisitionInfo+ChannelFilterTaps", ChannelFilterTaps);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerSource", this.TriggerSource);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerLevel", TriggerLevel);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerDelay", TriggerDelay);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerSlope", this.TriggerSlope);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerGlitchMaskHigh", TriggerGlitchMaskHigh);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerGlitchMaskLow", TriggerGlitchMaskLow);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerTimeout", TriggerTimeout);

            info.AddValue("ListSequenceAcquisitionInfo+TriggerHoldoff", TriggerHoldoff);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger1Output", Trigger1Output);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger1OutputPolarity", Trigger1OutputPolarity);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger2Output", Trigger2Output);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger2OutputPolarity", Trigger2OutputPolarity);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger3Output", Trigger3Output);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger3OutputPolarity", Trigger3OutputPolarity);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger4Output", Trigger4Output);

            info.AddValue("ListSequenceAcquisitionInfo+Trigger4OutputPolarity", Trigger4OutputPolarity);

            info.AddValue("ListSequenceAcquisitionInfo+InternalTriggerOutput", InternalTriggerOutput);

            info.AddValue("ListSequenceAcquisitionInfo+ExternalRxInSwitch", ExternalRxInSwitch);

            info.AddValue("ListSequenceAcquisitionInfo+ExternalRxPreampOn", ExternalRxPreampOn);

            info.AddValue("ListSequenceAcquisitionInfo+AutoFeGain", AutoFeGain);

            info.AddValue("ListSequenceAcquisitionInfo+SignalPathOptimization", SignalPathOptimization);

        }

        #endregion

    }
}
