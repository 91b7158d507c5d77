/*
 * Describes the trigger sources for a variant that adds a PXI trigger to the Lite source list, and
 * tracks which of eight PXI slots (0 to 7) are in use as trigger input and output. During the
 * inherited Init, CreateSupportedTriggerSources also resets the slot state.
 * CreateTriggerCapabilitiesTables builds the inherited tables plus a PXI table, and
 * CreateSupportedTriggerHashTable maps each source to its table. AdjustPxiTrigSlot checks each
 * requested input/output slot pair against the pair it last accepted. It then either commits the
 * request or writes the accepted pair back into the caller's arguments.
 */
using System.Collections;
using PelraRel.Physics;

namespace HADS
{
    public class ToronadoLitePxiBackTriggerCapabilitiesContainer : ToronadoTriggerCapabilitiesContainer
    {
        /// <summary>
        /// Capabilities for TRIG_SRC_PXI_TRIG. This stays null when no ToronadoTrigger was bound,
        /// and that source then maps to null in m_HashTable.
        /// </summary>
        private Hashtable m_PxiTriggerCapabilities;

        /// <summary>
        /// Last accepted input slot, stored as the offset of the trigger source from
        /// TRIG_SRC_PXI_TRIG. It is -1 until a request is accepted.
        /// </summary>
        private int m_PxiTrigInCurSlot;
        private int m_PxiTrigOutCurSlot;
        /// <summary>
        /// Output status accepted together with m_PxiTrigOutCurSlot, handed back to the caller when
        /// a request is rejected.
        /// </summary>
        private TriggerOutType m_PxiTrigOutCurSlotStatus;

        protected override void CreateSupportedTriggerSources()
        {
            // CreateSupportedTriggerHashTable adds one entry per element with Hashtable.Add, so
            // the sources here must be distinct or that call throws.
            m_supportedTriggers = new TriggerSource[8];

            m_supportedTriggers[0] = TriggerSource.TRIG_SRC_FREE_RUN;
            m_supportedTriggers[1] = TriggerSource.TRIG_SRC_EXT_POS_SLOPE;
            m_supportedTriggers[2] = TriggerSource.TRIG_SRC_FRAME;
            m_supportedTriggers[3] = TriggerSource.TRIG_SRC_RF_BURST;
            m_supportedTriggers[4] = TriggerSource.TRIG_SRC_AIF_BURST;
            m_supportedTriggers[5] = TriggerSource.TRIG_SRC_ALT_IF;
            m_supportedTriggers[6] = TriggerSource.TRIG_SRC_LINE;
            m_supportedTriggers[7] = TriggerSource.TRIG_SRC_PXI_TRIG;

            // Init calls this before building tables, so each Init starts with no PXI slot
            // recorded.
            m_PxiTrigInCurSlot = -1;
            m_PxiTrigOutCurSlot = -1;
            m_PxiTrigOutCurSlotStatus = TriggerOutType.TRIG_OUT_INVALID;
        }

        /// <summary>
        /// The slot rules only apply when the requested output status is not TRIG_OUT_INVALID:
        /// input and output cannot share a slot, a changed input slot cannot be the accepted output
        /// slot, and a changed output slot cannot be the accepted input slot. Each violation is
        /// reported as ERROR_FATAL. On failure all three ref arguments are overwritten with the
        /// accepted state, so callers must read them back.
        /// </summary>
        public void AdjustPxiTrigSlot(ref TriggerSource trigIn, ref int trigOut, ref TriggerOutType triggerOutStatus)
        {
            bool error = false;

            // The slot is the distance of trigIn from TRIG_SRC_PXI_TRIG, so a source three past it
            // gives slot 3. A source with a lower value gives a negative slot.
            int trigInSlot = (int)trigIn - (int)TriggerSource.TRIG_SRC_PXI_TRIG;

            // For example, trigIn three past TRIG_SRC_PXI_TRIG with trigOut 3 and a valid status
            // fails here. With TRIG_OUT_INVALID the output is unused and the pair passes.
            if (trigInSlot == trigOut && triggerOutStatus != TriggerOutType.TRIG_OUT_INVALID)
            {
                insertError(ReportEnumType.ERROR_FATAL, "Error: TrigIn and TrigOut can't be set in same slot");
                error = true;
            }

            else
            {
                // Only a changed input slot within 0..7 is compared with the accepted output slot.
                // For example, with accepted input 2 and output 5, asking for input 5 with a valid
                // status fails, while keeping input 2 skips this check.
                if (trigInSlot >= 0 && trigInSlot <= 7 && trigInSlot != m_PxiTrigInCurSlot)
                {
                    if ((trigInSlot == m_PxiTrigOutCurSlot) && triggerOutStatus != TriggerOutType.TRIG_OUT_INVALID)
                    {
                        insertError(ReportEnumType.ERROR_FATAL, "Error: TrigIn can't set , because This slot is used as TrigOut");
                        error = true;
                    }

                }

                // Keeping the already accepted output slot skips the conflict check, as does
                // TRIG_OUT_INVALID or a slot outside 0..7.
                if (trigOut >= 0 && trigOut <= 7)
                {
                    if (triggerOutStatus != TriggerOutType.TRIG_OUT_INVALID)
                    {
                        if (trigOut != m_PxiTrigOutCurSlot)
                            if (trigOut == m_PxiTrigInCurSlot)
                            {
                                insertError(ReportEnumType.ERROR_FATAL, "Error: TrigOut can't set , because This slot is used as TrigIn");
                                error = true;
                            }
                    }
                }
            }


            // Fix the trigger
            if (!error)
            {
                // The range tests above only gate the conflict checks, so the requested values are
                // committed as they are.
                m_PxiTrigInCurSlot = trigInSlot;
                m_PxiTrigOutCurSlot = trigOut;
                m_PxiTrigOutCurSlotStatus = triggerOutStatus;
            }
            else
            {
                // recover back
                trigInSlot = m_PxiTrigInCurSlot;
                // This reapplies the PXI offset to rebuild the source from the stored slot. Before
                // any accepted request the stored slot is -1, giving the value one below
                // TRIG_SRC_PXI_TRIG.
                trigIn = (TriggerSource)(trigInSlot + (int)TriggerSource.TRIG_SRC_PXI_TRIG);
                trigOut = m_PxiTrigOutCurSlot;
                triggerOutStatus = m_PxiTrigOutCurSlotStatus;
            }
        }

        protected override void CreateTriggerCapabilitiesTables()
        {
            // The base tables are built first because CreateSupportedTriggerHashTable stores them
            // alongside the PXI table.
            base.CreateTriggerCapabilitiesTables();

            if (m_ToronadoTrigger != null)
            {
                m_PxiTriggerCapabilities = new Hashtable();
                // Unlike the inherited tables, this one carries a name entry and no LevelSupported
                // key. Its level range reuses the external trigger limits.
                m_PxiTriggerCapabilities.Add("TrigerName", "PxiTrig");
                m_PxiTriggerCapabilities.Add("DelaySupported", true);
                m_PxiTriggerCapabilities.Add("SlopeSupported", true);
                m_PxiTriggerCapabilities.Add("HoldoffSupported", true);
                m_PxiTriggerCapabilities.Add("GlitchMaskSupported", true);
                m_PxiTriggerCapabilities.Add("PeriodSupported", true);

                m_PxiTriggerCapabilities.Add("DelayMin", m_ToronadoTrigger.DelayMin);
                m_PxiTriggerCapabilities.Add("DelayMax", m_ToronadoTrigger.DelayMax);
                m_PxiTriggerCapabilities.Add("LevelMin", m_ToronadoTrigger.ExtLevelMin);
                m_PxiTriggerCapabilities.Add("LevelMax", m_ToronadoTrigger.ExtLevelMax);

                m_PxiTriggerCapabilities.Add("HoldoffMin", m_ToronadoTrigger.HoldoffMin);
                m_PxiTriggerCapabilities.Add("HoldoffMax", m_ToronadoTrigger.HoldoffMax);
                m_PxiTriggerCapabilities.Add("GlitchMaskMin", m_ToronadoTrigger.GlitchMaskMin);
                m_PxiTriggerCapabilities.Add("GlitchMaskMax", m_ToronadoTrigger.GlitchMaskMax);
            }
        }

        protected override void CreateSupportedTriggerHashTable()
        {
            // This is the base mapping plus the PXI entry. AIF_BURST and ALT_IF reach the default
            // branch and share the level table.
            for (int i = 0; i < m_supportedTriggers.Length; i++)
            {
                switch (m_supportedTriggers[i])
                {
                    case TriggerSource.TRIG_SRC_FREE_RUN:
                        m_HashTable.Add(m_supportedTriggers[i], m_freeRunTriggerCapabilities);
                        break;
                    case TriggerSource.TRIG_SRC_FRAME:
                        m_HashTable.Add(m_supportedTriggers[i], m_frameTriggerCapabilities);
                        break;
                    case TriggerSource.TRIG_SRC_LINE:
                        m_HashTable.Add(m_supportedTriggers[i], m_lineTriggerCapabilities);
                        break;
                    case TriggerSource.TRIG_SRC_EXT:
                    case TriggerSource.TRIG_SRC_EXT_POS_SLOPE:
                        m_HashTable.Add(m_supportedTriggers[i], m_externalTriggerCapabilities);
                        break;
                    case TriggerSource.TRIG_SRC_RF_BURST:
                        m_HashTable.Add(m_supportedTriggers[i], m_magnitudeTriggerCapabilities);
                        break;
                    case TriggerSource.TRIG_SRC_PXI_TRIG:
                        m_HashTable.Add(m_supportedTriggers[i], m_PxiTriggerCapabilities);
                        break;
                    default:
                        m_HashTable.Add(m_supportedTriggers[i], m_levelTriggerCapabilities);
                        break;
                }
            }
        }

        /// <summary>
        /// The slot for the trigger out signal
        /// </summary>
        public int PxiTrigOutCurSlot
        {
            // The setter changes the accepted output slot without the checks in AdjustPxiTrigSlot,
            // and later requests are compared against this value.
            get { return m_PxiTrigOutCurSlot; }
            set { m_PxiTrigOutCurSlot = value; }
        }
    }
}
