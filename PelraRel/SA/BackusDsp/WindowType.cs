namespace PelraRel.SA.BackusDsp
{
    /// <summary>
    /// Fixed-shape windows applied by <see cref="DspVector.Inplace_Window"/>.
    /// </summary>
    public enum WindowType
    {
        FlatTop
    }
}
