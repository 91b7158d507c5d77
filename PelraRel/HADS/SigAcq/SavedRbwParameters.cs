/*
 * Plain holder of six unsigned decimation and interpolation scale fields, with no behaviour of its
 * own.
 */
using PelraRel.SAPhysics.SweptBuckets;


namespace HADS.SigAcq
{
    public class SavedRbwParameters
    {
        public uint DecCoarse;        
        public uint DecFine;
        public uint DecSquared;
        public uint DecSquared_2;
        public uint InterpScale;
        public uint InterpScale_2;
    }
}
