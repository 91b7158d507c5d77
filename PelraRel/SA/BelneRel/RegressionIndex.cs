/*
 * Twenty implicit values from 0 to 19; each Inv member sits seven above its counterpart, for
 * example Slope is 0 and InvSlope is 7.
 */
namespace PelraRel.SA.BelneRel
{
    public enum RegressionIndex
    {
        Slope,
        Intercept,
        VarError,
        VarSlope,
        VarIntercept,
        CovarSlopeIntercept,
        CorrSlopeIntercept,
        InvSlope,
        InvIntercept,
        InvVarError,
        InvVarSlope,
        InvVarIntercept,
        InvCovarSlopeIntercept,
        InvCorrSlopeIntercept,
        MeanX,
        MeanY,
        VarX,
        VarY,
        CovarXY,
        CorrXY
    }
}
