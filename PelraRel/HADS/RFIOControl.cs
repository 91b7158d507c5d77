using System;
using PelraRel.Physics;
using HwMgr;
using HwMgr.Latches;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HADS
{
    /// <summary>
    /// Routes the receiver input and source output through a four-bit switch word. Bits 0-1 select
    /// the source and bits 2-3 select the receiver. Uses RFIORF when the hardware manager provides
    /// one, else its own latches.
    /// </summary>
    public class RFIOControl : LogicalMeasHW
    {
        public Latch m_RfioCSwitchCtrlLatch;
        public Latch m_RfioCSdaOutLatch;
        public Latch m_RfioCSclOutLatch;
        public Latch m_RfioCSdaInLatch;
        public Latch m_RfioCSclInLatch;
        public Latch m_RfioCCdcRdyLatch;

        /// <summary>
        /// All four switch bits, value 15. It is also reused as a switch word in
        /// ComputeRfioSetting.
        /// </summary>
        private const uint mc_HopRamAllEnable = (1 << 0) + (1 << 1) + (1 << 2) + (1 << 3);
        private const uint mc_HopRamSourceEnable = (1 << 0) + (1 << 1);
        private const uint mc_HopRamReceiverEnable = (1 << 2) + (1 << 3);

        private const double mc_NominalRfInGain = -6.0;

        // The value (per Wavepath) when the RFIO switch is configured for "RF IN + 30 dB OUT  --> RFIO1"
        public double DefaultRfioGain;

        protected HardwareStatistics m_hardwareStatistics;
        private RFIORF m_RFIORF;


        /// <summary>
        /// Switch words 0..15, equal to receiver bits &lt;&lt; 2 plus source bits. Names ending in
        /// N appear to be alternates that ComputeRfioSetting remaps.
        /// </summary>
        public static class RfioPathEnum
        {
            public const uint RfioPathInRfInOutRfio1 = 0;
            public const uint RfioPathInRfInOutRfOutN = 1;
            public const uint RfioPathInRfInOutRfio2N = 2;
            public const uint RfioPathInRfInOutRfOutN1 = 3;
            public const uint RfioPathInRfInOutRfio1N = 4;
            public const uint RfioPathInRfInOutRfOutN2 = 5;
            public const uint RfioPathInRfInOutRfio2 = 6;
            public const uint RfioPathInRfInOutRfOut = 7;
            public const uint RfioPathInRfio2OutRfio1 = 8;
            public const uint RfioPathInRfio2OutRfOut = 9;
            public const uint RfioPathInRfio2OutRfio2 = 10;
            public const uint RfioPathInRfio2OutRfOutN = 11;
            public const uint RfioPathInRfio1OutRfio1 = 12;
            public const uint RfioPathInRfio1OutRfOutN = 13;
            public const uint RfioPathInRfio1OutRfio2 = 14;
            public const uint RfioPathInRfio1OutRfOut = 15;
        };

        // Constructor
        public RFIOControl()
        {
            // Log
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing RFIOControl object");
        }

        public QUAVIRIXSourceRFIO CurrentSourcePathOut
        {
            get
            {
                // Get Source output setting
                QUAVIRIXSourceRFIO result = QUAVIRIXSourceRFIO.RFO_1;
                // Source codes 1 and 3 both read back as RFIO1.
                switch (RfioSwitchCtrl & 3u) // mask with 0b0011 to keep only the source bits
                {
                    case  0: result = QUAVIRIXSourceRFIO.RFOutN; break;
                    case  1:
                    case  3: result = QUAVIRIXSourceRFIO.RFIO1; break;
                    case  2: result = QUAVIRIXSourceRFIO.RFIO2; break;
                }
                return result;
            }
        }

        public SignalInput CurrentReceiverPathIn
        {
            get
            {
                // Get Receiver input setting
                SignalInput result = SignalInput.RFOutN;
                // Receiver codes 0 and 1 both read as RFOutN. The shift assumes the word has no
                // bits above bit 3.
                switch (RfioSwitchCtrl >> 2)
                {
                    case 0:
                    case 1: result = SignalInput.RFOutN; break;
                    case 2: result = SignalInput.RFIO2; break;
                    case 3: result = SignalInput.RFIO1; break;
                }
                return result;
            }
        }


        public double NominalRfioGainIndB
        {
            get
            {
               return DefaultRfioGain;
            }
        }

        public uint RfioSwitchCtrl
        {
            get
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    return m_RFIORF.RfioRfSwitchCtrl;
                }
                else
                {
                    // Used only when Bind found no RFIORF; the latch must already be bound.
                    return (uint) m_RfioCSwitchCtrlLatch.Value;
                }
            }
            set
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    m_RFIORF.RfioRfSwitchCtrl = value;
                }
                else
                {
                    m_RfioCSwitchCtrlLatch.Set(value);
                }
            }
        }

        public uint RfioSdaOut
        {
            get
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    return m_RFIORF.RfioRfSdaOut;
                }
                else
                {
                    return (uint) m_RfioCSdaOutLatch.Value;
                }
            }
            set
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    m_RFIORF.RfioRfSdaOut = value;
                }
                else
                {
                    m_RfioCSdaOutLatch.Set(value);
                }
            }
        }

        public uint RfioSclOut
        {
            get
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    return m_RFIORF.RfioRfSclOut;
                }
                else
                {
                    return (uint) m_RfioCSclOutLatch.Value;
                }
            }
            set
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    m_RFIORF.RfioRfSclOut = value;
                }
                else
                {
                    m_RfioCSclOutLatch.Set(value);
                }
            }
        }

        public uint RfioSdaIn
        {
            get
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    return m_RFIORF.RfioRfSdaIn;
                }
                else
                {
                    return (uint) m_RfioCSdaInLatch.Value;
                }
            }
        }

        public uint RfioSclIn
        {
            get
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    return m_RFIORF.RfioRfSclIn;
                }
                else
                {
                    return (uint) m_RfioCSclInLatch.Value;
                }
            }
        }

        public uint RfioCdcRdy
        {
            get
            {
                if (m_RFIORF != null)
                {
                    // This call fails if m_RFIORF.RfioRfSwitchCtrl has not yet been bound to the hardware
                    return m_RFIORF.RfioRfCdcRdy;
                }
                else
                {
                    return (uint)m_RfioCCdcRdyLatch.Value;
                }
            }
        }

        /// <summary>
        /// m_RFIORF stays null if the hardware manager has no "RFIORF" entry or it is another type.
        /// In that case every hop-RAM method below dereferences null.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            m_RfioCSwitchCtrlLatch.Bind(hwMgr);
            m_RfioCSdaOutLatch.Bind(hwMgr);
            m_RfioCSclOutLatch.Bind(hwMgr);
            m_RfioCSdaInLatch.Bind(hwMgr);
            m_RfioCSclInLatch.Bind(hwMgr);
            m_RfioCCdcRdyLatch.Bind(hwMgr);
            m_RFIORF = hwMgr.GetHardware("RFIORF") as RFIORF;
        }

        public override void Init()
        {
            // Higher level code "Moves" the RFIO.
        }

        /// <summary>
        /// The strobe is written only while some hop-RAM page is enabled.
        /// </summary>
        public void Reset()
        {
        if (m_RFIORF != null && m_RFIORF.RfioHopRamEnableMask != 0)
                m_RFIORF.RfioHopRamResetStrobe = 1;  
        }

        // Set-up an analyzer input path.  Called by FSW to specify the user's analyzer port choice for
        // general measurement use.
        // The receiver input will always be RF In.  Custom HADS/RFIO mapping changes will be required for
        // alternate receiver paths.
        public void SetupAnaRfPathIn(SignalInput AnaRfPathIn)
        {
            uint RfioSetting = 0;
            uint tmpRfioPathOut;
            uint tmpRfioPathIn;

            // Only the source bits of the current word are kept below.
            tmpRfioPathOut = RfioSwitchCtrl;

            // Determine appropriate receiver path port assignment
            switch (AnaRfPathIn)
            {
                case SignalInput.RFOutN: tmpRfioPathIn = 0; break;
                case SignalInput.RFIO1: tmpRfioPathIn = 3; break;
                case SignalInput.RFIO2: tmpRfioPathIn = 2; break;
                default: tmpRfioPathIn = 0; break;
            }

            //Update scenario
            RfioSetting = (tmpRfioPathOut & 3u) + (tmpRfioPathIn << 2); // mask with 0b0011 to keep the current source bits

            SetRfioPath(RfioSetting);
        }

        // Set-up source RF output path.  Called by FSW to specify the user's source port choice for
        // general CW measurement use.
        // The source port would normally be RF Out, but is settable
        public void SetupSrcRfPathOut(QUAVIRIXSourceRFIO SrcRfPathOut)
        {
            uint RfioPathOut = 0;
            uint tmpRfioPathOut;
            uint tmpRfioPathIn;

            // Only the receiver bits of the current word are kept below.
            tmpRfioPathIn = RfioSwitchCtrl;

            // Determine appropriate source path port assignment
            switch (SrcRfPathOut)
            {
                case QUAVIRIXSourceRFIO.RFIO1: tmpRfioPathOut = 1; break;
                case QUAVIRIXSourceRFIO.RFOutN: tmpRfioPathOut = 0; break;
                case QUAVIRIXSourceRFIO.RFIO2: tmpRfioPathOut = 2; break;
                // Unknown outputs default to RFIO1 (1) here, while ComputeRfioSetting defaults to
                // 0.
                default: tmpRfioPathOut = 1; break;
            }

            //Update scenario
            RfioPathOut = (tmpRfioPathIn >> 2 << 2) + tmpRfioPathOut;

            SetRfioPath(RfioPathOut);
        }

          //Sets up the RFIO swith hop ram for sequencing operations by setting up the HopRam
          //addresses. The setting does NOT CHANGE the RFIO switch. It sets up the addresses that 
          //the hop ram is going to recall.
          public void SetupRfioSequence(bool sequencedInput, SignalInput[] inputs, bool sequencedOutput, QUAVIRIXSourceRFIO[] outputs)
          {
            // numAddr is the shorter of the sequenced arrays. If neither is sequenced it stays
            // int.MaxValue, but then the loop is skipped.
            int numAddr = int.MaxValue;
            uint enableMask = 0;

            if (sequencedInput)
            {
                if (inputs != null)
                {
                    numAddr = inputs.Length;
                    enableMask = mc_HopRamReceiverEnable;
                }
                else
                {
                    // A null array turns sequencing of that side off instead of failing.
                    sequencedInput = false;
                }
            }
            if (sequencedOutput)
            {
                if (outputs != null)
                {
                    numAddr = System.Math.Min(outputs.Length, numAddr);
                    enableMask |= mc_HopRamSourceEnable;
                }
                else
                {
                    sequencedOutput = false;
                }
            }
            
            uint RfioSetting = 0;
            uint rfioAddr = m_RFIORF.RfioHopRamStartAddress;

            // With nothing sequenced, the hop RAM and enable mask are left untouched.
            if (sequencedInput || sequencedOutput)
            {
                // Enable sequencing for only the indicated input/output(s)
                m_RFIORF.RfioHopRamEnableMask = enableMask;

                // Set up the ram with the current setting for any non-sequenced port
                for (int i = 0; i < numAddr; i++)
                {
                    // Non-sequenced sides repeat the live switch setting at every address. These
                    // reads happen after the enable mask is written.
                    SignalInput receiverInput = CurrentReceiverPathIn;
                    QUAVIRIXSourceRFIO sourceOutput = CurrentSourcePathOut;

                    if (sequencedInput) receiverInput = inputs[i];
                    if (sequencedOutput) sourceOutput = outputs[i];

                    // Entries go through the same alternate-path remap as direct settings.
                    RfioSetting = ComputeRfioSetting(receiverInput, sourceOutput);

                    WriteToHopRam(RfioSetting, (uint)(i + rfioAddr));
                }

                // Set the "stop" address register bit pattern to one Hop after the index of the
                // last recipe setting (i.e., # of final setting = (stop index+1) - start index)
                m_RFIORF.RfioHopRamStopAddress = (uint) (rfioAddr + numAddr);
            }
        }

        // Restore RFIO control to an non-sequenced configuration by releasing the HopRam to
        // be under the control of the pin drivers (and setting up a reasonable default.
        public void DisableSequencing()
        {
            m_RFIORF.RfioHopRamEnableMask = 0;
            m_RFIORF.RfioHopRamStartAddress = 0;
            m_RFIORF.RfioHopRamStopAddress = 0;
        }

        // help to calculate the pre-amp OL threshold for internal preamp state
        // derived from nominal case of +10 dBm into Test FrontEnd RF Out
        public double GetNominalInputPortGainInDB(SignalInput signalInput)
        {
            double pathGain = 0.0;
            // Only RFOutN carries a nonzero gain. Example: DefaultRfioGain 30 gives -6 - 30 = -36
            // dB.
            if (signalInput == SignalInput.RFOutN)
            {
                // nominal input at RFIO/Test FrontEnd RF In is -6 dBm into -36 dB path
                // remainder of nominal gain associated with path to RFIO/Test FrontEnd RF Out
                pathGain = mc_NominalRfInGain - NominalRfioGainIndB;
            }
            return pathGain;
        }

        // This handles writing the setting where an exact Rfio Setting number is provided as input
        private void SetRfioPath(uint RfioSetting)
        {
            // Sequencing is disabled before the direct write so the live switch is not overridden
            // by hop RAM.
            if (m_RFIORF != null)
                m_RFIORF.RfioHopRamEnableMask = 0;  //turn off sequencing (keeps the operation of the for loop, which matches all the ram pages, sane
            RfioSwitchCtrl = ComputeRfioSetting(RfioSetting);
        }

        private uint ComputeRfioSetting(SignalInput receiverInput, QUAVIRIXSourceRFIO sourceOutput)
        {
            uint receiverBits = 0; // bit pattern for enabling the array of switches that route the input to the receiver
            uint sourceBits = 0; //  bit pattern for enabling the array of switches that route the output from the source

            // Determine appropriate bits to set on the input signal route
            switch (receiverInput)
            {
                case SignalInput.RFOutN: receiverBits = 0; break;
                case SignalInput.RFIO1: receiverBits = 3; break;
                case SignalInput.RFIO2: receiverBits = 2; break;
                default: receiverBits = 0; break;
            }

            //Determine appropriate bits to set on the output signal route
            switch (sourceOutput)
            {
                case QUAVIRIXSourceRFIO.RFIO1: sourceBits = 1; break;
                case QUAVIRIXSourceRFIO.RFOutN: sourceBits = 0; break;
                case QUAVIRIXSourceRFIO.RFIO2: sourceBits = 2; break;
                default: sourceBits = 0; break;
            }

            // Example: RFIO2 input (2) and RFIO1 output (1) give (2 << 2) + 1 = 9.
            return ComputeRfioSetting((receiverBits << 2) // move receiver setting to m.s. bits
                + sourceBits);
       }

        // Maps the alternate path settings onto the switch settings that realize them
        // bits 0 and 1 set the switch network from the source
        // bits 2 and 3 set the switch network to the receiver
        private uint ComputeRfioSetting(uint RfioSetting)
        {
            uint newRfioSetting= RfioSetting;

            switch (RfioSetting)
            {
                case RfioPathEnum.RfioPathInRfInOutRfOutN:
                    newRfioSetting = RfioPathEnum.RfioPathInRfInOutRfOut;
                    break;

                case RfioPathEnum.RfioPathInRfInOutRfio2N:
                    newRfioSetting = RfioPathEnum.RfioPathInRfInOutRfio2;
                    break;

                case RfioPathEnum.RfioPathInRfInOutRfOutN1:
                    newRfioSetting = RfioPathEnum.RfioPathInRfInOutRfOut;
                    break;

                case RfioPathEnum.RfioPathInRfInOutRfio1N:
                    newRfioSetting = RfioPathEnum.RfioPathInRfInOutRfio1;
                    break;

                case RfioPathEnum.RfioPathInRfInOutRfOutN2:
                    newRfioSetting = RfioPathEnum.RfioPathInRfInOutRfOut;
                    break;

                case RfioPathEnum.RfioPathInRfio2OutRfOutN:
                    newRfioSetting = RfioPathEnum.RfioPathInRfio2OutRfOut;
                    break;

                case RfioPathEnum.RfioPathInRfio1OutRfOutN:
                    // Word 13 maps to 15, the value of mc_HopRamAllEnable.
                    newRfioSetting = mc_HopRamAllEnable;
                    break;

                default: break;
            }

            return newRfioSetting;
        }

        private void WriteToHopRam(uint bitPattern, uint address)
        {
            // Address must be written before the data, which is stored at the latched address.
            m_RFIORF.RfioHopRamAddress = address;
            m_RFIORF.RfioHopRamWriteSwitchControlAll = bitPattern;
        }
    }
}
