using System;
using PelraRel.Physics;


namespace HADS
{
    /// <summary>
    /// Picks DIF capability containers: by IF type, swept or plain, and optionally by name.
    /// </summary>
    public class DifCapabilitiesSpecifier
    {
        public IFTypes IFType { get; private set; }

        public bool Swept { get; private set; }

        /// <summary>
        /// The container name to match, or null for any name.
        /// </summary>
        public string Name { get; private set; }

        public DifCapabilitiesSpecifier(IFTypes ifType, bool swept = false, string name = null)
        {
            IFType = ifType;
            Swept = swept;
            Name = name;
        }

        public bool Matches(DifCapabilitiesContainer container)
        {
            if (container == null)
                return false;
            if (!string.Equals(container.IFType, IFType.ToString()))
                return false;
            if ((container is SweptDifCapabilitiesContainer) != Swept)
                return false;
            return (Name == null) || string.Equals(container.Name, Name);
        }
    }
}
