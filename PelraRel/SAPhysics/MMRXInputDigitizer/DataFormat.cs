using System;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
   /// <summary>
   /// Members have implicit values 0 to 3. Inserting a member in the middle renumbers the later
   /// ones.
   /// </summary>
   public enum DataFormat
	{
		Double,
		ComplexVector,
		Float,
		ClientSideBuffer,
	}


	/// <summary>
	/// Defines READ-ONLY and non-readonly properties associated with 
	///		the MMRXInputDigitizer request.
	/// </summary>
	public interface ICompleteEventArgs1 : ICompleteEventArgs
	{
		DataFormat DataFormat {	get; }
		
		/// <summary>
		/// This setter sits beside a read-only getter so the producer can fill in the value after
		/// the object has been built.
		/// </summary>
		void setDataFormat( DataFormat arg );
	}
}
