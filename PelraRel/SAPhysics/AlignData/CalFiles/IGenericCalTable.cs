using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a Generic Cal table
    /// </summary>
    public interface IGenericCalTable
    {
        /// <summary>
        /// The index for this table entry allows further additions to the table
        /// whilst maintaining backward compatibility. 
        /// </summary>
        [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        int Index { get; set; }

        /// <summary>
        /// The value specific to this table and Index combination
        /// </summary>
        [Column(Storage = "m_Value", DbType = "Double NOT NULL")]
        double Value { get; set; }
    }
}
