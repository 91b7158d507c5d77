/*
 * Three-member enum: Enbw is 0, ThreeDB is 1 and SixDB is 2.
 */
namespace PelraRel.SA.BelneRel
{
    public enum WindowMetricType
    {
        Enbw,
        ThreeDB,
        SixDB
    }
}
