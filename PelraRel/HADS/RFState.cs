using System;
using System.Collections.Generic;
using System.Globalization;

namespace HADS
{
    /// <summary>
    /// One setting of the RF path for the RF model: parameter name to value (attenuation steps,
    /// amplifier settings as numbers, switches as bools). A parameter never set reads as null.
    /// </summary>
    public class RFState
    {
        private Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        public RFState()
        {
        }

        public object this[string parameter]
        {
            get
            {
                object value;
                return (parameter != null && m_Parameters.TryGetValue(parameter, out value)) ? value : null;
            }
            set
            {
                m_Parameters[parameter] = value;
            }
        }

        public IEnumerable<string> Parameters
        {
            get { return m_Parameters.Keys; }
        }

        /// <summary>
        /// The numeric value of a parameter: true counts 1 and false 0; a parameter never set
        /// counts 0.
        /// </summary>
        public double GetValue(string parameter)
        {
            object value = this[parameter];
            if (value == null)
                return 0.0;
            if (value is bool)
                return ((bool)value) ? 1.0 : 0.0;
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
