/*
 * Pairs an int Status with an array of temperatures; the array may be null or of any length.
 */
namespace ObreTra.Device.CPAAnalyzer
{
    public class SendStatusEntity
    {
        public int Status { get; set; }

        public double[] Temperature { get; set; }
    }
}
