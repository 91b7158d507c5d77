/*
 * Request modes for ExtAmpCor calls: all, data, description, remove or query.
 */
namespace PelraRel.Physics
{
    public enum ExtAmpCorRequestMode
    {
        All,
        Data,
        Description,
        Remove,
        Query
    }
}
