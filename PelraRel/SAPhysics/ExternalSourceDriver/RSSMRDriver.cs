/*
 * Drives a signal source over an IVI VISA formatted I/O session (m_SourceDIO) with SCPI text
 * commands, filling in the base driver's CW, stepped sweep and list sweep operations. Each setup
 * method keeps a clone of the request. When the same request comes again it skips reprogramming;
 * the sweep methods retrace instead. Otherwise it initialises the instrument, writes the settings,
 * checks the error queue after each group and can read back the values the source actually took.
 * Settling and trigger handshakes poll the operation status registers under a short timeout, and
 * failures go to HandleSourceError.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PelraRel.SAPhysics.SourceControl;
using PelraRel.SAPhysics.DirectSourceControl;
using PelraRel.Physics.Timing;
using PelraRel.Physics;
using PelraRel.SAPhysics;

namespace PelraRel.SAPhysics.ExternalSourceDriver
{
	/// <summary>
	/// State such as m_SourceDIO, the cached setup data and the configuration flags comes from
	/// BaseSourceDriver. The methods here only read and update it.
	/// </summary>
	public class RSSMRDriver : BaseSourceDriver
	{
		/// <summary>
		/// Timeout handed to both status-register polling helpers and compared with what
		/// CodeTimer.Stop returns.
		/// </summary>
		private double m_defaultRegisterWaitTime = 0.6;

		#region Constructors
		public RSSMRDriver() { }
		public RSSMRDriver(CompatibleSource sourceInfo) : base(sourceInfo) { }
		#endregion

		#region Public APIs
		public override SourceCapability GetSourceCapability()
		{
			// The base fills the shared fields first. The four queries below then overwrite only
			// the frequency and amplitude limits on the same object.
			m_SourceCapability = base.GetSourceCapability();	// first fill the properties in the base class

			// RSSMR0001
			try
			{
				// Each "? min" or "? max" query is written and then read back at once as an ASCII
				// real, so every reply pairs with its own query.
				m_SourceDIO.WriteString("freq? min", true);
				m_SourceCapability.FrequencyMinimum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
				m_SourceDIO.WriteString("freq? max", true);
				m_SourceCapability.FrequencyMaximum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
				CheckSourceErrorsThrowException("SourceCapability reading source max frequency");

				m_SourceDIO.WriteString("pow? min", true);
				m_SourceCapability.AmplitudeMinimum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
				m_SourceDIO.WriteString("pow? max", true);
				m_SourceCapability.AmplitudeMaximum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
				CheckSourceErrorsThrowException("SourceCapability reading source max amplitude");
			}
			catch (Exception ex)
			{
				// If HandleSourceError returns instead of throwing, the caller gets the capability
				// with whatever limits were read before the failure.
				HandleSourceError("query source capablity failed - " + ex.Message);
			}
			return m_SourceCapability;
		}

		public override void Preset()
		{
			try
			{
				// A preset here is the same full reset path SourceInit(true) uses for setups.
				SourceInit(true);
			}
			catch (Exception ex)
			{
				HandleSourceError("Preset the source failed - " + ex.Message);
			}
		}

		public override void GoToLocal(string address)
		{
			try
			{
				int defaultRM, viSession;
				// A separate resource manager and session are opened for this one address, so the
				// call does not depend on m_SourceDIO being open.
				visa32.viOpenDefaultRM(out defaultRM);
				visa32.viOpen(defaultRM, address, 0, 0, out viSession);
				try
				{
					// Sends go-to-local with remote enable addressed to this device, which hands
					// the front panel back to the operator.
					visa32.viGpibControlREN(viSession, visa32.VI_GPIB_REN_ADDRESS_GTL);
				}
				finally
				{
					// The finally closes the session before its resource manager, even when the
					// GTL call throws.
					visa32.viClose(viSession);
					visa32.viClose(defaultRM);
				}
			}
			catch (Exception ex)
			{
				HandleSourceError("Set the source to be local failed - " + ex.Message);
			}
		}

		// CW
		public override SetupCwData SetupCw(SetupCwData setupCwData, bool forceSetup, bool checkSetup)
		{
			// Shortcut: same setup type, no force, stored data equal to the request under
			// SetupCwData's ==, and no preset asked for. It returns the stored request, not the
			// read-back values.
			if (m_SourceSetupType == SourceSetupType.CW && !forceSetup && m_SetupCwData == setupCwData && !setupCwData.Preset)
			{
				return (m_SetupCwData.Clone() as SetupCwData);
			}

			m_SourceSetupType = SourceSetupType.CW;
			m_SetupCwData = setupCwData.Clone() as SetupCwData;

			try
			{
				// Preset is optional here. Without it SourceInit only clears status and stops
				// continuous sweeping.
				SourceInit(m_SetupCwData.Preset);

				// RSSMR2001, RSSMR2002 (CW)
				m_SourceDIO.WriteString("FREQ  " + m_SetupCwData.Frequency.ToString(CultureInfo.InvariantCulture), true);
				CheckSourceErrorsThrowException("CW Setup setting frequency");
				m_SourceDIO.WriteString("POW  " + m_SetupCwData.Amplitude.ToString(CultureInfo.InvariantCulture), true);
				CheckSourceErrorsThrowException("CW Setup setting amplitude");
			    RFOutputOn(m_SetupCwData.RfOutputOn);
				// Waits for the settling bit before any read-back, so FREQ? and POW? report the
				// settled output.
				WaitForSettled();

				// Starts from the requested values. With checkSetup false these are what the
				// caller gets back as "actual".
				m_ActualCwData = m_SetupCwData.Clone() as SetupCwData;
				if (checkSetup)
				{
					m_SourceDIO.WriteString("FREQ?", true);
					m_ActualCwData.Frequency = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
					m_SourceDIO.WriteString("POW?", true);
					m_ActualCwData.Amplitude = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
				}
			}
			catch (Exception ex)
			{
				// A retry with the same data is then sent in full again.
				m_SetupCwData = null;
				HandleSourceError("setup CW signal failed - " + ex.Message);
			}

			// Returns a clone so callers cannot change the cached actual data.
			return (m_ActualCwData.Clone() as SetupCwData);
		}

		// SteppedSweep
		public override SetupStepSweepData SetupStepSweep(SetupStepSweepData setupStepSweepData, bool forceSetup, bool checkSetup)
		{
			try
			{
				// Unlike CW, a repeated step sweep request is not reprogrammed but restarted
				// through Retrace.
				if (m_SourceSetupType == SourceSetupType.StepSweep && !forceSetup && m_SetupStepSweepData == setupStepSweepData)
				{
					Retrace();
					return (m_SetupStepSweepData.Clone() as SetupStepSweepData);
				}

				m_SourceSetupType = SourceSetupType.StepSweep;
				m_SetupStepSweepData = setupStepSweepData.Clone() as SetupStepSweepData;

				// Step sweeps always preset, whatever the request's Preset flag says.
				SourceInit(true);

				if (m_SupportsSuppressStatus)
				{
				    m_SourceDIO.WriteString("STAT:OPER:SUPP 0", true);
				    CheckSourceErrorsThrowException("Step Sweep Setup suppressing status reporting");
				}

				// RSSMR4001, RSSMR4002 (StepedSweep)
			    m_SourceDIO.WriteString(":SOUR:FREQ:MODE SWEEP", true);
				m_SourceDIO.WriteString(":SOURce:SWEep:MODE STEP", true);
				CheckSourceErrorsThrowException("Step Sweep Setup setting list type step");
				m_SourceDIO.WriteString("FREQ:START " + m_SetupStepSweepData.FrequencyStart.ToString(CultureInfo.InvariantCulture), true);
				m_SourceDIO.WriteString("FREQ:STOP " + m_SetupStepSweepData.FrequencyStop.ToString(CultureInfo.InvariantCulture), true);
				CheckSourceErrorsThrowException("Step Sweep Setup setting start and stop frequencies");
				// Evenly spaced points, e.g. start 1e9, stop 2e9 and NumberPoints 11 give a step
				// of 1e8. NumberPoints must be at least 2 for a finite step.
				double freqStepSize = (m_SetupStepSweepData.FrequencyStop - m_SetupStepSweepData.FrequencyStart) / (m_SetupStepSweepData.NumberPoints - 1);
				m_SourceDIO.WriteString(":SOUR:SWEEP:FREQ:STEP " + freqStepSize.ToString(CultureInfo.InvariantCulture), true);
				CheckSourceErrorsThrowException("Step Sweep Setup setting number of points");

				// Triggering and RF state are set only after the sweep span and step are in place.
				SetupTriggering(m_SetupStepSweepData.TriggerSource, m_SetupStepSweepData.TriggerSlope, m_SetupStepSweepData.TriggerOutPolarity);
                RFOutputOn(m_SetupStepSweepData.RfOutputOn);

                CheckSourceErrorsThrowException("Step Sweep Setup initializing sweep and arming trigger");

				m_ActualStepSweepData = m_SetupStepSweepData.Clone() as SetupStepSweepData;
				if (checkSetup)
				{
					// Single frequency when Start = Stop; otherwise read the start and stop values
					if (m_SetupStepSweepData.FrequencyStart == m_SetupStepSweepData.FrequencyStop)
					{
						m_SourceDIO.WriteString("FREQ?", true);
						m_ActualStepSweepData.FrequencyStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
						m_ActualStepSweepData.FrequencyStop = m_ActualStepSweepData.FrequencyStart;
					}
					else
					{
						m_SourceDIO.WriteString("FREQ:START?", true);
						m_ActualStepSweepData.FrequencyStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
						m_SourceDIO.WriteString("FREQ:STOP?", true);
						m_ActualStepSweepData.FrequencyStop = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
					}

					// Single amplitude when Start = Stop; otherwise read the start and stop values
					if (m_SetupStepSweepData.AmplitudeStart == m_SetupStepSweepData.AmplitudeStop)
					{
						m_SourceDIO.WriteString("POW?", true);
						m_ActualStepSweepData.AmplitudeStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
						m_ActualStepSweepData.AmplitudeStop = m_ActualStepSweepData.AmplitudeStart;
					}
					else
					{
						m_SourceDIO.WriteString("POW:START?", true);
						m_ActualStepSweepData.AmplitudeStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
						m_SourceDIO.WriteString("POW:STOP?", true);
						m_ActualStepSweepData.AmplitudeStop = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
					}
				}
			}
			catch (Exception ex)
			{
				HandleSourceError("setup step sweep failed - " + ex.Message);
			}

			return (m_ActualStepSweepData.Clone() as SetupStepSweepData);
		}

		// SetupListSweep
		public override SetupListSweepData SetupListSweep(SetupListSweepData setupListSweepData, bool forceSetup, bool checkSetup)
		{
			try
			{
				// Same shortcut rule as CW, including the Preset check. On a hit the list is
				// restarted through Retrace instead of being resent.
				if (m_SourceSetupType == SourceSetupType.ListSweep && !forceSetup && m_SetupListSweepData == setupListSweepData && !setupListSweepData.Preset)
				{
					Retrace();
					return (m_SetupListSweepData.Clone() as SetupListSweepData);
				}

				m_SourceSetupType = SourceSetupType.ListSweep;
				m_SetupListSweepData = setupListSweepData.Clone() as SetupListSweepData;

				SourceInit(m_SetupListSweepData.Preset);

				// m_SetupRetraceOff comes from the base configuration and picks the list retrace
				// mode before the list is loaded.
				if (m_SetupRetraceOff)
				{
					m_SourceDIO.WriteString("LIST:RETR OFF", true);
				}
				else
				{
					m_SourceDIO.WriteString("LIST:RETR ON", true);
				}

				m_SourceDIO.WriteString("LIST:TYPE:LIST:INIT:PRES", true);
				m_SourceDIO.WriteString("LIST:TYPE LIST", true);
				CheckSourceErrorsThrowException("List Sweep Setup setting list type list");

				// RSSMR3012, RSSMR3013, RSSMR3022, RSSMR3023, RSSMR3032, RSSMR3033 (ListSweep)
				m_SourceDIO.WriteString("FREQ:MODE LIST", true);
				// Builds a comma-separated list in invariant culture, so decimals always use '.',
				// e.g. {1e9, 1.5e9} gives "1000000000,1500000000". An empty array sends "LIST:FREQ
				// " with no values.
				string freqArray = String.Empty;
				for (int counter = 0; counter < m_SetupListSweepData.Frequency.Length; counter++)
				{
					freqArray += m_SetupListSweepData.Frequency[counter].ToString(CultureInfo.InvariantCulture);
					if (counter < (m_SetupListSweepData.Frequency.Length - 1)) { freqArray += ","; }
				}
				m_SourceDIO.WriteString("LIST:FREQ " + freqArray, true);
				CheckSourceErrorsThrowException("List Sweep Setup setting frequency list");

				m_SourceDIO.WriteString("POW:MODE LIST", true);
				// Same joining as the frequency list. The frequency and amplitude arrays are sent
				// separately, and nothing here checks that their lengths match.
				string ampArray = String.Empty;
				for (int counter = 0; counter < m_SetupListSweepData.Amplitude.Length; counter++)
				{
					ampArray += m_SetupListSweepData.Amplitude[counter].ToString(CultureInfo.InvariantCulture);
					if (counter < (m_SetupListSweepData.Amplitude.Length - 1)) { ampArray += ","; }
				}
				m_SourceDIO.WriteString("LIST:POW " + ampArray, true);
				CheckSourceErrorsThrowException("List Sweep Setup setting amplitude list");

                // Runs after both lists are loaded because it reads the stored amplitude and
                // frequency arrays and re-sends the list modes.
                MechAttenSetup(); // If hold is on

                SetupTriggering(m_SetupListSweepData.TriggerSource, m_SetupListSweepData.TriggerSlope, m_SetupListSweepData.TriggerOutPolarity);
                RFOutputOn(m_SetupListSweepData.RfOutputOn);

                m_SourceDIO.WriteString("INIT:CONT OFF", true);    // If init:cont on will run continuously!

				CheckSourceErrorsThrowException("List Sweep Setup initializing sweep and arming trigger");

				// Read-back replaces the whole arrays with what the source returns, split on
				// commas.
				m_ActualListSweepData = m_SetupListSweepData.Clone() as SetupListSweepData;
				if (checkSetup)
				{
					m_SourceDIO.WriteString("LIST:FREQ?", true);
					m_ActualListSweepData.Frequency = m_SourceDIO.ReadList(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, ",") as double[];
					m_SourceDIO.WriteString("LIST:POW?", true);
					m_ActualListSweepData.Amplitude = m_SourceDIO.ReadList(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, ",") as double[];
				}
			}
			catch (Exception ex)
			{
				HandleSourceError("setup list sweep failed - " + ex.Message);
			}

			return (m_ActualListSweepData.Clone() as SetupListSweepData);
		}

		// Comb
		public override ActualCombData SetupComb(SetupCombData data, bool forceSetup, bool checkSetup)
		{
			//Not supported for RohdeSchwarz Drivers.
			return null;
		}
		#endregion Public APIs

		#region Helpers
		public void MechAttenSetup()
		{
			// Automatic attenuation is restored first, so a hold from an earlier setup never
			// carries over when the conditions below fail.
			m_SourceDIO.WriteString("POW:ATT:AUTO 1", true);		// Must turn off mechanical attenuation hold

			// A list sweep is held over the span of its own amplitudes, at its first frequency; a
			// step sweep over its start and stop amplitudes, at its start frequency.
			bool listSweep = (m_SourceSetupType == SourceSetupType.ListSweep);
			// Min and Max need a non-empty amplitude list, and Frequency[0] needs at least one
			// frequency. An empty list throws here.
			double amplitudeStart = listSweep ? m_SetupListSweepData.Amplitude.Min() : m_SetupStepSweepData.AmplitudeStart;
			double amplitudeStop = listSweep ? m_SetupListSweepData.Amplitude.Max() : m_SetupStepSweepData.AmplitudeStop;
			double frequencyStart = listSweep ? m_SetupListSweepData.Frequency[0] : m_SetupStepSweepData.FrequencyStart;
			double amplitudeSpan = amplitudeStop - amplitudeStart;
			double amplitudeRange = Math.Abs(amplitudeSpan);

			// A hold is considered only with a positive threshold and a real amplitude span. A
			// flat sweep keeps automatic attenuation.
			if (m_MechAttenHoldThreshold > 0 && amplitudeRange != 0)
			{
				if (!NeedMechAttenWarning(m_MechAttenHoldThreshold, amplitudeStart, amplitudeStop))
				{
					// Midpoint of the span, e.g. amplitudes {-20, 0, -10} give start -20 and stop
					// 0, so -10 is set before the hold.
					double amplitude = (amplitudeSpan / 2) + amplitudeStart;	// first set csg to midpoint of sweep 

					m_SourceDIO.WriteString("FREQ " + frequencyStart.ToString(CultureInfo.InvariantCulture), true);
					m_SourceDIO.WriteString("POW " + amplitude.ToString(CultureInfo.InvariantCulture), true);
					// After the fixed FREQ and POW commands, list mode is switched back on so the
					// sweep still runs from the loaded lists.
					m_SourceDIO.WriteString("FREQ:MODE LIST", true);
					m_SourceDIO.WriteString("POW:MODE LIST", true);

					m_SourceDIO.WriteString("POW:ATT:AUTO 0", true);		// Turn on mechanical attenuation hold
				}
			}
		}
		#endregion

		#region Other functions
		public override int CurrentPoint
		{
			// Callers get -1 instead of a point index.
			get { return -1; }	// no suitable command was found on this source
		}

		public override void SetupTriggering(SourceTriggerSource source, TriggerSlope slope, TriggerOutPolarity polarity)
		{
			// RSSMR4003
			if (source == SourceTriggerSource.Bus)
			{
				// Bus triggering maps to single-sweep triggering, and every other source maps to
				// the external input.
				m_SourceDIO.WriteString(":TRIG:SWE:SOUR SINGLE", true);
			}
			else
			{
				m_SourceDIO.WriteString(":TRIG:SWE:SOUR EXT", true);
			}
			CheckSourceErrorsThrowException("Trigger Setup external trigger type");
		}

		public override void PointTriggerSource()
		{
			try
			{
				// RSSMR4004
				m_SourceDIO.WriteString("*TRG", true);
				// Rounds the per-point settle time up to whole milliseconds, e.g. 0.0015 s gives 2
				// ms.
				int msDelay = (int)Math.Ceiling(m_SWSettleTimePerPointSecs * 1000);
				System.Threading.Thread.Sleep(msDelay);	// Wait for csg to settle on the sweep point

				if (m_UseStatusReg)
				{
					// First waits for the event register to latch the bit, then for the condition
					// register to still show it. Either timeout throws into the catch below.
					if (!CheckStandOperEvent(0x20, 0x20, m_defaultRegisterWaitTime))
					{
						throw new Exception(m_SourceError + "Wait For Settled");
					}
	
					if (!CheckStandOperReg(0x20, 0x20, m_defaultRegisterWaitTime))
					{
						throw new Exception(m_SourceError + "Wait For Settled");
					}
				}
			}
			catch (Exception ex)
			{
				HandleSourceError("Point Bus Trigger failed - " + ex.Message);
			}
		}

		public override void Retrace()
		{
			try
			{
				if (m_SupportsSuppressStatus)
				{
				    m_SourceDIO.WriteString("STAT:OPER:SUPP 0", true);
				}

				// m_RetraceAbort wins when both retrace flags are set. With neither set, the throw
				// ends in HandleSourceError.
				if (m_RetraceAbort)
				{
					// RSSMR4005
					m_SourceDIO.WriteString("*TRG", true);
				}

				// RSSMR4006
				else if (m_RetraceTSW)
				{
					m_SourceDIO.WriteString("TSW", true);
				}
				else
				{
					// Did not specify any retrace command
					throw new Exception("Setup Error in Retrace");
				}

				CheckSourceErrorsThrowException("Errors after retrace");
				// Settles before status reporting is configured again.
				WaitForSettled();

				// Resume status reporting on the oper:event bits
				if (m_SetupStepSweepData.TriggerSource != SourceTriggerSource.Bus)
				{
					if (m_SupportsSuppressStatus)
				    {
				        m_SourceDIO.WriteString("STAT:OPER:SUPP 1", true);
				    }
					// The transition filters are set only for non-bus triggering, and after the
					// retrace, so the retrace itself is not reported.
					m_SourceDIO.WriteString("STAT:OPER:PTR 0", true);			// Enable bits every point
					m_SourceDIO.WriteString("STAT:OPER:NTR 32", true);			//		""
				}
				else
				{
					if (m_SupportsSuppressStatus)
				    {
				        m_SourceDIO.WriteString("STAT:OPER:SUPP 0", true);
				    }
				}
				CheckSourceErrorsThrowException("Step Sweep Setup suppressing status reporting");
			}
			catch (Exception ex)
			{
				HandleSourceError("Retrace the source failed - " + ex.Message);
			}
		}
		#endregion

		#region Internal Helper Functions
		private void SourceInit(bool presetSource)
		{
			// RSSMR1011
			m_SourceDIO.WriteString("*CLS", true);
			if (presetSource)
			{
			    // RSSMR1021
				m_SourceDIO.WriteString("*RST", true);

				// *OPC is sent after *RST, and ClearErrors runs before the check, so the reset's
				// own status does not fail the check.
				m_SourceDIO.WriteString("*OPC", true);		// recently added for big reset delay on the source
				ClearErrors();
				CheckSourceErrorsThrowException("Source Init", true);
			}
			else
			{
				// Without a preset, continuous sweeping is stopped so the source waits for
				// triggers, and the display is set by DISP:REM 0.
				m_SourceDIO.WriteString("INIT:CONT OFF", true);
				m_SourceDIO.WriteString("DISP:REM 0", true);
				CheckSourceErrorsThrowException("Source Init");
			}
		}

		protected override string CheckSourceErrors(bool triedModulationOff)
		{
			// always check the esr register first to see if there is an error
			String errors = String.Empty;
			// Reading *ESR? also clears the standard event register under IEEE 488.2, so each call
			// reports only new events.
			m_SourceDIO.WriteString("*ESR?", true);
			uint standardEventReg = UInt32.Parse(m_SourceDIO.ReadString());
			// Only the error queue is drained when either masked bit is set. Otherwise an empty
			// string means no errors.
			if ((standardEventReg & 0x30) > 0)		// query, syntax, (0x20), power on, request control, (0x10), bits
			{
				bool queueEmptied = false;
				// Reads SYST:ERR? until it returns code 0. Each entry's leading number is parsed
				// as an Int32, so the loop relies on the "code,text" reply format.
				while (!queueEmptied)
				{
					m_SourceDIO.WriteString("SYST:ERR?", true);
					String error = m_SourceDIO.ReadString();
					string[] splitresult = error.Split(new char[] { ',' });

					// dummy checking for a modulation off specific error string; losing  generality;
					if (error.Contains("Undefined header") && triedModulationOff)
					{
						// do not record this error string
					}
					else if (Int32.Parse(splitresult[0]) != 0)		// found and error, so append it to our running list
					{
						// Messages are joined without a separator, e.g. two errors give one run-on
						// string.
						errors += error;
					}
					else	// no error; got the 0, "No Error" string out of the error queue, so empty the queue
					{
						queueEmptied = true;
					}

				}
			}
			return errors;
		}

		private void WaitForSettled()
		{
			if (m_UseStatusReg)
			{
				// A short pause before polling gives the source time to set the bit after the last
				// command.
				System.Threading.Thread.Sleep(25);
				// Settled means bit 0x2 of the operation condition register reads clear.
				if (!CheckStandOperReg(0x2, 0x0, m_defaultRegisterWaitTime))
				{
					throw new Exception(m_SourceError + "Wait For Settled");
				}
			}
		}

		// check the passed bits have the same states as the passed bit states parameter
		private bool CheckStandOperReg(uint bits, uint bitsState, double waittime)
		{
			// Polls the condition register until the masked bits equal bitsState or time runs out.
			// The result is the last masked value compared once more.
			uint statReg = 0;
			int couldBeStuckInLoop = 0; // secondary check for timeout
			int sleepTime = 1;
			CodeTimer timer = new PelraRel.Physics.Timing.CodeTimer();

			timer.Start();
			string timingNoise = bits.ToString("x2") + ", " + bitsState.ToString("x2");	// just for easier lookup in VS
			while (true)
			{
				m_SourceDIO.WriteString("STAT:OPER:COND?", true);
				// The reply is read as a real and then cast to uint before masking.
				statReg = (uint)(double)(m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true));
				statReg &= bits;
				if (statReg == bitsState)
				{
					break;
				}

				// The timeout is honoured only after the first pass, so the register is always
				// queried at least twice before the method gives up.
				if (timer.Stop() > waittime && couldBeStuckInLoop > 0)
				{
					break;
				}
				couldBeStuckInLoop++;

				System.Threading.Thread.Sleep(sleepTime);
			}

			return (statReg == bitsState) ? true : false;
		}

		private bool CheckStandOperEvent(uint bits, uint bitsState, double waittime)
		{
			// Same polling as CheckStandOperReg, but on the event register. A match is followed by
			// two extra reads before returning true.
			uint statReg = 0;
			int couldBeStuckInLoop = 0; // secondary check for timeout
			int sleepTime = 1;
			CodeTimer timer = new PelraRel.Physics.Timing.CodeTimer();

			timer.Start();
			string timingNoise = bits.ToString("x2") + ", " + bitsState.ToString("x2");	// just for easier lookup in VS
			while (true)
			{
				m_SourceDIO.WriteString("STAT:OPER?", true); // need oper, not stat:oper:event
				statReg = (uint)(double)(m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true));
				statReg &= bits;
				if (statReg == bitsState)
				{
					// need to read oper status twice to get the event bit cleared
					m_SourceDIO.WriteString("STAT:OPER?", true);
					m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);	// don't need a return value, but we do need to read it back from the csg
					m_SourceDIO.WriteString("STAT:OPER?", true);
					m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, true);
					break;
				}

				// Same rule as the condition poll: at least two queries even when the timer has
				// already passed waittime.
				if (timer.Stop() > waittime && couldBeStuckInLoop > 0)
				{
					break;
				}
				couldBeStuckInLoop++;

				System.Threading.Thread.Sleep(sleepTime);
			}

			return (statReg == bitsState) ? true : false;
		}
		#endregion
	}
}
