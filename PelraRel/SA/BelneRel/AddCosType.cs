/*
 * Two-member enum: Real is 0 and ComplexExponential is 1.
 */
namespace PelraRel.SA.BelneRel
{
    public enum AddCosType
    {
        Real,
        ComplexExponential
    }
}
