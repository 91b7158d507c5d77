using System;

namespace HADS
{
    public class uWaveYtfIpn : uWaveYtf
    {
        // APL names has changed from: DeltaSigmaEnableBfc => to: DeltaSigmaEnable in EM/EC
        public Latch YtfBfcEnableLatch;
        public Latch YtfDeltaSigmaEnableLatch;
        public Latch YtfBfcSettlingAccuracyModeLatch;
        public Latch YtfBfcSettlingNormalModeLatch;
        public Latch YtfBfcSettlingAlignmentModeLatch;

        private bool m_DeltaSigmaEnable;
        private bool m_BfcLatchLockStatusBeforeAlign = false;

        public override bool LockBfcForAlignment
        {
            set
            {
                // Saves the lock status only on the first lock request, so repeated lock requests
                // during alignment don't overwrite the saved status with the forced true.
                if (value == true && m_BfcLockOverrideForAlign == false)
                {
                    //If the first  time, BFC for alignment is requested to be locked => save the prev lock status and lock it
                    m_BfcLatchLockStatusBeforeAlign = this.YtfBfcEnableLatch.Lock;
                    this.YtfBfcEnableLatch.Lock = true;
                }
                else if (value == false) //if releasing BFC for alignment
                {
                    //Restore the prev saved lock status
                    this.YtfBfcEnableLatch.Lock = m_BfcLatchLockStatusBeforeAlign;
                }
                m_BfcLockOverrideForAlign = value;
            }

        }
        public bool DeltaSigmaEnable
        {
            get
            {
                if (ReadLatchValue && YtfDeltaSigmaEnableLatch != null && YtfDeltaSigmaEnableLatch.Bound)
                {
                    int valueIDC = 1; 
                    // If the latch read leaves valueIDC untouched, it stays 1 and DSM reads as
                    // enabled; only an explicit 0 reports disabled.
                    m_DeltaSigmaEnable = true; // assume that treated as ENABLE DSM if no IDC
                    YtfDeltaSigmaEnableLatch.Get(ref valueIDC);
                    if (valueIDC == 0)
                    {
                        m_DeltaSigmaEnable = false;
                    }
                }

                return m_DeltaSigmaEnable;

            }
            set
            {
                // When m_sync is set the value is written even if it matches the cached one, so
                // hardware is brought back in line with the cache.
                bool DoRedundantWrite = m_sync;
                if ((value == m_DeltaSigmaEnable) && !DoRedundantWrite)
                    return;

                if (YtfDeltaSigmaEnableLatch != null && YtfDeltaSigmaEnableLatch.Bound)
                {
                    int valueIDC = 0;
                    if (value == true)
                    {
                        valueIDC = 1;
                    }
                    YtfDeltaSigmaEnableLatch.Set(valueIDC);
                    // The cache is updated only when the latch is bound, so an unbound latch
                    // leaves the previous value reported by the getter.
                    m_DeltaSigmaEnable = value;
                }
            }
        }
        public override int BfcSettlingAccuracyMode
        {
            get 
            {
                if (ReadLatchValue && YtfBfcSettlingAccuracyModeLatch != null && YtfBfcSettlingAccuracyModeLatch.Bound)
                {
                    uint valueIDC = 0;
                    YtfBfcSettlingAccuracyModeLatch.Get(ref valueIDC);

                    // Convert from IDC Integers to Calibrated values
                    // convert IDC integer to ms
                    m_YtfBfcSettlingAccuracyMode = (int)((double)(Convert.ToInt32(valueIDC) * 2.56e-5 * 1e3)); 
                }

                return m_YtfBfcSettlingAccuracyMode;
            }
            set
            {
                bool DoRedundantWrite = m_sync;
                if ((value == m_YtfBfcSettlingAccuracyMode) && !DoRedundantWrite)
                    return;

                if (YtfBfcSettlingAccuracyModeLatch != null && YtfBfcSettlingAccuracyModeLatch.Bound)
                {
                    // Convert from fractional seconds to IDC integers
                    uint valueIDC = Convert.ToUInt32((value / 1e3) / 2.56e-5);
                    YtfBfcSettlingAccuracyModeLatch.Set(valueIDC);
                    m_YtfBfcSettlingAccuracyMode = value;
                }
            }
        }
        public override int BfcSettlingNormalMode
        {
            get
            {
                if (ReadLatchValue && YtfBfcSettlingNormalModeLatch != null && YtfBfcSettlingNormalModeLatch.Bound)
                {
                    uint valueIDC = 0;
                    YtfBfcSettlingNormalModeLatch.Get(ref valueIDC);

                    // Convert from IDC Integers to Calibrated values
                    // convert IDC integer to ms
                    m_YtfBfcSettlingNormalMode = (int)((double)(Convert.ToInt32(valueIDC) * 2.56e-5 * 1e3));
                }
                return m_YtfBfcSettlingNormalMode;
            }
            set
            {
                bool DoRedundantWrite = m_sync;
                if ((value == m_YtfBfcSettlingNormalMode) && !DoRedundantWrite)
                    return;

                if (YtfBfcSettlingNormalModeLatch != null && YtfBfcSettlingNormalModeLatch.Bound)
                {
                    // Convert from fractional seconds to IDC integers
                    uint valueIDC = Convert.ToUInt32((value / 1e3) / 2.56e-5);
                    YtfBfcSettlingNormalModeLatch.Set(valueIDC);
                    m_YtfBfcSettlingNormalMode = value;
                }
            }
        }
        public override int BfcSettlingAlignmentMode
        {
            get
            {
                if (ReadLatchValue && YtfBfcSettlingAlignmentModeLatch != null && YtfBfcSettlingAlignmentModeLatch.Bound)
                {
                    uint valueIDC = 0;
                    YtfBfcSettlingAlignmentModeLatch.Get(ref valueIDC);

                    // Convert from IDC Integers to Calibrated values
                    // convert IDC integer to ms
                    m_YtfBfcSettlingAlignmentMode = (int)((double)(Convert.ToInt32(valueIDC) * 2.56e-5 * 1e3));
                }
                return m_YtfBfcSettlingAlignmentMode;
            }
            set
            {
                bool DoRedundantWrite = m_sync;
                if ((value == m_YtfBfcSettlingAlignmentMode) && !DoRedundantWrite)
                    return;

                if (YtfBfcSettlingAlignmentModeLatch != null && YtfBfcSettlingAlignmentModeLatch.Bound)
                {
                    // Convert from fractional seconds to IDC integers
                    uint valueIDC = Convert.ToUInt32((value / 1e3) / 2.56e-5);
                    YtfBfcSettlingAlignmentModeLatch.Set(valueIDC);
                    m_YtfBfcSettlingAlignmentMode = value;
                }
            }
        }

        public override bool SupportsAdditionalDelayCompCoefficients
        {
            get
            {
                return true;
            }
        }


        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            m_YtfTherm = hwMgr.GetHardware("ByfaThermometer") as Thermometer;

            // Instances whose name contains PredictSettings stop after binding the thermometer,
            // leaving all the IPN latches unbound, so their setters and getters skip hardware
            // access.
            if (Name.IndexOf("PredictSettings") >= 0)
                return;
            

            YtfBfcEnableLatch.Bind(hwMgr);

            YtfDeltaSigmaEnableLatch.Bind(hwMgr);

            // Bind Settling Mode latches
            YtfBfcSettlingAccuracyModeLatch.Bind(hwMgr);
            YtfBfcSettlingNormalModeLatch.Bind(hwMgr);
            YtfBfcSettlingAlignmentModeLatch.Bind(hwMgr);

            // ultra wideband is defaulted to 50ms scan up
            m_slowHighBandScanUpSettlingTimeAccuracyInMilliSecs = 50.0;

        }

        public override void Init()
        {
            base.Init();
            // Both features start disabled; the delta-sigma latch is written directly because, with
            // m_sync off, the DeltaSigmaEnable setter skips the write if its cached value is already false.
            setBfcEnable(false);
            if (YtfDeltaSigmaEnableLatch != null && YtfDeltaSigmaEnableLatch.Bound)
            {
                YtfDeltaSigmaEnableLatch.Set(0);
                m_DeltaSigmaEnable = false;
            }
        }

        protected override uint ComputeScanUpSettlingTimeAccuracy(SweepSegmentInfo segment)
        {
            uint SettlingTime;

            // The slow 50 ms default set in Bind applies only when all three hold: accuracy sweep
            // mode, slow scan-up enabled, and the segment routed to UWBand4. Every other case uses
            // the default high-band time.
            if ((PreselectorSweepAccuracyMode == Preselector.PreselectorSweepAccuracyModeEnum.AccuracySweepAccuracyMode) && (SlowScanUpSettlingTime == true) && (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand4))
            {
                // Divides milliseconds by 1.6e-3, so 50 ms gives 31250 hardware counts; the cast
                // to uint drops any fraction.
                SettlingTime = (uint)(m_slowHighBandScanUpSettlingTimeAccuracyInMilliSecs / 1.6e-3);
            }
            else
            {
                SettlingTime = (uint)(m_defaultHighBandScanUpSettlingTimeAccuryInMilliSecs / 1.6e-3);
            }

            return SettlingTime;
        }

        protected override void setupBfc(bool bfcRequested)
        {
            if (bfcRequested)
            {
                setBfcEnable(true);
            }
            else
            {
                setBfcEnable(false);
            }
        }

        private bool getBfcEnable()
        {
            // Returns true (enabled) whenever cached values are in use or the latch is unbound;
            // only a bound latch reading 0 yields false.
            bool retVal = true;

            if (ReadLatchValue) //Only if we really need latch values & don't want to use cached values
            {
                if ((this.YtfBfcEnableLatch != null) && (this.YtfBfcEnableLatch.Bound))
                {
                    int valueIDC = 1;
                    this.YtfBfcEnableLatch.Get(ref valueIDC);

                    if (valueIDC == 0)
                    {
                        retVal = false;
                    }
                }
            }
            return retVal;
        }

        private void setBfcEnable(bool arg)
        {
            // A locked latch ignores all enable/disable requests, which is how the alignment lock
            // in LockBfcForAlignment holds the BFC state.
            if ((this.YtfBfcEnableLatch != null) && (this.YtfBfcEnableLatch.Bound) && (this.YtfBfcEnableLatch.Lock == false))
            {
                int valueIDC = 0;
                bool temp = false;
                if (arg == true)
                {
                    valueIDC = 1;
                }
                else
                {
                    // putting BFC disable => implies at least few milliseconds for BFC taps to settle
                    // if BFC was previously enabled, we currently mark this through temp and queue corresponding
                    // settling delays after setting the latch
                    if (this.YtfBfcEnableLatch.Value == 1)
                    {
                        temp = true;
                    }
                }
                this.YtfBfcEnableLatch.Set(valueIDC);
                if (temp)
                {
                    // Queued after the latch write, so the delay for the BFC taps to settle is
                    // counted from the moment the disable reaches hardware.
                    HadsHardwareSettling.Instance.QueueSettlingTimemSec(this.BfcDisableSettlingMSec);
                }
            }
        }
    }
}
