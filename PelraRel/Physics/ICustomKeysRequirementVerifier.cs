namespace PelraRel.Physics
{
    /// <summary>
    /// A verifier named by a key's CustomVerifier: after the key's board expression matched, it
    /// decides on the matched boards against the installed assemblies.
    /// </summary>
    public interface ICustomKeysRequirementVerifier
    {
        bool CheckBoards(string[] boards, string[] assemblies);
    }
}
