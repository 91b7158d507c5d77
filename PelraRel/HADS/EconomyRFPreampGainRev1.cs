/*
 * Drives a two-step RF preamp, 0 or 20 dB, through a four-bit code split across two switch
 * latches: bits 0-1 go to the low latch and bits 2-3 to the high latch. A separate preamp enable
 * latch is set to 1 only for the enable code. The constructor fixes the codes and bit layout, Bind
 * attaches the enable latch and finds the capabilities container, and Init builds the value map
 * from the codes and publishes the range and step. SetCurrentValueInDB and SetLatchValue write all
 * three latches and then wait or queue settling, while SetLatchValueForEATT_CAL writes only the
 * two switch latches.
 */
using System;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// RF preamp gain driven by a low and a high switch latch plus a preamp enable latch.
    /// </summary>
    public class EconomyRFPreampGainRev1 : EconomyRFPreampGain
    {
        #region Variable Decl
        public Latch LowPreEnableLatch;

        /// <summary>
        /// The code for 20 dB is 3, which gives low 3 and high 0. Init reads this field, so a
        /// subclass that changes it in its constructor gets a map with its own code.
        /// </summary>
        public uint EnablePALatchValue;

        /// <summary>
        /// The code for 0 dB is 5, which gives low 5 &amp; 0x03 = 1 and high (5 &amp; 0x0c)
        /// &gt;&gt; 2 = 1.
        /// </summary>
        public uint DisablePALatchValue;

        /// <summary>
        /// These masks select the two low bits and the two high bits of the code; HighLatchShift
        /// moves the high pair down to bit 0 for the high latch.
        /// </summary>
        public uint EnableLowLatchBits;

        public uint EnableHighLatchBits;

        public uint LowLatchShift;

        public uint HighLatchShift;

        FECapabilitiesContainer m_FECapabilitiesContainer = null;

        FrontEndCapabilityHandler m_FrontEndCapabilityDelegate = null;

        #endregion Variable Decl

        #region Method
        public EconomyRFPreampGainRev1()
        {
            m_sync = true;
            EnablePALatchValue = 3;
            DisablePALatchValue = 5;
            EnableLowLatchBits = 0x03;
            EnableHighLatchBits = 0x0c;
            LowLatchShift = 0x00;
            HighLatchShift = 0x02;
            m_sync = false;
        }

        public override void Init()
        {
            m_sync = true;

            //From previous memory map, values are in incremental order like below.

            InitValueMap(0.0, (int)DisablePALatchValue, true);
            // Both entries read the current fields, so in Rev2 the map becomes 0 dB to 0x0B and 20
            // dB to 0x02. Init writes no latches.
            InitValueMap(20.0, (int)EnablePALatchValue, true);

            MaxValueInDB = 20.0;
            MinValueInDB = 0.0;
            StepValueInDB = 20.0;

            m_sync = false;

            // Capabilities are published only if Bind found the container, so Bind must run before
            // Init for them to be reported.
            if (m_FrontEndCapabilityDelegate != null)
            {
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampMaxGain, MaxValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampMinGain, MinValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampStepInDB, StepValueInDB);
            }
        }

        public override void Bind(HardwareManager hdwMgr)
        {
            base.Bind(hdwMgr);
            LowPreEnableLatch.Bind(hdwMgr);
            // This is a direct cast, so an entry of another type throws InvalidCastException; a
            // null result leaves the delegate null.
            m_FECapabilitiesContainer = (FECapabilitiesContainer)hdwMgr.GetHardware("FECapabilitiesContainer");
            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndCapabilityDelegate = new FrontEndCapabilityHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }
        }

        /// <summary>
        /// Sets the current value on the preamp updating the settling time if the settling time is specified and the settling latch has been defined. 
        /// The method also gets the sets the latch value to enable / disable band switches if the value is different than the curerntly set value. 
        /// </summary>
        /// <param name="arg">Preamp gain in db</param>

        public override void SetCurrentValueInDB(double arg, Boolean settleNow)
        {
            //If the latch is currently Locked then don't allow a set
            if (LowSwitchLatch.Lock || HighSwitchLatch.Lock)
            {
                // If the low or high switch latch is locked, the call returns with no write and no
                // settling.
                return;
            }
            else
            {
                // Requests are clamped to the 0 to 20 dB range before mapping, so 25 dB becomes 20
                // dB.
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
                // The old code is high shifted left by 2, ORed with low. For example, low 1 and
                // high 1 give 5, the disable code.
                oldLatchSetting = highSwitch << (int)HighLatchShift | oldLatchSetting;
                // If the latches already hold the new code, nothing is written and no settling is
                // added.
                if (newLatchSetting != oldLatchSetting)
                {
                    // The enable latch goes to 1 only for the enable code; any other code,
                    // including the disable code, writes 0.
                    if (newLatchSetting == (int)EnablePALatchValue)
                    {
                        LowPreEnableLatch.Set(1, false);
                    }
                    else
                    {
                        LowPreEnableLatch.Set(0, false);
                    }
                    // Going from 0 to 20 dB in Rev1, new code 3 against old code 5 sets the enable
                    // latch to 1, the low latch to 3 and the high latch to 0.
                    int tmp = newLatchSetting & (int)EnableLowLatchBits;
                    LowSwitchLatch.Set(tmp, false);
                    tmp = (newLatchSetting & (int)EnableHighLatchBits) >> (int)HighLatchShift;
                    HighSwitchLatch.Set(tmp, false);
                    // Settling is handled here only when a time is set and no SettlingLatch
                    // exists. With settleNow the call waits in place, with milliseconds divided by
                    // 1000 to give seconds; otherwise the time is queued in microseconds.
                    if (SettlingInMilliSecs > 0.0 && SettlingLatch == null)
                    {
                        if (settleNow)
                        {
                            SystemTimer.Tarry(m_SettlingInMilliSecs / 1000.0);
                        }
                        else
                        {
                            m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)((this.m_SettlingInMilliSecs) * 1000.0));
                        }
                    }
                }
            }
        }

        public override void SetLatchValue(int arg, bool settleNow)
        {
            //If the latch is currently Locked then don't allow a set
            if (LowSwitchLatch.Lock || HighSwitchLatch.Lock)
            {
                return;
            }
            else
            {
                // Only a code that appears in the value map is written, and an unknown code does
                // nothing. Unlike SetCurrentValueInDB, a matching code is written and settled even
                // if the latches already hold it.
                foreach (var item in m_ValueMap)
                {
                    if (item.Value == arg)
                    {
                        if (arg == (int)EnablePALatchValue)
                        {
                            LowPreEnableLatch.Set(1, false);
                        }
                        else
                        {
                            LowPreEnableLatch.Set(0, false);
                        }
                        int tmp = arg & (int)EnableLowLatchBits;
                        LowSwitchLatch.Set(tmp, false);
                        tmp = (arg & (int)EnableHighLatchBits) >> (int)HighLatchShift;
                        HighSwitchLatch.Set(tmp, false);
                        if (SettlingInMilliSecs > 0.0 && SettlingLatch == null)
                        {
                            if (settleNow)
                            {
                                SystemTimer.Tarry(m_SettlingInMilliSecs / 1000.0);
                            }
                            else
                            {
                                m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)((this.m_SettlingInMilliSecs) * 1000.0));
                            }
                        }
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Sets the latch value for the low and high switch based on the input value accordingly.
        /// </summary>
        /// <param name="latchValue"></param>
        public virtual void SetLatchValueForEATT_CAL(int latchValue)
        {
            int lowLatchVal = 0x00;
            int highLatchVal = 0x00;
            int oldLatchVal = 0x00;
            LowSwitchLatch.Get(ref lowLatchVal);
            HighSwitchLatch.Get(ref highLatchVal);

            oldLatchVal = highLatchVal << (int)HighLatchShift | lowLatchVal;
            // This path has no lock check, no map check, and no enable-latch or settling step. Any
            // code that differs from the current one is split and written straight to the two
            // switch latches.
            if (latchValue != oldLatchVal)
            {
                int tmp = latchValue & (int)EnableLowLatchBits;
                LowSwitchLatch.Set(tmp, false);
                tmp = (latchValue & (int)EnableHighLatchBits) >> (int)HighLatchShift;
                HighSwitchLatch.Set(tmp, false);

            }

        }


        public override int GetLatchValue()
        {
            int lowLatchVal = 0x00;
            int highLatchVal = 0x00;
            int oldLatchVal = 0x00;
            LowSwitchLatch.Get(ref lowLatchVal);
            HighSwitchLatch.Get(ref highLatchVal);

            // Returns the raw packed code. For example, low 3 and high 0 give 3.
            oldLatchVal = highLatchVal << (int)HighLatchShift | lowLatchVal;
            return oldLatchVal;
        }
        #endregion Method
    }
}
