using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Cypress_USB;
using PelraRel.Physics;
using PelraRel.SA.Graph.DrawEngine;
using PhysicsTestControls;
using windowsTest;

// Opens one control of windowsTest / 006 in a window, filled with its own data:
//   windowsTestExample.exe CONTROL [out.png]
// CONTROL: sweep, saverecall, errorgrid, trigger, spectrogram, propertygrid, drawengine, axis,
// flash, measure. With out.png the window is saved to that file and closed. The flash and
// measure controls talk to the device stand-in, whose index Basicsconfig/systemInfo.config gives.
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
                var sweep = new frmSweepControl();
                sweep.StartFreq = 1.0e9;
                sweep.StopFreq = 3.0e9;
                sweep.SweepTime = 0.01;
                return sweep;
            case "saverecall":
                var saveRecall = new frmSaveRecall();
                saveRecall.InitializeDropDown("ExampleParams");
                return saveRecall;
            case "errorgrid":
                var errors = new frmErrorGridControl();
                errors.AddRegion("Sweep");
                errors.Update(new[] {
                    new PhysicsInformation(-221, "Settings", "Start frequency above stop", "1 GHz > 0.5 GHz", InformationType.Error),
                    new PhysicsInformation(12, "Alignment", "Alignment data older than 24 h", "", InformationType.Warning) });
                return errors;
            case "trigger":
                return new TriggerUIComponent();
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
                // Its refresh buttons read the board over I2C; on the device stand-in each serial
                // transfer waits out its 2 s interrupt time-out, so the example does not press them.
                return new MeasureDisplay();
        }
        return null;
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

    static string Describe(string name, Control control)
    {
        if (name == "flash")
        {
            return "flash read back: " + Find(control, "textBox_data_r").Text;
        }
        return name + " shown";
    }
}
