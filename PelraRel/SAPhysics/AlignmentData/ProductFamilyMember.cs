/*
 * Product family selector; None is zero and the request default.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    public enum ProductFamilyMember
    {
        None,
        MXA,
        EXA,
        EXT
    }
}
