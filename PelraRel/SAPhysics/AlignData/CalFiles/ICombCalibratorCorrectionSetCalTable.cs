/*
 * Maps one comb calibrator correction set row, keyed by a 16-byte ID, with a calibrator type, port
 * and frequency offset.
 */
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	/// <summary>
	/// Specifies the operations involved with a CombCalibratorCorrectionSet Cal table
	/// </summary>
	public interface ICombCalibratorCorrectionSetCalTable
	{
		/// <summary>
		/// This key is not an identity column, so the caller must supply a unique 16-byte array
		/// before insert.
		/// </summary>
		[Column(Storage = "m_ID", DbType = "binary(16) NOT NULL", IsPrimaryKey = true)]
		byte[] ID { get; set; }

		/// <summary>
		/// Name is the only column here without NOT NULL, so it may be null.
		/// </summary>
		[Column(Storage = "m_Name", DbType = "varchar(50)")]
		string Name { get; set; }

		[Column(Storage = "m_CalibratorType", DbType = "char(15) NOT NULL")]
		string CalibratorType { get; set; }

		[Column(Storage = "m_Port", DbType = "char(15) NOT NULL")]
		string Port { get; set; }

		[Column(Storage = "m_FrequencyOffset", DbType = "Double NOT NULL")]
		double FrequencyOffset { get; set; }
	}
}
