namespace PelraRel.SA.BackusDsp
{
    /// <summary>
    /// Direction of <see cref="DspVector.Inplace_FFT"/>.
    /// </summary>
    public enum DirectionType
    {
        Forward,
        Inverse
    }
}
