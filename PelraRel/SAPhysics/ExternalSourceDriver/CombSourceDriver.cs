using PelraRel.SAPhysics.SourceControl;
using PelraRel.SAPhysics.DirectSourceControl;
using Ivi.Visa.Interop;
using System;
using System.Globalization;

namespace PelraRel.SAPhysics.ExternalSourceDriver
{
	/// <summary>
	/// Drives a comb generator over SCPI. CW mode turns the comb off and comb mode turns it on,
	/// both around the same center-frequency command. Sweeps are not driven by this driver.
	/// </summary>
	public class CombSourceDriver : BaseSourceDriver
	{
		#region Private Members

		ActualCombData m_ActualCombData;

		/// <summary>
		/// Fixed software settle delay in milliseconds, applied after each CW or comb setup.
		/// </summary>
		int m_defaultSWWaitTime = 40; // msec, use default SW waittime for keysight sources
		#endregion // Private Members

		#region Constructors and Destructors

		public CombSourceDriver( CompatibleSource sourceInfo ) :
			base( sourceInfo )
		{
		}
		#endregion

		#region Public Methods

		public override void Preset()
		{
			try
			{
				// Preset uses presetSource true and turnRfOn false, so the source is reset and the
				// RF output is left off.
				SourceInit( true, false );
			}
			catch( Exception expt )
			{
				HandleSourceError( "Preset the source failed - " + expt.Message );
			}
		}

		public override void GoToLocal( string address )
		{
		}

		/// <summary>
		/// configures the source in CW mode
		/// </summary>
		/// <param name="setupCwData">setup data for CW</param>
		/// <param name="forceSetup">force initialization of the source (restore to defaults) if true</param>
		/// <param name="checkSetup">check the actual parametyers if true</param>
		/// <returns>the actual CW data</returns>
		public override SetupCwData SetupCw( SetupCwData setupCwData, bool forceSetup, bool checkSetup )
		{
			// The short cut applies only when CW is already active, nothing is forced, the data
			// matches and no preset is asked for. A Preset request always sends the full command
			// sequence again.
			if( m_SourceSetupType == Physics.SourceSetupType.CW && ! forceSetup && m_SetupCwData == setupCwData && !setupCwData.Preset ) 
			{
				return m_SetupCwData.Clone() as SetupCwData;
				// skip all the setups if setupCwData did not change and we are already in CW mode
			}
			
			// The mode and the saved setup are updated before any I/O. A failed setup drops the
			// saved setup, so a retry with the same data is sent in full again.
			m_SourceSetupType = Physics.SourceSetupType.CW;

			// save a copy of setupCwData here
			m_SetupCwData = setupCwData.Clone() as SetupCwData;

			try
			{
				// Init clears status first, so the error check after the frequency command reports
				// only errors raised by this sequence.
				SourceInit( m_SetupCwData.Preset, m_SetupCwData.RfOutputOn );

				// The frequency is sent in the invariant culture, with a dot as decimal separator.
				m_SourceDIO.WriteString( "FREQ  " + m_SetupCwData.Frequency.ToString(CultureInfo.InvariantCulture));

				CheckSourceErrorsThrowException( "CW Setup setting frequency" );

				// turn off the modulation
				m_SourceDIO.WriteString( "OUTPUT:COMB 0");

				// RF output is switched only after the frequency and comb state are set.
				RFOutputOn( m_SetupCwData.RfOutputOn );

				// The settle delay makes the read-back and any following measurement see a settled
				// output.
				WaitForSettled( true );

				// copy actual data
				m_ActualCwData = m_SetupCwData.Clone() as SetupCwData;
				
				// do the source control check out at this stage
				// all registers should be all correct by now
				if( checkSetup )
				{
					m_SourceDIO.WriteString( "FREQ?");
					// Only the frequency is replaced by the instrument's value. Every other field
					// keeps the requested value.
					m_ActualCwData.Frequency = (double)m_SourceDIO.ReadNumber(IEEEASCIIType.ASCIIType_R8);

					// Amplitude is not read back and is reported as 0 whenever checkSetup is true.
					m_ActualCwData.Amplitude = 0; // ignore that
				}
			}
			catch( Exception expt )
			{
				m_SetupCwData = null;
				HandleSourceError( "CW Setup failed - " + expt.Message );
			}

			// After a handled error, this returns whatever m_ActualCwData held before.
			return m_ActualCwData.Clone() as SetupCwData;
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
			return m_SetupListSweepData.Clone() as SetupListSweepData;
		}

		/// <summary>
		/// configures the source in comb mode
		/// </summary>
		/// <param name="data">setup data for the comb</param>
		/// <param name="forceSetup">force the source to be configured for comb if true</param>
		/// <param name="checkSetup">check the actual parametyers if true</param>
		/// <returns>is an instance of ActualCombData</returns>
		public override ActualCombData SetupComb( SetupCombData data, bool forceSetup, bool checkSetup )
		{
			// Unlike CW, there is no Preset check here, so a matching request with Preset set is
			// skipped.
			if( m_SourceSetupType == Physics.SourceSetupType.Comb && ! forceSetup && m_SetupCombData == data) 
			{
				// skip all the setups if there is no change
				return m_ActualCombData.Clone() as ActualCombData;
			}

			// we don't allow to combine local and remote control now
			m_SourceSetupType = Physics.SourceSetupType.Comb;

			// save a copy of the comb data here
			m_SetupCombData = data.Clone() as SetupCombData;

			try
			{
				SourceInit( m_SetupCombData.Preset, m_SetupCombData.RfOutputOn );

				// The comb is centered with the same FREQ command that CW uses, followed by
				// OUTPUT:COMB 1.
				m_SourceDIO.WriteString( "FREQ  " + m_SetupCombData.CenterFrequency.ToString(CultureInfo.InvariantCulture) );

				CheckSourceErrorsThrowException( "CW Setup setting frequency" );

				m_SourceDIO.WriteString( "OUTPUT:COMB 1");

				RFOutputOn( m_SetupCombData.RfOutputOn );

				WaitForSettled( true );

				// do the source control check out at this stage
				m_ActualCombData = new ActualCombData(); 
				// The arrays are sized to NumberOfTones but stay zero-filled. Without checkSetup
				// they are not created at all.
				if( checkSetup )
				{
					m_ActualCombData.Frequencies = new double[ m_SetupCombData.NumberOfTones ];
					m_ActualCombData.Amplitudes = new double[ m_SetupCombData.NumberOfTones ];
					m_ActualCombData.Phases = new double[ m_SetupCombData.NumberOfTones ];
				}
			}
			catch( Exception expt )
			{
				// As for CW, a retry with the same data is sent in full again.
				m_SetupCombData = null;
				HandleSourceError( "CW Setup failed - " + expt.Message );
			}

			// After a handled error, this returns the new empty ActualCombData if construction was
			// reached, or the previous one if it was not.
			return m_ActualCombData.Clone() as ActualCombData;
		}
		#endregion // Public functions

		#region Public Properties

		/// <summary>
		/// it always return -1 since there is no local set up
		/// </summary>
		public override int CurrentPoint
		{
			get { return -1; }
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
		/// Always returns an empty string, so this override reports no instrument errors.
		/// </summary>
		protected override string CheckSourceErrors( bool triedModulationOff )
		{
			return string.Empty;
		}

		#endregion // Protected methods

		#region Private Generic Functions
		/// <summary>
		/// Reset the source to defaults
		/// </summary>
		/// <param name="presetSource">restore presets if true</param>
		/// <param name="turnRfOn">output RF if true</param>
		private void SourceInit( bool presetSource, bool turnRfOn )
		{
			// first clear all registers - this seems essential for ESG
			m_SourceDIO.WriteString( "*CLS" );

			// Without a preset, only the status clear, the RF switch and the completion wait are
			// done.
			if( presetSource )
			{
				// tell the source to go back to presets
				m_SourceDIO.WriteString( "*RST" );

				// doing this last so I can see if an error results from these commands
				ClearErrors();

				// this can throw. It the SCPI is wrong or an argument is out of bounds you will see it
				CheckSourceErrorsThrowException( "Source Init", true );
			}

			// turn on the source output if required
			RFOutputOn( turnRfOn );

			// wait till source finished 
			m_SourceDIO.WriteString( "*OPC?" );
			// *OPC? answers only when pending operations finish, so this read blocks until then.
			// The value itself is discarded.
			double dummy = (double)m_SourceDIO.ReadNumber( IEEEASCIIType.ASCIIType_R8 );

			// The final check covers the RF output command and the completion query.
			CheckSourceErrorsThrowException( "Source Init exit" );
		}

		/// <summary>
		/// waits for the source to settle
		/// This could be expanded to due it according to preference
		/// </summary>
		private void WaitForSettled( bool useSWSettle )
		{
			// When useSWSettle is false, there is no wait at all.
			if( useSWSettle )
			{
				// just do software settle time
				System.Threading.Thread.Sleep( m_defaultSWWaitTime );
			}
		}
		#endregion
	}
}
