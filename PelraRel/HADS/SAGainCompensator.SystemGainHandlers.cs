//-------------------------------------------------------------------------
using System;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.ExternalMixing;

namespace HADS
{
    #region SAGainCompensator
    public partial class SAGainCompensator : GainCompensator
    {        
        #region Protected Methods
        #region ProtectedSystemGainEventHandlers
        /// <summary>
        /// Handles a row change in the low-band nominal multi-wideband system gain table. It writes
        /// the row's value into m_SystemGains under a key that the row index fixes. Every key uses
        /// RFPath.LowbandNominal, IFTypes.Wideband65 and false as the third argument. Rows 1, 2 and
        /// 3 pass 11, 4 and 14 as the fourth argument. Rows 1001 to 1003 build the same three keys
        /// with GainType.DBFS added, so each DBFS row is its plain row plus 1000. For example, row
        /// 1002 writes the key built from 4 with DBFS. Any other index changes nothing.
        /// </summary>
        protected void LowBandNominalMultWBPathsSystemGainRowChanged(object sender,
                                                             CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            // Row 0 and negative indices carry no gain for this table and return before the
            // switch. Positive indices that match no case fall through the switch, so they also
            // leave m_SystemGains untouched.
            if (ndx <= 0)
            {
                return;
            }

            switch (ndx)
            {
                // To read this value back, a reader of m_SystemGains must build a key from the
                // same arguments: LowbandNominal, Wideband65, false and 11.
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              11)] = value;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              4)] = value;
                    break;
                case 3:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              14)] = value;
                    break;
                // Row 1001 pairs with row 1. Its key has the same path, IF type, flag and 11, and
                // differs only by GainType.DBFS. The DBFS gain therefore has its own entry
                // alongside the row 1 value.
                case 1001:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              11,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1002:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              4,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1003:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              14,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
            }
        }

        /// <summary>
        /// Uses the same row layout as LowBandNominalMultWBPathsSystemGainRowChanged, but every key
        /// passes true as the third argument instead of false. Rows 1 to 3 map to 11, 4 and 14, and
        /// rows 1001 to 1003 add GainType.DBFS to those same keys. Both handlers write into
        /// m_SystemGains, and their entries are told apart only by that flag. Non-positive and
        /// unlisted indices leave the dictionary unchanged.
        /// </summary>
        protected void LowBandNominalMultDualWBPathsSystemGainRowChanged(object sender,
                                                             CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            // Non-positive rows are dropped here, for the same reason as in the non-dual handler.
            if (ndx <= 0)
            {
                return;
            }

            switch (ndx)
            {
                // Row 1 here and row 1 of the non-dual table build keys that differ only in the
                // third argument: true here, false there.
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              11)] = value;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              4)] = value;
                    break;
                case 3:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              14)] = value;
                    break;
                // As in the non-dual table, the DBFS rows are offset by 1000 from the plain rows
                // they mirror. Row 1001 matches row 1, with 11 and true.
                case 1001:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              11,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1002:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              4,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1003:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              14,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
            }
        }

        /// <summary>
        /// Stores the low-band alternate-path system gains. Odd rows 1 to 11 use
        /// RFPath.LowbandPreamp and even rows 2 to 12 use RFPath.LowbandEAtten. Each pair of rows
        /// shares an IF type: 1–2 ClassicNarrow, 3–4 Vid, 5–6 Wideband65, 7–8 Wideband65 with true,
        /// 9–10 UWB160RL, 11–12 UWB320RL. Rows 1005 to 1008 hold the DBFS variants of rows 5 to 8.
        /// Only the ClassicNarrow rows 1 and 2 also capture the current AIF path gain delta.
        /// </summary>
        protected void LowBandAltPathsSystemGainRowChanged(object sender,
                                                           CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            // Row 0 and negative rows return early. Rows above 12 that are not among 1005 to 1008
            // match no case and store nothing.
            if (ndx <= 0)
            {
                return;
            }

            switch (ndx)
            {
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.ClassicNarrow)] = value;
                    // Captures m_CurrentAifPathGainDelta as it stands when this ClassicNarrow
                    // preamp gain arrives, so each stored gain is paired with the delta that was
                    // current at load time. That delta must therefore be set before this row's
                    // event fires. A later change to the current delta does not alter this double
                    // copy.
                    m_LowBandPreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.ClassicNarrow)] = value;
                    // Does the same capture as row 1, but into the EAtten field. Rows 3 to 12 and
                    // the DBFS rows store only the gain and capture no delta.
                    m_EAttenSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case 3:
                    // Row 3 starts the Vid pair. Vid keys pass only path and IF type, like the
                    // ClassicNarrow pair.
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Vid)] = value;
                    break;
                case 4:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Vid)] = value;
                    break;
                case 5:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65)] = value;
                    break;
                case 6:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65)] = value;
                    break;
                // Rows 7 and 8 add true as the third argument. This gives them keys separate from
                // rows 5 and 6, which otherwise share path and IF type.
                case 7:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true)] = value;
                    break;
                case 8:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true)] = value;
                    break;
                case 9:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.UWB160RL)] = value;
                    break;
                case 10:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.UWB160RL)] = value;
                    break;
                case 11:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.UWB320RL)] = value;
                    break;
                case 12:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.UWB320RL)] = value;
                    break;
                // The DBFS rows mirror the plain rows plus 1000: 1005 matches row 5 and 1006
                // matches row 6. They use the form that takes path, IF type and GainType with no
                // flag argument.
                case 1005:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1006:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                // Rows 1007 and 1008 must carry both the flag true and GainType.DBFS. To do that
                // they use the five-argument form with -1 in the fourth position, whereas the
                // plain rows 7 and 8 use the three-argument form.
                case 1007:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              -1,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1008:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              -1,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
            }
        }

        /// <summary>
        /// Fills the multi-wideband entries for the low-band alternate paths. All of them use
        /// Wideband65 and false. Rows 1–3 go to LowbandPreamp and rows 5–7 go to LowbandEAtten, and
        /// each triple maps to 11, 4 and 14 in the fourth argument. Row 4 sits between the two
        /// groups and stores nothing. Rows 1001–1003 and 1005–1007 are the DBFS copies of rows 1–3
        /// and 5–7. There is no row 1004, which matches the empty row 4.
        /// </summary>
        protected void LowBandAltMultWBPathsSystemGainRowChanged(object sender,
                                                           CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            // Non-positive rows are rejected before the switch. Unlisted positive rows, such as 8
            // or 1004, fall through it without effect.
            if (ndx <= 0)
            {
                return;
            }

            switch (ndx)
            {
                // Example: row 1 writes the key (LowbandPreamp, Wideband65, false, 11).
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              11)] = value;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              4)] = value;
                    break;
                case 3:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              14)] = value;
                    break;
                // Row 4 has an explicit case that only breaks, so its value is read and then
                // dropped. Keeping this slot puts the EAtten group at rows 5 to 7 and its DBFS
                // rows at 1005 to 1007.
                case 4:
                    break;
                case 5:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              11)] = value;
                    break;
                // Example: row 6 writes the key (LowbandEAtten, Wideband65, false, 4). That is the
                // same fourth argument row 2 uses for LowbandPreamp.
                case 6:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              4)] = value;
                    break;
                case 7:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              14)] = value;
                    break;
                // Rows 1001 to 1003 repeat the preamp keys of rows 1 to 3 with GainType.DBFS
                // appended. They follow the same plus-1000 offset used by the other tables.
                case 1001:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              11,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1002:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              4,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1003:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              14,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                // Rows 1005 to 1007 mirror the EAtten rows 5 to 7. For example, row 1007 uses 14
                // with DBFS.
                case 1005:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              11,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1006:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              4,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1007:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              false,
                                                              14,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
            }
        }

        /// <summary>
        /// Uses the same layout as LowBandAltMultWBPathsSystemGainRowChanged, but with true as the
        /// third key argument throughout. Rows 1–3 are preamp and rows 5–7 are EAtten, each mapping
        /// to 11, 4 and 14. Row 4 is consumed without storing. Rows 1001–1003 and 1005–1007 carry
        /// the DBFS variants. Keys written here differ from the non-dual table's keys only by that
        /// flag.
        /// </summary>
        protected void LowBandAltMultDualWBPathsSystemGainRowChanged(object sender,
                                                           CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            // Non-positive rows return immediately, as in every other table handler in this class.
            if (ndx <= 0)
            {
                return;
            }

            switch (ndx)
            {
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              11)] = value;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              4)] = value;
                    break;
                case 3:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              14)] = value;
                    break;
                // As in the non-dual table, row 4 reads its value but stores nothing. This keeps
                // the EAtten rows aligned at 5 to 7.
                case 4:
                    break;
                case 5:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              11)] = value;
                    break;
                case 6:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              4)] = value;
                    break;
                case 7:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              14)] = value;
                    break;
                // The DBFS preamp rows are 1001 to 1003, and the DBFS EAtten rows are 1005 to
                // 1007.
                case 1001:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              11,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1002:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              4,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1003:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandPreamp,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              14,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1005:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              11,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1006:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              4,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                case 1007:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandEAtten,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              14,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
            }
        }

        /// <summary>
        /// Accepts only row 1 and stores it as the HighbandNominal/ClassicNarrow system gain. It
        /// then captures the current AIF path gain delta for that gain. The Vid, Wideband65 and UWB
        /// entries for this path are written by HighBandNominalPathAlignedSystemGainRowChanged.
        /// </summary>
        protected void HighBandNominalPathSystemGainRowChanged(object sender,
                                                               CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            // Unlike the table handlers above, this check rejects every row except 1, including
            // rows above 1.
            if (ndx != 1)
            {
                return;
            }

            double value = e.Value;

            m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                      IFTypes.ClassicNarrow)] = value;
            // The delta is captured after the gain is written. It comes from the same
            // m_CurrentAifPathGainDelta that the low-band ClassicNarrow rows read, so that shared
            // field must hold the right delta when this event fires.
            m_HighBandNominalSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
        }

        /// <summary>
        /// Rows 1 and 2 store the ClassicNarrow system gains for HighbandPreamp and
        /// HighbandPreselBypass. Each row captures m_CurrentAifPathGainDelta into its own field.
        /// Non-positive rows return early, and any other positive row matches no case and is
        /// ignored.
        /// </summary>
        protected void HighBandAltPathsSystemGainRowChanged(object sender,
                                                            CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            if (ndx <= 0)
            {
                return;
            }
            switch (ndx)
            {
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandPreamp,
                                                              IFTypes.ClassicNarrow)] = value;
                    m_HighBandPreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandPreselBypass,
                                                              IFTypes.ClassicNarrow)] = value;
                    m_HighBandPreselBypassSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;

            }
        }

        /// <summary>
        /// Stores ECal system gains for six IF types: row 1 ClassicNarrow, 2 Vid, 3 Wideband65, 4
        /// Wideband65 with true, 5 UWB160RL and 6 UWB320RL. Only row 1 captures the current AIF
        /// path gain delta. This table has no DBFS rows. Other rows change nothing.
        /// </summary>
        protected void ECalPathSystemGainRowChanged(object sender,
                                                    CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            if (ndx <= 0)
            {
                return;
            }

            switch (ndx)
            {
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                              IFTypes.ClassicNarrow)] = value;
                    // This is the ECal counterpart of the ClassicNarrow delta captures in the
                    // low-band and high-band handlers.
                    m_ECalSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                              IFTypes.Vid)] = value;
                    break;
                case 3:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                              IFTypes.Wideband65)] = value;
                    break;
                case 4:
                    // Row 4 takes the flag true, which separates its entry from row 3's Wideband65
                    // entry.
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                              IFTypes.Wideband65,
                                                              true)] = value;
                    break;
                case 5:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                              IFTypes.UWB160RL)] = value;
                    break;
                case 6:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                              IFTypes.UWB320RL)] = value;
                    break;
            }
        }

        /// <summary>
        /// Rows 1 to 3 store ECal/Wideband65 gains with false and fourth arguments 11, 4 and 14.
        /// This table has no true rows and no DBFS rows, so at most three keys are written here.
        /// Any other index is ignored.
        /// </summary>
        protected void ECalMultWBPathsSystemGainRowChanged(object sender,
                                                   CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            double value = e.Value;

            if (ndx <= 0)
            {
                return;
            }

            switch (ndx)
            {
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                    IFTypes.Wideband65,
                                                    false,
                                                    11)] = value;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                    IFTypes.Wideband65,
                                                    false,
                                                    4)] = value;
                    break;
                case 3:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.ECal,
                                                    IFTypes.Wideband65,
                                                    false,
                                                    14)] = value;
                    break;
            }
        }
        
        /// <summary>
        /// Copies a one-based row into the zero-based m_clippingHeadroomInDB list, so row 1 goes to
        /// slot 0. An existing slot is overwritten. A row exactly one past the end is appended by
        /// Insert, so the list grows only when rows arrive in order. If the list does not exist
        /// yet, the event is dropped, so the list must be created before rows are delivered.
        /// </summary>
        protected void ClippingHeadroomRowChanged(object sender,
                                                  CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            if ((ndx <= 0) || (m_clippingHeadroomInDB == null))
            {
                return;
            }

            // Converts the one-based row into a list position. For example, row 3 becomes ndx 2.
            ndx--;
            double value = e.Value;

            // With Count 2, row 3 (ndx 2) is not less than Count and takes the Insert branch.
            // Because ndx equals Count, Insert appends the value at the end.
            if (ndx < this.m_clippingHeadroomInDB.Count)
            {
                this.m_clippingHeadroomInDB[ndx] = value;
            }
            else
            {
                this.m_clippingHeadroomInDB.Insert(ndx, value);
            }
        }

        /// <summary>
        /// Keeps a single value from this table, the one tested below. Every other row, including
        /// 0, leaves the method with no side effect.
        /// </summary>
        protected void ThirdConvAlignToolsRowChanged(object sender,
                                                     CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            // Index 3 is the third IF variable attenuator setting for which we have the reference third IF gain attenuation.
            if (ndx == 3)
            {
                double AifAttenValueInDB = e.Value;

                m_ReferenceAifAttenValueInDB = AifAttenValueInDB;

                return; 
            }
        }

        /// <summary>
        /// Applies the same one-based to zero-based, overwrite-or-append update as
        /// ClippingHeadroomRowChanged, here to m_measuredElecAttenValueInDB. A null list or a
        /// non-positive row leaves everything unchanged.
        /// </summary>
        protected void ElecAttenMeasuredAttenuationRowChanged(object sender,
                                                              CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            if ((ndx <= 0) || (m_measuredElecAttenValueInDB == null))
            {
                return;
            }

            // After the decrement, row 1 addresses slot 0 of the measured list.
            ndx--;

            double value = e.Value;

            // Slots already filled are overwritten. The append path runs only when ndx equals the
            // current Count.
            if (ndx < this.m_measuredElecAttenValueInDB.Count)
            {
                this.m_measuredElecAttenValueInDB[ndx] = value;
            }
            else
            {
                this.m_measuredElecAttenValueInDB.Insert(ndx, value);
            }
        }

        /// <summary>
        /// Updates m_measuredMechAttenValueInDB from one-based rows, except that row 37 (ndx 36
        /// after the decrement) goes to m_MeasuredMechAttenACPathValueInDB instead. The diversion
        /// is tested before the null check, so the separate value is stored even when the list has
        /// not been created.
        /// </summary>
        protected void MechAttenMeasuredAttenuationRowChanged(object sender,
                                                              CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            if (ndx <= 0)
            {
                return;
            }

            ndx--;

            double value = e.Value;

            // Example: row 37 gives ndx 36 and returns here, while row 36 gives ndx 35 and
            // continues to the list update below.
            if (ndx == 36)  // Use a separate value for the USB/AC path
            {
                this.m_MeasuredMechAttenACPathValueInDB = value;
                return;
            }
            else if (m_measuredMechAttenValueInDB == null)
            {
                return;
            }

            // Uses the same overwrite-or-append rule as the other measured-attenuation lists.
            if (ndx < this.m_measuredMechAttenValueInDB.Count)
            {
                this.m_measuredMechAttenValueInDB[ndx] = value;
            }
            else
            {
                this.m_measuredMechAttenValueInDB.Insert(ndx, value);
            }
        }
        
        /// <summary>
        /// Applies the same one-based list update to m_measuredAifAttenValueInDB. A null list or a
        /// non-positive row returns without effect.
        /// </summary>
        protected void AifAttenMeasuredAttenuationRowChanged(object sender,
                                                             CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            if ((ndx <= 0) || (m_measuredAifAttenValueInDB == null))
            {
                return;
            }

            // Converts the one-based row into a list position. For example, row 1 becomes ndx 0.
            ndx--;

            double value = e.Value;

            if (ndx < this.m_measuredAifAttenValueInDB.Count)
            {
                this.m_measuredAifAttenValueInDB[ndx] = value;
            }
            else
            {
                this.m_measuredAifAttenValueInDB.Insert(ndx, value);
            }
        }

        /// <summary>
        /// Unlike the list handlers, this one does not decrement the row. The raw index goes to
        /// m_Dif40AifVarAttenuator.GetAttenuatorSettingFromIndex, and the attenuator setting it
        /// returns, a double, is the key into m_measuredDif40AifAttenValueInDB. Lookups must use
        /// exactly the same double the attenuator returns. Rows that map to the same setting write
        /// the same entry.
        /// </summary>
        protected void Dif40AttenMeasuredAttenuationRowChanged(object sender,
                                                               CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            if ((ndx <= 0) || (m_measuredDif40AifAttenValueInDB == null))
            {
                return;
            }

            // The index-to-setting conversion depends on m_Dif40AifVarAttenuator, which must be
            // assigned before any row event arrives here.
            double attenuator_setting = this.m_Dif40AifVarAttenuator.GetAttenuatorSettingFromIndex(ndx);
            double value = e.Value;

            this.m_measuredDif40AifAttenValueInDB[attenuator_setting] = value;
        }

        /// <summary>
        /// Applies the same one-based overwrite-or-append update to m_measuredWBAifAttenValueInDB.
        /// A null list or a non-positive row is ignored.
        /// </summary>
        protected void WBAifAttenMeasuredRowChanged(object sender,
                                                             CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            if ((ndx <= 0) || (m_measuredWBAifAttenValueInDB == null))
            {
                return;
            }

            ndx--;

            double value = e.Value;

            // Example: with Count 3, row 4 (ndx 3) appends, and row 2 (ndx 1) overwrites slot 1.
            if (ndx < m_measuredWBAifAttenValueInDB.Count)
            {
                m_measuredWBAifAttenValueInDB[ndx] = value;
            }
            else
            {
                m_measuredWBAifAttenValueInDB.Insert(ndx, value);
            }
        }

        /// <summary>
        /// Keeps one reference value, m_ReferenceWBAifAttenValueInDB, from this table. All other
        /// rows leave state unchanged.
        /// </summary>
        protected void WBAifAlignToolsRowChanged(object sender,
                                                     CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            // Index 2 is the first/only Wideband IF variable attenuator setting for which we have the reference third IF gain attenuation.
            if (ndx == 2)
            {
                double AifAttenValueInDB = e.Value;

                m_ReferenceWBAifAttenValueInDB = AifAttenValueInDB;

                return;
            }
        }

        /// <summary>
        /// Stores the table's single value in m_MeasuredAifStepGainValueInDB. Although the local
        /// variable is named AifAttenValueInDB, the value goes to the step-gain field.
        /// </summary>
        protected void AifMeasuredStepGainRowChanged(object sender,
                                                     CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            // Index 1 is the only setting for this curve.
            if (ndx != 1)
            {
                return;
            }

            double AifAttenValueInDB = e.Value;

            m_MeasuredAifStepGainValueInDB = AifAttenValueInDB;

            return;
        }

        /// <summary>
        /// Row 1 sets both m_VBandIF_VarAtten and m_VReferenceAifAttenValueInDB to the same value,
        /// and row 2 does the same for the W fields. The two fields of each pair are therefore
        /// equal right after the event. Row 0 returns early, and negative or other rows match no
        /// case and change nothing.
        /// </summary>
        protected void VWIFVarAttenRowChanged(object sender,
                                              CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index == 0)
            {
                return;
            }

            switch (index)
            {
                case 1:
                    this.m_VBandIF_VarAtten = e.Value;
                    m_VReferenceAifAttenValueInDB =  e.Value;
                    break;
                case 2:
                    this.m_WBandIF_VarAtten = e.Value;
                    m_WReferenceAifAttenValueInDB = e.Value;
                    break;
            }
        }

        /// <summary>
        /// Matches the string row key against fixed names and stores the value in the one
        /// temperature field for that path. The first match returns, and a key that matches none of
        /// the fifteen names is ignored. The method is virtual, so a derived class can replace this
        /// mapping.
        /// </summary>
        protected virtual void TempOfSystemGainRowChanged(object sender,
                                                          StringIndexedCalFileChangedEventArgs e)
        {
            string index = e.Index;
            double value = e.Value;

            // A CompareTo result of 0 means the two strings compare as equal under the current
            // culture's rules. Case matters, so the keys must match the literals exactly.
            if (index.CompareTo("LowBandNominal") == 0)
            {
                this.m_tempLowBandNominalSystGainInC = value;
                return;
            }
            else if (index.CompareTo("LowBandPreamp") == 0)
            {
                this.m_tempLowBandPreampSystGainInC = value;
                return;
            }
            else if (index.CompareTo("LowBandElecAtten") == 0)
            {
                this.m_tempLowBandEAttenSystGainInC = value;
                return;
            }
            else if (index.CompareTo("HighBandNominal") == 0)
            {
                this.m_tempHighBandNominalSystGainInC = value;
                return;
            }
            else if (index.CompareTo("HighBandPreamp") == 0)
            {
                this.m_tempHighBandPreampSystGainInC = value;
                return;
            }
            else if (index.CompareTo("HighBandPreselectorBypass") == 0)
            {
                this.m_tempHighBandPreselBypassSystGainInC = value;
                return;
            }
            else if (index.CompareTo("ECal") == 0)
            {
                this.m_tempECalSystGainInC = value;
                return;
            }
            else if (index.CompareTo("LowNoiseHighBandPathNominal") == 0)
            {
                this.m_tempLowNoiseHighBandNominalGainInC = value;
                return;
            }
            else if (index.CompareTo("RFPreselLowBandNominal") == 0)
            {
                // The two RFPresel keys write m_rfp… fields. These form a separate group from the
                // m_temp… fields set by every other key.
                this.m_rfpTempLowBandNominalSystGainInC = value;
                return;
            }
            else if (index.CompareTo("RFPreselLowBandElecAtten") == 0)
            {
                this.m_rfpTempLowBandEAttenSystGainInC = value;
                return;
            }
            else if (index.CompareTo("HighBandPreselBypassPreamp") == 0)
            {
                this.m_tempHighBandPreampPreselBypassSystGainInC = value;
                return;
            }
            else if (index.CompareTo("LowBandLowNoisePreamp") == 0)
            {
                this.m_tempLowBandLowNoisePreampSystGainInC = value;
                return;
            }
            else if (index.CompareTo("HighBandLowNoisePreamp") == 0)
            {
                this.m_tempHighBandLowNoisePreampSystGainInC = value;
                return;
            }
            else if (index.CompareTo("HighBandPreselBypassLowNoisePreamp") == 0)
            {
                // HighBandPreselBypassLowNoisePreamp and LowNoisePreselectorBypassHighBand look
                // alike but write different fields, so each key's text must match exactly.
                this.m_tempHighBandLowNoisePreampPreselBypassSystGainInC = value;
                return;
            }
            else if (index.CompareTo("LowNoisePreselectorBypassHighBand") == 0)
            {
                this.m_tempHighBandLowNoisePreselBypassSystGainInC = value;
                return;
            }
            
        }


        
        /// <summary>
        /// Stores every row in m_SystemGainTempSlopeHT: row 0 under the key "DateTime", and every
        /// other row under BandPathHashKey.BuildBandPathHashKey(row). Rows 1, 5, 9 … 41 also copy
        /// into m_tcOffsetBxNorm at slot (row−1)/4, which covers slots 0 to 10. Rows 201, 205 … 249
        /// also copy into m_tcOffsetBxNormForULNP at slot (row−201)/4, which covers slots 0 to 12.
        /// </summary>
        protected void SystemGainTemperatureSlopeRowChanged(object sender,
                                                            CalFileChangedEventArgs e)
        {
            string index;
            int ndx = 0;

            if (e.Index == 0)
            {
                index = "DateTime";
            }
            else
            {
                index = BandPathHashKey.BuildBandPathHashKey(e.Index);
            }
            // The hashtable receives every row, including those also copied into the arrays below,
            // so both hold the same value for a copied row.
            this.m_SystemGainTempSlopeHT[index] = e.Value;
            // The C# remainder keeps the sign of the dividend. Row 0 gives (0−1)%4 = −1 and never
            // reaches the array copies, while row 9 gives 8%4 = 0.
            ndx = (e.Index - 1) % 4;
            if (ndx == 0 )
            {
                if ( e.Index <= 44 )
                {
                    // Example: row 9 gives (9−1)/4 = 2, so m_tcOffsetBxNorm[2] receives the same
                    // value stored under row 9's hash key.
                    this.m_tcOffsetBxNorm[(e.Index - 1) / 4] = e.Value;
                }
                else if ( (e.Index >= 201) && (e.Index < 250) )
                {
                    // Rows 45 to 200 that pass the remainder test fall between the two ranges, so
                    // they are kept only in the hashtable. Example: row 209 gives (209−201)/4 = 2.
                    this.m_tcOffsetBxNormForULNP[(e.Index - 201) / 4] = e.Value;
                }

            }
        }

        /// <summary>
        /// Uses the same scheme as SystemGainTemperatureSlopeRowChanged, but writes
        /// m_SystemGainTempSlopePAAHT. Only rows 1, 5 … 41 copy into an array, m_tcOffsetBxNormPAA,
        /// at slot (row−1)/4. There is no second range above 200.
        /// </summary>
        protected void SystemGainTemperatureSlopePAARowChanged(object sender,
                                                            CalFileChangedEventArgs e)
        {
            string index;
            int ndx = 0;

            if (e.Index == 0)
            {
                index = "DateTime";
            }
            else
            {
                index = BandPathHashKey.BuildBandPathHashKey(e.Index);
            }
            // Row 0 is stored under "DateTime" as in the non-PAA table. Its remainder of −1 keeps
            // it out of the array copy.
            this.m_SystemGainTempSlopePAAHT[index] = e.Value;
            ndx = (e.Index - 1) % 4;
            if ((ndx == 0) && (e.Index <= 44))
            {
                this.m_tcOffsetBxNormPAA[(e.Index - 1) / 4] = e.Value;
            }
        }

        /// <summary>
        /// Row 0 is skipped entirely here, so there is no "DateTime" entry. Every other row is
        /// stored under the integer key returned by BandPathHashKey.BuildMixingModePathHashKey.
        /// </summary>
        protected void SystemGainTemperatureSlopeMixingModeRowChanged(object sender,
                                                            CalFileChangedEventArgs e)
        {
            int index;

            if (e.Index != 0)
            {
                index = BandPathHashKey.BuildMixingModePathHashKey(e.Index);
                m_SystemGainTempSlopeMixingModeHT[index] = e.Value;
            }
        }

        /// <summary>
        /// Builds a string key from the row. First, ndx % 5 picks a MixFreqBandRouteSelectEnum
        /// member name: 1 RFBand0, 2 UWBand1, 3 UWBand2, 4 UWBand3, 0 UWBand4. Then rows 6 to 10
        /// append "PA1" and rows above 10 append "EA1", while rows 1 to 5 get no suffix. The value
        /// is stored in m_SystemGainOffsetHT under the resulting key.
        /// </summary>
        protected void SystemGainOffsetRowChanged(object sender,
                                                  CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            if (ndx == 0)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();

            double value = e.Value;

            // Example: row 7 gives 7 % 5 = 2, so "UWBand1" plus "PA1" makes "UWBand1PA1". Row 12
            // gives "UWBand1EA1", and row 2 gives plain "UWBand1".
            bool onLNPA = ((ndx > 5) && (ndx < 11));
            // onLNFilter has no upper bound. So row 16 gives 16 % 5 = 1 and the key "RFBand0EA1",
            // the same key as row 11, and whichever arrives later holds the value.
            bool onLNFilter = (ndx > 10);

            switch ((ndx % 5))
            {
                // Rows 5, 10 and 15 all land in this case, because multiples of 5 close each group
                // of five.
                case 0:
                    // Enum.ToString returns the member name, so any code that reads these entries
                    // must build its keys from the same names and suffixes.
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand4.ToString());
                    break;

                case 1:
                    sb.Append(MixFreqBandRouteSelectEnum.RFBand0.ToString());
                    break;

                case 2:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand1.ToString());
                    break;

                case 3:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand2.ToString());
                    break;

                case 4:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand3.ToString());
                    break;
            }

            if (onLNPA)
            {
                sb.Append("PA1");
            }
            else if (onLNFilter)
            {
                sb.Append("EA1");
            }

            m_SystemGainOffsetHT[sb.ToString()] = value;
            
        }

        /// <summary>
        /// Every row other than the one tested below, including 0, leaves m_WBAIFPathGainDelta
        /// unchanged.
        /// </summary>
        protected void WBAIFPathGainsRowChanged(object sender,
                                                CalFileChangedEventArgs e)
        {
            int ndx = e.Index;

            //For index of '1' corresponds to Gain Delta between AIF path to WB path.
            if (ndx == 1)
            {
                
                double gain = e.Value;

                m_WBAIFPathGainDelta = gain;

                return; 
            }


        }

        /// <summary>
        /// Stores the HighbandNominal system gains other than ClassicNarrow: row 1 Vid, 2
        /// Wideband65, 3 Wideband65 with true, 4 UWB160RL and 5 UWB320RL. It also stores DBFS rows
        /// 1002 and 1003, which mirror rows 2 and 3. None of these rows captures an AIF path gain
        /// delta, unlike the ClassicNarrow entry written by
        /// HighBandNominalPathSystemGainRowChanged.
        /// </summary>
        protected void HighBandNominalPathAlignedSystemGainRowChanged(object sender,
                                                                CalFileChangedEventArgs e)
        {
            int ndx = e.Index;
            if (ndx <= 0)
            {
                return;
            }

            double value = e.Value;

            switch (ndx)
            {
                case 1:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                              IFTypes.Vid)] = value;
                    break;
                case 2:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                              IFTypes.Wideband65)] = value;
                    break;
                case 3:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                              IFTypes.Wideband65,
                                                              true)] = value;
                    break;
                // Row 1002 pairs with row 2 through the plus-1000 offset. It uses the path, IF
                // type and GainType form with no flag.
                case 1002:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                              IFTypes.Wideband65,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                // Row 1003 follows the same pattern as low-band rows 1007 and 1008: the flag true,
                // -1 in the fourth position, and GainType.DBFS.
                case 1003:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                              IFTypes.Wideband65,
                                                              true,
                                                              -1,
                                                              SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
                // The cases are listed out of numeric order. A switch matches by value, so rows 4
                // and 5 are handled the same wherever they appear.
                case 4:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                              IFTypes.UWB160RL)] = value;
                    break;
                case 5:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighbandNominal,
                                                              IFTypes.UWB320RL)] = value;
                    break;
            }
        }
#endregion
#endregion
    }
#endregion
}
//END OF FILE SAGainCompensator.cs
