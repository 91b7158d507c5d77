namespace HADS
{
    /// <summary>
    /// One copy of a hardware definition that a custom construction policy asks for: the suffix
    /// of the built object's name and the suffix of the latches it uses (both without the
    /// leading underscore).
    /// </summary>
    public class CustomConstructionInfo
    {
        public CustomConstructionInfo(string lhwoSuffix, string latchSuffix)
        {
            LHWOSuffix = lhwoSuffix;
            LatchSuffix = latchSuffix;
        }

        public string LHWOSuffix { get; private set; }

        public string LatchSuffix { get; private set; }
    }
}
