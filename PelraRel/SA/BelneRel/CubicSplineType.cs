/*
 * Four-member enum numbered implicitly from NotAKnot at 0 to TwoDZero at 3.
 */
namespace PelraRel.SA.BelneRel
{
    public enum CubicSplineType
    {
        NotAKnot,
        OneD,
        TwoD,
        TwoDZero
    }
}
