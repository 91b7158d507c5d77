namespace Cypress_USB_LIB
{
    /// <summary>
    /// Address area of a register access. InternalAdddress is area 1, the controller's own
    /// registers (SPCR0-5, SPSR ...), which CheckSRQn and the interrupt monitor also read
    /// at area 1; the SPI RAM is area 2 (DeviceIoControlEx.SpiRamAddrArea).
    /// </summary>
    enum emAddrAera
    {
        InternalAdddress = 1
    }
}
