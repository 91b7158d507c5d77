// Small working replacement for the HslCommunication logging library: how often
// LogNetDateTime starts a new dated log file.
namespace HslCommunication.LogNet
{
    public enum GenerateMode
    {
        /// <summary>A new file for each minute in which something is written.</summary>
        ByEveryMinute
    }
}
