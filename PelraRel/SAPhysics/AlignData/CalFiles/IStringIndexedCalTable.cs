using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a StringIndexed Cal table
    /// </summary>
    public interface IStringIndexedCalTable
    {
        /// <summary>
        /// Index is a NOT NULL string key of up to 255 characters.
        /// </summary>
        [Column(Storage = "m_Index", DbType = "varchar(255) NOT NULL", IsPrimaryKey = true)]
        string Index { get; set; }
        /// <summary>
        /// Value is NOT NULL, so every key must carry a number.
        /// </summary>
        [Column(Storage = "m_Value", DbType = "Double NOT NULL")]
        double Value { get; set; }
    }
}
