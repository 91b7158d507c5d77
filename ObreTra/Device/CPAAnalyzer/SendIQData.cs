namespace ObreTra.Device.CPAAnalyzer
{
    public class LimitData
    {
        public int MaxIQPoint { get; set; }
    }

    public class SendIQPreviewData
    {
        public double ActualIFBW { get; set; }

        public double SampleInterval { get; set; }
    }

    public class SendIQData
    {
        public int Length { get; set; }

        public long ID { get; set; }

        public double ActualAcqTime { get; set; }

        public double SampleInterval { get; set; }

        /// <summary>
        /// IData and QData are separate arrays. Nothing here requires them to have equal lengths or
        /// to match Length.
        /// </summary>
        public double[] IData { get; set; }

        public double[] QData { get; set; }
    }
}
