/*
 * Holds analog demodulation settings and drives the demod and audio hardware from them.
 * AnalogDemodConfiguration carries the settings with defaults, and its FilterShape setter also
 * derives the hardware IF filter type. AnalogDemodRole is a lazily created singleton. Bind must
 * find both hardware controls before Init, ApplyConfig, StartDemod or the gain property are used,
 * since all of them dereference those controls. ApplyConfig pushes a configuration into the demod
 * control and keeps it as the current one, which SaveRoleState and RecallRoleState store and
 * restore through a SerializationInfo.
 */
using System.Runtime.Serialization;

namespace Roles
{
    public class AnalogDemodConfiguration
    {
        public AnalogDemodConfiguration()
        {
            // Each new instance starts with these defaults; Init applies them to the hardware.
            DemodType = PelraRel.SAPhysics.AnalogDemod.DemodType.AM;
            HPF = PelraRel.SAPhysics.AnalogDemod.HPF.Bypassed;
            LPF = PelraRel.SAPhysics.AnalogDemod.LPF.Bypassed;
            // Assigned through the property rather than the field so that m_IfBWType is derived as
            // well; setting only m_FilterShape would leave IFFilterShape at its enum default.
            FilterShape = PelraRel.Physics.RBWType.RBW_Gaussian;
            DemodBW = 0;
            AudioEnable = false;
            DeEmphasisEnable = false;
            DeEmphasis = 75e-6;
            m_ScaleFactor = 1;
        }

        public PelraRel.SAPhysics.AnalogDemod.DemodType DemodType
        {
            get { return m_DemodType; }
            set { m_DemodType = value; }
        }

        public PelraRel.SAPhysics.AnalogDemod.HPF HPF
        {
            get { return m_HPF; }
            set { m_HPF = value; }
        }

        public PelraRel.SAPhysics.AnalogDemod.LPF LPF
        {
            get { return m_LPF; }
            set { m_LPF = value; }
        }

        public PelraRel.Physics.RBWType FilterShape
        {
            get { return m_FilterShape; }
            set 
            { 
                m_FilterShape = value; 
                // Maps the display filter shape to the hardware IF filter type: for example
                // RBW_Blackman gives Blackman, RBW_Hanning gives Flattop, and any other shape
                // falls back to Gaußian.
                switch(m_FilterShape)
                {
                    case PelraRel.Physics.RBWType.RBW_Gaussian:
                        m_IfBWType = HADS.IfBwTypeSELECT.Gaußian;
                        break;
                    case PelraRel.Physics.RBWType.RBW_Hanning:
                        m_IfBWType = HADS.IfBwTypeSELECT.Flattop;
                        break;
                    case PelraRel.Physics.RBWType.RBW_Blackman:
                         m_IfBWType = HADS.IfBwTypeSELECT.Blackman;
                         break;           
                    default:
                        m_IfBWType = HADS.IfBwTypeSELECT.Gaußian;
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only; it changes only when FilterShape is set.
        /// </summary>
        public HADS.IfBwTypeSELECT IFFilterShape
        {
            get { return m_IfBWType; }
        }

        public double DeEmphasis
        {
            get { return m_DeEmphasis; }
            set { m_DeEmphasis = value; }
        }

        public double DemodBW
        {
            get { return m_DemodBW; }
            set { m_DemodBW = value; }
        }

        public bool AudioEnable
        {
            get { return m_AudioEnable; }
            set { m_AudioEnable = value; }
        }

        public bool DeEmphasisEnable
        {
            get { return m_DeEmphasisEnable; }
            set { m_DeEmphasisEnable = value; }
        }

        public double ScaleFactor
        {
            get { return m_ScaleFactor; }
            set { m_ScaleFactor = value; }
        }

        private PelraRel.SAPhysics.AnalogDemod.DemodType m_DemodType;
        private PelraRel.SAPhysics.AnalogDemod.HPF m_HPF;
        private PelraRel.SAPhysics.AnalogDemod.LPF m_LPF;
        private PelraRel.Physics.RBWType m_FilterShape;
        private HADS.IfBwTypeSELECT m_IfBWType;
        private double m_DemodBW;
        private bool m_AudioEnable;
        private bool m_DeEmphasisEnable;
        private double m_DeEmphasis;
        private double m_ScaleFactor;
    }

    public class AnalogDemodRole : Role
    {
        /// <summary>
        /// Double-checked locking: the first null test skips the lock once the instance exists, and
        /// the second stops two threads that both passed the first test from each creating one. The
        /// volatile field makes the finished instance visible to other threads.
        /// </summary>
        public static AnalogDemodRole Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new AnalogDemodRole();
                        }
                    }
                }

                return (m_Instance);
            }
        }

        /// <summary>
        /// m_CurrentConfig stays null until Init, ApplyConfig or RecallRoleState sets it.
        /// </summary>
        private AnalogDemodRole()
        {
            m_Running = false;
        }

        public AnalogDemodConfiguration CurrentConfig
        {
            get { return m_CurrentConfig; }
        }

        public double UserGain
        {
            // Reads straight from the hardware control, so it needs Bind to have run.
            get { return m_ToronadoAnalogDemodControl.UserGain; }
            set
            {
                // Writing the same value again skips the hardware gain update.
                if (m_ToronadoAnalogDemodControl.UserGain != value)
                {
                    m_ToronadoAnalogDemodControl.UserGain = value;
                    m_ToronadoAnalogDemodControl.UpdateDemodGain();
                }
            }
        }

        public HADS.PreampSetting PreAmp
        {
            get;
            set;
        }

        public double SignalStrength
        {
            get;
            set;
        }

        public double FrequencyError
        {
            get;
            set;
        }

        public PelraRel.SAPhysics.AnalogDemod.AnalogDemodParameters LastRequest
        {
            get;
            set;
        }

        #region Role Interface

        public override void Bind(HADS.HardwareManager hwMgr)
        {
            // A null result passes the cast, but an object of another type makes the cast throw.
            m_ToronadoAnalogDemodControl = (HADS.ToronadoAnalogDemodControl)hwMgr.GetHardware("ToronadoAnalogDemodControl");
            m_ToronadoAudioControl = (HADS.ToronadoAudioControl)hwMgr.GetHardware("DIFAudioControl");

            // ValidHardware is true only when both controls were found.
            if ((m_ToronadoAnalogDemodControl != null)
            && (m_ToronadoAudioControl != null))
            {
                ValidHardware = true;
            }
            else
            {
                ValidHardware = false;
            }
        }

        public override void Init()
        {
            // Stops first so the hardware is idle while the default configuration is written.
            StopDemod();
            ApplyConfig(new AnalogDemodConfiguration());
        }

        public override void Shutdown()
        {
        }

        public override void SaveRoleState()
        {
            RoleState = new SerializationInfo(typeof(AnalogDemodRole), new FormatterConverter());
            // The key must match the one RecallRoleState reads.
            RoleState.AddValue("AnalogDemodRole+m_CurrentConfig", m_CurrentConfig);
        }

        public override void RecallRoleState()
        {
            // Restores only the stored configuration; nothing reaches the hardware until
            // ApplyConfig is called with it.
            m_CurrentConfig = (AnalogDemodConfiguration)RoleState.GetValue("AnalogDemodRole+m_CurrentConfig", typeof(AnalogDemodConfiguration));
        }

        #endregion

        #region Public

        public PelraRel.SAPhysics.AnalogDemod.DemodState GetDemodState()
        {
            // Reflects only m_Running, so a paused demod still reports Running.
            if (m_Running == true)
            {
                return PelraRel.SAPhysics.AnalogDemod.DemodState.Running;
            }

            return PelraRel.SAPhysics.AnalogDemod.DemodState.Stopped;
        }

        public void StartDemod()
        {
            m_Running = true;
            m_ToronadoAnalogDemodControl.StartDemod();
            // Audio follows the setting of the configuration last applied.
            m_ToronadoAudioControl.AudioEnable = m_CurrentConfig.AudioEnable;
        }

        public void StopDemod()
        {
            SuspendDemod(false);
        }

        public void PauseDemod()
        {
            SuspendDemod(true);
        }

        private void SuspendDemod(bool pause)
        {
            // Stop passes false and clears the flag; pause passes true and leaves it unchanged.
            // For example, if the demod is running, a pause keeps m_Running true while the
            // hardware stops, but a stop sets it to false.
            m_Running &= pause;
            // Audio is muted before the demod is stopped, for both stop and pause.
            m_ToronadoAudioControl.AudioEnable = false;
            m_ToronadoAnalogDemodControl.StopDemod();
        }

        public void ApplyConfig(AnalogDemodConfiguration config)
        {
            // SignalStrength is copied for every demod type. UserGain is written back only for AM,
            // and FrequencyError only for FM; other types set neither.
            m_ToronadoAnalogDemodControl.SignalStrength = SignalStrength;
            switch (config.DemodType)
            {
                case PelraRel.SAPhysics.AnalogDemod.DemodType.AM:
                    // The UserGain getter reads this same control, so this writes back its current
                    // value without calling UpdateDemodGain.
                    m_ToronadoAnalogDemodControl.UserGain = UserGain;
                    break;
                case PelraRel.SAPhysics.AnalogDemod.DemodType.FM:
                    m_ToronadoAnalogDemodControl.FrequencyError = FrequencyError;
                    break;
            }
            m_ToronadoAnalogDemodControl.AnalogDemodType = config.DemodType;
            m_ToronadoAnalogDemodControl.HPF = config.HPF;
            m_ToronadoAnalogDemodControl.LPF = config.LPF;
            m_ToronadoAnalogDemodControl.IfBWType = config.IFFilterShape;
            m_ToronadoAnalogDemodControl.IfBW = config.DemodBW;
            m_ToronadoAnalogDemodControl.DeEmphasisEnable = config.DeEmphasisEnable;
            m_ToronadoAnalogDemodControl.DeEmphasis = config.DeEmphasis;
            m_ToronadoAnalogDemodControl.ScaleFactor = config.ScaleFactor;

            // The caller's object itself is kept, not a copy; later changes to it reach the
            // hardware only through another ApplyConfig.
            m_CurrentConfig = config;
        }

        public void Abort()
        {
            // The flag stays set until ClearAbort resets it.
            m_ToronadoAnalogDemodControl.AbortRequested = true;
        }

        public void ClearAbort()
        {
            m_ToronadoAnalogDemodControl.AbortRequested = false;
        }

        #endregion

        #region Private

        /// <summary>
        /// Lock object used only by Instance during creation.
        /// </summary>
        private static object m_SyncRoot = new object();

        #endregion

        #region Private Data
        private static volatile AnalogDemodRole m_Instance = null;
        private HADS.ToronadoAnalogDemodControl m_ToronadoAnalogDemodControl;
        private HADS.ToronadoAudioControl m_ToronadoAudioControl;
        private AnalogDemodConfiguration m_CurrentConfig;
        private bool m_Running;
        #endregion
    }
}
