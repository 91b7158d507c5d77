namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a CheckSum Cal table
    /// </summary>
    public interface ICheckSumCalTable
    {
        /// <summary>
        /// CalIndex, SerialNumber and CheckSum have no column mapping.
        /// </summary>
        int CalIndex { get; set; }
        string SerialNumber { get; set; }
        /// <summary>
        /// CheckSum is held as a string, not a number.
        /// </summary>
        string CheckSum { get; set; }
    }
}
