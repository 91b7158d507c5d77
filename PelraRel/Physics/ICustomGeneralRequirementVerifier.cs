namespace PelraRel.Physics
{
    /// <summary>
    /// A verifier named by the CustomVerifier attribute of a requirement's Requires element. It
    /// replaces the plain check of a GeneralRequirement and may call that check itself.
    /// </summary>
    public interface ICustomGeneralRequirementVerifier
    {
        bool CheckRequirements(GeneralRequirement requirementHandler, string[] hwMgrTypesAsStrings, string[] hwNamesAsStrings, string family, string[] options);
    }
}
