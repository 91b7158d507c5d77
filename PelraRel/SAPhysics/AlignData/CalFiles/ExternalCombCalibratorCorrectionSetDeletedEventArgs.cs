/*
 * Carries the set ID and the state ID for a deleted correction set. Without arguments, both IDs
 * are set explicitly to Guid.Empty.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class ExternalCombCalibratorCorrectionSetDeletedEventArgs
	{
		public Guid SetId { get; set; }
		public Guid StateId { get; set; }

		public ExternalCombCalibratorCorrectionSetDeletedEventArgs()
		{
			this.SetId = Guid.Empty;
			this.StateId = Guid.Empty;
		}

		public ExternalCombCalibratorCorrectionSetDeletedEventArgs(Guid setIdIn, Guid stateIdIn)
		{
			this.SetId = setIdIn;
			this.StateId = stateIdIn;
		}
	}
}
