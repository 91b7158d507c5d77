using System;
//
using PelraRel.Physics;

namespace PelraRel.SAPhysics.LogicalHardwareAccess
{

	/// <summary>
	/// Defines READ-ONLY properties associated with 
	///		the LogicalHardwareAccess request.
	/// </summary>
	public interface ICompleteEventArgs
	{
		/// <summary>
		/// Reports which command produced this result, so callers know which of the lists below
		/// applies.
		/// </summary>
		CommandEnum Action
		{
			get;
		}


		string[] LogicalHardwareList { get;}

		string[] PropertyList { get;}

		string[] FieldList { get;}
	}
}
