using System.Linq;

using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS
{    
    /// <summary>
    /// Drives the trigger output latches. Each setter caches its value and writes the latch only on
    /// change. The exception is before Init finishes: then every write goes through, so the
    /// hardware ends up matching the cache. PXI setters are no-ops until Init has read the
    /// capability flag.
    /// </summary>
    public class ToronadoTriggerOutRouter : TriggerOutRouter
    {
        #region Public Members
        //Bind items
        public Latch TriggerOneOutMux;
        public Latch TriggerTwoOutMux;
        public Latch TriggerOneOutPolarity;
        public Latch TriggerTwoOutPolarity;
        public Latch TriggerOneOutEnable;
        public Latch TriggerTwoOutEnable;
        public Latch TriggerOutPulseStretch;
        public Latch TriggerOneCpuOut;
        public Latch TriggerTwoCpuOut;

        //PXI-5 Supported Members
        public Latch ml_PxiTriggerOutMux;
        public Latch ml_PxiTriggerOutPolarity;
        public Latch ml_PxiTriggerOutEnable;
        public Latch ml_PxiTriggerCpuOut;

        //EXT Trig masters for diff trig
        public Latch ml_ExtTrigOut1En;
        public Latch ml_ExtTrigIn1Term;
        public Latch ml_ExtTrigOut2En;
        public Latch ml_ExtTrigIn2Term;
        #endregion

        public ToronadoTriggerOutRouter()
        {
            // Forces every setter to write its latch until Init clears this flag. The cached
            // defaults are not known to match the hardware.
            m_NeedsInit = true;
            // Keeps all PXI setters inert until Init reads the real capability.
            m_pxiTrigSupported = false;
        }

        #region ITriggerOutRouter_Members

        //Full shebang set.  That way the phsyics classes don't have to know 
        //about each type of trigger out.
        /// <summary>
        /// Sets trigger 1 output.  This is a shortcut for setting both
        /// the mux, the enable bit, and any other special bits needed to route
        /// the data.  Since this bypasses the accessors, as a side effect
        /// Trigger1_Out, EnableTrigger1Out, and Trig1OutputMux will appear to 
        /// be out of sync with the hardware.  This also.  This is being implemented
        /// at this point in time because the trig1 bits have different meanings,
        /// and it's easier to encapsulate the logic in here.
        /// </summary>
        public override TriggerOutType Trigger1Out
        {
            set
            {
                TrigOutputMux mux = MapTriggerOutTypeToTriggerOutMux(value);
                bool enable = MapTriggerOutTypeToTriggerOutEnable(value);
                // The order depends on the current enable state. When the output is on, the enable
                // is applied first, so a switch-off happens before the source changes. When it is
                // off, the source is chosen first, so the output is never enabled while it still
                // selects the previous source.
                if (m_T1Enable)
                {
                    EnableTrigger1Out = enable;
                    Trig1OutputMux = mux;
                }
                else
                {
                    Trig1OutputMux = mux;
                    EnableTrigger1Out = enable;
                }
            }
        }

        /// <summary>
        /// Sets trigger 2 output.  Same as setting put Trigger 1 but this is for 
        /// the 2nd trigger output.
        /// </summary>
        public override TriggerOutType Trigger2Out
        {
            set
            {
                TrigOutputMux mux = MapTriggerOutTypeToTriggerOutMux(value);
                bool enable = MapTriggerOutTypeToTriggerOutEnable(value);
                // Follows the same ordering rule as Trigger1Out.
                if (m_T2Enable)
                {
                    EnableTrigger2Out = enable;
                    Trig2OutputMux = mux;
                }
                else
                {
                    Trig2OutputMux = mux;
                    EnableTrigger2Out = enable;
                }
            }
        }

        /// <summary>
        /// Sets PXI trigger out.
        /// </summary>
        public override TriggerOutType PxiTriggerOut
        {
            set
            {
                // Here the mux is always written before the enable. The enable latch also depends
                // on the PXI index, so a later PxiTriggerOutMux write can still turn it on or off.
                if(m_pxiTrigSupported)
                {
                    TrigOutputMux mux = MapTriggerOutTypeToTriggerOutMux(value);
                    bool enable = MapTriggerOutTypeToTriggerOutEnable(value);

                    PxiTrigOutputMux = mux;
                    EnablePxiTriggerOut = enable;
                }
            }
        }

        /// <summary>
        /// The polarity of the trigger 1 output.
        /// </summary>
        public override TriggerOutPolarity Trigger1OutPolarity
        {
            get { return (m_T1OutPolarity); }
            set
            {
                if (value != m_T1OutPolarity || m_NeedsInit)
                {
                    m_T1OutPolarity = value;

                    // Only INVERTED writes 1. Any other value writes 0.
                    if (m_T1OutPolarity == TriggerOutPolarity.TRIGGER_OUT_POLO_INVERTED)
                    {
                        TriggerOneOutPolarity.Set(1);
                    }
                    else
                    {//  TRIGGER_OUT_POL_NORMAL
                        TriggerOneOutPolarity.Set(0);
                    }
                }
            }
        }

        /// <summary>
        /// the polarity of the trigger 2 output.
        /// </summary>
        public override TriggerOutPolarity Trigger2OutPolarity
        {
            get { return (m_T2OutPolarity); }
            set
            {
                if (value != m_T2OutPolarity || m_NeedsInit)
                {
                    m_T2OutPolarity = value;

                    if (m_T2OutPolarity == TriggerOutPolarity.TRIGGER_OUT_POLO_INVERTED)
                    {
                        TriggerTwoOutPolarity.Set(1);
                    }
                    else
                    {//  TRIGGER_OUT_POL_NORMAL
                        TriggerTwoOutPolarity.Set(0);
                    }
                }
            }
        }

        /// <summary>
        /// Sets PXI polarity.
        /// </summary>
        public override TriggerOutPolarity PxiTriggerOutPolarity
        {
            get { return (m_PxiOutPolarity); }
            set
            {
                if(m_pxiTrigSupported)
                {
                    if (value != m_PxiOutPolarity || m_NeedsInit)
                    {
                        m_PxiOutPolarity = value;

                        if (m_PxiOutPolarity == TriggerOutPolarity.TRIGGER_OUT_POLO_INVERTED)
                        {
                            ml_PxiTriggerOutPolarity.Set(1);
                        }
                        else
                        {//  TRIGGER_OUT_POL_NORMAL
                            ml_PxiTriggerOutPolarity.Set(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets PXI index. Turns on PXI trigger.
        /// </summary>
        public override int PxiTriggerOutMux
        {
            get { return (m_pxiTrigOutIndex); }
            set
            {
                if(m_pxiTrigSupported)
                {
                    if (value != m_pxiTrigOutIndex || m_NeedsInit)
                    {
                        m_pxiTrigOutIndex = value;
                        // The enable latch needs both the enable flag and an index other than -1.
                        // EnablePxiTriggerOut uses the same test, so whichever of the two is set
                        // last decides the latch. The index is passed to DifTrig even when it is
                        // -1, together with false.
                        if (m_PxiTrigEnable && m_pxiTrigOutIndex != -1)
                        {
                            ml_PxiTriggerOutEnable.Set(1);
                            if (m_DifTrig != null)
                            {
                                m_DifTrig.SetPxiTrigOutSel(m_pxiTrigOutIndex, true);
                            }
                        }
                        else
                        {
                            ml_PxiTriggerOutEnable.Set(0);
                            if (m_DifTrig != null)
                            {
                                m_DifTrig.SetPxiTrigOutSel(m_pxiTrigOutIndex, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables/disabes trigger 1 output.
        /// </summary>
        public bool EnableTrigger1Out
        {
            get { return (m_T1Enable); }
            set
            {
                if (value != m_T1Enable || m_NeedsInit)
                {
                    m_T1Enable = value;
                    if (m_T1Enable)
                    {
                        TriggerOneOutEnable.Set(1);
                    }
                    else
                    {
                        TriggerOneOutEnable.Set(0);
                    }
                }
            }
        }

        /// <summary>
        /// Enables/disabes trigger 2 output
        /// </summary>
        public bool EnableTrigger2Out
        {
            get { return (m_T2Enable); }
            set
            {
                if (value != m_T2Enable || m_NeedsInit)
                {
                    m_T2Enable = value;
                    if (m_T2Enable)
                    {
                        TriggerTwoOutEnable.Set(1);
                    }
                    else
                    {
                        TriggerTwoOutEnable.Set(0);
                    }
                }
            }
        }

        /// <summary>
        /// Enables/disables PXI output.
        /// </summary>
        public bool EnablePxiTriggerOut
        {
            get { return (m_PxiTrigEnable); }
            set
            {
                if(m_pxiTrigSupported)
                {
                    if (value != m_PxiTrigEnable || m_NeedsInit)
                    {
                        m_PxiTrigEnable = value;
                        // This is the same test as in PxiTriggerOutMux, and the two must stay in
                        // step.
                        if (m_PxiTrigEnable && m_pxiTrigOutIndex != -1)
                        {
                            ml_PxiTriggerOutEnable.Set(1);
                            if (m_DifTrig != null)
                            {
                                m_DifTrig.SetPxiTrigOutSel(m_pxiTrigOutIndex, true);
                            }
                        }
                        else
                        {
                            ml_PxiTriggerOutEnable.Set(0);
                            if (m_DifTrig != null)
                            {
                                m_DifTrig.SetPxiTrigOutSel(m_pxiTrigOutIndex, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Trigger 1 output selector.
        /// </summary>
        public TrigOutputMux Trig1OutputMux
        {
            get { return (m_T1OutMux); }
            set
            {
                if (value != m_T1OutMux || m_NeedsInit)
                {
                    m_T1OutMux = value;
                    // The enum's numeric value goes to the latch unchanged, so TrigOutputMux
                    // values must match the latch encoding.
                    TriggerOneOutMux.Set((int)value);
                }
            }
        }

        /// <summary>
        /// Trigger two output selector.
        /// </summary>
        public TrigOutputMux Trig2OutputMux
        {
            get { return (m_T2OutMux); }
            set
            {
                if (value != m_T2OutMux || m_NeedsInit)
                {
                    m_T2OutMux = value;
                    TriggerTwoOutMux.Set((int)value);
                }
            }
        }

        /// <summary>
        /// Sets PXI Mux
        /// </summary>
        public TrigOutputMux PxiTrigOutputMux
        {
            get { return (m_PxiOutMux); }
            set
            {
                if(m_pxiTrigSupported)
                {
                    if (value != m_PxiOutMux || m_NeedsInit)
                    {
                        m_PxiOutMux = value;
                        ml_PxiTriggerOutMux.Set((int)value);
                    }
                }
            }
        }

        /// <summary>
        /// Output stretching (milliseconds).
        /// </summary>
        public int TriggerOutPeriodStretch
        {
            get { return (m_TOutStretch); }
            set
            {
                if (value != m_TOutStretch || m_NeedsInit)
                {
                    m_TOutStretch = value;
                    // The value is written to the latch without scaling.
                    TriggerOutPulseStretch.Set(value);
                }
            }
        }

        /// <summary>
        /// Bind to my hardware bits.
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // These latches must be non-null when Bind runs. The PXI latches below are optional.
            TriggerOneOutMux.Bind(hwMgr);
            TriggerTwoOutMux.Bind(hwMgr);
            TriggerOneOutPolarity.Bind(hwMgr);
            TriggerTwoOutPolarity.Bind(hwMgr);
            TriggerOneOutEnable.Bind(hwMgr);
            TriggerTwoOutEnable.Bind(hwMgr);
            TriggerOutPulseStretch.Bind(hwMgr);
            TriggerOneCpuOut.Bind(hwMgr);
            TriggerTwoCpuOut.Bind(hwMgr);
            ml_ExtTrigOut1En.Bind(hwMgr);
            ml_ExtTrigIn1Term.Bind(hwMgr);
            ml_ExtTrigOut2En.Bind(hwMgr);
            ml_ExtTrigIn2Term.Bind(hwMgr);
            // Either lookup yields null if the name is missing or the object is of another type.
            // Init needs m_HwCapabilities. PXI setters tolerate a null m_DifTrig.
            m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            m_DifTrig = hwMgr.GetHardware("DifTrigger") as HADS.SigAcq.DifTrigger;

            if (ml_PxiTriggerOutMux != null)
            {
                ml_PxiTriggerOutMux.Bind(hwMgr);
            }

            if (ml_PxiTriggerOutPolarity != null)
            {
                ml_PxiTriggerOutPolarity.Bind(hwMgr);
            }

            if (ml_PxiTriggerOutEnable != null)
            {
                ml_PxiTriggerOutEnable.Bind(hwMgr);
            }

            if (ml_PxiTriggerCpuOut != null)
            {
                ml_PxiTriggerCpuOut.Bind(hwMgr);
            }

        }

        /// <summary>
        /// Init.
        /// </summary>
        public override void Init()
        {
            //trigger stuff
            Trigger1Out = TriggerOutType.NoTrigger;
            Trigger2Out = TriggerOutType.NoTrigger;
            Trigger1OutPolarity = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;
            Trigger2OutPolarity = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;
            TriggerOutPeriodStretch = 0;
            // The capability is read only here: after the non-PXI outputs are set and before the
            // PXI ones, which would otherwise be skipped. Bind must have run first, or this
            // dereferences null.
            m_pxiTrigSupported = m_HwCapabilities.PxiTriggerSuppported;

            if (m_pxiTrigSupported)
            {
                // NoTrigger maps to disabled, so the PXI enable latch is written 0.
                // PxiTriggerOutMux is not written here, so the index stays at its default of 0
                // until set.
                PxiTriggerOut = TriggerOutType.NoTrigger;
                PxiTriggerOutPolarity = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;
            }

            // Cleared last, so every setter above has written its latch once.
            m_NeedsInit = false;
        }

        /// <summary>
        /// Sets me up for measuring.
        /// </summary>
        public override void MeasuringStarted()
        {
            if (TriggerOneCpuOut != null)
            {
                // The cpu trigger is turned on by the sweep driver as soon
                // as the router is put into list sweep mode.  However, the current sweep
                // driver handles 'level' triggers so this drives trigger 1 to a 1.
                // The restart trigger is a pulse.
                TriggerOneCpuOut.Set(1);
            }

            if (TriggerTwoCpuOut != null)
            {
                TriggerTwoCpuOut.Set(1);
            }

            // PXI Trigger Output
            if (ml_PxiTriggerCpuOut != null && m_pxiTrigSupported)
            {
                // Skipped before Init, because the support flag is still false then.
                ml_PxiTriggerCpuOut.Set(1);
            }
        }

        /// <summary>
        /// Sets me up for standby.
        /// </summary>
        public override void MeasuringStopped()
        {
            if (TriggerOneCpuOut != null)
            {
                TriggerOneCpuOut.Set(0);
            }

            if (TriggerTwoCpuOut != null)
            {
                TriggerTwoCpuOut.Set(0);
            }

            // PXI Trigger Output
            if (ml_PxiTriggerCpuOut != null && m_pxiTrigSupported)
            {
                ml_PxiTriggerCpuOut.Set(0);
            }
        }

        #endregion

        #region Mehods
        /// <summary>
        /// Maps the Physics Layer TriggerOutType value to a TriggerOutMux value to be used 
        /// by the Hardware Abstraction Layer for the trigger out input to the CPU
        /// </summary>
        /// <param name="arg">The physics layer enumerator value</param>
        /// <returns>The hardware abstraction layer enumerator value.</returns>
        private TrigOutputMux MapTriggerOutTypeToTriggerOutMux(TriggerOutType arg)
        {
            // The starting value is overwritten on every path. MinTrigger and IntSweep share
            // IntSwp. Every type not listed, including NoTrigger and ExtArm, falls to
            // SweepTrigInput.
            TrigOutputMux trigOutMux = TrigOutputMux.SweepArm;

            switch (arg)
            {
                case TriggerOutType.MinTrigger:
                case TriggerOutType.IntSweep:
                {
                    trigOutMux = TrigOutputMux.IntSwp;
                }
                break;

                case TriggerOutType.CpuOut:
                {//  direct from CPU
                    trigOutMux = TrigOutputMux.CpuOut;
                }
                break;

                case TriggerOutType.GateTrigIn:
                {
                    trigOutMux = TrigOutputMux.GateTrigInput;
                }
                break;

                case TriggerOutType.Gate:
                {
                    trigOutMux = TrigOutputMux.Gate;
                }
                break;

                case TriggerOutType.FirstBucket:
                {
                    trigOutMux = TrigOutputMux.BucketLSB;
                }
                break;

                case TriggerOutType.MaxMagnitudeTrigger:
                {
                    trigOutMux = TrigOutputMux.MagnitudeTrig;
                }
                break;

                case TriggerOutType.eMinimumStartStop:
                {
                    trigOutMux = TrigOutputMux.CountSweep;
                }
                break;

                default:
                {
                    //  trigger out is the same as the sweep trig input
                    trigOutMux = TrigOutputMux.SweepTrigInput;
                }
                break;
            }

            return (trigOutMux);
        }

        //tristating not supported on Toronado
        /// <summary>
        /// returns a bool representing the enable bit for the given trigger out type 
        /// with tristating generalized into off.
        /// </summary>
        /// <param name="arg">The physics layer argument.</param>
        /// <returns>A bool representing the enable bit.</returns>
        private bool MapTriggerOutTypeToTriggerOutEnable(TriggerOutType arg)
        {
            // NoTrigger and any type not listed give false, so the output is off whatever mux
            // value goes with it. ExtArm is enabled here, while the mux map sends it to the
            // default SweepTrigInput.
            bool rv;
            switch (arg)
            {
                case TriggerOutType.MinTrigger:
                case TriggerOutType.CpuOut:
                case TriggerOutType.ExtArm:
                case TriggerOutType.GateTrigIn:
                case TriggerOutType.Gate:
                case TriggerOutType.IntSweep:
                case TriggerOutType.FirstBucket:
                case TriggerOutType.MaxMagnitudeTrigger:
                case TriggerOutType.eMinimumStartStop:
                    rv = true;
                    break;

                default: rv = false; break;
            }
            
            return (rv);
        }


        //trigger out bits mean something different for the old trigger topology
        //this method makes the right calls to set it up correctly given the parameter
        public void SetupTrigger1Out()
        {
            //All I can do is set the event mode.
            m_DifTrig.SetExtTrigger(1, 1, 0);
        }

        /// <summary>
        /// Like SetupTrigger1Out, this needs Bind to have found DifTrigger, since neither method
        /// checks m_DifTrig for null.
        /// </summary>
        public void SetupTrigger2Out()
        {
            m_DifTrig.SetExtTrigger(2, 1, 0);
        }

        #endregion

        #region Members
        bool m_T1Enable;
        bool m_T2Enable;
        TriggerOutPolarity m_T1OutPolarity = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;
        TriggerOutPolarity m_T2OutPolarity = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;
        TriggerOutPolarity m_PxiOutPolarity = TriggerOutPolarity.TRIGGER_OUT_POLO_NORMAL;
        TrigOutputMux m_T1OutMux = TrigOutputMux.SweepArm;
        TrigOutputMux m_T2OutMux = TrigOutputMux.SweepArm;
        TrigOutputMux m_PxiOutMux = TrigOutputMux.SweepArm;
        int m_TOutStretch;
        bool m_NeedsInit;
        bool m_PxiTrigEnable;
        /// <summary>
        /// The value -1 means no PXI line. The field starts at 0, not -1.
        /// </summary>
        int m_pxiTrigOutIndex;
        bool m_pxiTrigSupported;
        HADS.SigAcq.DifTrigger m_DifTrig;
        HWCapabilitiesContainer m_HwCapabilities;
        #endregion
    }
}
