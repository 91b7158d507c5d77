/*
 * Extends the preselector control with an FPGA code-revision readout, in-system reprogramming of
 * the FPGA's flash, and a flag that blocks DC-offset DAC writes during alignment. Bind adds the
 * code-revision, JTAG and flash-command latches plus the bus controller found by Suffix.
 * IsProgramable decides whether the board qualifies for update. UpdateAssembly reads an .rpd file
 * as 32-bit words through GenerateDataChunksBinaryParsed, then writes and verifies each word at
 * consecutive flash addresses, polling the status latch between commands. Init repeats the Rev4
 * sequence and then clears the alignment flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace HADS
{
    public class RFPreselInputControlRev5 : RFPreselInputControlRev4
    {
        #region Protected Structures

        /// <summary>
        /// Holds one 32-bit word of the .rpd image, as read by BinaryReader.ReadInt32.
        /// </summary>
        protected struct DataChunk
        {
            public int Data { get; set;}
        }

        #endregion

        #region Protected enumerators

        /// <summary>
        /// Lowest ProgramableControlCode that IsProgramable accepts.
        /// </summary>
        protected enum ProgSupport
        {
            FirstProgramableVersion = 5
        }
        #endregion

        #region members

        /// <summary>
        /// Holds the last value actually written to the DC-offset DAC; it stays unchanged while
        /// alignment blocks writes.
        /// </summary>
        int m_DACDCOffsetWriteUpdateDAC;

        /// <summary>
        /// While true, DCOffsetDACWriteUpdateDAC drops every assignment. It is set through
        /// SetDCOffsetDACAlign and cleared at the end of Init.
        /// </summary>
        private bool m_DoDCOffsetAlign;

        #endregion

        #region external objects

        /// <summary>
        /// Bus controller for this board's Suffix; while it is null, IsProgramable returns false.
        /// </summary>
        protected ILBControl m_BusCtrl = null;

        #endregion

        #region Control latch objects

        /// <summary>
        /// IsProgramable requires this JTAG port to be bound.
        /// </summary>
        public EepromLatch INBJTAGioPort;
        public Latch INBFpgaCodeRev;
        //  Return a code rev for this assembly firmware
        public Latch FPGA_CFM_Address;
        //  The proposed address word to be clocked into the target device
        public Latch FPGA_CFM_WriteData;
        //  Data to be be progammed into the Flash memory
        public Latch FPGA_CFM_ReadData;
        //  readback latch, the flash memory contents
        public Latch FPGA_CFM_Control;
        //  For writing command opcodes to the serial controller.
        public Latch FPGA_CFM_Status;
        //  status registers for control

        #endregion

        #region Constructor
        public RFPreselInputControlRev5()
        {
            // housekeeping
            m_WBSynthesizerFrequency = 0.0;
        }
        #endregion Constructor

        #region Properties
        public override int DCOffsetDACWriteUpdateDAC
        {
            get { return m_DACDCOffsetWriteUpdateDAC; }
            set
            {
                // A value is accepted only when the DAC is bound and alignment is off. Otherwise
                // it is dropped, the getter keeps the old value and no settle is queued.
                if ((null != DACDCOffsetWriteUpdateDAC) && (!m_DoDCOffsetAlign))
                {
                    DACDCOffsetWriteUpdateDAC.CurrentDacValue = value;
                    m_DACDCOffsetWriteUpdateDAC = value;
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);
                }
            }
        }

        public override ushort ControlCodeVersion
        {
            get {
                // 0 is returned both for a real revision 0 and when the revision latch is missing
                // or unbound.
                ushort retVal = 0;

                if( ( null != INBFpgaCodeRev ) && INBFpgaCodeRev.Bound == true )
                {
                    INBFpgaCodeRev.Get( ref retVal);
                }

                return retVal;
            }
        }

        #endregion

        #region IBindableHardware Member Functions
        public override void Bind(HardwareManager hwMgr)
        {

            m_rfpCalSignalSwitch = hwMgr.GetHardware("RFPreselCalSignalSwitch") as BasicSwitch;

            m_conductedOverloadDacLatch = hwMgr.GetHardware("ConductedOverloadDacLatch") as Dac12Bit;

            m_radiatedOverloadDacLatch = hwMgr.GetHardware("RadiatedOverloadDacLatch") as Dac12Bit;

            Reset_OVLD_Conducted.Bind(hwMgr);

            Reset_OVLD_Radiated.Bind(hwMgr);

            InterruptsStatusLatch.Bind(hwMgr);

            SRQ_StatusLatch.Bind(hwMgr);

            InterruptsEnableLatch.Bind(hwMgr);

            SRQ_EnableLatch.Bind(hwMgr);

            InterruptsClearLatch.Bind(hwMgr);

            DDSPowerUpLatch.Bind(hwMgr);

            DDSResetLatch.Bind(hwMgr);

            DDSControlFunction1.Bind(hwMgr);

            DDSControlFunction2.Bind(hwMgr);

            DDSFrequencyTuning.Bind(hwMgr);

            DDSIOUpdate.Bind(hwMgr);

            WBSynthesizerEnableLatch.Bind(hwMgr);

            WBSynthesizerRFOutputLatch.Bind(hwMgr);

            WBSynthesizerControl5.Bind(hwMgr);

            WBSynthesizerControl4.Bind(hwMgr);

            WBSynthesizerControl3.Bind(hwMgr);

            WBSynthesizerControl2.Bind(hwMgr);

            WBSynthesizerControl1.Bind(hwMgr);

            WBSynthesizerControl0.Bind(hwMgr);

            DACDCOffsetSoftwareDataReset.Bind(hwMgr);

            DACDCOffsetSoftwareFullReset.Bind(hwMgr);

            DACDCOffsetControl.Bind(hwMgr);

            DACDCOffsetWriteUpdateDAC = hwMgr.GetHardware("DACDCOffsetWriteUpdateDAC") as Dac12Bit;

            INBFpgaCodeRev.Bind( hwMgr );

            // External
            INBJTAGioPort.Bind(hwMgr);

            // Looked up by Suffix and cast with 'as', so it is null if the manager returns nothing
            // of that type.
            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;

            FPGA_CFM_Address.Bind( hwMgr );

            FPGA_CFM_WriteData.Bind( hwMgr );

            FPGA_CFM_ReadData.Bind( hwMgr );

            FPGA_CFM_Control.Bind( hwMgr );

            FPGA_CFM_Status.Bind( hwMgr );
        }
        #endregion

        #region IBindableHardware Member Functions
        public override void Init()
        {
            m_InterruptErrorRegister = new bool[3];

            m_PreviousInterruptErrorRegister = new bool[3];

            m_sync = true;

            // set all according to what operation the App intends
            WBSynthesizerPowerOn = false;

            DDSPowerOn = true;
            DDSPowerOn = false;

            DisableInterrupts();

            ConfigureDCOffsetDAC();

            m_sync = false;

            m_sync = false;
            // Cleared only after ConfigureDCOffsetDAC has run, so if alignment was left on before
            // a repeated Init, the 2048 write in that call is dropped.
            m_DoDCOffsetAlign = false;
        }
        #endregion IBindableHardware Member Functions

        #region IRFPreselInputControl Member Functions
        public override void ConfigureDCOffsetDAC()
        {
            DACDCOffsetSoftwareFullReset.Set(0);
            DACDCOffsetControl.Set(0x0228); // the lower 4 bits are not don't cares
            // Subject to the alignment gate in DCOffsetDACWriteUpdateDAC: while alignment is on,
            // this mid-scale write does not reach the DAC.
            DCOffsetDACWriteUpdateDAC = 2048;
        }

        public override void SetDCOffsetDACAlign(bool doAlign)
        {
            // Only records the flag; it takes effect at the next DC-offset DAC assignment.
            m_DoDCOffsetAlign = doAlign;
        }
        #endregion

        #region extended features, FPGA programmable controlcode

        public override bool IsProgramable()
        {
            bool retVal = false;

            // Every condition must hold: a bus controller, a code other than 1024, a JTAG-capable
            // bus, a bound JTAG port and a code of at least 5. Example: code 4 on a capable bus
            // gives false, code 5 gives true.
            if (null != m_BusCtrl)
            {
                if ( ProgramableControlCode != 1024 )
                {
                    retVal = m_BusCtrl.JTAGcapable() && (INBJTAGioPort.Bound && (ProgramableControlCode >= (int)ProgSupport.FirstProgramableVersion));
                }
            }

            return retVal;
        }

        /// <summary>
        /// The extension check is a case-sensitive suffix match, so 'image.RPD' is rejected before
        /// the file is opened.
        /// </summary>
        public override void UpdateAssembly(string srcFile)
        {
            // types of file
            if (!srcFile.EndsWith(".rpd"))
            {
                throw new Exception("Wrong FPGA file extension");
            }

            List<DataChunk> dataChunks = null;

            // Parse out the RPD data chunks to write
            if (!GenerateDataChunksBinaryParsed(srcFile, out dataChunks))
            {
                throw new Exception("Could not parse file into data chunks");
            }

            int   readback = 0;
            int   address = 0;
            int   inp_data = 0;

            // Control value 3 is issued once before any word is written, and the status latch is
            // then polled until it reads 0xfc.
            FPGA_CFM_Control.Set(3);

            // wait till cycle finished
            while(true)
            {
                FPGA_CFM_Status.Get( ref readback );
                if(readback==0xfc)
                {
                    break;
                }
            }

            // Words go to addresses 0, 1, 2 and on, in file order. For each word the address and
            // data are set, control 2 is issued and awaited, then control 1 is issued and awaited,
            // and finally the word is read back.
            foreach (var dataChunk in dataChunks)
            {
                try
                {
                    FPGA_CFM_Address.Set(address);
                    FPGA_CFM_WriteData.Set(dataChunk.Data);
                    address = address + 1;

                    FPGA_CFM_Control.Set(2);

                    // wait till cycle finished
                    while(true)
                    {
                        FPGA_CFM_Status.Get( ref readback );
                        if(readback==0xfc)
                        {
                            break;
                        }
                    }

                    FPGA_CFM_Control.Set(1);

                    while(true)
                    {
                        FPGA_CFM_Status.Get( ref readback );
                        if(readback==0xfc)
                        {
                            break;
                        }
                    }

                    // The read-back must equal the written word exactly. The first mismatch ends
                    // the update, and words at earlier addresses stay written.
                    FPGA_CFM_ReadData.Get(ref inp_data);
                    if (inp_data != dataChunk.Data)
                    {
                        // A mismatch triggers a debug assertion and stops programming with an exception.
                        Debug.Fail("RPD data mismatch");
                        throw new Exception("RPD data mismatch");
                    }
                }
                catch(Exception e)
                {
                    string errmess=e.Message;
                    // 'throw;' rethrows the original exception with its stack trace, so the caller
                    // sees the failure raised inside the loop.
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the whole file as consecutive little-endian 32-bit integers. An empty file gives
        /// an empty list, so UpdateAssembly writes nothing after its first command. A length not
        /// divisible by 4 makes ReadInt32 throw EndOfStreamException on the last partial word, and
        /// open failures also surface as exceptions. Whenever the method returns, it returns true.
        /// </summary>
        protected static bool GenerateDataChunksBinaryParsed(string srcFile, out List<DataChunk> dataChunks)
        {
            dataChunks = null;

            using (FileStream fs = new FileStream(srcFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BinaryReader br = new BinaryReader(fs);
                dataChunks = new List<DataChunk>();

                while (br.BaseStream.Position != br.BaseStream.Length)
                {
                    dataChunks.Add(new DataChunk() { Data = br.ReadInt32() });
                }
            }

            return true;
        }

        /// <summary>
        /// Matches the extension UpdateAssembly requires, without the leading dot.
        /// </summary>
        public override string UpdateFormat()
        {
            return "rpd";
        }

        #endregion
    }
}
