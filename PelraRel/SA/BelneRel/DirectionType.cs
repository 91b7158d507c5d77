/*
 * Two-member enum: Forward is 0 and Inverse is 1.
 */
namespace PelraRel.SA.BelneRel
{
    public enum DirectionType
    {
        Forward,
        Inverse
    }
}
