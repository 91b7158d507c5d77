using System;

namespace PelraRel.SAPhysics.IQPairs
{
    /// <summary>
    /// Organises access to a Feldspar filter channel.
    /// </summary>
    public class FeldsparFilter
    {
        /// <summary>
        /// Shape of the filter.
        /// </summary>
        public enum FeldsparFilterShapeEnum
        {
            /// <summary>
            /// No filtering.
            /// </summary>
            None,

            /// <summary>
            /// A raised cosine filter.
            /// </summary>
            RaisedCosine,

            /// <summary>
            /// A root cosine.
            /// </summary>
            RootCosine,

            /// <summary>
            /// Short nyquist
            /// </summary>
            ShortNyquist,

            /// <summary>
            /// Root short nyquist
            /// </summary>
            RootShortNyquist,

            /// <summary>
            /// A gaussian.
            /// </summary>
            Gaussian,

            /// <summary>
            /// User specified taps
            /// </summary>
            Custom,

            /// <summary>
            /// The use Input filter taps
            /// </summary>
            Shared
        }

        /// <summary>
        /// The datatype
        /// </summary>
        public enum FeldsparFilterModeEnum
        {
            /// <summary>
            /// A real (I only) channel filter
            /// </summary>
            Real,

            /// <summary>
            /// A complex (I and Q) channel filter
            /// </summary>
            Complex,

            /// <summary>
            /// Two channel filters, one for I and one for Q.
            /// Only one can be specified, must only be used for decimation rates less than 32.
            /// </summary>
            DualReal,

            /// <summary>
            /// A complex filter to be used in 4:1 decimation mode, allows 8 tap filtering in each I and Q filter.
            /// Can't be used for any other decimation rate levels.
            /// </summary>
            General
        }

        /// <summary>
        /// This context is this filter's own copy from the receiver channel; each accessor restamps
        /// its names. InstanceName is left as the channel set it, which tells ChannelFilter from InputFilter.
        /// </summary>
        private FeldsparHardbopContext m_feldsparHardbopContext;

        /// <summary>
        /// Constructor
        /// </summary>
        public FeldsparFilter(FeldsparHardbopContext contextIn)
        {
            m_feldsparHardbopContext = contextIn;
        }

        /// <summary>
        /// Gets and sets the filter's alpha value.
        /// </summary>
        public Double Alpha
        {
            get
            {
                // The class name is set again, as every accessor restamps the names it sends.
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Alpha";
                // Unboxing requires a boxed Double from the controller.
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Alpha";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// When shape is set to one of the non-custom modes this sets the 3 dB bandwidth of the desired filter.
        /// The target filter response includes both the DAC output filter and the ADC reconstruction filter.
        /// The bandwidth is measure after filtering by both filters, and is adjusted assuming the system sample rate.
        /// </summary>
        public Double Bandwidth
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Bandwidth";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Bandwidth";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the delay.
        /// </summary>
        public Double Delay
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Delay";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Delay";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Enum of the filter modes.
        /// </summary>
        public FeldsparFilterModeEnum Mode
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Mode";
                // The unboxing cast throws InvalidCastException unless the controller returns
                // exactly this enum type.
                return (FeldsparFilterModeEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Mode";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the filter scale
        /// </summary>
        public Double ScaleFactor
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "ScaleFactor";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "ScaleFactor";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the filter shape
        /// </summary>
        public FeldsparFilterShapeEnum Shape
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Shape";
                return (FeldsparFilterShapeEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "Shape";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Gets and sets the number of FIR taps.
        /// </summary>
        public Int32 TapCount
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "TapCount";
                // Unboxing requires a boxed Int32 from the controller.
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Filter";
                m_feldsparHardbopContext.PropertyName = "TapCount";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Sets a custom set of filter taps - only works in custom mode
        /// </summary>
        /// <param name="taps">Array of values</param>
        public void SetCustomFilterTaps(Double[] taps)
        {
            // A null taps array throws NullReferenceException at the Clone call below.
            m_feldsparHardbopContext.ClassName = "Filter";
            m_feldsparHardbopContext.PropertyName = "SetCustomFilterTaps";
            // This marks the request as direct access and resets it afterwards, so later property
            // accessors on the same shared context carry true.
            m_feldsparHardbopContext.IsProperty = false;
            try
            {
                // The clone is passed so later changes to the caller's array do not reach the stored
                // request.
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, taps.Clone());
            }
            finally
            {
                m_feldsparHardbopContext.IsProperty = true;
            }
        }
    }
}
