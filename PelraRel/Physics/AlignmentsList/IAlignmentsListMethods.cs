/*
 * Declares a two-argument completion delegate and an interface exposing one Complete event of that
 * type.
 */
namespace PelraRel.Physics.AlignmentsList
{
    public delegate void CompleteHandler(object sender, object e);

    public interface IAlignmentsListEvents
    {
        event CompleteHandler Complete;
    }
}
