/*
 * Declares a completion delegate and an interface exposing one Complete event for request types.
 */
namespace PelraRel.Physics.RequestTypesList
{
    public delegate void CompleteHandler(object sender, object e);

    public interface IRequestTypesEvents
    {
        event CompleteHandler Complete;
    }
}
