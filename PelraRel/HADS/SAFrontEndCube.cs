/*
 * Drives a front end whose band path, preamp path and center frequency are all applied through one
 * FESwitch found by name in Bind. Bind must run before any property that uses the switch. The
 * first LO is derived from the selected band and the center frequency: IF plus center on one side
 * of RFBand11 and center minus IF on the other. The route latch value comes from the base class
 * only for RFBand0 and is 0 for every other band. The second switch-control latch is rewritten
 * only when its value changes.
 */
using System.Collections; //Used for ArrayList

using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics;


namespace HADS
{
    public class SAFrontEndCube : RFSAFrontEnd2
    {
        #region Public Properties
        /// <summary>
        /// Setting the band also reprograms the switch path. FirstLOFreq depends on
        /// MixFreqBandRoute, so it is read after the base setter has run.
        /// </summary>
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            get { return m_MixFreqBandRoute; }
            set
            {
                    base.MixFreqBandRoute = value;
                    m_Switch.SetPathSwitch(m_MixFreqBandRoute, FirstLOFreq);  
            }//end set
        }//end MixFreqBandRoute

        /// <summary>
        /// UWBand1 uses an 8.735 GHz first IF and every other band uses 4.735 GHz.
        /// </summary>
        public override double FirstIFFreq
        {
            get
            {
                if (MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand1)
                    return 8.735e9;
                else return 4.735e9; 
            }
        }

        /// <summary>
        /// Bands ordered at or before RFBand11 place the LO above the signal, and later bands place
        /// it below. With a 4.735 GHz IF, a 2 GHz center gives 6.735 GHz on the first branch, and a
        /// 10 GHz center gives 5.265 GHz on the second.
        /// </summary>
        public double FirstLOFreq
        {
            get
            {
                if (MixFreqBandRoute <= MixFreqBandRouteSelectEnum.RFBand11)
                    return FirstIFFreq + CenterFrequency;
                else 
                    return CenterFrequency - FirstIFFreq;
            }
        }

        /// <summary>
        /// The center frequency is stored in the switch, so reads fail until Bind has set m_Switch.
        /// </summary>
        public override double CenterFrequency
        {
            get { return m_Switch.CenterFrequency; }//end get
            set { m_Switch.CenterFrequency = value; }//end set
        }//end CenterFrequency 

        public override FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            get 
            {
                return m_PreampRoute;            
            }
            set
            {
                // bInitPreampRoute forces the first assignment through to the switch even if it
                // equals the current field value. After that, unchanged values are skipped.
                if (m_PreampRoute != value || bInitPreampRoute)
                {
                    m_PreampRoute = value;
                    bInitPreampRoute= false;
                    m_Switch.SetPathPreAmp(m_PreampRoute);
                }
            }
        }
        #endregion

        #region Public Functions...
        public override void Bind(HardwareManager hdwMgr)
        {
            // m_Switch is null if the lookup does not return an FESwitch, and every switch-backed
            // property then throws.
            m_Switch = hdwMgr.GetHardware("FESwitch") as FESwitch;
        }
        
        public override uint GetFERouteLatchSetting(FESignalRoute.ECalRouteSelectEnum eCalRoute,
                                                    FESignalRoute.PreampRouteSelectEnum preampRoute,
                                                    FESignalRoute.ElecAttenRouteSelectEnum eAttenRoute,
                                                    MixFreqBandRouteSelectEnum mixBand)
        {
            // Every route combination maps to latch value 0.
            return 0;
        }
        #endregion

        #region Private/Protected Functions...
        protected override uint GetFERouteLatchSetting()
        {
            uint latchSetting;
            // Only RFBand0 takes the base class's latch calculation; other bands get 0 from the
            // overload above.
            if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                latchSetting = base.GetFERouteLatchSetting();
            }
            else
            {
                latchSetting = GetFERouteLatchSetting(ECalRoute, PreampRoute, ElecAttenRoute, MixFreqBandRoute);
            }

            return latchSetting;
        }      

        protected override void SetFEControlLatches()
        {
            //Call the base class to handle most of the settings
            base.SetFEControlLatches();   

            uint routeShiftRegSetting = GetFERouteShiftRegisterLatchSetting();

            // The second latch is written only when its value differs from the cached m_FeRouteRF2
            // and the latch exists and is bound. Since the shift-register setting here is 0, a
            // write happens only when the cache holds a nonzero value.
            if (m_FeRouteRF2 != routeShiftRegSetting && SwitchControl2AllLatch != null && SwitchControl2AllLatch.Bound)
            {
                if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)
                {
                    // The cache is updated only after a write, so skipping RFBand0 leaves it
                    // unchanged and the next non-RFBand0 call still compares against the old
                    // value.
                    SwitchControl2AllLatch.Set(routeShiftRegSetting, false);
                    if (m_settlingTimeInMilliSecs > 0)
                    {
                        // The settling time is converted from milliseconds to microseconds: 2.5 ms
                        // becomes 2500 µs.
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(m_settlingTimeInMilliSecs * 1000.0));
                    }
                    m_FeRouteRF2 = routeShiftRegSetting;
                }
            }
        }

        protected override uint GetFERouteShiftRegisterLatchSetting()
        {
            return 0;
        }
        #endregion

        #region Private member variables
        /// <summary>
        /// Starts true so the first PreampRoute assignment always programs the switch.
        /// </summary>
        private bool bInitPreampRoute = true;
        private FESwitch m_Switch;
        #endregion

        /// <summary>
        /// Reuses the shared list when it exists, clearing it first so repeated calls do not add
        /// duplicates. It then enables the preamp on 12 bands: RFBand0, UWBand1 through UWBand10,
        /// and RFBand11.
        /// </summary>
        public override void SetPreampEnabledBandList()
        {
            if (FrontEnd.m_PreampEnabledBandList == null)
                FrontEnd.m_PreampEnabledBandList = new ArrayList();
            else
                FrontEnd.m_PreampEnabledBandList.Clear();

            PathModelOptions options = PathModelOptions.Instance;
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.RFBand0);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand5);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand6);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand7);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand8);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand9);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand10);
            FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.RFBand11);           
        }
    }
}
