/*
 * Reads the ADS1258 result by sending a fixed 40-clock read command on the serial bus and
 * repeating it until bit 39 of the reply is set or a short timer runs out. A vread wraps that
 * exchange in the same RTCM latch sequence used for single-channel reads: safe state and ADC read
 * before it, then safe state and real-time control after it. Ctrl with function 4 runs only the
 * bus exchange and leaves the latch alone. Writes are not supported.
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
		[XmlType("ADS1258ChannelRead")]
		[SimulationType(typeof(RamAddress))]
		public class ADS1258ChannelReadAddress : SerialAddress
		{
			const byte RealTimeControl = 1;
			const byte SafeState       = 3;
			const byte AdcRead         = 4;
		
			private Latch m_RtcmLatch;
			/// <summary>
			/// The clock count is passed as the transfer length to SetupAddressAndDirection, and
			/// channelReadCmd is the fixed word placed in slot 2 of every read.
			/// </summary>
			private int numTranClks;
			private UInt64 channelReadCmd;
		
			public ADS1258ChannelReadAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle)
			{
				m_RtcmLatch = null;
				numTranClks = 40;
				channelReadCmd   = 0x003000000000;
			}
			public override uint Size { get { return 8; } set { } }
			
			public override AccessType DefaultAccess
			{
				get { return AccessType.ReadOnly; }
			}

			/// <summary>
			/// Only AdcRead (4) is handled, and it returns the 32-bit result cast to int. Any other
			/// function returns 0 and is not passed to base.Ctrl.
			/// </summary>
			public override int Ctrl(int function, ref Object data)
			{
				if (function == AdcRead)
				{
					return (int)readADC(0);
				}
				else
				{
					return 0;
				}
			}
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
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "ADS1258ChannelReadAddress::vread(byte) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential return magnitude loss");
                UInt32 u;
				vread(out u);
				rtrn = (byte)u;
			}
			
			protected override void vread(out UInt16 rtrn)
			{
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "ADS1258ChannelReadAddress::vread(UInt16) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential return magnitude loss");
                UInt32 u;
				vread(out u);
				rtrn = (UInt16)u;
			}
			
			protected override void vread(out UInt32 rtrn)
			{
				rtrn = 0;
				if (m_RtcmLatch == null)
				{
					string latchName = "LO_DB CTRL_RTCM_SELECT" + m_SerialDevice.ExtensionString;
					m_RtcmLatch = HardwareManager.Instance.GetLatch(latchName);
					if (m_RtcmLatch == null)
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "AD1258ChannelReadAddress - Error finding secondary latch: " + latchName);
				}
				// If the RTCM latch cannot be found, the read returns 0 with no bus traffic.
				if (m_RtcmLatch != null)
				{
					m_RtcmLatch.Set(SafeState, false);								// must put into "Safe State" first
					m_RtcmLatch.Set(AdcRead, false);

					rtrn = readADC(rtrn);

					m_RtcmLatch.Set(SafeState, false);								// must put into "Safe State" first
					m_RtcmLatch.Set(RealTimeControl, false);
				}
			}
			
            protected override void vread(out UInt64 rtrn)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "ADS1258ChannelReadAddress::vread(UInt64&) size mismatch");
				UInt32	r;

				vread(out r);
				rtrn = r;
			}


            /// <summary>
            /// The argument is overwritten and has no effect on the result.
            /// </summary>
            private UInt32 readADC(UInt32 rtrn)
            {
                UInt64[] tmpData = new UInt64[3];
                UInt64 ResultVal;

                using (SpieDataBuffer<LongLongPack> DataBuffer = new SpieDataBuffer<LongLongPack>(3))
                {
                    SetupAddressAndDirection(DataBuffer, (ushort)numTranClks, false);

                    DataBuffer.data[2].dataVal = channelReadCmd;

                    SetupHeader(DataBuffer, 3);

                    DelayTimer readTimer = new DelayTimer();

                    readTimer.SetDelay(1);

                    bool timedOut = false;
                    // The timeout is checked before each read, so one more read still happens
                    // after the timer ends. The loop ends early once bit 39 of slot 2 is set. If
                    // ReadWait throws, tmpData keeps its previous contents.
                    do
                    {
                        // check delay timer
                        if (readTimer.DelayDone())
                            timedOut = true;

                        SetupBlockingIo();
                        try
                        {
                            BufferMgr.ReadWait(DataBuffer, DataBuffer.Size, tmpData, (uint)(8 * tmpData.Length), BufferIoCtrl);
                        }

                        catch (Exception exc)
                        {
                            SerialAddressBufferMgr.TimeStampRuntimeError("ADS1258ChannelReadAddress::vread(u32&), " + exc.Message);
                        }

                        ResultVal = tmpData[2];

                        if ((ResultVal & 0x8000000000) != 0)
                            break;
                    }
                    while (!timedOut);
                }

                // Only the low 32 bits are returned, so bit 39 and every bit above 31 are dropped.
                rtrn = (UInt32)ResultVal;

                return rtrn;
            }
		}
	}
}
