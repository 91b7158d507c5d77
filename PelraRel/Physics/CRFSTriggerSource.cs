namespace PelraRel.Physics
{
    /// <summary>
    /// Where the signal generator's playback trigger comes from: free run, or software commands only.
    /// </summary>
    public enum CRFSTriggerSource
    {
        Free,
        SoftwareOnly
    }
}
