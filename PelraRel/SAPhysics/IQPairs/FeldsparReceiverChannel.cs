using System;

namespace PelraRel.SAPhysics.IQPairs
{
    /// <summary>
    /// Receiver Channel Interface.
    /// </summary>
    public class FeldsparReceiverChannel
    {
        /// <summary>
        /// This single context is handed to the accumulation wrapper, so both modify one object.
        /// Each filter wrapper gets its own copy (see WrapperContext).
        /// </summary>
        private FeldsparHardbopContext m_feldsparHardbopContext;

        #region Constants
        /// <summary>
        /// Defines the datatype for physics instances
        /// </summary>
        public enum FeldsparDataTypesEnum
        {
            /// <summary>
            /// I and Q data
            /// </summary>
            Complex,

            /// <summary>
            /// Phase angle and magnitude
            /// </summary>
            Polar,

            /// <summary>
            /// Logarithmic magnitude and phase
            /// </summary>
            Log,

            /// <summary>
            /// Magnitude squared
            /// </summary>
            MagnitudeSquared
        }

        /// <summary>
        /// Selects the specified channel or both
        /// </summary>
        public enum FeldsparDataSelectionEnum
        {
            /// <summary>
            /// No data.
            /// </summary>
            Off,

            /// <summary>
            /// The real i data.
            /// </summary>
            RealI,

            /// <summary>
            /// The real q data.
            /// </summary>
            RealQ,
            
            /// <summary>
            /// Both.
            /// </summary>
            Complex
        }

        /// <summary>
        /// Trigger modes
        /// </summary>
        public enum FeldsparTriggerModesEnum
        {
            /// <summary>
            /// Once, after a start. 
            /// </summary>
            PerStart,

            /// <summary>
            /// Every capture
            /// </summary>
            PerCapture,

            /// <summary>
            /// Every block
            /// </summary>
            PerBlock
        }

        /// <summary>
        /// Trigger slopes
        /// </summary>
        public enum FeldsparTriggerSlopesEnum
        {
            /// <summary>
            /// Positive slope
            /// </summary>
            Positive,

            /// <summary>
            /// Negative slope
            /// </summary>
            Negative
        }

        /// <summary>
        /// Trigger sources available
        /// </summary>
        public enum FeldsparTriggerSourcesEnum
        {
            /// <summary>
            /// Off
            /// </summary>
            Off,

            /// <summary>
            /// External trigger
            /// </summary>
            External,

            /// <summary>
            /// ADC level trigger I
            /// </summary>
            AdcI,

            /// <summary>
            /// ADC level trigger Q
            /// </summary>
            AdcQ,

            /// <summary>
            /// Step cal trigger
            /// </summary>
            StepCal,

            /// <summary>
            /// Automatic trigger.
            /// </summary>
            Auto,

            /// <summary>
            /// Magnitude trigger.
            /// </summary>
            Magnitude,

            /// <summary>
            /// ADC level trigger I
            /// </summary>
            LevelI,

            /// <summary>
            /// ADC level trigger Q
            /// </summary>
            LevelQ
        }

        /// <summary>
        /// Data sample sizes
        /// </summary>
        public enum FeldsparDataSizesEnum
        {
            /// <summary>
            /// 32 bits
            /// </summary>
            Size32Bits,

            /// <summary>
            /// 64 bits
            /// </summary>
            Size64Bits
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public FeldsparReceiverChannel(FeldsparHardbopContext contextIn)
        {
            // No copy is made: the channel and its accumulation wrapper change this same
            // instance.
            m_feldsparHardbopContext = contextIn;
        }

        /// <summary>
        /// A copy of the context for one filter wrapper, on the same control, state and channel,
        /// so later accessors on this channel cannot change the names the wrapper uses.
        /// </summary>
        private FeldsparHardbopContext WrapperContext()
        {
            FeldsparHardbopContext context = new FeldsparHardbopContext(m_feldsparHardbopContext.Control);
            context.State = m_feldsparHardbopContext.State;
            context.Channel = m_feldsparHardbopContext.Channel;
            return context;
        }

        #region Reset Channel Properties
        /// <summary>
        /// Gets the accumulation instance
        /// </summary>
        public FeldsparAccumulation Accumulation
        {
            get
            {
                // The instance name is cleared before passing the context on, so accumulation
                // requests don't carry a filter instance name.
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.ClassName = "Accumulation";
                // Each get makes a new wrapper over the same context rather than caching one.
                return new FeldsparAccumulation(m_feldsparHardbopContext);
            }
        }

        /// <summary>
        /// Addition of an option that allows a single capture on each arm command, rearms for the next block.  
        /// It's just like a continuous mode where the block addresses do not continue.
        /// </summary>
        public Boolean AutoDataOutput
        {
            get
            {
                // The instance name is cleared so the request carries no filter instance name.
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "AutoDataOutput";
                m_feldsparHardbopContext.InstanceName = "";
                // Unboxing requires a boxed Boolean from the controller.
                return (Boolean)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "AutoDataOutput";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the block size.
        /// </summary>
        public Int32 BlockSize
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "BlockSize";
                m_feldsparHardbopContext.InstanceName = "";
                // Unboxing requires a boxed Int32 from the controller.
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "BlockSize";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// The number of blocks per capture.
        /// </summary>
        public Int32 BlocksPerCapture
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "BlocksPerCapture";
                m_feldsparHardbopContext.InstanceName = "";
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "BlocksPerCapture";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// The center frequency in Hz - must be between 0 and the Input Sample Rate
        /// </summary>
        public Double CenterFrequency
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "CenterFrequency";
                m_feldsparHardbopContext.InstanceName = "";
                // Unboxing requires a boxed Double from the controller.
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "CenterFrequency";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets the channel filter
        /// </summary>
        public FeldsparFilter ChannelFilter
        {
            get
            {
                // The instance name picks which filter the request targets. The wrapper holds its
                // own copy of the context, so calling InputFilter afterwards leaves it unchanged.
                FeldsparHardbopContext context = WrapperContext();
                context.ClassName = "Filter";
                context.InstanceName = "ChannelFilter";
                return new FeldsparFilter(context);
            }
        }

        /// <summary>
        /// Don't care about start trigger.  
        /// </summary>
        public Boolean ContinuousMode
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "ContinuousMode";
                m_feldsparHardbopContext.InstanceName = "";
                return (Boolean)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "ContinuousMode";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Sets the data sample size - Only works with a single Channel, not in complex mode or dual channel mode.
        /// </summary>
        public FeldsparDataSizesEnum DataSampleSize
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "DataSampleSize";
                m_feldsparHardbopContext.InstanceName = "";
                // The unboxing cast throws InvalidCastException unless the controller returns
                // exactly this enum type.
                return (FeldsparDataSizesEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "DataSampleSize";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Not used by Log modes, default for each data type is set, can be set after data
        /// type to scale 16 bit data to floating point levels.
        /// </summary>
        public Double DataScaleFactor
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "DataScaleFactor";
                m_feldsparHardbopContext.InstanceName = "";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "DataScaleFactor";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Sets whether data in the DataBlock FIFO is discarded or kept if the FIFO is full
        /// </summary>
        public Boolean FifoMode
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "FifoMode";
                m_feldsparHardbopContext.InstanceName = "";
                return (Boolean)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "FifoMode";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the data selection for use with the channel.
        /// </summary>
        public FeldsparDataSelectionEnum InputDataSelect
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "InputDataSelect";
                m_feldsparHardbopContext.InstanceName = "";
                return (FeldsparDataSelectionEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "InputDataSelect";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// A wide filter in the input path before the DDC
        /// Please see the overview for more details of the resampling functionality.
        /// </summary>
        public FeldsparFilter InputFilter
        {
            get
            {
                // The instance name picks the input filter, in a copy of the context of its own.
                FeldsparHardbopContext context = WrapperContext();
                context.ClassName = "Filter";
                context.InstanceName = "InputFilter";
                return new FeldsparFilter(context);
            }
        }

        /// <summary>
        /// The input sample rate in Hz.
        /// </summary>
        public Double InputSampleRate
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "InputSampleRate";
                m_feldsparHardbopContext.InstanceName = "";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "InputSampleRate";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Sets the overall channel data output type.
        /// </summary>
        public FeldsparDataTypesEnum OutputDataType
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "OutputDataType";
                m_feldsparHardbopContext.InstanceName = "";
                return (FeldsparDataTypesEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "OutputDataType";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the sample rate of the data exiting the channel
        /// </summary>
        public Double SampleRate
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "SampleRate";
                m_feldsparHardbopContext.InstanceName = "";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "SampleRate";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Trigger and data collection are disabled until arm command is sent.
        /// </summary>
        public Boolean TriggerArmRequired
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerArmRequired";
                m_feldsparHardbopContext.InstanceName = "";
                return (Boolean)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerArmRequired";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Number of sample clocks to delay trigger firing.
        /// </summary>
        public Int32 TriggerDelay
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerDelay";
                m_feldsparHardbopContext.InstanceName = "";
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerDelay";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Level/Magnitude trigger modes only.
        /// Number of sample clocks after most recent level/magnitude trigger before another trigger can fire.
        /// This is the number of level triggers is reduced by this factor and removes any false level triggers.
        /// </summary>
        public UInt32 TriggerHoldoff
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerHoldoff";
                m_feldsparHardbopContext.InstanceName = "";
                // Unboxing requires a boxed UInt32; a boxed Int32 throws InvalidCastException.
                return (UInt32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerHoldoff";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Level trigger hysteresis, used only in Level Trigger modes
        /// </summary>
        public Double TriggerHysteresis
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerHysteresis";
                m_feldsparHardbopContext.InstanceName = "";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerHysteresis";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Level trigger level, used only in Level Trigger modes
        /// </summary>
        public Double TriggerLevel
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerLevel";
                m_feldsparHardbopContext.InstanceName = "";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerLevel";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Number of consecutive samples over threshold (or under for negative slope) 
        /// before the trigger is fired.
        /// </summary>
        public Int32 TriggerLevelStable
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerLevelStable";
                m_feldsparHardbopContext.InstanceName = "";
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerLevelStable";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the trigger mode for repeated capture
        /// </summary>
        public FeldsparTriggerModesEnum TriggerMode
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerMode";
                m_feldsparHardbopContext.InstanceName = "";
                // The unboxing cast throws InvalidCastException unless the controller returns
                // exactly this enum type.
                return (FeldsparTriggerModesEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerMode";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Number of samples between start of one block and start of the next
        /// If set to less than block size, blocks will overlap
        /// Default value is set to block time, but can be changed at any time
        /// </summary>
        public Int32 TriggerPeriod
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerPeriod";
                m_feldsparHardbopContext.InstanceName = "";
                // Unboxing requires a boxed Int32 from the controller.
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerPeriod";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Trigger slope.
        /// </summary>
        public FeldsparTriggerSlopesEnum TriggerSlope
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerSlope";
                m_feldsparHardbopContext.InstanceName = "";
                return (FeldsparTriggerSlopesEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerSlope";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Trigger source selection
        /// </summary>
        public FeldsparTriggerSourcesEnum TriggerSource
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerSource";
                m_feldsparHardbopContext.InstanceName = "";
                return (FeldsparTriggerSourcesEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "ReceiverChannel";
                m_feldsparHardbopContext.PropertyName = "TriggerSource";
                m_feldsparHardbopContext.InstanceName = "";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }
        #endregion
    }
}
