/*
 * Draws the chart by first getting the plot rectangle from PlotArea, then the axis ranges from
 * CScale for CData, and then mapping data values to pixels with two linear functions that every
 * drawing step shares. Scale, DrawData and Map call SetChanged when they change; that sets
 * m_IsChanged and, if IsRefreshOnChanged is true, queues a paint. OnPaint clears the flag after
 * drawing. When CtlBelow is another control, that control paints the background with its own scale
 * and data, and this control then draws only its trace and marker on top, using its own ranges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// Draws one chart: background, count map (CMap), grid, trace (CData) on the axes of CScale,
    /// a peak marker and the axis annotation. With CtlBelow set, that engine's picture is drawn
    /// first and this engine's grid and trace go over it. Double-clicking an axis opens
    /// frmPhysicsDrawEngineAxis for it.
    /// </summary>
    public class DrawEngineCtl : Control
    {
        /// <summary>
        /// Set by SetChanged and cleared only at the end of OnPaint; RefreshIfChanged reads it to
        /// decide whether to repaint.
        /// </summary>
        private bool m_IsChanged;

        public DrawEngineCtl()
        {
            // With UserPaint and AllPaintingInWmPaint, all drawing happens in OnPaint, and double
            // buffering stops flicker; ResizeRedraw repaints on resize because the plot area
            // depends on ClientSize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Each helper keeps this control so that its setters can call SetChanged.
            CScale = new Scale(this);
            CData = new DrawData(this);
            CMap = new Map(this);
            IsRefreshOnChanged = true;
            TraceColor = Color.Yellow;
            GridColor = Color.White;
            GridBackColor = Color.Black;
            GridBorderColor = Color.White;
            XAnnColor = Color.White;
            YAnnColor = Color.White;
            MarkerColor = Color.Red;
            GridVisible = true;
            XAnnVisible = true;
            YAnnVisible = true;
            XTicks = 10;
            YTicks = 10;
            XGridDash = DashStyle.Dot;
            YGridDash = DashStyle.Dot;
            // The annotation code reads the Length of the titles and units, so they start as empty
            // strings and not null; TraceWidth and the line widths stay 0, which GDI+ draws as
            // one-pixel lines.
            XTitle = "";
            YTitle = "";
            XUnit = "";
            YUnit = "";
            MetricNumbers = true;
        }

        public Scale CScale { get; private set; }
        public DrawData CData { get; private set; }
        public Map CMap { get; private set; }
        public DrawEngineCtl CtlBelow { get; set; }

        public Color TraceColor { get; set; }
        public float TraceWidth { get; set; }
        public Color GridColor { get; set; }
        public float GridLineWidth { get; set; }
        public Color GridBackColor { get; set; }
        public Color GridBorderColor { get; set; }
        public float GridBorderLineWidth { get; set; }
        public bool GridBorderVisible { get; set; }
        public bool GridVisible { get; set; }
        public int XTicks { get; set; }
        public int YTicks { get; set; }
        public DashStyle XGridDash { get; set; }
        public DashStyle YGridDash { get; set; }
        public bool XAnnVisible { get; set; }
        public bool YAnnVisible { get; set; }
        public Color XAnnColor { get; set; }
        public Color YAnnColor { get; set; }
        public string XTitle { get; set; }
        public string YTitle { get; set; }
        public string XUnit { get; set; }
        public string YUnit { get; set; }
        public bool MetricNumbers { get; set; }
        public bool MarkerVisible { get; set; }
        public int MarkerCount { get; set; }
        public Color MarkerColor { get; set; }

        /// <summary>
        /// When true, every change to scale, data or map redraws at once; when false, changes
        /// only set IsChanged and wait for RefreshIfChanged.
        /// </summary>
        public bool IsRefreshOnChanged { get; set; }

        public bool IsChanged
        {
            get { return m_IsChanged; }
            set { m_IsChanged = value; }
        }

        internal void SetChanged()
        {
            m_IsChanged = true;
            if (IsRefreshOnChanged)
            {
                // Invalidate only queues a paint, so several changes in a row give one redraw.
                Invalidate();
            }
        }

        /// <summary>
        /// Redraws when something changed since the last drawing.
        /// </summary>
        public void RefreshIfChanged()
        {
            if (m_IsChanged)
            {
                // Refresh paints at once, while SetChanged only invalidates.
                Refresh();
            }
        }

        /// <summary>
        /// The plot rectangle inside the annotation margins.
        /// </summary>
        public Rectangle PlotArea(Size size)
        {
            // Example: at size 400x300 with both annotations, the plot is at left 58, top 6, width
            // 400-58-8=334 and height 300-6-34=260; Math.Max keeps each side at least 1 on a tiny
            // control.
            int left = YAnnVisible ? 58 : 4;
            int bottom = XAnnVisible ? 34 : 4;
            return new Rectangle(left, 6, Math.Max(1, size.Width - left - 8), Math.Max(1, size.Height - 6 - bottom));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // ReferenceEquals keeps a control that is its own CtlBelow from drawing twice.
            if (CtlBelow != null && !ReferenceEquals(CtlBelow, this))
            {
                CtlBelow.Draw(e.Graphics, ClientSize, true);
                Draw(e.Graphics, ClientSize, false);
            }
            else
            {
                Draw(e.Graphics, ClientSize, true);
            }
            // Clearing the flag after painting makes RefreshIfChanged skip until the next
            // SetChanged.
            m_IsChanged = false;
        }

        /// <summary>
        /// Draws the chart on g at the given size. Without background only the trace and marker
        /// are drawn, over what is already there.
        /// </summary>
        public void Draw(Graphics g, Size size, bool background)
        {
            Rectangle plot = PlotArea(size);
            double x0, x1, yb, yt;
            CScale.XRange(CData, out x0, out x1);
            CScale.YRange(CData, out yb, out yt);
            // Example: with x0=0, x1=100, plot.Left=58 and width 334, x=50 maps to 58+167=225; py
            // is flipped, so yb lands on plot.Bottom and yt on plot.Top.
            Func<double, float> px = x => (float)(plot.Left + (x - x0) / (x1 - x0) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - (y - yb) / (yt - yb) * plot.Height);

            if (background)
            {
                g.Clear(BackColor);
                using (var back = new SolidBrush(GridBackColor))
                {
                    g.FillRectangle(back, plot);
                }
                Bitmap image = CMap.Image();
                if (image != null)
                {
                    RectangleDouble r = CMap.SumCountScale;
                    // The three points give DrawImage the upper-left, upper-right and lower-left
                    // corners, which stretches the map over its SumCountScale rectangle in data
                    // coordinates, with r.Top on the upper edge.
                    var corners = new[] { new PointF(px(r.Left), py(r.Top)), new PointF(px(r.Right), py(r.Top)), new PointF(px(r.Left), py(r.Bottom)) };
                    // Save and Restore limit the clip and smoothing modes to the map.
                    // NearestNeighbor with a half-pixel offset draws each map cell as a sharp
                    // block instead of a blurred one.
                    GraphicsState state = g.Save();
                    g.SetClip(plot);
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    g.DrawImage(image, corners);
                    g.Restore(state);
                }
                DrawGridAndAnnotation(g, plot, x0, x1, yb, yt);
            }

            if (CData.Count > 1)
            {
                var points = new List<PointF>(CData.Count);
                for (int i = 0; i < CData.Count; i++)
                {
                    double y = CData.Y(i);
                    if (double.IsNaN(y) || double.IsInfinity(y))
                    {
                        continue;
                    }
                    // Points with NaN or infinite Y are skipped. Pixel Y is clamped to ±1e6 so
                    // that a value far outside the range still gives a bounded coordinate, and the
                    // clip cuts it off at the plot edge.
                    points.Add(new PointF(px(CData.X(i)), Math.Max(-1e6f, Math.Min(1e6f, py(y)))));
                }
                GraphicsState state = g.Save();
                g.SetClip(plot);
                using (var pen = new Pen(TraceColor, TraceWidth))
                {
                    // Skipping points can leave fewer than the two that DrawLines needs.
                    if (points.Count > 1)
                    {
                        g.DrawLines(pen, points.ToArray());
                    }
                }
                g.Restore(state);

                if (MarkerVisible && MarkerCount > 0)
                {
                    // Drawn after the clip is restored, so the label can reach outside the plot. A
                    // single marker is drawn whatever MarkerCount is above zero.
                    DrawPeakMarker(g, plot, px, py);
                }
            }
        }

        private void DrawPeakMarker(Graphics g, Rectangle plot, Func<double, float> px, Func<double, float> py)
        {
            // The strict > keeps the first index among equal maxima. NaN never compares greater,
            // so a NaN point becomes the peak only when it is at index 0.
            int peak = 0;
            for (int i = 1; i < CData.Count; i++)
            {
                if (CData.Y(i) > CData.Y(peak))
                {
                    peak = i;
                }
            }
            float mx = px(CData.X(peak)), my = py(CData.Y(peak));
            // A peak whose pixel, truncated to int, falls outside the plot gets no marker.
            if (!plot.Contains((int)mx, (int)my))
            {
                return;
            }
            using (var brush = new SolidBrush(MarkerColor))
            {
                // The triangle's tip is on the point, and its base is 10 px wide and 9 px above
                // the tip.
                g.FillPolygon(brush, new[] { new PointF(mx, my), new PointF(mx - 5, my - 9), new PointF(mx + 5, my - 9) });
                string text = Number(CData.X(peak)) + XUnit + ", " + Number(CData.Y(peak)) + YUnit;
                SizeF extent = g.MeasureString(text, Font);
                // The label starts right of the triangle and is pulled left to end at the right
                // edge, then clamped so it stays within the plot's left and top edges.
                float tx = Math.Min(mx + 6, plot.Right - extent.Width);
                g.DrawString(text, Font, brush, Math.Max(plot.Left, tx), Math.Max(plot.Top, my - 9 - extent.Height));
            }
        }

        private void DrawGridAndAnnotation(Graphics g, Rectangle plot, double x0, double x1, double yb, double yt)
        {
            using (var gridX = new Pen(GridColor, GridLineWidth) { DashStyle = XGridDash })
            using (var gridY = new Pen(GridColor, GridLineWidth) { DashStyle = YGridDash })
            using (var xBrush = new SolidBrush(XAnnColor))
            using (var yBrush = new SolidBrush(YAnnColor))
            {
                // Math.Max(1) prevents division by zero. xTicks+1 lines are drawn, including both
                // edges, and only even ticks get labels: 10 ticks give 6 labels at i=0,2,…,10.
                int xTicks = Math.Max(1, XTicks), yTicks = Math.Max(1, YTicks);
                for (int i = 0; i <= xTicks; i++)
                {
                    float x = plot.Left + plot.Width * i / (float)xTicks;
                    if (GridVisible)
                    {
                        g.DrawLine(gridX, x, plot.Top, x, plot.Bottom);
                    }
                    if (XAnnVisible && i % 2 == 0)
                    {
                        string text = Number(x0 + (x1 - x0) * i / xTicks);
                        SizeF extent = g.MeasureString(text, Font);
                        // The label is centred under its line, but kept between 0 and plot.Right.
                        float tx = Math.Max(0, Math.Min(x - extent.Width / 2, plot.Right - extent.Width));
                        g.DrawString(text, Font, xBrush, tx, plot.Bottom + 2);
                    }
                }
                for (int i = 0; i <= yTicks; i++)
                {
                    float y = plot.Bottom - plot.Height * i / (float)yTicks;
                    if (GridVisible)
                    {
                        g.DrawLine(gridY, plot.Left, y, plot.Right, y);
                    }
                    if (YAnnVisible && i % 2 == 0)
                    {
                        string text = Number(yb + (yt - yb) * i / yTicks);
                        SizeF extent = g.MeasureString(text, Font);
                        // Right-aligned 2 px left of the plot and centred on the line.
                        g.DrawString(text, Font, yBrush, plot.Left - extent.Width - 2, y - extent.Height / 2);
                    }
                }
                if (XAnnVisible)
                {
                    string title = XTitle + (XUnit.Length > 0 ? " (" + XUnit + ")" : "");
                    SizeF extent = g.MeasureString(title, Font);
                    // The title sits one text height below the tick labels, centred on the plot.
                    g.DrawString(title, Font, xBrush, plot.Left + (plot.Width - extent.Width) / 2, plot.Bottom + 2 + extent.Height);
                }
                if (YAnnVisible)
                {
                    // With no YUnit, decibel scaling supplies "dB". The unit is left out when it
                    // equals the title, and the Y title goes in the top-left corner.
                    string unit = YUnit.Length > 0 ? YUnit : (CScale.YCoordinate == YCoordType.YCoordTypeDecibel ? "dB" : "");
                    string title = YTitle + (unit.Length > 0 && YTitle != unit ? " (" + unit + ")" : "");
                    g.DrawString(title, Font, yBrush, 2, 0);
                }
            }
            using (var border = new Pen(GridBorderColor, GridBorderLineWidth))
            {
                // The border is drawn last, so it covers the outer grid lines.
                if (GridBorderVisible)
                {
                    g.DrawRectangle(border, plot);
                }
            }
        }

        /// <summary>
        /// A value for the annotation: with metric numbers 1.5e6 gives "1.5M" and 0.002 gives
        /// "2m"; otherwise the plain number.
        /// </summary>
        public string Number(double value)
        {
            if (!MetricNumbers || value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                // Zero, NaN and infinity skip the prefix path, because Log10 of them is not
                // finite.
                return value.ToString("0.###");
            }
            string[] prefixes = { "p", "n", "u", "m", "", "k", "M", "G", "T" };
            // Example: 12345 gives Log10 4.09, divided by 3 gives 1.36, and the floor is 1, so the
            // result is 12.345 plus "k"; -0.00047 gives -3.33/3 = -1.11, floor -2, so -470 plus
            // "u".
            int exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
            // The clamp keeps the index within the prefixes, so 1e15 becomes 1000 plus "T".
            exponent = Math.Max(-4, Math.Min(4, exponent));
            return (value / Math.Pow(1000, exponent)).ToString("0.###") + prefixes[exponent + 4];
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Rectangle plot = PlotArea(ClientSize);
            // The area below the plot, including the bottom-left corner since it is tested first,
            // opens the X axis form, and the area left of it opens the Y axis form; clicks
            // elsewhere do nothing.
            if (e.Y > plot.Bottom)
            {
                new frmPhysicsDrawEngineAxis(this, frmPhysicsDrawEngineAxis.AxisType.xAxis).Show(this);
            }
            else if (e.X < plot.Left)
            {
                new frmPhysicsDrawEngineAxis(this, frmPhysicsDrawEngineAxis.AxisType.yAxis).Show(this);
            }
        }
    }
}
