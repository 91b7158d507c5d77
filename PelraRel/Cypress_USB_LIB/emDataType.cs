namespace Cypress_USB_LIB
{
    /// <summary>
    /// Width of a register access made through DeviceIoControlEx.SendOut/RecvIn, in bytes:
    /// a byte, a 16-bit word or a 32-bit double word.
    /// </summary>
    enum emDataType
    {
        BParam = 1,
        WParam = 2,
        DwParam = 4
    }
}
