namespace HADS
{
    using System;

    using PelraRel.Physics;

    /// <summary>
    /// Immutable wrapper around a PreAmpMode. Equality and hashing depend only on the mode, so two
    /// settings with the same mode are interchangeable as keys.
    /// </summary>
    public class PreampSetting : IEquatable<PreampSetting>
    {
        private PreAmpMode m_Mode;

        public PreAmpMode Mode
        {
            get
            {
                return m_Mode;
            }
        }

        /// <summary>
        /// On for the Low, LowNoiseAndFrontEnd and Full modes.
        /// </summary>
        public bool LowBandEnabled
        {
            get
            {
                switch (m_Mode)
                {
                    case PreAmpMode.Low:
                    case PreAmpMode.LowNoiseAndFrontEnd:
                    case PreAmpMode.Full: 
                        return true;
                    default:    // suppress switch statement warning
                        break;
                }    
                return false;
            }
        }

        /// <summary>
        /// On only for the two low-band variants that also use the high-band path.
        /// LowNoiseAndFrontEnd enables both the low-band and low-noise paths.
        /// </summary>
        public bool LowNoiseEnabled
        {
            get
            {
                switch (m_Mode)
                {
                    case PreAmpMode.LowNoise:
                    case PreAmpMode.LowNoiseAndFrontEnd:
                        return true;
                    default:    // suppress switch statement warning
                        break;
                }
                return false;
            }
        }

        public bool IsOff
        {
            get
            {
                return m_Mode == PreAmpMode.Off;
            }
        }

        /// <summary>
        /// Every mode other than Off counts as on, including any mode that enables none of
        /// the individual paths.
        /// </summary>
        public bool IsOn
        {
            get
            {
                return m_Mode != PreAmpMode.Off;
            }
        }

        /// <summary>
        /// A subset of LowBandEnabled: it excludes LowNoiseAndFrontEnd.
        /// </summary>
        public bool IsLegacyPreampEnabled
        {
            get
            {
                switch (m_Mode)
                {
                    case PreAmpMode.Full:
                    case PreAmpMode.Low:
                        return true;
                    default:
                        break;    // suppress switch statement warning
                }
                return false;
            }
        }

        /// <summary>
        /// On for Full, LowNoiseAndFrontEnd and LowNoise. Plain Low does not use this
        /// path.
        /// </summary>
        public bool HighBandPreampEnabled
        {
            get
            {
                switch (m_Mode)
                {
                    case PreAmpMode.Full:
                    case PreAmpMode.LowNoiseAndFrontEnd:
                    case PreAmpMode.LowNoise:
                        return true;
                    default:
                        break;  // suppress switch statement warning
                }
                return false;
            }
        }

        public PreampSetting(PreAmpMode modeIn)
        {
            m_Mode = modeIn;
        }

        /// <summary>
        /// Copies the mode from the given setting. The settingIn argument must not be null.
        /// </summary>
        public PreampSetting(PreampSetting settingIn)
        {
            m_Mode = settingIn.Mode;
        }

        public bool Equals(PreampSetting other)
        {
            return (other != null && this.m_Mode == other.m_Mode);
        }

        /// <summary>
        /// Matches only other PreampSetting objects. A null or a bare PreAmpMode value compares as
        /// not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            PreampSetting setting = obj as PreampSetting;
            if (setting != null)
            {
                return (this.m_Mode == setting.m_Mode);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return (this.m_Mode.GetHashCode());
        }
    }
}
