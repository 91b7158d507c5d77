using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Management;
using System.Threading;

namespace HADS
{
    public sealed class LOPowerMonitor
    {
        #region Events

        /// <summary>
        /// Delegate type for LO power change events;
        /// </summary>
        /// <param name="sender">Serial number of device that changed condition.</param>
        /// <param name="state">Value indicating LO power is now on when nonzero.</param>
        public delegate void LOPowerHandler(uint sender, uint state);

        /// <summary>
        /// Delegate type for alarm change events;
        /// </summary>
        /// <param name="sender">Serial number of device that changed condition.</param>
        /// <param name="state">The condition to which the device went.</param>
        public delegate void ConditionChangedHandler(uint sender, ExternalMixerUSB.MixerCondition state);

        /// <summary>
        /// Delegate type for device disconnect.
        /// </summary>
        /// <param name="handle">Serial number of device that was disconnected.</param>
        public delegate void DeviceDisconnectHandler(uint handle);

        /// <summary>
        /// Event fired when the LO power state changes.
        /// </summary>
        public event LOPowerHandler LOPowerChange;

        /// <summary>
        /// Event fired when the alarm/condition state changes.
        /// </summary>
        public event ConditionChangedHandler ConditionChanged;

        /// <summary>
        /// Event fired when the device is disconnected while being monitored.
        /// </summary>
        public event DeviceDisconnectHandler DeviceDisconnect;

        #endregion

        uint handle;
        ExternalMixerUSB m_ExternalMixerUSB  = ExternalMixerUSB.Instance;

        AutoResetEvent cancel = new AutoResetEvent(false);
        nint AbortHandle;
        Thread monitorThread;
        bool running = true;
        public bool IsRunning => running;
        bool using_abort = true;
        public bool IsUsingAbortHandle => using_abort;

        public LOPowerMonitor(uint handle)
        { 
            this.handle = handle;
            // DangerousAddRef sets using_abort to true only when it took a reference on the wait
            // handle; the raw handle is read only in that case, so the handle stays valid while
            // the monitor thread waits on it.
            cancel.SafeWaitHandle.DangerousAddRef(ref using_abort);
            if (using_abort)
                AbortHandle = cancel.SafeWaitHandle.DangerousGetHandle();
            else
                AbortHandle = IntPtr.Zero - 1;
            monitorThread = new Thread(Run);
            // Callbacks run on this thread, so any number formatting in handlers uses this
            // culture.
            monitorThread.CurrentCulture = PelraRel.Physics.PhysicsCulture.DefaultCulture;
            // A background thread does not keep the process alive if Stop is never called.
            monitorThread.IsBackground = true;
            monitorThread.Name = "Device " + handle.ToString() + " monitor";
        }

        /// <summary>
        /// Balances the reference taken in the constructor.
        /// </summary>
        ~LOPowerMonitor() => cancel.SafeWaitHandle.DangerousRelease();

        /// <summary>
        /// Begin monitoring LO power state on this device.
        /// </summary>
        public void Start()
        {
            monitorThread.Start();
        }

        /// <summary>
        /// Called whenever the LO power state changes.
        /// </summary>
        /// <param name="handle">Serial number of device that changed LO power state.</param>
        /// <param name="loPower">LO power state of the device.</param>
        public void OnLOPowerChange(uint handle, uint loPower)
        {
            if (LOPowerChange != null)
                LOPowerChange(handle, loPower);
        }

        /// <summary>
        /// Called whenever the condition(s) change.
        /// </summary>
        /// <param name="handle">Serial number of device that changed alarm state.</param>
        /// <param name="condition">Combined state value of all alarms.</param>
        public void OnConditionChange(uint handle, ExternalMixerUSB.MixerCondition condition)
        {
            if (ConditionChanged != null)
                ConditionChanged(handle, condition);
        }

        /// <summary>
        /// Thread for monitoring LO power state.
        /// </summary>
        void Run()
        {
            ExternalMixerUSB.MixerCondition condition = 0;
            int res = 0;

            while (running)
            {
                // Blocks until the device reports a new condition, the abort handle is signalled,
                // or an error occurs; any nonzero result ends monitoring.
                res = m_ExternalMixerUSB.waitForStateChange(ref condition, AbortHandle);
                if (res != 0)
                    break;
                
                // Bit 0 of the condition carries the LO power state, so loOn is 1 when on and 0
                // when off, e.g. condition 5 gives 1.
                uint loOn = (uint)condition & (uint)ExternalMixerUSB.MixerCondition.LOPowered;
                // Both events fire on every wake-up, even when only another alarm bit changed.
                OnLOPowerChange(handle, loOn);
                OnConditionChange(handle, condition);

            }

            // Only the -16 result raises DeviceDisconnect; abort and other errors end the thread
            // silently.
            if (-16 == res && DeviceDisconnect != null)
                DeviceDisconnect(handle);
        }

        /// <summary>
        /// Stop monitoring LO power state on this device.
        /// </summary>
        public void Stop()
        {
            if (using_abort)
            {
                // Setting the event first wakes the pending wait; the thread then leaves the loop
                // on the nonzero result.
                cancel.Set();
                running = false;
            }
            else
            {
                // The flag is cleared before the alarm is triggered so the woken thread sees it
                // and exits rather than waiting again.
                running = false;
                m_ExternalMixerUSB.triggerAlarm();
            }
            // Blocks the caller until Run returns, so Stop must not be called from inside an event
            // handler or it never returns.
            monitorThread.Join();
        }
    }
}
