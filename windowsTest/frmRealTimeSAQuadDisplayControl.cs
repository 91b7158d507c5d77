/*
 * Hosts a table of live spectrum-analyser views and feeds them results through a RealTimeSADrawer
 * that the constructor wires to every display. Each public NewData overload first marshals onto
 * the UI thread with Invoke, then plots; the spectrogram and powergram overloads also rewrite
 * their event arguments to say which scans the caller should fetch next. Scroll bars and the mouse
 * wheel move a marker and enqueue CapturePlayback requests on a shared CapturePlaybackQueue.
 * Completions come back through PlaybackComplete, which routes them by RequestID to UI updaters
 * that BeginInvoke back. SetDisplay records the active results that RequestCompleted and
 * CurrentMaxSlices later read, so it should be called before those rely on it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PelraRel.Physics;
using PelraRel.SA.Graph.DrawEngine;
using PelraRel.SAPhysics.CapturePlayback;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.RealTimeSA;
using CompleteEventArgs = PelraRel.SAPhysics.CapturePlayback.CompleteEventArgs;
using CompleteEventHandler = PelraRel.SAPhysics.CapturePlayback.CompleteEventHandler;
using EventShim = PelraRel.SAPhysics.CapturePlayback.EventShim;

namespace windowsTest
{
    public partial class frmRealTimeSAQuadDisplayControl : UserControl
    {
        /// <summary>
        /// Each delegate matches the signature of one method below, so that method can re-invoke
        /// itself on the UI thread when called from another thread.
        /// </summary>
        private delegate void NewRealTimePowerVsTimeDataDelegate(NewRealTimePowerVsTimeDataEventArgs eventArgs, DetectorMode detector);
        private delegate void NewPersistentDataDelegate(NewPersistenceDataEventArgs eventArgs);
        private delegate void NewSpectrumDataDelegate(NewSpectrumDataEventArgs eventArgs, DetectorMode detector);
        private delegate void NewSpectrogramDataDelegate(NewSpectrogramDataEventArgs eventArgs, int minSliceSize);
        private delegate void NewPowerVsTimeDataDelegate(NewPowerVsTimeDataEventArgs eventArgs, int minSliceSize);
        private delegate void SetDisplayDelegate(ActiveResults activeResults);
        private delegate void ResetDisplayDelegate();
        private delegate void UpdateSpectrogramPlaybackUIDelegate(CompleteEventArgs eventArgs);
        /// <summary>
        /// Used only in the constructor, to build the three CapturePlayback requests.
        /// </summary>
        private readonly PhysicsRequestFactory m_requestFactory;
        /// <summary>
        /// Receives references to the display controls in the constructor and does the actual
        /// plotting for every NewData overload.
        /// </summary>
        private RealTimeSADrawer m_RTSADrawer;

        /// <summary>
        /// A second draw engine stacked in PersistencePanel with the persistence engine; the drawer
        /// draws the white trace into it.
        /// </summary>
        private PhysicsDrawEngineCtl m_WhiteTraceDisplay;
        /// <summary>
        /// Shared by the scroll bars and the mouse wheel; its RequestID is how PlaybackComplete
        /// recognises their completions.
        /// </summary>
        private CapturePlaybackRequest m_UpdateSpectrogramPlayback;
        /// <summary>
        /// Passed to ExposeScanHandler; no Complete handler is attached to it in this class.
        /// </summary>
        private CapturePlaybackRequest m_ExposeScanPlayback;
        /// <summary>
        /// Enqueued by RequestCompleted; its completions end in UpdateCaptureInfo, which sizes the
        /// scroll bars.
        /// </summary>
        private CapturePlaybackRequest m_FindCapture;
        /// <summary>
        /// Both handlers are kept in fields so Dispose can unsubscribe the same delegate instances
        /// it subscribed.
        /// </summary>
        private CompleteEventHandler m_PlaybackComplete;
        private CompleteEventHandler m_FindHandler;
        /// <summary>
        /// The client buffer, marshaller and playback buffer are built once in the constructor and
        /// handed to the playback queue, which fills them in place.
        /// </summary>
        private ClientSideBuffer m_ClientBuffer;
        private SpectrogramPlaybackBuffer m_SpectrogramPlaybackBuffer;
        /// <summary>
        /// Backing arrays for the playback buffer, sized for 900 slices.
        /// </summary>
        private double[] m_PlaybackBuffer;
        private ulong[] m_PlaybackTimes;
        private double[] m_PlaybackDurations;
        private DataMarshallingObject m_DataMarshaller;
        /// <summary>
        /// Both Guids are mirrored into the playback queue by their property setters.
        /// </summary>
        private Guid m_CaptureResourceHandle;
        private Guid m_CaptureID;
        private CapturePlaybackQueue m_PlaybackQueue;
        /// <summary>
        /// Kept in a field so the same delegate instance is attached to both spectrogram controls.
        /// </summary>
        private SpectrogramControl.ExposeScanEventHandler m_ExposeScan;
        /// <summary>
        /// Set only by SetDisplay; stays at its default value until the first call.
        /// </summary>
        private ActiveResults m_CurrentlyActiveResults;

        /// <summary>
        /// Scan numbers recorded by the spectrogram and powergram NewData overloads;
        /// UpdateCaptureInfo uses them to place the scroll bars.
        /// </summary>
        private long m_LastSpectrogramScan;
        private long m_LastPowergramScan;
        /// <summary>
        /// Slice counts reported by the last capture query; both stay 0 until UpdateCaptureInfo
        /// runs for the matching channel.
        /// </summary>
        private uint m_TotalSpectrogramSlices;
        private uint m_TotalPowerVsTimeSlices;

        public frmRealTimeSAQuadDisplayControl(PhysicsRequestFactory requestFactoryIn)
        {
            // InitializeComponent must run before anything below, since every designer control is
            // null until then.
            m_requestFactory = requestFactoryIn;
            InitializeComponent();

            // Builds a 256-entry palette that sweeps hue from 270 degrees down toward 0 at full
            // saturation and brightness, e.g. a = 0 gives hue 270, a = 128 gives 135, a = 255
            // gives about 1.05.
            var colorMap = new Color[256];
            for (var a = 0; a < 256; a++)
            {
                colorMap[a] = HsbToRgb(270.0 * (1 - ((float)a / 256)), 1.0, 1.0);
            }

            // Switches the persistence map to the user-defined palette above, so ColorCount must
            // match the 256 entries in colorMap.
            var map = PersistenceDrawEngine.CMap;
            map.Appearance = MapType.ThreeD;
            map.ColorType = MapColorType.UserDefined;
            map.ColorCount = 256;
            map.IsSumContinuous = true;
            map.SumDataBytes = 4;
            map.Enhance = 50;
            map.IsSumScaleAuto = false;
            map.UserColors = colorMap;

            m_RTSADrawer = new RealTimeSADrawer();

            //Make White Trace
            m_WhiteTraceDisplay = new PhysicsDrawEngineCtl();
            m_WhiteTraceDisplay.DrawColor = Color.White;
            PersistencePanel.Controls.Add(m_WhiteTraceDisplay);
            m_WhiteTraceDisplay.Size = PersistenceDrawEngine.Size;
            m_WhiteTraceDisplay.Visible = true;
            m_WhiteTraceDisplay.Location = PersistenceDrawEngine.Location;
            m_WhiteTraceDisplay.Size = PersistenceDrawEngine.Size;
            m_WhiteTraceDisplay.GridXTicks = PersistenceDrawEngine.GridXTicks;
            m_WhiteTraceDisplay.GridYTicks = PersistenceDrawEngine.GridYTicks;
            m_WhiteTraceDisplay.GridXLineType = PersistenceDrawEngine.GridXLineType;
            m_WhiteTraceDisplay.GridYLineType = PersistenceDrawEngine.GridYLineType;
            m_WhiteTraceDisplay.SendToBack();
            m_WhiteTraceDisplay.CtlBelow = PersistenceDrawEngine.DrawEngine;
            PersistenceDrawEngine.BringToFront();

            m_WhiteTraceDisplay.CData.IsDrawOnDataSet = true;
            m_WhiteTraceDisplay.AnnXTitle = PersistenceDrawEngine.AnnXTitle;
            m_WhiteTraceDisplay.AnnYTitle = PersistenceDrawEngine.AnnYTitle;
            m_WhiteTraceDisplay.Dock = DockStyle.Fill;

            // The same RealTimeSpectrumDrawEngine serves as both the spectrum display and the
            // spectrogram line display, so both kinds of output land in one control.
            m_RTSADrawer.PersistenceDisplay = PersistenceDrawEngine;
            m_RTSADrawer.WhiteTraceDisplay = m_WhiteTraceDisplay;
            m_RTSADrawer.SpectrumDisplay = RealTimeSpectrumDrawEngine;
            m_RTSADrawer.SpectrogramDisplay = Spectrogram;
            m_RTSADrawer.SpectrogramLineDisplay = RealTimeSpectrumDrawEngine;
            m_RTSADrawer.PowergramDisplay = Powergram;
            m_RTSADrawer.SpectrogramMarkerTime = SpectrogramMarkerTime;
            m_RTSADrawer.PowerVsTimeMarkerTime  = PowergramMarkerTime;

            // The designer leaves FifoOverflow visible, so both labels are hidden here before the
            // drawer takes them over.
            FifoOverflow.Visible = false;
            FFTMemoryReadModeOverflow.Visible = false;
            m_RTSADrawer.FifoOverflow = FifoOverflow;
            m_RTSADrawer.FFTMemoryReadOverflow = FFTMemoryReadModeOverflow;
           
            // 900 slices of 1024 values each, i.e. 921,600 doubles, which matches the 1024
            // FrequencyBins the designer gives both spectrogram controls; times and durations hold
            // one entry per slice.
            m_PlaybackBuffer = new double[900 * 1024];
            m_PlaybackTimes = new ulong[900];
            m_PlaybackDurations = new double[900];
            m_SpectrogramPlaybackBuffer = new SpectrogramPlaybackBuffer();
            m_SpectrogramPlaybackBuffer.SliceData = m_PlaybackBuffer;
            m_SpectrogramPlaybackBuffer.SliceTimes = m_PlaybackTimes;
            m_SpectrogramPlaybackBuffer.SliceDurations = m_PlaybackDurations;
            m_SpectrogramPlaybackBuffer.NumSlices = 900;
            // The client buffer wraps the playback buffer with the same 900-slice count, and the
            // marshaller holds it as its first buffer, which is what the UI updaters later read
            // through GetBuffer(0).
            m_ClientBuffer = new ClientSideBuffer(m_SpectrogramPlaybackBuffer, 900, 0, 0, 0, 0, Guid.Empty);
            m_DataMarshaller = new DataMarshallingObject();
            m_DataMarshaller.AddBuffer(m_ClientBuffer);

            // Spectrogram and Powergram share one ExposeScan handler and one mouse-wheel handler;
            // each handler tells them apart by the sender.
            m_ExposeScan = ExposeScan;
            Spectrogram.ExposeScan += m_ExposeScan;
            Spectrogram.MouseWheel += SpectrogramMouseWheel;
            Spectrogram.ShowMarker = false;
            Powergram.MouseWheel += SpectrogramMouseWheel;
            Powergram.ExposeScan += m_ExposeScan;
            
            // Each request gets its own Guid so PlaybackComplete can tell which request a
            // completion belongs to; the update and find requests both report to PlaybackComplete
            // through separate EventShim wrappers.
            m_UpdateSpectrogramPlayback = (CapturePlaybackRequest)m_requestFactory.ConstructRequest("CapturePlayback");
            m_UpdateSpectrogramPlayback.RequestID = Guid.NewGuid();
            m_PlaybackComplete = EventShim.Create(PlaybackComplete);
            m_UpdateSpectrogramPlayback.Complete += m_PlaybackComplete;

            m_ExposeScanPlayback = (CapturePlaybackRequest)m_requestFactory.ConstructRequest("CapturePlayback");
            m_ExposeScanPlayback.RequestID = Guid.NewGuid();

            m_FindCapture = (CapturePlaybackRequest)m_requestFactory.ConstructRequest("CapturePlayback");
            m_FindCapture.RequestID = Guid.NewGuid();
            m_FindHandler = EventShim.Create(PlaybackComplete);
            m_FindCapture.Complete += m_FindHandler;

            // Created last because it needs the client buffer, marshaller and playback buffer
            // built above.
            m_PlaybackQueue = new CapturePlaybackQueue(m_ClientBuffer, m_DataMarshaller, m_SpectrogramPlaybackBuffer);
        }

        /// <summary>
        /// The setter forwards the value to the playback queue, so requests enqueued afterwards use
        /// the new handle.
        /// </summary>
        public Guid CaptureResourceHandle
        {
            get
            {
                return m_CaptureResourceHandle;
            }
            set 
            { 
                m_CaptureResourceHandle = value;
                m_PlaybackQueue.CaptureResourceHandle = m_CaptureResourceHandle;
            }
        }

        /// <summary>
        /// Like CaptureResourceHandle, the setter keeps the playback queue's CaptureID in step with
        /// this control.
        /// </summary>
        public Guid CaptureID
        {
            get
            {
                return m_CaptureID;
            }
            set
            { 
                m_CaptureID = value;
                m_PlaybackQueue.CaptureID = m_CaptureID;
            }
        }

        /// <summary>
        /// Slice count reported for channel 0 by the last capture query; 0 before any query has
        /// completed.
        /// </summary>
        public uint TotalSpectrogramSlices
        {
            get
            {
                return m_TotalSpectrogramSlices;
            }
        }
        
        /// <summary>
        /// Slice count reported for channel 1 by the last capture query; 0 before any query has
        /// completed.
        /// </summary>
        public uint TotalPvTSlices
        {
            get
            {
                return m_TotalPowerVsTimeSlices;
            }
        }

        /// <summary>
        /// Unsubscribes the two completion handlers before the designer components are disposed;
        /// components is always created in InitializeComponent, so this runs on every disposing
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                m_UpdateSpectrogramPlayback.Complete -= m_PlaybackComplete;
                m_FindCapture.Complete -= m_FindHandler;
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        // Hue: 0.0 - 360.0
        // Saturation: 0.0 - 1.0
        // Brightness: 0.0 - 1.0
        private Color HsbToRgb(double hue, double saturation, double brightness)
        {
            // Hue is split into a 60-degree sector and a fraction f inside it; odd sectors mirror
            // f so the colour ramps back down. The tan curve reshapes f so that f = 0 gives 1 (mid
            // equals min) and f = 1 gives 0 (mid equals v). For example, hue 135 gives sector 2
            // and f = 0.25, so tan(pi/4)/sqrt(3) is about 0.577, mid = 107 and the colour is (0,
            // 255, 107) at full saturation and brightness.
            double min;
            int sector;
            var cycle = Math.DivRem((int)Math.Floor(hue / 60.0), 6, out sector);
            var f = hue / 60.0 - (cycle * 6) - sector;
            if (sector % 2 != 0) f = 1 - f;
            f = Math.Tan(Math.PI / 3 * (1 - f)) / Math.Sqrt(3);
            min = (int)((255 * brightness) * (1 - saturation));

            var v = (int)(255 * brightness);
            var mid = (int)((255 * brightness) * (1 - (f * saturation)));

            // The sector decides which channel holds the peak v, which holds min and which holds
            // the ramping mid value; for example, hue 270 lands in sector 4 and gives (170, 0,
            // 255).
            switch (sector)
            {
                case 0:
                    return Color.FromArgb(v, mid, (int)min);
                case 1:
                    return Color.FromArgb(mid, v, (int)min);
                case 2:
                    return Color.FromArgb((int)min, v, mid);
                case 3:
                    return Color.FromArgb((int)min, mid, v);
                case 4:
                    return Color.FromArgb(mid, (int)min, v);
                case 5:
                    return Color.FromArgb(v, (int)min, mid);
            }

            // Reached only when sector falls outside 0 to 5, which happens for a negative hue
            // because DivRem then returns a negative remainder.
            return Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Caps how far back the scroll bars reach: 10,000 slices, halved to 5,000 when both
        /// spectrogram and powergram are active, for example.
        /// </summary>
        private uint CurrentMaxSlices()
        {
            uint maxSlices = 10000;
            if ((m_CurrentlyActiveResults.HasFlag(ActiveResults.Spectrogram)) && (m_CurrentlyActiveResults.HasFlag(ActiveResults.Powergram)))
            {
                maxSlices /= 2;
            }
            return maxSlices;
        }

        /// <summary>
        /// ResetDisplay runs first so every case starts from the default layout; any combination
        /// not listed below keeps that layout with every view visible.
        /// </summary>
        public void SetDisplay(ActiveResults activeResults)
        {
            if (InvokeRequired)
            {
                this.Invoke(new SetDisplayDelegate(SetDisplay), activeResults);
                return;
            }
            m_CurrentlyActiveResults = activeResults;
            ResetDisplay();
            // Each case hides the unused views and gives the chosen ones extra rows or columns.
            // PersistencePanel is moved off cell (0,0) where another view needs that cell.
            switch (activeResults)
            {
                case ActiveResults.Persistence:
                case ActiveResults.Persistence | ActiveResults.Spectrum:
                    PersistenceDrawEngine.Visible = true;
                    m_WhiteTraceDisplay.Visible = true;
                    IQDrawEngine.Visible = false;
                    SpectrogramTable.Visible = false;
                    RealTimeSpectrumDrawEngine.Visible = false;
                    PowerVsTimeDrawEngine.Visible = false;
                    PowergramTable.Visible = false;
                    TableLayout.SetColumnSpan(PersistencePanel, 3);
                    TableLayout.SetRowSpan(PersistencePanel, 2);
                    break;
                case ActiveResults.Spectrum:
                    PersistenceDrawEngine.Visible = false;
                    m_WhiteTraceDisplay.Visible = false;
                    IQDrawEngine.Visible = false;
                    SpectrogramTable.Visible = false;
                    RealTimeSpectrumDrawEngine.Visible = true;
                    PowerVsTimeDrawEngine.Visible = false;
                    PowergramTable.Visible = false;
                    TableLayout.SetColumn(PersistencePanel, 1);
                    TableLayout.SetColumn(RealTimeSpectrumDrawEngine, 0);
                    TableLayout.SetRow(RealTimeSpectrumDrawEngine, 0);
                    TableLayout.SetColumnSpan(RealTimeSpectrumDrawEngine, 3);
                    TableLayout.SetRowSpan(RealTimeSpectrumDrawEngine, 2);
                    break;
                case ActiveResults.Spectrogram:
                case ActiveResults.Spectrogram | ActiveResults.Spectrum:
                    PersistenceDrawEngine.Visible = false;
                    m_WhiteTraceDisplay.Visible = false;
                    IQDrawEngine.Visible = false;
                    SpectrogramTable.Visible = true;
                    RealTimeSpectrumDrawEngine.Visible = true;
                    PowerVsTimeDrawEngine.Visible = false;
                    PowergramTable.Visible = false;
                    TableLayout.SetColumn(PersistencePanel, 1);
                    TableLayout.SetRow(PersistencePanel, 1);
                    TableLayout.SetColumn(RealTimeSpectrumDrawEngine, 0);
                    TableLayout.SetRow(RealTimeSpectrumDrawEngine, 0);
                    TableLayout.SetColumnSpan(RealTimeSpectrumDrawEngine, 3);
                    TableLayout.SetRowSpan(RealTimeSpectrumDrawEngine, 1);
                    TableLayout.SetColumn(SpectrogramTable, 0);
                    TableLayout.SetRow(SpectrogramTable, 1);
                    TableLayout.SetColumnSpan(SpectrogramTable, 3);
                    TableLayout.SetRowSpan(SpectrogramTable, 1);
                    break;
                case ActiveResults.PowerVsTime:
                    PersistenceDrawEngine.Visible = false;
                    m_WhiteTraceDisplay.Visible = false;
                    IQDrawEngine.Visible = false;
                    SpectrogramTable.Visible = false;
                    RealTimeSpectrumDrawEngine.Visible = false;
                    PowerVsTimeDrawEngine.Visible = true;
                    PowergramTable.Visible = false;
                    TableLayout.SetColumn(PersistencePanel, 2);
                    TableLayout.SetColumn(PowerVsTimeDrawEngine, 0);
                    TableLayout.SetColumnSpan(PowerVsTimeDrawEngine, 3);
                    TableLayout.SetRowSpan(PowerVsTimeDrawEngine, 2);
                    break;
                case ActiveResults.Powergram:
                case ActiveResults.Powergram | ActiveResults.PowerVsTime:
                    PersistencePanel.Visible = false;
                    PersistenceDrawEngine.Visible = false;
                    m_WhiteTraceDisplay.Visible = false;
                    IQDrawEngine.Visible = false;
                    SpectrogramTable.Visible = false;
                    RealTimeSpectrumDrawEngine.Visible = false;
                    PowerVsTimeDrawEngine.Visible = true;
                    PowergramTable.Visible = true;
                    TableLayout.SetColumn(PersistencePanel, 2);
                    TableLayout.SetColumn(PowerVsTimeDrawEngine, 0);
                    TableLayout.SetRow(PowerVsTimeDrawEngine, 0);
                    TableLayout.SetColumnSpan(PowerVsTimeDrawEngine, 3);
                    TableLayout.SetRowSpan(PowerVsTimeDrawEngine, 1);
                    TableLayout.SetColumn(IQDrawEngine, 2);
                    TableLayout.SetColumn(PowergramTable, 0);
                    TableLayout.SetRow(PowergramTable, 1);
                    TableLayout.SetColumnSpan(PowergramTable, 3);
                    TableLayout.SetRowSpan(PowergramTable, 1);
                    break;
                // ColumnStyle is a reference type, so changing the style taken from the collection
                // shrinks column 0 to a 1-pixel absolute width in the live table; ResetDisplay
                // restores it to a percentage.
                case (ActiveResults.Spectrogram | ActiveResults.Powergram):
                case (ActiveResults.Spectrum | ActiveResults.Spectrogram | ActiveResults.Powergram | ActiveResults.PowerVsTime):
                    ColumnStyle columnStyle = TableLayout.ColumnStyles[0];
                    columnStyle.SizeType = SizeType.Absolute;
                    columnStyle.Width = 1;
                    PersistencePanel.Visible = false;
                    IQDrawEngine.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the default layout: persistence, spectrum and power-vs-time across the top row,
        /// then IQ, spectrogram and powergram across the second row, each one cell wide, with
        /// column 0 back to about a third.
        /// </summary>
        public void ResetDisplay()
        {
            if (InvokeRequired)
            {
                this.Invoke(new ResetDisplayDelegate(ResetDisplay));
                return;
            }
            ColumnStyle columnStyle = TableLayout.ColumnStyles[0];
            columnStyle.SizeType = SizeType.Percent;
            columnStyle.Width = 33.333f;
            PersistenceDrawEngine.Visible = true;
            m_WhiteTraceDisplay.Visible = true;
            PersistencePanel.Visible = true;
            TableLayout.SetColumnSpan(PersistencePanel, 1);
            TableLayout.SetRowSpan(PersistencePanel, 1);
            TableLayout.SetColumn(PersistencePanel, 0);
            TableLayout.SetRow(PersistencePanel, 0);
            RealTimeSpectrumDrawEngine.Visible = true;
            TableLayout.SetColumn(RealTimeSpectrumDrawEngine, 1);
            TableLayout.SetRow(RealTimeSpectrumDrawEngine, 0);
            TableLayout.SetColumnSpan(RealTimeSpectrumDrawEngine, 1);
            TableLayout.SetRowSpan(RealTimeSpectrumDrawEngine, 1);
            PowerVsTimeDrawEngine.Visible = true;
            TableLayout.SetColumn(PowerVsTimeDrawEngine, 2);
            TableLayout.SetRow(PowerVsTimeDrawEngine, 0);
            TableLayout.SetColumnSpan(PowerVsTimeDrawEngine, 1);
            TableLayout.SetRowSpan(PowerVsTimeDrawEngine, 1);
            IQDrawEngine.Visible = true;
            TableLayout.SetColumn(IQDrawEngine, 0);
            TableLayout.SetRow(IQDrawEngine, 1);
            TableLayout.SetColumnSpan(IQDrawEngine, 1);
            TableLayout.SetRowSpan(IQDrawEngine, 1);
            SpectrogramTable.Visible = true;
            TableLayout.SetColumn(SpectrogramTable, 1);
            TableLayout.SetRow(SpectrogramTable, 1);
            TableLayout.SetColumnSpan(SpectrogramTable, 1);
            TableLayout.SetRowSpan(SpectrogramTable, 1);
            PowergramTable.Visible = true;
            TableLayout.SetColumn(PowergramTable, 2);
            TableLayout.SetRow(PowergramTable, 1);
            TableLayout.SetColumnSpan(PowergramTable, 1);
            TableLayout.SetRowSpan(PowergramTable, 1);
        }

        /// <summary>
        /// Copies frequency and amplitude scaling into the drawer; the white trace is updated only
        /// when the request includes Spectrum results.
        /// </summary>
        public void SetScale(RealTimeSARequest request)
        {
            m_RTSADrawer.CenterFrequency = request.CenterFrequency;
            m_RTSADrawer.AmplitudeOffset = request.AmplitudeOffset;
            m_RTSADrawer.AmplitudeScale = request.AmplitudeScale;
            m_RTSADrawer.UpdateWhiteTrace = (request.ActiveResults.HasFlag(ActiveResults.Spectrum));
        }

        public void RequestCompleted()
        {
            // When a realTime Spectrogram/PowerVsTime sweep comes to an end
            // we need to query the server for how many sweeps are available for playback
            // only do this if there is a spectrogram or powervstime being displayed, otherwise
            // there is no reason to bother the server
            if (m_CurrentlyActiveResults.HasFlag(ActiveResults.Spectrogram)
                || m_CurrentlyActiveResults.HasFlag(ActiveResults.Powergram))
            {
                // The completion comes back through m_FindHandler and PlaybackComplete to
                // UpdateCaptureInfo, which resizes both scroll bars.
                m_PlaybackQueue.EnQueue(m_FindCapture);
            }


        }

        /// <summary>
        /// Persistence results are plotted as a histogram on the UI thread.
        /// </summary>
        public void NewData(NewPersistenceDataEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                this.Invoke(new NewPersistentDataDelegate(NewData), eventArgs);
                return;
            }
            m_RTSADrawer.PlotHistogram(new RealTimeSADrawer.HistogramDrawerData(eventArgs));
        }

        /// <summary>
        /// Spectrum results are plotted together with the detector mode that produced them.
        /// </summary>
        public void NewData(NewSpectrumDataEventArgs eventArgs, DetectorMode detector)
        {
            if (InvokeRequired)
            {
                this.Invoke(new NewSpectrumDataDelegate(NewData), eventArgs, detector);
                return;
            }
            m_RTSADrawer.PlotSpectrum(new RealTimeSADrawer.SpectrumDrawerData(eventArgs, detector));
        }

        /// <summary>
        /// The power-vs-time display is reassigned to the drawer on every call before plotting.
        /// </summary>
        public void NewData(NewRealTimePowerVsTimeDataEventArgs eventArgs, DetectorMode detector)
        {
            if (InvokeRequired)
            {
                this.Invoke(new NewRealTimePowerVsTimeDataDelegate(NewData), eventArgs, detector);
                return;
            }
            m_RTSADrawer.RealTimePowerVsTimeDisplay = PowerVsTimeDrawEngine;
            m_RTSADrawer.PlotRealTimePowerVsTime(new RealTimeSADrawer.RealTimePowerVsTimeDrawerData(eventArgs));
        }

        /// <summary>
        /// After plotting, works out how many lines to ask for next and where to start. lineCount
        /// is the number of scans after this batch, raised to minSliceSize, kept at least 1 and
        /// capped at the control's ScanLines. For example, MaxScanNumber 1000, ScanNumber 500 and
        /// 100 lines give 400, which is capped to 100, so the next request starts at 900.
        /// </summary>
        public void NewData(NewSpectrogramDataEventArgs eventArgs, int minSliceSize)
        {
            if (InvokeRequired)
            {
                this.Invoke(new NewSpectrogramDataDelegate(NewData), eventArgs, minSliceSize);
                return;
            }
            m_RTSADrawer.PlotSpectrogram(new RealTimeSADrawer.SpectrogramDrawerData(eventArgs));
            long lineCount = eventArgs.MaxScanNumber - (eventArgs.ScanNumber + eventArgs.NumberOfScanLines);
            if (lineCount < minSliceSize)
            {
                lineCount = minSliceSize;
            }
            if (lineCount <= 0)
            {
                lineCount = 1;
            }
            // When the backlog is more than the control can show, the next request skips ahead to
            // the newest ScanLines scans. Otherwise it continues right after this batch; for
            // example, with Max 620, scan 500, 100 lines and minSliceSize 50, it asks for 50 lines
            // starting at 600.
            if (lineCount > m_RTSADrawer.SpectrogramDisplay.ScanLines)
            {
                lineCount = m_RTSADrawer.SpectrogramDisplay.ScanLines;
                eventArgs.setNextScanNumber(eventArgs.MaxScanNumber - lineCount);
            }
            else
            {
                eventArgs.setNextScanNumber(eventArgs.ScanNumber + eventArgs.NumberOfScanLines);
            }
            eventArgs.setNumberOfScanLines((int)lineCount);
            // Recorded so UpdateCaptureInfo can place the spectrogram scroll bar near the latest
            // data.
            m_LastSpectrogramScan = eventArgs.ScanNumber;
        }
        /// <summary>
        /// Same next-request arithmetic as the spectrogram overload, capped by the powergram
        /// control's ScanLines and recorded for the powergram scroll bar.
        /// </summary>
        public void NewData(NewPowerVsTimeDataEventArgs eventArgs, int minSliceSize)
        {
            if (InvokeRequired)
            {
                this.Invoke(new NewPowerVsTimeDataDelegate(NewData), eventArgs, minSliceSize);
                return;
            }
            m_RTSADrawer.RealTimePowerVsTimeDisplay = PowerVsTimeDrawEngine;
            m_RTSADrawer.PlotPowergram(new RealTimeSADrawer.NewPowergramDrawerData(eventArgs));
            long lineCount = eventArgs.MaxScanNumber - (eventArgs.ScanNumber + eventArgs.NumberOfScanLines);
            if (lineCount < minSliceSize)
            {
                lineCount = minSliceSize;
            }
            if (lineCount <= 0)
            {
                lineCount = 1;
            }
            if (lineCount > m_RTSADrawer.PowergramDisplay.ScanLines)
            {
                lineCount = m_RTSADrawer.PowergramDisplay.ScanLines;
                eventArgs.setNextScanNumber(eventArgs.MaxScanNumber - lineCount);
            }
            else
            {
                eventArgs.setNextScanNumber(eventArgs.ScanNumber + eventArgs.NumberOfScanLines);
            }
            eventArgs.setNumberOfScanLines((int)lineCount);
            m_LastPowergramScan = eventArgs.ScanNumber;
        }

        /// <summary>
        /// Channel 0 is the spectrogram and channel 1 the powergram; any sender other than
        /// Spectrogram is treated as the powergram.
        /// </summary>
        private void SpectrogramMouseWheel(object sender, MouseEventArgs args)
        {
            var graph = (SpectrogramControl)sender;
            ScrollBar bar = null;
            var channel = 0;
            if (graph == Spectrogram)
            {
                bar = SpectrogramScrollBar;
            }
            else
            {
                channel = 1;
                bar = PowergramScrollbar;
            }
            // One wheel notch reports a Delta of 120, so each notch moves the marker by one line
            // (a Delta of -240 moves it back 2), clamped to the scroll bar's current range.
            var position = (int) graph.MarkerLineAbsolute + args.Delta / 120;
            if (position > bar.Maximum)
            {
                position = bar.Maximum;
            }
            if (position < bar.Minimum)
            {
                position = bar.Minimum;
            }
            // Display updates are suspended while the marker line and absolute marker change, so
            // the control redraws once after both are set. The scroll bar's Value is not moved
            // here.
            graph.UpdateDisplay = false;
            graph.ShowLine((uint)(position));
            graph.MarkerLineAbsolute = (uint)(position);
            graph.UpdateDisplay = true;
            // Asks for the single slice at the new marker position; the completion arrives on
            // m_UpdateSpectrogramPlayback's RequestID.
            m_PlaybackQueue.EnQueue(m_UpdateSpectrogramPlayback, channel, position, 1);
        }

        /// <summary>
        /// Channel 1 means the powergram, any other sender the spectrogram.
        /// </summary>
        private void ExposeScan(object sender, SpectrogramControl.SpectrogramScanExposeEventArgs args)
        {
            var channel = 0;
            if (sender == Powergram)
            {
                channel = 1;
            }
            // The handler is given the screen position and scan count so that OnExpose can paint
            // the returned scans in the right place.
            using (var handler = new ExposeScanHandler(m_ExposeScanPlayback, args.ScreenPosition, args.NumberOfScans)
            {
                OnExpose = ExposeScanPlaybackUI
            })
            {
                    m_PlaybackQueue.EnQueue(m_ExposeScanPlayback, channel, (int)args.ScanNumber, (int)args.NumberOfScans);

                    // Blocks this handler until WaitForScan returns, and only then disposes the
                    // ExposeScanHandler.
                    handler.WaitForScan();

            }
        }

        /// <summary>
        /// BeginInvoke queues the update to the UI thread without making the completing thread
        /// wait.
        /// </summary>
        private void UpdateSpectrogramPlaybackUI(CompleteEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new UpdateSpectrogramPlaybackUIDelegate(UpdateSpectrogramPlaybackUI), eventArgs);
                return;
            }
            // Only the first FrequencyBins values (1024 by default) are drawn, which is one slice.
            var numPoints = (int) Spectrogram.FrequencyBins;

            if (eventArgs.DataFormat == DataFormatEnum.FlatDataSet)
            {
                RealTimeSpectrumDrawEngine.CData.DataSet(eventArgs.Data, false, false, numPoints, 0);
            }
            else if (eventArgs.DataFormat == DataFormatEnum.StructuredDataSet)
            {
                // Structured results are read from the marshaller's first buffer, and the first
                // slice's time value is used as DateTime ticks for the marker label.
                var playbackBuffer = eventArgs.DataMarshallingObject.GetBuffer(0).ClientBuffer as SpectrogramPlaybackBuffer;
                RealTimeSpectrumDrawEngine.CData.DataSet(playbackBuffer.SliceData, false, false, numPoints, 0);
                m_RTSADrawer.SetSpectrogramMarkerTime = new DateTime((long)playbackBuffer.SliceTimes[0]);
            }
            RealTimeSpectrumDrawEngine.Refresh();
        }

        /// <summary>
        /// Mirrors the spectrogram updater for the power-vs-time display; any format other than
        /// FlatDataSet takes the structured-buffer path.
        /// </summary>
        private void UpdatePowergramPlaybackUI(CompleteEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new UpdateSpectrogramPlaybackUIDelegate(UpdatePowergramPlaybackUI), eventArgs);
                return;
            }
            var numPoints = (int)Powergram.FrequencyBins;

            if (eventArgs.DataFormat == DataFormatEnum.FlatDataSet)
            {
                PowerVsTimeDrawEngine.CData.DataSet(eventArgs.Data, false, false, numPoints, 0);
            }
            else 
            {
                var playbackBuffer = eventArgs.DataMarshallingObject.GetBuffer(0).ClientBuffer as SpectrogramPlaybackBuffer;
                PowerVsTimeDrawEngine.CData.DataSet(playbackBuffer.SliceData, false, false, numPoints, 0);
                m_RTSADrawer.SetPowergramMarkerTime = new DateTime((long)playbackBuffer.SliceTimes[0]);
            }
            PowerVsTimeDrawEngine.Refresh();
        }

        /// <summary>
        /// Called with the screen row and scan count saved in the ExposeScanHandler. Slice i starts
        /// at offset i times FrequencyBins and fills row screenPosition + i; with 1024 bins, slice
        /// 2 starts at offset 2048.
        /// </summary>
        private void ExposeScanPlaybackUI(CompleteEventArgs eventArgs, uint screenPosition, uint numberOfScans)
        {
            // Flat data always fills the Spectrogram control, whatever channel was requested; a
            // null payload paints nothing.
            if (eventArgs.DataFormat == DataFormatEnum.FlatDataSet)
            {
                if (eventArgs.Data == null)
                {
                    return;
                }
                for (var index = 0; index < numberOfScans; ++index)
                {
                    Spectrogram.FillInScan(screenPosition + (uint)index, eventArgs.Data, (int)(index * Spectrogram.FrequencyBins), (int)Spectrogram.FrequencyBins);
                }
            }
            else if (eventArgs.DataFormat == DataFormatEnum.StructuredDataSet)
            {
                // For structured data, the channel on the first marshaller buffer picks the
                // target: 1 means Powergram, anything else Spectrogram.
                var playbackBuffer = eventArgs.DataMarshallingObject.GetBuffer(0).ClientBuffer as SpectrogramPlaybackBuffer;
                var graph = Spectrogram;
                if (eventArgs.DataMarshallingObject.GetBuffer(0).Channel == 1)
                {
                    graph = Powergram;
                }
                for (var index = 0; index < numberOfScans; ++index)
                {
                    graph.FillInScan(screenPosition + (uint)index, playbackBuffer.SliceData, (int)(index * graph.FrequencyBins), (int)graph.FrequencyBins);
                }
            }
        }


        /// <summary>
        /// Unsuccessful completions are dropped. Successful ones are routed by RequestID; IDs that
        /// match neither request, including the expose request, are ignored here.
        /// </summary>
        private void PlaybackComplete(object sender, object args)
        {
            var eventArgs = args as PelraRel.SAPhysics.CapturePlayback.CompleteEventArgs;
            if (eventArgs.SuccessfulOperation)
            {
                if (eventArgs.RequestID == m_UpdateSpectrogramPlayback.RequestID)
                {
                    // Structured results go to the spectrogram or powergram updater by buffer
                    // channel; flat results always go to the spectrogram updater.
                    if (eventArgs.DataFormat == DataFormatEnum.StructuredDataSet)
                    {
                        if (eventArgs.DataMarshallingObject.GetBuffer(0).Channel == 0)
                        {
                            UpdateSpectrogramPlaybackUI(eventArgs);
                        }
                        else
                        {
                            UpdatePowergramPlaybackUI(eventArgs);
                        }
                    }
                    else
                    {
                        UpdateSpectrogramPlaybackUI(eventArgs);
                    }
                }
                else if (eventArgs.RequestID == m_FindCapture.RequestID)
                {
                    UpdateCaptureInfo(eventArgs);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and reads only the first capture found. Each enabled channel sets
        /// its slice total and scroll bar maximum, then keeps at most CurrentMaxSlices lines in
        /// range. For example, 12,000 points with both grams active gives a range of 7,000 to
        /// 12,000.
        /// </summary>
        private void UpdateCaptureInfo(CompleteEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new UpdateSpectrogramPlaybackUIDelegate(UpdateCaptureInfo), eventArgs);
                return;
            }
            if (eventArgs.CapturesFound[0].EnabledChannels[0])
            {
                m_TotalSpectrogramSlices = (uint)eventArgs.CapturesFound[0].AcquisitionPoints[0];
                SpectrogramScrollBar.Maximum = eventArgs.CapturesFound[0].AcquisitionPoints[0];
                if (SpectrogramScrollBar.Maximum > CurrentMaxSlices())
                {
                    SpectrogramScrollBar.Minimum = SpectrogramScrollBar.Maximum - (int)CurrentMaxSlices();
                }
                else
                {
                    SpectrogramScrollBar.Minimum = 0;
                }
                // The last scan is clamped into the range because ScrollBar.Value throws
                // ArgumentOutOfRangeException outside Minimum to Maximum; in the example above, a
                // last scan of 6,500 becomes 7,000.
                if (m_LastSpectrogramScan < SpectrogramScrollBar.Minimum)
                {
                    SpectrogramScrollBar.Value = SpectrogramScrollBar.Minimum;
                }
                else if (m_LastSpectrogramScan > SpectrogramScrollBar.Maximum)
                {
                    SpectrogramScrollBar.Value = SpectrogramScrollBar.Maximum;
                }
                else
                {
                    SpectrogramScrollBar.Value = (int)m_LastSpectrogramScan;
                }
            }
            // Channel 1 is handled the same way for the powergram scroll bar, using the second
            // acquisition-points entry.
            if (eventArgs.CapturesFound[0].EnabledChannels[1])
            {
                PowergramScrollbar.Maximum = eventArgs.CapturesFound[0].AcquisitionPoints[1];
                m_TotalPowerVsTimeSlices = (uint)eventArgs.CapturesFound[0].AcquisitionPoints[1];
                if (PowergramScrollbar.Maximum > CurrentMaxSlices())
                {
                    PowergramScrollbar.Minimum = PowergramScrollbar.Maximum - (int)CurrentMaxSlices();
                }
                else
                {
                    PowergramScrollbar.Minimum = 0;
                }
                if (m_LastPowergramScan < PowergramScrollbar.Minimum)
                {
                    PowergramScrollbar.Value = PowergramScrollbar.Minimum;
                }
                else if (m_LastPowergramScan > PowergramScrollbar.Maximum)
                {
                    PowergramScrollbar.Value = PowergramScrollbar.Maximum;
                }
                else
                {
                    PowergramScrollbar.Value = (int)m_LastPowergramScan;
                }
            }
        }

        /// <summary>
        /// The marker follows every scroll event. A playback request for one slice on channel 0 is
        /// enqueued only on EndScroll, so dragging does not queue a request for every intermediate
        /// position.
        /// </summary>
        private void SpectrogramScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            Spectrogram.UpdateDisplay = false;
            Spectrogram.ShowLine((uint)(e.NewValue));
            Spectrogram.MarkerLineAbsolute = (uint)(e.NewValue);
            Spectrogram.UpdateDisplay = true;
            if (e.Type == ScrollEventType.EndScroll)
            {
                m_PlaybackQueue.EnQueue(m_UpdateSpectrogramPlayback, 0, e.NewValue, 1);
            }
        }

        /// <summary>
        /// Same as the spectrogram scroll handler, but on channel 1, so the completion is routed to
        /// the powergram updater.
        /// </summary>
        private void PowergramScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            Powergram.UpdateDisplay = false;
            Powergram.ShowLine((uint)(e.NewValue));
            Powergram.MarkerLineAbsolute = (uint)(e.NewValue);
            Powergram.UpdateDisplay = true;
            if (e.Type == ScrollEventType.EndScroll)
            {
                m_PlaybackQueue.EnQueue(m_UpdateSpectrogramPlayback, 1, e.NewValue, 1);
            }
        }
    }
}
