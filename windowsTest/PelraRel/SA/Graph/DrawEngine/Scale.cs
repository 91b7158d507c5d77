/*
 * Holds the axis limits and the rules for choosing them, and XRange and YRange turn those,
 * together with the current DrawData, into the values at the plot edges. Both range methods only
 * read state and never change the stored limits.
 */
using System;

namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// The axes of a DrawEngineCtl: data limits and how they are chosen. Every change marks the
    /// engine changed.
    /// </summary>
    public class Scale
    {
        private readonly DrawEngineCtl m_Engine;
        private double m_XDataMin = 0.0, m_XDataMax = 1.0, m_YMin = 0.0, m_YMax = 1.0;
        private XAxisType m_XStyle = XAxisType.Auto;
        private YAxisType m_YStyle = YAxisType.Auto;
        private YCoordType m_YCoordinate = YCoordType.YCoordTypeLinear;

        public Scale(DrawEngineCtl engine)
        {
            m_Engine = engine;
        }

        public double XDataMin { get { return m_XDataMin; } set { m_XDataMin = value; m_Engine.SetChanged(); } }
        public double XDataMax { get { return m_XDataMax; } set { m_XDataMax = value; m_Engine.SetChanged(); } }
        public double YMin { get { return m_YMin; } set { m_YMin = value; m_Engine.SetChanged(); } }
        public double YMax { get { return m_YMax; } set { m_YMax = value; m_Engine.SetChanged(); } }
        public XAxisType XStyle { get { return m_XStyle; } set { m_XStyle = value; m_Engine.SetChanged(); } }
        public YAxisType YStyle { get { return m_YStyle; } set { m_YStyle = value; m_Engine.SetChanged(); } }
        public YCoordType YCoordinate { get { return m_YCoordinate; } set { m_YCoordinate = value; m_Engine.SetChanged(); } }

        /// <summary>
        /// The X values at the left and right edges of the plot.
        /// </summary>
        public void XRange(DrawData data, out double left, out double right)
        {
            left = m_XDataMin;
            right = m_XDataMax;
            // Auto uses the first and last X, not the smallest and largest, so points stored from
            // 100 to 200 give 100..200; with fewer than two points the stored limits stay.
            if (m_XStyle == XAxisType.Auto && data.Count > 1)
            {
                left = data.X(0);
                right = data.X(data.Count - 1);
            }
            // Equal edges are widened by one, so 5..5 becomes 5..6 and the range always has width.
            if (left == right)
            {
                right = left + 1.0;
            }
        }

        /// <summary>
        /// The Y values at the bottom and top edges of the plot.
        /// </summary>
        public void YRange(DrawData data, out double bottom, out double top)
        {
            switch (m_YStyle)
            {
                // The limits are swapped: YMin 0 and YMax 10 give bottom 10 and top 0, an inverted
                // axis.
                case YAxisType.YAxisTypeFromMaxMin:
                    bottom = m_YMax;
                    top = m_YMin;
                    break;
                case YAxisType.Auto:
                    bottom = m_YMin;
                    top = m_YMax;
                    if (data.Count > 0)
                    {
                        // Starting from the opposite extremes lets the first point set both edges;
                        // with no data, YMin and YMax are used.
                        bottom = double.MaxValue;
                        top = double.MinValue;
                        for (int i = 0; i < data.Count; i++)
                        {
                            bottom = Math.Min(bottom, data.Y(i));
                            top = Math.Max(top, data.Y(i));
                        }
                    }
                    break;
                default:
                    bottom = m_YMin;
                    top = m_YMax;
                    break;
            }
            // As in XRange, all points at Y = 3 give 3..4 rather than an empty range.
            if (bottom == top)
            {
                top = bottom + 1.0;
            }
        }
    }
}
