using System;
using System.IO;

namespace PelraRel.SignalStudio.ExportImport
{
    /// <summary>
    /// Writes a waveform file while its samples arrive: the header given at construction, then
    /// the I/Q section, then, when the waveform has markers, one marker byte per sample. Start
    /// fixes the section sizes from the sample count, so I/Q and marker blocks may arrive
    /// interleaved; each kind is appended to its own section. An I/Q sample is a 16-bit I and a
    /// 16-bit Q value (4 bytes), or two 32-bit floats (8 bytes) for a float waveform.
    /// </summary>
    public class WPLStreamingExporter2
    {
        private readonly string m_fileName;
        private readonly byte[] m_header;
        private readonly int m_headerLength;
        private readonly bool m_floatData;

        private FileStream m_stream;
        private long m_iqPosition;
        private long m_markerStart;
        private long m_markerPosition;
        private long m_end;

        public WPLStreamingExporter2(string fileName, byte[] header, int headerLength)
            : this(fileName, header, headerLength, false)
        {
        }

        public WPLStreamingExporter2(string fileName, byte[] header, int headerLength, bool floatData)
        {
            m_fileName = fileName;
            m_header = header;
            m_headerLength = headerLength;
            m_floatData = floatData;
        }

        /// <summary>Creates the file and writes the header; nSamples is the number of I/Q pairs.</summary>
        public void Start(long nSamples, bool hasMarkers)
        {
            m_stream = new FileStream(m_fileName, FileMode.Create, FileAccess.Write);
            m_stream.Write(m_header, 0, m_headerLength);
            m_iqPosition = m_headerLength;
            m_markerStart = m_headerLength + nSamples * (m_floatData ? 8 : 4);
            m_markerPosition = m_markerStart;
            m_end = hasMarkers ? m_markerStart + nSamples : m_markerStart;
        }

        public void StreamIq(byte[] data, int length)
        {
            m_stream.Position = m_iqPosition;
            m_stream.Write(data, 0, length);
            m_iqPosition += length;
        }

        public void StreamMarker(byte[] data, int length)
        {
            m_stream.Position = m_markerPosition;
            m_stream.Write(data, 0, length);
            m_markerPosition += length;
        }

        /// <summary>Closes the file at the end of the last section; unwritten sample space reads as zero.</summary>
        public void Stop()
        {
            if (m_stream == null)
                return;
            m_stream.SetLength(Math.Max(m_end, Math.Max(m_iqPosition, m_markerPosition)));
            m_stream.Close();
            m_stream = null;
        }
    }
}
