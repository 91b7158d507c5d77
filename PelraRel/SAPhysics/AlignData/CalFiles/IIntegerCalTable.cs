using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a Integer Cal table
    /// </summary>
    public interface IIntegerCalTable
    {
        /// <summary>
        /// Index and Value are both NOT NULL integers, and Index is the primary key.
        /// </summary>
        [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        int Index { get; set; }
        [Column(Storage = "m_Value", DbType = "Int NOT NULL")]
        int Value { get; set; }
    }
}
