/*
 * Builds the capability description for the Toronado trigger as one Hashtable, keyed by strings
 * for general entries and by TriggerSource for per-source tables. Construction adds the
 * "SupportedDIFs" list, and Bind looks up the trigger and the hardware capabilities container.
 * Init then names the container, fills the source list, builds per-source tables from the
 * trigger's limits, maps each source to its table, and registers the container. Subclasses
 * override the three creation steps to change the source list and tables, while the order stays
 * fixed by Init.
 */
using System;
using System.Collections;

using HADS.SigAcq;

using PelraRel.Physics;

namespace HADS
{
    public class ToronadoTriggerCapabilitiesContainer : TriggerCapabilitiesContainer
    {
        /// <summary>
        /// These per-source tables are created on every build but only filled when a
        /// ToronadoTrigger is bound. One table object can back several sources.
        /// </summary>
        protected Hashtable m_frameTriggerCapabilities;
        protected Hashtable m_externalTriggerCapabilities;
        protected Hashtable m_magnitudeTriggerCapabilities;
        protected Hashtable m_freeRunTriggerCapabilities;
        protected Hashtable m_levelTriggerCapabilities;
        protected Hashtable m_lineTriggerCapabilities;

        /// <summary>
        /// Supplies the delay, level, holdoff, glitch mask, period and offset limits that are
        /// copied into the tables at build time.
        /// </summary>
        protected ToronadoTrigger m_ToronadoTrigger;

        /// <summary>
        /// Receives this container at the end of Init, so Bind must have set it before Init runs.
        /// </summary>
        protected HWCapabilitiesContainer m_hwCapability;

        public ToronadoTriggerCapabilitiesContainer()
        {
            string[] stringArray = { "ToronadoNominalIQ", "SweptToronado"};
            // m_HashTable already exists here because the base constructor runs first.
            m_HashTable.Add("SupportedDIFs", stringArray);            
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // The as casts leave a field null when the found component has another type.
            // CreateTriggerCapabilitiesTables tolerates a null trigger, but Init dereferences
            // m_hwCapability unconditionally.
            m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as ToronadoTrigger;

            m_hwCapability = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
        }

        public override void Init()
        {
            // The container name is the instance Name up to its first underscore, so "Trig_0"
            // gives "Trig". A Name with no underscore gives -1, and Remove then throws
            // ArgumentOutOfRangeException.
            int index = Name.IndexOf("_");
            string name = Name.Remove(index);

            // Hashtable.Add throws on an existing key, so a second Init on the same instance fails
            // here.
            m_HashTable.Add("Name", name);

            // Order matters: the mapping step walks the source array built first and stores the
            // tables built second.
            CreateSupportedTriggerSources();
            CreateTriggerCapabilitiesTables();
            CreateSupportedTriggerHashTable();

            // Registration comes last so the receiver gets a fully populated table.
            m_hwCapability.AddTriggerCapabilities(this);
        }

        protected override void CreateSupportedTriggerSources()
        {
            // Six sources for this class; subclasses replace the whole array rather than extending
            // it.
            m_supportedTriggers = new PelraRel.Physics.TriggerSource[6];

            m_supportedTriggers[0] = PelraRel.Physics.TriggerSource.TRIG_SRC_FREE_RUN;
            m_supportedTriggers[1] = PelraRel.Physics.TriggerSource.TRIG_SRC_EXT;
            m_supportedTriggers[2] = PelraRel.Physics.TriggerSource.TRIG_SRC_EXT_POS_SLOPE;
            m_supportedTriggers[3] = PelraRel.Physics.TriggerSource.TRIG_SRC_FRAME;
            m_supportedTriggers[4] = PelraRel.Physics.TriggerSource.TRIG_SRC_AIF_BURST;
            m_supportedTriggers[5] = PelraRel.Physics.TriggerSource.TRIG_SRC_ALT_IF;
        }

        protected override void CreateTriggerCapabilitiesTables()
        {
            m_frameTriggerCapabilities          = new Hashtable();
            m_externalTriggerCapabilities       = new Hashtable();
            m_magnitudeTriggerCapabilities      = new Hashtable();
            // The free-run table is never filled, so free run advertises no capabilities.
            m_freeRunTriggerCapabilities        = new Hashtable();
            m_levelTriggerCapabilities          = new Hashtable();
            m_lineTriggerCapabilities           = new Hashtable();

            // Without a bound trigger the tables stay empty but present, so every supported source
            // still gets an entry.
            if (m_ToronadoTrigger != null)
            {
                m_externalTriggerCapabilities.Add("LevelSupported", true);
                m_externalTriggerCapabilities.Add("DelaySupported", true);
                m_externalTriggerCapabilities.Add("SlopeSupported", true);
                m_externalTriggerCapabilities.Add("HoldoffSupported", true);
                m_externalTriggerCapabilities.Add("GlitchMaskSupported", true);
                m_externalTriggerCapabilities.Add("PeriodSupported", true);

                m_externalTriggerCapabilities.Add("DelayMin", m_ToronadoTrigger.DelayMin);
                m_externalTriggerCapabilities.Add("DelayMax", m_ToronadoTrigger.DelayMax);
                m_externalTriggerCapabilities.Add("LevelMin", m_ToronadoTrigger.ExtLevelMin);
                m_externalTriggerCapabilities.Add("LevelMax", m_ToronadoTrigger.ExtLevelMax);

                m_externalTriggerCapabilities.Add("HoldoffMin", m_ToronadoTrigger.HoldoffMin);
                m_externalTriggerCapabilities.Add("HoldoffMax", m_ToronadoTrigger.HoldoffMax);
                m_externalTriggerCapabilities.Add("GlitchMaskMin", m_ToronadoTrigger.GlitchMaskMin);
                m_externalTriggerCapabilities.Add("GlitchMaskMax", m_ToronadoTrigger.GlitchMaskMax);

                m_magnitudeTriggerCapabilities.Add("LevelSupported", true);
                m_magnitudeTriggerCapabilities.Add("DelaySupported", true);
                m_magnitudeTriggerCapabilities.Add("SlopeSupported", true);
                m_magnitudeTriggerCapabilities.Add("HoldoffSupported", true);
                m_magnitudeTriggerCapabilities.Add("GlitchMaskSupported", true);
                m_magnitudeTriggerCapabilities.Add("PeriodSupported", true);

                m_magnitudeTriggerCapabilities.Add("DelayMin", m_ToronadoTrigger.DelayMin);
                m_magnitudeTriggerCapabilities.Add("DelayMax", m_ToronadoTrigger.DelayMax);
                m_magnitudeTriggerCapabilities.Add("LevelMin", m_ToronadoTrigger.RFBurstLevelMin);
                m_magnitudeTriggerCapabilities.Add("LevelMax", m_ToronadoTrigger.RFBurstLevelMax);

                m_magnitudeTriggerCapabilities.Add("HoldoffMin", m_ToronadoTrigger.HoldoffMin);
                m_magnitudeTriggerCapabilities.Add("HoldoffMax", m_ToronadoTrigger.HoldoffMax);
                m_magnitudeTriggerCapabilities.Add("GlitchMaskMin", m_ToronadoTrigger.GlitchMaskMin);
                m_magnitudeTriggerCapabilities.Add("GlitchMaskMax", m_ToronadoTrigger.GlitchMaskMax);

                m_levelTriggerCapabilities.Add("LevelSupported", true);
                m_levelTriggerCapabilities.Add("DelaySupported", true);
                m_levelTriggerCapabilities.Add("SlopeSupported", true);
                m_levelTriggerCapabilities.Add("HoldoffSupported", true);
                m_levelTriggerCapabilities.Add("GlitchMaskSupported", true);
                m_levelTriggerCapabilities.Add("PeriodSupported", true);

                m_levelTriggerCapabilities.Add("DelayMin", m_ToronadoTrigger.DelayMin);
                m_levelTriggerCapabilities.Add("DelayMax", m_ToronadoTrigger.DelayMax);
                m_levelTriggerCapabilities.Add("LevelMin", m_ToronadoTrigger.LevelMin);
                m_levelTriggerCapabilities.Add("LevelMax", m_ToronadoTrigger.LevelMax);

                m_levelTriggerCapabilities.Add("HoldoffMin", m_ToronadoTrigger.HoldoffMin);
                m_levelTriggerCapabilities.Add("HoldoffMax", m_ToronadoTrigger.HoldoffMax);
                m_levelTriggerCapabilities.Add("GlitchMaskMin", m_ToronadoTrigger.GlitchMaskMin);
                m_levelTriggerCapabilities.Add("GlitchMaskMax", m_ToronadoTrigger.GlitchMaskMax);

                // Line triggers report no level or period support and carry no level limits.
                m_lineTriggerCapabilities.Add("LevelSupported", false);
                m_lineTriggerCapabilities.Add("DelaySupported", true);
                m_lineTriggerCapabilities.Add("SlopeSupported", true);
                m_lineTriggerCapabilities.Add("HoldoffSupported", true);
                m_lineTriggerCapabilities.Add("GlitchMaskSupported", true);
                m_lineTriggerCapabilities.Add("PeriodSupported", false);

                m_lineTriggerCapabilities.Add("DelayMin", m_ToronadoTrigger.DelayMin);
                m_lineTriggerCapabilities.Add("DelayMax", m_ToronadoTrigger.DelayMax);

                m_lineTriggerCapabilities.Add("HoldoffMin", m_ToronadoTrigger.HoldoffMin);
                m_lineTriggerCapabilities.Add("HoldoffMax", m_ToronadoTrigger.HoldoffMax);
                m_lineTriggerCapabilities.Add("GlitchMaskMin", m_ToronadoTrigger.GlitchMaskMin);
                m_lineTriggerCapabilities.Add("GlitchMaskMax", m_ToronadoTrigger.GlitchMaskMax);

                // The frame table carries only period and offset ranges, with no Supported flags.
                m_frameTriggerCapabilities.Add("PeriodMax", m_ToronadoTrigger.PeriodMax);
                m_frameTriggerCapabilities.Add("PeriodMin", m_ToronadoTrigger.PeriodMin);

                m_frameTriggerCapabilities.Add("OffsetMax", m_ToronadoTrigger.OffsetMax);
                m_frameTriggerCapabilities.Add("OffsetMin", m_ToronadoTrigger.OffsetMin);
            }
        }

        protected override void CreateSupportedTriggerHashTable()
        {
            for (int i = 0; i < m_supportedTriggers.Length; i++)
            {
                // TRIG_SRC_EXT and TRIG_SRC_EXT_POS_SLOPE receive the same external table object.
                // AIF_BURST, ALT_IF and any other unlisted source fall through to the level table.
                switch (m_supportedTriggers[i])
                {
                    case PelraRel.Physics.TriggerSource.TRIG_SRC_FREE_RUN:
                        m_HashTable.Add(m_supportedTriggers[i], m_freeRunTriggerCapabilities);
                        break;
                    case PelraRel.Physics.TriggerSource.TRIG_SRC_FRAME:
                        m_HashTable.Add(m_supportedTriggers[i], m_frameTriggerCapabilities);
                        break;
                    case PelraRel.Physics.TriggerSource.TRIG_SRC_LINE:
                        m_HashTable.Add(m_supportedTriggers[i], m_lineTriggerCapabilities);
                        break;
                    case PelraRel.Physics.TriggerSource.TRIG_SRC_EXT:
                    case PelraRel.Physics.TriggerSource.TRIG_SRC_EXT_POS_SLOPE:
                        m_HashTable.Add(m_supportedTriggers[i], m_externalTriggerCapabilities);
                        break;
                    case PelraRel.Physics.TriggerSource.TRIG_SRC_RF_BURST:
                        m_HashTable.Add(m_supportedTriggers[i], m_magnitudeTriggerCapabilities);
                        break;
                    default:
                        m_HashTable.Add(m_supportedTriggers[i], m_levelTriggerCapabilities);
                        break;
                }
            }
        }
    }
}
