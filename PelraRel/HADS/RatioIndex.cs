/*
 * Mutable value pair joining an integer index with a double ratio.
 */
namespace HADS
{
    public struct RatioIndex
    {
        public int Index;
        public double Ratio;
    }
}
