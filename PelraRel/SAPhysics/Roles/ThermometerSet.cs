namespace PelraRel.SAPhysics.Roles
{
    /// <summary>
    /// The instrument's thermometers as the alignments see them: each name is the index of that
    /// thermometer's reading in the temperature vector of an alignment's time/temperature stamp.
    /// </summary>
    public class ThermometerSet
    {
        /// <summary>
        /// Index of each thermometer in the temperature vector.
        /// </summary>
        public static class ThermometerNames
        {
            /// <summary>The RF preselector filter section.</summary>
            public const int RfPreselectorFilterThermometer = 0;
        }

        /// <summary>
        /// Length of the temperature vector: one entry per name above.
        /// </summary>
        public const int Count = 1;
    }
}
