namespace HwMgr
{
    /// <summary>
    /// Device Driver Control Codes
    /// 
    /// Used by the SimpleCpp and Impulse functions but not the Cypress/USB functions
    /// </summary>
    public class DeviceDriverControlCodes
    {
        // Used by Simple and Impulse
        public const uint SpieID = 2252856;
        /// <summary>
        /// These are decimal IOCTL codes; 2269200 is 0x22A010.
        /// </summary>
        public const uint SpieLSRQSet = 2269200;
        public const uint SpieLSRQWait = 2252815;
        public const uint Agilent_Pci_Ioctrl_Interrupt_Signal = 2252820;
        public const uint Agilent_Pci_Ioctrl_WBDIF_Bind = 2271256;
        public const uint Agilent_Pci_Ioctrl_Clear_Interrupts = 2252824;
        public const uint Agilent_Pci_Ioctrl_Dma_Channel = 2269208;
        
        // Used only by Feldspar/Impulse
        public const uint Feldspar_Wbdif_Ioctrl_Get_Iob_Message = 2254884;
        /// <summary>
        /// 2254888 is 0x226828, the same value as FELDSPAR_WBDIF_IOCTL_NUM_READ.
        /// </summary>
        public const uint Feldspar_Wbdif_Ioctrl_Num_Read = 2254888;
    }
}
