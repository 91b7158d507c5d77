/*
 * Keeps trigger output settings and applies them to whichever trigger-out routers the hardware
 * manager provides. TriggerOutConfig is a value holder with copy, equality and hashing.
 * TriggerOutManager takes one config per output (trigger 1, trigger 2, PXI) and picks a router
 * from the config's data type. It writes source, output type and polarity to that router, then
 * stores a copy as the current config. Bind has to run before any Setup call, because the router
 * fields start null and each Setup path is skipped when its router is missing.
 */
using System;

using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS
{
    /// <summary>
    /// Marked Serializable, so its state is its five private fields.
    /// </summary>
    [Serializable]
    public class TriggerOutConfig
    {
        /// <summary>
        /// Defaults are IQPairs data, NoTrigger output, normal polarity and PXI index -1. They
        /// replace the field initializers, which run before the constructor body.
        /// </summary>
        public TriggerOutConfig()
        {
            m_TriggerOutDataSetting = TriggerOutDataType.IQPairs;
            m_TriggerSourceSetting = TriggerSource.ManualOrSwpModeTrigger;
            m_TriggerOutSetting = TriggerOutType.NoTrigger;
            m_TriggerOutPolaritySetting = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;

            m_PxiTriggerOutputIndex = -1;
        }

        /// <summary>
        /// The data type decides which router the manager's Setup methods write to.
        /// </summary>
        public TriggerOutDataType TriggerOutDataSetting
        {
            get { return (m_TriggerOutDataSetting); }
            set { m_TriggerOutDataSetting = value; }
        }

        public TriggerSource TriggerSourceSetting
        {
            get { return (m_TriggerSourceSetting); }
            set { m_TriggerSourceSetting = value; }
        }

        public TriggerOutType TriggerOutSetting
        {
            get { return (m_TriggerOutSetting); }
            set { m_TriggerOutSetting = value; }
        }

        public TriggerOutPolarity TriggerOutPolaritySetting
        {
            get { return (m_TriggerOutPolaritySetting); }
            set { m_TriggerOutPolaritySetting = value; }
        }

        /// <summary>
        /// Passed to the Toronado router's PxiTriggerOutMux, where -1 keeps the PXI enable bit at
        /// 0.
        /// </summary>
        public int PxiTriggerOutputIndex
        {
            get { return (m_PxiTriggerOutputIndex); }
            set { m_PxiTriggerOutputIndex = value; }
        }

        /// <summary>
        /// Copies all five fields, so later changes to source do not reach this object; a null
        /// source leaves this object unchanged. The manager uses this to keep its own record of
        /// each applied config.
        /// </summary>
        public void copyFrom(TriggerOutConfig source)
        {
            if (source != null)
            {
                m_TriggerOutDataSetting = source.m_TriggerOutDataSetting;
                m_TriggerSourceSetting = source.m_TriggerSourceSetting;
                m_TriggerOutSetting = source.m_TriggerOutSetting;
                m_TriggerOutPolaritySetting = source.m_TriggerOutPolaritySetting;
                m_PxiTriggerOutputIndex = source.m_PxiTriggerOutputIndex;
            }
        }

        /// <summary>
        /// Compares the same five fields that copyFrom copies; null or any other type gives false.
        /// </summary>
        public override bool Equals(object arg)
        {
            TriggerOutConfig config = arg as TriggerOutConfig;
            return config != null &&
                m_TriggerOutDataSetting == config.m_TriggerOutDataSetting &&
                m_TriggerSourceSetting == config.m_TriggerSourceSetting &&
                m_TriggerOutSetting == config.m_TriggerOutSetting &&
                m_TriggerOutPolaritySetting == config.m_TriggerOutPolaritySetting &&
                m_PxiTriggerOutputIndex == config.m_PxiTriggerOutputIndex;
        }

        /// <summary>
        /// Places each field at its own shift: data type at bit 0, source at 4, output type at 12,
        /// polarity at 20 and PXI index at 28. The parts are ORed together, and wide values
        /// overlap, which only adds collisions. Because it uses the fields Equals compares, equal
        /// configs hash equal. Example: a PXI index of -1 shifts to 0xF0000000, so a default config
        /// has a negative hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)m_TriggerOutDataSetting |
                (int)m_TriggerSourceSetting << 4 |
                 (int)m_TriggerOutSetting << 12 |
                  (int)m_TriggerOutPolaritySetting << 20 |
                 m_PxiTriggerOutputIndex << 28;
        }
        /// <summary>
        /// Values are explicit. The Setup methods send BBIQ, WBIQ and IQPairs to their own routers,
        /// and send SweptBuckets, FreqCount and ListSequence to the Toronado router.
        /// </summary>
        public enum TriggerOutDataType
        {
            SweptBuckets=0,
            IQPairs=1,
            FreqCount=2,
            BBIQ=3,
            WBIQ=4,
            ListSequence=5,
        }

        private TriggerOutDataType m_TriggerOutDataSetting;
        private TriggerSource m_TriggerSourceSetting = TriggerSource.ManualOrSwpModeTrigger;
        /// <summary>
        /// Overwritten with NoTrigger by the constructor, so MinTrigger is never a new config's
        /// output setting.
        /// </summary>
        private TriggerOutType m_TriggerOutSetting = TriggerOutType.MinTrigger;
        private TriggerOutPolarity m_TriggerOutPolaritySetting = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;
        private int m_PxiTriggerOutputIndex;
    }
    /// <summary>
    /// This class is intended to implement the Portion of LogicalHardware
    /// that pertains to trigger out configuration.  I started with a copy of the 
    /// cubedriver project and copied-in the things I wanted.
    /// 
    /// It uses the ITriggerOutRouter interface.
    /// </summary>
    public class TriggerOutManager : LogicalMeasHW
    {
        /// <summary>
        /// Each output starts with a default config, so the getters below never return null and
        /// copyFrom always has a target.
        /// </summary>
        public TriggerOutManager()
        {
            m_CurrentTrigger1OutConfig = new TriggerOutConfig();
            m_CurrentTrigger2OutConfig = new TriggerOutConfig();
            m_CurrentPxiTriggerOutConfig = new TriggerOutConfig();
        }

        /// <summary>
        /// Returns the stored object itself, so a caller that edits it changes the recorded state
        /// without touching hardware.
        /// </summary>
        public TriggerOutConfig CurrentTrigger1OutConfig
        {
            get { return (m_CurrentTrigger1OutConfig); }
        }

        public TriggerOutConfig CurrentTrigger2OutConfig
        {
            get { return (m_CurrentTrigger2OutConfig); }
        }

        public TriggerOutConfig CurrentPxiTriggerOutConfig
        {
            get { return (m_CurrentPxiTriggerOutConfig); }
        }

        /// <summary>
        /// Binds the logical to physical part of the object to the passed hardware container.
        /// </summary>
        /// <param name="hwMgr">Hardware manager to search for iface driver.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            //trig outs
            ToronadoTriggerOutRouter = hwMgr.GetHardware("ToronadoTriggerOutRouter") as ToronadoTriggerOutRouter;
            // Each lookup uses as, so a missing name or an object of another type leaves the field
            // null and the Setup methods skip that router. B2 is held as the base type and tested
            // for the concrete B2TriggerOutRouter where its extra method is needed.
            B2TriggerOutRouter = hwMgr.GetHardware("B2TriggerOutRouter") as TriggerOutRouter;
            WBDIFTriggerOutRouter = hwMgr.GetHardware("FeldsparWBDIFTriggerOutRouter") as TriggerOutRouter;
            T2TriggerOutRouter = hwMgr.GetHardware("FeldsparT2TriggerOutRouter") as TriggerOutRouter;
        }

        /// <summary>
        /// Only the wideband router is looked up again; the other three keep what Bind found before
        /// the base class rebinds.
        /// </summary>
        public override bool ReBind(HardwareManager hardwareManager)
        {
            WBDIFTriggerOutRouter = hardwareManager.GetHardware("FeldsparWBDIFTriggerOutRouter") as TriggerOutRouter;
            return base.ReBind(hardwareManager);
        }

        /// <summary>
        /// Initializes the logical hareware layer.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// Configures trigger 1 related hardware to the passed configuration.
        /// </summary>
        /// <param name="arg">Specifies the trigger 1 out hardware configuration.</param>
        public void SetupTrigger1Out(TriggerOutConfig arg)
        {
            // For every data type except BBIQ, a B2 router of the concrete B2 type has its mux
            // routing disabled before another router is configured. BBIQ instead drives the B2
            // router directly below.
            if (arg.TriggerOutDataSetting != TriggerOutConfig.TriggerOutDataType.BBIQ)
            {//  mux out initialization
                if (B2TriggerOutRouter != null)
                {
                    if (B2TriggerOutRouter is B2TriggerOutRouter)
                    {
                        ((B2TriggerOutRouter)B2TriggerOutRouter).DisableMuxRouting(true);
                    }
                }
            }

            // BBIQ goes to B2 and WBIQ to the wideband router. IQPairs goes to T2, or to Toronado
            // when T2 is absent, and every other value goes to Toronado. Each path writes source,
            // then output type, then polarity; if the chosen router is null, no hardware changes.
            switch (arg.TriggerOutDataSetting)
            {
                case TriggerOutConfig.TriggerOutDataType.BBIQ:
                    {
                        if (B2TriggerOutRouter != null)
                        {
                            B2TriggerOutRouter.Trigger1Source = arg.TriggerSourceSetting;
                            B2TriggerOutRouter.Trigger1Out = arg.TriggerOutSetting;
                            B2TriggerOutRouter.Trigger1OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                    }
                    break;
                case TriggerOutConfig.TriggerOutDataType.WBIQ:
                    {
                        if (WBDIFTriggerOutRouter != null)
                        {
                            WBDIFTriggerOutRouter.Trigger1Source = arg.TriggerSourceSetting;
                            WBDIFTriggerOutRouter.Trigger1Out = arg.TriggerOutSetting;
                            WBDIFTriggerOutRouter.Trigger1OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                    }
                    break;
                case TriggerOutConfig.TriggerOutDataType.IQPairs:
                    {
                        if (T2TriggerOutRouter != null)
                        {
                            T2TriggerOutRouter.Trigger1Source = arg.TriggerSourceSetting;
                            T2TriggerOutRouter.Trigger1Out = arg.TriggerOutSetting;
                            T2TriggerOutRouter.Trigger1OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                        else if (ToronadoTriggerOutRouter != null)
                        {
                            ToronadoTriggerOutRouter.Trigger1Source = arg.TriggerSourceSetting;
                            ToronadoTriggerOutRouter.Trigger1Out = arg.TriggerOutSetting;
                            ToronadoTriggerOutRouter.Trigger1OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                    }
                    break;
                case TriggerOutConfig.TriggerOutDataType.SweptBuckets:
                default:
                    {
                        if (ToronadoTriggerOutRouter != null)
                        {
                            ToronadoTriggerOutRouter.Trigger1Source = arg.TriggerSourceSetting;
                            ToronadoTriggerOutRouter.Trigger1Out = arg.TriggerOutSetting;
                            ToronadoTriggerOutRouter.Trigger1OutPolarity = arg.TriggerOutPolaritySetting;

                            if (arg.TriggerOutSetting != TriggerOutType.NoTrigger)
                            {
                                ToronadoTriggerOutRouter.SetupTrigger1Out();
                            }
                        }
                    }
                    break;
            }

            // Recorded even when no router was present, so the current config reflects the request
            // rather than what reached hardware.
            m_CurrentTrigger1OutConfig.copyFrom(arg);
        }

        /// <summary>
        /// Configures trigger 2 related hardware to the passed configuration.
        /// </summary>
        /// <param name="arg">Specifies the trigger 2 out hardware configuration.</param>
        public void SetupTrigger2Out(TriggerOutConfig arg)
        {
            // Same B2 mux handling as for trigger 1.
            if (arg.TriggerOutDataSetting != TriggerOutConfig.TriggerOutDataType.BBIQ)
            {//  mux out initialization
                if (B2TriggerOutRouter != null)
                {
                    if (B2TriggerOutRouter is B2TriggerOutRouter)
                    {
                        ((B2TriggerOutRouter)B2TriggerOutRouter).DisableMuxRouting(true);
                    }
                }
            }

            // Same routing as for trigger 1, writing the Trigger2 properties instead.
            switch (arg.TriggerOutDataSetting)
            {
                case TriggerOutConfig.TriggerOutDataType.BBIQ:
                    {
                        if (B2TriggerOutRouter != null)
                        {
                            B2TriggerOutRouter.Trigger2Source = arg.TriggerSourceSetting;
                            B2TriggerOutRouter.Trigger2Out = arg.TriggerOutSetting;
                            B2TriggerOutRouter.Trigger2OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                    }
                    break;
                case TriggerOutConfig.TriggerOutDataType.WBIQ:
                    {
                        if (WBDIFTriggerOutRouter != null)
                        {
                            WBDIFTriggerOutRouter.Trigger2Source = arg.TriggerSourceSetting;
                            WBDIFTriggerOutRouter.Trigger2Out = arg.TriggerOutSetting;
                            WBDIFTriggerOutRouter.Trigger2OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                    }
                    break;
                case TriggerOutConfig.TriggerOutDataType.IQPairs:
                    {
                        if (T2TriggerOutRouter != null)
                        {
                            T2TriggerOutRouter.Trigger2Source = arg.TriggerSourceSetting;
                            T2TriggerOutRouter.Trigger2Out = arg.TriggerOutSetting;
                            T2TriggerOutRouter.Trigger2OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                        else if (ToronadoTriggerOutRouter != null)
                        {
                            ToronadoTriggerOutRouter.Trigger2Source = arg.TriggerSourceSetting;
                            ToronadoTriggerOutRouter.Trigger2Out = arg.TriggerOutSetting;
                            ToronadoTriggerOutRouter.Trigger2OutPolarity = arg.TriggerOutPolaritySetting;
                        }
                    }
                    break;
                case TriggerOutConfig.TriggerOutDataType.SweptBuckets:
                default:
                    {
                        if (ToronadoTriggerOutRouter != null)
                        {
                            ToronadoTriggerOutRouter.Trigger2Source = arg.TriggerSourceSetting;
                            ToronadoTriggerOutRouter.Trigger2Out = arg.TriggerOutSetting;
                            ToronadoTriggerOutRouter.Trigger2OutPolarity = arg.TriggerOutPolaritySetting;

                            if (arg.TriggerOutSetting != TriggerOutType.NoTrigger)
                            {
                                ToronadoTriggerOutRouter.SetupTrigger2Out();
                            }
                        }
                    }
                    break;
            }

            // Stored the same way as the trigger 1 config.
            m_CurrentTrigger2OutConfig.copyFrom(arg);
        }

        /// <summary>
        /// Configures PXI Trigger Out related hardware to the passed configuration
        /// </summary>
        /// <param name="arg">Specifies PXI Trigger Out hardware configuration</param>
        public void SetupPxiTriggerOut(TriggerOutConfig arg)
        {
            // Only the Toronado router handles PXI output, and it ignores these writes unless its
            // own Init found PXI support. Order matters here. PxiTriggerOut sets the mux and the
            // enable flag, then PxiTriggerOutMux stores the index and recomputes the enable bit
            // from flag and index. Example: Gate with index 3 ends with enable bit 1 and
            // DifTrigger selection 3 turned on, while Gate with index -1 ends with enable bit 0.
            if (ToronadoTriggerOutRouter != null)
            {
                ToronadoTriggerOutRouter.PxiTriggerOut = arg.TriggerOutSetting;
                ToronadoTriggerOutRouter.PxiTriggerOutPolarity = arg.TriggerOutPolaritySetting;
                ToronadoTriggerOutRouter.PxiTriggerOutMux = arg.PxiTriggerOutputIndex;
            }

            // Recorded whether or not a Toronado router exists.
            m_CurrentPxiTriggerOutConfig.copyFrom(arg);
        }

        /// <summary>
        /// Trigger 1 output config
        /// </summary>
        private TriggerOutConfig m_CurrentTrigger1OutConfig;

        /// <summary>
        /// Trigger 2 output config
        /// </summary>
        private TriggerOutConfig m_CurrentTrigger2OutConfig;

        /// <summary>
        /// PXI Trigger Out Config
        /// </summary>
        private TriggerOutConfig m_CurrentPxiTriggerOutConfig;

        /// <summary>
        /// Toronado Physics driver
        /// </summary>
        private ToronadoTriggerOutRouter ToronadoTriggerOutRouter;

        /// <summary>
        /// B2 Physics driver
        /// </summary>
        private TriggerOutRouter B2TriggerOutRouter;

        /// <summary>
        /// Wideband digitizer Physics driver
        /// </summary>
        private TriggerOutRouter WBDIFTriggerOutRouter;

        /// <summary>
        /// When Bind finds it, it takes IQPairs output in place of the Toronado router.
        /// </summary>
        private TriggerOutRouter T2TriggerOutRouter;
    }
}
