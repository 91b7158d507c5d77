/*
 * Contract for a sweepable LO unit that is initialised for a FracNrole, given sweep info for a
 * single sweep or a full set, then driven by segment number and by step. Several of its settings,
 * such as Step, PreScaler and DeltaPhase, are write-only.
 */
using PelraRel.Physics;

namespace HADS
{
    public interface IFracN
    {
        SweepConfig SweepConfig { get; set; }
        FracNSweepInfo[] FracNSweeps { get;}
        FracNrole Role { get; }
        int DitherRun { set; }
        NFInfo Step { set; }

        void DoStep();
        int PreScaler { set; }
        int DeltaPhase { set; }
        int HopRamSets { get; }
        void InitForRole(FracNrole role, double InitialStartFreq, double InitialRefFreq);
        void InitializeFullSweep(FracNSweepInfo[] sweepInfo);
        int SetSegment(int segNum);
        void SetupSweep(FracNSweepInfo sweepInfo);
        void PowerUpInit(double InitialStartFreq, double InitialRefFreq);
        void StrobePhaseAccumulator();
    }
}
