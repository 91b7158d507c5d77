namespace ObreTra.Device.CPAAnalyzer
{
    /// <summary>
    /// One detector's trace, tagged with its detector mode number.
    /// </summary>
    public class ReturnDataItem
    {
        /// <summary>
        /// 检波对应的数据编号
        /// </summary>
        public int DetectorMode { get; set; }

        /// <summary>
        /// 帧数据
        /// </summary>
        public double[] FrameData { get; set; }
    }
}
