namespace PelraRel.Physics
{
    /// <summary>
    /// Holds the ICustomKeysRequirementVerifier a key's CustomVerifier value names (see
    /// CustomVerifierFactory for the form) and runs it on the key's matched boards.
    /// </summary>
    public class CustomKeysRequirementHandler
    {
        private ICustomKeysRequirementVerifier m_Verifier;

        public CustomKeysRequirementHandler(string verifierKey)
        {
            m_Verifier = CustomVerifierFactory.Create<ICustomKeysRequirementVerifier>(verifierKey);
        }

        public bool CheckBoads(string[] boards, string[] assemblies)
        {
            return m_Verifier.CheckBoards(boards, assemblies);
        }
    }
}
