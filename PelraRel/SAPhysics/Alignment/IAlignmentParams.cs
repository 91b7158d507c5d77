/*
 * Alignment request parameters: EvalOnly defaults to false, and Data and AlignmentHeader are
 * untyped, each starting as a new object rather than null.
 */
namespace PelraRel.SAPhysics.Alignment
{
    using PelraRel.Physics;

    public interface IAlignmentParams
    {
        [RequestInitString("false")]
        bool EvalOnly { get; set; }

        [RequestInitString("new object()")]
        object Data { get; set; }

        [RequestInitString("new object()")]
        object AlignmentHeader { get; set; }
    }
}
