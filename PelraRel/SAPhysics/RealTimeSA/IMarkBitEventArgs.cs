namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Whether the streaming mark bits 1 and 2 fired while the data of this event was gathered.
    /// </summary>
    public interface IMarkBitEventArgs
    {
        bool StreamingMarkBit1Fired { get; }
        void setStreamingMarkBit1Fired(bool arg);

        bool StreamingMarkBit2Fired { get; }
        void setStreamingMarkBit2Fired(bool arg);
    }
}
