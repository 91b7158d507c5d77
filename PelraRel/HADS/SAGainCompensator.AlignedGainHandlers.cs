using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public partial class SAGainCompensator : GainCompensator
    {
        /// <summary>
        /// Stores one changed cell of the high-band nominal multi-WB system-gain file. Column 1
        /// cells arrive as index 1..3 and column 2 cells as 1001..1003, so the column is the
        /// thousands part of the index. Every entry is keyed on IFTypes.ILF2 with the dual flag
        /// false; only the mode separates the three rows.
        /// </summary>
        protected void HighBandNominalMultWBPathsAlignedSystemGainRowChanged(object sender,
                                                                             CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            // Index 0 and negative indices carry no gain cell and are dropped before the switch.
            // Any other index not listed below is ignored as well.
            if (index <= 0) return;

            switch (index)
            {
                // This is the 1st row, 1st column value of the HighBandNominalMultWBPathsAlignedSystemGain.cal file.
                // This entry is ILF0 for non-digiiter instruments and for dual WB instruments.
                // It is ILF2 for digitiizing single WB instruments.
                case 1:
                    // Row 1 holds the wideband display mode gain, stored as a plain system gain
                    // with no GainType given.
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                false,
                                eModeType.ModeType_WBDisplay)] = value;
                    break;

                // This is the 2nd row, 1st column value of the HighBandNominalMultWBPathsAlignedSystemGain.cal file.
                // This entry is ILF1 for non-digitizing instruments only.  Not needed in digitizing or dual WB
                case 2:
                    // Row 2 is the 24 MHz IF bandwidth mode, under the same path and IF key as row
                    // 1.
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                false,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // This is the 3rd row, 1st column value of the HighBandNominalMultWBPathsAlignedSystemGain.cal file.
                // This entry is ILF2 for non-digitizing instruments and ILF1 for digitizing and dual WB instruments.
                case 3:
                    // Row 3 is the 40 MHz IF bandwidth mode.
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                false,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;

                // This is the 1st row, 2nd column value of the HighBandNominalMultWBPathsAlignedSystemGain.cal file.
                // This entry is ILF0 for non-digiiter instruments and for dual WB instruments.
                // It is ILF2 for digitiizing single WB instruments.
                case 1001:
                    // The second column repeats the three modes with GainType.DBFS. A key without
                    // a GainType and a key with DBFS are separate dictionary entries, so writing
                    // one never overwrites the other.
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                false,
                                eModeType.ModeType_WBDisplay,
                                SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;

                // This is the 2nd row, 2nd column value of the HighBandNominalMultWBPathsAlignedSystemGain.cal file.
                // This entry is ILF1 for non-digitizing instruments only.  Not needed in digitizing or dual WB
                case 1002:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                false,
                                eModeType.ModeType_24MHzBW_IF,
                                SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;

                // This is the 3rd row, 2nd column value of the HighBandNominalMultWBPathsAlignedSystemGain.cal file.
                // This entry is ILF2 for non-digitizing instruments and ILF1 for digitizing and dual WB instruments.
                case 1003:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                false,
                                eModeType.ModeType_40MHzBW_IF,
                                SystemGainDictionaryKey.GainType.DBFS)] = value;
                    break;
            }
        }

        /// <summary>
        /// Fills the same three modes as the non-dual handler, but with the dual flag set to true,
        /// so the two files write disjoint keys. This file has no second column, and 1001..1003
        /// fall through as unhandled.
        /// </summary>
        protected void HighBandNominalMultDualWBPathsAlignedSystemGainRowChanged(object sender,
                                                                                 CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            switch (index)
            {
                // Note:  This "Dual" cal file is ONLY valid for Digitizing single WB instruments.
                //        This is true historicaly, but there is no reason why it should not be true for 
                //        Dual WB instruments as well.
                //        It is left as a historical curiosity.

                // This is the 1st row, 1st column value of the HighBandNominalMultDualWBPathsAlignedSystemGain.cal file.
                // This entry is ILF0 for non-digitizing instruments and for dual WB instruments.
                // It is ILF2 for digitiizing single WB instruments.
                case 1:
                    // The dual flag is the only difference from case 1 of the non-dual handler.
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                true,
                                eModeType.ModeType_WBDisplay)] = value;
                    break;

                // This is the 2nd row, 1st column value of the HighBandNominalMultDualWBPathsAlignedSystemGain.cal file.
                // This entry is ILF1 for non-digitizing instruments only.  Not needed in digitizing or dual WB
                case 2:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                true,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // This is the 3rd row, 1st column value of the HighBandNominalMultDualWBPathsAlignedSystemGain.cal file.
                // This entry is ILF2 for non-digitizing instruments and ILF1 for digitizing and dual WB instruments.
                case 3:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandNominal,
                                IFTypes.ILF2,
                                true,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;
            }
        }

        /// <summary>
        /// Stores the alternate high-band paths. Index 1..4 are column 1 (ILF1), 5..8 column 2
        /// (ILF3) and 9..12 column 3 (ILF2), with one path per row. After that, index 13..15 are
        /// the preamp-presel-bypass path in that same IF order. Index 16..20 are the dual-flag ILF2
        /// gains, 21..25 are ILF6, 26..28 are ILF7 and 29..33 are ILF8.
        /// </summary>
        protected void HighBandAltPathsAlignedSystemGainRowChanged(object sender,
                                                                   CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            switch (index)
            {
                // 1st Row, 1st column will include IQ Out Conversion gain on the digitizing single WB instruments.
                case 1:
                    // Only the ILF1 entries record m_CurrentAifPathGainDelta. That snapshots the
                    // AIF path delta in force when this gain was measured. Other entries for the
                    // same path take no snapshot.
                    m_SystemGains
                        [ // HBP->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF1)] = value;
                    // Overwritten every time row 1 changes, so it always matches the most recent
                    // ILF1 preamp value.
                    m_HighBandPreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd row, 1st column
                case 2:
                    m_SystemGains
                        [ // HBPB->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF1)] = value;
                    m_HighBandPreselBypassSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;

                // 3rd row, 1st column
                case 3:
                    m_SystemGains
                        [ // LNHBN->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF1)] = value;
                    m_lowNoiseHighBandPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 4th row, 1st column
                case 4:
                    m_SystemGains
                        [ // LNPBHBN->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF1)] = value;
                    m_lowNoisePreselBypassHighBandPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd column, 1st row
                case 5:
                    m_SystemGains
                        [ // HBP->ILF3
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF3)] = value;
                    break;

                // 2nd column, 2nd row
                case 6:
                    m_SystemGains
                        [ // HBPB->ILF3
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF3)] = value;
                    break;

                // 2nd column, 3rd row
                case 7:
                    m_SystemGains
                        [ // LNHBN->ILF3
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF3)] = value;
                    break;

                // 2nd column, 4th row
                case 8:
                    m_SystemGains
                        [ // LNPBHBN->ILF3
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF3)] = value;
                    break;

                // 3rd column, 1st row
                case 9:
                    m_SystemGains
                        [ // HBP->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF2)] = value;
                    break;

                // 3rd column, 2nd row
                case 10:
                    m_SystemGains
                        [ // HBPB->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF2)] = value;
                    break;

                // 3rd column, 3rd row
                case 11:
                    m_SystemGains
                        [ // LNHBN->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF2)] = value;
                    break;

                // 3rd column, 4th row
                case 12:
                    m_SystemGains
                        [ // LNPBHBN->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF2)] = value;
                    break;

                // 1st row, 3rd column
                case 13:
                    // This path's ILF1 entry is index 13, not 4, so its AIF delta snapshot also
                    // sits here rather than in the first block.
                    m_SystemGains
                        [ // HBPPB->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF1)] = value;
                    m_HighBandPreampPreselBypassSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd row, 3rd column
                case 14:
                    m_SystemGains
                        [ // HBPPB>ILF3
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF3)] = value;
                    break;

                // 3rd row, 3rd column
                case 15:
                    m_SystemGains
                        [ // HBPPB->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF2)] = value;
                    break;

                // 1st row, 4th column
                case 16:
                    // The third key argument true is the same flag the dual-file handler sets, so
                    // these keys share the dual-flag ILF2 space.
                    m_SystemGains
                        [ // HBP->NonDigWBIFPath
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF2, true)] = value;
                    break;

                // 2nd row, 4th column
                case 17:
                    m_SystemGains
                        [ // HBPB->NonDigWBIFPath
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF2, true)] = value;
                    break;

                // 3rd row, 4th column
                case 18:
                    m_SystemGains
                        [ // LNHBN->NonDigWBIFPath
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF2, true)] = value;
                    break;

                // 4th row, 4th column
                case 19:
                    m_SystemGains
                        [ // LNPBHBN->NonDigWBIFPath
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF2, true)] = value;
                    break;

                // 3rd row, 4th column
                case 20:
                    m_SystemGains
                        [ // HBPPB->NonDigWBIFPath
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF2, true)] = value;
                    break;

                // 1st Row, 5th column
                case 21:
                    m_SystemGains
                        [ // HBP->ILF6
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF6)] = value;
                    break;

                // 2nd row, 5th column
                case 22:
                    m_SystemGains
                        [ // HBPB->ILF6
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF6)] = value;
                    break;

                // 3rd row, 5th column
                case 23:
                    m_SystemGains
                        [ // LNHBN->ILF6
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF6)] = value;
                    break;

                // 4th row, 5th column
                case 24:
                    m_SystemGains
                        [ // LNPBHBN->ILF6
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF6)] = value;
                    break;

                // 5th row, 5th column
                case 25:
                    m_SystemGains
                        [ // HBPPB->ILF6
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF6)] = value;
                    break;

                // 1st Row, 6th column
                case 26:
                    // The ILF7 block keys are preselector-bypass, preamp-presel-bypass and
                    // low-noise presel-bypass. They do not follow the path order used by the other
                    // columns, and the inline tags do not match them either; the key arguments are
                    // what count.
                    m_SystemGains
                        [ // HBP->VSAWB
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF7)] = value;
                    break;

                // 2nd row, 6th column
                case 27:
                    m_SystemGains
                        [ // HBPB->VSAWB
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF7)] = value;
                    break;

                // 3rd row, 6th column
                case 28:
                    m_SystemGains
                        [ // LNHBN->VSAWB
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF7)] = value;
                    break;

                // 1st Row, 7th column
                case 29:
                    // ILF8 goes back to the five-path order used for ILF6.
                    m_SystemGains
                        [ // HBP->PulseBandModeIf
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF8)] = value;
                    break;

                // 2nd row, 7th column
                case 30:
                    m_SystemGains
                        [ // HBPB->PulseBandModeIf
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF8)] = value;
                    break;

                // 3rd row, 7th column
                case 31:
                    m_SystemGains
                        [ // LNHBN->PulseBandModeIf
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF8)] = value;
                    break;

                // 4th row, 7th column
                case 32:
                    m_SystemGains
                        [ // LNPBHBN->PulseBandModeIf
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF8)] = value;
                    break;

                // 5th row, 7th column
                case 33:
                    m_SystemGains
                        [ // HBPPB->PulseBandModeIf
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF8)] = value;
                    break;
            }
        }

        /// <summary>
        /// Keys here match the nominal multi-WB file: ILF2 with the dual flag false, one mode per
        /// row. Each column is one RF path and takes four index slots but uses only three. The 4th,
        /// 8th, 12th and 16th indices are skipped, so they are ignored.
        /// </summary>
        protected void HighBandAltMultWBPathsAlignedSystemGainRowChanged(object sender,
                                                                         CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            switch (index)
            {
                // 1st Row, 1st column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 1:
                    // The inline tags ILF0/1/2 name the row, but the stored key is always ILF2
                    // with a mode.
                    m_SystemGains
                        [ // HBP->ILF0
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF2, false,
                                eModeType.ModeType_WBDisplay)] = value;
                    break;

                // 2nd row, 1st column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 2:
                    m_SystemGains
                        [ // HBP->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF2, false,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // 3rd row, 1st column value includes IQ Out Conversion gain on digitizing single WB instrument.
                case 3:
                    m_SystemGains
                        [ // HBP->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreamp, IFTypes.ILF2, false,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;

                // 1st Row, 2nd column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 5:
                    m_SystemGains
                        [ // HBPB->ILF0
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF2, false,
                                eModeType.ModeType_WBDisplay)] = value;
                    break;

                // 2nd row, 2nd column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 6:
                    m_SystemGains
                        [ // HBPB->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF2, false,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // 3rd row, 2nd column value includes IQ Out Conversion gain on digitizing single WB instrument.
                case 7:
                    m_SystemGains
                        [ // HBPB->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighbandPreselBypass, IFTypes.ILF2, false,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;

                // 1st Row, 3rd column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 9:
                    m_SystemGains
                        [ // LNHBN->ILF0
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF2, false,
                                eModeType.ModeType_WBDisplay)] = value;
                    break;

                // 2nd row, 3rd column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 10:
                    m_SystemGains
                        [ // LNHBN->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF2, false,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // 3rd row, 3rd column value includes IQ Out Conversion gain on digitizing single WB instrument.
                case 11:
                    m_SystemGains
                        [ // LNHBN->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, IFTypes.ILF2, false,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;

                // 1st Row, 4th column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 13:
                    m_SystemGains
                        [ // LNPBHBN->ILF0
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF2, false,
                                eModeType.ModeType_WBDisplay)] = value;
                    break;

                // 2nd row, 4th column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 14:
                    m_SystemGains
                        [ // LNPBHBN->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF2, false,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // 3rd row, 4th column value includes IQ Out Conversion gain on digitizing single WB instrument.
                case 15:
                    m_SystemGains
                        [ // LNPBHBN->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, IFTypes.ILF2, false,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;

                // 1st Row, 5th column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 17:
                    m_SystemGains
                        [ // HBPPB->ILF0
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF2, false,
                                eModeType.ModeType_WBDisplay)] = value;
                    break;

                // 2nd row, 5th column value includes IQ Out Conversion gain on non-digitizing WB instrument.
                case 18:
                    m_SystemGains
                        [ // HBPPB->ILF1
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF2, false,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // 3rd row, 5th column value includes IQ Out Conversion gain on digitizing single WB instrument.
                case 19:
                    m_SystemGains
                        [ // HBPPB->ILF2
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, IFTypes.ILF2, false,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;
            }
        }

        /// <summary>
        /// Stores mechanical-attenuator-bypass path gains. Each path starts on a multiple of ten
        /// (1, 11, 21, 31, 41 and the offset run 14..16 and 24..26). Within a path the order is
        /// ILF1, ILF3, ILF2. There is no index &lt;= 0 guard here; 0 and other unlisted values
        /// simply match no case.
        /// </summary>
        protected void BypassPathSystemGainsRowChanged(object sender,
                                                       CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            switch (index)
            {
                // 1st row, 1st column ILF1 (ext. mixing)
                case 1:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseMechAttenBypass,
                                IFTypes.ILF1)] = value;
                    // As in the alternate-path file, only ILF1 entries snapshot the current AIF
                    // path delta for their path.
                    m_lowNoiseMechAttenBypassPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 1st row, 2nd column ILF 3
                case 2:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseMechAttenBypass,
                                IFTypes.ILF3)] = value;
                    break;

                // 1st row, 3rd column ILF 2
                case 3:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowNoiseMechAttenBypass,
                                IFTypes.ILF2)] = value;
                    break;

                // 2nd row, 1st column ILF 1
                case 11:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowBandMechAttenBypassPreamp,
                                IFTypes.ILF1)] = value;
                    m_lowBandMechAttenBypassPreampPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd row, 2nd column column ILF 3
                case 12:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowBandMechAttenBypassPreamp,
                                IFTypes.ILF3)] = value;
                    break;

                 // 2nd row, 3rd column column ILF 2
                case 13:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowBandMechAttenBypassPreamp,
                                IFTypes.ILF2)] = value;
                    break;

                // 3rd row, 1st column ILF 1
                case 14:
                    // Index 14..16 and 24..26 continue straight after 11..13 and 21..23 rather
                    // than starting a new decade. Keep this in mind before renumbering.
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreamp,
                                IFTypes.ILF1)] = value;
                    m_highBandMechAttenBypassPreampPathDelta = m_CurrentAifPathGainDelta;
                    break;

                 // 3rd row, 2nd column column ILF 3
                case 15:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreamp,
                                IFTypes.ILF3)] = value;
                    break;

                // 3rd row, 3rd column column ILF 2
                case 16:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreamp,
                                IFTypes.ILF2)] = value;
                    break;

                // 1st row, 2nd column ILF 1
                case 21:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowBandMechAttenBypass,
                                IFTypes.ILF1)] = value;
                    m_lowBandMechAttenBypassPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd row, 2nd column ILF 3
                case 22:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowBandMechAttenBypass,
                                IFTypes.ILF3)] = value;
                    break;

                // 3rd row, 2nd column ILF 2
                case 23:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.LowBandMechAttenBypass,
                                IFTypes.ILF2)] = value;
                    break;

                // 1st row, 3rd column ILF 1
                case 24:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypass,
                                IFTypes.ILF1)] = value;
                    m_highBandMechAttenBypassPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd row, 3rd column ILF 3
                case 25:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypass,
                                IFTypes.ILF3)] = value;
                    break;

                // 3rd row, 3rd column ILF 2
                case 26:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypass,
                                IFTypes.ILF2)] = value;
                    break;

                // 1st row, 4th column (and 6th collumn - dual calfile only) ILF 1
                case 31:
                    // Index 31..33 are written by both the single and the dual cal file, per the
                    // column note. Whichever file fires last sets the value.
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreampPreselBypass,
                                IFTypes.ILF1)] = value;
                    m_highBandMechAttenBypassPreampPreselBypassPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd row, 4th column (and 6th column - dual calfile only) ILF 3
                case 32:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreampPreselBypass,
                                IFTypes.ILF3)] = value;
                    break;

                // 3rd row, 4th column (and 6th collumn - dual calfile only) ILF 2
                case 33:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreampPreselBypass,
                                IFTypes.ILF2)] = value;
                    break;

                // 1st row, 5th column ILF 1
                case 41:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreselBypass,
                                IFTypes.ILF1)] = value;
                    m_highBandMechAttenBypassPreselBypassPathDelta = m_CurrentAifPathGainDelta;
                    break;

                // 2nd row, 5th column column ILF 3
                case 42:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreselBypass,
                                IFTypes.ILF3)] = value;
                    break;

                // 3rd row, 5th column ILF 2
                case 43:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreselBypass,
                                IFTypes.ILF2)] = value;
                    break;

            }
        }

        /// <summary>
        /// Low-band nominal gains through the preselector. Index 1..4 map to ILF1, ILF3, ILF2 and
        /// ILF8; only ILF1 snapshots the AIF delta.
        /// </summary>
        protected void RFPreselLowBandNominalPathSystemGainRowChanged(object sender,
                                                                      CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            switch (index)
            {
                // LBN->ILF1
                // 1st Row, 1st column
                case 1:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal,
                                IFTypes.ILF1)] = value;
                    m_LowBandNominalSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;

                // LBN->ILF3
                // 2nd row, 1st column
                case 2:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal,
                                IFTypes.ILF3)] = value;
                    break;

                // LBN->ILF2
                // 3rd row, 1st column
                case 3:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal,
                                IFTypes.ILF2)] = value;
                    break;

                // LBN->ILF8
                // 4th row, 1st column
                case 4:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal,
                                IFTypes.ILF8)] = value;
                    break;
            }
        }

        /// <summary>
        /// Low-band nominal per-mode gains, with the same key pattern as the high-band multi-WB
        /// files (ILF2, dual false, one mode per row).
        /// </summary>
        protected void  RFPreselLowBandNominalMultWBPathsSystemGainRowChanged (object sender, CalFileChangedEventArgs e) 
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            switch (index)
            {
                // LBN->800MHzIF
                // 1st row, 1st column - value includes IQ Out Conversion on single WB non-digitizing instrument.
                case 1:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal,
                                IFTypes.ILF2, false,
                                eModeType.ModeType_WBDisplay)] = value;
                        break;

                // LBN->24MHzIF
                // 2nd row, 1st column - value includes IQ Out Conversion on single WB non-digitizing instrument.
                case 2:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal,
                                IFTypes.ILF2, false,
                                eModeType.ModeType_24MHzBW_IF)] = value;
                    break;

                // LBN->38MHzIF
                // 3rd row, 1st column - value includes IQ Out Conversion on digitizing single WB instrument.
                case 3:
                    m_SystemGains
                        [
                            new SystemGainDictionaryKey(
                                SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal,
                                IFTypes.ILF2, false,
                                eModeType.ModeType_40MHzBW_IF)] = value;
                    break;
            }
        }

        /// <summary>
        /// Every positive index writes the same single field. If the file has several rows, the
        /// last row delivered wins, and its AIF delta snapshot goes with it.
        /// </summary>
        protected void RFPreselLowBandAltPathsSystemGainRowChanged(object sender,
                                                                   CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            m_rfpreselLowBandEAttenSystGainInDB = value;
            m_EAttenSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
        }

        /// <summary>
        /// File rows are 1-based and the list is 0-based, so a row is stored at index - 1. Row 37
        /// (stored index 36) is the single AC-path value and never enters the list.
        /// </summary>
        protected void RFPreselMechAttenMeasuredAttenuationRowChanged(object sender,
                                                                      CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0) return;

            index--;

            double value = e.Value;

            // Special case the AC path since there is only one number for it
            if (index == 36)
            {
                m_rfpMeasuredMechAttenACPathValueInDB = value;
            }
            else if (m_rfpMeasuredMechAttenValueInDB != null)
            {
                // An existing slot is overwritten. Past the end, Insert only succeeds when index
                // equals Count, so rows must first arrive in order from row 1. A gap makes Insert
                // throw ArgumentOutOfRangeException.
                if (index < m_rfpMeasuredMechAttenValueInDB.Count)
                {
                    m_rfpMeasuredMechAttenValueInDB[index] = value;
                }
                else
                {
                    m_rfpMeasuredMechAttenValueInDB.Insert(index, value);
                }
            }

        }

        /// <summary>
        /// Same 1-based to 0-based mapping and append-in-order rule as the mechanical table, but
        /// with no AC-path special case.
        /// </summary>
        protected void RFPreselElecAttenMeasuredAttenuationRowChanged(object sender,
                                                                      CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0) return;

            if (m_rfpMeasuredElecAttenValueInDB != null)
            {
                index--;

                double value = e.Value;

                if (index < m_rfpMeasuredElecAttenValueInDB.Count)
                {
                    m_rfpMeasuredElecAttenValueInDB[index] = value;
                }
                else
                {
                    m_rfpMeasuredElecAttenValueInDB.Insert(index, value);
                }

            }
        }

        /// <summary>
        /// Rows 0 and 1 are not band data, so the first band sits at index 2 and is shifted to 0
        /// before the band lookup. A value of exactly -99999 marks an entry to skip and leaves the
        /// stored delta untouched.
        /// </summary>
        protected void RFPreselConductedDeltaP0RowChanged(object sender,
                                                          CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetConductedBandPathKey(index);

            double deltaP0 = e.Value;
            m_RFPFilterDeltaP0[band] = deltaP0;
        }

        protected void RFPreselDirectPathConductedDeltaP0RowChanged(object sender,
                                                                    CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetConductedBandPathKey(index);

            double deltaP0 = e.Value;
            m_RFPDirectFilterDeltaP0[band] = deltaP0;
        }

        protected void RFPreselDirectPathConductedDeltaP1RowChanged(object sender,
                                                                    CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetConductedBandPathKey(index);

            double deltaP1 = e.Value;
            m_RFPDirectFilterDeltaP1[band] = deltaP1;
        }

        protected void RFPreselConductedDeltaEAttenP0RowChanged(object sender,
                                                                CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetConductedBandPathKey(index);

            double deltaEAttenP0 = e.Value;
            m_RFPFilterDeltaEAttenP0[band] = deltaEAttenP0;
        }

        /// <summary>
        /// Conducted and radiated handlers write the same dictionaries. Only the band key lookup
        /// differs (GetConductedBandPathKey versus GetRadiatedBandPathKey), so those keys must not
        /// collide for the two sets to stay apart.
        /// </summary>
        protected void RFPreselConductedDeltaP1RowChanged(object sender,
                                                          CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetConductedBandPathKey(index);

            double deltaP1 = e.Value;
            m_RFPFilterDeltaP1[band] = deltaP1;
        }


        /// <summary>
        /// Radiated rows use the same skip rule, and the same -99999 sentinel.
        /// </summary>
        protected void RFPreselRadiatedDeltaP0RowChanged(object sender,
                                                               CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetRadiatedBandPathKey(index);

            double deltaP0 = e.Value;
            m_RFPFilterDeltaP0[band] = deltaP0;
        }

        protected void RFPreselRadiatedDeltaEAttenP0RowChanged(object sender,
                                                               CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetRadiatedBandPathKey(index);

            double deltaEAttenP0 = e.Value;
            m_RFPFilterDeltaEAttenP0[band] = deltaEAttenP0;
        }

        protected void RFPreselRadiatedDeltaP1RowChanged(object sender,
                                                         CalFileChangedEventArgs e)
        {
            RFPreselectorBand band;
            int index = e.Index;
            if (index <= 1) return;
            if (e.Value == -99999d) return;
            index -= 2;
            band = BandPathHashKey.GetRadiatedBandPathKey(index);

            double deltaP1 = e.Value;
            m_RFPFilterDeltaP1[band] = deltaP1;
        }

        /// <summary>
        /// Only row 1 is used; every other index is ignored.
        /// </summary>
        protected void RFPreselSecondRfGainOffsetRowChanged(object sender,
                                                            CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index == 1)
            {
                double value = e.Value;
                m_rfpresel2ndInputOffsetInDB = value;
            }
        }

        /// <summary>
        /// The index and value are passed straight through, index 0 included, and
        /// BuildRFPreselInputPath updates both tables by reference.
        /// </summary>
        protected void RFPreselSystemGainTempSlopeRowChanged(object sender,
                                                             CalFileChangedEventArgs e)
        {
            int index = e.Index;

            double value = e.Value;
            BandPathHashKey.BuildRFPreselInputPath(index, value, ref m_dRFPreselSystemGainTempSlopeHT, ref m_RFPreselSystemGainTempSlopeHT);
        }

        /// <summary>
        /// Index 0 is stored under the key "DateTime" rather than as a band path, so this table
        /// holds the file timestamp alongside the slopes.
        /// </summary>
        protected void RFPreselBypassRf2SystemGainTempSlopeRowChanged(object sender,
                                                            CalFileChangedEventArgs e)
        {
            int index = e.Index;

            double value = e.Value;
            string path;
            if (index == 0)
            { 
                path = "DateTime";
            }
            else
            {
                path = BandPathHashKey.BuildBandPathHashKey(index); // equivalent to an entry in the DigIfInputPathHt.cal file            
            }

            m_RFPreselBypassRf2SystemGainTempSlopeHT[path] = value;
        }

        /// <summary>
        /// The indices step by 4 per row (1, 5, 13), so row 3 (index 9) and every other column are
        /// ignored.
        /// </summary>
        protected void ExtMixIFParametersRowChanged(object sender,
                                                    CalFileChangedEventArgs e) 
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            switch (index)
            {
                // ExtMixIFParameters 1st row
                case 1:
                    {m_NBIF_VarAtten = value;}break;

                // ExtMixIFParameters 2nd row
                case 5:
                    {m_MBIF_VarAtten = value;}break;

                // ExtMixIFParameters 4th row
                case 13:
                    {m_XWBIF_VarAtten = value;}break;
            }
        }

        /// <summary>
        /// Only the first value of the 140 IF file is used.
        /// </summary>
        protected void ExtMix140IFParametersRowChanged(object sender, 
            CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            if (index <= 0) return;

            switch (index)
            {
                // NormalBandIfconversion 140IF
                case 1:
                    { m_WBIF_VarAtten = value; }break;
            }
        }

        /// <summary>
        /// Each group of three indices shares one offset key: target, then minimum, then maximum.
        /// For example, index 7 gives 7 / 3 = 2, so the key is 300, and 7 % 3 = 1 selects the
        /// minimum setting.
        /// </summary>
        protected void ExtMixAifAttenRowChanged(object sender,
                                                CalFileChangedEventArgs e)
        {
            int index = e.Index;
            // The value is truncated toward zero to an int; for example 12.9 becomes 12.
            int value = (int)e.Value;
            int offset = 0;

            switch (index / 3)
            {
                case 0: offset = 322;  break;
                case 1: offset = 250;  break;
                case 2: offset = 300;  break;
                case 3: offset = 750; break;
                case 4: offset = 877; break;
            }

            // Index 15 and above, and negative indices, leave offset at 0. They are dropped here
            // because 0 is never a valid key.
            if (offset == 0) return;

            switch (index % 3)
            {
                case 0:
                    m_ExtMixAifAttenTargets[offset] = value;
                    break;
                case 1:
                    m_ExtMixAifMinSettings[offset] = value;
                    break;
                case 2:
                    m_ExtMixAifMaxSettings[offset] = value;
                    break;
            }
        }
    }
}
