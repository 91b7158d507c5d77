/*
 * Holds gain schedules keyed by system gain in dB. Each ScheduleItem maps a gain value to one
 * setting for the hardware named by LogicalHardwareName. BindToHardware resolves that name through
 * the HardwareManager and binds the optional hop-RAM latch. SetGain then applies the setting to
 * the hardware directly, while ProgramHopRam turns it into an integer latch code and writes that
 * code through the latch. GainSchedule holds the item list and the min, max and step bounds, binds
 * every item and gathers their settings by name. Binding must come before SetGain or
 * ProgramHopRam, because until then the hardware reference is null and both methods do nothing.
 */
using System;
using System.Collections.Generic;

namespace HADS
{
    /// <summary>
    /// Base for one entry of a gain schedule. Subclasses keep a dictionary from system gain to a
    /// setting and look it up using the gain passed in as the key, so callers must pass the exact
    /// double value the schedule was keyed with.
    /// </summary>
    public abstract class ScheduleItem
    {
        #region Members

        /// <summary>
        /// Optional latch that receives the hop-RAM code; when it is null or unbound, ProgramHopRam
        /// in the subclasses computes the code but writes nothing.
        /// </summary>
        public Latch HopRamWriteLatch;

        private string m_LogicalHardwareName;
        #endregion

        #region Public Methods

        /// <summary>
        /// SetGain
        /// </summary>
        /// <param name="systemGain"></param>
        public abstract void SetGain(double systemGain);

        /// <summary>
        /// ProgramHopRam
        /// </summary>
        /// <param name="systemGain"></param>
        public abstract void ProgramHopRam(double systemGain);

        /// <summary>
        /// GetSetting
        /// </summary>
        /// <param name="systemGain"></param>
        /// <returns></returns>
        public abstract object GetSetting(double systemGain);
        #endregion
        #region Constructor code

        public ScheduleItem()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// LogicalHardwareName
        /// </summary>
        public string LogicalHardwareName
        {
            get { return m_LogicalHardwareName; }
            set { m_LogicalHardwareName = value; }
        }

        #endregion

        /// <summary>
        /// BindToHardware
        /// </summary>
        /// <param name="hwMgr"></param>
        public virtual void BindToHardware(HardwareManager hwMgr)
        {
            // Any exception thrown while binding the latch is swallowed, so a bind failure leaves
            // the latch unbound instead of stopping the whole schedule from binding.
            try
            {
                if (HopRamWriteLatch!=null)   
                {
                    HopRamWriteLatch.Bind(hwMgr);   //the sweep latch can be used to implement a LUT
                } 
            }
            catch (Exception)
            {

            }
        }
     
    }

    /// <summary>
    /// Schedules a two-state switch, where true means Closed and false means Opened.
    /// </summary>
    public class SwitchScheduleItem : ScheduleItem
    {
        #region Members

        private SerializableDictionary<double, bool> m_SwitchPositions;

        private BasicSwitch m_Switch;
        #endregion

        #region Constructor code

        public SwitchScheduleItem()
        {
            m_SwitchPositions = new SerializableDictionary<double, bool>();
        }
        #endregion
        #region Properties

        /// <summary>
        /// Switchpositions
        /// </summary>
        public SerializableDictionary<double, bool> SwitchPositions
        {
            get { return m_SwitchPositions; }
            set { m_SwitchPositions = value; }
        }
        #endregion

        #region Public Methods

        #region implement abstract methods

        /// <summary>
        /// BindToHardware
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void BindToHardware(HardwareManager hwMgr)
        {
            base.BindToHardware(hwMgr);

            // The "as" cast gives null when the named hardware is not a BasicSwitch; SetGain and
            // ProgramHopRam then become no-ops.
            m_Switch = hwMgr.GetHardware(this.LogicalHardwareName) as BasicSwitch;
        }

        /// <summary>
        /// SetGain
        /// </summary>
        /// <param name="systemGain"></param>
        public override void SetGain(double systemGain)
        {
            if (m_Switch != null)
            {
                bool sw = this.SwitchPositions[systemGain];

                if (sw)
                {
                    m_Switch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                }
                else
                {
                    m_Switch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                }
            }
        }

        /// <summary>
        /// ProgramHopRam
        /// </summary>
        /// <param name="systemGain"></param>
        public override void ProgramHopRam(double systemGain)
        {
            if (m_Switch != null)
            {
                bool sw = this.SwitchPositions[systemGain];

                int logic;

                // Turns the desired switch state into a logic level using the switch's sense. With
                // Positive sense, closed gives 1 and open gives 0. With any other sense the
                // mapping flips, so closed gives 0.
                if (sw)
                {
                    if (m_Switch.SwitchLogic == BasicSwitch.SenseEnum.Positive)
                    {
                        logic = 1;
                    }
                    else
                    {
                        logic = 0;
                    }
                }
                else
                {
                    if (m_Switch.SwitchLogic == BasicSwitch.SenseEnum.Positive)
                    {
                        logic = 0;
                    }
                    else
                    {
                        logic = 1;
                    }
                }

                // Writes only when a latch was configured and its Bind succeeded, which matches
                // the exception swallowing in the base BindToHardware.
                if (this.HopRamWriteLatch != null && this.HopRamWriteLatch.Bound)
                {
                    this.HopRamWriteLatch.Set(logic, false); //sync write
                }

            }
        }

        /// <summary>
        /// GetSetting
        /// </summary>
        /// <param name="systemGain"></param>
        /// <returns></returns>
        public override object GetSetting(double systemGain)
        {
            return this.SwitchPositions[systemGain];
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// Schedules a numeric gain or attenuation value in dB for a Gain hardware item.
    /// </summary>
    public class GainScheduleItem : ScheduleItem
    {
        #region Members

        private SerializableDictionary<double, double> m_ValuesInDB;
        private Gain m_Gain;
        #endregion

        #region Constructor code

        public GainScheduleItem()
        {
            m_ValuesInDB = new SerializableDictionary<double, double>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// ValuesInDB
        /// </summary>
        public SerializableDictionary<double, double> ValuesInDB
        {
            get { return m_ValuesInDB; }
            set { m_ValuesInDB = value; }
        }
        #endregion

        #region Public Methods

        #region implement abstract methods

        /// <summary>
        /// BindToHardware
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void BindToHardware(HardwareManager hwMgr)
        {
            base.BindToHardware(hwMgr);

            // Gives null when the named hardware is not a Gain, which turns SetGain and
            // ProgramHopRam into no-ops.
            m_Gain = hwMgr.GetHardware(this.LogicalHardwareName) as Gain;
        }

        /// <summary>
        /// SetGain
        /// </summary>
        /// <param name="systemGain"></param>
        public override void SetGain(double systemGain)
        {
            if (m_Gain != null)
            {
                m_Gain.CurrentValueInDB = this.ValuesInDB[systemGain];
            }
        }

        /// <summary>
        /// ProgramHopRam
        /// </summary>
        /// <param name="systemGain"></param>
        public override void ProgramHopRam(double systemGain)
        {
            if (m_Gain != null)
            {
                double value = this.ValuesInDB[systemGain];

                // The Gain object converts the scheduled dB value into the integer code written to
                // the hop-RAM latch.
                int latch = m_Gain.GetLatchMapping(value);

                if (this.HopRamWriteLatch != null &&
                    this.HopRamWriteLatch.Bound)
                {
                    this.HopRamWriteLatch.Set(latch, false); //sync write
                }
            }
        }

        /// <summary>
        /// GetSetting
        /// </summary>
        /// <param name="systemGain"></param>
        /// <returns></returns>
        public override object GetSetting(double systemGain)
        {
            return this.ValuesInDB[systemGain];
        }
        #endregion
        #endregion

    }

    /// <summary>
    /// FrontEndConfig
    /// </summary>
    public class FrontEndConfig
    {
        #region Members

        /// <summary>
        /// Both constructors overwrite these initial values, so they never survive construction.
        /// </summary>
        FESignalRoute.ElecAttenRouteSelectEnum m_ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten;
        FESignalRoute.PreampRouteSelectEnum m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.RFPreampOnly;
        #endregion

        #region Constructor code

        /// <summary>
        /// A default-constructed config has both the electronic attenuator and the preamp bypassed.
        /// </summary>
        public FrontEndConfig()
        {
            this.ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass;
            this.PreampRoute = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
        }

        public FrontEndConfig(FESignalRoute.ElecAttenRouteSelectEnum eAtten, FESignalRoute.PreampRouteSelectEnum preamp)
        {
            this.ElecAttenRoute = eAtten;
            this.PreampRoute = preamp;
        }

        #endregion
        #region Properties

        /// <summary>
        /// ElecAttenRoute
        /// </summary>
        public FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute
        {
            get { return m_ElecAttenRoute; }
            set { m_ElecAttenRoute = value; }
        }

        /// <summary>
        /// PreampRoute
        /// </summary>
        public FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            get { return m_PreampRoute; }
            set { m_PreampRoute = value; }
        }
        #endregion
    }


    /// <summary>
    /// FrontEndScheduleItem
    /// </summary>
    public class FrontEndScheduleItem : ScheduleItem
    {
        #region Members

        private SerializableDictionary<double, FrontEndConfig> m_Configurations;
        private FrontEnd m_FrontEnd;
        #endregion

        #region Constructor code

        public FrontEndScheduleItem()
        {
            m_Configurations = new SerializableDictionary<double, FrontEndConfig>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Configurations
        /// </summary>
        public SerializableDictionary<double, FrontEndConfig> Configurations
        {
            get { return m_Configurations; }
            set { m_Configurations = value; }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// BindToHardware
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void BindToHardware(HardwareManager hwMgr)
        {
            base.BindToHardware(hwMgr);

            m_FrontEnd = hwMgr.GetHardware(this.LogicalHardwareName) as FrontEnd;
        }

        /// <summary>
        /// SetGain
        /// </summary>
        /// <param name="systemGain"></param>
        public override void SetGain(double systemGain)
        {
            if (m_FrontEnd != null)
            {
                // Looks up the same configuration twice, once for each route; both routes are
                // applied from that one entry.
                m_FrontEnd.ElecAttenRoute = this.Configurations[systemGain].ElecAttenRoute;
                m_FrontEnd.PreampRoute = this.Configurations[systemGain].PreampRoute;
            }
        }

        /// <summary>
        /// ProgramHopRam
        /// </summary>
        /// <param name="systemGain"></param>
        public override void ProgramHopRam(double systemGain)
        {
            if (m_FrontEnd != null)
            {
                FrontEndConfig config = this.Configurations[systemGain];                

                // Only an SAFrontEnd can produce a route latch code, so for any other FrontEnd
                // type ProgramHopRam writes nothing.
                SAFrontEnd saFE = m_FrontEnd as SAFrontEnd;

                if (saFE != null)
                {
                    // Combines the scheduled preamp and attenuator routes with the front end's
                    // current ECal route and mixing band route. The code written therefore also
                    // depends on the front-end state at the time of the call.
                    var routeLatch = (int)saFE.GetFERouteLatchSetting(saFE.ECalRoute,
                                                                      config.PreampRoute,
                                                                      config.ElecAttenRoute,
                                                                      saFE.MixFreqBandRoute);
                    if (this.HopRamWriteLatch != null &&
                        this.HopRamWriteLatch.Bound)
                    {
                        this.HopRamWriteLatch.Set(routeLatch, false); //sync write
                    }
                }
            }
                
        }

        /// <summary>
        /// GetSetting
        /// </summary>
        /// <param name="systemGain"></param>
        /// <returns></returns>
        public override object GetSetting(double systemGain)
        {
            return this.Configurations[systemGain];
        }
        #endregion

    }
    /// <summary>
    /// BandPathScheduleItem: this item is an exception.  the BandPaths will not be set.
    /// </summary>
    public class BandPathScheduleItem : ScheduleItem
    {
        #region Members

        private SerializableDictionary<double, int> m_BandPaths;
        #endregion

        #region Constructor code

        public BandPathScheduleItem()
        {
            m_BandPaths = new SerializableDictionary<double, int>();
        }
        #endregion
        #region Properties

        /// <summary>
        /// BandPaths
        /// </summary>
        public SerializableDictionary<double, int> BandPaths
        {
            get { return m_BandPaths; }
            set { m_BandPaths = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// SetGain (this item is an exception.  the BandPaths will not be set)
        /// </summary>
        /// <param name="systemGain"></param>
        public override void SetGain(double systemGain) { }

        /// <summary>
        /// ProgramHopRam (this item is an exception.  the BandPaths will not be programmed)
        /// </summary>
        /// <param name="systemGain"></param>
        public override void ProgramHopRam(double systemGain) { }

        /// <summary>
        /// GetSetting (the bandpath is not a real setting, so nothing is returned)
        /// </summary>
        /// <param name="systemGain"></param>
        /// <returns></returns>
        public override object GetSetting(double systemGain)
        {
            // Returning null makes GainSchedule.GetSettings leave this item out of its result.
            return null;
        }
        #endregion
    }

    /// <summary>
    /// GainSchedule
    /// </summary>
    public class GainSchedule
    {
        #region Members

        protected List<ScheduleItem> m_Items;
        protected double m_MaxValueInDB;
        protected double m_MinValueInDB;
        protected double m_StepValueInDB;
        #endregion

        #region Constructor code

        public GainSchedule()
        {
            m_Items=new List<ScheduleItem>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Items
        /// </summary>
        public List<ScheduleItem> Items
        {
            get{return m_Items;}
            set { m_Items = value; }
        }

        /// <summary>
        /// MaxValueInDB
        /// </summary>
        public double MaxValueInDB
        {
            get { return m_MaxValueInDB; }
            set { m_MaxValueInDB = value; }
        }

        /// <summary>
        /// MinValueInDB
        /// </summary>
        public double MinValueInDB
        {
            get { return m_MinValueInDB; }
            set { m_MinValueInDB = value; }
        }

        /// <summary>
        /// StepValueInDB
        /// </summary>
        public double StepValueInDB
        {
            get { return m_StepValueInDB; }
            set { m_StepValueInDB = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// GetSetting
        /// </summary>
        /// <param name="gain"></param>
        /// <returns></returns>
        public Dictionary<string, Object> GetSettings(double gain)
        {
            // Builds a map from logical hardware name to that item's setting at the given gain,
            // visiting items in list order.
            Dictionary<string, Object> dict = new Dictionary<string, Object>(this.Items.Count);
            for (int i = 0; i < this.Items.Count; i++)
            {
                ScheduleItem item = this.Items[i];

                string hw = item.LogicalHardwareName;
                Object setting = item.GetSetting(gain);

                // Skips items with no name and items with no setting, such as
                // BandPathScheduleItem. Two items that share a name make Dictionary.Add throw an
                // ArgumentException.
                if (hw != null && setting != null)
                {
                    dict.Add(hw, setting);
                }
            }

            return dict;
        }

        /// <summary>
        /// BindToHardware
        /// </summary>
        /// <param name="hwMgr"></param>
        public virtual void BindToHardware(HardwareManager hwMgr)
        {
            // Binds each item in list order; each item resolves its own hardware by name.
            for (int i = 0; i < this.Items.Count; i++)
            {
                this.Items[i].BindToHardware(hwMgr);
            }
        }
        #endregion
    }
    
}
