/*
 * Holds only numeric constants, in three groups: Windows I/O control codes built with the CTL_CODE
 * bit layout, DIF values and single-bit masks, and 32-bit trace codes formed by ORing a prefix, a
 * device mask, a routine mask and an event kind. Every member is public const, so its value is
 * compiled into each caller, and changing one means rebuilding those callers.
 */
using System;

namespace Cypress_USB_LIB
{
    public class DspCommand
    {
        /*
               * Define a structure to get the  pipes configured for the AF device 
               * 
           */
        public const UInt32 FILE_DEVICE_UNKNOWN = 0x00000022;
        /*
             * Define some methods of transferring data between user buffers and drivers 
             * Define some access rights to the device to be installed
         */
        public const UInt32 METHOD_BUFFERED = 0;
        /// <summary>
        /// Transfer-method values fill the low two bits of an I/O control code, so only 0 through 3
        /// fit.
        /// </summary>
        public const UInt32 METHOD_IN_DIRECT = 1;
        public const UInt32 METHOD_OUT_DIRECT = 2;
        public const UInt32 METHOD_NEITHER = 3;

        /// <summary>
        /// Access values are shifted left by 14 into bits 14 and 15 of a control code: read access
        /// becomes 0x4000 and write access 0x8000.
        /// </summary>
        public const UInt32 FILE_ANY_ACCESS = 0;
        public const UInt32 FILE_READ_ACCESS = 1;
        public const UInt32 FILE_WRITE_ACCESS = 2;

        //IO Control for AcqEmulDac device

        public const UInt32 AGILENT_PCI_IOCTL_CANCEL_IO = (FILE_DEVICE_UNKNOWN << 16) | (0x800 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        /// <summary>
        /// Each code follows CTL_CODE: device type from bit 16 up, access in bits 14–15, function
        /// number in bits 2–13 and method in bits 0–1. For this one, 0x220000 | (0x801 &lt;&lt; 2 =
        /// 0x2004) | 0 | 0x4000 = 0x226004, and neighbouring codes differ by 4 per function number.
        /// </summary>
        public const UInt32 AGILENT_PCI_IOCTL_MEMORY_MAP = (FILE_DEVICE_UNKNOWN << 16) | (0x801 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 AGILENT_PCI_IOCTL_MEMORY_UNMAP = (FILE_DEVICE_UNKNOWN << 16) | (0x802 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 AGILENT_PCI_IOCTL_REGISTER_READ = (FILE_DEVICE_UNKNOWN << 16) | (0x803 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 AGILENT_PCI_IOCTL_REGISTER_WRITE = (FILE_DEVICE_UNKNOWN << 16) | (0x804 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 AGILENT_PCI_IOCTL_INTERRUPT_SIGNAL = (FILE_DEVICE_UNKNOWN << 16) | (0x805 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 AGILENT_PCI_IOCTL_VIRT_TO_PHYS = (FILE_DEVICE_UNKNOWN << 16) | (0x806 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);

        /// <summary>
        /// Uses write access and function 0x900: 0x220000 | 0x2400 | 0x8000 = 0x22A400.
        /// </summary>
        public const UInt32 AGILENT_PCI_IOCTL_START_ACQ = (FILE_DEVICE_UNKNOWN << 16) | (0x900 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);


        //DataInterface Masks

        public const UInt32 DIF_INT_CTL = 0x00000004;

        public const UInt32 DIF_INT_REQ = 0x00000008;

        /// <summary>
        /// 0x0C equals DIF_INT_CTL | DIF_INT_REQ, and those values also match DIF_INT_DMA_DONE0 and
        /// DIF_INT_DMA_DONE1, so a number alone does not identify which constant produced it.
        /// </summary>
        public const UInt32 DIF_INT_EN = 0x0000000C;

        public const UInt32 DIF_INT_CLR = 0x00000010;

        /// <summary>
        /// DIF_INT_BUCKET through DIF_INT_GATE_END are the single bits 0 to 6 (0x01 to 0x40), so
        /// any set of them can be ORed into one word and tested with AND.
        /// </summary>
        public const UInt32 DIF_INT_BUCKET = 0x00000001;

        public const UInt32 DIF_INT_OVL_DET = 0x00000002;

        public const UInt32 DIF_INT_DMA_DONE0 = 0x00000004;

        public const UInt32 DIF_INT_DMA_DONE1 = 0x00000008;

        public const UInt32 DIF_INT_CB_DONE = 0x00000010;

        public const UInt32 DIF_INT_COUNT_DONE = 0x00000020;

        public const UInt32 DIF_INT_GATE_END = 0x00000040;


        public const UInt32 DIF_DMA0_STRT_AD = 0x00000014;

        public const UInt32 DIF_DMA1_STRT_AD = 0x00000018;

        public const UInt32 DIF_DMA0_TRNSFER_SZ = 0x00000024;

        public const UInt32 DIF_DMA1_TRNSFER_SZ = 0x00000028;

        public const UInt32 DIF_DMA0_CTRL = 0x0000002C;

        public const UInt32 DIF_DMA1_CTRL = 0x00000030;

        public const UInt32 DIF_DMA_CTRL_INPUT_SELECT = 0x0000001C;

        /// <summary>
        /// DIF_DMA_CTRL_INPUT_SELECT covers bits 2–4 (0x1C), so a selection of 0–7 is placed as
        /// value &lt;&lt; 2 and read back as (ctrl &amp; 0x1C) &gt;&gt; 2; for example, 5 becomes
        /// 0x14.
        /// </summary>
        public const UInt32 DIF_DMA_CTRL_INPUT_SELECT_SHIFT = 2;

        /// <summary>
        /// Bit 1 does not overlap the input-select field or DIF_DMA_CTRL_DMA_STOP (bit 13), so all
        /// three can be combined in one control value.
        /// </summary>
        public const UInt32 DIF_DMA_CTRL_SCATTER_GATHER = 0x00000002;

        public const UInt32 DIF_DMA_CTRL_DMA_STOP = 0x00002000;

        public const UInt32 DIF_DMA0_CTRL2 = 0x000000AC;

        public const UInt32 DIF_DMA1_CTRL2 = 0x000000B0;

        /// <summary>
        /// The three CTRL2 flags are bits 0, 1 and 2, and ORing all of them gives 0x7.
        /// </summary>
        public const UInt32 DIF_DMA_CTRL2_WRITE_ADD = 0x00000001;

        public const UInt32 DIF_DMA_CTRL2_WRITE_SIZE = 0x00000002;

        public const UInt32 DIF_DMA_CTRL2_WRITE_CMD = 0x00000004;


        public const UInt32 DIF_CB_CTL = 0x00000034;

        /// <summary>
        /// The CB_CTL flags sit at bits 4, 8 and 9 and do not overlap.
        /// </summary>
        public const UInt32 DIF_CB_CTL_PRETRIG = 0x00000010;

        public const UInt32 DIF_CB_CTL_RESET = 0x00000100;

        public const UInt32 DIF_CB_CTL_ENABLE = 0x00000200;

        public const UInt32 DIF_CB0_BASE = 0x00000038;

        public const UInt32 DIF_CB1_BASE = 0x0000003C;

        public const UInt32 DIF_CB0_END = 0x00000040;

        public const UInt32 DIF_CB1_END = 0x00000044;

        public const UInt32 DIF_CB0_CNT = 0x00000048;

        public const UInt32 DIF_CB1_CNT = 0x0000004C;


        public const UInt32 DIF_DMA0_REMAIN = 0x000000B4;

        public const UInt32 DIF_DMA1_REMAIN = 0x000000B8;

        public const UInt32 DIF_DMA0_CURR = 0x000000BC;

        /// <summary>
        /// DMA1_CURR sits 4 bytes after DMA0_CURR, as every other channel 1 register does.
        /// </summary>
        public const UInt32 DIF_DMA1_CURR = 0x000000C0;

        /// <summary>
        /// Trace codes put DifMask in the top byte, DeviceMask in bits 16–23, a routine mask in
        /// bits 8–11 and an event kind in the low byte, so each part can be recovered with AND.
        /// </summary>
        public const UInt32 DifMask = 0x56000000; //DIF

        public const UInt32 DeviceMask = 0x00110000; //AGILENT

        /// <summary>
        /// Routine masks step by 0x100 from 0x100 to 0xD00 and stay within bits 8–11.
        /// </summary>
        public const UInt32 IntHandlerMask = 0x00000100;
        public const UInt32 CancelMask = 0x00000200;
        public const UInt32 DpcMask = 0x00000300;
        public const UInt32 IsrMask = 0x00000400;
        public const UInt32 OnDmaReadyMask = 0x00000500;
        public const UInt32 SerialReadMask = 0x00000600;
        public const UInt32 SetupDmaMask = 0x00000700;
        public const UInt32 StartDmaMask = 0x00000800;
        public const UInt32 StopDmaMask = 0x00000900;
        public const UInt32 VirtToPhysMask = 0x00000A00;
        public const UInt32 BucketDpcMask = 0x00000B00;
        public const UInt32 GateEndDpcMask = 0x00000C00;
        public const UInt32 CancelBucketMask = 0x00000D00;
        /// <summary>
        /// This has the same value as CancelBucketMask.
        /// </summary>
        public const UInt32 CancelGateEndMask = 0x00000D00;



        /// <summary>
        /// Event kinds take the values 1 to 5 and never reach bit 8, so they do not collide with a
        /// routine mask.
        /// </summary>
        public const UInt32 MethodStart = 0x00000001;
        public const UInt32 MethodEnd = 0x00000002;
        public const UInt32 EarlyReturn = 0x00000003;
        public const UInt32 NullIrp = 0x00000004;
        public const UInt32 Exception = 0x00000005;

        /// <summary>
        /// Worked value: 0x56000000 | 0x00110000 | 0x500 | 0x1 = 0x56110501; the matching exit is
        /// 0x56110502 and the early exit 0x56110503.
        /// </summary>
        public const UInt32 OnDmaReady_Entry = (DifMask | DeviceMask | OnDmaReadyMask | MethodStart);
        public const UInt32 OnDmaReadyEarly_Exit = (DifMask | DeviceMask | OnDmaReadyMask | EarlyReturn);
        public const UInt32 OnDmaReady_Exit = (DifMask | DeviceMask | OnDmaReadyMask | MethodEnd);

        public const UInt32 SerialRead_Entry = (DifMask | DeviceMask | SerialReadMask | MethodStart);
        public const UInt32 SerialRead_Exit = (DifMask | DeviceMask | SerialReadMask | MethodEnd);

        public const UInt32 EnableInterruptSignalHandler_Entry = (DifMask | DeviceMask | IntHandlerMask | MethodStart);
        public const UInt32 EnableInterruptSignalHandler_Exit = (DifMask | DeviceMask | IntHandlerMask | MethodEnd);

        public const UInt32 DpcForAcqIrq_Entry = (DifMask | DeviceMask | DpcMask | MethodStart);
        public const UInt32 DpcForAcqIrq_Exit = (DifMask | DeviceMask | DpcMask | MethodEnd);

        public const UInt32 IsrAcqIrq_Entry = (DifMask | DeviceMask | IsrMask | MethodStart);
        public const UInt32 IsrAcqIrqEarly_Exit = (DifMask | DeviceMask | IsrMask | EarlyReturn);
        public const UInt32 IsrAcqIrq_Exit = (DifMask | DeviceMask | IsrMask | MethodEnd);

        public const UInt32 CancelIrp_Entry = (DifMask | DeviceMask | CancelMask | MethodStart);
        public const UInt32 CancelIrp_Exit = (DifMask | DeviceMask | CancelMask | MethodEnd);
        public const UInt32 CancelIrp_NullIrp = (DifMask | DeviceMask | CancelMask | NullIrp);
        public const UInt32 CancelIrp_Exception = (DifMask | DeviceMask | CancelMask | Exception);

        public const UInt32 CancelBucketIrp_Entry = (DifMask | DeviceMask | CancelBucketMask | MethodStart);
        public const UInt32 CancelBucketIrp_Exit = (DifMask | DeviceMask | CancelBucketMask | MethodEnd);
        public const UInt32 CancelBucketIrp_NullIrp = (DifMask | DeviceMask | CancelBucketMask | NullIrp);
        public const UInt32 CancelBucketIrp_Exception = (DifMask | DeviceMask | CancelBucketMask | Exception);

        /// <summary>
        /// These evaluate to 0x56110D01, 0x56110D02, 0x56110D04 and 0x56110D05, the same numbers as
        /// the CancelBucketIrp group.
        /// </summary>
        public const UInt32 CancelGateEndIrp_Entry = (DifMask | DeviceMask | CancelGateEndMask | MethodStart);
        public const UInt32 CancelGateEndIrp_Exit = (DifMask | DeviceMask | CancelGateEndMask | MethodEnd);
        public const UInt32 CancelGateEndIrp_NullIrp = (DifMask | DeviceMask | CancelGateEndMask | NullIrp);
        public const UInt32 CancelGateEndIrp_Exception = (DifMask | DeviceMask | CancelGateEndMask | Exception);

        public const UInt32 SetupDma_Entry = (DifMask | DeviceMask | SetupDmaMask | MethodStart);
        public const UInt32 SetupDma_Exit = (DifMask | DeviceMask | SetupDmaMask | MethodEnd);

        public const UInt32 StartDma_Entry = (DifMask | DeviceMask | StartDmaMask | MethodStart);
        public const UInt32 StartDma_Exit = (DifMask | DeviceMask | StartDmaMask | MethodEnd);

        public const UInt32 StopDma_Entry = (DifMask | DeviceMask | StopDmaMask | MethodStart);
        public const UInt32 StopDma_Exit = (DifMask | DeviceMask | StopDmaMask | MethodEnd);

        public const UInt32 VirtToPhys_Entry = (DifMask | DeviceMask | VirtToPhysMask | MethodStart);
        public const UInt32 VirtToPhys_Exit = (DifMask | DeviceMask | VirtToPhysMask | MethodEnd);

        public const UInt32 DpcForBucketIrq_Entry = (DifMask | DeviceMask | BucketDpcMask | MethodStart);
        public const UInt32 DpcForBucketIrq_Exit = (DifMask | DeviceMask | BucketDpcMask | MethodEnd);

        public const UInt32 DpcForGateEndIrq_Entry = (DifMask | DeviceMask | GateEndDpcMask | MethodStart);
        public const UInt32 DpcForGateEndIrq_Exit = (DifMask | DeviceMask | GateEndDpcMask | MethodEnd);
    }
}
