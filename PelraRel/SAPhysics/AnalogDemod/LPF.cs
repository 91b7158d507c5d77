/*
 * Low-pass filter choices; each value matches the figure in its name, so LPF3KHZ is 3000 and
 * LPF300KHZ is 300000, while OFF, None and Bypassed are zero.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    public enum LPF
    {
        OFF,
        LPF300HZ = 300,
        LPF3KHZ = 3000,
        LPF15KHZ = 15000,
        LPF30KHZ = 30000,
        LPF80KHZ = 80000,
        LPF300KHZ = 300000,
        None = OFF, // ToronadoAnalogDemodControl name
        Bypassed = OFF, // names SweptBucketsPolicy/SignalPathRole use
    }
}
