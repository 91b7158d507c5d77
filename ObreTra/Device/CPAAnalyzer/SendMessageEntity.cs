/*
 * Wraps one string in Message, with no logic or validation.
 */
namespace ObreTra.Device.CPAAnalyzer
{
    public class SendMessageEntity
    {
        public string Message { get; set; }
    }
}
