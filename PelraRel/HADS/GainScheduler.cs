/*
 * Loads a gain schedule from an XML file, binds it to hardware, advertises the automatic front-end
 * gain range, and then applies or hop-RAM-programs the gain setting on every schedule item. Bind
 * must run first: it loads the schedule, binds each item and fetches the capabilities container
 * that Init writes to. The min, max and step properties, Schedule, ProgramHopRam, GetSettings and
 * GetBandPathIndex all read the loaded schedule. The schedule is loaded only when the file exists.
 */
using System;
using PelraRel.Physics;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace HADS
{
    public class GainScheduler : LogicalMeasHW
    {
        #region Members

        public string ScheduleFilename;
        protected GainSchedule m_GainSchedule;

        protected FECapabilitiesContainer m_FECapabilitiesContainer;

        protected double m_RefValueInDB;
        #endregion

        #region Constructor code

        public GainScheduler()
        {
            
        }
        #endregion

        #region Properties

        /// <summary>
        /// MaxValueInDB
        /// </summary>
        public double MaxValueInDB
        {
            get {return m_GainSchedule.MaxValueInDB;}
        }

        /// <summary>
        /// MinValueInDB
        /// </summary>
        public double MinValueInDB
        {
            get {return m_GainSchedule.MinValueInDB;}
        }

        /// <summary>
        /// StepValueInDB
        /// </summary>
        public double StepValueInDB
        {
            get { return m_GainSchedule.StepValueInDB; }
        }

        /// <summary>
        /// RefValueInDB
        /// </summary>
        public double RefValueInDB
        {
            get { return m_RefValueInDB; }
            set { m_RefValueInDB = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Bind
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Loads the schedule before binding it, since binding walks the loaded item list.
            InitializeGainSchedule();
            m_GainSchedule.BindToHardware(hwMgr);
            // The direct cast throws an InvalidCastException if the registered hardware is not an
            // FECapabilitiesContainer.
            m_FECapabilitiesContainer = (FECapabilitiesContainer)hwMgr.GetHardware("FECapabilitiesContainer");
        }

        /// <summary>
        /// Init
        /// </summary>
        public override void Init()
        {
            // Publishes the schedule's step, max and min as front-end capabilities, so this needs
            // Bind to have set both the container and the schedule first.
            m_FECapabilitiesContainer.AddFrontEndCapability(FrontEndCapabilityEnum.AutoFeGainPresent, true);
            m_FECapabilitiesContainer.AddFrontEndCapability(FrontEndCapabilityEnum.AutoFeGainStepInDB, StepValueInDB);
            m_FECapabilitiesContainer.AddFrontEndCapability(FrontEndCapabilityEnum.AutoFeGainMax, MaxValueInDB);
            m_FECapabilitiesContainer.AddFrontEndCapability(FrontEndCapabilityEnum.AutoFeGainMin, MinValueInDB);
        }

        /// <summary>
        /// Schedule
        /// </summary>
        /// <param name="gain"></param>
        public void Schedule(double gain)
        {
            // Applies the setting for this gain to every item in list order; items that failed to
            // bind skip the call.
            for (int i = 0; i < m_GainSchedule.Items.Count; i++)
            {
                m_GainSchedule.Items[i].SetGain(gain);
            }
        }

        /// <summary>
        /// ProgramHopRam
        /// </summary>
        /// <param name="gain"></param>
        public void ProgramHopRam(double gain)
        {
            for (int i = 0; i < m_GainSchedule.Items.Count; i++)
            {
                m_GainSchedule.Items[i].ProgramHopRam(gain);
            }
        }

        /// <summary>
        /// GetSettings
        /// </summary>
        /// <param name="gain"></param>
        /// <returns></returns>
        public Dictionary<string, Object> GetSettings(double gain)
        {
            return m_GainSchedule.GetSettings(gain);
        }

        /// <summary>
        /// GetBandPathIndex
        /// </summary>
        /// <param name="gain"></param>
        /// <returns></returns>
        public int GetBandPathIndex(double gain)
        {
            // Stays 0 when the schedule has no BandPathScheduleItem. When there are several, the
            // last one in the list decides the result.
            int bandPathIdx = 0;

            for (int i = 0; i < m_GainSchedule.Items.Count; i++)
            {
                // The exact type comparison does not match subclasses of BandPathScheduleItem.
                if (m_GainSchedule.Items[i].GetType() == typeof(BandPathScheduleItem))
                {
                    BandPathScheduleItem item = m_GainSchedule.Items[i] as BandPathScheduleItem;
                    bandPathIdx = item.BandPaths[gain];
                }
            }

            return bandPathIdx;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// InitializeGainSchedule
        /// </summary>
        protected void InitializeGainSchedule()
        {
            string path = PathModelOptions.Instance.Path;

            // Plain string concatenation, so no directory separator is inserted between the base
            // path and the filename.
            path += this.ScheduleFilename;

            if (File.Exists(path))
            {
                // Items is typed as the abstract ScheduleItem. These overrides map each XML
                // element name to its concrete subclass so the serializer can read mixed item
                // types.
                XmlAttributes attr = new XmlAttributes();
                attr.XmlElements.Add(new XmlElementAttribute("SwitchScheduleItem", typeof(SwitchScheduleItem)));
                attr.XmlElements.Add(new XmlElementAttribute("GainScheduleItem", typeof(GainScheduleItem)));
                attr.XmlElements.Add(new XmlElementAttribute("FrontEndScheduleItem", typeof(FrontEndScheduleItem)));
                attr.XmlElements.Add(new XmlElementAttribute("BandPathScheduleItem", typeof(BandPathScheduleItem)));

                XmlAttributeOverrides over = new XmlAttributeOverrides();
                over.Add(typeof(GainSchedule), "Items", attr);

                XmlSerializer xml = new XmlSerializer(typeof(GainSchedule), over);
                TextReader reader = new StreamReader(path);

                m_GainSchedule = xml.Deserialize(reader) as GainSchedule;

                reader.Close();
            }
        }

        #endregion
    
    }
}
