/*
 * Carries the outcome of a physics run together with the CW, step-sweep, list-sweep and comb data
 * actually used, each stored through its own setter after construction. Both interface-typed
 * properties return the object itself when their data group is present, so a caller can test
 * either for null. The deserializing constructor reads the base state and then the two groups
 * separately, nulling a group's property when its values cannot be read. GetObjectData writes the
 * base state first and then the four values under the keys that constructor reads.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.SAPhysics;
using PelraRel.Physics;
using PelraRel.SAPhysics.SourceControl;

namespace PelraRel.SAPhysics.DirectSourceControl
{
	#region ICompleteEventArgs, ICompleteEventArgs1

	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs1, ICompleteEventArgs, ISerializable
	{
		private ICompleteEventArgs m_CompleteEventArgs01;
		public ICompleteEventArgs CompleteEventArgs01
		{
			get  { return m_CompleteEventArgs01; }
		}

		private ICompleteEventArgs1 m_CompleteEventArgs1;
		public ICompleteEventArgs1 CompleteEventArgs1
		{
			get  { return m_CompleteEventArgs1; }
		}

		private SetupCwData m_ActualSetupCwData;
		public SetupCwData ActualSetupCwData
		{
			get { return m_ActualSetupCwData; }
		}

		public void SetActualSetupCwData(SetupCwData arg)
		{
			m_ActualSetupCwData = arg;
		}

		private SetupStepSweepData m_ActualSetupStepSweepData;
		public SetupStepSweepData ActualSetupStepSweepData
		{
			get  { return m_ActualSetupStepSweepData; }
		}

		public void SetActualSetupStepSweepData(SetupStepSweepData arg)
		{
			m_ActualSetupStepSweepData = arg;
		}

		private SetupListSweepData m_ActualSetupListSweepData;
		public SetupListSweepData ActualSetupListSweepData
		{
			get { return m_ActualSetupListSweepData; }
		}

		public void SetActualSetupListSweepData(SetupListSweepData arg)
		{
			m_ActualSetupListSweepData = arg;
		}

		private ActualCombData m_ActualCombData;
		public ActualCombData ActualCombData
		{
			get  { return m_ActualCombData; }
		}

		public void SetActualCombData(ActualCombData arg)
		{
			m_ActualCombData = arg;
		}

		public CompleteEventArgs() : base()
		{
			m_CompleteEventArgs01 = this;
			m_CompleteEventArgs1 = this;
		}

		public CompleteEventArgs(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
			try
			{
				// The self reference is set before the reads, so any failing GetValue lands in the
				// catch and clears it; values read before the failure keep their values and the
				// rest stay null.
				m_CompleteEventArgs01 = this;
				m_ActualSetupCwData = (SetupCwData)info.GetValue("CompleteEventArgs+m_ActualSetupCwData", typeof(SetupCwData));
				m_ActualSetupStepSweepData = (SetupStepSweepData)info.GetValue("CompleteEventArgs+m_ActualSetupStepSweepData", typeof(SetupStepSweepData));
				m_ActualSetupListSweepData = (SetupListSweepData)info.GetValue("CompleteEventArgs+m_ActualSetupListSweepData", typeof(SetupListSweepData));
			}
			catch // Supports older DLL's
			{
				m_CompleteEventArgs01 = null;
			}

			// The comb data has its own try, so a stream without it clears only CompleteEventArgs1
			// and keeps the setup data read above.
			try
			{
				m_CompleteEventArgs1 = this;
				m_ActualCombData = (ActualCombData)info.GetValue("CompleteEventArgs+m_ActualCombData", typeof(ActualCombData));
			}
			catch // Supports older DLL's
			{
				m_CompleteEventArgs1 = null;
			}
		}

		/// <summary>
		/// Generic Implementation of ISerializable
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Write Base First
			base.GetObjectData(info, context);

			// Then Write ours.
			info.AddValue("CompleteEventArgs+m_ActualSetupCwData", m_ActualSetupCwData);

			info.AddValue("CompleteEventArgs+m_ActualSetupStepSweepData", m_ActualSetupStepSweepData);

			info.AddValue("CompleteEventArgs+m_ActualSetupListSweepData", m_ActualSetupListSweepData);

			info.AddValue("CompleteEventArgs+m_ActualCombData", m_ActualCombData);
		}

		#endregion
	}

}
