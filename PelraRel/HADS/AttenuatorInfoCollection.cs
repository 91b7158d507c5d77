using System;
using System.Collections.Generic;


namespace HADS
{
    /// <summary>
    /// The attenuators present, by kind.
    /// </summary>
    public class AttenuatorInfoCollection
    {
        public enum AttenuatorType
        {
            MechanicalAtten,
            ElectricalAtten,
            SecondInputAtten
        }

        private readonly Dictionary<AttenuatorType, AttenuatorInfo> m_Attenuators = new Dictionary<AttenuatorType, AttenuatorInfo>();

        /// <summary>
        /// A kind that is not present reads null.
        /// </summary>
        public AttenuatorInfo this[AttenuatorType type]
        {
            get
            {
                AttenuatorInfo info;
                return m_Attenuators.TryGetValue(type, out info) ? info : null;
            }
            set { m_Attenuators[type] = value; }
        }
    }
}
