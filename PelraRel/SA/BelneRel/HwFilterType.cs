/*
 * Two-member enum: Hp3565 is 0 and E1431 is 1.
 */
namespace PelraRel.SA.BelneRel
{
    public enum HwFilterType
    {
        Hp3565,
        E1431
    }
}
