/*
 * Measures a signal's frequency for a client request. It first finds the strongest spectral peak
 * near the requested frequency with a chain of ever narrower zoom sweeps. It then runs a
 * FrequencyCount request centred on that peak and sends the measured value back over TCP. Register
 * must come first, because it creates the request and subscribes Callback to CPAAnalyzerManager.
 * Process resets the shared zoom fields and starts level 1. Each sweep returns through Callback,
 * which either queues the next level or calls Setup and starts the count, whose result arrives in
 * Completed.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.FrequencyCount;
using System;
using System.Collections.Generic;
using System.Threading;
using ObreTra.Manager;
using ObreTra.Log;
using ObreTra.Common;
using PelraRel.SAPhysics.SweptBuckets;
using PelraRel.SAPhysics.IQPairs;
using CompleteEventArgs = PelraRel.SAPhysics.FrequencyCount.CompleteEventArgs;
using CompleteEventHandler = PelraRel.SAPhysics.FrequencyCount.CompleteEventHandler;
using EventShim = PelraRel.SAPhysics.FrequencyCount.EventShim;

namespace ObreTra.Device.CPAAnalyzer
{
    public class FrequencyCountManager
    {
        private static FrequencyCountManager instance;

        private static readonly object locker = new object();

        PhysicsRequestFactory physicsRequestFactory;

        private FrequencyCountRequest request;
        private const string RequestName = "FrequencyCount";

        private SweptBucketsRequest sweptBucketrequest;
        private IQPairsRequest iqPairsRequest;

        AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        double lastFrequency = 0;
        /// <summary>
        /// Used in every span-narrowing formula below, both in DoZoom and in CalcZoomTotal.
        /// </summary>
        const double mfos = 0.005;
        /// <summary>
        /// Point count for zoom levels after the first; level 1 uses the swept request's
        /// DataAmount.
        /// </summary>
        const int zoomPoints = 4001;
        List<double> zoomResult;
        int newSpan;
        int currentZoomPoints;
        int zoomTotal;
        int currentZoom;
        ReqFreqCountData countData;
        /// <summary>
        /// Requests below this frequency are not measured; the requested value is sent straight
        /// back.
        /// </summary>
        double MinFreqCount = 9000;

        public double FreqCountRBW;
        public double FreqCountSpan;

        /// <summary>
        /// The second null check inside the lock stops two threads that both saw null from creating
        /// two instances.
        /// </summary>
        public static FrequencyCountManager GetInstance()
        {
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new FrequencyCountManager();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// True only when a swept request exists and its span is non-zero.
        /// </summary>
        bool EnableLoExclude
        {
            get
            {
                if (sweptBucketrequest == null)
                {
                    return false;
                }
                else
                {
                    return sweptBucketrequest.Span != 0;
                }
            }
        }

        /// <summary>
        /// Lower bound for the sweep window; when a window lies wholly below it, the sweep is
        /// skipped. Example: RBW 1000, Span 1e6, DataAmount 1001 gives 2500 + 1000 + 2e6/1000 =
        /// 5500.
        /// </summary>
        public double LOFreq
        {
            get
            {
                if (sweptBucketrequest == null)
                {
                    return 0;
                }
                if (sweptBucketrequest.DataAmount > 1)
                {
                    if (EnableLoExclude) return 2.5 * sweptBucketrequest.ResolutionBW + 0.001 * sweptBucketrequest.Span + 2.0 * sweptBucketrequest.Span / Math.Max(1, (sweptBucketrequest.DataAmount - 1));
                    else return 0;
                }
                return 0;
            }
        }

        public void Register(PhysicsRequestFactory requestFactory)
        {
            this.physicsRequestFactory = requestFactory;
            this.request = (FrequencyCountRequest)this.physicsRequestFactory.ConstructRequest(RequestName);
            this.request.Complete += EventShim.Create(new CompleteEventHandler(this.Completed));
            this.request.DataSourceLocationType = PelraRel.Physics.DataSource.LocationType.Environment;

            zoomResult = new List<double>();

            CPAAnalyzerManager cpaAnalyzerManager = CPAAnalyzerManager.GetInstance();
            // Every sweep started by Process or DoZoom answers through this callback.
            cpaAnalyzerManager.FreqCountCallback += Callback;
        }

        public void Callback(dynamic param)
        {
            // The trace comes from the zoom sweep just taken: the next zoom starts only from here,
            // so newSpan and currentZoomPoints still describe that sweep.
            List<ReturnDataItem> trace = (List<ReturnDataItem>)param;
            // maxIndex moves only on a strictly greater value, so on a tie the first,
            // lowest-frequency point wins.
            int maxIndex = 0;
            if (trace != null && trace.Count > 0)
            {
                double[] dataValues = trace[0].FrameData;
                double max = dataValues[0];
                double leftFreq = LOFreq - (lastFrequency - newSpan / 2.0);
                double leftIndex = leftFreq * (currentZoomPoints - 1) / newSpan;
                for (int i = 0; i < dataValues.Length; i++)
                {
                    if (dataValues[i] > max)
                    {
                        max = dataValues[i];
                        maxIndex = i;
                    }
                }

                // Maps the peak index back to a frequency. Example: lastFrequency 1e9, newSpan
                // 10000, 4001 points, maxIndex 3000 gives 3000/4000*10000 + (1e9 - 5000) = 1e9 +
                // 2500.
                double maxValue = maxIndex / (double)(currentZoomPoints - 1) * newSpan + (lastFrequency - newSpan / 2.0);
                // Each zoom level before the last narrows the next one around its peak. That sweep
                // starts off this data thread: TakeSweep waits while an alignment runs, and the
                // alignment needs this thread.
                if (currentZoom < zoomTotal)
                {
                    lastFrequency = maxValue;
                    int nextZoom = currentZoom + 1;
                    // The lambda captures these locals, so it gets this sweep's span even though
                    // DoZoom rewrites newSpan.
                    int span = newSpan;
                    ThreadPool.QueueUserWorkItem(state => DoZoom(nextZoom, span));
                    return;
                }
                // Process clears zoomResult, so it usually holds just this peak. Sorting it
                // descending and taking index 0 picks the largest entry. With a null or empty
                // trace, nothing is sent and no count starts.
                zoomResult.Add(maxValue);
                zoomResult.Sort();
                zoomResult.Reverse();
                Setup(countData ,zoomResult[0]);
                request.Process();
            }           
        }

        public void Abort()
        {
            this.request.Abort();
        }

        public void Process(ReqFreqCountData data)
        {
            // Below MinFreqCount, the requested frequency is echoed back as the count and no sweep
            // or measurement happens.
            if (data.Freq < MinFreqCount)
            {
                InterfaceEntity interfaceEntity = new InterfaceEntity
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerFreqCountResponse,
                    Data = new SendFreqCountData
                    {
                        FreqCount = data.Freq,
                    }
                };
                TcpServerManager.GetInstance().Send(interfaceEntity);
                return;
            }

            // The lower limits of 10 for RBW and 1000 for Span keep the ratio in CalcZoomTotal
            // finite and non-zero.
            if (data.RBW < 10)
            {
                data.RBW = 10;
            }
            if (data.Span < 1000)
            {
                data.Span = 1000;
            }

            FreqCountRBW = data.RBW;
            FreqCountSpan = data.Span;
            countData = data;
            // Setup copies hardware settings from these requests. CalcZoomTotal and DoZoom read
            // sweptBucketrequest.DataAmount, so it must be set at this point.
            sweptBucketrequest = CPAAnalyzerManager.GetInstance().m_sweptbuckets_request;
            iqPairsRequest = CPAAnalyzerIQManager.GetInstance().m_IQPairsRequest;
            lastFrequency = data.Freq;
            zoomTotal = CalcZoomTotal();
            zoomResult = new List<double>();
            if (zoomTotal != 0)
            {
                // Only the first zoom level starts here; its sweep is answered through Callback,
                // which starts each next level around the peak of the one before.
                DoZoom(1, data.Span);
            }
            else
            {
                // With no zoom levels, a single sweep over the requested span is used. Callback
                // then sees currentZoom not below zoomTotal (0) and goes straight to the count.
                currentZoomPoints = sweptBucketrequest.DataAmount;
                newSpan = (int)data.Span;

                double leftFreq = data.Freq - data.Span / 2.0;
                double rightFreq = leftFreq + data.Span;

                // Windows that reach 26.5 GHz skip the peak search and count at the requested
                // frequency.
                if (rightFreq >= 26.5 * 1e9)
                {
                    Setup(countData, data.Freq);
                    request.Process();
                }
                else if (LOFreq > rightFreq || data.Span == 0)
                {
                    Setup(countData, data.Freq);
                    request.Process();
                }
                else
                {
                    CPAAnalyzerManager manager = CPAAnalyzerManager.GetInstance();

                    if (DataManager.GetInstance().IsSharedMemory)
                    {
                        // The first call's return value becomes the reference level for the second
                        // call, which sweeps leftFreq to rightFreq with currentZoomPoints points.
                        var referenceLevel = manager.TakeSweepInSharedMemory(true, true, DetectorMode.Normal, -1, -1, -1);
                        manager.TakeSweepInSharedMemory(false, true, DetectorMode.Normal, leftFreq, rightFreq, referenceLevel, currentZoomPoints);
                    }
                    else
                    {
                        var referenceLevel = manager.TakeSweep(true, true, DetectorMode.Normal, -1, -1, -1);
                        manager.TakeSweep(false, true, DetectorMode.Normal, leftFreq, rightFreq, referenceLevel, currentZoomPoints);
                    }
                }
            }
        }

        private void DoZoom(int zoom, double span)
        {
            currentZoom = zoom;
            if (zoom == 1)
            {
                // Example: Span 1e6 and DataAmount 1001 give 2e6 * (0.005 + 0.000999) = 11998.
                newSpan = (int)(2 * span * (mfos + 1.0 / sweptBucketrequest.DataAmount));
                currentZoomPoints = sweptBucketrequest.DataAmount;
            }
            else
            {
                // Each later level keeps about 1.025% of the span before it. For example, 11998
                // becomes 122.
                newSpan = (int)(2 * span * (mfos + 0.5 / zoomPoints));
                currentZoomPoints = zoomPoints;
            }

            // A span of 0 is left as it is; any other span under 10 is raised to 10.
            if (newSpan != 0 && newSpan < 10)
            {
                newSpan = 10;
            }
            CPAAnalyzerManager manager = CPAAnalyzerManager.GetInstance();

            // Keeps the window from going below 0 Hz by shrinking it to start at 0. Example:
            // lastFrequency 3000 and newSpan 10000 give a span of 6000, covering 0 to 6000.
            if (lastFrequency - newSpan / 2.0 < 0)
            {
                newSpan = (int)((lastFrequency + 0) * 2);
            }

            // Spans over 50 MHz are not swept. The level is skipped, and the recursion narrows
            // again with the next level's formula.
            if (newSpan > 50000000)
            {
                DoZoom(++zoom, newSpan);
                return;
            }

            double leftFreq = lastFrequency - newSpan / 2.0;
            double rightFreq = leftFreq + newSpan;
            // If the whole window lies below LOFreq, the count runs at lastFrequency with no
            // sweep.
            if (LOFreq > rightFreq)
            {
                Setup(countData, lastFrequency);
                request.Process();
            }
            else
            {
                if (DataManager.GetInstance().IsSharedMemory)
                {
                    double referenceLevel = manager.TakeSweepInSharedMemory(true, true, DetectorMode.Normal, leftFreq, rightFreq, -1);
                    // In shared memory the reference level is capped at 1.0. Unlike the other
                    // path, the first call here gets the window limits.
                    referenceLevel = Math.Min(1.0, referenceLevel);
                    manager.TakeSweepInSharedMemory(false, true, DetectorMode.Normal, leftFreq, rightFreq, referenceLevel, currentZoomPoints);
                }
                else
                {
                    double referenceLevel = manager.TakeSweep(true, true, DetectorMode.Normal, -1, -1, -1);
                    manager.TakeSweep(false, true, DetectorMode.Normal, leftFreq, rightFreq, referenceLevel, currentZoomPoints);
                }
            }
        }

        void Setup(ReqFreqCountData data ,double freq)
        {
            DataManager dataManager=DataManager.GetInstance();
            this.request.CenterFrequency = freq;
            this.request.ResolutionBW = data.RBW;
            this.request.GateDuration = data.Gate;
            // Without a swept request, only frequency, RBW and gate are set. Otherwise the count
            // runs with the same front-end settings as the current sweep.
            if (sweptBucketrequest != null)
            {
                this.request.MechanicalAttenuatorBypass = sweptBucketrequest.MechanicalAttenuatorBypass;
                this.request.UsePreselector = sweptBucketrequest.UsePreSelector;
                this.request.UseRFPreselector = sweptBucketrequest.UseRFPreselector;
                this.request.LowBandSwitchBypass = sweptBucketrequest.LowBandSwitchBypass;
                this.request.DCCoupled = sweptBucketrequest.DCCoupled;
                this.request.ElecAttenuation = sweptBucketrequest.ElecAttenuation;
                this.request.LOMode = sweptBucketrequest.LOMode;
                this.request.AutoFeGain = sweptBucketrequest.AutoFeGain;
                this.request.AutoFeGainMode = sweptBucketrequest.AutoFeGainMode;
                this.request.MechAttenuation = sweptBucketrequest.MechAttenuation;
                this.request.PreAmpMode = sweptBucketrequest.PreAmpMode;
                this.request.ResourceHandle = sweptBucketrequest.ResourceHandle;
                this.request.FrequencyReferenceSource = sweptBucketrequest.FrequencyReferenceSource;
                this.request.ExternalReferenceFrequency = sweptBucketrequest.ExternalReferenceFrequency;
                this.request.UseExternalSwitchBox = sweptBucketrequest.UseExternalSwitchBox;
                this.request.ExternalRxInSwitch = sweptBucketrequest.ExternalRxInSwitch;
                this.request.ExternalRxPreampOn = sweptBucketrequest.ExternalRxPreampOn;
                this.request.ExternalReferenceLockBWType = sweptBucketrequest.ExternalReferenceLockBWType;
                this.request.DataSourceLocationType = sweptBucketrequest.DataSourceLocationType;
                // iqPairsRequest is read only when Tech is not Swept.
                this.request.SignalInput = dataManager.Tech == AcquisitionTech.Swept ? sweptBucketrequest.SignalInput : iqPairsRequest.SignalInput;
            }
        }

        void Completed(object sender, object outputs)
        {   
            // Outputs that are not CompleteEventArgs are ignored.
            CompleteEventArgs result = outputs as CompleteEventArgs;
            if (result != null)
            {
                // Any non-empty ResultInformation drops the result, and the client gets no
                // response.
                if (result.ResultInformation.Length > 0)
                {
                    return;
                }
                double frequencyCount = result.MeasuredFrequency;
                LogHelper.Info(string.Format("MeasuredFrequency:{0}", frequencyCount));               
                SendFreqCountData sendData = new SendFreqCountData
                {
                    FreqCount = frequencyCount,
                };
                
                InterfaceEntity interfaceEntity = new InterfaceEntity
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerFreqCountResponse,
                    Data = sendData
                };
                TcpServerManager.GetInstance().Send(interfaceEntity);
            }
        }

        private int CalcZoomTotal()
        {
            // Example: Span 1e6, RBW 1000 and DataAmount 1001 give a ratio of 1000 * 2 * 0.005999
            // ≈ 12.0.
            double zoomRatio = FreqCountSpan / FreqCountRBW * 2.0 * (mfos + 1.0 / sweptBucketrequest.DataAmount);
            // A ratio below 1 or an infinite ratio needs no zooming and returns 0.
            if (!(zoomRatio < 1.0) && zoomRatio != double.PositiveInfinity && zoomRatio != double.NegativeInfinity)
            {
                double reductionPerZoom = 1.0 / (2.0 * (mfos + 0.5 / zoomPoints));
                // reductionPerZoom ≈ 97.56, so the example gives ceil(ln 12.0 / ln 97.56) =
                // ceil(0.54) = 1 level.
                return (int)Math.Ceiling(Math.Log(zoomRatio) / Math.Log(reductionPerZoom));
            }
            return 0;
        }  
    }
}
