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
}
