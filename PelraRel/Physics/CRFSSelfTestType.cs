/*
 * Lists the self-test kinds that can be requested; TestAll is first and so has the value zero.
 */
namespace PelraRel.Physics
{
    public enum CRFSSelfTestType
    {
        TestAll,
        Communication,
        PowerSupply,
        CarrierTest,
        PLLSynthesizer,
        DetectorTest,

        FilterBank1,
        ModulatorLeveling,
        IQModulator,

        ALCTest,
    }
}
