/*
 * Holds one FlatnessParameters value and exposes its settings as read-write properties. Each
 * property passes every get and set straight through to that value, with no checks or side effects
 * of its own. SMixingMode is the only property that converts anything, turning the
 * UserSweepTypeEnum setting into an int and back by casts. FlatnessParams hands back the held
 * parameters whole, for callers that need them all at once.
 */
using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics;


namespace HADS
{
    /// <summary>
    /// path structure
    /// </summary>
    public class FlatnessMajorPath
    {
        /// <summary>
        /// The constructor sets this once, and nothing here reassigns it, so every property reads
        /// and writes the same parameters. A subclass that replaces it changes what all the
        /// properties touch.
        /// </summary>
        protected FlatnessParameters m_CompParams;

        #region Properties

        /// <summary>
        /// Property method
        /// </summary>
        /// 
        public bool EAtten
        {
            get
            {
                return m_CompParams.EAtten;
            }
            set
            {
                m_CompParams.EAtten = value;
            }
        }
        public bool Preselector
        {
            get
            {
                return m_CompParams.Preselector;
            }
            set
            {
                m_CompParams.Preselector = value;
            }
        }
        public bool Preamp
        {
            get
            {
                return m_CompParams.Preamp;
            }
            set
            {
                m_CompParams.Preamp = value;
            }
        }
        public bool LowNoisePA
        {
            get
            {
                return m_CompParams.LowNoisePA;
            }
            set
            {
                m_CompParams.LowNoisePA = value;
            }
        }
        public bool LowBandSwitchOff
        {
            get
            {
                return m_CompParams.LowBandSwitchOff;
            }
            set
            {
                m_CompParams.LowBandSwitchOff = value;
            }
        }
        public bool PreselectorAbsent
        {
            get
            {
                return m_CompParams.PreselectorAbsent;
            }
            set
            {
                m_CompParams.PreselectorAbsent = value;
            }
        }
        public bool MechAttenBypass
        {
            get
            {
                return m_CompParams.MechAttenBypass;
            }
            set
            {
                m_CompParams.MechAttenBypass = value;
            }
        }
        public bool FpSecondaryRf
        {
            get
            {
                return m_CompParams.FpSecondaryRf;
            }
            set
            {
                m_CompParams.FpSecondaryRf = value;
            }
        }

        public bool SecondRFInput
        {
            get
            {
                return m_CompParams.SecondRFInput;
            }
            set
            {
                m_CompParams.SecondRFInput = value;
            }
        }

        public bool RFPreselected
        {
            get
            {
                return m_CompParams.RFPreselected;
            }
            set
            {
                m_CompParams.RFPreselected = value;
            }
        }
        /// <summary>
        /// Stored and returned as a plain int with no range check, so any number a caller sets is
        /// kept as is.
        /// </summary>
        public int FilterPath
        {
            get
            {
                return m_CompParams.FilterPath;
            }
            set
            {
                m_CompParams.FilterPath = value;
            }
        }
        public bool AutoFeGainMode
        {
            get
            {
                return m_CompParams.AutoFeGainMode;
            }
            set
            {
                m_CompParams.AutoFeGainMode = value;
            }
        }
        public bool SAtten
        {
            get
            {
                return m_CompParams.SAtten;
            }
            set
            {
                m_CompParams.SAtten = value;
            }

        }
        /// <summary>
        /// The getter casts the enum to its underlying number, and the setter casts any int back
        /// without checking it. An int with no named UserSweepTypeEnum member is therefore stored
        /// unchanged and read back as the same number.
        /// </summary>
        public int SMixingMode
        {
            get
            {
                return (int)m_CompParams.SMixingMode;
            }
            set
            {
                m_CompParams.SMixingMode = (UserSweepTypeEnum)value;
            }

        }
        public int SIFFrequency
        {
            get
            {
                return m_CompParams.SIFFrequency;
            }
            set
            {
                m_CompParams.SIFFrequency = value;
            }
        }
        #endregion
        /// <summary>
        /// Has no setter, so code outside this class and its subclasses cannot swap in a different
        /// set of parameters.
        /// </summary>
        public FlatnessParameters FlatnessParams
        {
            get
            {
                return m_CompParams;
            }
        }


        /// <summary>
        /// constructor
        /// </summary>
        public FlatnessMajorPath()
        {
            // Built here before any property can run, so the properties start from a new set of
            // parameters with their default values.
            m_CompParams = new FlatnessParameters();
        }


    }
}
