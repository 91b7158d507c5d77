/*
 * Turns batches of real-time spectrum analyzer results into screen updates for a persistence
 * histogram, a spectrum trace, a spectrogram, a powergram and a power-versus-time plot. The caller
 * wraps each event's arguments in one of the nested drawer data classes and passes it to the
 * matching Plot method. The caller also assigns the display controls and labels through properties
 * beforehand; most labels, and some displays, are null-checked and skipped when unset.
 * PlotHistogram and PlotSpectrum share state: the stored noise histogram, the last linear-mode
 * flag, the persistence map's AllowNewScan flag, and which of the persistence and white trace
 * displays sits in front.
 */
using System;

using System.Windows.Forms;
using PelraRel.SA.Graph.DrawEngine;
using System.Drawing;
using PelraRel.Physics;
using PelraRel.SAPhysics.RealTimeSA;

namespace windowsTest
{
    public class RealTimeSADrawer
    {
        /// <summary>
        /// Copied from the last histogram event, so it reflects whatever mode PlotHistogram saw
        /// most recently and stays false until the first call.
        /// </summary>
        private bool m_LinearMode = false;
        /// <summary>
        /// Snapshot of a histogram taken while StoreNoise is checked, later subtracted cell by
        /// cell; null until the first snapshot, and reallocated only when the
        /// frequency-by-amplitude cell count changes.
        /// </summary>
        private int[] m_NoiseHistogram = null;

        public RealTimeSADrawer()
        {
        }

        /// <summary>
        /// The center frequency of the current spectrum analyzer data
        /// </summary>
        public double CenterFrequency
        {
            // Absolute center added to the span-relative offsets, so a histogram or white trace of
            // span 20 MHz around 100 MHz runs from 90 MHz to 110 MHz.
            get;
            set;
        }

        /// <summary>
        /// the ammount of amplitude offset that is to be displayed. This would be set to a non-zero value if
        /// the user has added amplitude compensation (such as an compensation array for performing antenna or
        /// cable calibrations) to the signal being measured.
        /// </summary>
        public double AmplitudeOffset
        {
            // Used as the top of the vertical range in decibels; in linear mode it is converted to
            // volts through InputImpendance.
            get;
            set;
        }

        /// <summary>
        /// this is the scale of the amplitude for the display. In other words, 
        /// this is amplitude per division of the y axis.
        /// </summary>
        public double AmplitudeScale
        {
            // The vertical range spans ten divisions, so an offset of 0 with a scale of 10 gives a
            // range from 0 down to -100.
            get;
            set;
        }

        public PhysicsDrawEngineCtl PersistenceDisplay
        {
            get;
            set;
        }

        public PhysicsDrawEngineCtl WhiteTraceDisplay
        {
            get;
            set;
        }

        public PhysicsDrawEngineCtl SpectrumDisplay
        {
            get;
            set;
        }

        public SpectrogramControl SpectrogramDisplay
        {
            get;
            set;
        }

        public PhysicsDrawEngineCtl SpectrogramLineDisplay
        {
            get;
            set;
        }

        public PhysicsDrawEngineCtl RealTimePowerVsTimeDisplay
        {
            get;
            set;
        }

        public SpectrogramControl PowergramDisplay
        {
            get;
            set;
        }

        public Label SpectrogramMarkerTime
        {
            get;
            set;
        }

        public Label PowerVsTimeMarkerTime
        {
            get;
            set;
        }

        /// <summary>
        /// Resistance used only to turn the dBm offset into a voltage when the histogram arrives in
        /// linear mode.
        /// </summary>
        public double InputImpendance
        {
            get;
            set;
        }

        public bool UpdateWhiteTrace
        {
            get;
            // When true, the white trace display is kept in front and receives both axis settings
            // and spectrum data; when false, the persistence display is brought to the front
            // instead.
            set;
        }

        public Label FifoOverflow
        {
            get;
            set;
        }

        public Label FFTMemoryReadOverflow
        {
            get;
            set;
        }

        public Label AdcOverRange
        {
            get;
            set;
        }

        public CheckBox StoreNoise
        {
            get;
            set;
        }

        public CheckBox SubtractNoise
        {
            get;
            set;
        }

        #region HistogramDrawerDataClass
        /// <summary>
        /// Carries one persistence histogram: a flat array of frequency-by-amplitude counts
        /// starting at SourceDataOffset, plus the event it came from for amplitude bins, FFT count
        /// and overflow flags.
        /// </summary>
        public class HistogramDrawerData
        {
            private double m_Span;
            private int[] m_SourceData;
            private int m_SourceDataOffset;
            private int m_FrequencyBins;
            PelraRel.SAPhysics.RealTimeSA.NewPersistenceDataEventArgs m_EventArgs;

            public HistogramDrawerData( PelraRel.SAPhysics.RealTimeSA.NewPersistenceDataEventArgs eventArgs )
            {
                m_Span = eventArgs.Span;
                // The histogram array is held by reference, so noise subtraction in PlotHistogram
                // writes back into the event's own buffer.
                m_SourceData = eventArgs.Histogram;
                m_SourceDataOffset = eventArgs.HistogramOffset;
                m_FrequencyBins = eventArgs.FrequencyBins;
                m_EventArgs = eventArgs;
            }
            /// <summary>
            /// Lets the caller point at a different count buffer, offset, bin count or span while
            /// keeping the original event for its other fields.
            /// </summary>
            public HistogramDrawerData(PelraRel.SAPhysics.RealTimeSA.NewPersistenceDataEventArgs eventArgs, int[] sourceData, int sourceDataOffset, int frequencyBins, double span)
            {
                m_SourceData = sourceData;
                m_SourceDataOffset = sourceDataOffset;
                m_FrequencyBins = frequencyBins;
                m_Span = span;
                m_EventArgs = eventArgs;
            }

            public int FrequencyBins { get { return m_FrequencyBins; } }
            public PelraRel.SAPhysics.RealTimeSA.NewPersistenceDataEventArgs EventArgs
            {
                get { return m_EventArgs; }
            }

            public double Span { get { return m_Span; } }
            public int[] SourceData { get { return m_SourceData; } }
            public int SourceDataOffset { get { return m_SourceDataOffset; } }
        }
        #endregion



        #region SpectrumDrawerDataClass
        /// <summary>
        /// Carries one spectrum trace chosen from the four detector traces of an event, as an array
        /// with a starting offset.
        /// </summary>
        public class SpectrumDrawerData
        {
            private double m_Span;
            private double[] m_SourceData;
            private int m_SourceDataOffset;
            private int m_FrequencyBins;
            PelraRel.SAPhysics.RealTimeSA.NewSpectrumDataEventArgs m_EventArgs;

            public SpectrumDrawerData(PelraRel.SAPhysics.RealTimeSA.NewSpectrumDataEventArgs eventArgs, DetectorMode detectorMode)
            {
                // A detector mode not handled here leaves SourceData null and the offset at 0.
                switch (detectorMode)
                {
                    case DetectorMode.Average:
                        m_SourceData = eventArgs.AverageDetectorTrace;
                        m_SourceDataOffset = eventArgs.AverageDetectorOffset;
                        break;
                    case DetectorMode.Peak:
                        m_SourceData = eventArgs.PeakDetectorTrace;
                        m_SourceDataOffset = eventArgs.PeakDetectorOffset;
                        break;
                    case DetectorMode.Pit:
                        m_SourceData = eventArgs.PitDetectorTrace;
                        m_SourceDataOffset = eventArgs.PitDetectorOffset;
                        break;
                    case DetectorMode.Sample:
                        m_SourceData = eventArgs.SampleDetectorTrace;
                        m_SourceDataOffset = eventArgs.SampleDetectorOffset;
                        break;
                }
                m_Span = eventArgs.Span;
                m_FrequencyBins = eventArgs.FrequencyBins;
                m_EventArgs = eventArgs;
            }
            /// <summary>
            /// Takes an explicit trace buffer in place of picking one by detector mode.
            /// </summary>
            public SpectrumDrawerData(PelraRel.SAPhysics.RealTimeSA.NewSpectrumDataEventArgs eventArgs, double[] sourceData, int sourceDataOffset, int frequencyBins, double span)
            {
                m_SourceData = sourceData;
                m_SourceDataOffset = sourceDataOffset;
                m_FrequencyBins = frequencyBins;
                m_Span = span;
                m_EventArgs = eventArgs;
            }

            public int FrequencyBins { get { return m_FrequencyBins; }}
            public PelraRel.SAPhysics.RealTimeSA.NewSpectrumDataEventArgs EventArgs
            {
                get { return m_EventArgs; }
            }

            public double Span { get { return m_Span; }}
            public double[] SourceData { get { return m_SourceData; }}
            public int SourceDataOffset { get { return m_SourceDataOffset; }}
        }
        #endregion

        #region SpectrogramDrawerDataClass
        /// <summary>
        /// Carries a batch of spectrogram scan lines stored back to back, FrequencyBins values
        /// each, starting at SpectrogramDataOffset.
        /// </summary>
        public class SpectrogramDrawerData
        {
            PelraRel.SAPhysics.RealTimeSA.NewSpectrogramDataEventArgs m_EventArgs;
            int m_FrequencyBins;
            double[] m_SpectrogramData;
            int m_SpectrogramDataOffset;

            public SpectrogramDrawerData(PelraRel.SAPhysics.RealTimeSA.NewSpectrogramDataEventArgs eventArgs)
            {
                m_EventArgs = eventArgs;
                m_FrequencyBins = eventArgs.FrequencyBins;
                m_SpectrogramData = eventArgs.SpectrogramData;
                m_SpectrogramDataOffset = eventArgs.SpectrogramDataOffset;
            }
            public SpectrogramDrawerData(PelraRel.SAPhysics.RealTimeSA.NewSpectrogramDataEventArgs eventArgs, double[] sourceData, int sourceDataOffset, int frequencyBins)
            {
                m_EventArgs = eventArgs;
                m_FrequencyBins = frequencyBins;
                m_SpectrogramData = sourceData;
                m_SpectrogramDataOffset = sourceDataOffset;
            }

            public PelraRel.SAPhysics.RealTimeSA.NewSpectrogramDataEventArgs EventArgs { get { return m_EventArgs; } }
            public int FrequencyBins { get { return m_FrequencyBins; } }
            public double[] SpectrogramData { get { return m_SpectrogramData; } }
            public int SpectrogramDataOffset { get { return m_SpectrogramDataOffset; } }
        }
        #endregion

        #region RealTimePowerVsTimeDrawerDataClass
        /// <summary>
        /// Wraps a single power-versus-time event; its samples, length and duration are read
        /// straight from the event arguments.
        /// </summary>
        public class RealTimePowerVsTimeDrawerData
        {
            PelraRel.SAPhysics.RealTimeSA.NewRealTimePowerVsTimeDataEventArgs m_EventArgs;

            public RealTimePowerVsTimeDrawerData(PelraRel.SAPhysics.RealTimeSA.NewRealTimePowerVsTimeDataEventArgs eventArgs)
            {
                m_EventArgs = eventArgs;
            }

            public PelraRel.SAPhysics.RealTimeSA.NewRealTimePowerVsTimeDataEventArgs EventArgs { get { return m_EventArgs; } }
        }
        #endregion

        #region PowergramDrawerDataClass
        /// <summary>
        /// Wraps a powergram event whose scan lines are added to the powergram display.
        /// </summary>
        public class NewPowergramDrawerData
        {
            PelraRel.SAPhysics.RealTimeSA.NewPowerVsTimeDataEventArgs m_EventArgs;

            public NewPowergramDrawerData(PelraRel.SAPhysics.RealTimeSA.NewPowerVsTimeDataEventArgs eventArgs)
            {
                m_EventArgs = eventArgs;
            }

            public PelraRel.SAPhysics.RealTimeSA.NewPowerVsTimeDataEventArgs EventArgs { get { return m_EventArgs; } }
        }
        #endregion

        /// <summary>
        /// Write-only; shows the time of day of the given moment and does nothing while no label is
        /// assigned.
        /// </summary>
        public DateTime SetSpectrogramMarkerTime
        {
            set
            {
                if (SpectrogramMarkerTime != null)
                {
                    SpectrogramMarkerTime.Text = "Time at Marker: " + value.TimeOfDay.ToString();
                }
            }
        }

        /// <summary>
        /// Same as SetSpectrogramMarkerTime, for the power-versus-time label.
        /// </summary>
        public DateTime SetPowergramMarkerTime
        {
            set
            {
                if (PowerVsTimeMarkerTime != null)
                {
                    PowerVsTimeMarkerTime.Text = "Time at Marker: " + value.TimeOfDay.ToString();
                }
            }
        }

        /// <summary>
        /// this indicates that the real time sa data processor and engine are providing linear data to the drawer
        /// </summary>
        public bool LinearMode
        {
            get { return m_LinearMode; }
        }

        /// <summary>
        /// Loads the histogram counts into the persistence display's map, sets both axes for
        /// decibel or linear magnitude, and optionally stores or subtracts a noise histogram first;
        /// overflow labels are updated last.
        /// </summary>
        public void PlotHistogram( HistogramDrawerData eventData)
        {
            //we have to update the up-to-date state of the persistence display so that bit setting functions will work.
            Double[] XArray = new Double[2];
            // Both arrays keep two zero entries and are never filled; the image itself comes from
            // the map counts set below.
            Double[] YArray = new Double[2];

            // Number of count cells in one histogram: one per frequency bin and amplitude bin,
            // read from SourceDataOffset onward.
            int sourceDataLength = eventData.FrequencyBins * eventData.EventArgs.AmplitudeBins;
            // The lowest and highest absolute frequencies. With a center of 100 MHz and a span of
            // 20 MHz they are 90 MHz and 110 MHz.
            double lowFrequency = -eventData.Span / 2.0 + CenterFrequency;
            double highFrequency = eventData.Span / 2.0 + CenterFrequency;
            double YMax = AmplitudeOffset;            //Ymax and Ymin have to be reversed so that 0 appears at the top of the plot - this is by design
            // Ten divisions below the offset form the bottom of the range.
            double YMin = AmplitudeOffset - AmplitudeScale * 10.0;

            // The snapshot is retaken on every call while the box stays checked, so the stored
            // noise follows the latest frame.
            if (StoreNoise != null && StoreNoise.Checked)
            {
                if (m_NoiseHistogram == null || m_NoiseHistogram.Length != eventData.FrequencyBins * eventData.EventArgs.AmplitudeBins)
                {
                    m_NoiseHistogram = new int[eventData.FrequencyBins * eventData.EventArgs.AmplitudeBins];
                }
                Array.Copy(eventData.SourceData, eventData.SourceDataOffset, m_NoiseHistogram, 0, eventData.FrequencyBins * eventData.EventArgs.AmplitudeBins); 
            }

            // With both boxes checked, the frame just stored is subtracted from itself and every
            // count becomes zero.
            if(SubtractNoise != null && SubtractNoise.Checked && m_NoiseHistogram != null)
            {
                for(int i = 0; i < eventData.FrequencyBins * eventData.EventArgs.AmplitudeBins; i++)
                {
                    eventData.SourceData[i + eventData.SourceDataOffset] -= m_NoiseHistogram[i];
                    // Counts are clamped at zero so a cell with fewer hits than the stored noise
                    // does not go negative.
                    if (eventData.SourceData[i + eventData.SourceDataOffset] < 0)
                    {
                        eventData.SourceData[i + eventData.SourceDataOffset] = 0;
                    }
                }
            }

            m_LinearMode = eventData.EventArgs.HistogramLinearMagnitudeMode;

            if (eventData.EventArgs.HistogramLinearMagnitudeMode)
            {
                //if we are in linear mode, then ymin and ymax have to be different
                //the vertical scale is also in volts instead of decibels

                double scaleConstant = Math.Pow(10.0, (30.0 + 10.0 * Math.Log10(InputImpendance)) / 20.0) * 0.001;

                YMin = 0.0;
                YMax = Math.Pow(10.0, AmplitudeOffset / 20.0) * scaleConstant;
                PersistenceDisplay.CScale.YCoordinate = PelraRel.SA.Graph.DrawEngine.YCoordType.YCoordTypeLinear;
                PersistenceDisplay.AnnYTitle = "Volts";
            }
            else
            {
                PersistenceDisplay.CScale.YCoordinate = PelraRel.SA.Graph.DrawEngine.YCoordType.YCoordTypeDecibel;
                PersistenceDisplay.AnnYTitle = "dBm";
            }

            // The map is taken from the display once and filled with the counts, their grid size
            // and the range its colors span.
            Map pMap = PersistenceDisplay.CMap;

            pMap.SumCountsSet(eventData.SourceData, eventData.SourceDataOffset, sourceDataLength);
            pMap.SumCount = eventData.EventArgs.FFTCount;
            pMap.SumCountSize = new System.Drawing.Size(eventData.FrequencyBins, eventData.EventArgs.AmplitudeBins);
            // The color range runs from one hit up to the event's FFT count.
            pMap.SumScaleMax = eventData.EventArgs.FFTCount;
            pMap.SumScaleMin = 1;

            // Top-left corner is the low frequency at YMax, bottom-right the high frequency at
            // YMin, matching the reversed vertical axis below.
            pMap.SumCountScale = new RectangleDouble(lowFrequency, YMax, highFrequency, YMin);

            // Set axis parameters

            PersistenceDisplay.CScale.XDataMin = lowFrequency;
            PersistenceDisplay.CScale.XDataMax = highFrequency;
            PersistenceDisplay.CScale.XStyle = XAxisType.XAxisTypeFromMinMax;
            PersistenceDisplay.CScale.YMax = YMin;
            PersistenceDisplay.CScale.YMin = YMax;
            PersistenceDisplay.CScale.YStyle = YAxisType.YAxisTypeFromMaxMin;

            // Frequency step per bin, for example 20 MHz over 400 bins gives 50 kHz.
            PersistenceDisplay.CData.XDelta = eventData.Span / eventData.FrequencyBins;
            PersistenceDisplay.CData.XFirst = lowFrequency;

            // The white trace gets the same axes so its line overlays the persistence image;
            // otherwise the persistence display is shown in front on its own.
            if (UpdateWhiteTrace && WhiteTraceDisplay != null)
            {
                WhiteTraceDisplay.CScale.XDataMin = lowFrequency;
                WhiteTraceDisplay.CScale.XDataMax = highFrequency;
                WhiteTraceDisplay.CScale.XStyle = XAxisType.XAxisTypeFromMinMax;
                WhiteTraceDisplay.CScale.YMax = YMin;
                WhiteTraceDisplay.CScale.YMin = YMax;
                WhiteTraceDisplay.CScale.YStyle = YAxisType.YAxisTypeFromMaxMin;

                WhiteTraceDisplay.CData.XDelta = eventData.Span / eventData.FrequencyBins;
                WhiteTraceDisplay.CData.XFirst = lowFrequency;
            }
            else
            {
                PersistenceDisplay.BringToFront();
                if (WhiteTraceDisplay != null)
                {
                    WhiteTraceDisplay.SendToBack();
                }
            }

            try
            {
                // Turned off here and turned back on by PlotSpectrum when it draws the white
                // trace.
                pMap.AllowNewScan = false;
                PersistenceDisplay.CData.DataXYSet(XArray, YArray, null, XArray.Length, 0);
                // Any exception from loading or refreshing is discarded, so the overflow labels
                // below are still updated.
                PersistenceDisplay.Refresh();       // update the display
            }
            catch
            {
            }


            if (FifoOverflow != null)
            {
                FifoOverflow.Visible = eventData.EventArgs.FFTFifoOverflow;
            }
            if (FFTMemoryReadOverflow != null)
            {
                FFTMemoryReadOverflow.Visible = eventData.EventArgs.FFTMemoryReadModeOverflow;
            }
        }

        /// <summary>
        /// Builds frequency offsets centered on zero for each bin, draws them on the spectrum
        /// display, and when the white trace is enabled shifts them to absolute frequency and draws
        /// them there too.
        /// </summary>
        public void PlotSpectrum(SpectrumDrawerData eventData)
        {
            double[] xData = new double[eventData.FrequencyBins];
            double[] yData = new double[eventData.FrequencyBins];
            double freqSpacing = eventData.Span / eventData.FrequencyBins;
            double[] spectrum = eventData.SourceData;
            int indexOffset = eventData.SourceDataOffset;

            // With an even bin count the points start at the lower edge, e.g. 20 MHz over 4 bins
            // gives -10, -5, 0, 5 MHz; with an odd count they shift half a step, e.g. 5 bins of 4
            // MHz give -8, -4, 0, 4, 8 MHz, centered on zero.
            double startFreq = -eventData.Span/2.0;
            if ((eventData.FrequencyBins % 2) != 0)
            {
                startFreq += freqSpacing / 2.0;
            }

            for (int i = 0; i < eventData.FrequencyBins; i++)
            {
                xData[i] = startFreq;
                yData[i] = spectrum[i + indexOffset];
                startFreq += freqSpacing;
            }

            if (SpectrumDisplay != null)
            {
                SpectrumDisplay.CData.DataXYSet(xData, yData, null, eventData.FrequencyBins, 0);
                SpectrumDisplay.Refresh();
            }

            // Raises the white trace over the persistence image and lets the persistence map take
            // a new scan again.
            if (UpdateWhiteTrace && WhiteTraceDisplay != null)
            {
                PersistenceDisplay.SendToBack();
                WhiteTraceDisplay.BringToFront();

                PersistenceDisplay.CMap.AllowNewScan = true;

                // The same array was just handed to the spectrum display, so the white trace gets
                // absolute frequencies only after that display is loaded.
                for (int i = 0; i < xData.Length; i++)
                {
                    xData[i] += CenterFrequency;
                }
                WhiteTraceDisplay.CData.DataXYSet(xData, yData, null, eventData.FrequencyBins, 0);
                WhiteTraceDisplay.Refresh();
            }
        }

        /// <summary>
        /// Appends a batch of scan lines to the spectrogram, scrolling first when the batch would
        /// pass the last line, then places the marker on the newest line and shows that line's
        /// time.
        /// </summary>
        public void PlotSpectrogram(SpectrogramDrawerData eventData)
        {
            if (SpectrogramDisplay == null)
            {
                return;
            }

            // The over-range label is updated even when the batch turns out to be empty.
            if (AdcOverRange != null)
            {
                AdcOverRange.Visible = eventData.EventArgs.ADCOverRange;
            }
            if (eventData.EventArgs.NumberOfScanLines == 0)
            {
                return;
            }

            SpectrogramDisplay.FrequencyBins = (uint)eventData.FrequencyBins;
            
            //display the current scanline in the histogram display:
            if (SpectrogramLineDisplay != null)
            {
                // The line display shows only the first scan line of the batch.
                SpectrogramLineDisplay.CData.DataSet(eventData.SpectrogramData,
                    false, false, eventData.FrequencyBins, eventData.SpectrogramDataOffset);
                SpectrogramLineDisplay.Refresh();
            }

            // Held false while the batch is added and set back to true once the marker is placed.
            SpectrogramDisplay.UpdateDisplay = false;

            //if the control is out of space
            if (SpectrogramDisplay.CurrentDrawLine + eventData.EventArgs.NumberOfScanLines >= SpectrogramDisplay.ScanLines)
            {
                // Example: 100 lines with the draw position at 95 and a batch of 10 gives 4 lines
                // to the end, so 6 lines are scrolled.
                uint linesToEnd = SpectrogramDisplay.ScanLines - SpectrogramDisplay.CurrentDrawLine - 1; //I am assuming that the CurrentDrawLine is zero indexed
                SpectrogramDisplay.ScrollLines((uint)eventData.EventArgs.NumberOfScanLines - linesToEnd);
            }
            // Line i of the batch starts FrequencyBins values after line i minus 1.
            for (int i = 0; i < eventData.EventArgs.NumberOfScanLines; i++)
            {
                SpectrogramDisplay.AddScan(eventData.SpectrogramData,
                                           eventData.SpectrogramDataOffset + (eventData.FrequencyBins * i),
                                           eventData.FrequencyBins);
            }

            SpectrogramDisplay.ShowMarker = true;
            SpectrogramDisplay.MarkerLine = SpectrogramDisplay.CurrentDrawLine;
            SpectrogramDisplay.UpdateDisplay = true;

            if (SpectrogramMarkerTime != null)
            {
                // Slice times are tick counts; the entry for the last line of the batch is shown,
                // matching the marker on the newest line.
                DateTime thisTime = new DateTime(eventData.EventArgs.SliceTimes[eventData.EventArgs.SliceTimeOffset + eventData.EventArgs.NumberOfScanLines - 1]);
                SpectrogramMarkerTime.Text = "Time at Marker: " + thisTime.TimeOfDay.ToString();
            }
        }

        /// <summary>
        /// Draws the latest power-versus-time line, copies its vertical range onto the powergram,
        /// then appends the batch of scan lines with the same scroll and marker steps as
        /// PlotSpectrogram.
        /// </summary>
        public void PlotPowergram(RealTimeSADrawer.NewPowergramDrawerData eventData)
        {
            if (AdcOverRange != null)
            {
                AdcOverRange.Visible = eventData.EventArgs.ADCOverRange;
            }

            // The line plot and each powergram line use a fixed count of 1024 values, independent
            // of ScanLength.
            RealTimePowerVsTimeDisplay.CData.DataSet(eventData.EventArgs.PvTData, false, false, 
                1024, eventData.EventArgs.PvTDataOffset);

            // Only the first entry of ScanDurations sets the time axis; the step is that duration
            // divided by ScanLength.
            RealTimePowerVsTimeDisplay.CData.XDelta = eventData.EventArgs.ScanDurations[eventData.EventArgs.ScanDurationsOffset] / eventData.EventArgs.ScanLength;
            RealTimePowerVsTimeDisplay.SclXDataMax = eventData.EventArgs.ScanDurations[eventData.EventArgs.ScanDurationsOffset];
            RealTimePowerVsTimeDisplay.SclXDataMin = 0.0;

            RealTimePowerVsTimeDisplay.SclXStyle = PhysicsDrawEngineCtl.PhysicsXAxisType.Fixed;
            RealTimePowerVsTimeDisplay.Refresh();

            // The powergram's range follows the line plot's current vertical scale and is assigned
            // only when it differs.
            if (RealTimePowerVsTimeDisplay.CScale.YMax != PowergramDisplay.MaxValue)
            {
                PowergramDisplay.MaxValue = RealTimePowerVsTimeDisplay.CScale.YMax;
            }
            if (RealTimePowerVsTimeDisplay.CScale.YMin != PowergramDisplay.MinValue)
            {
                PowergramDisplay.MinValue = RealTimePowerVsTimeDisplay.CScale.YMin;
            }
            PowergramDisplay.UpdateDisplay = false;

            //if the control is out of space
            if (PowergramDisplay.CurrentDrawLine + eventData.EventArgs.NumberOfScanLines >= PowergramDisplay.ScanLines)
            {
                // Same scroll arithmetic as in PlotSpectrogram, applied to the powergram.
                uint linesToEnd = PowergramDisplay.ScanLines - PowergramDisplay.CurrentDrawLine - 1; //I am assuming that the CurrentDrawLine is zero indexed
                PowergramDisplay.ScrollLines((uint)eventData.EventArgs.NumberOfScanLines - linesToEnd);
            }
            for (int i = 0; i < eventData.EventArgs.NumberOfScanLines; i++)
            {
                // Each scan line is a block of 1024 values, placed back to back after
                // PvTDataOffset.
                PowergramDisplay.AddScan(eventData.EventArgs.PvTData,
                                           eventData.EventArgs.PvTDataOffset + (1024 * i),
                                           1024);
            }

            PowergramDisplay.ShowMarker = true;
            PowergramDisplay.MarkerLine = PowergramDisplay.CurrentDrawLine;
            PowergramDisplay.UpdateDisplay = true;

            if (PowerVsTimeMarkerTime != null)
            {
                // Shows the tick time of the last slice in the batch, where the marker was just
                // placed.
                DateTime thisTime = new DateTime(eventData.EventArgs.SliceTimes[eventData.EventArgs.SliceTimeOffset + eventData.EventArgs.NumberOfScanLines - 1]);
                PowerVsTimeMarkerTime.Text = "Time at Marker: " + thisTime.TimeOfDay.ToString();
            }
        }

        /// <summary>
        /// Draws one power-versus-time line over a fixed time axis from zero to the scan duration;
        /// it returns without drawing when no display is assigned.
        /// </summary>
        public void PlotRealTimePowerVsTime(RealTimePowerVsTimeDrawerData eventData)
        {
            if (RealTimePowerVsTimeDisplay == null)
            {
                return;
            }
            if (AdcOverRange != null)
            {
                AdcOverRange.Visible = eventData.EventArgs.ADCOverRange;
            }

            RealTimePowerVsTimeDisplay.CData.DataSet(eventData.EventArgs.PvTData, false, false,
                eventData.EventArgs.ScanLength, eventData.EventArgs.PvTDataOffset);

            // Seconds per sample, for example a 1 ms scan of 1000 points gives 1 microsecond per
            // point.
            RealTimePowerVsTimeDisplay.CData.XDelta = eventData.EventArgs.ScanDuration / eventData.EventArgs.ScanLength;
            RealTimePowerVsTimeDisplay.SclXDataMax = eventData.EventArgs.ScanDuration;
            RealTimePowerVsTimeDisplay.SclXDataMin = 0.0;

            RealTimePowerVsTimeDisplay.SclXStyle = PhysicsDrawEngineCtl.PhysicsXAxisType.Fixed;
            RealTimePowerVsTimeDisplay.Refresh();

            return;
        }
    }
}
