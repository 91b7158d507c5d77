/*
 * Maps one metadata row for comb calibrator correction: an identity key, two integer IDs, and a
 * value held both as a double and as a string.
 */
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a CombCalibratorCorrectionMetaData Cal table
    /// </summary>
    public interface ICombCalibratorCorrectionMetaDataCalTable
    {
        /// <summary>
        /// IsIdentity makes the database, not the caller, assign Index when a row is inserted.
        /// </summary>
        [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true, IsIdentity = true)]
        int Index { get; set; }

        [Column(Storage = "m_PathElementID", DbType = "Int NOT NULL")]
        int PathElementID { get; set; }

        [Column(Storage = "m_TypeID", DbType = "Int NOT NULL")]
        int TypeID { get; set; }

        [Column(Storage = "m_Value", DbType = "Double NOT NULL")]
        double Value { get; set; }

        /// <summary>
        /// The column is NOT NULL, so each row needs a non-null string here, even when only Value
        /// is used.
        /// </summary>
        [Column(Storage = "m_StringValue", DbType = "vchar(50) NOT NULL")]
        string StringValue { get; set; }
    }
}
