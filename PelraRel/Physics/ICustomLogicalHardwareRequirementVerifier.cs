namespace PelraRel.Physics
{
    /// <summary>
    /// A verifier named by the CustomVerifier attribute of a hardware definition's Requires
    /// element. It checks the requirement expression against the installed boards (suffixed
    /// names in againstArr, plain names in prefixes) and returns the indices of the boards used.
    /// </summary>
    public interface ICustomLogicalHardwareRequirementVerifier
    {
        bool Verify(string requires, string[] againstArr, string[] prefixes, ref int[] indices);
    }
}
