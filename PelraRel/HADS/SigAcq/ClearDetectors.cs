using System;


using PelraRel.Physics;
using PelraRel.SAPhysics.DSPSignal;

namespace HADS.SigAcq
{
    /// <summary>
    /// This is the class of Clearing the detectors.
    /// When a RunForward or RunReverse operation is aborted at the middle, the detectors need be cleared.
    /// To clear the detectors, a zero span sweep time with zero span sweep length
    /// billing to null signal path is issued.
    /// </summary>
    public class ClearDetectors : SnapshotAlignment
    {
        private SacqBucketGenerator m_BucketGenerator;
        private ToronadoTriggerOutRouter m_TrigOutRouter;

        public ClearDetectors()
        {

        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            m_BucketGenerator = hwMgr.GetHardware("SacqBucketGenerator") as SacqBucketGenerator;
            m_TrigOutRouter = hwMgr.GetHardware("ToronadoTriggerOutRouter") as ToronadoTriggerOutRouter;
        }

        /// <summary>
        /// This API is to cleare the detectors.
        /// This API generates a zero span sweep, thus there is no modulation data.
        /// </summary>
        public void Clear(SacqBucketConfig config, SacqBucketResult result, AbortHandler abortHandler)
        {
            // Since we are about to clear detectors, we are no longer in the middle of
            // a corrupt acquisition, so turn off the acquire flag.

            config.ClearDetectorsFromPriorAbort = false; 

            // The caller's config is copied, not changed, apart from the abort flag, so the real
            // sweep setup survives.
            SacqBucketConfig newConfig = new SacqBucketConfig();

            if (config != null)
            {
                newConfig.copyFrom(config);
            }

            // A minimal zero-span sweep with immediate trigger is enough to flush the detectors
            // quickly.
            newConfig.SweepRate = 0.0;
            newConfig.AcquisitionPoints = 10;
            newConfig.BucketLengthCount = 2;
            newConfig.CompLagDelay = 0;
            newConfig.CompLeadDelay = 3;
            newConfig.CompensateZeroSpanTriggerDelay = false;
            newConfig.DiscardBuckets = 1;
            newConfig.Interpolating = false;
            newConfig.NumDetectors = 1;
            newConfig.SegSweeptime = 1.0e-6;
            newConfig.SweepLength = 82;
            newConfig.SweepTime = 1.0e-6;
            newConfig.TriggerConfig.TriggerType = TriggerSource.Free;
            newConfig.TriggerConfig.UseSettled = false;
			newConfig.TriggerConfig.AutoTrigger = 0.0;
			newConfig.TriggerConfig.TriggerDelaySec = 0.0;

            // Trigger outputs are turned off so the clearing sweep sends no pulses out; their
            // earlier states are restored at the end.
            bool enableT1Out = m_TrigOutRouter.EnableTrigger1Out;
            bool enableT2Out = m_TrigOutRouter.EnableTrigger2Out;

            m_TrigOutRouter.EnableTrigger1Out = false;
            m_TrigOutRouter.EnableTrigger2Out = false;

            SacqBucketResult newResult = new SacqBucketResult();

            newResult.Signal = new BucketSignal(newConfig.AcquisitionPoints, m_SegmentedMemoryPool);

            bool status = true;
			// to ensure ClearDetectors wont affect the interpolation
			uint IntEn = 0;
			// Interpolated sweep is disabled for the clearing sweep and its value restored
			// afterwards.
			ml_IntSwpEnable.Get(ref IntEn);
			ml_IntSwpEnable.Set(0, false);

			// Runs the full generator sequence in order. The &= keeps going after a failure, so
			// every stage runs and the hardware is restored; status is never reported.
			status &= m_BucketGenerator.EarlyConfigure(newConfig, newResult);
            status &= m_BucketGenerator.LateConfigure(abortHandler);
            status &= (m_BucketGenerator.SetupTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK);
            status &= (m_BucketGenerator.ArmTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK);
            status &= (m_BucketGenerator.VerifyTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK);
            status &= m_BucketGenerator.AutoRetrieval(abortHandler);
            status &= m_BucketGenerator.DoneWithHw();
			status &= m_BucketGenerator.FinalPostProcess();
			ml_IntSwpEnable.Set(IntEn, false);

			// Reconfigures the hardware for the caller's own sweep.
			m_BucketGenerator.EarlyConfigure(config, result);

            m_TrigOutRouter.EnableTrigger1Out = enableT1Out;
            m_TrigOutRouter.EnableTrigger2Out = enableT2Out;
		}
    }
}
