/*
 * Two-member enum: Table is 0, and TableLinear, 1, is the constructors' default.
 */
namespace PelraRel.SA.BelneRel
{
    public enum ResampleLookupType
    {
        Table,
        TableLinear
    }
}
