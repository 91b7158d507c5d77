/*
 * Two WinForms user controls. SpectrogramControl keeps an 8-bit indexed bitmap with one row per
 * scan and one pixel per frequency bin. AddScan and FillInScan map each value between MinValue and
 * MaxValue onto palette indices 0 to 255 and write it into a row. ScrollLines and ShowLine move a
 * window of absolute line numbers over that bitmap by panning rows, and ShowLine raises ExposeScan
 * so the owner can refill the rows it uncovers. OnPaint stretches the bitmap beside a colour scale
 * and may draw a marker. TriggerUIComponent finds three named events on an IPhysicsRequest by
 * reflection, wraps its private callbacks in an EventShim type found among the loaded assemblies,
 * and colours three labels as those events fire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PelraRel.Physics;


namespace windowsTest
{
    /// <summary>
    /// Bitmap row r shows absolute line TopOfScreen + r. AddScan and ScrollLines keep
    /// BottomOfScreen equal to TopOfScreen + CurrentDrawLine.
    /// </summary>
    public class SpectrogramControl : System.Windows.Forms.UserControl
    {
        private bool m_DisplayScale;
        /// <summary>
        /// Colour-scale image. Its palette is also given to every new spectrogram bitmap.
        /// </summary>
        private Bitmap m_PaletteBitmap;
        /// <summary>
        /// Created lazily by FillInScan and dropped when FrequencyBins or ScanLines change; null
        /// means nothing has been drawn yet.
        /// </summary>
        private Bitmap m_SpectrogramBitmap;
        private uint m_FrequencyBins;
        private uint m_ScanLines;
        /// <summary>
        /// Bitmap row the next AddScan writes. It stays between 0 and ScanLines - 1, so once the
        /// bitmap is full the last row is rewritten until ScrollLines frees rows.
        /// </summary>
        private uint m_CurrentDrawLine;
        /// <summary>
        /// When false, most changes skip Invalidate; DisplayScale and resizing repaint regardless.
        /// </summary>
        private bool m_UpdateDisplay;
        /// <summary>
        /// Absolute line number shown in bitmap row 0. ScrollLines and ShowLine change it, and
        /// Clear resets it to 0.
        /// </summary>
        private uint m_TopOfScreen;
        /// <summary>
        /// Absolute line number of the last row counted as shown. CheckBounds expects it to lie
        /// between TopOfScreen and TopOfScreen + ScanLines.
        /// </summary>
        private uint m_BottomOfScreen;
        private bool m_ShowMarker;
        /// <summary>
        /// Marker position as a bitmap row relative to TopOfScreen; MarkerLineAbsolute converts to
        /// and from absolute line numbers.
        /// </summary>
        private uint m_MarkerLine;
        /// <summary>
        /// MinValue and MaxValue set the linear mapping from sample values to palette indices; the
        /// defaults -140 and 20 spread 160 units over 255 steps.
        /// </summary>
        private double m_MinValue;
        private double m_MaxValue;

        /// <summary>
        /// With these defaults the first scan creates a 1024 by 100 bitmap. The context menu is
        /// attached after InitializeComponent because that call creates contextMenuStrip1.
        /// </summary>
        public SpectrogramControl()
        {
            m_DisplayScale = true;
            m_FrequencyBins = 1024;
            m_ScanLines = 100;
            m_UpdateDisplay = true;
            m_MinValue = -140;
            m_MaxValue = 20;

            InitializeComponent();
            this.ContextMenuStrip = contextMenuStrip1;
        }        

        public uint FrequencyBins
        {
            get { return m_FrequencyBins; }
            set
            {
                if (m_FrequencyBins != value)
                {
                    m_FrequencyBins = value;
                    // Dropping the bitmap makes the next FillInScan allocate one at the new size.
                    // Old rows are lost and the draw line restarts, but TopOfScreen and
                    // BottomOfScreen keep their values.
                    m_SpectrogramBitmap = null;
                    m_CurrentDrawLine = 0;
                }
            }
        }
        /// <summary>
        /// Resets the same way as FrequencyBins, because the bitmap height is ScanLines.
        /// </summary>
        public uint ScanLines
        {
            get { return m_ScanLines; }
            set
            {
                if (m_ScanLines != value)
                {
                    m_ScanLines = value;
                    m_SpectrogramBitmap = null;
                    m_CurrentDrawLine = 0;
                }
            }
        }
        public uint CurrentDrawLine
        {
            get { return m_CurrentDrawLine; }
        }
        public uint TopOfScreen
        {
            get { return m_TopOfScreen; }
        }
        public uint BottomOfScreen
        {
            get { return m_BottomOfScreen; }
        }

        public bool ShowMarker
        {
            get { return m_ShowMarker; }
            set
            {
                if (value != m_ShowMarker)
                {
                    m_ShowMarker = value;
                    if (UpdateDisplay)
                    {
                        Invalidate();
                    }
                }
            }
        }
        public uint MarkerLine
        {
            get {  return m_MarkerLine;}
            set
            {
                uint lineUsed = value;
                // The requested row is clamped to m_BottomOfScreen. The repaint happens only when
                // the marker is shown and UpdateDisplay is on.
                if (lineUsed > m_BottomOfScreen)
                {
                    lineUsed = m_BottomOfScreen;
                }
                if (lineUsed != m_MarkerLine)
                {
                    m_MarkerLine = lineUsed;
                    if ((m_ShowMarker) && (UpdateDisplay))
                    {
                        Invalidate();
                    }
                }
            }
        }
        public uint MarkerLineAbsolute
        {
            get {return m_MarkerLine + m_TopOfScreen;}
            // Stores the row relative to TopOfScreen: absolute 530 with TopOfScreen 500 sets
            // MarkerLine to 30, subject to the clamp in MarkerLine.
            set {MarkerLine = (value - m_TopOfScreen);}
        }
        public bool DisplayScale
        {
            get { return m_DisplayScale; }
            set
            {
                if (value != m_DisplayScale)
                {
                    m_DisplayScale = value;
                    // Repaints even when UpdateDisplay is off.
                    Invalidate();
                }
            }
        }
        public bool UpdateDisplay
        {
            get { return m_UpdateDisplay; }
            set
            {
                m_UpdateDisplay = value;
                // Turning updates back on repaints once, so every change made while they were off
                // shows up.
                if (m_UpdateDisplay)
                {
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Changing the range affects only rows filled afterwards; pixels already written keep
        /// their palette indices.
        /// </summary>
        public double MinValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; }
        }
        public double MaxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }

        public void Clear()
        {
            // Empties the window and zeroes every pixel to palette index 0, black, but keeps the
            // bitmap and its size.
            m_BottomOfScreen = m_TopOfScreen = m_CurrentDrawLine = 0;
            ClearBitMap();
            if (m_UpdateDisplay)
            {
                Invalidate();
            }
        }
        private void ClearBitMap()
        {
            if (m_SpectrogramBitmap != null)
            {
                Rectangle rect = new Rectangle(0, 0, (int)m_FrequencyBins, (int)m_ScanLines);
                BitmapData data = m_SpectrogramBitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                // A new array is all zeros, so copying Stride * Height bytes sets every pixel, row
                // padding included, to index 0.
                byte[] values = new byte[data.Stride * data.Height];
                System.Runtime.InteropServices.Marshal.Copy(values, 0, data.Scan0, values.Length);
                m_SpectrogramBitmap.UnlockBits(data);  
            }
        }

        /// <summary>
        /// Moves the window forward by scrollLines absolute lines. With 100 scan lines,
        /// CurrentDrawLine 99 and scrollLines 10, rows 10 to 99 move to rows 0 to 89 and rows 90 to
        /// 99 turn black. CurrentDrawLine then becomes 89 and BottomOfScreen becomes TopOfScreen +
        /// 89. A jump larger than ScanLines clears the bitmap instead of panning it.
        /// </summary>
        public void ScrollLines(uint scrollLines)
        {
            m_TopOfScreen += scrollLines;
            if (scrollLines > m_ScanLines)
            {
                m_CurrentDrawLine = 0;
                if (m_SpectrogramBitmap != null)
                {
                    ClearBitMap();
                }
            }
            else
            {
                if (m_SpectrogramBitmap != null)
                {
                    PanBitmap(PanDirection.up, scrollLines);
                }
                // Keeps the uint from going below zero when more lines scroll off than were drawn.
                if (m_CurrentDrawLine > scrollLines)
                {
                    m_CurrentDrawLine -= scrollLines;
                }
                else
                {
                    m_CurrentDrawLine = 0;
                }
            }
            m_BottomOfScreen = m_TopOfScreen + m_CurrentDrawLine;
            CheckBounds();
            if (m_UpdateDisplay)
            {
                Invalidate();
            }
        }
        /// <summary>
        /// Direction of row movement used by PanBitmap.
        /// </summary>
        private enum PanDirection
        {
            up,
            down
        }
        private void PanBitmap(PanDirection direction, uint lines)
        {
            if (m_SpectrogramBitmap == null)
            {
                return;
            }
            Rectangle rect = new Rectangle(0, 0, (int)m_FrequencyBins, (int)m_ScanLines);
            BitmapData data = m_SpectrogramBitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            byte[] values = new byte[data.Stride * data.Height];
            if (direction == PanDirection.up)
            {
                System.Runtime.InteropServices.Marshal.Copy(IntPtr.Add(data.Scan0, data.Stride * (int)lines),
                                                            values, 0, data.Stride * (int)(m_ScanLines - lines));
            }
            else
            {
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, values, (int)lines * data.Stride, data.Stride * (int)(m_ScanLines - lines));
            }
            // Writes the whole buffer back, which is what blanks the rows left empty by the shift.
            System.Runtime.InteropServices.Marshal.Copy(values, 0, data.Scan0, data.Stride * (int)m_ScanLines);
            m_SpectrogramBitmap.UnlockBits(data);
        }
        /// <summary>
        /// Builds the colour-scale bitmap and the palette the spectrogram bitmap reuses. The
        /// 11-pixel row rounds up to a 12-byte stride, and each pass of the outer loop writes 24
        /// bytes, two rows. So 256 passes fill all 512 rows, with index 255 at the top falling to 0
        /// at the bottom.
        /// </summary>
        private unsafe void CreatePalette()
        {
            int width = 11;
            int height = 512;

            Rectangle rect = new Rectangle(0, 0, width, height);
            m_PaletteBitmap = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            BitmapData bitmap = m_PaletteBitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            IntPtr firstPixel = bitmap.Scan0;
            ColorPalette palette;

            int stride = (width + 3) & ~3;
            int doubleStride = stride * 2;
            byte* pPixel = (byte*)firstPixel.ToPointer();

            for (int y = 0; y < 256; y++)
            {
                // Y = 255, y = 0 put Colors intensity as Y
                byte yColor = (byte)(255 - y);
                for (int x = 0; x < doubleStride; x++)
                    // output the Y to the whole row
                    *pPixel++ = yColor;
            }
            m_PaletteBitmap.UnlockBits(bitmap);

            palette = m_PaletteBitmap.Palette;
            // Index 0 is black, so values at or below MinValue and cleared or vacated rows show as
            // black.
            palette.Entries[0] = Color.FromArgb(0, 0, 0);
            for (int i = 1; i < 256; i++)
            {
                // Hue falls from about 269 degrees at index 1 to about 1 degree at index 255, at
                // full saturation and brightness, so higher values run toward red.
                palette.Entries[i] = HsbToRgb(270.0 * (1-(i / 256.0)), 1.0, 1.0);
            }
            m_PaletteBitmap.Palette = palette;
        }
        /// <summary>
        /// Converts a hue in degrees, with saturation and brightness in 0 to 1, to a colour. i is
        /// the 60-degree sector and the offset is the position within it.
        /// </summary>
        private Color HsbToRgb(double hue, double saturation, double brightness)
        {
            int i;
            // DivRem splits the sector count into whole turns and a sector 0 to 5. A negative hue
            // gives a negative remainder, which no case matches, so the result is black.
            int cycle = Math.DivRem((int)Math.Floor(hue / 60), 6, out i);
            double currentCycleOffset = hue / 60.0 - cycle * 6 - i;
            if (( i & 1) == 1)
                currentCycleOffset = 1.0 - currentCycleOffset; //compensates for mirroring within even cycles
            // The tangent curve maps offset 0 to 1 and offset 1 to 0. For hue 30, offset 0.5 gives
            // tan(pi/6)/sqrt(3) = 1/3, so c2 is 255 × 2/3, about 170, giving roughly (255, 170,
            // 0).
            currentCycleOffset = Math.Tan(Math.PI / 3.0 * (1.0 - currentCycleOffset)) / Math.Sqrt(3.0);
            // c0 is the smallest channel, c1 the largest and c2 the one between; at the palette's
            // full saturation and brightness c0 is 0 and c1 is 255.
            int c0 = (int)(255.0 * brightness * (1.0 - saturation));
            int c1 = (int)(255.0 * brightness);
            int c2 = (int)(255.0 * brightness * (1.0 - (currentCycleOffset * saturation)));
            // Each sector puts the three levels into a different channel order. Hue 0 lands in
            // case 0 with offset 0 and c2 = 0, which gives pure red.
            switch (i)
            {
                case 0: return Color.FromArgb(c1, c2, c0);
                case 1: return Color.FromArgb(c2, c1, c0);
                case 2: return Color.FromArgb(c0, c1, c2);
                case 3: return Color.FromArgb(c0, c2, c1);
                case 4: return Color.FromArgb(c2, c0, c1);
                case 5: return Color.FromArgb(c1, c0, c2);
            }
            return Color.FromArgb(0, 0, 0);
        }
        /// <summary>
        /// Writes one scan at the current draw line and advances the line, stopping at the last
        /// row. Scrolling is left to the caller: at ScanLines - 1, later calls overwrite that row
        /// until ScrollLines moves the window.
        /// </summary>
        public void AddScan(double[] values, Int32 offset, Int32 len)
        {
            FillInScan(m_CurrentDrawLine, values, offset, len);
            m_CurrentDrawLine++;
            if (m_CurrentDrawLine >= m_ScanLines)
            {
                m_CurrentDrawLine = m_ScanLines - 1;
            }
            m_BottomOfScreen = m_TopOfScreen + m_CurrentDrawLine;
            CheckBounds();
        }
        /// <summary>
        /// Writes len values, starting at values[offset], into bitmap row scanNumber as palette
        /// indices. The palette and bitmap are created before the range check, so an out-of-range
        /// scanNumber still allocates them and then returns without drawing. len must not exceed
        /// FrequencyBins, and offset + len must lie within values, or the loop indexes past an
        /// array.
        /// </summary>
        public void FillInScan(uint scanNumber, double[] values, int offset, Int32 len)
        {
            BitmapData data = null;
            if (m_PaletteBitmap == null)
            {
                CreatePalette();
            }
            if (m_SpectrogramBitmap == null)
            {
                m_SpectrogramBitmap = new Bitmap((int)m_FrequencyBins, (int)m_ScanLines, PixelFormat.Format8bppIndexed);
                m_SpectrogramBitmap.Palette = m_PaletteBitmap.Palette;
            }
            if (scanNumber >= m_ScanLines)
            {
                return;
            }
            Rectangle rect = new Rectangle(0, 0, (int)m_FrequencyBins, (int)m_ScanLines);
            try
            {
                data = m_SpectrogramBitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                // All FrequencyBins bytes are copied later, so bins past len are written as 0,
                // black.
                byte[] dst = new byte[(int)m_FrequencyBins];
                
                IntPtr pixel = IntPtr.Add(data.Scan0, data.Stride * (int)scanNumber);
                for (Int32 sample = 0; sample < len; sample++)
                {
                    // Linear map from MinValue to MaxValue onto 0 to 255, truncated and then
                    // clamped. With the defaults, -60 gives 80 × 255 / 160 = 127.5, so index 127,
                    // and anything at or below -140 gives 0.
                    int index = (int)(((values[sample + offset] - m_MinValue) * 255.0) / (m_MaxValue - m_MinValue));
                    if (index > 255)
                    {
                        index = 255;
                    }
                    if (index < 0)
                    {
                        index = 0;
                    }
                    dst[sample] = (byte)(index);
                }
                System.Runtime.InteropServices.Marshal.Copy(dst, 0, pixel, (int)m_FrequencyBins);
            }
            finally
            {
                // Unlocks even if the mapping throws, so later LockBits calls don't find the
                // bitmap still locked.
                if (data != null)
                {
                    m_SpectrogramBitmap.UnlockBits(data);
                }
            }
            if (m_UpdateDisplay)
            {
                Invalidate();
            }
        }
        /// <summary>
        /// Brings absolute line lineNumber into the window when it lies outside TopOfScreen to
        /// BottomOfScreen. It shifts the kept rows and raises ExposeScan for the rows left blank so
        /// a handler can refill them. A line already inside the window changes nothing.
        /// </summary>
        public void ShowLine(uint lineNumber)
        {
            uint topOfRefresh = 0;
            uint bottomOfRefresh = 0;
            if ((lineNumber < m_TopOfScreen) || (lineNumber > m_BottomOfScreen))
            {
                //
                // Off Screen - yesterday
                //
                if (lineNumber < m_TopOfScreen)
                {
                    uint pixels = m_TopOfScreen - lineNumber;
                    if (pixels > m_ScanLines)
                    {
                        ClearBitMap();
                        topOfRefresh = 0;
                        bottomOfRefresh = m_ScanLines;
                    }
                    else
                    {
                        PanBitmap(PanDirection.down, pixels);
                        topOfRefresh = 0;
                        bottomOfRefresh = pixels;
                    }
                    m_TopOfScreen -= pixels;
                    // Guards the uint subtraction; if it would go below zero, BottomOfScreen
                    // collapses onto the new TopOfScreen.
                    if (pixels <= m_BottomOfScreen)
                    {
                        m_BottomOfScreen -= pixels;
                    }
                    else
                    {
                        m_BottomOfScreen = m_TopOfScreen;
                    }
                    RefreshBitmap(lineNumber, topOfRefresh, bottomOfRefresh);
                }
                //
                // Off Screen - tomorrow (or later)
                //
                else
                {
                    uint pixels = lineNumber - m_BottomOfScreen;
                    uint readFrom;
                    if (pixels > m_ScanLines)
                    {
                        ClearBitMap();
                        topOfRefresh = 0;
                        bottomOfRefresh = m_ScanLines;
                        // On a jump of more than ScanLines the whole bitmap is blank, so the full
                        // height is requested from lineNumber - ScanLines onward.
                        readFrom = (lineNumber - m_ScanLines);
                    }
                    else
                    {
                        PanBitmap(PanDirection.up, pixels);
                        topOfRefresh = m_ScanLines - pixels;
                        bottomOfRefresh = m_ScanLines;
                        readFrom = lineNumber - pixels;
                    }
                    m_TopOfScreen += pixels;
                    m_BottomOfScreen += pixels;
                    RefreshBitmap(readFrom, topOfRefresh,  bottomOfRefresh);
                }
                CheckBounds();
                if (m_UpdateDisplay)
                {
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Turns a screen-row range into event arguments: the count is bottom minus top, and
        /// topOfRefresh becomes ScreenPosition.
        /// </summary>
        private void RefreshBitmap(uint lineNumber, uint topOfRefresh, uint bottomOfRefresh)
        {
            OnExposeScan(new SpectrogramScanExposeEventArgs(lineNumber, bottomOfRefresh - topOfRefresh, topOfRefresh));
        }

        public delegate void ExposeScanEventHandler(object sender, SpectrogramScanExposeEventArgs arg);
        /// <summary>
        /// Raised synchronously by ShowLine, after the window fields are updated and before the
        /// repaint is requested.
        /// </summary>
        public event ExposeScanEventHandler ExposeScan;

        /// <summary>
        /// Read-only values: ScanNumber is the absolute line to start reading from, NumberOfScans
        /// the row count and ScreenPosition the first bitmap row to fill.
        /// </summary>
        public class SpectrogramScanExposeEventArgs
        {
            private uint m_ScanNumber;
            private uint m_NumberOfScans;
            private uint m_ScreenPosition;

            public SpectrogramScanExposeEventArgs(uint scanNumber, uint numberOfScans, uint screenPosition)
            {
                m_ScanNumber = scanNumber;
                m_NumberOfScans = numberOfScans;
                m_ScreenPosition = screenPosition;
            }
            public uint ScanNumber
            {
                get { return m_ScanNumber; }
            }
            public uint NumberOfScans
            {
                get { return m_NumberOfScans; }
            }
            public uint ScreenPosition
            {
                get { return m_ScreenPosition; }
            }
        }
        /// <summary>
        /// With no subscribers the exposed rows stay black.
        /// </summary>
        protected virtual void OnExposeScan(SpectrogramScanExposeEventArgs args)
        {
            if (ExposeScan != null)
            {
                ExposeScan(this, args);
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // Invalidating on resize makes OnPaint stretch the bitmaps to the new client size.
            base.Invalidate();
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// Both images are stretched into the area below a 20-pixel top margin: the scale into a
        /// 10-pixel strip at x 10, and the spectrogram from x 30 to 10 pixels short of the right
        /// edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if ((m_PaletteBitmap != null) && (m_DisplayScale))
            {
                e.Graphics.DrawImage(m_PaletteBitmap, 10, 20, 10, this.Height - 20);
            }
            if (m_SpectrogramBitmap != null)
            {
                e.Graphics.DrawImage(m_SpectrogramBitmap, 30, 20, this.Width - 40, this.Height - 20);
            }
            if (m_ShowMarker)
            {
                int line;
                // Half-transparent white, so the rows under the marker stay visible.
                Color markerColor = Color.FromArgb(128, Color.White);

                // Scales the relative marker row to the drawn height: with Height 220, ScanLines
                // 100 and MarkerLine 50, the line is at 20 + 50 × 200 / 100 = 120.
                line = 20 + (int)(m_MarkerLine * (this.Height - 20) / m_ScanLines);
                e.Graphics.DrawLine(new Pen(markerColor), 30, line, this.Width - 10, line);
            }
        }

        /// <summary>
        /// Writes a trace message when BottomOfScreen is below TopOfScreen or the window spans more
        /// than ScanLines lines; it changes no state.
        /// </summary>
        private void CheckBounds()
        {
            if (m_BottomOfScreen < m_TopOfScreen)
            {
                Trace.WriteLine("screen is inverted??");
            }
            if ((m_BottomOfScreen - m_TopOfScreen) > m_ScanLines)
            {
                Trace.WriteLine("Screen showing too many lines?");
            }
        }

        /// <summary>
        /// Copies the window state and a clone of the other control's bitmap, which brings its
        /// palette along. MinValue, MaxValue and the palette bitmap are not copied, and no repaint
        /// is requested.
        /// </summary>
        public void CopyFrom(SpectrogramControl copy)
        {
            m_DisplayScale = copy.m_DisplayScale;
            m_FrequencyBins = copy.m_FrequencyBins;
            m_ScanLines = copy.m_ScanLines;
            m_CurrentDrawLine = copy.m_CurrentDrawLine;
            m_UpdateDisplay = copy.m_UpdateDisplay;
            m_TopOfScreen = copy.m_TopOfScreen;
            m_BottomOfScreen = copy.m_BottomOfScreen;
            m_ShowMarker = copy.m_ShowMarker;
            m_MarkerLine = copy.m_MarkerLine;
            if (copy.m_SpectrogramBitmap == null)
            {
                m_SpectrogramBitmap = null;
            }
            else
            {
                m_SpectrogramBitmap = copy.m_SpectrogramBitmap.Clone() as Bitmap;
            }
        }
        /// <summary>
        /// Puts the control as shown, with scale and marker, at its current size on the clipboard.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(bmp, this.ClientRectangle);
            Clipboard.SetImage(bmp);
        }

        /// <summary>
        /// Puts the raw bitmap on the clipboard at its stored size, FrequencyBins by ScanLines
        /// pixels, without stretching, scale or marker.
        /// </summary>
        private void copyOnlySpectrogramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_SpectrogramBitmap != null)
            {
                Clipboard.SetImage(m_SpectrogramBitmap);
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyOnlySpectrogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.copyOnlySpectrogramToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(202, 70);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // copyOnlySpectrogramToolStripMenuItem
            // 
            this.copyOnlySpectrogramToolStripMenuItem.Name = "copyOnlySpectrogramToolStripMenuItem";
            this.copyOnlySpectrogramToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.copyOnlySpectrogramToolStripMenuItem.Text = "Copy Only Spectrogram";
            this.copyOnlySpectrogramToolStripMenuItem.Click += new System.EventHandler(this.copyOnlySpectrogramToolStripMenuItem_Click);
            // 
            // SpectrogramControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "SpectrogramControl";
            this.Size = new System.Drawing.Size(264, 179);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Created by InitializeComponent and attached as ContextMenuStrip in the constructor.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyOnlySpectrogramToolStripMenuItem;
    }

    /// <summary>
    /// Shows three labels for the trigger states of an IPhysicsRequest: default colours after
    /// Reset, yellow while a wait state is true, and green once it ends or the trigger fires.
    /// </summary>
    public class TriggerUIComponent : System.Windows.Forms.UserControl
    {
        private IPhysicsRequest m_Request;
        /// <summary>
        /// The handler objects returned by ConnectEvent are kept so Dispose can remove exactly
        /// those instances; each is null if no shim was found.
        /// </summary>
        private Object m_TriggerEventHandler;
        private Object m_WaitToArmTriggerEventHandler;
        private Object m_WaitForTriggerEventHandler;
        private System.Windows.Forms.GroupBox TriggerGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label WaitingToArmLabel;
        private System.Windows.Forms.Label WaitingForTriggerLabel;
        private System.Windows.Forms.Label TriggeredLabel;
        private System.ComponentModel.IContainer components = null;

        public TriggerUIComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes the three handlers through m_Request, so it depends on ConnectEvents having run.
        /// This branch runs only when disposing with a non-null components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                DisconnectEvent("Triggered", m_TriggerEventHandler);
                DisconnectEvent("WaitingToArmTrigger", m_WaitToArmTriggerEventHandler);
                DisconnectEvent("WaitForTrigger", m_WaitForTriggerEventHandler);
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the request first, because ConnectEvent reads m_Request, then pairs each event
        /// name with the private callback of the same role.
        /// </summary>
        public void ConnectEvents(IPhysicsRequest request)
        {
            m_Request = request;
            m_TriggerEventHandler = ConnectEvent("Triggered", "TriggeredCallback");
            m_WaitToArmTriggerEventHandler = ConnectEvent("WaitingToArmTrigger", "WaitToArmTriggerCallback");
            m_WaitForTriggerEventHandler = ConnectEvent("WaitForTrigger", "WaitForTriggerCallback");
        }
        /// <summary>
        /// Puts all three labels back to the control background and black text; the callbacks never
        /// do this themselves.
        /// </summary>
        public void Reset()
        {
            TriggeredLabel.BackColor = SystemColors.Control;
            TriggeredLabel.ForeColor = Color.Black;

            WaitingToArmLabel.BackColor = SystemColors.Control;
            WaitingToArmLabel.ForeColor = Color.Black;

            WaitingForTriggerLabel.BackColor = SystemColors.Control;
            WaitingForTriggerLabel.ForeColor = Color.Black;
        }

        private void InitializeComponent()
        {
            this.TriggerGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.WaitingToArmLabel = new System.Windows.Forms.Label();
            this.WaitingForTriggerLabel = new System.Windows.Forms.Label();
            this.TriggeredLabel = new System.Windows.Forms.Label();
            this.TriggerGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TriggerGroupBox
            // 
            this.TriggerGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.TriggerGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TriggerGroupBox.Location = new System.Drawing.Point(0, 0);
            this.TriggerGroupBox.Name = "TriggerGroupBox";
            this.TriggerGroupBox.Size = new System.Drawing.Size(147, 89);
            this.TriggerGroupBox.TabIndex = 0;
            this.TriggerGroupBox.TabStop = false;
            this.TriggerGroupBox.Text = "Triggers";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.WaitingToArmLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.WaitingForTriggerLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.TriggeredLabel, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(141, 70);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // WaitingToArmLabel
            // 
            this.WaitingToArmLabel.AutoSize = true;
            this.WaitingToArmLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WaitingToArmLabel.Location = new System.Drawing.Point(3, 0);
            this.WaitingToArmLabel.Name = "WaitingToArmLabel";
            this.WaitingToArmLabel.Size = new System.Drawing.Size(135, 23);
            this.WaitingToArmLabel.TabIndex = 0;
            this.WaitingToArmLabel.Text = "Waiting to Arm Trigger";
            // 
            // WaitingForTriggerLabel
            // 
            this.WaitingForTriggerLabel.AutoSize = true;
            this.WaitingForTriggerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WaitingForTriggerLabel.Location = new System.Drawing.Point(3, 23);
            this.WaitingForTriggerLabel.Name = "WaitingForTriggerLabel";
            this.WaitingForTriggerLabel.Size = new System.Drawing.Size(135, 23);
            this.WaitingForTriggerLabel.TabIndex = 1;
            this.WaitingForTriggerLabel.Text = "Waiting for Trigger";
            // 
            // TriggeredLabel
            // 
            this.TriggeredLabel.AutoSize = true;
            this.TriggeredLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TriggeredLabel.Location = new System.Drawing.Point(3, 46);
            this.TriggeredLabel.Name = "TriggeredLabel";
            this.TriggeredLabel.Size = new System.Drawing.Size(135, 24);
            this.TriggeredLabel.TabIndex = 2;
            this.TriggeredLabel.Text = "Triggered!";
            // 
            // TriggerUIComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TriggerGroupBox);
            this.Name = "TriggerUIComponent";
            this.Size = new System.Drawing.Size(147, 89);
            this.TriggerGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Signature shared by the three callbacks, used to re-enter them on the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void UIUpdateDeleage(Object source, Object sender);
        
        /// <summary>
        /// Looks for EventShim types in the namespace of the event's delegate type. It uses the
        /// request's namespace instead when the delegate is plain EventHandler or that namespace
        /// has none. The callback is bound as a delegate of the event's own type, and the first
        /// shim with a public Create taking that type wraps it. The wrapper is subscribed and
        /// returned; with no qualifying shim nothing is subscribed and null is returned.
        /// </summary>
        private Object ConnectEvent(string eventName, string handlerName)
        {
            // GetEvent yields null for an unknown name, which makes the next line throw, so the
            // request type must declare all three events.
            EventInfo ev = m_Request.GetType().GetEvent(eventName);
            // Retrieve the delegate type for this event.  
            Type delegateType = ev.EventHandlerType;

            List<Type> list;
            
            if (delegateType == typeof(EventHandler))
            {
                list = GetShimClass(m_Request.GetType().Namespace);
            }
            else
            {
                list = GetShimClass(delegateType.Namespace);
                if ((list == null) || (list.Count == 0))
                {
                    list = GetShimClass(m_Request.GetType().Namespace);
                }
            }
            MethodInfo methodInfo = GetType().GetMethod(handlerName, BindingFlags.NonPublic | BindingFlags.Instance );
            // CreateDelegate needs the callback's (Object, Object) signature to be compatible with
            // the event's delegate type, or it throws.
            Delegate callback = Delegate.CreateDelegate(delegateType, this, methodInfo);
            
            foreach (Type shimType in list)
            {
                MethodInfo createMethod = shimType.GetMethod("Create",
                                        BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance |
                                            BindingFlags.FlattenHierarchy, null, new[] { delegateType },
                                        null);
                if (createMethod != null)
                {
                    // Create an event handler delegate.  
                    Object shimHandler = createMethod.Invoke(this, new object[] { callback });
                    // Invoke passes this as the target, which a static Create ignores; the
                    // subscription goes through the event's add accessor, as += would.
                    MethodInfo eventAdd = ev.GetAddMethod();
                    eventAdd.Invoke(m_Request, new object[] { shimHandler });
                    return shimHandler;
                }
            }
            return null;
        }
        /// <summary>
        /// Mirrors ConnectEvent: finds the same event by name and calls its remove accessor with
        /// the stored handler object.
        /// </summary>
        private void DisconnectEvent(string eventName, Object handler)
        {
            EventInfo ev = m_Request.GetType().GetEvent(eventName);
            MethodInfo eventRemove = ev.GetRemoveMethod();
            eventRemove.Invoke(m_Request, new Object[] { handler });
        }
        /// <summary>
        /// Ignores both arguments and marks the trigger green. Invoke blocks the raising thread
        /// until the UI thread has run the update.
        /// </summary>
        private void TriggeredCallback(Object source, Object sender)
        {
            if (InvokeRequired)
            {
                Invoke(new UIUpdateDeleage(TriggeredCallback), source, sender);
            }
            else
            {
                TriggeredLabel.ForeColor = Color.White;
                TriggeredLabel.BackColor = Color.Green;
            }
        }
        /// <summary>
        /// Reads the first Boolean property GetProperties returns on sender: true means still
        /// waiting and shows yellow, false shows green. A sender with no Boolean property leaves
        /// the label unchanged.
        /// </summary>
        private void WaitToArmTriggerCallback(Object source, Object sender)
        {
            if (InvokeRequired)
            {
                Invoke(new UIUpdateDeleage(WaitToArmTriggerCallback), source, sender);
            }
            else
            {
                // this should be a wrapper for a bool
                Type shellType = sender.GetType();
                foreach (PropertyInfo prop in shellType.GetProperties())
                {
                    if (prop.PropertyType == typeof(Boolean))
                    {
                        Boolean state = (Boolean)prop.GetValue(sender, null);
                        if (state)
                        {
                            WaitingToArmLabel.ForeColor = Color.Black;
                            WaitingToArmLabel.BackColor = Color.Yellow;
                        }
                        else
                        {
                            WaitingToArmLabel.ForeColor = Color.White;
                            WaitingToArmLabel.BackColor = Color.Green;
                        }
                        break;

                    }
                }
            }
        }
        /// <summary>
        /// Same rules as WaitToArmTriggerCallback, applied to the waiting-for-trigger label.
        /// </summary>
        private void WaitForTriggerCallback(Object source, Object sender)
        {
            if (InvokeRequired)
            {
                Invoke(new UIUpdateDeleage(WaitForTriggerCallback), source, sender);
            }
            else
            {
                Type shellType = sender.GetType();
                foreach (PropertyInfo prop in shellType.GetProperties())
                {
                    if (prop.PropertyType == typeof(Boolean))
                    {
                        Boolean state = (Boolean)prop.GetValue(sender, null);
                        if (state)
                        {
                            WaitingForTriggerLabel.ForeColor = Color.Black;
                            WaitingForTriggerLabel.BackColor = Color.Yellow;
                        }
                        else
                        {
                            WaitingForTriggerLabel.ForeColor = Color.White;
                            WaitingForTriggerLabel.BackColor = Color.Green;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Scans every type in every assembly loaded in the current AppDomain. It keeps those in
        /// exactly nameSpace whose name starts with EventShim, in enumeration order. When none
        /// match it returns an empty list, not null.
        /// </summary>
        private List<Type> GetShimClass(string nameSpace)
        {
            List<Type> list = new List<Type>();
            //
            // find the event class that matches the object
            //
            AppDomain currentDomain = AppDomain.CurrentDomain;
            foreach (System.Reflection.Assembly assemblyInAppDomain in currentDomain.GetAssemblies())
            {
                foreach (Type assemblyType in assemblyInAppDomain.GetTypes())
                {
                    // Types in the global namespace have a null Namespace and are skipped before
                    // Equals is called.
                    if (assemblyType.Namespace != null)
                    {
                        if (assemblyType.Namespace.Equals(nameSpace))
                        {
                            if (assemblyType.Name.StartsWith("EventShim"))
                            {
                                list.Add(assemblyType);
                            }
                        }
                    }
                }
            }
            return list;
        }
    }
    
}
