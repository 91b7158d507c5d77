/*
 * Programs the front-end signal path by packing per-field values into two composite words, one for
 * the switch latches and one for the amplifier-control latches, and writing each word at once
 * through SWAll and AmplifierCtrlAAll. Bind must run before any other call so that every PackLatch
 * is attached to the hardware manager. SetPathPreAmp writes the preamp latches directly and
 * records matching bit patterns in two fields. SetPathSwitch picks a per-band table pair and hands
 * it to SetLatchesWithTwoArrays, which merges those recorded patterns with the table values
 * through SetLatchesWithArray and CalcLatchValue. Amplifier bits are written inverted, so a 1 in a
 * table or pattern ends up as a 0 bit in hardware.
 */
using System;
using HwMgr;

namespace HADS
{   
    public class FESwitch : LogicalMeasHW
    {

        #region Private Fields
        /// <summary>
        /// Raw bit pattern ORed into the amplifier word before SetLatchesWithTwoArrays inverts it;
        /// SetPathPreAmp sets it to 0, 2 or 3.
        /// </summary>
        private byte m_nPreAmpValue = 0;
        /// <summary>
        /// Raw bit pattern ORed into the switch word by SetLatchesWithTwoArrays; SetPathPreAmp sets
        /// it to 0, 4 or 6.
        /// </summary>
        private byte m_nPreSwitchValue = 0;

        /// <summary>
        /// Last band passed to SetPathSwitch; it starts as InvalidBand so the same-band check never
        /// skips the first real call.
        /// </summary>
        private MixFreqBandRouteSelectEnum m_curRouteBond = MixFreqBandRouteSelectEnum.InvalidBand;

        private double m_dCenterFreq;
        #endregion


        #region Properties
        public double CenterFrequency
        {
            get { return m_dCenterFreq; }
            set { m_dCenterFreq = value; }
        }
        #endregion

        #region PackStruct
        /// <summary>
        /// Each field latch supplies a mask and shift into the composite switch word, and SWAll
        /// writes the whole word; the 19 switch-table entries follow this order with SWAll left
        /// out.
        /// </summary>
        public PackLatch SW1, SW2_3, SW4_5, SW6, SW7, SW8, SW9_11, SW10, SW12, SW13,
            SW14_15, SW16, SW17, SW18, SW19, SW20, SW22, SW23, SW24, SWAll;
        /// <summary>
        /// Amplifier-table entries map in SetLatchesWithArray's order (A1, A2_3, A4, A5, A6, A7
        /// through A12), which differs from this declaration order at A5 and A6.
        /// </summary>
        public PackLatch AmplifierCtrlA1, AmplifierCtrlA2_3, AmplifierCtrlA4, AmplifierCtrlA6, AmplifierCtrlA5, AmplifierCtrlA7,
            AmplifierCtrlA8, AmplifierCtrlA9, AmplifierCtrlA10, AmplifierCtrlA11, AmplifierCtrlA12, AmplifierCtrlAAll;
        #endregion

        #region HW functions

        /// <summary>
        /// Must complete before Init or any path call, since those write through these latches.
        /// </summary>
        public override void Bind(HardwareManager hdMgr)
        {
            SW1.Bind(hdMgr); SW2_3.Bind(hdMgr); SW4_5.Bind(hdMgr); SW6.Bind(hdMgr); SW7.Bind(hdMgr); SW8.Bind(hdMgr);
            SW9_11.Bind(hdMgr); SW10.Bind(hdMgr); SW12.Bind(hdMgr); SW13.Bind(hdMgr); SW14_15.Bind(hdMgr); SW16.Bind(hdMgr);
            SW17.Bind(hdMgr); SW18.Bind(hdMgr); SW19.Bind(hdMgr); SW20.Bind(hdMgr); SW22.Bind(hdMgr); SW23.Bind(hdMgr);
            SW24.Bind(hdMgr); SWAll.Bind(hdMgr);

            AmplifierCtrlA1.Bind(hdMgr); AmplifierCtrlA2_3.Bind(hdMgr); AmplifierCtrlA4.Bind(hdMgr); AmplifierCtrlA6.Bind(hdMgr);
            AmplifierCtrlA5.Bind(hdMgr); AmplifierCtrlA7.Bind(hdMgr); AmplifierCtrlA8.Bind(hdMgr); AmplifierCtrlA9.Bind(hdMgr); AmplifierCtrlA10.Bind(hdMgr);
            AmplifierCtrlA11.Bind(hdMgr); AmplifierCtrlA12.Bind(hdMgr); AmplifierCtrlAAll.Bind(hdMgr);
        }

        public override void Init()
        {
            // Writes all twelve amplifier bits high, the same idle word SetLatchesWithTwoArrays
            // writes first; under the inverted encoding this flags no amplifier.
            AmplifierCtrlAAll.Set((uint)0x0fff, false);
        }

        public void SetPathSwitch(MixFreqBandRouteSelectEnum band, double dFirstLoFreq)
        {
            // Compared against the first LO frequency after it is divided by 1,000,000; only bands
            // 5 and 9 consult it.
            int freqThreshold = 17500;

            // Skips reprogramming when the band is unchanged, except for UWBand5 and UWBand9,
            // whose tables also depend on dFirstLoFreq and so must be re-evaluated on every call.
            if ((m_curRouteBond == band) && (band != MixFreqBandRouteSelectEnum.UWBand5) && (band != MixFreqBandRouteSelectEnum.UWBand9))
                return;
              
            // Example: 18,000,000,000 becomes 18000, which exceeds 17500 and picks the first table
            // for bands 5 and 9; exactly 17500 picks the second.
            dFirstLoFreq = dFirstLoFreq / 1000000;
            // Recorded before the switch, so a band with no case is still remembered, and a repeat
            // call with that band returns early.
            m_curRouteBond = band;

            // Each case pairs a 19-entry switch table with an 11-entry amplifier table; -1 leaves
            // that field untouched, keeping only whatever the recorded preamp pattern put there.
            // Every table here has -1 for SW2_3, SW4_5, AmplifierCtrlA1 and AmplifierCtrlA2_3,
            // which leaves those four fields to SetPathPreAmp.
            switch (band)
            {
                case MixFreqBandRouteSelectEnum.RFBand0:
                    int[] switchValuesBand0 = new int[] { 0, -1, -1, 1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 0, 1, 3, -1, -1, -1 };
                    int[] amplifierValuesBand0 = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, 1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand0, amplifierValuesBand0);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand1:
                    int[] switchValuesBand1 = new int[] { 0, -1, -1, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, 1, 0, 2, 0, 0, -1 };
                    int[] amplifierValuesBand1 = new int[] { -1, -1, -1, -1, -1, -1, 1, 1, -1, -1, -1 };
                    SetLatchesWithTwoArrays(switchValuesBand1, amplifierValuesBand1);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand2:
                    int[] switchValuesBand2 = new int[] { 1, -1, -1, -1, 1, 3, -1, 0, 1, -1, -1, 0, 0, 2, 1, 3, 0, 1, 1 };
                    int[] amplifierValuesBand2 = new int[] { -1, -1, 1, -1, -1, -1, -1, 1, -1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand2, amplifierValuesBand2);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand3:
                    int[] switchValuesBand3 = new int[] { 1, -1, -1, -1, 1, 2, -1, 1, 1, -1, -1, 0, 0, 2, 1, 3, 0, 1, 1 };
                    int[] amplifierValuesBand3 = new int[] { -1, -1, 1, -1, -1, -1, -1, 1, -1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand3, amplifierValuesBand3);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand4:
                    int[] switchValuesBand4 = new int[] { 1, -1, -1, -1, 1, 0, -1, -1, 1, 1, -1, 1, 0, 2, 1, 3, 0, 1, 1 };
                    int[] amplifierValuesBand4 = new int[] { -1, -1, -1, 1, -1, -1, -1, 1, -1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand4, amplifierValuesBand4);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand5:
                    // Above 17500 the band-5 route differs only in the SW22, SW23 and SW24 entries
                    // and flags AmplifierCtrlA10 instead of AmplifierCtrlA9.
                    if (dFirstLoFreq > freqThreshold)
                    {
                        int[] switchValuesBand5_1 = new int[] { 1, -1, -1, -1, 1, 1, -1, -1, 1, 0, -1, 1, 0, 2, 1, 3, 1, -1, 0 };
                        int[] amplifierValuesBand5_1 = new int[] { -1, -1, -1, 1, -1, -1, -1, -1, 1, -1, 1 };
                        SetLatchesWithTwoArrays(switchValuesBand5_1, amplifierValuesBand5_1);
                    }
                    else
                    {
                        int[] switchValuesBand5_2 = new int[] { 1, -1, -1, -1, 1, 1, -1, -1, 1, 0, -1, 1, 0, 2, 1, 3, 0, 1, 1 };
                        int[] amplifierValuesBand5_2 = new int[] { -1, -1, -1, 1, -1, -1, -1, 1, -1, -1, 1 };
                        SetLatchesWithTwoArrays(switchValuesBand5_2, amplifierValuesBand5_2);
                    }
                    break;
                case MixFreqBandRouteSelectEnum.UWBand6:
                    int[] switchValuesBand6 = new int[] { 1, -1, -1, -1, 1, -1, 1, -1, 0, -1, -1, 2, 0, 2, 1, 3, 1, -1, 0 };
                    int[] amplifierValuesBand6 = new int[] { -1, -1, -1, -1, 1, -1, -1, -1, 1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand6, amplifierValuesBand6);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand7:
                    int[] switchValuesBand7 = new int[] { 1, -1, -1, -1, 1, -1, 0, -1, 0, -1, -1, 2, 0, 2, 1, 3, 1, -1, 0 };
                    int[] amplifierValuesBand7 = new int[] { -1, -1, -1, -1, 1, -1, -1, -1, 1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand7, amplifierValuesBand7);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand8:
                    int[] switchValuesBand8 = new int[] { 1, -1, -1, -1, 0, -1, -1, -1, -1, -1, 0, 3, 0, 2, 1, 3, 1, -1, 0 };
                    int[] amplifierValuesBand8 = new int[] { -1, -1, -1, -1, -1, 1, -1, -1, 1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand8, amplifierValuesBand8);
                    break;
                case MixFreqBandRouteSelectEnum.UWBand9:
                    // Same split as band 5: the two tables differ in SW22 to SW24 and in flagging
                    // AmplifierCtrlA10 above the threshold versus AmplifierCtrlA9 at or below it.
                    if (dFirstLoFreq > freqThreshold)
                    {
                        int[] switchValuesBand9_1 = new int[] { 1, -1, -1, -1, 0, -1, -1, -1, -1, -1, 1, 3, 0, 2, 1, 3, 1, -1, 0 };
                        int[] amplifierValuesBand9_1 = new int[] { -1, -1, -1, -1, -1, 1, -1, -1, 1, -1, 1 };
                        SetLatchesWithTwoArrays(switchValuesBand9_1, amplifierValuesBand9_1);
                    }
                    else
                    {

                        int[] switchValuesBand9_2 = new int[] { 1, -1, -1, -1, 0, -1, -1, -1, -1, -1, 1, 3, 0, 2, 1, 3, 0, 1, 1 };
                        int[] amplifierValuesBand9_2 = new int[] { -1, -1, -1, -1, -1, 1, -1, 1, -1, -1, 1 };
                        SetLatchesWithTwoArrays(switchValuesBand9_2, amplifierValuesBand9_2);
                    }
                    break;
                case MixFreqBandRouteSelectEnum.UWBand10:
                    int[] switchValuesBand10 = new int[] { 1, -1, -1, -1, 0, -1, -1, -1, 0, -1, 2, 3, 0, 2, 1, 3, 1, -1, 0 };
                    int[] amplifierValuesBand10 = new int[] { -1, -1, -1, -1, -1, 1, -1, -1, 1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand10, amplifierValuesBand10);
                    break;
                case MixFreqBandRouteSelectEnum.RFBand11:
                    int[] switchValuesBand11 = new int[] { 1, -1, -1, -1, 0, -1, -1, -1, -1, -1, 3, 3, 0, 2, 1, 3, 1, -1, 0 };
                    int[] amplifierValuesBand11 = new int[] { -1, -1, -1, -1, -1, 1, -1, -1, 1, -1, 1 };
                    SetLatchesWithTwoArrays(switchValuesBand11, amplifierValuesBand11);
                    break;
                // Bands without a case, including InvalidBand, write nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// ORs one field into a composite word: it gets the latch's mask and shift, truncates the
        /// mask to 32 bits, keeps only the masked bits of setValue and shifts them into place.
        /// Example: mask 0x3, shift 4 and setValue 2 give 0x20, while setValue 5 is cut to 1 and
        /// gives 0x10. Because it only ORs, it cannot clear bits, so callers must start from a
        /// zeroed word.
        /// </summary>
        public uint CalcLatchValue(UInt32 nVlaue, int setValue, PackLatch latch)
        {
            UInt64 mask_2 = 0;
            UInt32 temp = 0;
            UInt32 mask_3 = 0;
            latch.GetShiftAndMask(out mask_2, out temp);
            UInt32 mask = (UInt32)mask_2;
            mask_3 = ((uint)setValue & mask) << (byte)temp;
            return (nVlaue | mask_3);
        }

        /// <summary>
        /// First puts both amplifier latches at 1 and both switch latches at 0 and clears the
        /// patterns, then drives the chosen route's latches the other way and records matching
        /// patterns. The patterns reach the composite words only on the next
        /// SetLatchesWithTwoArrays, so call this before SetPathSwitch. SetPathSwitch returns early
        /// on an unchanged band, so a later preamp change is not folded into the full words until
        /// the band changes.
        /// </summary>
        public void SetPathPreAmp(FESignalRoute.PreampRouteSelectEnum preampRoute)
        {
            // Sets the RouteSelect Latch to the pre-amp route.
            m_nPreAmpValue = 0;
            m_nPreSwitchValue = 0;


            AmplifierCtrlA1.Set((Byte)1, false);
            AmplifierCtrlA2_3.Set((Byte)1, false);
            SW2_3.Set((Byte)0, false);
            SW4_5.Set((Byte)0, false);

            switch (preampRoute)
            {
                // Preamp drives A1, A2_3, SW2_3 and SW4_5 and records patterns 3 and 6;
                // RFPreampOnly drives only A2_3 and SW4_5 and records 2 and 4.
                case FESignalRoute.PreampRouteSelectEnum.Preamp:

                    m_nPreAmpValue = 3;
                    AmplifierCtrlA1.Set((Byte)0, false);
                    AmplifierCtrlA2_3.Set((Byte)0, false);

                    m_nPreSwitchValue = 6;
                    SW2_3.Set((Byte)1, false);
                    SW4_5.Set((Byte)1, false);

                    break;
                case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                    m_nPreAmpValue = 2;
                    AmplifierCtrlA2_3.Set((Byte)0, false);

                    m_nPreSwitchValue = 4;
                    SW4_5.Set((Byte)1, false);

                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Writes the idle words first, then builds each composite word from zero as the preamp
        /// pattern ORed with the table fields, and writes that word whole. The amplifier word is
        /// inverted and masked to 12 bits, so every flagged field ends up as zero bits.
        /// </summary>
        public void SetLatchesWithTwoArrays(int[] switchValues, int[] amplifierValues)
        {
            SWAll.Set(0, false);                        // Sets all switch bits to 0.
            AmplifierCtrlAAll.Set(0x0fff, false);       // Sets all amplifier control bits to 1.

            UInt32 value;

            value = 0;             //Clear All.
            value |= m_nPreSwitchValue;     // Set the select route latch to the pre amp route.
            // Index 1 selects the 19-entry switch mapping; a table of any other length adds
            // nothing beyond the preamp pattern.
            value = SetLatchesWithArray(1, value, switchValues);
            SWAll.Set(value, false);

            value = 0;             //Clear All.
            value |= m_nPreAmpValue;
            value = SetLatchesWithArray(2, value, amplifierValues);
            // Example: amplifier pattern 3 with no table bits writes 0x0fff & ~3 = 0x0ffc.
            AmplifierCtrlAAll.Set(0x0fff & (~value), false);
        }

        /// <summary>
        /// Folds a table into nVlaue: index 1 maps 19 entries onto the switch latches, index 2 maps
        /// 11 entries onto the amplifier latches, each through CalcLatchValue, skipping -1 entries.
        /// A wrong-length table or any other index returns nVlaue unchanged rather than failing. A
        /// null table with index 1 or 2 throws when its Length is read.
        /// </summary>
        public uint SetLatchesWithArray(int index, UInt32 nVlaue, int[] switchValue)
        {

            switch (index)
            {
                case 1:
                    if (switchValue.Length == 19)
                    {
                        if (switchValue[0] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[0], SW1);
                        if (switchValue[1] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[1], SW2_3);
                        if (switchValue[2] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[2], SW4_5);
                        if (switchValue[3] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[3], SW6);
                        if (switchValue[4] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[4], SW7);
                        if (switchValue[5] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[5], SW8);
                        if (switchValue[6] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[6], SW9_11);
                        if (switchValue[7] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[7], SW10);
                        if (switchValue[8] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[8], SW12);
                        if (switchValue[9] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[9], SW13);
                        if (switchValue[10] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[10], SW14_15);
                        if (switchValue[11] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[11], SW16);
                        if (switchValue[12] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[12], SW17);
                        if (switchValue[13] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[13], SW18);
                        if (switchValue[14] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[14], SW19);
                        if (switchValue[15] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[15], SW20);
                        if (switchValue[16] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[16], SW22);
                        if (switchValue[17] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[17], SW23);
                        if (switchValue[18] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[18], SW24);
                    }
                    break;
                case 2:
                    if (switchValue.Length == 11)
                    {
                        if (switchValue[0] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[0], AmplifierCtrlA1);
                        if (switchValue[1] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[1], AmplifierCtrlA2_3);
                        if (switchValue[2] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[2], AmplifierCtrlA4);
                        // Entry 3 maps to A5 and entry 4 to A6.
                        if (switchValue[3] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[3], AmplifierCtrlA5);
                        if (switchValue[4] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[4], AmplifierCtrlA6);
                        if (switchValue[5] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[5], AmplifierCtrlA7);
                        if (switchValue[6] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[6], AmplifierCtrlA8);
                        if (switchValue[7] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[7], AmplifierCtrlA9);
                        if (switchValue[8] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[8], AmplifierCtrlA10);
                        if (switchValue[9] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[9], AmplifierCtrlA11);
                        if (switchValue[10] != -1) nVlaue = CalcLatchValue(nVlaue, switchValue[10], AmplifierCtrlA12);
                    }
                    break;
                default:
                    break;
            }
            return nVlaue;
        }

        #endregion
    }
}
