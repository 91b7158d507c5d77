/*
 * Declares external loss data as an attenuation plus an array of correction ID strings. The
 * derived interface adds comb-calibration Guids, and its attribute names LossData, which is the
 * element type of ExternalLossData in the ranging parameters.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerRanging
{
	public interface ILossDataInterface
    {
        double ExternalAtten { get; set; }
		string[] ExtAmpCorIDs  { get; set;  }
   }

	[PelraRel.Physics.AutoGenerateClassFromInterface("LossData")]
	public interface ILossDataInterface1 : ILossDataInterface
	{
		[PelraRel.Physics.PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor")]
		[PelraRel.Physics.RequestCategoryAttribute("ExternalCombCalibration")]
		[PelraRel.Physics.RequestInitStringAttribute("null")]
		System.Guid[] ExternalCombCalibrationCorrections  { get; set;  }
	}
}
