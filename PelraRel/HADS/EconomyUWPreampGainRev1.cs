/*
 * Drives a two-step preamp, 0 or 20 dB, through two one-bit switch latches (low at bit 0, high at
 * bit 1) and a high preamp enable latch. The constructor builds the value map from this instance's
 * enable and disable codes. Bind attaches the enable latch and finds the capabilities container.
 * Init then writes 0 dB, publishes the range and step, and sets ReadLatchValue. The getter and
 * SetCurrentValueInDB pack and unpack the two-bit code the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics.Timing;


namespace HADS
{
    public class EconomyUWPreampGainRev1 : HADS.DoubleSwitchPreampGain
    {
        #region Variable Declaration

       
        protected FECapabilitiesContainer m_FECapabilitiesContainer = null;

        protected FrontEndCapabilityHandler m_FrontEndCapabilityDelegate = null;

        public Latch HighPreEnableLatch;

        /// <summary>
        /// Splitting a code uses the masks and HighLatchShift, while the getter and
        /// SetCurrentValueInDB rebuild it with a literal shift of 1.
        /// </summary>
        private enum LatchBits { EnableLowLatchBits = 0x01, EnableHighLatchBits = 0x02, LowLatchShift = 0, HighLatchShift = 1 };
        
        /// <summary>
        /// These belong to each instance, so setting EnablePALatchValue or DisablePALatchValue
        /// does not change them for other instances.
        /// </summary>
        private uint m_EnablePALatchValue = 0x02;
        
        /// <summary>
        /// With the enable code 0x02 the high latch is 1 and the low latch is 0; the disable code
        /// 0x01 is the reverse.
        /// </summary>
        private uint m_DisablePALatchValue = 0x01;

        #endregion Variable Declaration

        #region Method
        /// <summary>
        /// The map is built with the codes the fields hold when the instance is constructed.
        /// </summary>
        public EconomyUWPreampGainRev1()
        {
            m_sync = true;
            // Field initializers have already run, so the map is 0 dB to 0x01 and 20 dB to 0x02.
            InitValueMap(0.0, (int)m_DisablePALatchValue, true);
            InitValueMap(20.0, (int)m_EnablePALatchValue, true);

            MaxValueInDB = 20.0;
            MinValueInDB = 0.0;
            StepValueInDB = 20.0;

            m_sync = false;
        }

       
        #endregion Method

        #region Property
       
        /// <summary>
        /// Setting this later leaves the map as it was built, but SetCurrentValueInDB compares
        /// against this property when choosing the enable latch value, so the two can then differ.
        /// </summary>
        public virtual uint EnablePALatchValue
        {
            get
            {
                return m_EnablePALatchValue;
            }

            set
            {
                m_EnablePALatchValue= value;
            }
        }

       
        public virtual uint DisablePALatchValue
        {
            get
            {
                return m_DisablePALatchValue;
            }

            set
            {
                m_DisablePALatchValue = value;
            }
        }
        #endregion Property

        public override void Bind(HardwareManager hdwMgr)
        {
            base.Bind(hdwMgr);
            HighPreEnableLatch.Bind(hdwMgr);
            // This is a direct cast, so an entry of another type throws InvalidCastException; a
            // null result leaves the delegate null.
            m_FECapabilitiesContainer = (FECapabilitiesContainer)hdwMgr.GetHardware("FECapabilitiesContainer");
            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndCapabilityDelegate = new FrontEndCapabilityHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
    }
        }

        public override void Init()
        {
            m_sync = true;
            // Goes through the setter, which writes the disable code unless a latch is locked or
            // already holds it, and queues the settling time rather than waiting.
            CurrentValueInDB = 0.0;

            // Capabilities are published only if Bind found the container, so Bind must run before
            // Init.
            if (m_FrontEndCapabilityDelegate != null)
            {
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMaxGain, MaxValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMinGain, MinValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampStepInDB, StepValueInDB);
            }
            m_sync = false;
            ReadLatchValue = true;
        }

        public override double CurrentValueInDB
        {
            get
            {
                int lowSwitch = 0;
                int highSwitch = 0;
                int currval = 0;

                LowSwitchLatch.Get(ref lowSwitch);
                HighSwitchLatch.Get(ref highSwitch);
                // For example, high 1 and low 0 give 2, which reads as 20 dB. A code with no map
                // entry, such as 0 or 3, returns 0 dB.
                currval = highSwitch << 1 | lowSwitch;
                double currValInDB = 0.0;

                foreach (KeyValuePair<double, int> item in m_ValueMap)
                {
                    if (item.Value == currval)
                    {
                        currValInDB = item.Key;
                        break;
                    }
                }

                return currValInDB;
            }

            set
            {
                // With settleNow false, any settling is queued rather than waited out.
                SetCurrentValueInDB(value, false);
            }

        }
        public override void SetCurrentValueInDB(Double arg, Boolean settleNow)
        {
                //If the latch is currently Locked then don't allow a set
                if (LowSwitchLatch.Lock || HighSwitchLatch.Lock)
                {
                    return;
                }
                else
                {
                    // Requests are clamped to 0 to 20 dB before mapping.
                    if (arg >= m_MaxValueInDB)
                    {
                        arg = m_MaxValueInDB;
                    }
                    else if (arg <= m_MinValueInDB)
                    {
                        arg = m_MinValueInDB;
                    }

                    int newLatchSetting = GetLatchMapping(arg);
                    int oldLatchSetting = 0x00;
                    LowSwitchLatch.Get(ref oldLatchSetting);
                    int highSwitch = 0x00;
                    HighSwitchLatch.Get(ref highSwitch);
                    oldLatchSetting = highSwitch << 1 | oldLatchSetting;

                    // If the latches already hold the new code, nothing is written or settled.
                    if (newLatchSetting != oldLatchSetting)
                    {
                        // The enable latch goes to 1 only for the code in EnablePALatchValue;
                        // every other code writes 0.
                        if (newLatchSetting == (int)EnablePALatchValue)
                        {
                            HighPreEnableLatch.Set(1, false);
                        }
                        else
                        {
                            HighPreEnableLatch.Set(0, false);
                        }
                        // 0x02 splits into low 0 and high 1, and 0x01 splits into low 1 and high
                        // 0.
                        int tmp = newLatchSetting & (int)LatchBits.EnableLowLatchBits;
                        LowSwitchLatch.Set(tmp, false);
                        tmp = (newLatchSetting & (int)LatchBits.EnableHighLatchBits) >> (int)LatchBits.HighLatchShift;
                        HighSwitchLatch.Set(tmp, false);
                        // Settling is handled only when a time is set and no SettlingLatch exists.
                        // settleNow waits in place, and otherwise the time in milliseconds is
                        // multiplied by 1000 and queued.
                        if (SettlingInMilliSecs > 0.0 && SettlingLatch == null)
                        {
                            if (settleNow)
                            {
                                SystemTimer.Tarry(m_SettlingInMilliSecs / 1000.0);
                            }
                            else
                            {
                                m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)(m_SettlingInMilliSecs * 1000.0));
                            }
                        }
                    }
            }
        }
        /// <summary>
        /// To override the <code>Gain.WriteCalFile method</code>
        /// </summary>
        /// <param name="calFileNumber">U Wave Preamp cal file number.</param>
        /// <param name="calFile">Data table container for the calibration file content contents.</param>
        public override void WriteCalFile(int calFileNumber, System.Data.DataTable calFile)
        {

        }
        /// <summary>
        /// Overrides the <code>Gain.writecalfile method</code>
        /// </summary>
        /// <param name="calFileNumber">U Wave Preamp cal file number.</param>
        /// <param name="calFile">calibration file content contents.</param>
        public override void WriteCalFile(int calFileNumber, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile)
        {

        }

        /// <summary>
        /// Overrides the <code>Gain.ReadCalFile method</code>
        /// </summary>
        /// <param name="calFileNumber">U Wave Preamp cal file number.</param>
        /// <param name="calFile">Data table container for the calibration file content contents.</param>
        public override void ReadCalFile(int calFileNumber, System.Data.DataTable calFile)
        {

        }
        /// <summary>
        /// Overrides the <code>Gain.ReadCalFile method</code>
        /// </summary>
        /// <param name="calFileNumber">U Wave Preamp cal file number.</param>
        /// <param name="calFile">calibration file content contents.</param>
        public override void ReadCalFile(int calFileNumber, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile)
        {
        }
    }
}
