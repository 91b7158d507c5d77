using System;
using System.Collections.Generic;
using HADS;
using HADS.SigAcq;
using PelraRel.Physics;
using Roles;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// Runs swept buckets requests. On hardware the signal path role splits the sweep into
    /// segments and programs LO, front end and preselector for each, the bucket generator
    /// acquires each segment's buckets, and the buckets reduce to the trace points per detector.
    /// With simulated hardware the virtual instrument makes the trace. The trace goes out in one
    /// NewData event; Complete follows when the server ends the request.
    /// </summary>
    public class SweptBucketsAlgorithm : PhysicsAlgorithm, ISweptBucketsEventsAlgorithm10
    {
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();
        private readonly Dictionary<Guid, NewDataEventHandler> m_NewDataHandlers = new Dictionary<Guid, NewDataEventHandler>();
        private readonly Dictionary<Guid, EventHandler> m_TriggerHandlers = new Dictionary<Guid, EventHandler>();
        private readonly Dictionary<Guid, WaitForTriggerEventHandler> m_WaitForTriggerHandlers = new Dictionary<Guid, WaitForTriggerEventHandler>();
        private readonly SweptBucketsVirtualInstrument m_VirtualInstrument = new SweptBucketsVirtualInstrument();

        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;
        private SweptBucketsPolicy m_PreviewPolicy;

        public SweptBucketsAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        #region Execution

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            m_CompleteArgs = new CompleteEventArgs();

            SweptBucketsParameters sweep = parameters as SweptBucketsParameters;
            if (sweep == null)
                return;

            int points = Math.Max(1, sweep.DataAmount);
            int numDetectors = Math.Min(Math.Max(1, sweep.NumDetectors), 3);
            DetectorMode[] detectors = { sweep.DetectorMode1, sweep.DetectorMode2, sweep.DetectorMode3 };
            VBWAverageType[] averageTypes = { sweep.VBWAverageType1, sweep.VBWAverageType2, sweep.VBWAverageType3 };

            double[][] traces;
            if (RegistryAccess.Instance.GetBoolSAPhysicsRegistryValue("SimulatedHardware"))
                traces = Simulate(sweep, points, numDetectors);
            else
                traces = Acquire(sweep, points, numDetectors, detectors, averageTypes);

            if (traces == null || m_currentAbortHandler.abortRequested())
                return;

            NewDataEventArgs newData = new NewDataEventArgs();
            newData.SetSweepIdentifier(sweep.SweepIdentifier);
            newData.SetNumberOfBuckets(points);
            newData.SetActualSweepTime(sweep.SweepTime);
            newData.SetData1(traces[0]);
            if (numDetectors > 1)
                newData.SetData2(traces[1]);
            if (numDetectors > 2)
                newData.SetData3(traces[2]);
            newData.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);

            NewDataEventHandler handler;
            lock (m_NewDataHandlers)
            {
                m_NewDataHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, newData);

            // The trace went out with NewData, so Complete carries no data.
            m_CompleteArgs.SetSweepIdentifier(sweep.SweepIdentifier);
            m_CompleteArgs.SetActualSweepTime(sweep.SweepTime);
        }

        /// <summary>
        /// The preview of a sweep: the sweep time the automatic rule gives (the swept buckets
        /// policy's sweep time equation for each detector, the longest), the noise bandwidth
        /// factor of the RBW filter (the digital IF's table, as the bucket generator reports it)
        /// and the number of buckets each trace returns.
        /// </summary>
        protected override EventArgs LockedPreviewSettings(IPhysicsParameters parameters)
        {
            SweptBucketsParameters sweep = parameters as SweptBucketsParameters;
            if (sweep == null)
                return null;
            int points = Math.Max(1, sweep.DataAmount);

            CompleteEventArgs preview = new CompleteEventArgs();
            if (m_PreviewPolicy == null)
                m_PreviewPolicy = new SweptBucketsPolicy(null);
            // The policy reads the request through the swept acquisition wrappers. No LO segment
            // is set up in a preview, so no sweep rate limit applies (the sweep applies its LO's
            // rate when it runs); zero span keeps the requested sweep time.
            double autoSweepTime = sweep.Span == 0.0 ? sweep.SweepTime
                : m_PreviewPolicy.CalcSweptAcqSweepTime(new SweptAcquisition.SweptAcquisitionParameters(sweep),
                    new SweptAcquisition.SweptAcquisitionEventArgs(preview), double.PositiveInfinity, false, points);

            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            new ToronadoIfBwTables().GetIfBwInfo(ref bwInfo, sweep.ResolutionBW, (IfBwTypeSELECT)(int)sweep.RBWType);

            preview.SetSweepIdentifier(sweep.SweepIdentifier);
            preview.SetAutoSweepTimeSec(autoSweepTime);
            preview.SetRBWNoiseBandwidth(bwInfo.noiseBWFactor);
            preview.SetNumberOfBuckets(points);
            return preview;
        }

        /// <summary>
        /// One trace per detector from the virtual instrument, by the request's simulation type.
        /// </summary>
        private double[][] Simulate(SweptBucketsParameters sweep, int points, int numDetectors)
        {
            double[][] traces = new double[numDetectors][];
            for (int detector = 0; detector < numDetectors; detector++)
            {
                Common.MemoryManager.ArraySegmentEx<double> data;
                switch (sweep.DataSourceSimulationType)
                {
                    case PelraRel.Physics.DataSource.SimulationType.CW:
                        data = m_VirtualInstrument.SimulateCW(points, sweep.Span, sweep.SweepTime);
                        break;
                    case PelraRel.Physics.DataSource.SimulationType.Pulse:
                        data = m_VirtualInstrument.SimulatePulse(points, sweep.Span, sweep.SweepTime);
                        break;
                    default:
                        data = m_VirtualInstrument.SimulateNoise(points);
                        break;
                }
                traces[detector] = new double[points];
                Array.Copy(data.InnerArray(), data.InnerLowerBound, traces[detector], 0, points);
            }
            return traces;
        }

        /// <summary>
        /// Sweeps the hardware: the role previews the sweep into segments and programs each one,
        /// the bucket generator acquires its buckets, and the buckets of all segments reduce to the
        /// trace points of each detector.
        /// </summary>
        private double[][] Acquire(SweptBucketsParameters sweep, int points, int numDetectors,
            DetectorMode[] detectors, VBWAverageType[] averageTypes)
        {
            SignalPathRole role = SignalPathRole.Instance;
            HADS.HardwareManager hwMgr = HardwareFactory.Instance.HardwareManager;
            SacqBucketGenerator generator = hwMgr == null ? null : hwMgr.GetHardware("SacqBucketGenerator") as SacqBucketGenerator;
            if (generator == null)
            {
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "SweptBucketsAlgorithm: bucket generator");
                return null;
            }

            PreviewSweepParameters preview = new PreviewSweepParameters();
            preview.StartBucketFreq = sweep.CenterFrequency - sweep.Span / 2.0;
            preview.StopBucketFreq = sweep.CenterFrequency + sweep.Span / 2.0;
            preview.SweepTime = sweep.SweepTime;
            preview.NBuckets = points;
            preview.ResBW = sweep.ResolutionBW;
            preview.LOMode = sweep.LOMode;
            preview.AbortHandler = m_currentAbortHandler;

            IList<SweepSegmentInfo> segments = role.PreviewFullSweep(preview);
            if (segments == null || segments.Count == 0)
                return null;
            role.InitializeFullSweep(segments);

            List<float> buckets = new List<float>();
            bool aborted = false;
            try
            {
                foreach (SweepSegmentInfo segment in segments)
                {
                    if (m_currentAbortHandler.abortRequested())
                    {
                        aborted = true;
                        break;
                    }
                    int segmentBuckets = Math.Max(1, segment.NBuckets);
                    role.SetupSweep(segment);

                    SacqBucketConfig config = new SacqBucketConfig();
                    config.AcquisitionPoints = segmentBuckets;
                    config.BucketLengthCount = BucketLengthCount(segment.SweepTime, segmentBuckets);
                    // The sweep's samples at the digital IF clock: its buckets of BucketLengthCount each.
                    config.SweepLength = (ulong)segmentBuckets * config.BucketLengthCount;
                    config.SegSweeptime = segment.SweepTime;
                    config.DetectionMode = detectors[0];
                    config.IfBw = sweep.ResolutionBW;
                    config.IfBwType = IfBwTypeSELECT.ifbwGAUSSIAN;
                    config.VideoBandwidths[0] = sweep.VideoBW1;
                    config.TriggerConfig.TriggerType = TriggerSource.Free;
                    // No time gating: the gate runs free (a CPU-armed gate over the whole sweep).
                    config.GateConfig.GateMethod = GateMethod.Disabled;
                    config.GateConfig.GateSource = GateSource.Disabled;
                    config.UseCorrections = true;

                    SacqBucketResult result = new SacqBucketResult();
                    result.Signal = new PelraRel.SAPhysics.DSPSignal.BucketSignal(segmentBuckets);

                    // Each step runs only after the ones before it succeeded: a trigger that was
                    // not set up is never armed nor waited for.
                    bool success = generator.EarlyConfigure(config, result)
                        && generator.LateConfigure(m_currentAbortHandler);
                    if (success)
                        role.LaunchFromAlgorithm(segment, segments.Count > 1);
                    success = success
                        && generator.SetupTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK
                        && generator.ArmTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK
                        && generator.VerifyTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK
                        && generator.AutoRetrieval(m_currentAbortHandler);
                    success &= generator.DoneWithHw();
                    success &= generator.FinalPostProcess();
                    if (!success)
                    {
                        insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "SweptBucketsAlgorithm: segment acquisition failed");
                        aborted = true;
                        break;
                    }

                    double[] buffer = (double[])result.Signal.Data.Buffer;
                    int offset = result.Signal.Data.Offset;
                    for (int i = 0; i < segmentBuckets; i++)
                        buckets.Add((float)buffer[offset + i]);
                }
            }
            finally
            {
                role.AcquisitionComplete(aborted);
            }
            if (aborted)
                return null;

            DecimatorConfiguration decimatorConfiguration = new DecimatorConfiguration();
            decimatorConfiguration.Configure(sweep.CenterFrequency, sweep.Span, sweep.SweepTime, sweep.SweepTime,
                points, false, 0.0, 0, detectors[0], detectors[1], detectors[2], false, false, false,
                sweep.ResolutionBW, null);

            float[] bucketArray = buckets.ToArray();
            double[][] traces = new double[numDetectors][];
            for (int detector = 0; detector < numDetectors; detector++)
            {
                Decimator decimator = new Decimator(decimatorConfiguration);
                decimator.Reset();
                float[] trace = decimator.Decimate(detectors[detector], averageTypes[detector], bucketArray);
                traces[detector] = new double[points];
                for (int i = 0; i < points && i < trace.Length; i++)
                    traces[detector][i] = trace[i];
            }
            return traces;
        }

        /// <summary>
        /// Samples per bucket: the bucket time at the digital IF sample rate, rounded to an even
        /// count of at least 2 (as the swept buckets policy counts them).
        /// </summary>
        private static uint BucketLengthCount(double sweepTime, int buckets)
        {
            double bucketTime = buckets > 1 ? sweepTime / (buckets - 1) : sweepTime;
            uint half = (uint)(bucketTime * ToronadoDigitalIf.SampleClockRate / 2 + 0.5);
            return Math.Max(1u, half) * 2;
        }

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

        #endregion

        #region ISweptBucketsEventsAlgorithm10

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        /// <summary>
        /// The client's Guid is the Guid of the request's parameters, so its Complete handler is
        /// found the same way.
        /// </summary>
        public void AddCompleteEventHandler(CompleteEventHandler d, ClientEventSupport client)
        {
            if (client != null)
                AddCompleteEventHandler(d, client.GUID);
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        public void AddNewDataEventHandler(NewDataEventHandler d, Guid guid)
        {
            lock (m_NewDataHandlers) { m_NewDataHandlers[guid] = d; }
        }

        public void RemoveNewDataEventHandler(NewDataEventHandler d, Guid guid)
        {
            lock (m_NewDataHandlers) { m_NewDataHandlers.Remove(guid); }
        }

        public void AddTriggerEventHandler(EventHandler d, Guid guid)
        {
            lock (m_TriggerHandlers) { m_TriggerHandlers[guid] = d; }
        }

        public void RemoveTriggerEventHandler(EventHandler d, Guid guid)
        {
            lock (m_TriggerHandlers) { m_TriggerHandlers.Remove(guid); }
        }

        public void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid)
        {
            lock (m_WaitForTriggerHandlers) { m_WaitForTriggerHandlers[guid] = d; }
        }

        public void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid)
        {
            lock (m_WaitForTriggerHandlers) { m_WaitForTriggerHandlers.Remove(guid); }
        }

        #endregion
    }
}
