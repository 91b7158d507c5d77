/*
 * Options for qualifying a trigger by time against one or two time thresholds; None is zero.
 */
namespace PelraRel.Physics
{
    public enum TriggerTimeQualificationCriteria
    {
        None,
        ShorterThanTime1,
        LongerThanTime1,
        LongerThanTime1ShorterThanTime2,
        ShorterThanTime1LongerThanTime2
    }
}
