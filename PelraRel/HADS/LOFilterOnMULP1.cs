/*
 * Drives the LO filter (RF band switch) through two latches that each take 16 bits of one 32-bit
 * setting. Bind fills the inherited value map with one setting per segment index from 0 through
 * 21, records that index range, then binds both latches. The hardware counts as valid only when
 * both latches report bound. SetRouteLOFilter later splits a given setting across the two latches.
 * Both public latch fields must be assigned before Bind, since Bind calls Bind on each of them.
 */
using System;

using PelraRel.Physics;

namespace HADS
{
    public class LOFilterOnMULP1 : LOFilterOnFrontEnd
    {
        public Latch MULCtrlLowLatch;
        public Latch MULCtrlHighLatch;

        /// <summary>
        /// Masks and shifts that split a 32-bit setting into a low and a high 16-bit latch word.
        /// </summary>
        private static class MULSwitchValues
        {
            public const UInt32 FilterLowBits  = 0x0000FFFF;
            public const UInt32 FilterHighBits = 0xFFFF0000;
            public const UInt32 AttCtrlBits    = 0x00000000;
            
            public const byte FilterLowShift = 0;
            public const byte FilterHighShift = 16;
            public const byte AttCtrlShift = 0;
        }

        public LOFilterOnMULP1()
        {
        }

        /// <summary>
        /// Receives services (Hardware, Network datapath) from the HW Manager
        /// </summary>
        /// <param name="hwMgr">the Hardware Manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // This hex map is used by the Band Switch to enable the VCO to be swept.
            m_ValueMap.Add(0, 0x5165AB69);
            m_ValueMap.Add(1, 0x51659362);
            m_ValueMap.Add(2, 0x51659362);
            m_ValueMap.Add(3, 0x51658363);
            m_ValueMap.Add(4, 0x2C69192);
            m_ValueMap.Add(5, 0x25E9192);
            m_ValueMap.Add(6, 0x27E8193);
            m_ValueMap.Add(7, 0x6A45D94);
            m_ValueMap.Add(8, 0x2C7A999);
            m_ValueMap.Add(9, 0x2C79192);
            m_ValueMap.Add(10, 0x2C79192);
            m_ValueMap.Add(11, 0x2779192);
            m_ValueMap.Add(12, 0x2778193);
            m_ValueMap.Add(13, 0x2778193);
            m_ValueMap.Add(14, 0x6A0A59D);
            m_ValueMap.Add(15, 0x6A0A59D);
            m_ValueMap.Add(16, 0x6A0A59D);
            m_ValueMap.Add(17, 0x6C9BD98);
            m_ValueMap.Add(18, 0x6A0A59D);
            m_ValueMap.Add(19, 0x6A0A59D);
            m_ValueMap.Add(20, 0x6C9AD99);
            m_ValueMap.Add(21, 0x6C9AD99);

            // These bounds equal the lowest and highest keys added to the map above.
            m_MaxSegIndex = 21;
            m_MinSegIndex = 0;
            MULCtrlLowLatch.Bind(hwMgr);
            MULCtrlHighLatch.Bind(hwMgr);
            // False if either latch failed to bind.
            m_ValidHardware = MULCtrlLowLatch.Bound && MULCtrlHighLatch.Bound;
        }

        /// <summary>
        /// Sets the PreFilter(RF Band Switch) depending on the latch setting
        /// </summary>
        /// <param name="latchSetting">setting passed in from the calculation </param>
        protected override void SetRouteLOFilter(uint latchSetting)
        {
            uint valueToSet = 0x00;
            // For a setting of 0x12345678, the low latch gets 0x5678 and the high latch gets
            // 0x1234.
            valueToSet = (latchSetting & MULSwitchValues.FilterLowBits) >> MULSwitchValues.FilterLowShift;
            MULCtrlLowLatch.Set(valueToSet, false);
            valueToSet = (latchSetting & MULSwitchValues.FilterHighBits) >> MULSwitchValues.FilterHighShift;
            MULCtrlHighLatch.Set(valueToSet, false);
        }
    }
}
