/*
 * Five-member enum numbered implicitly from Hp89400_1 at 0 to Sapphire at 4.
 */
namespace PelraRel.SA.BelneRel
{
    public enum ResampleType
    {
        Hp89400_1,
        Hp89400_2,
        Hp89400_3,
        HpE1432,
        Sapphire
    }
}
