namespace PelraRel.Physics
{
    /// <summary>
    /// How an algorithm packs the data chunks it hands to a remote client: None sends the raw
    /// bytes, Deflate sends them deflate-compressed (the client inflates them with DeflateStream).
    /// </summary>
    public enum CompressType
    {
        None,
        Deflate
    }
}
