using System;
using System.Collections.Generic;

using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// This (interim) class is a part of the Hamlet software suite. Generally, software within
    /// HADS is responsible for telling the firmware, typically thru HWMgr and various 
    ///  HardwareDevices, what to do, when, and with what program setting.
    /// 
    /// RFPreselFilterControl is responsible for coordinating over the hardware changes required to
    /// tune and configure the RF Preselector filter; that is, coordinating on-demand changes in
    /// state of various variables (internal to this class) along with settings of the various
    /// relevant hardware states (thru WriteCmd into the HWMgr.) In particular, this class is
    /// aimed at the band selection and associated attenuation levels.
    /// 
    /// Technically, RFPreselFilter implements a "switching" function that is tightly intertwined
    /// with the driver software for that function.
    /// </summary>
    public class RFPreselFilterControl : SweptLogicalMeasHW
    {
        private BasicSwitch m_preampAllSwitch;

        //#####################Only for Revision 2# + for SA21> #############################
        public Latch RFPreselVarStepAttLatch;
        
        //########################only for SA21x################################
        public Latch RFPreselFilterSelectLatch;
        public Latch RFPreselHopRamModeSelectLatch;
        public Latch RFPreselDiagModeSelectLatch;
       

        protected RFPreselectorBand m_FilterBandSelected = new RFPreselectorBand(RFPresel_BandLockEnum.None_RFP);
        protected double m_rfPreselVarStepAtt;
        protected Dictionary<RFPreselectorBand, double> m_rfPreselVarStepAttenTbl;

        protected bool m_rfPreselFilterPreampState;
        protected bool m_rfPreselFilterHopRamMode;
        protected bool m_rfPreselDiagMode;


        public RFPreselFilterControl():base()
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Constructing RFPreselFilterControl object");
            m_rfPreselVarStepAttenTbl = new Dictionary<RFPreselectorBand, double>();
        }

        /// <summary>
        /// Wraps special cases for RFPresel filter attenuator. Note the configure based hardware constraints of 0.5db/step, or log2(step)
        /// restriction here.  
        /// </summary>
        public virtual double RFPreselVarStepAtt
        {
            get
            {
                return m_rfPreselVarStepAtt;
            }
            set
            {
                // Binary variable step size has an issue with steps not bein a factor of 2
                // This is true only when 0.5dB steps are used
                if (Math.Ceiling(value / (0.5)) != (value / 0.5))
                {
                    // Values that are not a multiple of 0.5 dB are rejected before saturation, so
                    // an input such as 20.3 throws while 20.5 is accepted and then clamped to
                    // 15.5.
                    throw new System.ArgumentException(String.Format(
                                "RFPreselFilterControl::set_RFPreselVarStepAtt: Invalid input. It has to be in 0.5 precision",
                                0));
                }

                // The five latch bits weigh 8, 4, 2, 1 and 0.5 dB, so 15.5 dB is the largest value
                // they can encode (all bits set, code 31).
                if (value > 15.5) value = 15.5;  // saturate at top end
                if (value < 0) value = 0.0;      // saturate at bottom end

                int m = 0;
                double _rem = 0.0;
                double[] dchain = new double[] { 0.5, 1.0, 2.0, 4.0, 8.0 };   //double chain of attenution coding. See latch flip response below.
                 _rem = value;

                // Greedy decomposition from the largest weight down, where bit i weighs dchain[i].
                // Example: 13.5 dB takes 8 (bit 4, +16), 4 (bit 3, +8), 1 (bit 1, +2) and 0.5 (bit
                // 0, +1), giving code 27.
                for (int i = dchain.Length - 1; i > -1; i--)
                {
                    // Each weight appears at most once here, because after saturation the
                    // remainder is always below twice the current weight.
                    if (Math.Floor(_rem / dchain[i]) > 0)
                    {
                        _rem = _rem - Math.Floor(_rem / dchain[i]) * dchain[i];
                        m = m + (int)Math.Pow(2, i);
                    }
                }

                // The cached value is the saturated one, so the getter reports what was written to
                // the latch and not the caller's input.
                m_rfPreselVarStepAtt = value;
                RFPreselVarStepAttLatch.Set(m);
                // Short settling wait after every write; it is not skipped when the value is
                // unchanged.
                SystemTimer.Tarry(0.0001);
            }
        }

       
        public virtual bool RFPreselFilterHopRamMode
        {
            get
            {
                return m_rfPreselFilterHopRamMode;
            }
            set
            {
                // m_sync forces the write even when the cached state already matches, so Init can
                // push known states to hardware.
                if ((m_rfPreselFilterHopRamMode != value) || m_sync)
                {
                    // Without a bound latch, the cached state is left unchanged as well, so the
                    // getter never claims a mode that hardware did not receive.
                    if (RFPreselHopRamModeSelectLatch != null)
                    {
                        m_rfPreselFilterHopRamMode = value;
                        RFPreselHopRamModeSelectLatch.Set(value ? 1 : 0);
                    }
                }
            }
        }

        public virtual bool RFPreselDiagMode
        {
            get
            {
                return m_rfPreselDiagMode;
            }
            set
            {
                if ((m_rfPreselDiagMode != value) || m_sync)
                {
                    // As with the hop RAM mode, the cache is only updated when the latch exists.
                    if (RFPreselDiagModeSelectLatch != null)
                    {
                        m_rfPreselDiagMode = value;
                        RFPreselDiagModeSelectLatch.Set(value ? 1 : 0);
                    }
                }
            }
        }

        public virtual bool RFPreselFilterPreampState
        {
            get { return m_rfPreselFilterPreampState; }
            set 
            {
                if ((m_rfPreselFilterPreampState != value) || m_sync)
                {
                    m_rfPreselFilterPreampState = value;
                    // The preamp switch is used without a null check, so Bind must have resolved
                    // "PFBPreampAllSwitch" before this setter runs.
                    if (m_rfPreselFilterPreampState)
                    {
                        m_preampAllSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }
                    else
                    {
                        m_preampAllSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    }
                    // 20 ms wait after switching the preamp, paid only when the state actually
                    // changes or sync is forced.
                    SystemTimer.Tarry(0.02);
                }
            }
        }
        /// <summary>
        /// Selects the RF Preselector filter band. When the band has an entry in the step attenuation
        /// table, the variable step attenuator is set to that value as well.
        /// </summary>
        public virtual RFPreselectorBand BandSelect
        {
            get
            {
                return m_FilterBandSelected;
            }

            set
            {
                if ((m_FilterBandSelected != value) || m_sync)
                {
                    m_FilterBandSelected = value;

                   
                        // The latch code equals the filter number, with 0 for no band. Any other
                        // enumerated value leaves the latch untouched, while the cached band still
                        // changes.
                        switch (m_FilterBandSelected.EnumeratedValue)
                        {
                            // map SA17 preselector filter settings
                            case RFPresel_BandLockEnum.None_RFP: RFPreselFilterSelectLatch.Set(0); break;

                            case RFPresel_BandLockEnum.RFPreselFilter1: RFPreselFilterSelectLatch.Set(1); break;
                            case RFPresel_BandLockEnum.RFPreselFilter2: RFPreselFilterSelectLatch.Set(2); break;
                            case RFPresel_BandLockEnum.RFPreselFilter3: RFPreselFilterSelectLatch.Set(3); break;
                            case RFPresel_BandLockEnum.RFPreselFilter4: RFPreselFilterSelectLatch.Set(4); break;
                            case RFPresel_BandLockEnum.RFPreselFilter5: RFPreselFilterSelectLatch.Set(5); break;
                            case RFPresel_BandLockEnum.RFPreselFilter6: RFPreselFilterSelectLatch.Set(6); break;
                            case RFPresel_BandLockEnum.RFPreselFilter7: RFPreselFilterSelectLatch.Set(7); break;
                            case RFPresel_BandLockEnum.RFPreselFilter8: RFPreselFilterSelectLatch.Set(8); break;
                            case RFPresel_BandLockEnum.RFPreselFilter9: RFPreselFilterSelectLatch.Set(9); break;
                            case RFPresel_BandLockEnum.RFPreselFilter10: RFPreselFilterSelectLatch.Set(10); break;
                            case RFPresel_BandLockEnum.RFPreselFilter11: RFPreselFilterSelectLatch.Set(11); break;
                            case RFPresel_BandLockEnum.RFPreselFilter12: RFPreselFilterSelectLatch.Set(12); break;
                            case RFPresel_BandLockEnum.RFPreselFilter13: RFPreselFilterSelectLatch.Set(13); break;
                            case RFPresel_BandLockEnum.RFPreselFilter14: RFPreselFilterSelectLatch.Set(14); break;
                            case RFPresel_BandLockEnum.RFPreselFilter15: RFPreselFilterSelectLatch.Set(15); break;
                            case RFPresel_BandLockEnum.RFPreselFilter16: RFPreselFilterSelectLatch.Set(16); break;
                            case RFPresel_BandLockEnum.RFPreselFilter17: RFPreselFilterSelectLatch.Set(17); break;

                            default: break;
                        }
                    
                    // 5 ms settling time after a band change.
                    SystemTimer.Tarry(5E-3);
                }

                // This lookup sits outside the change check, so the calibrated attenuation is
                // reapplied on every assignment, even when the band is unchanged.
                if (m_rfPreselVarStepAttenTbl.ContainsKey(value))
                {
                    this.RFPreselVarStepAtt = m_rfPreselVarStepAttenTbl[value];
                }
            }
        }
       
        /// <summary>
        /// Connects the local control Eeprom based skeleton of the preselector switch to the Hardware Manager
        /// and build-in model of the preselector filter skeleton.
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            RFPreselVarStepAttLatch.Bind(hwMgr);
            RFPreselFilterSelectLatch.Bind(hwMgr);
            if (RFPreselHopRamModeSelectLatch != null)
            {
                RFPreselHopRamModeSelectLatch.Bind(hwMgr);
            }
            RFPreselDiagModeSelectLatch.Bind(hwMgr);

            // A failed lookup or type mismatch leaves the switch null, which the preamp setter
            // does not guard against.
            m_preampAllSwitch = hwMgr.GetHardware("PFBPreampAllSwitch") as BasicSwitch;

            // The table starts empty and is only filled through ItemChanged. Until the cal file
            // raises changes, band selection does not touch the attenuator.
            BasicCalFile file = AlignDataFactory.Instance.GetCalFile("RFPreselStepAttenuator") as BasicCalFile;
            if(file != null)
                file.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselVarStepAttChanged);
        }

        /// <summary>
        /// Convenience method allows clients to completely initialize the filter control module.
        /// </summary>
        public override void Init()
        {
            // Forces writes regardless of cached state, then restores the caller's sync mode. The
            // band and attenuation are not reset here.
            bool sync = m_sync;
            m_sync = true;
            RFPreselFilterPreampState = false;

            RFPreselFilterHopRamMode = false;
            RFPreselDiagMode = false;
            m_sync = sync;
        }

        /// <summary>
        /// Not currently implemented.
        /// </summary>
        /// <param name="segments"></param>
        public virtual void PreviewFullSweep(SweepSegmentInfo [] segments)
        {
 
        }

        /// <summary>
        /// Not currently implemented.
        /// </summary>
        /// <param name="segments"></param>
        public virtual void InitializeFullSweep(SweepSegmentInfo[] segments)
        {
 
        }

        /// <summary>
        /// Segments container for the band selection to be set. Note that only 1 RFPreselector segment will be found within per user selected segment.
        /// </summary>
        /// <param name="segment"></param>
        public virtual void SetupSweep(SweepSegmentInfo segment)
        {
            
            // Every active segment is applied in order, so if several are active, the last one's
            // band wins.
            for (int i = 0; i < segment.RFPreselectorSegments.Count; i++)
            {
                RFPreselectorSegment filter = (RFPreselectorSegment)segment.RFPreselectorSegments[i];
                if (filter.RFPreselectorActive == true)
                {
                    this.BandSelect = filter.Band;
                }
            }
            
        }

        ///<summary>
        /// Not currently used
        ///</summary>
        ///<param name="startFrequency"></param>
        ///<param name="stopFrequency"></param>
        ///<param name="sweepTime"></param>
        ///<param name="nBuckets"></param>
        public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets)
        {
        }

        /// <summary>
        /// Not currently used
        /// </summary>
        /// <param name="centerFrequency"></param>
        public override void Tune(double centerFrequency)
        {
        }

        protected void RFPreselVarStepAttChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            // Entries holding -99999 are skipped, which leaves any earlier value for that band in
            // place.
            if (e.Value == -99999)
                return;

            // The cal file index is cast straight to the band enumeration, so row order in the
            // file must match RFPresel_BandLockEnum. Entries overwrite, so duplicates keep the
            // latest value.
            RFPreselectorBand band = new RFPreselectorBand((RFPresel_BandLockEnum)index);
            m_rfPreselVarStepAttenTbl[band] = value;
        }


        
    }
}
