/*
 * Lists data formats; implicit values are Double 0, ComplexVector 1, Float 2, ClientSideBuffer 3.
 */
namespace PelraRel.SAPhysics.TDSBuckets
{
    public enum DataFormat
    {
        Double,
        ComplexVector,
        Float,
        ClientSideBuffer
    }
}
