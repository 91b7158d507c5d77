/*
 * Configures a multiplexed ADC address by running the base initialization and then setting its own
 * speed cap, bit-field layout and masks. It finishes by deriving the data masks from those values.
 */
using System;
using System.Xml.Serialization;

namespace HwMgr.Addresses.Serial
{
    [XmlType("TLC2543CDW")]
    public class TLC2543CDWAddress : MuxAdcAddress
    {
        private const int MaxDataSpeed = 1000000;

        public TLC2543CDWAddress(HwMgr.Devices.HardwareDevice hdwIn, System.Threading.EventWaitHandle abortHandle)
            : base(hdwIn, abortHandle)
        {
        }
        public override void Init()
        {
            base.Init();
            // Uses the device speed, capped at 1,000,000.
            Speed.Value = Math.Min(DevSpeed, MaxDataSpeed);
            m_DataStart = 4;
            m_DataWidth = 12;
            m_RegStart = 12;
            m_RegWidth = 4;
            // The clear mask zeroes bits 6 to 9, and the set mask forces bits 10 and 11 on.
            m_RegClearMask = 0xfc3f; //  1111110000111111
            m_RegSetMask = 0x0c00; //    0000110000000000
            m_PacketWidth = 16;
            m_Shift = m_DataStart;
            m_PauseCount = 5;
            // Must run last, because it derives the masks from the fields assigned just above.
            SetupMasksForData();
        }
    }
}
