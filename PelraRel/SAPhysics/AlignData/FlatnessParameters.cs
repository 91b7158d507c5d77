/*
 * Builds and compares the key used to look up flatness calibration data. A FlatnessParameters key
 * is usually made from a FlatnessSignalRouteConfig plus a band, preamp and preselector flags and
 * sweep settings, and is then matched either exactly through Equals and GetHashCode or loosely
 * through MajorEquals. AutoFeGainMode decides which fields count: when it is on, the attenuator
 * and preamp fields are ignored and AutoFeGain is compared instead. The IFType setter keeps a
 * cached name in step with the enum. FlatnessSignalRouteConfig is a serializable holder for route
 * settings that CopyFrom copies field by field.
 */
using System;
using System.Linq;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AlignData
{
    /// <summary>
    /// Flatness Calibration Key used for flatness cal data search
    /// </summary>
    public class FlatnessParameters : IEquatable<FlatnessParameters>
    {
        // for many state variables
        // Setting type=true meas the state is ON
        // Setting type=false meas the state is OFF
        public bool EAtten;
        /// <summary>
        /// Field groups below mirror FlatnessSignalRouteConfig, but some are renamed or inverted by
        /// the config constructor (for example ACCoupling is the negation of DCCoupling).
        /// </summary>
        public bool Preselector;
        public bool Preamp;

        public bool LowBandSwitchOff;
        public bool PreselectorAbsent;
        public bool MechAttenBypass;
        
        public bool FpSecondaryRf;
        public bool SecondRFInput;
        public bool RFPreselected;
        public SignalInput Port = SignalInput.Primary;
        public int FilterPath;

        public bool AutoFeGainMode;
        /// <summary>
        /// Counted in Equals and GetHashCode only when AutoFeGainMode is true on the key being
        /// compared or hashed.
        /// </summary>
        public int AutoFeGain;
        
        public bool SAtten;

        // for concrete state value
        public int EAttenValue;
        /// <summary>
        /// Defaults to 6 rather than 0, matching the default MAttenSetting of
        /// FlatnessSignalRouteConfig.
        /// </summary>
        public int MAttenValue;
        public int Band;

        public bool LowNoisePA;

        public bool ACCoupling;

        public int SAttenValue;
        public UserSweepTypeEnum SMixingMode;
        /// <summary>
        /// The value -1 is the default, and the config constructor forces it when sweep settings
        /// are dropped.
        /// </summary>
        public int SIFFrequency;

        /// <summary>
        /// m_IFTypeName is written only by the IFType setter, so constructors assign IFType through
        /// the property to keep the name filled.
        /// </summary>
        private IFTypes m_IFType;
        private string m_IFTypeName;

        /// <summary>
        /// No constructor sets or copies this field and no comparison uses it; it appears only in
        /// ToString.
        /// </summary>
        public int FlatnessType;
        /// <summary>
        /// Compared by Equals and hashed, but ignored by MajorEquals; the config constructor always
        /// sets it to false.
        /// </summary>
        public bool Cache;

        public FlatnessParameters()
        {
            EAtten = false;
            Preselector = false;
            Preamp = false;

            LowBandSwitchOff = false;
            PreselectorAbsent = false;
            MechAttenBypass = false;

            FpSecondaryRf = false;
            SecondRFInput = false;
            RFPreselected = false;
            FilterPath = 0;

            AutoFeGainMode = false;
            AutoFeGain = 0;

            LowNoisePA = false;

            SAtten = false;

            EAttenValue = 0;
            MAttenValue = 6;
            Band = 0;
            SAttenValue = 0;

            SMixingMode = UserSweepTypeEnum.None;
            SIFFrequency = -1;

            ACCoupling = false;

            Port = SignalInput.Primary;
            // Set through the property so that IFTypeName also becomes "SAW" instead of staying
            // null.
            IFType = IFTypes.SAW;
            Cache = false;

        }
        /// <summary>
        /// Copies every key field, and IFType goes through the setter so the cached name is
        /// rebuilt; FlatnessType is not copied and stays 0.
        /// </summary>
        public FlatnessParameters(FlatnessParameters parameters)
        {
            EAtten = parameters.EAtten;
            Preselector = parameters.Preselector;
            Preamp = parameters.Preamp;
            LowBandSwitchOff = parameters.LowBandSwitchOff;
            PreselectorAbsent = parameters.PreselectorAbsent;
            MechAttenBypass = parameters.MechAttenBypass;
            FpSecondaryRf = parameters.FpSecondaryRf;
            SecondRFInput = parameters.SecondRFInput;
            RFPreselected = parameters.RFPreselected;
            FilterPath = parameters.FilterPath;
            EAttenValue = parameters.EAttenValue;
            MAttenValue = parameters.MAttenValue;
            Band = parameters.Band;
            ACCoupling = parameters.ACCoupling;
            Port = parameters.Port;

            AutoFeGainMode = parameters.AutoFeGainMode;
            AutoFeGain = parameters.AutoFeGain;
            IFType = parameters.IFType;
            LowNoisePA = parameters.LowNoisePA;

            SAtten = parameters.SAtten;
            SAttenValue = parameters.SAttenValue;
            SMixingMode = parameters.SMixingMode;
            SIFFrequency = parameters.SIFFrequency;
            Cache = parameters.Cache;
        }
        /// <summary>
        /// The presel and preamp arguments are used for Preselector and Preamp; config.Presel and
        /// config.Preamp are not read here.
        /// </summary>
        public FlatnessParameters(FlatnessSignalRouteConfig config, int band, bool preamp, bool presel,bool preselAbsent,
            UserSweepTypeEnum sMixingMode, int sIFFrequency)
        {
            Preselector = presel;
            Preamp = preamp;

            EAtten = config.EAtten;
            EAttenValue = config.EAttenSetting;
            MAttenValue = config.MAttenSetting;

            // Coupling is stored inverted: the config default DCCoupling = true gives ACCoupling =
            // false, the same as the parameterless default.
            ACCoupling = !config.DCCoupling;
            LowBandSwitchOff = config.LowBandSwitchOff;
            Band = band;
            PreselectorAbsent = preselAbsent;
            
            Port = config.Port;
            MechAttenBypass = config.MechAttenBypass;
            FpSecondaryRf = config.FpSecondaryRf;
            SecondRFInput = config.RfPreselSecondInputSelected;
            RFPreselected = config.RfPreselected;
            // The enum is stored as its integer value, so FilterPath compares by number.
            FilterPath = (int)config.RfPreselFilterPath;
            LowNoisePA = config.UlnpEnabled;
            
            AutoFeGainMode = config.AutoFeGainMode;
            AutoFeGain = config.AutoFeGain;
            IFType = config.IfType;

            SAtten = config.SAtten;
            SAttenValue = config.SAttenSetting;
            // Sweep image-rejection settings are kept only when sweep attenuation is off or the
            // band is 7 or higher. For example, SAtten = true with band 3 discards sMixingMode and
            // sIFFrequency and uses None and -1; with band 7 both arguments are kept.
            if (SAtten && band < 7)
            {
                // if Sweep Atten is not applicable, set the cal state to corresponding default value
                // so that cal will be searched for without Sweep Image Rejection
                SMixingMode = UserSweepTypeEnum.None;
                SIFFrequency = -1;
            }
            else
            {
                SMixingMode = sMixingMode;
                SIFFrequency = sIFFrequency;
            }
            Cache = false;

        }

        public string IFTypeName
        {
            get { return m_IFTypeName; }
        }
        
        public IFTypes IFType
        {
            get { return m_IFType; }
            set 
            { 
                m_IFType = value;
                // The name is recomputed on every set, so IFTypeName always reflects the last
                // assigned IFType.
                m_IFTypeName = m_IFType.ToString();
            }
        }

        /// <summary>
        /// Combines the fields with XOR. Fields that Equals ignores in AutoFeGainMode (EAtten,
        /// Preamp, EAttenValue, MAttenValue) contribute 0 when the mode is on, and AutoFeGain
        /// contributes 0 when it is off. Keys that differ only in ignored fields therefore hash
        /// alike; for example, two auto-mode keys with EAttenValue 0 and 10 give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash ^= AutoFeGainMode ? 0 : EAtten.GetHashCode();
            hash ^= Preselector.GetHashCode();
            hash ^= AutoFeGainMode ? 0 : Preamp.GetHashCode();

            hash ^= LowBandSwitchOff.GetHashCode(); 
            hash ^= PreselectorAbsent.GetHashCode();
            hash ^= MechAttenBypass.GetHashCode();

            hash ^= FpSecondaryRf.GetHashCode();
            hash ^= SecondRFInput.GetHashCode();
            hash ^= RFPreselected.GetHashCode();
            hash ^= FilterPath.GetHashCode();

            hash ^= AutoFeGainMode ? 0 : EAttenValue.GetHashCode();
            hash ^= AutoFeGainMode ? 0 : MAttenValue.GetHashCode();
            hash ^= Band.GetHashCode();
            hash ^= ACCoupling.GetHashCode();
            hash ^= Port.GetHashCode();
            
            hash ^= AutoFeGainMode.GetHashCode();
            hash ^= AutoFeGainMode ? AutoFeGain.GetHashCode() : 0;
            hash ^= m_IFType.GetHashCode();
            hash ^= LowNoisePA.GetHashCode();

            hash ^= SAtten.GetHashCode();
            hash ^= SAttenValue.GetHashCode();
            hash ^= SMixingMode.GetHashCode();
            hash ^= SIFFrequency.GetHashCode();
            hash ^= Cache.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Chooses the field set from this key's AutoFeGainMode, not the peer's, and a null peer
        /// makes either branch false.
        /// </summary>
        public bool Equals(FlatnessParameters peer)
        {
            bool equal;
            if (!AutoFeGainMode)
            {
                // Manual-gain branch: compares the attenuator and preamp settings, while neither
                // AutoFeGain nor AutoFeGainMode is compared.
                equal = peer != null
                    && EAtten == peer.EAtten
                    && Preselector == peer.Preselector
                    && Preamp == peer.Preamp
                    && LowBandSwitchOff == peer.LowBandSwitchOff
                    && PreselectorAbsent == peer.PreselectorAbsent
                    && MechAttenBypass == peer.MechAttenBypass
                    && FpSecondaryRf == peer.FpSecondaryRf
                    && SecondRFInput == peer.SecondRFInput
                    && RFPreselected == peer.RFPreselected
                    && FilterPath == peer.FilterPath
                    && EAttenValue == peer.EAttenValue
                    && MAttenValue == peer.MAttenValue
                    && Band == peer.Band
                    && ACCoupling == peer.ACCoupling
                    && Port == peer.Port

                    && IFType == peer.IFType
                    && LowNoisePA == peer.LowNoisePA

                    && SAtten == peer.SAtten
                    && SAttenValue == peer.SAttenValue
                    && SMixingMode == peer.SMixingMode
                    && SIFFrequency == peer.SIFFrequency
                    && Cache == peer.Cache;


            }
            else
            {
                // Auto-gain branch: requires the peer to be in AutoFeGainMode too, and compares
                // AutoFeGain in place of EAtten, Preamp, EAttenValue and MAttenValue.
                equal = peer != null
                    && AutoFeGainMode == peer.AutoFeGainMode     
                    && Preselector == peer.Preselector
                    && LowBandSwitchOff == peer.LowBandSwitchOff
                    && PreselectorAbsent == peer.PreselectorAbsent
                    && MechAttenBypass == peer.MechAttenBypass
                    && FpSecondaryRf == peer.FpSecondaryRf
                    && SecondRFInput == peer.SecondRFInput
                    && RFPreselected == peer.RFPreselected
                    && FilterPath == peer.FilterPath
                    && AutoFeGain == peer.AutoFeGain
                    && Band == peer.Band
                    && ACCoupling == peer.ACCoupling
                    && Port == peer.Port

                    && IFType == peer.IFType
                    && LowNoisePA == peer.LowNoisePA

                    && SAtten == peer.SAtten
                    && SAttenValue == peer.SAttenValue
                    && SMixingMode == peer.SMixingMode
                    && SIFFrequency == peer.SIFFrequency
                    && Cache == peer.Cache;
            }
            return equal;

        }

        public override bool Equals(object peerIn)
        {
            // The exact runtime type must match, so a subclass instance never equals a base
            // FlatnessParameters through this overload even when every field agrees.
            if (peerIn == null || GetType() != peerIn.GetType())
            {
                return false;
            }

            FlatnessParameters peer = peerIn as FlatnessParameters;

            return Equals(peer);
        }

        /// <summary>
        /// check if only the major parts equals, ignore values
        /// </summary>
        /// <param name="peerIn"></param>
        /// <returns></returns>
        public virtual bool MajorEquals(object peerIn)
        {
            // A peer of another type becomes null here and falls into the first branch, which then
            // returns false.
            FlatnessParameters peer = peerIn as FlatnessParameters;

            bool equal;
            // Unlike Equals, the branch is chosen by the peer's AutoFeGainMode. Both branches skip
            // EAttenValue, MAttenValue, SAttenValue, ACCoupling, Port, AutoFeGain and Cache, so
            // keys differing only in those values still match.
            if (peer == null || !peer.AutoFeGainMode)
            {
                equal = peer != null
                     && EAtten == peer.EAtten
                     && Preselector == peer.Preselector
                     && Preamp == peer.Preamp
                     && LowBandSwitchOff == peer.LowBandSwitchOff
                     && PreselectorAbsent == peer.PreselectorAbsent
                     && MechAttenBypass == peer.MechAttenBypass
                     && FpSecondaryRf == peer.FpSecondaryRf
                     && SecondRFInput == peer.SecondRFInput
                     && RFPreselected == peer.RFPreselected
                     && FilterPath == peer.FilterPath
                     && IFType == peer.IFType
                     && LowNoisePA == peer.LowNoisePA
                     && Band == peer.Band

                     && SAtten == peer.SAtten
                     && SMixingMode == peer.SMixingMode
                     && SIFFrequency == peer.SIFFrequency;
            }
            else
            { 
                 // Auto-gain branch: additionally requires this key's AutoFeGainMode to be true,
                 // and drops the EAtten and Preamp flags.
                 equal = peer != null
                     && AutoFeGainMode == peer.AutoFeGainMode
                     && Preselector == peer.Preselector
                     && LowBandSwitchOff == peer.LowBandSwitchOff
                     && PreselectorAbsent == peer.PreselectorAbsent
                     && MechAttenBypass == peer.MechAttenBypass
                     && FpSecondaryRf == peer.FpSecondaryRf
                     && SecondRFInput == peer.SecondRFInput
                     && RFPreselected == peer.RFPreselected
                     && FilterPath == peer.FilterPath
                     && IFType == peer.IFType
                     && LowNoisePA == peer.LowNoisePA
                     && Band == peer.Band

                     && SAtten == peer.SAtten
                     && SMixingMode == peer.SMixingMode
                     && SIFFrequency == peer.SIFFrequency;

            }

            return equal;
        }

        /// <summary>
        /// Produces colon-separated name=value pairs, for example
        /// "AutoFeGainMode=False:AutoFeGain=0:EAtten=False:...", with bools written as True or
        /// False. Route fields such as Port, FilterPath and the switch flags are not included, so
        /// two keys that print the same text may still be unequal.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            strBuilder.Append("AutoFeGainMode=");
            strBuilder.Append(AutoFeGainMode);
            strBuilder.Append(":AutoFeGain=");
            strBuilder.Append(AutoFeGain);
            strBuilder.Append(":EAtten=");
            strBuilder.Append(EAtten);
            strBuilder.Append(":EAttenValue=");
            strBuilder.Append(EAttenValue);
            strBuilder.Append(":MAttenValue=");
            strBuilder.Append(MAttenValue);
            strBuilder.Append(":Preselector=");
            strBuilder.Append(Preselector);
            strBuilder.Append(":Preamp=");
            strBuilder.Append(Preamp);
            strBuilder.Append(":Band=");
            strBuilder.Append(Band);
            strBuilder.Append(":FlatnessType=");
            strBuilder.Append(FlatnessType);
            strBuilder.Append(":IFType=");
            strBuilder.Append(IFType);
            strBuilder.Append(":LowNoisePA=");
            strBuilder.Append(LowNoisePA);

            strBuilder.Append(":SAtten=");
            strBuilder.Append(SAtten);
            strBuilder.Append(":SAttenValue=");
            strBuilder.Append(SAttenValue);
            strBuilder.Append(":SMixingMode=");
            strBuilder.Append(SMixingMode);
            strBuilder.Append(":SIFFrequency=");
            strBuilder.Append(SIFFrequency);
            strBuilder.Append(":Cache=");
            strBuilder.Append(Cache);

            return strBuilder.ToString();
        }
    }

    /// <summary>
    /// Marked serializable so instances can go through .NET serialization; all state is held in
    /// public fields.
    /// </summary>
    [Serializable]
    public class FlatnessSignalRouteConfig
    {
        /// <summary>
        /// RF preselector switch on or off
        /// </summary>
        public bool Presel;

        /// <summary>
        /// Preamp switch on or off
        /// </summary>
        public bool Preamp;

        /// <summary>
        /// Extra Attenuation value
        /// </summary>
        public int EAttenSetting;

        /// <summary>
        /// Mechanical Attenuation value
        /// </summary>
        public int MAttenSetting;

        /// <summary>
        /// Extra Attenuation switch on or off
        /// </summary>
        public bool EAtten;

        /// <summary>
        /// Input coupling setting
        /// AC - \0, DC - \1
        /// </summary>
        public bool DCCoupling;

        /// <summary>
        /// IFsw
        /// </summary>
        public bool LowBandSwitchOff;

        /// <summary>
        /// MKT F017
        /// </summary>
        public bool PreselectorAbsent;

        /// <summary>
        /// BrfIsoSw
        /// </summary>
        public SignalInput Port;

        /// <summary>
        /// BypBrfAttSw
        /// </summary>
        public bool MechAttenBypass;

        /// <summary>
        /// FpSecondaryRf
        /// 
        /// </summary>
        public bool FpSecondaryRf;

        /// <summary>
        /// use secondary RF input
        /// </summary>
        public bool RfPreselSecondInputSelected;

        /// <summary>
        /// RF preselector switch on or off
        /// RfPretePresel
        /// </summary>
        public bool RfPreselected;

        /// <summary>
        /// Converted to an int for FlatnessParameters.FilterPath by the FlatnessParameters config
        /// constructor.
        /// </summary>
        public RFPresel_BandLockEnum RfPreselFilterPath;

        public bool AutoFeGainMode;
        /// <summary>
        /// Only AutoFeGain and AutoFeGainMode drive the auto-gain branch of FlatnessParameters
        /// comparisons; AutoFeGain is ignored when the mode is off.
        /// </summary>
        public int AutoFeGain;

        //some other configurations
        public IFTypes IfType;
        /// <summary>
        /// Carried into FlatnessParameters.LowNoisePA.
        /// </summary>
        public bool UlnpEnabled;

        /// <summary>
        /// Sweep atten is on or off
        /// </summary>
        public bool SAtten;

        /// <summary>
        /// Sweep atten setting, used for noise cal data
        /// </summary>
        public int SAttenSetting;



        /// <summary>
        /// These defaults produce a FlatnessParameters key equal in route fields to the
        /// parameterless one: MAttenSetting 6, DCCoupling true (ACCoupling false), Primary port and
        /// SAW IF type.
        /// </summary>
        public FlatnessSignalRouteConfig()
        {
            EAtten = false;
            Presel = false;
            Preamp = false;

            LowBandSwitchOff = false;
            PreselectorAbsent = false;
            MechAttenBypass = false;

            FpSecondaryRf = false;
            RfPreselSecondInputSelected = false;
            RfPreselected = false;
            // The filter path enum is converted to an int FilterPath when a FlatnessParameters key
            // is built from this config.
            RfPreselFilterPath = RFPresel_BandLockEnum.NoPreselFilterPath;

            AutoFeGainMode = false;
            AutoFeGain = 0;
            UlnpEnabled = false;

            EAttenSetting = 0;
            MAttenSetting = 6;

            DCCoupling = true;
            Port = SignalInput.Primary;
            IfType = IFTypes.SAW;

            SAtten = false;
            SAttenSetting = 0;

        }
        /// <summary>
        /// A null source leaves this instance unchanged instead of throwing. Otherwise every public
        /// field is overwritten, so the target ends with the same route settings as the source.
        /// </summary>
        public void CopyFrom(FlatnessSignalRouteConfig sourceConfig)
        {
            if (sourceConfig == null)
            {
                return;
            }

            EAtten = sourceConfig.EAtten;
            Presel = sourceConfig.Presel;
            Preamp = sourceConfig.Preamp;

            LowBandSwitchOff = sourceConfig.LowBandSwitchOff;
            PreselectorAbsent = sourceConfig.PreselectorAbsent;
            MechAttenBypass = sourceConfig.MechAttenBypass;

            FpSecondaryRf = sourceConfig.FpSecondaryRf;
            RfPreselSecondInputSelected = sourceConfig.RfPreselSecondInputSelected;
            RfPreselected = sourceConfig.RfPreselected;
            RfPreselFilterPath = sourceConfig.RfPreselFilterPath;

            AutoFeGainMode = sourceConfig.AutoFeGainMode;
            AutoFeGain = sourceConfig.AutoFeGain;
            UlnpEnabled = sourceConfig.UlnpEnabled;

            EAttenSetting = sourceConfig.EAttenSetting;
            MAttenSetting = sourceConfig.MAttenSetting;

            DCCoupling = sourceConfig.DCCoupling;
            Port = sourceConfig.Port;
            IfType = sourceConfig.IfType;

            SAtten = sourceConfig.SAtten;
            SAttenSetting = sourceConfig.SAttenSetting;

        }

    }
}
