/*
 * Maps one comb calibrator correction state row. A 16-byte ID keys the row, and SetID has the same
 * binary(16) type as the set table's key. The row holds a frequency sweep given as start, stop and
 * step. It has IF, LO, preamp and image shift modes as char(500) strings, several routing flags
 * and the time of the last calibration. Four attenuators each get a range written as a type string
 * with start, stop and step values. The mixer setup is stored as an opaque blob.
 */
using LinqToDB.Mapping;
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	/// <summary>
	/// Specifies the operations involved with a CombCalibratorCorrectionState Cal table
	/// </summary>
	public interface ICombCalibratorCorrectionStateCalTable
	{
		/// <summary>
		/// The key has no identity flag, so the caller supplies the 16 bytes.
		/// </summary>
		[Column(Storage = "m_ID", DbType = "binary(16) NOT NULL", IsPrimaryKey = true)]
		byte[] ID { get; set; }

		/// <summary>
		/// SetID has the same binary(16) type as ICombCalibratorCorrectionSetCalTable.ID.
		/// </summary>
		[Column(Storage = "m_SetID", DbType = "binary(16) NOT NULL")]
		byte[] SetID { get; set; }

		/// <summary>
		/// Name is the only nullable column in this mapping.
		/// </summary>
		[Column(Storage = "m_Name", DbType = "varchar(50)")]
		string Name { get; set; }

		[Column(Storage = "m_UserEnabled", DbType = "BIT NOT NULL")]
		bool UserEnabled { get; set; }

		[Column(Storage = "m_CalibrationType", DbType = "char(15) NOT NULL")]
		string CalibrationType { get; set; }

		/// <summary>
		/// Start, stop and step together describe the frequency sweep; for example, 1e9, 2e9 and
		/// 0.5e9 give 1e9, 1.5e9 and 2e9.
		/// </summary>
		[Column(Storage = "m_FrequencyStart", DbType = "Double NOT NULL")]
		double FrequencyStart { get; set; }

		[Column(Storage = "m_FrequencyStop", DbType = "Double NOT NULL")]
		double FrequencyStop { get; set; }

		[Column(Storage = "m_FrequencyStep", DbType = "Double NOT NULL")]
		double FrequencyStep { get; set; }

		[Column(Storage = "m_IFType", DbType = "char(500) NOT NULL")]
		string IFType { get; set; }

		[Column(Storage = "m_LOMode", DbType = "char(500) NOT NULL")]
		string LOMode { get; set; }

		[Column(Storage = "m_PreAmpMode", DbType = "char(500) NOT NULL")]
		string PreAmpMode { get; set; }

		[Column(Storage = "m_UsePreselector", DbType = "BIT NOT NULL")]
		bool UsePreselector { get; set; }

		[Column(Storage = "m_UseRFPreselector", DbType = "BIT NOT NULL")]
		bool UseRFPreselector { get; set; }

		[Column(Storage = "m_DCCoupled", DbType = "BIT NOT NULL")]
		bool DCCoupled { get; set; }

		[Column(Storage = "m_LowBandSwitchBypass", DbType = "BIT NOT NULL")]
		bool LowBandSwitchBypass { get; set; }

		[Column(Storage = "m_MatchState", DbType = "BIT NOT NULL")]
		bool MatchState { get; set; }

		/// <summary>
		/// The TIMESTAMP column maps to a DateTime and is NOT NULL, so each row carries a
		/// calibration time.
		/// </summary>
		[Column(Storage = "m_LastCalibration", DbType = "TIMESTAMP NOT NULL")]
		DateTime LastCalibration { get; set; }

		/// <summary>
		/// For this attenuator range group and the three after it, Storage repeats the property
		/// name and has no m_ prefix, so LinqToDB looks for a backing member with exactly that
		/// name.
		/// </summary>
		[Column(Storage = "MechanicalAttenuatorRangeType", DbType = "varchar(15) NOT NULL")]
		string MechanicalAttenuatorRangeType { get; set; }

		[Column(Storage = "MechanicalAttenuatorRangeStart", DbType = "Double NOT NULL")]
		double MechanicalAttenuatorRangeStart { get; set; }

		[Column(Storage = "MechanicalAttenuatorRangeStop", DbType = "Double NOT NULL")]
		double MechanicalAttenuatorRangeStop { get; set; }

		[Column(Storage = "MechanicalAttenuatorRangeStep", DbType = "Double NOT NULL")]
		double MechanicalAttenuatorRangeStep { get; set; }

		[Column(Storage = "ElectricalAttenuatorRangeType", DbType = "varchar(15) NOT NULL")]
		string ElectricalAttenuatorRangeType { get; set; }

		[Column(Storage = "ElectricalAttenuatorRangeStart", DbType = "Double NOT NULL")]
		double ElectricalAttenuatorRangeStart { get; set; }

		[Column(Storage = "ElectricalAttenuatorRangeStop", DbType = "Double NOT NULL")]
		double ElectricalAttenuatorRangeStop { get; set; }

		[Column(Storage = "ElectricalAttenuatorRangeStep", DbType = "Double NOT NULL")]
		double ElectricalAttenuatorRangeStep { get; set; }

		[Column(Storage = "IFAttenuatorRangeType", DbType = "varchar(15) NOT NULL")]
		string IFAttenuatorRangeType { get; set; }

		[Column(Storage = "IFAttenuatorRangeStart", DbType = "Double NOT NULL")]
		double IFAttenuatorRangeStart { get; set; }

		[Column(Storage = "IFAttenuatorRangeStop", DbType = "Double NOT NULL")]
		double IFAttenuatorRangeStop { get; set; }

		[Column(Storage = "IFAttenuatorRangeStep", DbType = "Double NOT NULL")]
		double IFAttenuatorRangeStep { get; set; }

		[Column(Storage = "SecondInputAttenuatorRangeType", DbType = "varchar(15) NOT NULL")]
		string SecondInputAttenuatorRangeType { get; set; }

		[Column(Storage = "SecondInputAttenuatorRangeStart", DbType = "Double NOT NULL")]
		double SecondInputAttenuatorRangeStart { get; set; }

		[Column(Storage = "SecondInputAttenuatorRangeStop", DbType = "Double NOT NULL")]
		double SecondInputAttenuatorRangeStop { get; set; }

		[Column(Storage = "SecondInputAttenuatorRangeStep", DbType = "Double NOT NULL")]
		double SecondInputAttenuatorRangeStep { get; set; }

		/// <summary>
		/// From here on, Storage goes back to the m_ prefix used by the columns above the range
		/// groups.
		/// </summary>
		[Column(Storage = "m_IFStepGain", DbType = "BIT NOT NULL")]
		bool IFStepGain { get; set; }

		[Column(Storage = "m_PreFilterEnable", DbType = "BIT NOT NULL")]
		bool PreFilterEnable { get; set; }

		[Column(Storage = "m_PreFilterBandwidth", DbType = "Double NOT NULL")]
		double PreFilterBandwidth { get; set; }

		[Column(Storage = "m_ImageShiftType", DbType = "char(500) NOT NULL")]
		string ImageShiftType { get; set; }

		[Column(Storage = "m_ImageShiftFrequency", DbType = "Double NOT NULL")]
		double ImageShiftFrequency { get; set; }

		/// <summary>
		/// The Blob column is read and written as a raw byte array; this mapping does not give the
		/// bytes any structure.
		/// </summary>
		[Column(Storage = "m_MixerSetup", DbType = "Blob NOT NULL")]
		byte[] MixerSetup { get; set; }
	}
}
