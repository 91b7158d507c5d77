/*
 * VISA interface kinds with explicit values 0 to 4; NONE is zero, the enum's default value.
 */
namespace PelraRel.Physics
{
    public enum VisaInterfaceType
    {
        NONE = 0,
        GPIB = 1,
        USB = 2,
        TCPIP = 3,
        ILB = 4
    }
}
