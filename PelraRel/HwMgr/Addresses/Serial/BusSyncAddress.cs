/*
 * Acts as a bus synchronisation point: every read or write sends one command word with a blocking
 * WriteWait. Ctrl maps a fixed set of function codes onto BufferMgr buffer control and I/O-control
 * transfers, and hands any other code to the base. Reads always report 1.
 */
using System;
using System.Threading;

using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr
{
	namespace Addresses.Serial
	{	
		[XmlType("BusSync")]
		[SimulationType(typeof(RamAddress))]
		[SimulationPropertySet("InitialValue", 1u)]
		public class BusSyncAddress : SerialAddress
		{
			/// <summary>
			/// The abort handle argument is not passed on; the base receives null.
			/// </summary>
			public BusSyncAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, null) { }
       	
			public override AccessType DefaultAccess
			{
				get
				{ 
					return AccessType.ReadWrite;
				}
			}
			public override int Ctrl(int function, ref Object data)
			{
				// stat starts as the function code, so the enable and disable cases return the
				// code itself, while the bytes-used case returns BufferMgr.BytesUsed().
				int		stat = function;
				
				switch ((UInt32)function)
				{
				case 0x0D040001 :
					BufferMgr.EnableBuffer();
					break;
					
				case 0x0D040002 :
					BufferMgr.DisableBuffer();
					break;

				case 0x0D040003 :
					stat = BufferMgr.BytesUsed();
					break;

				// Read codes pass data as the output of IoCtrlWait with the byte count given here
				// (212, 2 or 4). Write codes pass data as the input with 4 bytes.
				case 0x0022A000 :
					stat = readIlbCtrl(function, ref data, 212);
					break;

				case 0x0022A018 :
				case 0x0022A01C :
					stat = writeIlbCtrl(function, data, 4);
					break;

				case 0x0022A020 :				
				case 0x0022A024 :				
				case 0x0022A028 :
					stat = writeIlbCtrl(function, data, 4);
					break;

				case 0x0022602C :
				case 0x00226030 :
				case 0x00226034 :
					stat = readIlbCtrl(function, ref data, 2);
					break;

				case 0x00226038 :
					stat = readIlbCtrl(function, ref data, 4);
					break;

				default :
					stat = base.Ctrl(function, ref data);
					break;
				}
				return stat;
			}
			/// <summary>
			/// The value is ignored; every write just performs the blocking sync transfer.
			/// </summary>
			protected override void vwrite(byte value, uint bitEnable = 0)
			{
				doBlockedIo();
			}
			
			protected override void vwrite(UInt16 value, uint bitEnable = 0)
			{
				doBlockedIo();
			}
			
            protected override void vwrite(UInt32 value, uint bitEnable = 0)
			{
				doBlockedIo();
			}
			
            protected override void vwrite(UInt64 value, uint bitEnable = 0)
			{
				doBlockedIo();
			}
			
			protected override void vread(out byte rtrn)
			{
				// doBlockedIo always returns true, so reads yield 1 even when the transfer threw
				// and only an error was logged.
				if (doBlockedIo())
					rtrn = 1;
				else
					rtrn = 0;
			}
			
			protected override void vread(out UInt16 rtrn)
			{
				if (doBlockedIo())
					rtrn = 1;
				else
					rtrn = 0;
			}
			
            protected override void vread(out UInt32 rtrn)
			{
				if (doBlockedIo())
					rtrn = 1;
				else
					rtrn = 0;
			}
			
            protected override void vread(out UInt64 rtrn)
			{
				if (doBlockedIo())
					rtrn = 1;
				else
					rtrn = 0;
			}
			
			/// <summary>
			/// Sends a one-word buffer with command 0x080E and zero data. Exceptions are logged and
			/// not rethrown.
			/// </summary>
			private bool doBlockedIo()
			{
				using (SpieDataBuffer<WordPack> dataBuffer = new SpieDataBuffer<WordPack>(1))
				{
					dataBuffer.data[0].cmdVal  = 0x080E;
					dataBuffer.data[0].dataVal = 0;
				
					SetupHeader(dataBuffer, 1);
					
					SetupBlockingIo();
					try
					{ BufferMgr.WriteWait(dataBuffer, dataBuffer.Size, BufferIoCtrl); }

					catch (Exception exc)
					{ SerialAddressBufferMgr.TimeStampRuntimeError("BusSyncAddress::doBlockedIo, " + exc.Message); }
				}
				return true;
			}
			
			/// <summary>
			/// Returns the status from IoCtrlWait, or 0 if it threw; writeIlbCtrl behaves the same
			/// way.
			/// </summary>
			private int readIlbCtrl(int function, ref Object data, uint bytes)
			{
				int		stat = 0;
				
				SetupBlockingIo();
				try
				{ stat = BufferMgr.IoCtrlWait((uint)function, null, 0, data, bytes, BufferIoCtrl); }

				catch (Exception exc)
				{ SerialAddressBufferMgr.TimeStampRuntimeError("BusSyncAddress::readIlbCtrl, " + exc.Message); }
				
				return stat;
			}
			
			private int writeIlbCtrl(int function, Object data, uint bytes)
			{
				int		stat = 0;
				
				SetupBlockingIo();
				try
				{ stat = BufferMgr.IoCtrlWait((uint)function, data, bytes, null, 0, BufferIoCtrl); }

				catch (Exception exc)
				{ SerialAddressBufferMgr.TimeStampRuntimeError("BusSyncAddress::writeIlbCtrl, " + exc.Message); }
				
				return stat;
			}
		}
	}
}
