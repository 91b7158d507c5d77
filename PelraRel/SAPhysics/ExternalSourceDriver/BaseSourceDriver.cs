/*
 * Drives an external signal source over a VISA session through IEEE 488 formatted I/O. The session
 * is held in m_SourceDIO for all the commands here. The constructor opens the session, saves the
 * instrument state, checks for errors, reads the capability and fills per-model settings from
 * SourceInfoParameterTable before calling Preset, so derived drivers start from a known table
 * state. Derived classes supply the sweep, trigger, preset and error-query commands. This base
 * adds shared output, save and recall, release and disposal logic, plus settle-time and
 * attenuator-warning calculations that the static Preview methods can also do without an open
 * session.
 */
namespace PelraRel.SAPhysics.ExternalSourceDriver
{
    using Ivi.Visa.Interop;
    using System;
    using System.Globalization;
    
    /// <summary>
    /// Abstract base for model-specific source drivers; disposal closes the VISA session held in
    /// m_SourceDIO.
    /// </summary>
    public abstract class BaseSourceDriver : IDisposable
    {
        /// <summary>
        /// Set once disposal has run, so later Dispose calls return without touching the session
        /// again.
        /// </summary>
        private bool m_Disposed = false;

        /// <summary>
        /// Read by CheckSourceErrorsThrowException to decide whether the list unequal-size error is
        /// ignored; it starts at CW until a derived setup changes it.
        /// </summary>
        protected PelraRel.Physics.SourceSetupType m_SourceSetupType = PelraRel.Physics.SourceSetupType.CW;

        /// <summary>
        /// The one formatted I/O wrapper for the instrument; Release sets it to null when it closes
        /// the connection, and the null checks in SaveState, RecallState and Dispose rely on that.
        /// </summary>
        protected FormattedIO488 m_SourceDIO;

        protected PelraRel.SAPhysics.SourceControl.SetupCwData m_SetupCwData;

        protected PelraRel.SAPhysics.SourceControl.SetupStepSweepData m_SetupStepSweepData;

        protected PelraRel.SAPhysics.SourceControl.SetupListSweepData m_SetupListSweepData;

        protected PelraRel.SAPhysics.SourceControl.SetupCwData m_ActualCwData;

        protected PelraRel.SAPhysics.SourceControl.SetupStepSweepData m_ActualStepSweepData;

        protected PelraRel.SAPhysics.SourceControl.SetupListSweepData m_ActualListSweepData;

        protected PelraRel.SAPhysics.DirectSourceControl.SetupCombData m_SetupCombData;

        /// <summary>
        /// This and the fields down to m_SupportsNoPreset, apart from
        /// m_AltenateTriggerSetupRequired, are filled from the matching table row by
        /// GetSourceInfoFromTable; for an unlisted model they keep their defaults of false or zero.
        /// </summary>
        protected bool m_SetupRetraceOff;

        protected bool m_RetraceAbort;

        protected bool m_RetraceTSW;

        protected bool m_RetraceTSWError;

        protected bool m_UseStatusReg;

        /// <summary>
        /// Amplitude span above which NeedMechAttenWarning reports a warning; rows use -1.0 to turn
        /// the warning off, because only positive thresholds are tested.
        /// </summary>
        protected double m_MechAttenHoldThreshold;

        protected bool m_SupportsSuppressStatus;

        /// <summary>
        /// Not read from a table column; GetSourceInfoFromTable derives it from the model prefix.
        /// </summary>
        protected bool m_AltenateTriggerSetupRequired;

        protected bool m_SupportsNoPreset;

        /// <summary>
        /// Each row is "Model, SetupRetraceOff, RetraceAbort, RetraceTSW, RetraceTSWError,
        /// UseStatusReg, EXT settle s, SW settle s, MechAttenHoldThreshold, SupportsSuppressStatus,
        /// SupportsNoPreset". GetSourceInfoFromTable and both Preview methods read the columns by
        /// SourceInfoParameterIndex, so the column order must not change. The model field has no space before its
        /// comma because it is compared for exact equality. The other fields may carry tabs, which
        /// bool.Parse and double.Parse accept.
        /// </summary>
        protected static string[] SourceInfoParameterTable = new string[] {
                "E8257C,		true,		false,	true, 	false,	true,	0.01,           0.025,             20.0,       false,   true", 
                "E8267C,		true,		false,	true, 	false,	true,	0.01,           0.025,             20.0,       false,   true", 
                "E8257D,		true,		false,	true, 	false,	true,	0.01,           0.025,             20.0,       false,   true", 
                "E8257N,		true,		false,	true, 	false,	true,	0.01,           0.025,             20.0,       false,   true", 
                "E8267D,		true,		false,	true, 	false,	true,	0.01,           0.025,             20.0,       false,   true", 
                "N5181A,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5182A,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5183A,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           25.0,       true,    true", 
                "SMR40,		false,		true,	false,	false,	false,	0.008,          0.008,             -1.0,       false,   false", 
                "N5161A,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5162A,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5171B,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5172B,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5173B,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5181B,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5182B,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "N5183B,		true,		false,	true, 	false,	true,	0.00045,        0.00045,           -1.0,       true,    true", 
                "M929063007,	true,		false,	false, 	false,	false,	0.00035,         0.00035,            -1.0,       false, true"};

        /// <summary>
        /// Added to the per-point settle time for models that support status suppression but whose
        /// options lack UNZ.
        /// </summary>
        protected const double sm_NonUNZExtraSettlingInSecs = 0.0045;

        /// <summary>
        /// Prefix put on every exception message this class throws.
        /// </summary>
        protected static string m_SourceError = " ExternalSourceDriver Exception: ";

        /// <summary>
        /// Finalizer path passes false, so the VISA session is not closed from the finalizer
        /// thread.
        /// </summary>
        ~BaseSourceDriver()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // Closes the session, then suppresses finalization because cleanup has already run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (m_Disposed)
            {
                return;
            }

            if (disposing)
            {
               // Close failures are swallowed so disposal always completes and marks itself done.
               if (m_SourceDIO != null && m_SourceDIO.IO != null)
               {
                try
                {
                    m_SourceDIO.IO.Close();
                }
                catch
                {
                }
               }
             }

            m_Disposed = true;
        }

        /// <summary>
        /// Sends the output command, then queries the error queue; any failure, including a
        /// reported instrument error, goes to HandleSourceError, which closes the session and
        /// throws.
        /// </summary>
        public virtual void RFOutputOn(bool turnRfOn)
        {
            try
            {
                if (turnRfOn)
                {
                    m_SourceDIO.WriteString("OUTP ON", true);
                }
                else
                {
                    m_SourceDIO.WriteString("OUTP OFF", true);
                }
                
                CheckSourceErrorsThrowException("RF Output Setup " + turnRfOn.ToString());
            }
	        catch (System.Exception ex) 
	        {
                HandleSourceError("Turn on/off RF Output failed - " + ex.Message);	
	        }
        }

        /// <summary>
        /// Never returns normally: it closes the session when one exists and always throws, with
        /// the message prefixed by m_SourceError.
        /// </summary>
        protected Exception HandleSourceError(string message)
        {
            if (m_SourceDIO != null)
            {
                m_SourceDIO.IO.Close();
            }
            throw new Exception(m_SourceError + message);
        }

        /// <summary>
        /// Saves to the same register that RecallState, the constructor and Release use, so a later
        /// recall restores this snapshot.
        /// </summary>
        public void SaveState()
        {
            if (m_SourceDIO != null)
            {
                m_SourceDIO.WriteString("*SAV 99,0", true);
            }
        }

        public void RecallState()
        {
            if (m_SourceDIO != null)
            {
                m_SourceDIO.WriteString("*RCL 99,0", true);
            }
        }

        public BaseSourceDriver()
        {
        }

        /// <summary>
        /// Order matters: the session must be open before errors and capability are queried, the
        /// table must be read before Preset, and the constructor's *SAV keeps the pre-driver
        /// instrument state that Release can restore. Preset is abstract, so a derived override
        /// runs here before the derived constructor body.
        /// </summary>
        public BaseSourceDriver(CompatibleSource sourceInfo)
        {
            /*Selecting the gen type of the specific requested source, and store the gen instance handle internally for future access*/
            m_SourceInfo = sourceInfo;

            try
            {
                ResourceManager rsMgr = new ResourceManager();
                m_SourceDIO = new FormattedIO488();
                // Opens without locking, with a 2000 ms open timeout; I/O calls afterwards use the
                // 5000 ms timeout set next.
                m_SourceDIO.IO = (IMessage)rsMgr.Open(m_SourceInfo.VisaAddress, AccessMode.NO_LOCK, 2000, "");
                m_SourceDIO.IO.Timeout = 5000;
                m_SourceDIO.WriteString("*SAV 99,0", true);
            }
            catch (System.Exception ex)
            {
                // Only open and save failures are wrapped here; errors from the calls after the
                // try reach the caller unwrapped.
                throw new Exception(m_SourceError + "driver initialization failed - " + ex.Message);	
            }
            CheckSourceErrors();
            m_SourceCapability = GetSourceCapability();

            /*Initializing driver specific package internal variables*/
            GetSourceInfoFromTable();
                
            Preset();
        }

        protected void CheckSourceErrorsThrowException(string prefix)
        {
            CheckSourceErrorsThrowException(prefix, false);
        }

        protected void CheckSourceErrorsThrowException(string prefix, bool triedModulationOff)
        {
            // An empty string from CheckSourceErrors means no errors were reported; any other text
            // throws with the given prefix.
            string error = CheckSourceErrors(triedModulationOff);
            /*for list cw mode, if power list size != freq list size, the source 
             * can complete preset successfully, but it will timeout when the 
             * number point is exceed the size of the shorter list.  By neglecting 
             * this error here, we can move the event to SetupCw; if parameter setting
             * is complete successfully, we can trigger the error event in RFOutputOn 
             * when SMT try it to turn on the source.*/
            if ((error != string.Empty) && (!((m_SourceSetupType==PelraRel.Physics.SourceSetupType.ListSweep)
                                && error.Contains("Frequency list and power list are of unequal size"))))
            {
                throw new Exception(m_SourceError + prefix + " : Source Reported Errors " + error);
            }
        }

        protected virtual string CheckSourceErrors()
        {
            return CheckSourceErrors(false);
        }

        /// <summary>
        /// Reads the SCPI error queue one entry at a time until an entry whose leading code parses
        /// as 0, meaning the queue is empty. Each reply is "code,message", so only the text before
        /// the first comma is parsed.
        /// </summary>
        protected void ClearErrors()
        {
            bool errorCleared = false;
            while (errorCleared == false)
            {
                m_SourceDIO.WriteString("SYST:ERR?", true);
                string result = m_SourceDIO.ReadString();
                string[] resultFields = result.Split(',');
                if (int.Parse(resultFields[0]) == 0)
                {
                    errorCleared = true;
                }
            }
        }

        /*Turn the source off, and set to CW mode*/
        public virtual void Release(bool closeConnection, bool recallSavedState)
        {
            if (m_SourceDIO != null)
            {
                string originalAddress = null;

                try
                {
                    if (recallSavedState)
                    {
                        m_SourceDIO.WriteString("*RCL 99,0", true);
                    }
                    else
                    {
                        m_SourceDIO.WriteString("OUTP OFF", true);
                        m_SourceDIO.WriteString("source:freq:mode CW", true);
                    }
                    // The *OPC? query blocks until earlier commands finish; the reply is read only
                    // to complete the exchange.
                    m_SourceDIO.WriteString("*OPC?", true);
                    double answer = (double)m_SourceDIO.ReadNumber(IEEEASCIIType.ASCIIType_R8, true);  // we really just want to read something.  might as well read the value.
                    // The resource name is captured only if every command above succeeded, so
                    // GoToLocal is skipped after any failure.
                    originalAddress = m_SourceDIO.IO.ResourceName;
                }
                catch
                {
                }

                try
                {
                    // With closeConnection false the session stays open and usable; GoToLocal
                    // still gets the captured address in both cases.
                    if (closeConnection && m_SourceDIO.IO != null)
                    {
                        m_SourceDIO.IO.Close();
                        m_SourceDIO = null;
                    }
                }
                catch
                {
                }
                if (originalAddress != null)
                {
		    GoToLocal(originalAddress);
                }
            }
        }

        /*get source information*/
        public CompatibleSource SourceInfo
        {
            get
            {
                return m_SourceInfo;
            }
        }

        /*get the capability of the source*/
        public SourceCapability SourceCapability
        {
            get
            {
                return m_SourceCapability;
            }
        }

        /// <summary>
        /// Recomputes the capability from m_SourceInfo through SourceInfoUtility and caches it, so
        /// the SourceCapability property returns this latest result.
        /// </summary>
        public virtual SourceCapability GetSourceCapability()
        {
            m_SourceCapability = SourceInfoUtility.GetSourceCapability(m_SourceInfo);
            return m_SourceCapability;
        }

        public abstract SAPhysics.SourceControl.SetupCwData SetupCw(SAPhysics.SourceControl.SetupCwData setupData, bool forceSetup, bool checkSetup);

        public abstract SAPhysics.SourceControl.SetupStepSweepData SetupStepSweep(SAPhysics.SourceControl.SetupStepSweepData setupData, bool forceSetup, bool checkSetup);

        public abstract SAPhysics.SourceControl.SetupListSweepData SetupListSweep(SAPhysics.SourceControl.SetupListSweepData setupData, bool forceSetup, bool checkSetup);

        public abstract SAPhysics.DirectSourceControl.ActualCombData SetupComb(SAPhysics.DirectSourceControl.SetupCombData data, bool forceSetup, bool checkSetup);


        public abstract void PointTriggerSource();

        public abstract void Retrace();

        public abstract void SetupTriggering(PelraRel.Physics.SourceTriggerSource source, PelraRel.Physics.TriggerSlope slope, PelraRel.Physics.TriggerOutPolarity polarity);

        public abstract int CurrentPoint
        {
            get;
        }

        /// <summary>
        /// Bus triggering uses the software settle column and every other trigger source the
        /// external one. Example for N5182A with Bus trigger and options without UNZ: 0.00045 +
        /// 0.0045 = 0.00495 s. For E8257C SupportsSuppressStatus is false, so 0.025 s is returned
        /// unchanged. When SourceOptions is null no extra time is added.
        /// </summary>
        public double GetSettleTimePerPointSecs(PelraRel.Physics.SourceTriggerSource triggerSource)
        {
            double returnTime = 0;

            if (triggerSource == PelraRel.Physics.SourceTriggerSource.Bus)
            {
                returnTime = this.m_SWSettleTimePerPointSecs;
            }
            else
            {
                returnTime = this.m_EXTSettleTimePerPointSecs;
            }

            if (m_SupportsSuppressStatus && (m_SourceCapability.SourceOptions != null) && 
                !m_SourceCapability.SourceOptions.Contains("UNZ"))
            {
                returnTime = returnTime + sm_NonUNZExtraSettlingInSecs;
            }

            return returnTime;
        }

        protected CompatibleSource m_SourceInfo;

        protected SourceCapability m_SourceCapability;

        protected double m_EXTSettleTimePerPointSecs;

        protected double m_SWSettleTimePerPointSecs;

        /// <summary>
        /// Called at the end of the base constructor, after the table fields are set.
        /// </summary>
        public abstract void Preset();

	public abstract void GoToLocal(string address);

        /// <summary>
        /// Implementations return an empty string when the instrument reports no errors; the caller
        /// decides whether non-empty text is fatal.
        /// </summary>
        protected abstract string CheckSourceErrors(bool tryModulationOff);

        /// <summary>
        /// Scans rows in order and stops at the first whose model field equals m_SourceInfo.Model
        /// exactly, with no trimming or case folding, so the caller's model string must match the
        /// table text exactly. With no match nothing is assigned.
        /// </summary>
        protected void GetSourceInfoFromTable()
        {
            for (int index = 0; index < SourceInfoParameterTable.Length; index++)
            {
                string[] sourceInfo = SourceInfoParameterTable[index].Split(',');
                if (sourceInfo[(int)SourceInfoParameterIndex.Model] == m_SourceInfo.Model)
                {
                    m_SetupRetraceOff = bool.Parse(sourceInfo[(int)SourceInfoParameterIndex.SetupRetraceOff]);
                    m_RetraceAbort = bool.Parse(sourceInfo[(int)SourceInfoParameterIndex.RetraceAbort]);
                    m_RetraceTSW = bool.Parse(sourceInfo[(int)SourceInfoParameterIndex.RetraceTSW]);
                    m_RetraceTSWError = bool.Parse(sourceInfo[(int)SourceInfoParameterIndex.RetraceTSWError]);
                    m_UseStatusReg = bool.Parse(sourceInfo[(int)SourceInfoParameterIndex.UseStatusReg]);
                    // Invariant culture keeps the decimal point parsing the same whatever the
                    // machine locale.
                    m_EXTSettleTimePerPointSecs = double.Parse(sourceInfo[(int)SourceInfoParameterIndex.EXTSettleTimePerPointSecs], CultureInfo.InvariantCulture);
                    m_SWSettleTimePerPointSecs = double.Parse(sourceInfo[(int)SourceInfoParameterIndex.SWSettleTimePerPointSecs], CultureInfo.InvariantCulture);
                    m_MechAttenHoldThreshold = double.Parse(sourceInfo[(int)SourceInfoParameterIndex.MechAttenHoldThreshold], CultureInfo.InvariantCulture);
                    m_SupportsSuppressStatus = bool.Parse(sourceInfo[(int)SourceInfoParameterIndex.SupportsSuppressStatus]);
                    m_SupportsNoPreset = bool.Parse(sourceInfo[(int)SourceInfoParameterIndex.SupportsNoPreset]);

                    // The full model is trimmed and upper-cased for the suffix check, and its
                    // first four characters give the family prefix.
                    string sourceModelNoWithSuffix = m_SourceInfo.Model.Trim().ToUpper();
                    string sourceModelNoHead = m_SourceInfo.Model.Trim().Substring(0, 4).ToUpper();

                    /*Check if alternate trigger setup is required*/
                    if (sourceModelNoHead.Equals("N517") || ((sourceModelNoHead.Equals("N518") && sourceModelNoWithSuffix.Contains("B"))))
                    {
                        m_AltenateTriggerSetupRequired = true;
                    }

                    break;
                }
            }           
        }

        /// <summary>
        /// Computes the same value as GetSettleTimePerPointSecs straight from the table, with no
        /// driver instance or session. It reads extra options from sourceInfo.Options rather than
        /// the capability. It returns 0.0 for a model with no exact row match.
        /// </summary>
        public static double PreviewSettleTimePerPointSecs(CompatibleSource sourceInfo, PelraRel.Physics.SourceTriggerSource triggerSource)
        {
            double settleTimePerPointSecs = 0.0;

            for (int index = 0; index < SourceInfoParameterTable.Length; index++)
            {
                string[] sourceInfoParameters = SourceInfoParameterTable[index].Split(',');
                if (sourceInfoParameters[(int)SourceInfoParameterIndex.Model] == sourceInfo.Model)
                {
                    if (triggerSource == PelraRel.Physics.SourceTriggerSource.Bus)
                    {
                        settleTimePerPointSecs = double.Parse(sourceInfoParameters[(int)SourceInfoParameterIndex.SWSettleTimePerPointSecs], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        settleTimePerPointSecs = double.Parse(sourceInfoParameters[(int)SourceInfoParameterIndex.EXTSettleTimePerPointSecs], CultureInfo.InvariantCulture);
                    }

                    if (sourceInfo.Options != null)
                    {
                        if (bool.Parse(sourceInfoParameters[(int)SourceInfoParameterIndex.SupportsSuppressStatus]) && !sourceInfo.Options.Contains("UNZ"))
                        {
                            settleTimePerPointSecs = settleTimePerPointSecs + sm_NonUNZExtraSettlingInSecs;
                        }
                    }

                    break;
                }
            }

            return settleTimePerPointSecs;
        }

        /// <summary>
        /// Looks up the model's threshold without a driver; an unmatched model leaves the threshold
        /// at 0.0, which NeedMechAttenWarning treats as disabled, so the result is false.
        /// </summary>
        public static bool PreviewMechAttenWarning(CompatibleSource sourceInfo, double amplitudeStart, double amplitudeStop)
        {
            double mechAttenHoldThreshold = 0.0;

            for (int index = 0; index < SourceInfoParameterTable.Length; index++)
            {
                string[] sourceInfoParameters = SourceInfoParameterTable[index].Split(',');
                if (sourceInfoParameters[(int)SourceInfoParameterIndex.Model] == sourceInfo.Model)
                {
                    mechAttenHoldThreshold = double.Parse(sourceInfoParameters[(int)SourceInfoParameterIndex.MechAttenHoldThreshold], CultureInfo.InvariantCulture);
                    break;
                }
            }

            return NeedMechAttenWarning(mechAttenHoldThreshold, amplitudeStart, amplitudeStop);
        }

        /// <summary>
        /// Warns only when the threshold is positive and the absolute amplitude span is strictly
        /// greater than it. Example with N5183A threshold 25.0: start -10, stop 20 gives span 30,
        /// which warns; a span of exactly 25 does not. An equal start and stop never warns, and
        /// neither do -1.0 rows.
        /// </summary>
        public static bool NeedMechAttenWarning(double mechAttenHoldThreshold, double amplitudeStart, double amplitudeStop)
        {
            bool needMechAttenWarning = false;

            double diff = Math.Abs(amplitudeStop - amplitudeStart);

            if ((mechAttenHoldThreshold > 0) && (diff != 0))
		    {
                if (diff > mechAttenHoldThreshold)
                {
                    needMechAttenWarning = true;
                }
            }

            return needMechAttenWarning;
        }

    }
}
