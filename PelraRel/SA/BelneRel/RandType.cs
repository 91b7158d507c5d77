/*
 * Four-member enum numbered implicitly from Uniform at 0 to Laplace at 3.
 */
namespace PelraRel.SA.BelneRel
{
    public enum RandType
    {
        Uniform,
        Gauss,
        Exponential,
        Laplace
    }
}
