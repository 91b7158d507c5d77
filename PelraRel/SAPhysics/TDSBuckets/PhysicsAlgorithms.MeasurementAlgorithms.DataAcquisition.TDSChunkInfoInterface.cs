/*
 * Declares the fields of each TDS Buckets chunk and of a flatter chunk table row.
 * ITDSChunkInfoInterface, extended step by step by versions 1 and 2, carries the
 * AutoGenerateClassFromInterface attribute naming TDSChunkInfo, the element type of
 * TDSChunkInfoConfig. Each extension adds fields, such as IF gain, fractional bins per RBW, a
 * preselector filter choice and a BiasQPDOn flag.
 */
using PelraRel.Physics;
namespace PelraRel.SAPhysics.TDSBuckets
{

	[PelraRel.Physics.AutoGenerateClassFromInterface("TDSChunkInfo")]
	public interface ITDSChunkInfoInterface
	{
		[PelraRel.Physics.RequestInitString("500e6")]
		double CenterFrequency { get; set; }

		[PelraRel.Physics.RequestInitString("1024")]
		int FFTSize { get; set; }

		[PelraRel.Physics.RequestInitString("TDSEngine.TDSEngine0")]
		PelraRel.Physics.TDSEngine TDSEngineSelection { get; set; }

		[PelraRel.Physics.RequestInitString("4")]
		int NumberOfBinsPerRBW { get; set; }

		int FirstUsableBin { get; set; }

		/// <summary>
		/// LastUsableBin starts at 1023, the last index of the default 1024-point FFTSize;
		/// FirstUsableBin and ResultFirstBin have no init string.
		/// </summary>
		[PelraRel.Physics.RequestInitString("1023")]
		int LastUsableBin { get; set; }

		int ResultFirstBin { get; set; }

		[PelraRel.Physics.RequestInitString("120000")]
		double RBW { get; set; }

		[PelraRel.Physics.RequestInitString("22e6")]
		double IFPreFilterBW { get; set; }

		[PelraRel.Physics.RequestInitString("true")]
		bool UseIFPrefilter { get; set; }

		[PelraRel.Physics.RequestInitString("RFPresel_BandLockEnum.None")]
		RFPresel_BandLockEnum RFPresel_BandLock { get; set; }

        bool UseRFPreselector { get; set; }

		[PelraRel.Physics.RequestInitString("IFTypes.WideBandIF")]
		IFTypes IFType { get; set; }

		[PelraRel.Physics.RequestInitString("EMIRBWTypes.Gaussian6dB")]
		EMIRBWTypes EMIRBWType { get; set; }

	}


	[PelraRel.Physics.AutoGenerateClassFromInterface("TDSChunkInfo")]
	public interface ITDSChunkInfoInterface1
		: ITDSChunkInfoInterface
	{
		[PelraRel.Physics.RequestInitString("0.0")]
		double IFGain { get; set; }

		/// <summary>
		/// FractionalBinsPerRBW is a double starting at 0, alongside the int NumberOfBinsPerRBW,
		/// which starts at 4.
		/// </summary>
		[PelraRel.Physics.RequestInitString("0")]
		double FractionalBinsPerRBW { get; set; }

		[Physics.RequestInitString("RFPresel_Filter_Selection.Normal")]
		[Physics.RequestCategory("RF Preselector")]
		PelraRel.Physics.RFPresel_Filter_Selection RFPresel_FilterSelection { get; set; }
	}

	[PelraRel.Physics.AutoGenerateClassFromInterface("TDSChunkInfo")]
	public interface ITDSChunkInfoInterface2
		: ITDSChunkInfoInterface1
	{
		[Physics.RequestInitString("false")]
		bool BiasQPDOn { get; set; }
	}

	/// <summary>
	/// Each table row repeats several chunk fields, but it holds TDSEngineSelection and EMIRBWType
	/// as int and RFPreselBandLock as string instead of their enum types, and it adds an Index.
	/// </summary>
	[PelraRel.Physics.AutoGenerateClassFromInterface("TDSChunkTable")]
	public interface ITDSChunkTableInterface1
	{
		int Index {get; set;}
		double RBW {get; set;}
		int NumberOfBinsPerRBW {get; set;}
		int FFTSize {get; set;}
		int TDSEngineSelection {get; set;}
		string RFPreselBandLock{ get; set; }
		int EMIRBWType { get; set; }
	}
}
