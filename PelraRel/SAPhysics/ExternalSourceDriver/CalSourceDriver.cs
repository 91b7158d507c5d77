using PelraRel.SAPhysics.SourceControl;
using PelraRel.SAPhysics.DirectSourceControl;
using Ivi.Visa.Interop;

namespace PelraRel.SAPhysics.ExternalSourceDriver
{
	/// <summary>
	/// Driver for a source that is controlled from outside this program. It sends no commands
	/// and hands back copies of the setups it stores.
	/// </summary>
	public class CalSourceDriver : BaseSourceDriver
	{
		#region Constructors and Destructors

		/// <summary>
		/// parameterless constructor needed for reflection
		/// </summary>
		public CalSourceDriver() { }

		//constructor for case of no local controlled source
		public CalSourceDriver( CompatibleSource sourceInfo )
		{
			// don't call source init
			// save these values so ll own interface function do not need to return real (default) values
			// if we got complicated enough to remote control an external source, we are not that simple
			// to fail to specify our sourceCapability
			m_SourceCapability = SourceInfoUtility.GetSourceCapability( sourceInfo );
			// Kept so that the base class can answer queries about this source without an
			// instrument being present.
			m_SourceInfo = sourceInfo;
			// Runs after m_SourceInfo is assigned, because the table lookup works from the stored
			// source info.
			GetSourceInfoFromTable();
		}

		#endregion

		#region Public Methods

		public override void Preset()
		{
		}

		public override void GoToLocal( string address )
		{
		}

		/// <summary>
		/// no local control
		/// </summary>
		/// <param name="setupCwData">setup data for CW</param>
		/// <param name="forceSetup">ignored</param>
		/// <param name="checkSetup">ignored</param>
		/// <returns>a copy of the stored CW setup data</returns>
		public override SetupCwData SetupCw( SetupCwData setupCwData, bool forceSetup, bool checkSetup )
		{
			// The arguments are not applied. The caller gets a clone of the stored CW setup, so
			// changing the result leaves the stored state as it is.
			return m_SetupCwData.Clone() as SetupCwData;
		}

		/// <summary>
		/// no local control
		/// </summary>
		/// <param name="SetupStepSweepData">setup data for the sweep</param>
		/// <param name="forceSetup">force the source to be configured for step sweep if true</param>
		/// <param name="checkSetup">check the actual parametyers if true</param>
		/// <returns>a copy of the stored step sweep setup data</returns>

		public override SetupStepSweepData SetupStepSweep( SetupStepSweepData setupStepSweepData, bool forceSetup, bool checkSetup )
		{
			// Returns a clone of the stored step sweep setup. The requested sweep and both flags
			// have no effect.
			return m_SetupStepSweepData.Clone() as SetupStepSweepData;
		}

		/// <summary>
		/// no local control
		/// </summary>
		/// <param name="SetupListSweepData">setup data for the sweep</param>
		/// <param name="forceSetup">force the source to be configured for list sweep if true</param>
		/// <param name="checkSetup">check the actual parametyers if true</param>
		/// <returns>a copy of the stored list sweep setup data</returns>
		public override SetupListSweepData SetupListSweep( SetupListSweepData setupListSweepData, bool forceSetup, bool checkSetup )
		{
			// Returns a clone of the stored list sweep setup. The requested sweep and both flags
			// have no effect.
			return m_SetupListSweepData.Clone() as SetupListSweepData;
		}

		/// <summary>
		/// no local control
		/// </summary>
		/// <param name="SetupCombData">setup data for the comb</param>
		/// <param name="forceSetup">force the source to be configured for comb if true</param>
		/// <param name="checkSetup">check the actual parametyers if true</param>
		/// <returns>always null</returns>
		public override ActualCombData SetupComb( SetupCombData data, bool forceSetup, bool checkSetup )
		{
			// Callers must handle null here, because this source never reports comb data.
			return null;
		}

		#endregion // Public functions

		#region Public Properties

		/// <summary>
		/// it always return -1 since there is no local set up
		/// </summary>
		public override int CurrentPoint
		{
			get
			{
				// -1 tells callers there is no current sweep point, since nothing steps locally.
				return -1;
			}
		}

		#endregion // Public Properties

		#region Triggering yada yada

		public override void SetupTriggering( Physics.SourceTriggerSource source, Physics.TriggerSlope slope, Physics.TriggerOutPolarity polarity )
		{
		}

		public override void PointTriggerSource()
		{
		}

		public override void Retrace()
		{
		}

		#endregion // Triggering yada yada

		#region Protected methods

		/// <summary>
		/// Always returns an empty string, because there is no instrument to query.
		/// </summary>
		protected override string CheckSourceErrors( bool triedModulationOff )
		{
			// no erors to check since there is no instrument
			return string.Empty;
		}

		#endregion // Protected methods
	}
}
