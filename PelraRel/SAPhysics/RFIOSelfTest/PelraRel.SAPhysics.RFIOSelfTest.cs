/*
 * Declares the RF IO self-test contract: a test type with a numeric parameter array, a pass/fail
 * result, and a Complete event.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RFIOSelfTest
{
	//_________________________________________________________________________________
	//
	public interface IRFIOSelfTestParams
	{
		RFIOSelfTestType TestType { get ; set ; }

		double[] Parameters { get ; set ; }
	}

    public interface ICompleteEventArgs
    {
        bool IsTestFail { get; }
    }

    /// <summary>
    /// Extends the base result with a result string and its setter. Code written against
    /// ICompleteEventArgs can still read IsTestFail from this version.
    /// </summary>
    public interface ICompleteEventArgs1 : ICompleteEventArgs
    {
        string TestResultString { get;}

        void SetTestResultString(string testresult);
    }

	public interface IRFIOSelfTestEvents
	{
		event CompleteEventHandler Complete;



	}
}
