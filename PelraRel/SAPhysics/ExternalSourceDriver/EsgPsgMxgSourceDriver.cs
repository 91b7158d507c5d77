/*
 * Drives an external RF signal generator through a VISA I/O object by sending SCPI text commands
 * and reading back numbers or strings, for CW, stepped-sweep and list-sweep setups. Each Setup
 * method compares the request with its cached copy and, when nothing changed and no force or
 * preset is asked, skips reprogramming (sweeps only restart via Retrace); otherwise it runs
 * SourceInit, programs frequency, power, attenuator hold, triggering and RF output, then
 * optionally reads values back into the copy it returns. Instrument errors are collected by
 * CheckSourceErrors after *ESR? reports command or execution errors, and public operations pass
 * exceptions to HandleSourceError. Settling is judged by polling operation status registers in 1
 * ms steps bounded by a timeout.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Linq;
using PelraRel.SAPhysics.SourceControl;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.DirectSourceControl;

namespace PelraRel.SAPhysics.ExternalSourceDriver
{
	public class EsgPsgMxgSourceDriver : BaseSourceDriver
	{
		/// <summary>
		/// Timeout handed to the status polling loops and compared with CodeTimer.Stop(); the loops
		/// only give up after at least two reads, so even a tiny value still polls twice.
		/// </summary>
		private double m_defaultRegisterWaitTime = 0.6;
		/// <summary>
		/// Fixed pause in milliseconds that WaitForSettled sleeps before polling when a software
		/// settle is asked for.
		/// </summary>
		private int m_defaultSWWaitTime = 40;

		public EsgPsgMxgSourceDriver() { }

		public EsgPsgMxgSourceDriver(CompatibleSource sourceInfo) : base(sourceInfo) { }

		/// <summary>
		/// Starts from the base capability and adds frequency and power limits from MIN and MAX
		/// queries plus the *opt? option string; on any failure the partly filled
		/// m_SourceCapability is still returned if HandleSourceError returns instead of throwing.
		/// </summary>
		public override SourceCapability GetSourceCapability()
		{
			m_SourceCapability = base.GetSourceCapability();

			try
			{
				m_SourceDIO.WriteString("freq? min");
				// ReadNumber returns a boxed value, so it is cast to double, matching the R8 type
				// asked for.
				m_SourceCapability.FrequencyMinimum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
				m_SourceDIO.WriteString("freq? max");
				m_SourceCapability.FrequencyMaximum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
				CheckSourceErrorsThrowException("SourceCapability reading source max frequency");

				m_SourceDIO.WriteString("pow? min");
				m_SourceCapability.AmplitudeMinimum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
				m_SourceDIO.WriteString("pow? max");
				m_SourceCapability.AmplitudeMaximum = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);

				m_SourceDIO.WriteString("*opt?");
				m_SourceCapability.SourceOptions = m_SourceDIO.ReadString();
				CheckSourceErrorsThrowException("SourceCapability reading source max amplitude");
			}
			catch (Exception ex)
			{
				HandleSourceError("query source capablity failed - " + ex.Message);
			}

			return m_SourceCapability;
		}

		public override void Preset()
		{
			try
			{
				// Preset is a full SourceInit with *RST and the RF output left off.
				SourceInit(true, false);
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
				// Opens its own resource manager and instrument session by address instead of
				// using m_SourceDIO, so it works without a set-up driver connection.
				int session = 0;
				int vi = 0;
				visa32.viOpenDefaultRM(out session);
				visa32.viOpen(session, address, 0, 0, out vi);
				// The finally closes both handles even when the REN call throws, so the session is
				// not left open.
				try
				{
					visa32.viGpibControlREN(vi, visa32.VI_GPIB_REN_ADDRESS_GTL); // REN False to go local
				}
				finally
				{
					visa32.viClose(vi);
					visa32.viClose(session);
				}
			}
			catch (Exception ex)
			{
				HandleSourceError("Set the source to be local failed - " + ex.Message);
			}
		}

		public override SetupCwData SetupCw(SetupCwData setupCwData, bool forceSetup, bool checkSetup)
		{
			// The fast path needs all four: already in CW mode, no force, no preset, and cached
			// data equal to the request; == on SetupCwData uses whatever equality that type
			// defines, reference equality if it does not overload it.
			if ((m_SourceSetupType == SourceSetupType.CW) && !forceSetup && (m_SetupCwData == setupCwData) && (!setupCwData.Preset))
			{
				// A clone is returned so the caller cannot alter the cached request.
				return m_SetupCwData.Clone() as SetupCwData;
			}
			else
			{
				m_SourceSetupType = SourceSetupType.CW;
				// The request is cached before any instrument traffic so the catch below can
				// discard it if setup fails.
				m_SetupCwData = setupCwData.Clone() as SetupCwData;

				try
				{
					SourceInit(m_SetupCwData.Preset, m_SetupCwData.RfOutputOn);

					// InvariantCulture keeps '.' as the decimal separator, so 1.5e9 is sent as
					// 1500000000 on any machine locale.
					m_SourceDIO.WriteString("FREQ  " + m_SetupCwData.Frequency.ToString(CultureInfo.InvariantCulture));
					CheckSourceErrorsThrowException("CW Setup setting frequency");

					m_SourceDIO.WriteString("POW  " + m_SetupCwData.Amplitude.ToString(CultureInfo.InvariantCulture));
					CheckSourceErrorsThrowException("CW Setup setting amplitude");

					RFOutputOn(m_SetupCwData.RfOutputOn);
					// Sleeps m_defaultSWWaitTime first, then waits for the settling bit to clear
					// when status registers are used.
					WaitForSettled(true);

					// The returned data starts as a copy of the request; with checkSetup the
					// frequency and power are replaced by the instrument's readback, which may be
					// rounded to its resolution.
					m_ActualCwData = m_SetupCwData.Clone() as SetupCwData;
					if (checkSetup)
					{
						m_SourceDIO.WriteString("FREQ?");
						m_ActualCwData.Frequency = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
						m_SourceDIO.WriteString("POW?");
						m_ActualCwData.Amplitude = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
					}
				}
				catch (Exception ex)
				{
					// A retry with the same data is then sent in full again.
					m_SetupCwData = null;
					HandleSourceError("CW Setup failed - " + ex.Message);
				}

				return m_ActualCwData.Clone() as SetupCwData;
			}
		}

		public override SetupStepSweepData SetupStepSweep(SetupStepSweepData setupStepSweepData, bool forceSetup, bool checkSetup)
		{
			try
			{
				// Unlike CW and list, the step-sweep fast path ignores any preset request and only
				// restarts the sweep; it returns the cached request, not the readback copy.
				if ((m_SourceSetupType == SourceSetupType.StepSweep) && !forceSetup && (m_SetupStepSweepData == setupStepSweepData))
				{
					Retrace();
					return m_SetupStepSweepData.Clone() as SetupStepSweepData;
				}

				m_SourceSetupType = SourceSetupType.StepSweep;
				m_SetupStepSweepData = setupStepSweepData.Clone() as SetupStepSweepData;
				// Presets only on instruments that cannot run without one, since
				// m_SupportsNoPreset is negated here.
				SourceInit(!m_SupportsNoPreset, m_SetupStepSweepData.RfOutputOn);

				if (m_SetupRetraceOff)
				{
					m_SourceDIO.WriteString("LIST:RETR OFF");
					CheckSourceErrorsThrowException("Step Sweep Setup turning sweep retrace off");
				}

				if (m_SupportsSuppressStatus)
				{
					// Unsuppresses status reporting; SetupTriggering below may turn suppression
					// back on for an external trigger.
					m_SourceDIO.WriteString("STAT:OPER:SUPP 0");
					CheckSourceErrorsThrowException("Step Sweep Setup suppressing status reporting");
				}

				m_SourceDIO.WriteString("LIST:TYPE STEP");
				CheckSourceErrorsThrowException("Step Sweep Setup setting list type step");

				// Frequency and power are both put in list mode with only start and stop values,
				// and SWE:POIN sets how many steps span them.
				m_SourceDIO.WriteString("FREQ:MODE LIST");
				m_SourceDIO.WriteString("FREQ:START " + m_SetupStepSweepData.FrequencyStart.ToString(CultureInfo.InvariantCulture));
				m_SourceDIO.WriteString("FREQ:STOP " + m_SetupStepSweepData.FrequencyStop.ToString(CultureInfo.InvariantCulture));
				CheckSourceErrorsThrowException("Step Sweep Setup setting start and stop frequencies");

				m_SourceDIO.WriteString("POW:MODE LIST");
				m_SourceDIO.WriteString("POW:START " + m_SetupStepSweepData.AmplitudeStart.ToString(CultureInfo.InvariantCulture));
				m_SourceDIO.WriteString("POW:STOP " + m_SetupStepSweepData.AmplitudeStop.ToString(CultureInfo.InvariantCulture));
				CheckSourceErrorsThrowException("Step Sweep Setup setting start and stop amplitudes");

				m_SourceDIO.WriteString("SWE:POIN " + m_SetupStepSweepData.NumberPoints.ToString());
				CheckSourceErrorsThrowException("Step Sweep Setup setting number of points");

				// MechAttenSetup reads m_SourceSetupType, so it must follow the assignment above
				// to pick the step data; it also rewrites the frequency and power modes, so it
				// must come after they are programmed.
				MechAttenSetup();
				// Spacing is only sent when the capability allows it; a sweep type other than
				// linear or logarithmic sends nothing, yet the error check still runs.
				if (SourceCapability.StepSweepLogCapable)
				{
					if (m_SetupStepSweepData.FrequencySweepType == SourceFrequencySweepType.Linear)
						m_SourceDIO.WriteString("SWE:SPAC LIN");
					else if (m_SetupStepSweepData.FrequencySweepType == SourceFrequencySweepType.Logarithmic)
						m_SourceDIO.WriteString("SWE:SPAC LOG");
					CheckSourceErrorsThrowException("Step Sweep Setup setting lin/log mode");
				}

				SetupTriggering(m_SetupStepSweepData.TriggerSource, m_SetupStepSweepData.TriggerSlope, m_SetupStepSweepData.TriggerOutPolarity);

				RFOutputOn(m_SetupStepSweepData.RfOutputOn);
				CheckSourceErrorsThrowException("Step Sweep Setup initializing RF output state");

				// Continuous sweeping is turned off so the sweep runs once per arming, which
				// Retrace supplies at the end.
				m_SourceDIO.WriteString("INIT:CONT OFF");
				CheckSourceErrorsThrowException("Step Sweep Setup initializing sweep and arming trigger");

				m_ActualStepSweepData = m_SetupStepSweepData.Clone() as SetupStepSweepData;

				if (checkSetup)
				{
					// Exact equality of start and stop means a single frequency, so the plain
					// FREQ? reply is copied to both ends of the readback.
					if (m_SetupStepSweepData.FrequencyStart == m_SetupStepSweepData.FrequencyStop)
					{
						m_SourceDIO.WriteString("FREQ?");
						m_ActualStepSweepData.FrequencyStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
						m_ActualStepSweepData.FrequencyStop = m_ActualStepSweepData.FrequencyStart;
					}
					else
					{
						m_SourceDIO.WriteString("FREQ:START?");
						m_ActualStepSweepData.FrequencyStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);

						m_SourceDIO.WriteString("FREQ:STOP?");
						m_ActualStepSweepData.FrequencyStop = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
					}

					// Same single-value rule as for frequency, applied to the power readback.
					if (m_SetupStepSweepData.AmplitudeStart == m_SetupStepSweepData.AmplitudeStop)
					{
						m_SourceDIO.WriteString("POW?");
						m_ActualStepSweepData.AmplitudeStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
						m_ActualStepSweepData.AmplitudeStop = m_ActualStepSweepData.AmplitudeStart;
					}
					else
					{
						m_SourceDIO.WriteString("POW:START?");
						m_ActualStepSweepData.AmplitudeStart = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);

						m_SourceDIO.WriteString("POW:STOP?");
						m_ActualStepSweepData.AmplitudeStop = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
					}
				}

				// Arms the new sweep at its first point and waits for it to settle before
				// returning.
				Retrace();
			}
			catch (Exception ex)
			{
				HandleSourceError("Step Sweep Step failed - " + ex.Message);
			}

			return m_ActualStepSweepData.Clone() as SetupStepSweepData;
		}

		public override SetupListSweepData SetupListSweep(SetupListSweepData setupListSweepData, bool forceSetup, bool checkSetup)
		{
			try
			{
				// The list fast path also refuses to skip when the request asks for a preset.
				if ((m_SourceSetupType == SourceSetupType.ListSweep) && !forceSetup && (m_SetupListSweepData == setupListSweepData) && (!setupListSweepData.Preset))
				{
					Retrace();
					return m_SetupListSweepData.Clone() as SetupListSweepData;
				}

				m_SourceSetupType = SourceSetupType.ListSweep;
				m_SetupListSweepData = setupListSweepData.Clone() as SetupListSweepData;
				// Unlike step sweep, the list sweep presets only when its own data asks for it.
				SourceInit(m_SetupListSweepData.Preset, m_SetupListSweepData.RfOutputOn);
				if (m_SetupRetraceOff)
				{
					m_SourceDIO.WriteString("LIST:RETR OFF");
				}
				else
				{
					m_SourceDIO.WriteString("LIST:RETR ON");
				}
				CheckSourceErrorsThrowException("List Sweep Setup weep retrace state");

				// Resets list-type settings before selecting list type, so values from an earlier
				// list do not carry over.
				m_SourceDIO.WriteString("LIST:TYPE:LIST:INIT:PRES");
				m_SourceDIO.WriteString("LIST:TYPE LIST");
				CheckSourceErrorsThrowException("List Sweep Setup setting list type list");

				m_SourceDIO.WriteString("FREQ:MODE LIST");
				// Joins values with commas and no trailing comma, e.g. {1e9, 2.5e9} gives
				// "1000000000,2500000000"; an empty array sends "LIST:FREQ " with no values.
				string fstr = string.Empty;
				for (int i = 0; i < m_SetupListSweepData.Frequency.Length; i++)
				{
					fstr += m_SetupListSweepData.Frequency[i].ToString(CultureInfo.InvariantCulture);
					if (i < m_SetupListSweepData.Frequency.Length - 1)
					{
						fstr += ",";
					}
				}
				m_SourceDIO.WriteString("LIST:FREQ " + fstr);
				CheckSourceErrorsThrowException("List Sweep Setup setting frequency list");

				m_SourceDIO.WriteString("POW:MODE LIST");
				string astr = string.Empty;
				for (int i = 0; i < m_SetupListSweepData.Amplitude.Length; i++)
				{
					astr += m_SetupListSweepData.Amplitude[i].ToString(CultureInfo.InvariantCulture);
					if (i < m_SetupListSweepData.Amplitude.Length - 1)
					{
						astr += ",";
					}
				}
				m_SourceDIO.WriteString("LIST:POW " + astr);
				CheckSourceErrorsThrowException("List Sweep Setup setting amplitude list");

				// Uses the amplitude list's Min and Max and the first frequency, so an empty list
				// makes LINQ or the indexer throw, ending in the catch below.
				MechAttenSetup();

				SetupTriggering(m_SetupListSweepData.TriggerSource, m_SetupListSweepData.TriggerSlope, m_SetupListSweepData.TriggerOutPolarity);

				RFOutputOn(m_SetupListSweepData.RfOutputOn);
				CheckSourceErrorsThrowException("List Sweep Setup initializing RF output state");

				m_SourceDIO.WriteString("INIT:CONT OFF");
				CheckSourceErrorsThrowException("List Sweep Setup initializing sweep and arming trigger");

				m_ActualListSweepData = m_SetupListSweepData.Clone() as SetupListSweepData;
				if (checkSetup)
				{
					m_SourceDIO.WriteString("LIST:FREQ?");
					// The cast with as gives null instead of throwing if ReadList returns anything
					// other than a double array.
					m_ActualListSweepData.Frequency = m_SourceDIO.ReadList(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, ",") as double[];
					m_SourceDIO.WriteString("LIST:POW?");
					m_ActualListSweepData.Amplitude = m_SourceDIO.ReadList(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8, ",") as double[];
				}

				Retrace();
			}
			catch (Exception ex)
			{
				HandleSourceError("setup list sweep failed - " + ex.Message);
			}

			return m_ActualListSweepData.Clone() as SetupListSweepData;
		}

		public override ActualCombData SetupComb(SetupCombData data, bool forceSetup, bool checkSetup) { return null; }

		/// <summary>
		/// Turns the attenuator to auto, then, if a positive hold threshold is set, the power span
		/// is nonzero and NeedMechAttenWarning reports no warning, parks the source at the start
		/// frequency and mid power and turns auto off so the attenuator stays put for the whole
		/// sweep.
		/// </summary>
		public void MechAttenSetup()
		{
			m_SourceDIO.WriteString("POW:ATT:AUTO 1");

			// A list sweep is held over the span of its own amplitudes, at its first frequency; a
			// step sweep over its start and stop amplitudes, at its start frequency.
			bool listSweep = (m_SourceSetupType == SourceSetupType.ListSweep);
			// A list sweep uses the span of its amplitudes at its first frequency; a step sweep
			// uses its start and stop amplitudes at its start frequency.
			double amplitudeStart = listSweep ? m_SetupListSweepData.Amplitude.Min() : m_SetupStepSweepData.AmplitudeStart;
			double amplitudeStop = listSweep ? m_SetupListSweepData.Amplitude.Max() : m_SetupStepSweepData.AmplitudeStop;
			double frequencyStart = listSweep ? m_SetupListSweepData.Frequency[0] : m_SetupStepSweepData.FrequencyStart;
			// powerChange keeps its sign, so a step sweep falling from 0 to -10 gives -10; the
			// absolute value is only used to test for a zero span.
			double powerChange = amplitudeStop - amplitudeStart;
			double powerRange = Math.Abs(powerChange);
			// A threshold of zero or less disables the hold, and a sweep with one power level
			// leaves the attenuator on auto.
			if (m_MechAttenHoldThreshold > 0 && powerRange != 0.0)
			{
				bool lockMechAtten = !NeedMechAttenWarning(m_MechAttenHoldThreshold, amplitudeStart, amplitudeStop);

				// To lock mech atten: Set fixed freq/amp, freq/power in List mode, Turn atten auto off. The settings in between 
				// will cause the source to switch into CW mode temporarily, thus locking the mech atten
				if (lockMechAtten)
				{
					// Midpoint of the span: start -10 and stop 0 give 10 / 2 + -10 = -5, and start
					// 0 and stop -10 give -10 / 2 + 0 = -5 as well.
					double avgPowerAmp = powerChange / 2.0 + amplitudeStart;
					m_SourceDIO.WriteString("FREQ " + frequencyStart.ToString(CultureInfo.InvariantCulture));
					m_SourceDIO.WriteString("POW " + avgPowerAmp.ToString(CultureInfo.InvariantCulture));
					m_SourceDIO.WriteString("FREQ:MODE LIST");
					m_SourceDIO.WriteString("POW:MODE LIST");
					m_SourceDIO.WriteString("POW:ATT:AUTO 0");
					CheckSourceErrorsThrowException("Mech Atten Setup locking attenuation");
				}
			}
		}

		public override int CurrentPoint
		{
			get
			{
				// Only models whose trimmed name starts with N518 or N517, compared in upper case,
				// are asked for the current list point; any other returns -1, and a trimmed model
				// shorter than four characters makes Substring throw.
				string instrType = m_SourceInfo.Model.Trim().Substring(0, 4).ToUpper();
				if (string.Equals(instrType, "N518") || string.Equals(instrType, "N517"))
				{
					m_SourceDIO.WriteString("LIST:CPOINT?");
					return (int)((double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_I4));
				}
				else
				{
					return -1;
				}
			}
		}

		/// <summary>
		/// Sets up the source triggering for list or step sweeps.
		/// </summary>
		/// <param name="source">Source of trigger</param>
		/// <param name="slope">trigger edge type</param>
		/// <param name="polarity">polarity of trigger output</param>
		public override void SetupTriggering(SourceTriggerSource source, TriggerSlope slope, TriggerOutPolarity polarity)
		{
			// Bus triggering sets the filters so event bit 5 (value 32) latches only when that
			// condition bit falls; PointTriggerSource checks for that latched event.
			if (source == SourceTriggerSource.Bus)
			{
				// make PSG setup like a PSA; suppress status reporting of bit 5
				//  why? to keep PSG status bit 5 from occuring due to scan and affecting checks for source settled
				//  why only for bus trigger? to keep from affecting external trigger mode operation
				if (m_SupportsSuppressStatus)
				{
					m_SourceDIO.WriteString("STAT:OPER:SUPP 0");
				}

				m_SourceDIO.WriteString("STAT:OPER:PTR 0");
				m_SourceDIO.WriteString("STAT:OPER:NTR 32");

				m_SourceDIO.WriteString("LIST:TRIG:SOUR BUS");
				CheckSourceErrorsThrowException("Trigger Setup bus trigger type");
			}
			else
			{
				// External triggering turns status suppression on where supported; Retrace
				// restores the same state after each restart.
				m_SourceDIO.WriteString("LIST:TRIG:SOUR EXT");

				if (m_SupportsSuppressStatus)
				{
					m_SourceDIO.WriteString("STAT:OPER:SUPP 1");
					CheckSourceErrorsThrowException("Trigger Setup suppressing status reporting");
				}

				CheckSourceErrorsThrowException("Trigger Setup external trigger type");
			}

			// m_AltenateTriggerSetupRequired picks the LIST:TRIG:SLOP and TRIG:OUTP2 forms instead
			// of TRIG:SLOP and TRIG:OUTP.
			if (m_AltenateTriggerSetupRequired)
			{
				// P/E series use STEP trig and non-STEP trig for bus/ext just to be confusing
				if (slope == TriggerSlope.Positive)
				{
					m_SourceDIO.WriteString("LIST:TRIG:SLOP POS");
				}
				else
				{
					m_SourceDIO.WriteString("LIST:TRIG:SLOP NEG");
				}

				if (polarity == TriggerOutPolarity.Positive)
				{
					m_SourceDIO.WriteString("TRIG:OUTP2:POL POS");
				}
				else
				{
					m_SourceDIO.WriteString("TRIG:OUTP2:POL NEG");
				}
			}
			else
			{
				if (slope == TriggerSlope.Positive)
				{
					m_SourceDIO.WriteString("TRIG:SLOP POS");
				}
				else
				{
					m_SourceDIO.WriteString("TRIG:SLOP NEG");
				}

				if (polarity == TriggerOutPolarity.Positive)
				{
					m_SourceDIO.WriteString("TRIG:OUTP:POL POS");
				}
				else
				{
					m_SourceDIO.WriteString("TRIG:OUTP:POL NEG");
				}
			}

			// One error check covers every slope and polarity command sent above.
			CheckSourceErrorsThrowException("Trigger Setup slope and polarity");
		}

		/// <summary>
		/// Causes a single bus-triggered sweep point to take place.
		/// </summary>
		public override void PointTriggerSource()
		{
			try
			{
				// Sends the bus trigger, then sleeps the per-point time rounded up to whole
				// milliseconds, e.g. 0.0025 s gives Ceiling(2.5) = 3 ms.
				m_SourceDIO.WriteString("*TRG");

				int swWaitMilliSecs = (int)(Math.Ceiling(m_SWSettleTimePerPointSecs * 1000));
				System.Threading.Thread.Sleep(swWaitMilliSecs);

				// No extra software pause here; only waits for the settling bit to clear when
				// status registers are used.
				WaitForSettled(false);
				if (m_UseStatusReg)
				{
					// Requires bit 5 to be latched in the event register and then set in the
					// condition register; either check timing out raises an error that goes to
					// HandleSourceError.
					if (!CheckStandOperEvent(32, 32, m_defaultRegisterWaitTime))
						throw new Exception(m_SourceError + "Wait For Settled");
					if (!CheckStandOperReg(32, 32, m_defaultRegisterWaitTime))
						throw new Exception(m_SourceError + "Wait For Settled");
				}
			}
			catch (Exception ex)
			{
				HandleSourceError("Point Bus Trigger failed - " + ex.Message);
			}
		}

		/// <summary>
		/// Begins a retrace.
		/// </summary>
		public override void Retrace()
		{
			// Unsuppresses status first so the settle wait below can see the status bits, then
			// restarts the sweep with ABOR plus INIT:IMM or with TSW, as the base flags choose;
			// with neither flag set it throws.
			try
			{
				if (m_SupportsSuppressStatus)
				{
					m_SourceDIO.WriteString("STAT:OPER:SUPP 0");
				}

				if (m_RetraceAbort)
				{
					m_SourceDIO.WriteString("ABOR");
					m_SourceDIO.WriteString("INIT:IMM");
				}
				else if (m_RetraceTSW)
				{
					m_SourceDIO.WriteString("TSW");
				}
				else
				{
					throw new Exception("Setup Error in Retrace");
				}
				CheckSourceErrorsThrowException("Errors after retrace");

				WaitForSettled(true);

				// Reads the trigger source from the settings of the current sweep type.
				if ((m_SourceSetupType == SourceSetupType.ListSweep ? m_SetupListSweepData.TriggerSource : m_SetupStepSweepData.TriggerSource) != SourceTriggerSource.Bus)
				{
					if (m_SupportsSuppressStatus)
					{
						m_SourceDIO.WriteString("STAT:OPER:SUPP 1");
					}
				}
				else
				{
					if (m_SupportsSuppressStatus)
					{
						m_SourceDIO.WriteString("STAT:OPER:SUPP 0");
					}
				}
				CheckSourceErrorsThrowException("Retrace suppressing status reporting");
			}
			catch (Exception ex)
			{
				HandleSourceError("Retrace the source failed - " + ex.Message);
			}
		}

		/// <summary>
		/// *CLS clears the status registers first; the preset path resets with *RST, turns
		/// modulation and output off and passes true so CheckSourceErrors ignores "Undefined
		/// header" errors, while the other path only moves the source to a plain starting state.
		/// </summary>
		private void SourceInit(bool presetSource, bool turnRfOn)
		{
			m_SourceDIO.WriteString("*CLS");

			// By executing preset, the command prevents EMI interference from corrupting the communications channel.
			// In most cases, executing preset should always be sufficient to prevent EMI from occurring.
			// For certain cases, such as when the PSG is configured to use the SCPI PRESET command instead of *RST,
			// this command alone might not be enough to prevent EMI. If EMI occurs, executing the PRESET command then
			// DISP:REM 0 or clearing FREQ:MODE LIST (if configured in list mode) should prevent the interference
			// from occurring.
			if (presetSource)
			{
				m_SourceDIO.WriteString("*RST");
				ClearErrors();
				m_SourceDIO.WriteString("OUTP:MOD OFF");
				m_SourceDIO.WriteString("OUTP OFF");
				m_SourceDIO.WriteString("DISP:REM 0");
				CheckSourceErrorsThrowException("Source Init", true);   // CW mode ESG's don't like Mod off temporarily to clear errors
			}
			else
			{
				// do setup here
				if (m_SetupStepSweepData != null)
				{
					m_SourceDIO.WriteString("FREQ " + m_SetupStepSweepData.FrequencyStart.ToString(CultureInfo.InvariantCulture));
					m_SourceDIO.WriteString("POW " + m_SetupStepSweepData.AmplitudeStart.ToString(CultureInfo.InvariantCulture));
				}
				else
				{
					m_SourceDIO.WriteString("FREQ:MODE CW");
					m_SourceDIO.WriteString("POW:MODE FIX");
				}

				m_SourceDIO.WriteString("INIT:CONT OFF");
				m_SourceDIO.WriteString("*OPC");

				m_SourceDIO.WriteString("DISP:REM 0");
				CheckSourceErrorsThrowException("Source Init");
			}

			// Same cached-step-data test: the falling-edge filter on bit 5 is set only when the
			// cached step sweep uses a non-bus trigger.
			if ((m_SetupStepSweepData != null) && (m_SetupStepSweepData.TriggerSource != SourceTriggerSource.Bus))
			{
				m_SourceDIO.WriteString("STAT:OPER:PTR 0");
				m_SourceDIO.WriteString("STAT:OPER:NTR 32");
				CheckSourceErrorsThrowException("Source Init setup for trigger transition bit");
			}

			RFOutputOn(turnRfOn);

			// *OPC? blocks until every earlier command has finished; the reply is read only to
			// wait for it.
			m_SourceDIO.WriteString("*OPC?");
			double opcOutput = (double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);

			CheckSourceErrorsThrowException("Source Init exit");
		}

		/// <summary>
		/// *ESR? reads the standard event status register, which the read also clears; 48 tests its
		/// execution error (16) and command error (32) bits, and only then is the error queue
		/// drained.
		/// </summary>
		protected override string CheckSourceErrors(bool triedModulationOff)
		{
			string errors = string.Empty;

			m_SourceDIO.WriteString("*ESR?");
			uint status = uint.Parse(m_SourceDIO.ReadString());
			if ((status & 48u) != 0)            //if Command_Error or execution errors present
			{
				//Loop until there is nothing left to read
				bool lastErrorReached = false;

				// Reads SYST:ERR? until the code is 0, e.g. "-222,\"Data out of range\"" is
				// appended and "+0,\"No error\"" parses to 0 and ends the loop; entries are joined
				// with no separator and an empty result means no errors.
				while (!lastErrorReached)
				{
					m_SourceDIO.WriteString("SYST:ERR?");
					string errs = m_SourceDIO.ReadString();   //0, NO_ERROR    

					string[] errsSplit = errs.Split(new char[] { ',' }); // for N51xx sources see if first error code is 0 (not error code 1, which is this source's source model code)
					// When triedModulationOff is set an "Undefined header" entry is dropped and
					// the loop moves to the next entry.
					if (errs.Contains("Undefined header") && triedModulationOff)
					{
						// do nothing; CW mode ESG's don't like Mod off temporarily to clear errors
					}
					else if (int.Parse(errsSplit[0]) != 0)
					{
						errors += errs;
					}
					else
					{
						lastErrorReached = true;
					}
				}
			}

			return errors;
		}

		/// <summary>
		/// Requires bit 1 (value 2) of the operation condition register to read clear within
		/// m_defaultRegisterWaitTime, otherwise throws with m_SourceError as prefix.
		/// </summary>
		private void WaitForSettled(bool useSWSettle)
		{
			if (useSWSettle)
			{
				System.Threading.Thread.Sleep(m_defaultSWWaitTime);
			}

			if (m_UseStatusReg)
			{
				if (!CheckStandOperReg(2u, 0u, m_defaultRegisterWaitTime))
					throw new Exception(m_SourceError + "Wait For Settled");
			}
		}

		/// <summary>
		/// Polls STAT:OPER:COND? about every millisecond, masks the reply with bits and compares it
		/// to bitsState, e.g. bits 2, state 0: a reply of 0x22 keeps polling and 0x20 matches;
		/// returns false when the timeout ends the loop without a match.
		/// </summary>
		private bool CheckStandOperReg(uint bits, uint bitsState, double waittime)
		{
			uint status = 0;
			int loop_count = 0;
			int sleep_ms = 1; //wait time in between mil secs reads
			PelraRel.Physics.Timing.CodeTimer timer = new CodeTimer();
			timer.Start();
			string debug = bits.ToString("x2") + ", " + bitsState.ToString("x2");
			do
			{
				m_SourceDIO.WriteString("STAT:OPER:COND?");
				status = (uint)(double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
				status = status & bits;
				if (status == bitsState) break;                    // desired oper cond bit state
				if ((timer.Stop() > waittime) && (loop_count > 0)) break;        // force do while entry, nominally 0.015s for first loop
				loop_count++;
				System.Threading.Thread.Sleep(sleep_ms);
			} while (true);

			return (status == bitsState);
		}

		/// <summary>
		/// Same loop as CheckStandOperReg but reads the operation event register, whose latched
		/// bits are cleared by the read, so a set bit is seen once and then consumed.
		/// </summary>
		private bool CheckStandOperEvent(uint bits, uint bitsState, double waittime)
		{
			uint status = 0;
			int loop_count = 0;
			int sleep_ms = 1; //wait time in between mil secs reads
			PelraRel.Physics.Timing.CodeTimer timer = new CodeTimer();
			timer.Start();
			string debug = bits.ToString("x2") + ", " + bitsState.ToString("x2");
			do
			{
				m_SourceDIO.WriteString("STAT:OPER?");
				status = (uint)(double)m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
				status = status & bits;
				if (status == bitsState)
				{
					m_SourceDIO.WriteString("STAT:OPER?"); // Extra STAR:OPER? reads to clear N9000A Var 2.20.03, N90020 Var 2.20.11 and perhaps others no older than this
					m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);

					m_SourceDIO.WriteString("STAT:OPER?");
					m_SourceDIO.ReadNumber(Ivi.Visa.Interop.IEEEASCIIType.ASCIIType_R8);
					break;
				}                    // desired oper cond bit state
				if ((timer.Stop() > waittime) && (loop_count > 0)) break;        // force do while entry, nominally 0.015s for first loop
				loop_count++;
				System.Threading.Thread.Sleep(sleep_ms);
			} while (true);

			return (status == bitsState);
		}
	}
}
