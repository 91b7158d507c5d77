/*
 * Equality between a T and a K; hashing takes T only.
 */
namespace ObreTra.ExtensionMethod
{
    public interface IEqualityComparer<T, K>
    {
        bool Equals(T x, K y);
        int GetHashCode(T obj);
    }
}
