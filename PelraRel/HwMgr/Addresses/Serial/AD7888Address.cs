/*
 * Configures an AD7888 ADC channel by giving the MuxAdcAddress base its layout, a 12-bit data
 * field at bit 0 and a 3-bit register field at bit 11 in a 16-bit packet, before SetupMasksForData
 * runs.
 */
using System.Threading;

using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr
{
	namespace Addresses.Serial
	{	
		[XmlType("AD7888")]
		[SimulationType(typeof(RamAddress))]
		public class AD7888Address : MuxAdcAddress
		{
			const int MAX_DATA_SPEED = 2000000;

			public AD7888Address(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }
			
			public override void Init()
			{
				base.Init();

                m_DataStart = 0; 
                m_DataWidth = 12;
                m_RegStart = 11;
                m_RegWidth = 3;
                m_RegClearMask = 64767;
                m_RegSetMask = 0;
                m_PacketWidth = 16;
                m_Shift = m_DataStart;
                // Caps the speed at 2000000: a configured 5000000 becomes 2000000, and lower
                // values stay as they are.
                Speed.Value = Speed.Value > MAX_DATA_SPEED ? MAX_DATA_SPEED : Speed.Value;
                SetupMasksForData();
            }
		}
	}
}
