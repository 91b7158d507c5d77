/*
 * Declares the inputs to power ranging. The base level holds arrays of mode, peak power,
 * peak-to-average ratio, mixer offset and center frequency, plus an acquisition count. Later
 * levels add front-end gain, external loss data and signal inputs, and each level inherits every
 * earlier member.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerRanging
{
	public interface IPowerRangingParams
	{
		PelraRel.SAPhysics.PowerRanging.PowerRangingMode[] RangingMode  { get; set;  }
		double[] PeakPower  { get; set;  }
		double[] PeakToAveragePowerRatio  { get; set;  }
		double[] MixerLevelOffset  { get; set;  }
		double[] CenterFrequency  { get; set;  }
		int NumAcquisitions  { get; set;  }
	}
	
	public interface IPowerRangingParams2 : IPowerRangingParams
	{
		double[] FrontEndGain  { get; set;  }
	}

	public interface IPowerRangingParams3 : IPowerRangingParams, IPowerRangingParams2
	{
		/// <summary>
		/// The first two levels declare no init text; ExternalLossData and SignalInput declare
		/// null.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("null")]
		LossData[] ExternalLossData  { get; set;  }
	}

	public interface IPowerRangingParams4 : IPowerRangingParams, IPowerRangingParams2, IPowerRangingParams3
	{
		[PelraRel.Physics.RequestInitStringAttribute("null")]
		PelraRel.Physics.SignalInput[] SignalInput  { get; set;  }
	}
}
