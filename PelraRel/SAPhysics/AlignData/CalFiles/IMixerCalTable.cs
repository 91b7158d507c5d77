/*
 * Maps one mixer band row, keyed by Index. Each row gives an LO harmonic number, a doubler flag
 * and three frequency windows, each with its own minimum and maximum: the band itself, a cutoff
 * window and a low-pass filter LO window.
 */
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	/// <summary>
	/// Specifies the operations involved with a Mixer Cal table
	/// </summary>
	public interface IMixerCalTable
	{
		/// <summary>
		/// Index has no identity flag, so the caller sets it and must keep it unique.
		/// </summary>
		[Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		int Index { get; set; }

		[Column(Storage = "m_LOHarmonic", DbType = "Int NOT NULL")]
		int LOHarmonic { get; set; }

		[Column(Storage = "m_Doubler", DbType = "Boolean NOT NULL")]
		bool Doubler { get; set; }

		/// <summary>
		/// Each of the three pairs in this row states its minimum before its maximum.
		/// </summary>
		[Column(Storage = "m_MinFreq", DbType = "Double NOT NULL")]
		double MinFreq { get; set; }

		[Column(Storage = "m_MaxFreq", DbType = "Double NOT NULL")]
		double MaxFreq { get; set; }

		[Column(Storage = "m_CutoffMinFreq", DbType = "Double NOT NULL")]
		double CutoffMinFreq { get; set; }

		[Column(Storage = "m_CutoffMaxFreq", DbType = "Double NOT NULL")]
		double CutoffMaxFreq { get; set; }

		[Column(Storage = "m_LPFMinLOFreq", DbType = "Double NOT NULL")]
		double LPFMinLOFreq { get; set; }

		[Column(Storage = "m_LPFMaxLOFreq", DbType = "Double NOT NULL")]
		double LPFMaxLOFreq { get; set; }
	}
}
