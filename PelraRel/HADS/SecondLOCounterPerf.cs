/*
 * Replaces the base counter's behaviour for a board that uses only the gate length and count
 * latches and adds 2400 MHz status, enable and clear latches. Gate length is kept as a small code
 * from 0 to 3. That code is also the decimal exponent used to scale counts into frequency, and
 * every write of it switches the 2400 MHz counter enable on. The clock-source properties are fixed
 * at Default and ignore writes, so Bind binds neither clock-source latch. The ready and usable
 * queries read status latches, and the enable and clear setters write 1 or 0.
 */
using System;


namespace HADS
{
    public class SecondLOCounterPerf : SecondLOCounter
    {
        /// <summary>
        /// Raw gate length codes. SecondLOTuningCurveTrueFrequency uses the code as a power of ten,
        /// so code 0 gives a scale of 1000 and code 3 a scale of 1.
        /// </summary>
        public enum SecondLOCounterGateLength : int
        {
            Div10000 = 0,
            Div100000 = 1,
            Div1000000 = 2,
            Div10000000 = 3,
        }
        enum CounterClockSourceControl : int
        {
            Default = 0,
            System100MHzRefClock = 4,
            Internal10MHzTimebase = 5,
            ExternalReference = 6,
            PhaseDet4800MHzOutput = 7,
        }
        enum GateClockSourceControl : int
        {
            Default = 0,
            ExternalPPSReference = 1,
            System100MHzRefClock = 4,
            Internal10MHzTimebase = 5,
            ExternalRFReference = 6,
        }

        public Latch REFDB_Is2400VCOUsbleLatch;
        public Latch REFDB_Is2400VCONotUsableLatch;
        public Latch REFDB_Is2400CounterReadyLatch;
        public Latch REFDB_Is2400CounterDoneLatch;
        public Latch REFDB_2400MCounterEnable;
        public Latch REFDB_Is2400VCOUsbleEnableLatch;
        public Latch REFDB_Is2400CounterReadyEnableLatch;

        public Latch REFDB_Is2400VCOUsbleClearLatch;
        public Latch REFDB_Is2400CounterReadyClearLatch;

        protected SecondLOCounterGateLength m_SecondLOCounterGateLength;

        protected bool m_RefCounterEnable;


        public SecondLOCounterPerf()
        {
        }
        
        
        public override GenovaFrequencyReference.CounterGateLength RefGeneralPurposeCounterGateLength
        {
            get
            {
                // Starts at Div100000000, so Div10000 (code 0) and any code above 3 read back as
                // that value; only codes 1 to 3 have a matching case.
                GenovaFrequencyReference.CounterGateLength setting = GenovaFrequencyReference.CounterGateLength.Div100000000;
                SecondLOCounterGateLength Value = RefSecondLOCounterGateLength;

                switch (Value)
                {
                    case SecondLOCounterGateLength.Div100000:
                        setting = GenovaFrequencyReference.CounterGateLength.Div100000;
                        break;
                    case SecondLOCounterGateLength.Div1000000 :
                        setting = GenovaFrequencyReference.CounterGateLength.Div1000000;
                        break;
                    case SecondLOCounterGateLength.Div10000000 :
                        setting = GenovaFrequencyReference.CounterGateLength.Div10000000;
                        break;
                }
                
                return (setting);

            }

            set
            {
                // Unlike the base, there is no change check: each matched value is written and
                // also sets the counter enable. Values other than the three listed, including
                // Div10000, are ignored.
                switch (value)
                {
                    case GenovaFrequencyReference.CounterGateLength.Div100000:
                        RefSecondLOCounterGateLength = SecondLOCounterGateLength.Div100000;
                        break;
                    case GenovaFrequencyReference.CounterGateLength.Div1000000:
                        RefSecondLOCounterGateLength = SecondLOCounterGateLength.Div1000000;
                        break;
                    case GenovaFrequencyReference.CounterGateLength.Div10000000:
                        RefSecondLOCounterGateLength = SecondLOCounterGateLength.Div10000000;
                        break;
                }
            }
        }
        /// <summary>
        /// Raw view of the gate length latch. The setter writes the code first and then turns the
        /// 2400 MHz counter enable on, so the enable comes after the new gate length is in place.
        /// </summary>
        public SecondLOCounterGateLength RefSecondLOCounterGateLength
        {
            get { return (SecondLOCounterGateLength)RefGeneralCounterGateLength.Value; }
            
            set 
            {
                RefGeneralCounterGateLength.Set((uint)value);
                RF2400MCounterEnable = true;
            }
        }
        /// <summary>
        /// Both clock-source properties always report Default and discard any value written to
        /// them.
        /// </summary>
        public override GenovaFrequencyReference.CounterClockSource RefGeneralPurposeCounterClockSource
        {
            get
            {
                return (GenovaFrequencyReference.CounterClockSource.Default);
            }
            
            set 
            {
            }
        }

        public override GenovaFrequencyReference.CounterGateClockSource RefGeneralPurposeCounterGateClockSource
        {
            get
            {
                return (GenovaFrequencyReference.CounterGateClockSource.Default);
            }
            
            set 
            {
            }
        }

        /// <summary>
        /// The getter reads the enable latch as a byte and treats any non-zero value as enabled.
        /// The setter compares the latch value with 1 or 0 and writes only on a change.
        /// </summary>
        public Boolean RF2400MCounterEnable
        {
            get 
            {
                byte result = 0;
                REFDB_2400MCounterEnable.Get(ref result);

                if (result != 0)
                {
                    return(true);
                }
                else
                {
                    return(false);
                }
            }
            set 
            { 
                if (REFDB_2400MCounterEnable.Value != (value ? 1UL : 0UL))
                {
                    REFDB_2400MCounterEnable.Set(value ? 1 : 0);
                }
            }
        }
   
        /// <summary>
        /// Does not call base.Bind, so the two clock-source latches stay unbound; the fixed
        /// clock-source properties above never read them.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {

            RefGeneralPurposeCounter.Bind(hwMgr);
            REFDB_2400MCounterEnable.Bind(hwMgr);
            REFDB_Is2400VCOUsbleLatch.Bind(hwMgr);
            REFDB_Is2400VCONotUsableLatch.Bind(hwMgr);
            REFDB_Is2400CounterReadyLatch.Bind(hwMgr);
            REFDB_Is2400CounterDoneLatch.Bind(hwMgr);
            RefGeneralCounterGateLength.Bind(hwMgr);
            REFDB_Is2400VCOUsbleEnableLatch.Bind(hwMgr);
            REFDB_Is2400CounterReadyEnableLatch.Bind(hwMgr);

            REFDB_Is2400VCOUsbleClearLatch.Bind(hwMgr);
            REFDB_Is2400CounterReadyClearLatch.Bind(hwMgr);

             }
        /// <summary>
        /// Same as the base Init: only m_sync is cleared.
        /// </summary>
        public override void Init()
        {

            m_sync = false;
        }

        /// <summary>
        /// Scales by 1000 / 10^code and then by 60. For example, code 1 (Div100000) and a reading
        /// of 25 give 25 × 100 = 2500, then × 60 = 150000.
        /// </summary>
        public override double SecondLOTuningCurveTrueFrequency(double freq)
        {
            double scale = 1.0e3 / Math.Pow(10.0, (double)RefSecondLOCounterGateLength);
            double new_freq = (freq * scale);
            new_freq *= 60;
            return (new_freq);
        }

        public override int SecondLOTuningCurveVoltStep()
        {
            return 2;
        }

        /// <summary>
        /// Readiness comes from the done latch, not the ready latch; any non-zero value means
        /// ready.
        /// </summary>
        public override bool Is2400MHzCounterReady()
        {
            UInt32 result = 0u;
            REFDB_Is2400CounterDoneLatch.Get(ref result);
            if (result == 0u)
            {
                return (false);
            }
            else
            {
                return (true);
            }
        }

        /// <summary>
        /// Reads the not-usable latch. Only a value of exactly 1 reports the VCO as unusable, so 0
        /// or any other value reports it usable.
        /// </summary>
        public override bool Is2400MHzVCOUsable()
        {
            UInt32 result = 0u;
            REFDB_Is2400VCONotUsableLatch.Get(ref result);
            if (result == 1u)
            {
                return (false);
            }
            else
            {
                return (true);
            }
        }

        /// <summary>
        /// The enable and clear setters write 1 for true and 0 for false to their latches without
        /// checking the current value.
        /// </summary>
        public override void Set2400MHzVCOUsableEnable(bool val)
        {
            REFDB_Is2400VCOUsbleEnableLatch.Set(val ? 1 : 0);

        }

        public override void Set2400MHzCounterReadyEnable(bool val)
        {
            REFDB_Is2400CounterReadyEnableLatch.Set(val ? 1 : 0);
        }

        public virtual void Set2400MHzVCOUsbleClear(bool val)
        {
            REFDB_Is2400VCOUsbleClearLatch.Set(val ? 1 : 0);

        }

        public virtual void Set2400MHzCounterReadyClear(bool val)
        {
            REFDB_Is2400CounterReadyClearLatch.Set(val ? 1 : 0);
        }
      
    }
}
