using System;
using System.Collections.Generic;
using HADS;
using HADS.SigAcq;
using PelraRel.Physics;
using PelraRel.SAPhysics.SweptBuckets;
using Roles;

namespace PelraRel.SAPhysics.IQPairs
{
    /// <summary>
    /// Runs IQ pairs requests. On hardware the signal path role tunes to the center frequency and
    /// the IQ generator captures the pairs through the digital IF; its preview gives the IF
    /// bandwidth and sample interval; the trigger's states go out as the request's
    /// WaitingToArmTrigger, WaitForTrigger and Triggered events. With simulated hardware the
    /// digital IF's bandwidth table gives them and the virtual instrument's zero-span trace gives
    /// the level of each pair. The pairs (I, Q interleaved) go out with Complete, as doubles in
    /// Data or, for the Float format, in DataFloat.
    /// </summary>
    public class IQPairsAlgorithm : PhysicsAlgorithm, IIQPairsEventsAlgorithm2
    {
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();
        private readonly Dictionary<Guid, EventHandler> m_TriggeredHandlers = new Dictionary<Guid, EventHandler>();
        private readonly Dictionary<Guid, WaitForTriggerEventHandler> m_WaitForTriggerHandlers = new Dictionary<Guid, WaitForTriggerEventHandler>();
        private readonly Dictionary<Guid, WaitingToArmTriggerEventHandler> m_WaitingToArmTriggerHandlers = new Dictionary<Guid, WaitingToArmTriggerEventHandler>();
        private readonly SweptBucketsVirtualInstrument m_VirtualInstrument = new SweptBucketsVirtualInstrument();
        private readonly ToronadoIfBwTables m_IfBwTables = new ToronadoIfBwTables();
        private readonly Random m_Random = new Random();

        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public IQPairsAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        #region Execution

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            m_CompleteArgs = new CompleteEventArgs();

            IQPairsParameters iq = parameters as IQPairsParameters;
            if (iq == null)
                return;

            double[] pairs;
            CompleteEventArgs settings;
            if (RegistryAccess.Instance.GetBoolSAPhysicsRegistryValue("SimulatedHardware"))
            {
                settings = SimulatedSettings(iq);
                pairs = Simulate(iq, settings.AcquisitionPoints, settings.ActualAcqTime);
            }
            else
            {
                settings = new CompleteEventArgs();
                pairs = Acquire(iq, settings);
            }

            if (pairs == null || m_currentAbortHandler.abortRequested())
                return;

            m_CompleteArgs = settings;
            m_CompleteArgs.setDataFormat(iq.DataFormat);
            if (iq.DataFormat == DataFormat.Float)
            {
                float[] floats = new float[pairs.Length];
                for (int i = 0; i < pairs.Length; i++)
                    floats[i] = (float)pairs[i];
                m_CompleteArgs.setDataFloat(floats);
            }
            else
            {
                m_CompleteArgs.setData(pairs);
            }
            // What InternalExecute returns to an algorithm that runs this one (an alignment's IQ measurement).
            m_returnData = m_CompleteArgs;
        }

        /// <summary>
        /// The settings a capture would use, without capturing.
        /// </summary>
        protected override EventArgs LockedPreviewSettings(IPhysicsParameters parameters)
        {
            IQPairsParameters iq = parameters as IQPairsParameters;
            if (iq == null)
                return null;

            CompleteEventArgs settings;
            if (RegistryAccess.Instance.GetBoolSAPhysicsRegistryValue("SimulatedHardware"))
            {
                settings = SimulatedSettings(iq);
            }
            else
            {
                SacqIQGenerator generator = Generator();
                if (generator == null)
                    return null;
                SacqIQConfig config = Config(iq);
                SacqIQResult result = new SacqIQResult();
                if (!generator.PreviewSetupData(config, result))
                {
                    insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "IQPairsAlgorithm: preview failed");
                    return null;
                }
                settings = new CompleteEventArgs();
                SetSettings(settings, iq, result.ActualIFBW, result.ActualSamplePeriod, result.ActualIFType);
            }
            settings.setPredictSettings(true);
            return settings;
        }

        /// <summary>
        /// Sets the pair count, sample interval, acquisition time and IF bandwidth. A request of 0
        /// points takes as many as fit in its acquisition time (at least one).
        /// </summary>
        private static void SetSettings(CompleteEventArgs settings, IQPairsParameters iq, double ifBw, double samplePeriod, IFTypes ifType)
        {
            int points = iq.AcquisitionPoints;
            if (points <= 0)
                points = Math.Max(1, (int)Math.Round(iq.AcquisitionTime / samplePeriod));
            settings.setAcquisitionPoints(points);
            settings.setSampleInterval(samplePeriod);
            settings.setActualAcqTime(points * samplePeriod);
            settings.setActualIFBW(ifBw);
            settings.setActualIFType(ifType);
        }

        private static IfBwTypeSELECT IfBwType(RBWType shape)
        {
            switch (shape)
            {
                case RBWType.FlatTop:
                    return IfBwTypeSELECT.ifbwFLATTOP;
                case RBWType.Custom:
                    return IfBwTypeSELECT.ifbwCUSTOM;
                default:
                    return IfBwTypeSELECT.ifbwGAUSSIAN;
            }
        }

        #endregion

        #region Simulated hardware

        /// <summary>
        /// Settings as the digital IF's IQ preview gives them: the nearest IF bandwidth of the
        /// filter shape's table, and one pair per 2 * decimation clocks of the digital IF, the
        /// decimation being the bandwidth's times the video decimation (auto: 2 for a flat top of
        /// 3 MHz or less, else 1; manual: 1 to 4).
        /// </summary>
        private CompleteEventArgs SimulatedSettings(IQPairsParameters iq)
        {
            IfBwTypeSELECT type = IfBwType(iq.FilterShape);
            ToronadoIfBwInfo info = new ToronadoIfBwInfo();
            m_IfBwTables.GetIfBwInfo(ref info, iq.IFBW, type);

            int videoDecimation;
            if (iq.VideoDecimationMode == AutoManual.Auto)
                videoDecimation = (type == IfBwTypeSELECT.ifbwFLATTOP && iq.IFBW <= 3.0e6) ? 2 : 1;
            else
                videoDecimation = Math.Min(Math.Max(1, iq.VideoDecimation), 4);
            int decimation = (info.coarseDec + 1) * (info.fineDec + 1) * videoDecimation;

            CompleteEventArgs settings = new CompleteEventArgs();
            SetSettings(settings, iq, info.ifBw, 2.0 * decimation / ToronadoDigitalIf.SampleClockRate, IFTypes.IF_HRPSAToronadoIQ);
            return settings;
        }

        /// <summary>
        /// Pairs from the virtual instrument's zero-span trace over the acquisition time: each
        /// level (dBm) gives the pair's magnitude in volts, 10*log10(I*I + Q*Q) + 10 = level. A
        /// noise source has a random phase per pair; a CW or pulse source sits at the center
        /// frequency, so its phase stays at a random start.
        /// </summary>
        private double[] Simulate(IQPairsParameters iq, int points, double acquisitionTime)
        {
            Common.MemoryManager.ArraySegmentEx<double> levels;
            switch (iq.DataSourceSimulationType)
            {
                case PelraRel.Physics.DataSource.SimulationType.CW:
                    levels = m_VirtualInstrument.SimulateCW(points, 0.0, acquisitionTime);
                    break;
                case PelraRel.Physics.DataSource.SimulationType.Pulse:
                    levels = m_VirtualInstrument.SimulatePulse(points, 0.0, acquisitionTime);
                    break;
                default:
                    levels = m_VirtualInstrument.SimulateNoise(points);
                    break;
            }
            double[] level = levels.InnerArray();
            int offset = levels.InnerLowerBound;
            bool noise = iq.DataSourceSimulationType != PelraRel.Physics.DataSource.SimulationType.CW
                && iq.DataSourceSimulationType != PelraRel.Physics.DataSource.SimulationType.Pulse;

            double[] pairs = new double[2 * points];
            double phase = m_Random.NextDouble() * 2 * Math.PI;
            for (int i = 0; i < points; i++)
            {
                if (noise)
                    phase = m_Random.NextDouble() * 2 * Math.PI;
                double magnitude = Math.Sqrt(Math.Pow(10.0, (level[offset + i] - 10.0) / 10.0));
                pairs[2 * i] = magnitude * Math.Cos(phase);
                pairs[2 * i + 1] = magnitude * Math.Sin(phase);
            }
            return pairs;
        }

        #endregion

        #region Hardware

        private SacqIQGenerator Generator()
        {
            HADS.HardwareManager hwMgr = HardwareFactory.Instance.HardwareManager;
            SacqIQGenerator generator = hwMgr == null ? null : hwMgr.GetHardware("SacqIQGenerator") as SacqIQGenerator;
            if (generator == null)
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "IQPairsAlgorithm: IQ generator");
            return generator;
        }

        private static SacqIQConfig Config(IQPairsParameters iq)
        {
            SacqIQConfig config = new SacqIQConfig();
            config.IfBw = iq.IFBW;
            config.IfBwType = IfBwType(iq.FilterShape);
            config.IfWideMax = iq.IFWideMax;
            config.IFType = iq.IFType;
            config.SampleTime = iq.SampleTime;
            config.ArbitrarySampleRate = iq.ArbitrarySampleRate;
            config.VideoDecimation = iq.VideoDecimation;
            config.VideoDecimationMode = iq.VideoDecimationMode;
            config.TriggerDelaySec = iq.TriggerDelay;
            config.TriggerConfig.TriggerType = iq.TriggerSource;
            config.GateConfig.GateMethod = iq.GateMethod;
            config.GateConfig.GateSource = iq.GateSource;
            config.UseCorrections = true;
            return config;
        }

        /// <summary>
        /// Tunes the signal path to the center frequency and runs the IQ generator through its
        /// capture sequence; the generator's preview sets the pair count. Returns the pairs, I and Q
        /// interleaved, or null on failure.
        /// </summary>
        private double[] Acquire(IQPairsParameters iq, CompleteEventArgs settings)
        {
            SacqIQGenerator generator = Generator();
            if (generator == null)
                return null;

            SacqIQConfig config = Config(iq);
            SacqIQResult preview = new SacqIQResult();
            if (!generator.PreviewSetupData(config, preview))
            {
                insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "IQPairsAlgorithm: preview failed");
                return null;
            }
            SetSettings(settings, iq, preview.ActualIFBW, preview.ActualSamplePeriod, preview.ActualIFType);
            int points = settings.AcquisitionPoints;
            config.AcquisitionPoints = points;
            // The trigger hardware signals its states through the trigger config; they go out as
            // the request's trigger events.
            config.TriggerConfig.FireWaitingToArmTriggerMethod = (sender, args) => Handler(m_WaitingToArmTriggerHandlers)?.Invoke(this, args);
            config.TriggerConfig.FireWaitForTriggerMethod = (sender, args) => Handler(m_WaitForTriggerHandlers)?.Invoke(this, args);
            config.TriggerConfig.FireTriggerMethod = (sender, args) => Handler(m_TriggeredHandlers)?.Invoke(this, args);

            SignalPathRole role = SignalPathRole.Instance;
            IList<SweepSegmentInfo> segments = role.Tune(iq.CenterFrequency, iq.LOMode, iq.SignalInput,
                iq.IFType, new PreampSetting(iq.PreAmpMode));
            if (segments == null || segments.Count == 0)
                return null;

            SacqIQResult result = new SacqIQResult();
            result.Signal = new PelraRel.SAPhysics.DSPSignal.IQSignal(points);

            bool success = false;
            try
            {
                // Each step runs only after the ones before it succeeded: a trigger that was not
                // set up is never armed nor waited for.
                success = generator.EarlyConfigure(config, result)
                    && generator.LateConfigure(m_currentAbortHandler)
                    && generator.SetupTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK
                    && generator.ArmTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK
                    && generator.VerifyTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK
                    && generator.AutoRetrieval(m_currentAbortHandler)
                    && generator.PostAcquire();
            }
            finally
            {
                success &= generator.DoneWithHw();
                success &= generator.FinalPostProcess();
                role.AcquisitionComplete(!success);
            }
            if (!success)
            {
                insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "IQPairsAlgorithm: capture failed");
                return null;
            }

            settings.setADCOverRange(result.ADCOverRange);
            settings.setSampleInterval(result.ActualSamplePeriod);
            settings.setActualAcqTime(points * result.ActualSamplePeriod);
            settings.setActualIFBW(result.ActualIFBW);

            double[] buffer = (double[])result.Signal.Data.Buffer;
            int offset = result.Signal.Data.Offset;
            double[] pairs = new double[2 * points];
            Array.Copy(buffer, offset, pairs, 0, pairs.Length);
            return pairs;
        }

        #endregion

        public override void FireComplete()
        {
            CompleteEventArgs args = m_CompleteArgs ?? new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteEventHandler handler;
            lock (m_CompleteHandlers)
            {
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// The handler the running request added, or null.
        /// </summary>
        private T Handler<T>(Dictionary<Guid, T> handlers) where T : class
        {
            T handler;
            lock (handlers)
            {
                handlers.TryGetValue(m_RunGuid, out handler);
            }
            return handler;
        }

        #region IIQPairsEventsAlgorithm2

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        public void AddTriggeredEventHandler(EventHandler d, Guid guid)
        {
            lock (m_TriggeredHandlers) { m_TriggeredHandlers[guid] = d; }
        }

        public void RemoveTriggeredEventHandler(EventHandler d, Guid guid)
        {
            lock (m_TriggeredHandlers) { m_TriggeredHandlers.Remove(guid); }
        }

        public void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid)
        {
            lock (m_WaitForTriggerHandlers) { m_WaitForTriggerHandlers[guid] = d; }
        }

        public void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid)
        {
            lock (m_WaitForTriggerHandlers) { m_WaitForTriggerHandlers.Remove(guid); }
        }

        public void AddWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid)
        {
            lock (m_WaitingToArmTriggerHandlers) { m_WaitingToArmTriggerHandlers[guid] = d; }
        }

        public void RemoveWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid)
        {
            lock (m_WaitingToArmTriggerHandlers) { m_WaitingToArmTriggerHandlers.Remove(guid); }
        }

        #endregion
    }
}
