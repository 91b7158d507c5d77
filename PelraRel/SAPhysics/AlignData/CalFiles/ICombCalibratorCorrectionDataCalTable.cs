/*
 * Maps one row of comb calibrator correction data for LinqToDB: an identity key, an integer path
 * element ID and four non-null doubles. Each Storage entry names the backing member that an
 * implementing class must provide.
 */
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	/// <summary>
	/// Specifies the operations involved with a CombCalibratorCorrectionData Cal table
	/// </summary>
	public interface ICombCalibratorCorrectionDataCalTable
	{
		/// <summary>
		/// Because IsIdentity is set, LinqToDB leaves Index out of inserts and the database assigns
		/// it.
		/// </summary>
		[Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true, IsIdentity = true)]
		int Index { get; set; }

		[Column(Storage = "m_PathElementID", DbType = "Int NOT NULL")]
		int PathElementID { get; set; }

		[Column(Storage = "m_Frequency", DbType = "Double NOT NULL")]
		double Frequency { get; set; }

		[Column(Storage = "m_Magnitude", DbType = "Double NOT NULL")]
		double Magnitude { get; set; }

		[Column(Storage = "m_Phase", DbType = "Double NOT NULL")]
		double Phase { get; set; }

		[Column(Storage = "m_CenterFrequency", DbType = "Double NOT NULL")]
		double CenterFrequency { get; set; }
	}
}
