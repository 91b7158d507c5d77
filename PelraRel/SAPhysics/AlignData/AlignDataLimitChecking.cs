/*
 * Declares an empty class that has only a parameterless constructor and holds no state.
 */
namespace PelraRel.SAPhysics.AlignData
{
    public class AlignDataLimitChecking
    {
        public AlignDataLimitChecking()
        {
        }
    }
}
