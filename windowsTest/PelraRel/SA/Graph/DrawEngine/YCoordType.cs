namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// Units of the Y axis labels: plain linear values, or decibels (labels get "dB").
    /// </summary>
    public enum YCoordType { YCoordTypeLinear, YCoordTypeDecibel }
}
