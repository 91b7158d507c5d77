using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a String Cal table
    /// </summary>
    public interface IStringCalTable
    {
        /// <summary>
        /// This table has no primary key, and both columns allow NULL, so duplicate or null Index
        /// values are not prevented by the mapping.
        /// </summary>
        [Column(Storage = "m_Index", DbType = "varchar(500)")]
        string Index { get; set; }
        [Column(Storage = "m_Value", DbType = "varchar(500)")]
        string Value { get; set; }
    }
}
