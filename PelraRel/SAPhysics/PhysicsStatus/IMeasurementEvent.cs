/*
 * Carries measurement-side status from a PhysicsStatus request: alignment flag and name, and
 * whether the measurement or the source is waiting for a trigger. IMeasurementEventArgs2 adds
 * SourceInControlStream, and IMeasurementEventArgs3 adds the MeasurementTemperature array with
 * init string "null". Every member here also appears in the ICompleteEventArgs chain.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
	/// <summary>
	/// Defines READ-ONLY and non-readonly properties associated with 
	///		the PhysicsStatus request.
	/// </summary>

	public interface IMeasurementEventArgs
	{	
		[RequestInitString("false")]
		bool Aligning
		{
			get;
		}
		
		void SetAligning(bool arg);
	
		string CurrentAlignment
		{
			get;
		}
		
		void SetCurrentAlignment(string arg);
		
		[RequestInitString("false")]
		bool WaitingForTrigger
		{
			get;
		}
		void SetWaitingForTrigger( bool arg);

		[RequestInitString("false")]
		bool SourceWaitingForTrigger
		{
			get;
		}
		void SetSourceWaitingForTrigger( bool arg);
	}

	public interface IMeasurementEventArgs2 : IMeasurementEventArgs
	{
		[RequestInitString("false")]
		bool SourceInControlStream
		{
			get;
		}
		void SetSourceInControlStream( bool arg);
	}

	public interface IMeasurementEventArgs3 : IMeasurementEventArgs2
	{
		[RequestInitString("null")]
		double[] MeasurementTemperature
		{
			get;
		}
		void SetMeasurementTemperature( double[] arg);
	}
}
