namespace PelraRel.Physics
{
    /// <summary>
    /// Holds the ICustomLogicalHardwareRequirementVerifier a Requires element's CustomVerifier
    /// attribute names (see CustomVerifierFactory for the form) and runs it.
    /// </summary>
    public class CustomLogicalHardwareRequirementsHandler
    {
        private ICustomLogicalHardwareRequirementVerifier m_Verifier;

        public CustomLogicalHardwareRequirementsHandler(string verifierKey)
        {
            m_Verifier = CustomVerifierFactory.Create<ICustomLogicalHardwareRequirementVerifier>(verifierKey);
        }

        public bool Verify(string requires, string[] againstArr, string[] prefixes, ref int[] indices)
        {
            return m_Verifier.Verify(requires, againstArr, prefixes, ref indices);
        }
    }
}
