/*
 * Inherits all SecondLOCounterPerf behaviour unchanged under a separate type.
 */
namespace HADS
{
    public class SecondLOCounterPlus : SecondLOCounterPerf
    {
        public SecondLOCounterPlus()
        {
        }
   }
}
