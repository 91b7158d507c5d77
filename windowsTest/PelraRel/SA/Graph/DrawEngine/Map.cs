using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// A count map (persistence histogram) drawn under the trace: SumCountSize.Width columns by
    /// SumCountSize.Height rows of counts, row 0 at SumCountScale.Top, spread over the data
    /// rectangle SumCountScale. A count below SumScaleMin is not drawn; counts from SumScaleMin
    /// to SumScaleMax run through the colour table.
    /// </summary>
    public class Map
    {
        private readonly DrawEngineCtl m_Engine;
        private int[] m_Counts;
        private Bitmap m_Image;

        public Map(DrawEngineCtl engine)
        {
            m_Engine = engine;
            ColorCount = 256;
            SumDataBytes = 4;
            IsSumScaleAuto = true;
            AllowNewScan = true;
        }

        public MapType Appearance { get; set; }
        public MapColorType ColorType { get; set; }
        public int ColorCount { get; set; }
        public bool IsSumContinuous { get; set; }
        public int SumDataBytes { get; set; }
        /// <summary>
        /// Contrast boost in percent: counts are raised to the power 100 / (100 + Enhance), so
        /// rare hits show brighter.
        /// </summary>
        public int Enhance { get; set; }
        /// <summary>
        /// When true the colour range runs from 1 to the largest count instead of
        /// SumScaleMin..SumScaleMax.
        /// </summary>
        public bool IsSumScaleAuto { get; set; }
        public Color[] UserColors { get; set; }
        public bool AllowNewScan { get; set; }
        public int SumCount { get; set; }
        public Size SumCountSize { get; set; }
        public double SumScaleMax { get; set; }
        public double SumScaleMin { get; set; }
        public RectangleDouble SumCountScale { get; set; }

        /// <summary>
        /// Copies length counts starting at offset.
        /// </summary>
        public void SumCountsSet(int[] counts, int offset, int length)
        {
            m_Counts = new int[length];
            Array.Copy(counts, offset, m_Counts, 0, length);
            m_Engine.SetChanged();
        }

        private Color ColorOf(double fraction)
        {
            int index = (int)(fraction * (ColorCount - 1));
            if (ColorType == MapColorType.UserDefined && UserColors != null && UserColors.Length > 0)
            {
                return UserColors[Math.Min(index, UserColors.Length - 1)];
            }
            int grey = 255 * index / Math.Max(1, ColorCount - 1);
            return Color.FromArgb(grey, grey, grey);
        }

        /// <summary>
        /// The counts as an image, one pixel per count, or null when there are none.
        /// </summary>
        internal Bitmap Image()
        {
            int width = SumCountSize.Width, height = SumCountSize.Height;
            if (m_Counts == null || width <= 0 || height <= 0 || m_Counts.Length < width * height)
            {
                return null;
            }
            double min = SumScaleMin, max = SumScaleMax;
            if (IsSumScaleAuto)
            {
                min = 1;
                max = 1;
                foreach (int c in m_Counts)
                {
                    max = Math.Max(max, c);
                }
            }
            int[] pixels = new int[width * height];
            for (int i = 0; i < width * height; i++)
            {
                int c = m_Counts[i];
                if (c < min || c <= 0)
                {
                    continue;
                }
                double fraction = max > min ? Math.Min(1.0, (c - min) / (max - min)) : 1.0;
                if (Enhance > 0)
                {
                    fraction = Math.Pow(fraction, 100.0 / (100.0 + Enhance));
                }
                pixels[i] = (Appearance == MapType.ThreeD ? ColorOf(fraction) : ColorOf(1.0)).ToArgb();
            }
            if (m_Image == null || m_Image.Width != width || m_Image.Height != height)
            {
                if (m_Image != null)
                {
                    m_Image.Dispose();
                }
                m_Image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            }
            BitmapData bits = m_Image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int row = 0; row < height; row++)
            {
                Marshal.Copy(pixels, row * width, bits.Scan0 + row * bits.Stride, width);
            }
            m_Image.UnlockBits(bits);
            return m_Image;
        }
    }
}
