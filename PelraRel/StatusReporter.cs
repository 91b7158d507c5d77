/*
 * Keeps one shared record of hardware status, reached through Instance, with a setter and getter
 * for each item and a clear method for each latched fault. The LO unlock state is stored as the
 * time the unlock began. Callers can therefore ask both whether the LO is unlocked and whether it
 * has stayed unlocked past a fixed limit. Only these LO methods take the lock; the other items are
 * plain fields read and written without it. The two accessory flags go through one helper, which
 * stores the new state and raises the connection event only when the state changes.
 */
using System;
using PelraRel.Physics;


/// <summary>
/// Process-wide collector of the hardware status the logical hardware objects report
/// (LO unlock, ADC overload, frequency reference state, connected accessories, ...).
/// One instance serves every hardware object; the measurement side reads it back.
/// OnConnectionEvent fires when an accessory (USB device, smart noise source) connects or
/// disconnects.
/// </summary>
public class StatusReporter
{
    /// <summary>
    /// Created by the static initialiser, so every caller of Instance gets this one object.
    /// </summary>
    private static readonly StatusReporter sm_Instance = new StatusReporter();

    /// <summary>
    /// How long an LO may stay unlocked before LOUnlockTimedOut reports it.
    /// </summary>
    public static readonly TimeSpan LOUnlockTimeout = TimeSpan.FromSeconds(2);

    /// <summary>
    /// Guards only m_LOUnlockSince; none of the other fields are read or written under it.
    /// </summary>
    private readonly object m_Lock = new object();

    /// <summary>
    /// Null while the LO is locked. Otherwise it holds the UTC time of the first SetLOUnlock call
    /// in the current unlock period.
    /// </summary>
    private DateTime? m_LOUnlockSince;
    private bool m_AdcOverload;
    private bool m_Aligning;
    private FrequencyReferenceLockStatus m_FreqRefLockStatus;
    private FrequencyReferenceLockStatus m_100MHzFreqRefLockStatus;
    private FrequencyReferenceLockStatus m_4800MHzSecondLOLockStatus;
    private FrequencyReferenceType m_FreqRefSource;
    private FrequencyReferenceType m_TimebaseState;
    private uint m_TimebaseDacValue;
    private bool m_ExtFreqRefValid;
    private bool m_ExtMixLostLOPower;
    private bool m_ExtMixPLLUnlocked;
    private bool m_ExternalUsbPreampOverload;
    private bool m_RFPreselOverload;
    private bool m_RFPreselBypassSwitchError;
    private bool m_RFPreselRF2SwitchError;
    private bool m_ModuleOverTemperature;
    private bool m_SNSConnected;
    private bool m_USBDeviceConnected;

    /// <summary>
    /// Raised with this object as sender and EventArgs.Empty, so handlers must call GetSNSConnected
    /// or GetUSBDeviceConnected to learn which accessory changed and in which direction.
    /// </summary>
    public event EventHandler OnConnectionEvent;

    public static StatusReporter Instance
    {
        get { return sm_Instance; }
    }

    public void SetLOUnlock()
    {
        lock (m_Lock)
        {
            // Repeated SetLOUnlock calls keep the first time, so the timeout counts from the start
            // of the unlock rather than from the latest report. For example, calls at t=0 and at
            // t=1.5 s make LOUnlockTimedOut true once more than 2 s have passed since t=0.
            if (!m_LOUnlockSince.HasValue)
                m_LOUnlockSince = DateTime.UtcNow;
        }
    }

    public void ClearLOUnlock()
    {
        // Clearing restarts the timing, so the next SetLOUnlock records a fresh start time.
        lock (m_Lock) { m_LOUnlockSince = null; }
    }

    public bool GetLOUnlock()
    {
        lock (m_Lock) { return m_LOUnlockSince.HasValue; }
    }

    /// <summary>
    /// True when the LO has been unlocked for longer than LOUnlockTimeout.
    /// </summary>
    public bool LOUnlockTimedOut()
    {
        lock (m_Lock)
        {
            // The comparison is strictly greater than, so at exactly 2 s this still returns false.
            // UTC keeps daylight-saving changes from shifting the elapsed time.
            return m_LOUnlockSince.HasValue && (DateTime.UtcNow - m_LOUnlockSince.Value) > LOUnlockTimeout;
        }
    }

    public void SetAdcOverload() { m_AdcOverload = true; }
    public void ClearAdcOverload() { m_AdcOverload = false; }
    public bool GetAdcOverload() { return m_AdcOverload; }

    public void SetAligning(bool aligning) { m_Aligning = aligning; }
    public bool GetAligning() { return m_Aligning; }

    public void SetFreqRefLockStatus(FrequencyReferenceLockStatus status) { m_FreqRefLockStatus = status; }
    public FrequencyReferenceLockStatus GetFreqRefLockStatus() { return m_FreqRefLockStatus; }

    public void Set100MHzFreqRefLockStatus(FrequencyReferenceLockStatus status) { m_100MHzFreqRefLockStatus = status; }
    public FrequencyReferenceLockStatus Get100MHzFreqRefLockStatus() { return m_100MHzFreqRefLockStatus; }

    public void Set4800MHzSecondLOLockStatus(FrequencyReferenceLockStatus status) { m_4800MHzSecondLOLockStatus = status; }
    public FrequencyReferenceLockStatus Get4800MHzSecondLOLockStatus() { return m_4800MHzSecondLOLockStatus; }

    public void SetFreqRefSource(FrequencyReferenceType source) { m_FreqRefSource = source; }
    public FrequencyReferenceType GetFreqRefSource() { return m_FreqRefSource; }

    public void SetTimebaseState(FrequencyReferenceType state) { m_TimebaseState = state; }
    public FrequencyReferenceType GetTimebaseState() { return m_TimebaseState; }

    public void SetTimebaseDacValue(uint value) { m_TimebaseDacValue = value; }
    public uint GetTimebaseDacValue() { return m_TimebaseDacValue; }

    public void SetExtFreqRefValid(bool valid) { m_ExtFreqRefValid = valid; }
    public bool GetExtFreqRefValid() { return m_ExtFreqRefValid; }

    public void SetExtMixLostLOPower() { m_ExtMixLostLOPower = true; }
    public void ClearExtMixLostLOPower() { m_ExtMixLostLOPower = false; }
    public bool GetExtMixLostLOPower() { return m_ExtMixLostLOPower; }

    public void SetExtMixPLLUnlocked() { m_ExtMixPLLUnlocked = true; }
    public void ClearExtMixPLLUnlocked() { m_ExtMixPLLUnlocked = false; }
    public bool GetExtMixPLLUnlocked() { return m_ExtMixPLLUnlocked; }

    public void SetExternalUsbPreampOverload() { m_ExternalUsbPreampOverload = true; }
    public void ClearExternalUsbPreampOverload() { m_ExternalUsbPreampOverload = false; }
    public bool GetExternalUsbPreampOverload() { return m_ExternalUsbPreampOverload; }

    public void SetRFPreselOverload() { m_RFPreselOverload = true; }
    public void ClearRFPreselOverload() { m_RFPreselOverload = false; }
    public bool GetRFPreselOverload() { return m_RFPreselOverload; }

    public void SetRFPreselBypassSwitchError() { m_RFPreselBypassSwitchError = true; }
    public void ClearRFPreselBypassSwitchError() { m_RFPreselBypassSwitchError = false; }
    public bool GetRFPreselBypassSwitchError() { return m_RFPreselBypassSwitchError; }

    public void SetRFPreselRF2SwitchError() { m_RFPreselRF2SwitchError = true; }
    public void ClearRFPreselRF2SwitchError() { m_RFPreselRF2SwitchError = false; }
    public bool GetRFPreselRF2SwitchError() { return m_RFPreselRF2SwitchError; }

    public void SetModuleOverTemperatureStatus(bool overTemperature) { m_ModuleOverTemperature = overTemperature; }
    public bool GetModuleOverTemperatureStatus() { return m_ModuleOverTemperature; }

    /// <summary>
    /// The SNS and USB flags share one helper by passing their field by reference, so a single
    /// event covers both accessories.
    /// </summary>
    public void SetSNSConnected() { SetConnected(ref m_SNSConnected, true); }
    public void ClearSNSConnected() { SetConnected(ref m_SNSConnected, false); }
    public bool GetSNSConnected() { return m_SNSConnected; }

    public void SetUSBDeviceConnected() { SetConnected(ref m_USBDeviceConnected, true); }
    public void ClearUSBDeviceConnected() { SetConnected(ref m_USBDeviceConnected, false); }
    public bool GetUSBDeviceConnected() { return m_USBDeviceConnected; }

    /// <summary>
    /// Raises OnConnectionEvent only when the connection state changes.
    /// </summary>
    private void SetConnected(ref bool state, bool connected)
    {
        // Reporting the current state again, such as calling SetSNSConnected twice, raises no
        // event.
        if (state == connected)
            return;
        state = connected;
        // Copying to a local first means that a handler removed by another thread between the null
        // check and the call cannot cause a NullReferenceException.
        EventHandler handler = OnConnectionEvent;
        if (handler != null)
            handler(this, EventArgs.Empty);
    }
}
