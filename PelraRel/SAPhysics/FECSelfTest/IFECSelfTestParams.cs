using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.FECSelfTest
{
	#region interface IFECSelfTestParams Declaration

	/// <summary>
	/// Defines the interface for Self Test
	/// </summary>
	public interface IFECSelfTestParams
	{
		/// <summary>
        /// Gets / Sets the type of test
        /// </summary>
        FECSelfTestType TestType { get; set; } 
        /// <summary>
        /// Gets / Sets the Description (array of Double) of test parameters 
        /// </summary>
        double[] Parameters { get; set; } 
	} 
	#endregion  // interface IFECSelfTestParams Declaration
}
