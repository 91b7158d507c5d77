using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;
using Cypress_USB;
using Ivi.Visa.Interop;
using PelraRel.Physics;
using PelraRel.SA.Graph.DrawEngine;
using PelraRel.SAPhysics.ServerConstruction;
using PhysicsTestControls;
using windowsTest;
using RTSA = PelraRel.SAPhysics.RealTimeSA;
using Swept = PelraRel.SAPhysics.SweptBuckets;

// Opens one control of windowsTest / Cypress_USB in a window, filled with its own data:
//   windowsTestExample.exe CONTROL [out.png]
// CONTROL: sweep, saverecall, errorgrid, trigger, spectrogram, propertygrid, drawengine, axis,
// flash, measure, realtime, sources, sourcessmall. With out.png the window is saved to that file and closed. The flash and
// measure controls talk to the device stand-in, whose index Basicsconfig/systemInfo.config gives;
// the sweep, save/recall, trigger and the two compatible-sources controls work on requests of a
// physics server (needs the alignment data in MariaDB).
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        string name = args.Length > 0 ? args[0] : "sweep";
        Form form = new Form { Text = "windowsTest: " + name, Size = new Size(760, 520) };
        Control control = Build(name, form);
        if (control == null)
        {
            Console.Error.WriteLine("unknown control: " + name);
            return 1;
        }
        form.ClientSize = new Size(Math.Max(740, control.Width), Math.Max(480, control.Height));
        control.Dock = DockStyle.Fill;
        form.Controls.Add(control);
        if (args.Length > 1)
        {
            form.Shown += (s, e) =>
            {
                form.Refresh();
                Application.DoEvents();
                // Mono's DrawToBitmap leaves out the child controls, so the window is copied from
                // the (X) screen instead, as far as it lies on the screen.
                Rectangle shown = Rectangle.Intersect(form.RectangleToScreen(form.ClientRectangle), Screen.PrimaryScreen.Bounds);
                using (var bitmap = new Bitmap(shown.Width, shown.Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.CopyFromScreen(shown.Location, Point.Empty, shown.Size);
                    }
                    bitmap.Save(args[1], ImageFormat.Png);
                }
                Console.WriteLine(Describe(name, control));
                form.Close();
            };
        }
        Application.Run(form);
        return 0;
    }

    static Control Build(string name, Form form)
    {
        switch (name)
        {
            case "sweep":
                return Sweep(form);
            case "saverecall":
                return SaveRecall(form);
            case "errorgrid":
                var errors = new frmErrorGridControl();
                errors.AddRegion("Sweep");
                errors.Update(new[] {
                    new PhysicsInformation(-221, "Settings", "Start frequency above stop", "1 GHz > 0.5 GHz", InformationType.Error),
                    new PhysicsInformation(12, "Alignment", "Alignment data older than 24 h", "", InformationType.Warning) });
                return errors;
            case "trigger":
                return Trigger(form);
            case "spectrogram":
                var spectrogram = new SpectrogramControl();
                spectrogram.FrequencyBins = 256;
                spectrogram.MinValue = -100;
                spectrogram.MaxValue = 0;
                for (int line = 0; line < 120; line++)
                {
                    spectrogram.AddScan(Spectrum(256, line), 0, 256);
                }
                return spectrogram;
            case "propertygrid":
                return new PropertyGridWrapper { SelectedObject = new PhysicsInformation(7, "Example", "A property grid over a library object", "", InformationType.Warning) };
            case "drawengine":
            case "axis":
                var engine = new PhysicsDrawEngineCtl();
                engine.AnnXTitle = "Frequency";
                engine.AnnYTitle = "dBm";
                engine.DataXUnit = "Hz";
                engine.MkrVisible = true;
                engine.MkrsCount = 1;
                engine.CData.XFirst = 1.0e9;
                engine.CData.XDelta = 2.0e9 / 400;
                engine.SclYStyle = PhysicsDrawEngineCtl.PhysicsYAxisType.Fixed;
                engine.SclYMin = -100;
                engine.SclYMax = 0;
                double[] trace = Spectrum(400, 0);
                engine.CData.DataSet(trace, false, false, trace.Length, 0);
                if (name == "axis")
                {
                    form.Shown += (s, e) => new frmPhysicsDrawEngineAxis(engine.DrawEngine, frmPhysicsDrawEngineAxis.AxisType.yAxis).Show(form);
                }
                return engine;
            case "flash":
                var flash = new FlashTest();
                // The buttons click only once the window shows them.
                form.Shown += (s, e) =>
                {
                    Set(flash, "textBox_Addr_w", "100");
                    Set(flash, "textBox_data_w", "CAFE1234");
                    Click(flash, "button_SingleWrite");
                    Set(flash, "textBox_Addr_r", "100");
                    Click(flash, "button_SingleRead");
                };
                return flash;
            case "measure":
                // Its refresh and read buttons read the boards' monitor parts (I2C power monitors,
                // fan controller and temperature sensor, ADCs) over the device stand-in's local bus,
                // once the window shows them.
                var measure = new MeasureDisplay();
                form.Shown += (s, e) =>
                {
                    foreach (string button in new[] { "button_Power_Refrush", "button_value_Refrush", "button_Temp_Refrush",
                        "button_RF_Sensor", "button_AIF_Sensor", "button_MUL_Refrush", "button_LO_Refrush",
                        "button_FS_SPEED_READ", "button_FS_SPEED_RD" })
                    {
                        Click(measure, button);
                    }
                };
                return measure;
            case "realtime":
                return RealTime(form);
            case "sources":
            case "sourcessmall":
                return Sources(form, name == "sourcessmall");
        }
        return null;
    }

    // The sweep control over a physics server built as the program builds it (CPAAnalyzer), over
    // the program's hardware description (ObreTra's Basicsconfig/HardwareInfo, copied beside
    // the example): its settings, once the window shows and on each SweepChanged, go out as a
    // SweptBuckets request, and the trace of its NewData shows in a draw engine below it.
    static Control Sweep(Form form)
    {
        const int points = 1001;
        var sweep = new frmSweepControl { Dock = DockStyle.Top };
        sweep.StartFreq = 1.0e9;
        sweep.StopFreq = 3.0e9;
        sweep.SweepTime = 0.01;
        var engine = new PhysicsDrawEngineCtl { Dock = DockStyle.Fill };
        engine.AnnXTitle = "Frequency";
        engine.AnnYTitle = "dBm";
        engine.DataXUnit = "Hz";
        engine.SclYStyle = PhysicsDrawEngineCtl.PhysicsYAxisType.Fixed;
        engine.SclYMin = -160;
        engine.SclYMax = 0;
        var panel = new Panel { Size = new Size(740, 560) };
        panel.Controls.Add(engine);
        panel.Controls.Add(sweep);

        // The sweep runs over the device stand-in, whose capture memory holds zero samples (no input):
        // the trace lies at the noise floor.
        var factory = Factory(form);

        EventHandler run = (s, e) =>
        {
            var request = (Swept.SweptBucketsRequest)factory.ConstructRequest("SweptBuckets");
            request.CenterFrequency = sweep.CF;
            request.Span = sweep.Span;
            request.SweepTime = sweep.SweepTime;
            request.ResolutionBW = 1.0e6;
            request.DataAmount = points;
            request.NumDetectors = 1;
            double[] trace = null;
            PhysicsInformation[] information = null;
            var completed = new ManualResetEvent(false);
            request.NewData += Swept.EventShim.Create((Swept.NewDataEventHandler)((o, a) => trace = ((Swept.NewDataEventArgs)a).Data1));
            request.Complete += Swept.EventShim.Create((Swept.CompleteEventHandler)((o, a) =>
            {
                information = ((PhysicsResultEventArgs)a).ResultInformation;
                completed.Set();
            }));
            request.Process();
            // The window waits for the sweep's end.
            if (completed.WaitOne(30000) && trace != null)
            {
                engine.CData.XFirst = sweep.StartFreq;
                engine.CData.XDelta = sweep.Span / (points - 1);
                engine.CData.DataSet(trace, false, false, trace.Length, 0);
                sweepResult = string.Format("sweep trace: {0} points from {1} to {2} Hz, {3:F1} to {4:F1} dBm",
                    trace.Length, sweep.StartFreq, sweep.StopFreq, trace.Min(), trace.Max());
            }
            else
            {
                sweepResult = "sweep: no trace; " + (information == null ? "not complete" : string.Join<PhysicsInformation>("; ", information));
            }
        };
        form.Shown += run;
        sweep.SweepChanged += run;
        return panel;
    }

    // A physics server over ObreTra's hardware description on the device stand-in, stopped
    // with the window, and its request factory.
    static PhysicsRequestFactory Factory(Form form)
    {
        return new PhysicsRequestFactory(Server(form));
    }

    static PhysicsServer Server(Form form)
    {
        string hardwarePath = AppDomain.CurrentDomain.BaseDirectory + "Basicsconfig/HardwareInfo/";
        SetPhysicsSettings(new Hashtable { { "HardwarePath", hardwarePath } });
        var server = (PhysicsServer)new ServerConstruction().Construct(hardwarePath, "CPA", "Genova", new string[0], "",
            new List<ConstructionSpecifier>(), 0);
        server.Init();
        form.FormClosed += (s, e) => server.Stop();
        return server;
    }

    // A compatible-sources control connected, as the program serves its physics server, over
    // remoting on a free port of this machine (host name) to such a server, whose approved-sources
    // list (ApprovedSources.xml beside the description) holds one made-up signal generator; one
    // of those is on the VISA stand-in bus at this machine's LAN address. Once the window shows,
    // the large control validates that address, the small one scans the interfaces, and each
    // lists the source found.
    static Control Sources(Form form, bool small)
    {
        string host = Dns.GetHostName();
        string address = "TCPIP0::" + host + "::inst0::INSTR";
        SimulatedInstrument.Attach(address, "Example Instruments,SigGen6,EX00012345,1.0.2", "1E1,UNT");
        var listener = new TcpListener(IPAddress.Any, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var server = Server(form);
        server.Port = port;
        ChannelServices.RegisterChannel(new TcpChannel(new Hashtable { { "port", port } }, new BinaryClientFormatterSinkProvider(),
            new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
        RemotingServices.Marshal(server, typeof(IPhysicsServer).ToString());
        string connectTo = host + ":" + port;

        Control control;
        Action find;
        if (small)
        {
            var sources = new frmCompatibleSourcesControlSmall();
            sources.Init(connectTo);
            control = sources;
            find = () => Click(sources, "GetSourcesButton");
        }
        else
        {
            var sources = new frmCompatibleSourcesControl();
            sources.Init(connectTo);
            control = sources;
            find = () =>
            {
                ((ComboBox)Find(sources, "RequestTypeComboBox")).SelectedIndex = (int)CompatibleSourcesRequestType.ValidateVisaAddress;
                Set(sources, "VisaAddressTextBox", address);
                Click(sources, "GetSourcesButton");
            };
        }
        form.Shown += (s, e) =>
        {
            find();
            // The list fills on the window's thread once the request completes.
            var list = (ListView)Find(control, "CompatibleSourcesListView");
            DateTime end = DateTime.Now.AddSeconds(30);
            while (list.Items.Count == 0 && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            sourcesResult = string.Format("{0} via {1}: {2} source(s){3}", small ? "sourcessmall" : "sources", connectTo, list.Items.Count,
                string.Concat(list.Items.Cast<ListViewItem>().Select(i => "; " + string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(t => t.Text)))));
        };
        return control;
    }

    // The trigger states of an IQ pairs request through a physics server over ObreTra's
    // hardware description on the device stand-in, set up as the program's IQ data request (free
    // run trigger, fixed-tune LO): the control connects to the request's trigger events, and once
    // the window shows the capture runs; the digital IF's trigger passes waiting to arm, waiting
    // for the trigger and triggered.
    static Control Trigger(Form form)
    {
        var trigger = new TriggerUIComponent();
        var request = (PelraRel.SAPhysics.IQPairs.IQPairsRequest)Factory(form).ConstructRequest("IQPairs");
        request.CenterFrequency = 1.0e9;
        request.IFBW = 1.0e6;
        request.AcquisitionTime = 1.0e-3;
        request.AcquisitionPoints = 500;
        request.DataFormat = PelraRel.SAPhysics.IQPairs.DataFormat.Float;
        request.LOMode = LOMode.ForceLO;
        request.TriggerSource = TriggerSource.Free;
        trigger.ConnectEvents(request);
        form.Shown += (s, e) =>
        {
            float[] pairs = null;
            PhysicsInformation[] information = null;
            var completed = new ManualResetEvent(false);
            request.Complete += PelraRel.SAPhysics.IQPairs.EventShim.Create((o, a) =>
            {
                pairs = ((PelraRel.SAPhysics.IQPairs.CompleteEventArgs)a).DataFloat;
                information = ((PhysicsResultEventArgs)a).ResultInformation;
                completed.Set();
            });
            request.Process();
            // The control's callbacks wait for the window's thread, so it goes on handling messages
            // while the capture runs.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!completed.WaitOne(10) && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Application.DoEvents();
            triggerResult = pairs != null
                ? "trigger: " + pairs.Length / 2 + " IQ pairs captured"
                : "trigger: no capture; " + (information == null ? "not complete" : string.Join<PhysicsInformation>("; ", information));
            foreach (string label in new[] { "WaitingToArmLabel", "WaitingForTriggerLabel", "TriggeredLabel" })
            {
                triggerResult += "; " + Find(trigger, label).Text + ": " + Find(trigger, label).BackColor.Name;
            }
        };
        return trigger;
    }

    // A sweep request's settings saved through the control's Save button, changed, then recalled
    // through Recall, which lists the file in the drop-down.
    static Control SaveRecall(Form form)
    {
        var saveRecall = new frmSaveRecall();
        saveRecall.InitializeDropDown("ExampleParams");
        var request = (Swept.SweptBucketsRequest)Factory(form).ConstructRequest("SweptBuckets");
        saveRecall.Request = request;
        form.Shown += (s, e) =>
        {
            request.CenterFrequency = 2.5e9;
            saveRecall.fileComboBox.Text = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ExampleParams", "sweep.params");
            saveRecall.SaveButton.PerformClick();
            request.CenterFrequency = 1.0e9;
            saveRecall.RecallButton.PerformClick();
            saveRecallResult = "recalled center frequency: " + request.CenterFrequency;
        };
        return saveRecall;
    }

    // The library reads HardwarePath and SimulatedHardware once from its physics key of the (Mono)
    // registry into RegistryAccess's cache; the example fills that cache with its own values
    // instead of writing the machine's registry.
    static void SetPhysicsSettings(Hashtable values)
    {
        var access = new RegistryAccess();
        typeof(RegistryAccess).GetField("m_saPhysicsRegKeys", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(access, values);
        typeof(RegistryAccess).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, access);
    }

    // The real-time quad display over an in-process physics server: its playback requests come
    // from the library's request factory, its scale from a RealTimeSA request; five views are
    // fed the library's RealTimeSA event arguments, filled from 200 spectra of 1024 bins (20 MHz
    // around 1 GHz) and 100 power-vs-time scans of 1024 points (1 ms each).
    static Control RealTime(Form form)
    {
        const int bins = 1024, amplitudeBins = 100, lines = 200, scans = 100;
        const double center = 1.0e9, span = 20.0e6, scanDuration = 1.0e-3;
        var server = new PhysicsServer(new Hashtable {
            { "Alignment", new NoAlignmentsBuilder() },
            { "CapturePlayback", new IdleAlgorithmBuilder() },
            { "IQPairs", new PelraRel.SAPhysics.IQPairs.IQPairsAlgorithmBuilder() } });
        var factory = new PhysicsRequestFactory(server);
        var quad = new frmRealTimeSAQuadDisplayControl(factory);
        quad.Size = new Size(1200, 800);

        // The settings the display scales to; the request is not processed, so it needs no
        // algorithm (binding one makes Mono list the many interfaces of its parameters for minutes).
        var request = new RTSA.RealTimeSARequest(null);
        request.CenterFrequency = center;
        request.AmplitudeOffset = 0;
        request.AmplitudeScale = 10;
        request.ActiveResults = RTSA.ActiveResults.Persistence | RTSA.ActiveResults.Spectrum | RTSA.ActiveResults.Spectrogram
            | RTSA.ActiveResults.PowerVsTime | RTSA.ActiveResults.Powergram;
        quad.SetDisplay(request.ActiveResults);
        quad.SetScale(request);
        // The powergram's colour range follows the power-vs-time view's Y scale, so that view is
        // set to the same ten 10 dB divisions below the reference level.
        var powerVsTime = (PhysicsDrawEngineCtl)Find(quad, "PowerVsTimeDrawEngine");
        powerVsTime.SclYStyle = PhysicsDrawEngineCtl.PhysicsYAxisType.Fixed;
        powerVsTime.SclYMax = request.AmplitudeOffset;
        powerVsTime.SclYMin = request.AmplitudeOffset - 10 * request.AmplitudeScale;
        // The data goes in once the window shows, as the controls draw it.
        form.Shown += (s, e) =>
        {
            // Spectra: the lines of the spectrogram, counted into the persistence histogram (row 0 is
            // the reference level, each row 1/amplitudeBins of the 10 divisions below it).
            var spectrogramData = new double[lines * bins];
            var histogram = new int[bins * amplitudeBins];
            var sliceTimes = new long[Math.Max(lines, scans)];
            long start = DateTime.Now.Ticks;
            for (int line = 0; line < lines; line++)
            {
                double[] spectrum = Spectrum(bins, line);
                Array.Copy(spectrum, 0, spectrogramData, line * bins, bins);
                for (int i = 0; i < bins; i++)
                {
                    int row = (int)((request.AmplitudeOffset - spectrum[i]) / (request.AmplitudeScale * 10.0) * amplitudeBins);
                    histogram[Math.Max(0, Math.Min(amplitudeBins - 1, row)) * bins + i]++;
                }
            }
            for (int i = 0; i < sliceTimes.Length; i++)
            {
                sliceTimes[i] = start + (long)(i * scanDuration * TimeSpan.TicksPerSecond);
            }

            var spectrogramArgs = new RTSA.NewSpectrogramDataEventArgs();
            spectrogramArgs.setSpectrogramData(spectrogramData);
            spectrogramArgs.setFrequencyBins(bins);
            spectrogramArgs.setSpan(span);
            spectrogramArgs.setNumberOfScanLines(lines);
            spectrogramArgs.setScanNumber(0);
            spectrogramArgs.setMaxScanNumber(lines);
            spectrogramArgs.setSliceTimes(sliceTimes);
            spectrogramArgs.setSliceTimeOffset(0);
            quad.NewData(spectrogramArgs, 1);

            var persistenceArgs = new RTSA.NewPersistenceDataEventArgs();
            persistenceArgs.setHistogram(histogram);
            persistenceArgs.setFrequencyBins(bins);
            persistenceArgs.setAmplitudeBins(amplitudeBins);
            persistenceArgs.setFFTCount(lines);
            persistenceArgs.setSpan(span);
            quad.NewData(persistenceArgs);

            var spectrumArgs = new RTSA.NewSpectrumDataEventArgs();
            spectrumArgs.setPeakDetectorTrace(Spectrum(bins, lines - 1));
            spectrumArgs.setFrequencyBins(bins);
            spectrumArgs.setSpan(span);
            quad.NewData(spectrumArgs, DetectorMode.Peak);

            // Power vs time: a 200 us burst near -20 dBm over a -90 dBm floor, starting a little
            // later in each scan.
            var pvt = new double[scans * bins];
            for (int scan = 0; scan < scans; scan++)
            {
                var random = new Random(1000 + scan);
                int begin = 100 + (scan * 5) % 600;
                for (int i = 0; i < bins; i++)
                {
                    bool on = i >= begin && i < begin + bins / 5;
                    pvt[scan * bins + i] = (on ? -20 : -90) + 3 * random.NextDouble();
                }
            }
            var durations = new double[scans];
            for (int i = 0; i < scans; i++)
            {
                durations[i] = scanDuration;
            }
            var powergramArgs = new RTSA.NewPowerVsTimeDataEventArgs();
            powergramArgs.setPvTData(pvt);
            powergramArgs.setScanLength(bins);
            powergramArgs.setScanDuration(scanDuration);
            powergramArgs.setScanDurations(durations);
            powergramArgs.setNumberOfScanLines(scans);
            powergramArgs.setScanNumber(0);
            powergramArgs.setMaxScanNumber(scans);
            powergramArgs.setSliceTimes(sliceTimes);
            quad.NewData(powergramArgs, 1);

            var powerArgs = new RTSA.NewRealTimePowerVsTimeDataEventArgs();
            powerArgs.setPvTData(pvt);
            powerArgs.setPvTDataOffset((scans - 1) * bins);
            powerArgs.setScanLength(bins);
            powerArgs.setScanDuration(scanDuration);
            quad.NewData(powerArgs, DetectorMode.Peak);
        };

        // The IQ view (lower left), which the control has no data call for: an IQPairs request
        // through the server, whose algorithm on simulated hardware (set in RegistryAccess's
        // cache) takes the pairs of a pulsed carrier at the center frequency from the virtual
        // instrument; their I values go into the view over time.
        SetPhysicsSettings(new Hashtable { { "SimulatedHardware", "1" } });
        server.Init();
        form.FormClosed += (s, e) => server.Stop();
        var iq = (PhysicsDrawEngineCtl)Find(quad, "IQDrawEngine");
        form.Shown += (s, e) =>
        {
            var pairs = (PelraRel.SAPhysics.IQPairs.IQPairsRequest)factory.ConstructRequest("IQPairs");
            pairs.CenterFrequency = center;
            pairs.IFBW = 250.0e3;
            pairs.AcquisitionPoints = bins;
            pairs.DataSourceSimulationType = PelraRel.Physics.DataSource.SimulationType.Pulse;
            PelraRel.SAPhysics.IQPairs.CompleteEventArgs result = null;
            var completed = new ManualResetEvent(false);
            pairs.Complete += PelraRel.SAPhysics.IQPairs.EventShim.Create((o, a) =>
            {
                result = (PelraRel.SAPhysics.IQPairs.CompleteEventArgs)a;
                completed.Set();
            });
            pairs.Process();
            if (completed.WaitOne(30000) && result.Data != null)
            {
                var i = new double[result.AcquisitionPoints];
                for (int n = 0; n < i.Length; n++)
                {
                    i[n] = result.Data[2 * n];
                }
                iq.AnnYTitle = "I (V)";
                iq.CData.XFirst = 0;
                iq.CData.XDelta = result.SampleInterval;
                iq.CData.DataSet(i, false, false, i.Length, 0);
                realTimeResult = string.Format("realtime IQ: {0} pairs, {1} s apart, I from {2:G3} to {3:G3} V",
                    i.Length, result.SampleInterval, i.Min(), i.Max());
            }
            else
            {
                realTimeResult = "realtime IQ: no pairs; " + (result == null ? "not complete" : string.Join<PhysicsInformation>("; ", result.ResultInformation));
            }
        };
        return quad;
    }

    // Builds plain algorithms for the requests the quad display constructs; nothing is captured
    // yet, so a playback finds nothing.
    class IdleAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server) { return new IdleAlgorithm(server); }
        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args) { return new IdleAlgorithm(server); }
    }

    class IdleAlgorithm : PhysicsAlgorithm
    {
        public IdleAlgorithm(PhysicsServer server) : base(server) { }
    }

    // The physics server needs an alignment builder; this example runs no alignments.
    class NoAlignmentsBuilder : PhysicsAlignmentAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server) { return null; }
        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args) { return null; }
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, string s) { return null; }
        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, string s, Hashtable args) { return null; }
        public override ArrayList GroupsList { get { return new ArrayList(); } }
        public override Hashtable AlignmentsHT { get { return new Hashtable(); } }
    }

    // One line of a made-up spectrum: noise floor near -90 dBm with a peak drifting over the lines.
    static double[] Spectrum(int points, int line)
    {
        var random = new Random(line);
        var values = new double[points];
        int peak = points / 3 + line % (points / 3);
        for (int i = 0; i < points; i++)
        {
            values[i] = -90 + 4 * random.NextDouble() + 70 * Math.Exp(-Math.Pow((i - peak) / 3.0, 2));
        }
        return values;
    }

    static Control Find(Control parent, string name)
    {
        Control[] found = parent.Controls.Find(name, true);
        if (found.Length == 0)
        {
            throw new ArgumentException("no control " + name);
        }
        return found[0];
    }

    static void Set(Control parent, string name, string text) { Find(parent, name).Text = text; }

    static void Click(Control parent, string name) { ((Button)Find(parent, name)).PerformClick(); }

    static string sweepResult;

    static string saveRecallResult;

    static string triggerResult;

    static string realTimeResult;

    static string sourcesResult;

    static string Describe(string name, Control control)
    {
        if (name == "sweep")
        {
            return sweepResult;
        }
        if (name == "saverecall")
        {
            return saveRecallResult;
        }
        if (name == "trigger")
        {
            return triggerResult;
        }
        if (name == "realtime")
        {
            return realTimeResult;
        }
        if (name == "sources" || name == "sourcessmall")
        {
            return sourcesResult;
        }
        if (name == "measure")
        {
            // The text boxes of the control, the fan speed's up-down among them.
            IEnumerable<Control> Fields(Control parent) => parent.Controls.Cast<Control>()
                .SelectMany(c => c is TextBoxBase || c is UpDownBase ? new[] { c } : Fields(c));
            var texts = Fields(control).Where(t => t.Text != "").Select(t => t.Text).ToList();
            return string.Format("measure: {0} of {1} fields read; values: {2}", texts.Count, Fields(control).Count(),
                string.Join(", ", texts.Distinct()));
        }
        if (name == "flash")
        {
            return "flash read back: " + Find(control, "textBox_data_r").Text;
        }
        return name + " shown";
    }
}
