/*
 * Exposes a Feldspar hardbop accumulator's settings as properties that forward every read and
 * write to the control held by a context. Each accessor stamps "Accumulation" and its own property
 * name onto that context, then passes the whole context to Control.GetValue or Control.SetValue.
 * Channel, State and InstanceName are never touched here, so they travel as the caller left them.
 * The context is held by reference and may be shared with the receiver channel, so the names must
 * be stamped again right before every call, never once up front.
 */
using System;

namespace PelraRel.SAPhysics.IQPairs
{
    /// <summary>
    /// Provides access to the accumulator of the Feldspar hardbop.
    /// </summary>
    public class FeldsparAccumulation
    {

        /// <summary>
        /// Accumulation modes.
        /// </summary>
        public enum FeldsparAccumulationModeEnum
        {
            /// <summary>
            /// No accumulation.
            /// </summary>
            Off,

            /// <summary>
            /// Calculates the vector average.
            /// </summary>
            VectorAverage,

            /// <summary>
            /// Creates a histogram.
            /// </summary>
            Histogram
        }

        /// <summary>
        /// Not copied: when FeldsparReceiverChannel.Accumulation creates this wrapper, this is the
        /// channel's own context, so names written here stay in it until the channel's next
        /// accessor overwrites them, and the reverse.
        /// </summary>
        private FeldsparHardbopContext m_feldsparHardbopContext;

        /// <summary>
        /// Constructor
        /// </summary>
        public FeldsparAccumulation(FeldsparHardbopContext contextIn)
        {
            // There is no null check, so a null context only fails at the first accessor, as a
            // NullReferenceException on the ClassName assignment.
            m_feldsparHardbopContext = contextIn;
        }



        /// <summary>
        /// Controls what type of accumulation is to be performed on the data.
        /// </summary>
        public FeldsparAccumulationModeEnum Mode
        {
            get
            {
                // The class name is written again even though the channel set it when creating
                // this wrapper, because any channel accessor called since then leaves
                // "ReceiverChannel" in the shared context.
                m_feldsparHardbopContext.ClassName = "Accumulation";
                // ClassName and PropertyName together are what the context's Equals and
                // GetHashCode compare, so this pair is the key the request is identified by.
                m_feldsparHardbopContext.PropertyName = "Mode";
                // Both names must be set before GetValue runs, because the control receives only
                // this context object and reads the target from it.
                return (FeldsparAccumulationModeEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "Mode";
                // The enum value is passed boxed as an object, so the receiving control sees its
                // enum type.
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Size in bits of the counters for each bin in the histogram.
        /// </summary>
        public Int32 HistogramCounterSize
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramCounterSize";
                // The unbox requires a boxed Int32, so a boxed Int64 or Double coming back would
                // throw InvalidCastException instead of converting.
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramCounterSize";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Out of range samples are ignored or clipped, 
        /// and record counted in the overflow status
        /// </summary>
        public Boolean HistogramOutOfRange
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramOutOfRange";
                // The returned object must be a boxed Boolean; a null return throws
                // NullReferenceException on unboxing.
                return (Boolean)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramOutOfRange";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Converted to byte, shift count is 8 - size 
        /// </summary>
        public Int32 HistogramISize
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramISize";
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramISize";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Subtracted before size conversion.
        /// </summary>
        public Int32 HistogramIGain
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramIGain";
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramIGain";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Relative to signed zero
        /// </summary>
        public Double HistogramIOffset
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramIOffset";
                // This needs a boxed Double, so a boxed Int32 such as 0 would throw
                // InvalidCastException rather than becoming 0.0.
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramIOffset";
                // A setter call changes the names in the shared context permanently, so a later
                // read through the channel's context still carries "HistogramIOffset" until
                // something stamps over it.
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Converted to byte, shift count is 8 - size 
        /// </summary>
        public Int32 HistogramQSize
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramQSize";
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramQSize";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Subtracted before size conversion 
        /// </summary>
        public Int32 HistogramQGain
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramQGain";
                return (Int32)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramQGain";
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }

        /// <summary>
        /// Relative to signed zero 
        /// </summary>
        public Double HistogramQOffset
        {
            get
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramQOffset";
                return (Double)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
            }
            set
            {
                m_feldsparHardbopContext.ClassName = "Accumulation";
                m_feldsparHardbopContext.PropertyName = "HistogramQOffset";
                // Like every setter here, this leaves the context's names at
                // "Accumulation"/"HistogramQOffset" after the call, which is why no accessor can
                // rely on names left by an earlier one.
                m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
            }
        }
    }
}
