/*
 * Adds a string index expression, empty by default, and an array input that starts as one element
 * of 0.0.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    using PelraRel.Physics;

    public interface IAlignmentDataParams3 : IAlignmentDataParams2, IAlignmentDataParams
    {
        [RequestInitString("\"\"")]
        string IndexExpression { get; set; }

        [RequestInitString("new double[]{0.0}")]
        double[] InputDataArr { get; set; }
    }
}
