using System;

namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// The trace of a DrawEngineCtl: Y values with X = XFirst + i * XDelta (DataSet), or X and Y
    /// pairs (DataXYSet). The values are copied, so the caller may reuse its arrays.
    /// </summary>
    public class DrawData
    {
        private readonly DrawEngineCtl m_Engine;
        private double[] m_X;
        private double[] m_Y = new double[0];
        private double m_XDelta = 1.0;
        private double m_XFirst = 0.0;

        public DrawData(DrawEngineCtl engine)
        {
            m_Engine = engine;
        }

        public double XDelta { get { return m_XDelta; } set { m_XDelta = value; m_Engine.SetChanged(); } }
        public double XFirst { get { return m_XFirst; } set { m_XFirst = value; m_Engine.SetChanged(); } }

        /// <summary>
        /// When true, each DataSet/DataXYSet redraws the engine at once.
        /// </summary>
        public bool IsDrawOnDataSet { get; set; }

        public int Count { get { return m_Y.Length; } }

        public double X(int i)
        {
            return m_X != null ? m_X[i] : m_XFirst + i * m_XDelta;
        }

        public double Y(int i)
        {
            return m_Y[i];
        }

        /// <summary>
        /// Takes count Y values from data at offset. isAppend adds them after the points already
        /// held; isReverse takes them last to first.
        /// </summary>
        public void DataSet(double[] data, bool isAppend, bool isReverse, int count, int offset)
        {
            double[] y = new double[count];
            for (int i = 0; i < count; i++)
            {
                y[i] = data[offset + (isReverse ? count - 1 - i : i)];
            }
            if (isAppend && m_X == null)
            {
                double[] all = new double[m_Y.Length + count];
                Array.Copy(m_Y, all, m_Y.Length);
                Array.Copy(y, 0, all, m_Y.Length, count);
                y = all;
            }
            m_X = null;
            m_Y = y;
            DataChanged();
        }

        /// <summary>
        /// Takes count X and Y pairs at offset. The line drawing has no use for point states, so
        /// states is not read.
        /// </summary>
        public void DataXYSet(double[] x, double[] y, int[] states, int count, int offset)
        {
            m_X = new double[count];
            m_Y = new double[count];
            Array.Copy(x, offset, m_X, 0, count);
            Array.Copy(y, offset, m_Y, 0, count);
            DataChanged();
        }

        private void DataChanged()
        {
            m_Engine.SetChanged();
            if (IsDrawOnDataSet)
            {
                m_Engine.Invalidate();
            }
        }
    }
}
