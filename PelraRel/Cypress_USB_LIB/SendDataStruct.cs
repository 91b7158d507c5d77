/*
 * Mutable holder of five public fields, with no behavior.
 */
namespace Cypress_USB_LIB
{
    public class SendDataStruct
    {
        public uint 	addrReal;
        public uint 	value;
        public int 	nFun;
        public int 	addrArea;
        public uint  	byEnable;
    }
}
