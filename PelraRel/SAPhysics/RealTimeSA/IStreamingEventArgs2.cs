namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Streaming event values: the scale of the streamed samples in volts per ADC count.
    /// </summary>
    public interface IStreamingEventArgs2
    {
        double VoltsPerCount { get; }
        void setVoltsPerCount(double arg);
    }
}
