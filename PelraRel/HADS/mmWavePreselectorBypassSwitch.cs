namespace HADS
{
    /// <summary>
    /// Preselector bypass switch of the mm-wave YTF ("YtfBypassSwitch" of mmWaveYtf); it works
    /// as <see cref="PreselectorBypassSwitch"/>: negative logic (Opened routes the bypass) and
    /// the bypass path detected from the status latch at Init.
    /// </summary>
    public class mmWavePreselectorBypassSwitch : PreselectorBypassSwitch
    {
    }
}
