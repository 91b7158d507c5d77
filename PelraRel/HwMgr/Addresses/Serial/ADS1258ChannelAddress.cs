/*
 * Reads one ADS1258 channel by driving latches rather than by sending its own bus packets. A read
 * sets the RTCM select latch to safe state and then to ADC read, and writes the channel's mux
 * words through the register-write latch. It then polls the channel-read latch until the returned
 * channel code matches, and afterwards goes back through safe state to real-time control. Each
 * latch is looked up by name plus the device's extension string on first use and then cached. A
 * failed lookup is logged and tried again on the next call. Writes are not supported.
 */
using System;
using System.Diagnostics;
using System.Threading;

using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using HwMgr.Devices;
using HwMgr.Latches;

namespace HwMgr
{
	namespace Addresses.Serial
	{	
		[XmlType("ADS1258Channel")]
		[SimulationType(typeof(RamAddress))]
		public class ADS1258ChannelAddress : SerialAddress
		{
			const byte RealTimeControl = 1;
			const byte SafeState       = 3;
			const byte AdcRead         = 4;

            private UInt16 m_Channel;
			private Latch m_RtcmLatch;
			private Latch m_ChnSelLatch;
			private Latch m_ReadLatch;

			public ADS1258ChannelAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle)
			{
				m_RtcmLatch = null;
				m_ChnSelLatch = null;
				m_ReadLatch = null;
			}
			public override uint Size { get { return 8; } set { } }
			
			public override AccessType DefaultAccess
			{
				get { return AccessType.ReadOnly; }
			}
			[XmlProperty("chanid")]
			public UInt16 Channel
			{
				get { return m_Channel; }
				set { m_Channel = value; }
			}
			/// <summary>
			/// Writes only raise a debug assertion. Debug.Assert is compiled out of release builds,
			/// so there these overloads do nothing.
			/// </summary>
			protected override void vwrite(byte value, uint bitEnable = 0)
			{
				Debug.Assert(false);
			}
			protected override void vwrite(UInt16 value, uint bitEnable = 0)
			{
				Debug.Assert(false);
			}
			protected override void vwrite(UInt32 value, uint bitEnable = 0)
			{
				Debug.Assert(false);
			}
			protected override void vwrite(UInt64 value, uint bitEnable = 0)
			{
				Debug.Assert(false);
			}

			protected override void vread(out byte rtrn)
			{
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "ADS1258ChannelAddress::vread(byte&) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential return magnitude loss");
                uint	u = 0;
				
				vread(out u);
				rtrn = (byte)u;
			}
			
			protected override void vread(out UInt16 rtrn)
			{
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "ADS1258ChannelAddress::vread(UInt16) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential return magnitude loss");
                UInt32	u = 0;
				
				vread(out u);
				rtrn = (UInt16)u;
			}
			
			protected override void vread(out UInt32 rtrn)
			{
				rtrn = 0;
				// The latch is cached after the first successful lookup; while the field stays
				// null, each read repeats the lookup.
				if (m_RtcmLatch == null)
				{
					string latchName = "LO_DB CTRL_RTCM_SELECT" + m_SerialDevice.ExtensionString;
					m_RtcmLatch = HardwareManager.Instance.GetLatch(latchName);
					if (m_RtcmLatch == null)
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "ADS1258ChannelAddress: Can't find secondary latch - " + latchName);
				}

				// Without the RTCM latch nothing is driven, and the read returns 0.
				if (m_RtcmLatch != null)
				{
					m_RtcmLatch.Set(SafeState, false);								// must put into "Safe State" first
					m_RtcmLatch.Set(AdcRead, false);

					WriteChannelSelect();
					ReadChannelData(out rtrn);

					m_RtcmLatch.Set(SafeState, false);								// must put into "Safe State" first
					m_RtcmLatch.Set(RealTimeControl, false);
				}
			}
			
			protected override void vread(out UInt64 rtrn)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "ADS1258ChannelAddress::vread(UInt64&) size mismatch");
				UInt32	r;

				vread(out r);
				rtrn = r;
			}
			
			private void WriteChannelSelect()
			{
				UInt16 chanSelCtrl;

				if (m_ChnSelLatch == null)
				{
					string latchName = "LO_DB ADC_REG_WRITE" + m_SerialDevice.ExtensionString;
					m_ChnSelLatch = HardwareManager.Instance.GetLatch(latchName);
					if (m_ChnSelLatch == null)
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "ADS1258ChannelAddress: Can't find secondary latch - " + latchName);
				}
				if (m_ChnSelLatch != null)
				{
					// clear MUX.0 - MUX.3
					m_ChnSelLatch.Set(SAFE_REG, false);
					m_ChnSelLatch.Set(RTC_REG, false);
					m_ChnSelLatch.Set(ICMA_REG, false);
					m_ChnSelLatch.Set(ICMB_REG, false);

					// clear Ctrl-MUX.4
					if (m_Channel == 22 || m_Channel == 23)
						m_ChnSelLatch.Set(RTC_LOW_IGMUX_4_MASK, false);

					// Set PGA IPR.0 - IPR.3
					chanSelCtrl = IMUX_REG;
					// Picks the mux word from the channel. Channels 8–15 add
					// DIAG_IN_LOW_IMUX0_MASK plus bit (channel − 8), channels 16–23 add
					// DIAG_IN_HIGH_IMUX0_MASK plus bit (channel − 16), and channels 24–29 add
					// DIAG_CTRL_IMUXP_IPR13_MASK plus bit (channel − 24). Channel 10 gives 0x6000
					// + 0x0400 + 0x4 = 0x6404. Channel 25, or any channel outside 8–29, leaves the
					// bare IMUX_REG 0x6000.
					if (!(m_Channel >= 8 && m_Channel <= 29) || (m_Channel == 25))
					{ /* If channel id or ain disabled, set to safe state */ }
					else if (m_Channel >= 8 && m_Channel <= 15)
					{
						chanSelCtrl += (UInt16)(DIAG_IN_LOW_IMUX0_MASK + (1 << (m_Channel - 8)));
					}
					else if (m_Channel >= 16 && m_Channel <= 23)
					{
						chanSelCtrl += (UInt16)(DIAG_IN_HIGH_IMUX0_MASK + (1 << (m_Channel - 16)));
					}
					else // (m_Channel >= 24 && m_Channel <= 29)
					{
						chanSelCtrl += (UInt16)(DIAG_CTRL_IMUXP_IPR13_MASK + (1 << (m_Channel - 24)));
					}

					// The word is always written, so an out-of-range channel still sends IMUX_REG
					// alone.
					m_ChnSelLatch.Set(chanSelCtrl, false);

					// set the MUX.4 enable bit
					if (m_Channel == 22 || m_Channel == 23)
						m_ChnSelLatch.Set(RTC_HIGH_IGMUX_4_MASK, false);
				}
			}
			
			private void ReadChannelData(out UInt32 rtrn)
			{
				rtrn = 0;
				if (m_ReadLatch == null)
				{
					string latchName = "LO_DB ADC_CHAN_READ" + m_SerialDevice.ExtensionString;
					m_ReadLatch = HardwareManager.Instance.GetLatch(latchName);
					if (m_ReadLatch == null)
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "ADS1258ChannelAddress: Can't find secondary latch - " + latchName);
				}
				if (m_ReadLatch != null)
				{
					DelayTimer	readTimer = new DelayTimer();
					// Polls until bits 24–28 of the latch value equal the channel or the timer set
					// to 1 ends. For 0x8A123456 the field is 0x8A & 0x1F = 10, so channel 10
					// matches and the masked result is 0x123456. A channel above 31 can never
					// match the 5-bit field, so such reads always run to the timeout.
					readTimer.SetDelay(1);
					do
					{
						rtrn = (UInt32)m_ReadLatch.Ctrl(4);							// ctrl should only read the right side of data register

						// if channel matches, leave
						if (((rtrn >> 24) & 0x1f) == m_Channel)
							break;
					}
					while (!readTimer.DelayDone());

					// did we time out...if so, still need to clear the conversion
					if (((rtrn >> 24) & 0x1f) != m_Channel)
					{
						UInt64 tmpVal = 0UL;
						// Uses the ref overload of Ctrl, and its return value replaces the
						// unmatched poll result.
						rtrn = (UInt32)m_ReadLatch.Ctrl(4, ref tmpVal);
					}

					// mask off the RDY bit & channel code
					rtrn &= 0x00ffffff;
				}
			}
			/// <summary>
			/// Register and mask words that WriteChannelSelect writes to the channel-select latch.
			/// The mux words are made by adding one of the masks and a channel bit to IMUX_REG.
			/// </summary>
			const UInt16 SAFE_REG                     = 0x6300;

			const UInt16 RTC_REG                      = 0x6400;

			const UInt16 ICMA_REG                     = 0x6500;

			const UInt16 ICMB_REG                     = 0x6600;

			const UInt16 IMUX_REG                     = 0x6000;

			const UInt16 DIAG_IN_LOW_IMUX0_MASK       = 0x0400;

			const UInt16 DIAG_IN_HIGH_IMUX0_MASK      = 0x0500;

			const UInt16 DIAG_CTRL_IMUXP_IPR13_MASK   = 0x0600;

			const UInt16 RTC_LOW_IGMUX_4_MASK         = 0x610C;

			const UInt16 RTC_HIGH_IGMUX_4_MASK        = 0x6100;
		}
	}
}
