using System.Diagnostics;

namespace Antic
{
    /// <summary>
    /// Debug hooks of the FFT processing stages: one trace switch per stage, and an event raised with
    /// every bucket a stage changes while its switch is at Info level or above.
    /// </summary>
    public class AnticDebug
    {
        public static AnticDebug Instance { get; } = new AnticDebug();

        public TraceSwitch BleedThru { get; } = new TraceSwitch("Antic.BleedThru", "FFT edge bleedthru bucket changes");
        public TraceSwitch Interpolator { get; } = new TraceSwitch("Antic.Interpolator", "FFT interpolator bucket changes");
        public TraceSwitch PeakFix { get; } = new TraceSwitch("Antic.PeakFix", "FFT peak fix bucket changes");

        public event BucketChangedEventHandler BucketChanged;

        public void OnBucketChanged(BucketChangedEventArgs args)
        {
            BucketChanged?.Invoke(args);
        }
    }
}
