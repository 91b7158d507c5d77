// Stand-in for the VISA COM library (Ivi.Visa.Interop): the lock mode of ResourceManager.Open.
namespace Ivi.Visa.Interop
{
    public enum AccessMode
    {
        NO_LOCK = 0,
        EXCLUSIVE_LOCK = 1,
        SHARED_LOCK = 2
    }
}
