using System;

namespace PelraRel.SAPhysics.CapturePlayback
{
    /// <summary>
    /// Client buffer that a capture playback fills with stored spectrogram or power-vs-time
    /// slices: NumSlices slices back to back in SliceData, each slice's time (DateTime ticks) in
    /// SliceTimes and its duration in SliceDurations. It is handed to the request inside a
    /// ClientSideBuffer of the DataMarshallingObject; the arrays are held by reference.
    /// </summary>
    [Serializable]
    public class SpectrogramPlaybackBuffer
    {
        private double[] m_SliceData;
        private ulong[] m_SliceTimes;
        private double[] m_SliceDurations;
        private uint m_NumSlices;

        public double[] SliceData
        {
            get { return m_SliceData; }
            set { m_SliceData = value; }
        }

        public ulong[] SliceTimes
        {
            get { return m_SliceTimes; }
            set { m_SliceTimes = value; }
        }

        public double[] SliceDurations
        {
            get { return m_SliceDurations; }
            set { m_SliceDurations = value; }
        }

        public uint NumSlices
        {
            get { return m_NumSlices; }
            set { m_NumSlices = value; }
        }
    }
}
