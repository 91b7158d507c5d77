/*
 * Declares the results of a finished power measurement. Each value has a read-only getter and is
 * written through its own setter method. The RequestInitString attribute on each getter holds the
 * value's initial setting as source text, such as null, false or PelraRel.Physics.IFTypes.AutoIF.
 */
namespace PelraRel.SAPhysics.Power
{
	public interface ICompleteEventArgs
	{
		[PelraRel.Physics.RequestInitStringAttribute("null")]
		ChannelResults[] Channels { get; }
		void SetChannels(ChannelResults[] arg);
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool ADCOverRange { get; }
		void setADCOverRange(bool arg);
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.IFTypes.AutoIF")]
		PelraRel.Physics.IFTypes ActualIFType { get; }
		void setActualIFType(PelraRel.Physics.IFTypes arg);
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double ActualResolutionBW { get; }
		void setActualResolutionBW(double arg);
		[PelraRel.Physics.RequestInitStringAttribute("null")]
		double[] PowerSpectrum { get; }
		void setPowerSpectrum(double[] arg);
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		double PowerSpectrumStart { get; }
		void setPowerSpectrumStart(double arg);
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		double PowerSpectrumStep { get; }
		void setPowerSpectrumStep(double arg);
	}
	/// <summary>
	/// Any implementation must supply every member of ICompleteEventArgs plus this dual-acquisition
	/// flag, which also starts as false.
	/// </summary>
	public interface ICompleteEventArgs1 : ICompleteEventArgs
	{
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool IsDualAcquisition { get; }
		void setIsDualAcquisition(bool arg);
	}
}
