/*
 * User port line selection; the uppercase names and None are aliases sharing values, so LINE_4
 * equals Neutral (1) and NONE equals Off (0).
 */
namespace PelraRel.Physics
{
    public enum UserPortLine
    {
        Off,
        Neutral,
        L1,
        L2,
        L3,
        NONE = Off, LINE_1 = L1, LINE_2 = L2, LINE_3 = L3, LINE_4 = Neutral, // RFPreselInputControl names
        None = Off, // names SweptBucketsPolicy/SignalPathRole use
    }
}
