using HADS;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Alignment
{
    /// <summary>
    /// Base of the LO pretune DAC alignments: a synthesizer-specific alignment sets the LO bias
    /// DAC (after programming the synthesizer for it) and fits the pretune DAC coefficients.
    /// </summary>
    public abstract class PretuneDAC : AlignmentAlgorithm
    {
        protected PretuneDAC(PhysicsServer server)
            : base(server)
        {
        }

        public abstract void AlignPretuneDAC(VCOSynthesizer synthesizer);

        protected abstract void ProgramSynthForAlignLOBiasDAC(VCOSynthesizer synth);

        protected abstract void AlignLOBiasDAC(VCOSynthesizer synth);
    }
}
