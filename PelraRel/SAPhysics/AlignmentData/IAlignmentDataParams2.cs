/*
 * Extends the alignment data request with a product family member, defaulting to None.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    using PelraRel.Physics;

    public interface IAlignmentDataParams2 : IAlignmentDataParams
    {
        [RequestInitString("ProductFamilyMember.None")]
        ProductFamilyMember FamilyMember { get; set; }
    }
}
