using System;
using System.Collections.Generic;
using HADS;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
    /// <summary>
    /// Reports the instrument status the hardware objects collect in the status reporter (LO
    /// unlock, ADC overload, alignment running, frequency reference source and lock states, smart
    /// noise source), the construction errors, and a time and temperature stamp from the
    /// hardware's thermometers. PreviewSettings returns the status at once; Process sends it with
    /// Complete.
    /// </summary>
    public class PhysicsStatusAlgorithm : PhysicsAlgorithm, IPhysicsStatusEventsAlgorithm
    {
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();

        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public PhysicsStatusAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            m_CompleteArgs = ReadStatus();
        }

        protected override EventArgs LockedPreviewSettings(IPhysicsParameters parameters)
        {
            return ReadStatus();
        }

        private static CompleteEventArgs ReadStatus()
        {
            StatusReporter status = StatusReporter.Instance;
            CompleteEventArgs args = new CompleteEventArgs();
            args.SetLOUnLock(status.GetLOUnlock());
            args.SetAdcOverload(status.GetAdcOverload());
            args.SetAligning(status.GetAligning());
            args.SetTimeTemperature(ReadTimeTemperature());
            args.SetConstructionErrors(HadsErrorBuilder.Instance.ConstructionInformation);
            // The status reporter keeps the reference that is detected at the input as the source,
            // and the reference the timebase is switched to as the timebase state.
            args.SetSelectedFrequencyReferenceSource(status.GetTimebaseState());
            args.SetExternalFrequencyReferenceDetected(status.GetFreqRefSource());
            args.SetExtFrequencyReferenceValid(status.GetExtFreqRefValid());
            args.SetFrequencyReferenceStatus(status.GetFreqRefLockStatus());
            args.SetReferenceOsc1000MHzStatus(status.Get100MHzFreqRefLockStatus());
            args.SetSecondLO4800MHzStatus(status.Get4800MHzSecondLOLockStatus());
            args.SetSNSConnected(status.GetSNSConnected());
            return args;
        }

        /// <summary>
        /// Now, with the reading of every thermometer the hardware manager holds (none without
        /// hardware).
        /// </summary>
        private static TimeTemperatureStamp ReadTimeTemperature()
        {
            List<double> temperatures = new List<double>();
            List<string> thermometers = new List<string>();
            HADS.HardwareManager hwMgr = HardwareFactory.Instance.HardwareManager;
            if (hwMgr != null)
            {
                foreach (LogicalMeasHW hardware in hwMgr.LogicalHardwareObjects)
                {
                    Thermometer thermometer = hardware as Thermometer;
                    if (thermometer == null)
                        continue;
                    temperatures.Add(thermometer.TemperatureReading);
                    thermometers.Add(thermometer.Name);
                }
            }

            TimeTemperatureStamp stamp = new TimeTemperatureStamp();
            stamp.Time = DateTime.Now;
            stamp.Temperature = temperatures.ToArray();
            stamp.Thermometers = thermometers.ToArray();
            return stamp;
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

        #region IPhysicsStatusEventsAlgorithm

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        #endregion
    }
}
