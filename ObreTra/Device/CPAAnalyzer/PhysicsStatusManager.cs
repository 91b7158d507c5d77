/*
 * Polls the analyzer's physics status and copies it into shared device status bits. Register
 * builds the status request and starts a 500 ms timer task; each tick, while the gating bits
 * allow, PreviewSetting replaces the cached CompleteEventArgs, reads it back through the getters,
 * and writes the temperature and bits 2, 3 and 4 of DataManager.CpaStatus. GetTimeTemperatureStamp
 * fills the cache on demand when no poll has filled it yet. Register has to run first, because
 * physicsStatusRequest stays null until then.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.PhysicsStatus;
using System;
using ObreTra.Log;
using ObreTra.Manager;
using ObreTra.Utils;

namespace ObreTra.Device.CPAAnalyzer
{
    public class PhysicsStatusManager
    {
        private static PhysicsStatusManager instance;

        private static readonly object locker = new object();

        PhysicsRequestFactory physicsRequestFactory;

        private PhysicsStatusRequest physicsStatusRequest;
        private const string RequestName = "PhysicsStatus";

        public CompleteEventArgs CompleteEventArgs = null;

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static PhysicsStatusManager GetInstance()
        {
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new PhysicsStatusManager();
                    }
                }
            }
            return instance;
        }

        public void Register(PhysicsRequestFactory requestFactory)
        {
            this.physicsRequestFactory = requestFactory;
            // The factory builds the request by name, and the cast expects a PhysicsStatusRequest
            // back.
            this.physicsStatusRequest = (PhysicsStatusRequest)this.physicsRequestFactory.ConstructRequest(RequestName);
            // The timer starts only after the request is assigned, so every poll finds a request
            // to use.
            OnStartTimerTask();
        }

        private void PreviewSetting()
        {
            if (physicsStatusRequest != null)
            {
                // Replaces the cached status each poll, and the getters below read from this
                // cache.
                CompleteEventArgs = physicsStatusRequest.PreviewSettings();

                var sourceType = GetFrequencyRefSource();
                var detectedType = GetFrequencyRefDetected();
                // The getters read the cache that was just refreshed, so these three values and
                // the temperature below come from the same status snapshot.
                var frequencyStatus = GetFreqRefLock();
                // Both Locked and FreerunningWithLockedMemory count as a usable reference.
                var refFreqStatus = (frequencyStatus == FrequencyReferenceLockStatus.Locked || frequencyStatus == FrequencyReferenceLockStatus.FreerunningWithLockedMemory);
                if (CompleteEventArgs != null)
                {
                    if (CompleteEventArgs.TimeTemperature != null)
                    {
                        if (CompleteEventArgs.TimeTemperature.Temperature != null)
                        {
                            DataManager.GetInstance().CPATemperature = CompleteEventArgs.TimeTemperature.Temperature;

                            // Bit 4 (LO unlock) is updated only when a temperature reading is
                            // present.
                            DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 4, CompleteEventArgs.LOUnLock);
                        }
                    }
                }

                // Any detected type other than Internal counts as an external reference. For
                // example, External gives true and sets bit 2, while Internal gives false and
                // clears it.
                bool isRefDetected = detectedType != FrequencyReferenceType.Internal;
                // Bit 2 records whether an external reference was detected.
                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 2, isRefDetected);

                // Bit 3 is left unchanged while the reference is internal.
                if (detectedType != FrequencyReferenceType.Internal)
                {
                    // With an external reference, Locked or FreerunningWithLockedMemory sets bit
                    // 3, and any other lock status clears it.
                    DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 3, refFreqStatus);
                }
            }
        }

        private void OnStartTimerTask()
        {
            TimerManager.Instance.AddSchedule(() =>
            {
                // Polls every 500 ms, but only while status bit 0 is set and bit 12 is clear.
                if (BitUtil.GetBit(DataManager.GetInstance().CpaStatus, 0) && !BitUtil.GetBit(DataManager.GetInstance().CpaStatus, 12))
                {
                    PreviewSetting();
                }
            }, TimeSpan.FromMilliseconds(500));
        }

        public FrequencyReferenceType GetFrequencyRefDetected()
        {
            // All three getters return the field of the same cached snapshot, or a fixed default
            // when nothing has been cached.
            if (CompleteEventArgs != null)
            {
                return CompleteEventArgs.ExternalFrequencyReferenceDetected;
            }
            // Without a cached status, the getters report an internal reference and lock status
            // None.
            return FrequencyReferenceType.Internal;
        }

        public FrequencyReferenceType GetFrequencyRefSource()
        {
            if (CompleteEventArgs != null)
            {
                return CompleteEventArgs.SelectedFrequencyReferenceSource;
            }
            return FrequencyReferenceType.Internal;
        }

        public FrequencyReferenceLockStatus GetFreqRefLock()
        {
            if (CompleteEventArgs != null)
            {
                return CompleteEventArgs.FrequencyReferenceStatus;
            }
            return FrequencyReferenceLockStatus.None;
        }


        /// <summary>
        /// default call PreviewSetting
        /// </summary>
        public TimeTemperatureStamp GetTimeTemperatureStamp()
        {
            // Returns the cached stamp, which may be up to one poll old.
            if (CompleteEventArgs != null)
            {
                return CompleteEventArgs.TimeTemperature;
            }
            else
            {
                // This branch runs only while no poll has filled the cache, and the value it
                // stores is what later calls and the getters read until the next poll replaces it.
                CompleteEventArgs = physicsStatusRequest.PreviewSettings();
                if (CompleteEventArgs == null)
                {
                    // When no status comes back, the cache stays null, so the next call queries
                    // the request again.
                    LogHelper.Error("physicsStatusRequest.PreviewSettings return null");
                    return null;
                }
                return CompleteEventArgs.TimeTemperature;
            }
        }
    }
}
