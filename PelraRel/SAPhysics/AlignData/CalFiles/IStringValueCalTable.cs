using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a StringValue Cal table
    /// </summary>
    public interface IStringValueCalTable
    {
        /// <summary>
        /// Index is an integer key; Value may be NULL.
        /// </summary>
        [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        int Index { get; set; }
        /// <summary>
        /// Value is limited to 500 characters.
        /// </summary>
        [Column(Storage = "m_Value", DbType = "varchar(500)")]
        string Value { get; set; }
    }
}
