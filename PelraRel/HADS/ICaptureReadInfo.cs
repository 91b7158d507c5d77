namespace HADS
{
    /// <summary>
    /// How a stored capture is read back: the capture description (Value), the byte size of its
    /// elements, the generator that produced it, and the clean-up run when the capture is removed.
    /// </summary>
    public interface ICaptureReadInfo
    {
        object Value { get; }

        int[] ElementSize { get; }

        HADS.SigAcq.SacqGenerator Generator { get; set; }

        void DoRemove();
    }
}
