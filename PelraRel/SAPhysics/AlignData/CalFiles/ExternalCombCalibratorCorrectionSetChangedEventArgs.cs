/*
 * Carries a set ID and a set row for a correction-set change. Both properties are settable, and
 * the parameterless constructor leaves Id at Guid.Empty and Value null until they are assigned.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class ExternalCombCalibratorCorrectionSetChangedEventArgs
	{
		private Guid m_Id;

		public Guid Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		private ExternalCombCalibratorCorrectionSetRow m_Value;

		public ExternalCombCalibratorCorrectionSetRow Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		public ExternalCombCalibratorCorrectionSetChangedEventArgs()
		{
		}

		public ExternalCombCalibratorCorrectionSetChangedEventArgs(Guid idIn, ExternalCombCalibratorCorrectionSetRow valueIn)
		{
			this.m_Id = idIn;
			this.m_Value = valueIn;
		}
	}
}
