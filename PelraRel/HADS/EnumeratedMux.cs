using System;

namespace HADS
{
    /// <summary>
    /// A mux whose positions are the values of an enumeration, e.g. the limiter prefilter path
    /// select ("LimiterPrefilterPathSelect"). The mux limits span the enumeration's values.
    /// </summary>
    public class EnumeratedMux<T> : BasicMux where T : struct, Enum
    {
        public EnumeratedMux()
        {
            m_MinMuxValue = int.MaxValue;
            m_MaxMuxValue = int.MinValue;
            foreach (object value in Enum.GetValues(typeof(T)))
            {
                int position = Convert.ToInt32(value);
                m_MinMuxValue = Math.Min(m_MinMuxValue, position);
                m_MaxMuxValue = Math.Max(m_MaxMuxValue, position);
            }
        }

        /// <summary>
        /// Gets or sets the current mux position as an enumeration value.
        /// </summary>
        public new T CurrentMuxValue
        {
            get { return (T)Enum.ToObject(typeof(T), base.CurrentMuxValue); }
            set { base.CurrentMuxValue = Convert.ToInt32(value); }
        }
    }
}
