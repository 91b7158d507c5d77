using System;
using System.Collections;
using System.Diagnostics;
using System.IO;

using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS
{
	/// <summary>
	/// Summary description for RadiatedFilterControl revision 3
	/// The radiated filter is actually the various RFPF's, removed
	/// from the mainframe and put into two separate covers, sort of
	/// a kit form.
	/// </summary>
	public class RadiatedFilterControlRev3 : RadiatedFilterControl
	{

		#region Structures
		/// <summary>
		/// Each chunk holds one 32-bit word read from the firmware file in the platform byte order.
		/// </summary>
		protected struct DataChunk
		{
			public Int32 Data
			{
				get;
				set;
			}
		}
		#endregion
		#region Enums
		protected enum ProgramSupport
		{
			/// <summary>
			/// IsProgramable compares this value against the control code version.
			/// </summary>
			FirstProgramableVersion = 3
		}
		#endregion
		#region members

		public Latch			RFPreselRadVarStepAttLatch;
		Hashtable				m_rfPreselVarStepAttenTbl;

		RFPreselectorBand		filterBandSelect = new RFPreselectorBand();
		BasicSwitch				m_radiatedPreampSwitch;

		public Latch			RFPreselRadFilterSelectLatch;
		public Latch			RFPreselRadHopRamModeSelectLatch;
		public Latch			RFPreselRadDiagModeSelectLatch;

		double					m_rfPreselRadVarStepAtt;
		bool					m_rfPreselRadPreampOn;
		bool					m_rfPreselFilterHopRamMode;
		bool					m_rfPreselDiagMode;

		public EepromLatch		PFBJTAGioPort;
		public Latch			PFBFpgaCodeRev;

		public Latch			FPGA_CFM_Address;
		public Latch			FPGA_CFM_WriteData;
		public Latch			FPGA_CFM_ReadData;
		public Latch			FPGA_CFM_Control;
		public Latch			FPGA_CFM_Status;

		#endregion
		#region methods
		public RadiatedFilterControlRev3()
		{
			PhysicsTrace.Trace(TraceEventType.Information,
				"Constructing RadiatedFilterControlRev3 object");
			
			m_rfPreselVarStepAttenTbl = new Hashtable();
		}
		#region Properties
		/// <summary>
		/// Broad-Band RF Filter property: Select a filter band to pass incoming
		/// RF energy
		/// </summary>
		public override RFPreselectorBand BandSelect
		{
			set
			{
				// This relies on the inequality defined by RFPreselectorBand. An equal band is not
				// rewritten to the latch.
				if ( value != filterBandSelect )
				{
					filterBandSelect = value;
					switch(filterBandSelect.EnumeratedValue)
					{
						case RFPresel_BandLockEnum.Band2_8to3_2GHz:
							RFPreselRadFilterSelectLatch.Set(1, false);
							break;
						case RFPresel_BandLockEnum.Band3_1to3_4GHz:
							RFPreselRadFilterSelectLatch.Set(2, false);
							break;
						case RFPresel_BandLockEnum.Band3_3to3_8GHz:
							RFPreselRadFilterSelectLatch.Set(3, false);
							break;
						case RFPresel_BandLockEnum.Band3_7to4_2GHz:
							RFPreselRadFilterSelectLatch.Set(4, false);
							break;
						case RFPresel_BandLockEnum.Band4_1to4_6GHz:
							RFPreselRadFilterSelectLatch.Set(5, false);
							break;
						case RFPresel_BandLockEnum.Band4_5to5_5GHz:
							RFPreselRadFilterSelectLatch.Set(6, false);
							break;
						case RFPresel_BandLockEnum.Band5_2to6_0GHz:
							RFPreselRadFilterSelectLatch.Set(7, false);
							break;
						case RFPresel_BandLockEnum.Band5_8to6_6GHz:
							RFPreselRadFilterSelectLatch.Set(8, false);
							break;
						case RFPresel_BandLockEnum.Band6_4to7_4GHz:
							RFPreselRadFilterSelectLatch.Set(9, false);
							break;
						case RFPresel_BandLockEnum.Band7_2to8_0GHz:
							RFPreselRadFilterSelectLatch.Set(10, false);
							break;
						case RFPresel_BandLockEnum.Band7_6to8_4GHz:
							RFPreselRadFilterSelectLatch.Set(11, false);
							break;
						case RFPresel_BandLockEnum.Band8_0to8_8GHz:
							RFPreselRadFilterSelectLatch.Set(12, false);
							break;
						case RFPresel_BandLockEnum.Band8_5to9_0GHz:
							RFPreselRadFilterSelectLatch.Set(13, false);
							break;
						case RFPresel_BandLockEnum.Band9_0to9_5GHz:
							RFPreselRadFilterSelectLatch.Set(14, false);
							break;
						case RFPresel_BandLockEnum.Band9_3to10_0GHz:
							RFPreselRadFilterSelectLatch.Set(15, false);
							break;
						case RFPresel_BandLockEnum.Band9_8to10_6GHz:
							RFPreselRadFilterSelectLatch.Set(16, false);
							break;
						// Band3_3to3_9GHz maps to code 18 and Band10_4to11_0GHz to code 17, so the
						// codes do not follow the case order.
						case RFPresel_BandLockEnum.Band3_3to3_9GHz:
							RFPreselRadFilterSelectLatch.Set(18, false);
							break;
						case RFPresel_BandLockEnum.Band10_4to11_0GHz:
							RFPreselRadFilterSelectLatch.Set(17, false);
							break;

						default:
							// An unlisted band writes code 0.
							RFPreselRadFilterSelectLatch.Set(0, false);
							break;

					}
				}
			}
			get
			{
				return filterBandSelect;
			}

		}



		/// <summary>
		/// Broad-band RF Preselector property: Preamplifier is on
		/// or off
		/// </summary>
		public bool RFPreselFilterPreampState
		{
			set
			{
				if (value != m_rfPreselRadPreampOn)
				{
					m_rfPreselRadPreampOn = value;
					if (m_rfPreselRadPreampOn)
					{
						m_radiatedPreampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
					}
					else
					{
						m_radiatedPreampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
					}
					// The preamp switch is given 20 µs to settle after each state change.
					HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
				}
			}
			get
			{
				return m_rfPreselRadPreampOn;
			}
		}

		/// <summary>
		/// Broad-Band Preselector property, the setting of the
		/// 8-bit (0.25 dB/bit) variable step attenuator
		/// </summary>
		public double RFPreselVarStepAtt
		{
			set
			{
				// This rejects any value that is not a multiple of 0.25, before clamping. For
				// example, 1.1 throws, while 40 is accepted and then clamped to 31.75.
				if ( Math.Ceiling(value/.25) != value/.25)
				{
					throw new ArgumentException
						("RFPreselFilterControl::set_RFPreselVarStepAtt: "
						+ "Invalid input. It has to be in 0.25 precision");
				}
				else
				{
					if (value > 31.75)
					{
						value = 31.75;
					}
					if (value < 0)
					{
						value = 0;
					}
					double runningValue = 0;
					double tmpValue = 0;
					double[] pwr2Table={0.25, 0.5, 1.0, 2.0, 4.0, 8.0, 16.0};
					tmpValue = value;
					// This is a greedy power-of-two decomposition, giving bit i for weight
					// 0.25·2^i. For example, 5.75 gives 4+1+0.5+0.25, which is bits 4, 2, 1 and 0,
					// so 0x17. At most 7 bits are used, and 31.75 gives 0x7F.
					for (int i = pwr2Table.Length - 1; i > -1; i--)
					{
						if ( Math.Floor(tmpValue/pwr2Table[i]) > 0)
						{
							tmpValue = tmpValue - (Math.Floor(tmpValue/pwr2Table[i])*pwr2Table[i]);
							runningValue = runningValue +  ((int)Math.Pow(2, i) );
						}
					}
					// The cache comparison uses the clamped value, so an out-of-range request that
					// clamps to the current setting writes nothing.
					if (value != m_rfPreselRadVarStepAtt)
					{
						m_rfPreselRadVarStepAtt = value;
						int tmpLatchValue = FlipMsbLsbBits((int)runningValue);
						RFPreselRadVarStepAttLatch.Set(tmpLatchValue, false);
						HadsHardwareSettling.Instance.QueueSettlingTimeuSec(0);
					}
				}
			}
			get
			{
				return m_rfPreselRadVarStepAtt;
			}

		}

		/// <summary>
		/// <para>Broad-Band LO "Ramming" property: Flag to enable/disable Hop Speed 
		/// Optimization by pre-selecting the high portion of the flat
		/// filter band, this is where the Lower Filter cross-fades to
		/// the higher frequency filter - ergo ramming.</para>
		/// <para>Enable LO HOP FRAM MODE when "ON"</para>
		/// </summary>
		public bool RFPreselFilterHopRamMode
		{
			set
			{
				// m_sync forces a rewrite even when the value is unchanged.
				if ((m_rfPreselFilterHopRamMode != value) || (m_sync))
				{
					// If the latch is missing, the cached value is left untouched, and the getter
					// keeps reporting the old state.
					if (RFPreselRadHopRamModeSelectLatch != null)
					{
                        m_rfPreselFilterHopRamMode = value;
						int tmpInt;
						tmpInt = value ? 1 : 0;
						RFPreselRadHopRamModeSelectLatch.Set(tmpInt, false);
                    }
				}
			}
			get
			{
				return m_rfPreselFilterHopRamMode;
			}
		}

		/// <summary>
		/// <para>Broad-Band LO diagnostic mode property: Enable/disable
		/// ability to switch diagonastics RF Input</para>
		/// <para>Enable LO DIAGNOSTIC MODE when "ON"</para>
		/// </summary>
		public bool RFPreselDiagMode
		{
			set
			{
				if ((m_rfPreselDiagMode != value) || (m_sync))
				{
					if (RFPreselRadDiagModeSelectLatch != null)
					{
						m_rfPreselDiagMode = value;
						int tmpInt;
						tmpInt = value ? 1 : 0;
						RFPreselRadDiagModeSelectLatch.Set(tmpInt, false);
					}
				}
			}


			get
			{
				return m_rfPreselDiagMode;
			}
		}



        public override UInt16 ControlCodeVersion
        {
            get
            {
                UInt16 controlCodeVer = 0;
                // An absent or unbound revision latch reports version 0.
                if (PFBFpgaCodeRev != null && PFBFpgaCodeRev.Bound)
                {
                    PFBFpgaCodeRev.Get(ref controlCodeVer);
                }
                return controlCodeVer;
            }
        }
        #endregion

		/// <summary>
		/// Bind this object to the system hardware
		/// </summary>
		/// <param name="hwMgr">the hardware manager of this instrument</param>
		public override void Bind( HardwareManager hwMgr )
		{
			// Get the preamp device reference
			m_radiatedPreampSwitch =
				hwMgr.GetHardware("RadiatedPreampSwitch") as BasicSwitch;
			// get the Rev3 Latch Pathway hardware objects
			if (RFPreselRadHopRamModeSelectLatch != null)
			{
				RFPreselRadHopRamModeSelectLatch.Bind(hwMgr);
			}
			RFPreselRadDiagModeSelectLatch.Bind(hwMgr);
			RFPreselRadVarStepAttLatch.Bind(hwMgr);
			RFPreselRadFilterSelectLatch.Bind(hwMgr);
            
			PFBFpgaCodeRev.Bind(hwMgr);
			// The ILB controller is fetched after the latches are bound. IsProgramable requires
			// both this controller and PFBJTAGioPort to be bound.
			PFBJTAGioPort.Bind(hwMgr);

			// Instead of the wrapped (non-ILB-capable) controls
			//	Get the underlying ILB control
			m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;


			FPGA_CFM_Address.Bind(hwMgr);
			FPGA_CFM_WriteData.Bind(hwMgr);
			FPGA_CFM_ReadData.Bind(hwMgr);
			FPGA_CFM_Control.Bind(hwMgr);
			FPGA_CFM_Status.Bind(hwMgr);
		}


		/// <summary>
		/// Initialize this objects properties to default values - called
		/// by object monitor when the instrument goes from Standby to Operating
		/// </summary>
		public override void Init()
		{
			// Only the cached values are reset, and no hardware is written except the preamp
			// switch, which is opened to match its cached value. The next set of a value equal to
			// the default, such as 0 dB, is therefore skipped even if the hardware differs.
			m_rfPreselRadVarStepAtt = 0;
			m_rfPreselRadPreampOn = false;
			if (m_radiatedPreampSwitch != null)
			{
				m_radiatedPreampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
				HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
			}
			m_rfPreselFilterHopRamMode = false;
			m_rfPreselDiagMode = false;
		}

		/// <summary>
		/// Perform the required transposition on the LSB and MSB so that the
		/// filter switch control P-bits work
		/// </summary>
		/// <param name="attenuationValue">value to flip about</param>
		/// <returns>flipped value</returns>
		private int FlipMsbLsbBits(int attenuationValue)
		{
			UInt16 returnValue = 0;
			int valueBit = 0;

			// Bit i moves to bit 15−2i, which places the data on odd bits in reversed order. For
			// example, 0x01 becomes 0x8000, 0x02 becomes 0x2000, and 0x7F becomes 0xAAA8.
			for (int i = 0; i < 8; i++)
			{
				valueBit = attenuationValue & 1 << i;
				returnValue |= (UInt16)(valueBit << (15 - (2 * i)));
			}
			return returnValue;
		}

		/// <summary>
		/// Perform a check on whether the SA instrument is programmable
		/// given the state of the tuning attributes
		/// </summary>
		/// <returns></returns>
		public override bool IsProgramable()
		{
			bool isProgramable = false;

			if (m_BusCtrl != null)
			{
				isProgramable =
					(
					(ProgramableControlCode != 0x200) &&
				   (m_BusCtrl.JTAGcapable() == true) &&
				   (PFBJTAGioPort.Bound) &&
				   (ProgramableControlCode >= (int)ProgramSupport.FirstProgramableVersion)
				);
			}
			return isProgramable;
		}

		public override void UpdateAssembly(string srcFile)
		{
			if (!srcFile.EndsWith(".rpd"))
			{
				throw new Exception("Wrong FPGA file extension");
			}

			// load a file
			System.Collections.Generic.List<DataChunk> dataChunks;
			// The whole file is loaded before any device command is issued, so a read error leaves
			// the device untouched.
			if (!GenerateDataChunksBinaryParsed(srcFile, out dataChunks))
			{
				throw new Exception("Could not parse file into data chunks");
			}

			// Poke at Data - read FIFO not equal, write FIFO empty, read FIFO empty
			int	cfmStatus = 0;
			int FIFOValue = 0;

			int	address = 0;

			// start programming the control value..this will 'protect' the first 2 entries (autoincrementing address is protected)
			FPGA_CFM_Control.Set(0x03, false);

			// wait for ready state
			do
			{
				FPGA_CFM_Status.Get(ref cfmStatus);
			} while (cfmStatus != 0xFC);

			foreach(DataChunk data in dataChunks)
			{
				try
				{
					// read data - set 'new' address and data, this will autoincrement the control counter.
					// this method pokes at each address twice meaning the garbage byte at address 0 will 
					// be 'fenced' the 2nd protected when we get around to it.
					FPGA_CFM_Address.Set(address, false);
					FPGA_CFM_WriteData.Set(data.Data, false);
					// Addresses are word indices that start at 0 and rise by one for each 32-bit
					// chunk.
					address++;

					// signifies a 'write' must single shot it to increment
					FPGA_CFM_Control.Set(0x02, false);

					// wait for ready state
					do
					{
						FPGA_CFM_Status.Get(ref cfmStatus);
					} while (cfmStatus != 0xFC);

					// signifies a 'read' must single shot it to increment for read
					FPGA_CFM_Control.Set(0x01, false);

					// wait for ready state
					do
					{
						FPGA_CFM_Status.Get(ref cfmStatus);
					} while (cfmStatus != 0xFC);

					FPGA_CFM_ReadData.Get(ref FIFOValue);
					if (FIFOValue != data.Data)
					{
						Debug.Fail("RPD data mismatch");
						throw new Exception("RPD data mismatch");
					}
				}
				catch (Exception e)
				{
					// An exception on one word is caught and rethrown, which stops the update and
					// reports the failure to the caller.
					string rpdUpdateFailureMessage = e.Message;
					throw;
				}
			}
		}

        protected static bool GenerateDataChunksBinaryParsed(string srcFile, out System.Collections.Generic.List<DataChunk> dataChunks)
        {
            dataChunks = null;

            // double write works, don't bother doing consecutive store
            // Also, the Reads are causing serious timing errors, don't bother doing rolling CRC check
            // so, just load all of the file into the data chunk.
            using (FileStream srcStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BinaryReader reader = new BinaryReader(srcStream);

                dataChunks = new System.Collections.Generic.List<DataChunk>();

                // This assumes the file length is a multiple of 4. A trailing partial word makes
                // ReadInt32 throw EndOfStreamException, which propagates out because true is only
                // returned on success.
                while (reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    dataChunks.Add(new DataChunk { Data = reader.ReadInt32() });
                }
            }

            return true;
        }


		public override string UpdateFormat()
		{
			// The extension is given without a dot, whereas UpdateAssembly checks for ".rpd".
			return("rpd");
		}
		#endregion
	}
}
