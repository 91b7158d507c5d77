namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Row layout of the "SystemTemperature" cal file. Row 1 is the local (system) temperature,
    /// the row that the frequency response compensators, the YTF and the external mixer LO read.
    /// </summary>
    public static class SystemTemperatureFile
    {
        public enum eSystemTemperature
        {
            LocalTemperature = 1,
        }
    }
}
