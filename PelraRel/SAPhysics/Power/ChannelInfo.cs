/*
 * Describes one power measurement channel through two layered interfaces, whose RequestInitString
 * attributes give each setting's default, and implements them in the serializable ChannelInfo
 * class. The class keeps each setting in a private field that starts at the same default, so a new
 * instance already matches the request defaults. Equals and GetHashCode both cover all seven
 * fields in the same order, so two instances with equal settings hash alike. ToString and
 * ParsePropertyFromString form a text round trip. Doubles are written in round-trip format under
 * the invariant culture and read back with the same culture, while enums are written and read by
 * member name.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Power
{
	public interface IChannelInfo1
	{
		[RequestInitString("0")]
		double OffsetFrequency
		{
			get;
			set;
		}

		[RequestInitString("1e6")]
		double Bandwidth
		{
			get;
			set;
		}

		/// <summary>
		/// The enum default is written as Type.Member text, and it matches the m_FilterType
		/// initialiser in ChannelInfo.
		/// </summary>
		[RequestInitString("PowerChannelFilterType.IntegrationBandwidth")]
		PowerChannelFilterType FilterType
		{
			get;
			set;
		}

		/// <summary>
		/// The default alpha is 0.22.
		/// </summary>
		[RequestInitString("0.22")]
		double FilterAlpha
		{
			get;
			set;
		}

		[RequestInitString("PowerRequestFunction.BandPower")]
		PowerRequestFunction Function
		{
			get;
			set;
		}
	}

	/// <summary>
	/// A class named ChannelInfo is generated from this interface.
	/// </summary>
	[AutoGenerateClassFromInterface("ChannelInfo")]
	public interface IChannelInfo2 : IChannelInfo1
	{
		/// <summary>
		/// The defaults are a -3.01 dB point and an occupied bandwidth of 0.99, meaning a fraction
		/// of 99 percent.
		/// </summary>
		[RequestInitString("-3.01")]
		double XdBBandwidth
		{
			get;
			set;
		}

		[RequestInitString("0.99")]
		double OccupiedBandwidthPercent
		{
			get;
			set;
		}
	}

    /// <summary>
    /// The class IChannelInfo2 (with IChannelInfo1 below it) asks to be made from it: one power
    /// measurement channel, its offset, bandwidth, filter and the function measured in it. Starting
    /// values are the interfaces' RequestInitString values. ToString writes one "name=value" line per
    /// setting and ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class ChannelInfo : IChannelInfo2, ICloneable
    {
        /// <summary>
        /// Each initialiser repeats the RequestInitString default of its property. Changing a
        /// default in only one of the two places makes a new ChannelInfo disagree with the request
        /// defaults.
        /// </summary>
        private double m_OffsetFrequency = 0;
        private double m_Bandwidth = 1e6;
        private PowerChannelFilterType m_FilterType = PowerChannelFilterType.IntegrationBandwidth;
        private double m_FilterAlpha = 0.22;
        private PowerRequestFunction m_Function = PowerRequestFunction.BandPower;
        private double m_XdBBandwidth = -3.01;
        private double m_OccupiedBandwidthPercent = 0.99;

        public ChannelInfo()
        {
        }

        public double OffsetFrequency { get { return m_OffsetFrequency; } set { m_OffsetFrequency = value; } }
        public double Bandwidth { get { return m_Bandwidth; } set { m_Bandwidth = value; } }
        public PowerChannelFilterType FilterType { get { return m_FilterType; } set { m_FilterType = value; } }
        public double FilterAlpha { get { return m_FilterAlpha; } set { m_FilterAlpha = value; } }
        public PowerRequestFunction Function { get { return m_Function; } set { m_Function = value; } }
        public double XdBBandwidth { get { return m_XdBBandwidth; } set { m_XdBBandwidth = value; } }
        public double OccupiedBandwidthPercent { get { return m_OccupiedBandwidthPercent; } set { m_OccupiedBandwidthPercent = value; } }

        /// <summary>
        /// Every field is a double or an enum, so the memberwise copy shares nothing with the
        /// original, and changing the clone leaves the source untouched.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            ChannelInfo other = obj as ChannelInfo;
            if (other == null)
                return false;
            // Doubles are compared with ==, so equality is exact: two values that differ only in
            // their last bit make the instances unequal.
            return m_OffsetFrequency == other.m_OffsetFrequency
                && m_Bandwidth == other.m_Bandwidth
                && m_FilterType == other.m_FilterType
                && m_FilterAlpha == other.m_FilterAlpha
                && m_Function == other.m_Function
                && m_XdBBandwidth == other.m_XdBBandwidth
                && m_OccupiedBandwidthPercent == other.m_OccupiedBandwidthPercent;
        }

        public override int GetHashCode()
        {
            // The fields are folded in the same order Equals uses, with a multiplier of 31. For
            // example, if every field hash were 1, the first two steps would give 0*31+1 = 1 and
            // then 1*31+1 = 32. Overflow wraps, because C# arithmetic is unchecked by default.
            int hash = 0;
            hash = hash * 31 + m_OffsetFrequency.GetHashCode();
            hash = hash * 31 + m_Bandwidth.GetHashCode();
            hash = hash * 31 + m_FilterType.GetHashCode();
            hash = hash * 31 + m_FilterAlpha.GetHashCode();
            hash = hash * 31 + m_Function.GetHashCode();
            hash = hash * 31 + m_XdBBandwidth.GetHashCode();
            hash = hash * 31 + m_OccupiedBandwidthPercent.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The R format under the invariant culture writes text that double.Parse turns back
            // into the same value, whatever the machine's decimal separator. For example, the
            // default bandwidth becomes 1000000 and the default alpha becomes 0.22.
            sb.AppendLine("OffsetFrequency=" + m_OffsetFrequency.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Bandwidth=" + m_Bandwidth.ToString("R", CultureInfo.InvariantCulture));
            // The enum is written by its member name, which is the form Enum.Parse in
            // ParsePropertyFromString expects.
            sb.AppendLine("FilterType=" + m_FilterType.ToString());
            sb.AppendLine("FilterAlpha=" + m_FilterAlpha.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Function=" + m_Function.ToString());
            sb.AppendLine("XdBBandwidth=" + m_XdBBandwidth.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("OccupiedBandwidthPercent=" + m_OccupiedBandwidthPercent.ToString("R", CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            // Each call sets one field and leaves the others as they are. A null name matches no
            // case and is also ignored. Malformed number text makes double.Parse throw. Enum.Parse
            // matches names case-sensitively and throws on a name the enum lacks, and in either
            // case the field keeps its old value.
            switch (name)
            {
                case "OffsetFrequency": m_OffsetFrequency = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Bandwidth": m_Bandwidth = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "FilterType": m_FilterType = (PowerChannelFilterType)Enum.Parse(typeof(PowerChannelFilterType), val); break;
                case "FilterAlpha": m_FilterAlpha = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Function": m_Function = (PowerRequestFunction)Enum.Parse(typeof(PowerRequestFunction), val); break;
                case "XdBBandwidth": m_XdBBandwidth = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "OccupiedBandwidthPercent": m_OccupiedBandwidthPercent = double.Parse(val, CultureInfo.InvariantCulture); break;
            }
        }
    }
}
