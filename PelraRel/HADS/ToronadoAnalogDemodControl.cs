using System;
using System.Threading;
using PelraRel.Physics;
using PelraRel.Physics.BasicMath;
using PelraRel.SAPhysics.AnalogDemod;
using DemodType = PelraRel.SAPhysics.AnalogDemod.DemodType;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.DSPSignal;
using HADS.SigAcq;

namespace HADS
{
    /// <summary>
    /// This logical hardware object controls the Analog Demodulation mode of the T2-L MSA also known as Tornado. 
    /// </summary>
    public class ToronadoAnalogDemodControl : LogicalMeasHW
    {
        #region Constants
        /// <summary>
        /// 20·log10(3) = 9.542, which is a factor of three in amplitude.
        /// </summary>
        protected const double OVERRANGE_200_PCT_IN_DB = 9.542;
        
        /// <summary>
        /// One PreVbwMuxOffset1 count is worth this many dB, so 1 dB is about 170 counts.
        /// </summary>
        protected const double DB_PER_PREVBWOFFSET_COUNT = 0.005879492;
        #endregion
        #region Class variables
        private Boolean m_DeEmphasisEnable = false;
        private DemodType   m_DemodType = DemodType.AM;
        private Boolean m_DemodStatus = false;
        private double m_DemodBW = 0.0;
        private double m_DeEmphasis = 0.0;
        private double m_FrequencyError = 0.0;
        private double m_SignalStrength = 0.0;
        private double m_GainDeficit = 0.0;
        private Boolean m_Sync = false;
        private Boolean m_abortRequested = false;
        
        // analog demoduation operating variables
        private double m_IfBW = 0.0;
        private IfBwTypeSELECT m_IfBWType;
        private double m_UserGain = 0.0;
        private double m_ScaleFactor = 0.0;
        private bool m_ValidHardware = false;
        private HPF    m_HPF = HPF.None;
        private LPF    m_LPF = LPF.None;
        double m_phase_per_clock_in_cycles        = 0.0;
        double m_phaseOffsetInRadians = 0.0;
        bool m_isWrapping = false;

        BucketSignal m_result = null;

        private object m_SyncObject = null;

        private double m_DifTos_dB = 0.0;

        #endregion
        #region Properties

        /// <summary>
        /// Setting of AnalogDemodType parameter of the MSA analog demod path.
        /// </summary>
        public DemodType AnalogDemodType
        {
            set{m_DemodType = value;}
            get{return m_DemodType;}
        }

        /// <summary>
        /// Indicates if DeEmphasis is set.
        /// </summary>
        public Boolean DeEmphasisEnable
        {
            set
            {
                m_DeEmphasisEnable = value;
                if (!value)
                {
                    // Turning de-emphasis off zeroes the frequency detector bandwidth at once,
                    // without waiting for the next start.
                    m_toronadoDigitalIF.FreqDetBW = 0;
                }
            }
            get{return m_DeEmphasisEnable;}
        }

        /// <summary>
        /// Requested DeEmphasis amount
        /// </summary>
        public double DeEmphasis
        {
            set { m_DeEmphasis = value; }
            get{return m_DeEmphasis;}
        }

        /// <summary>
        /// True if the LHWO detected all the hardware it requires.
        /// </summary>
        public Boolean ValidHardware
        {
            get{return m_ValidHardware;}
        }

        /// <summary>
        /// The value to use for the current HPF selection.
        /// </summary>
        public HPF HPF
        {
            set{ m_HPF = value; }
            get{ return m_HPF; }
        }

        /// <summary>
        /// The value to use for the current LPF selection.
        /// </summary>
        public LPF LPF
        {
            set{ m_LPF = value; }
            get{ return m_LPF; }
        }

        /// <summary>
        /// Demodulation bandwidth currently in use.
        /// </summary>
        public double DemodBW
        {
            get { return m_DemodBW; }
        }

        /// <summary>
        /// Value of IFBW in Hz.
        /// </summary>
        public double IfBW { set { m_IfBW = value; } get { return m_IfBW; } }

        /// <summary>
        /// Value of IFBW type.
        /// </summary>
        public IfBwTypeSELECT IfBWType { set { m_IfBWType = value; } get { return m_IfBWType; } }

        /// <summary>
        /// Value of Frequency Error.
        /// </summary>
        public double FrequencyError { set { m_FrequencyError = value; } get { return m_FrequencyError; } }

        /// <summary>
        /// Value of AnalogDemod Sync.
        /// </summary>
        public Boolean ADemodSync { set { m_Sync = value; } get { return m_Sync; } }

        /// <summary>
        /// Setting of signal strength.
        /// </summary>
        public double SignalStrength { set { m_SignalStrength = value; } }
        /// <summary>
        /// Checks and returns abort flag.
        /// </summary>
        public bool AbortRequested
        {
            get
            {
                bool abort = false;
                // Reading the flag clears it, so only one reader sees each abort request.
                Monitor.Enter(m_SyncObject);
                if (m_abortRequested)
                {
                    abort = m_abortRequested;
                    m_abortRequested = false;
                }
                Monitor.Exit(m_SyncObject);
                return abort;
            }
            set
            {
                Monitor.Enter(m_SyncObject);
                m_abortRequested = value;
                Monitor.Exit(m_SyncObject);
            }
        }
        /// <summary>
        /// Value of User Gain.
        /// </summary>
        public double UserGain { set { m_UserGain = value; } get { return m_UserGain; } }

        /// <summary>
        /// Value of Scale Factor.
        /// </summary>
        public double ScaleFactor { set { m_ScaleFactor = value; } get { return m_ScaleFactor; }}

        /// <summary>
        /// Reports the decrement in gain that results from the DA converter limitations.
        /// </summary>
        public double GainDeficit { get { return m_GainDeficit; } }
        
        /// <summary>
        /// Gets and Sets the TOS-I/Q IF Diff in dB.
        /// </summary>
        public double DifTos_dB
        {
            set { m_DifTos_dB = value; }
            get { return m_DifTos_dB; }
        }

        #endregion
        #region Hardware
        // Digital IFc and related LHWO objects.
        private HADS.SigAcq.ToronadoDigitalIf m_toronadoDigitalIF;
        private ToronadoAudioControl m_toronadoAudioControl;

        // Sacq Objects
        private SacqBucketGenerator m_BucketGenerator;
        private ChirpSweepConfig m_ChirpSweepConfig;
        private SegmentedMemoryPool<double> m_SegmentedMemoryPool;
        #endregion
        #region Constructor

        /// <summary>
        /// The HADSAnalogDemod Logical HW object is a wrapper for the Hardware Abstraction Layer classes.
        /// </summary>
        public ToronadoAnalogDemodControl() : base()
        {
            m_SyncObject = new Object();
            // Set up acquisition memory pool.
            m_SegmentedMemoryPool = new SegmentedMemoryPool<double>(MemoryManager.ArrayManagerDouble);
        }
        #endregion
        #region Mesurement Behavior

        /// <summary>
        /// Locate all the HW objects required by this LHWO.
        /// </summary>
        /// <param name="hwMgr">The measurement's Hardware Manager.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Binding Digital IF
            m_toronadoDigitalIF = hwMgr.GetHardware("ToronadoDigitalIf") as HADS.SigAcq.ToronadoDigitalIf;
            m_toronadoAudioControl = hwMgr.GetHardware("DIFAudioControl") as ToronadoAudioControl;
            m_BucketGenerator = hwMgr.GetHardware("SacqBucketGenerator") as SacqBucketGenerator;
            m_ChirpSweepConfig = hwMgr.GetHardware("ChirpSweepConfig") as ChirpSweepConfig;

            // Validate the requested hardware to set ValidHW
            if ((null != m_toronadoDigitalIF) &&
                (null != m_toronadoAudioControl) &&
                (null != m_BucketGenerator))
            {
                m_ValidHardware = true;
            }
            else
            {
                m_ValidHardware = false;
                // Bind throws when the digital IF, audio control or bucket generator is missing.
                // Init then does nothing, because ValidHardware stays false.
                throw(new Exception("ToronadoAnalogDemodControl::Bind - HW validation error: LHWO's and/or latches failed to bind"));
            }

        }

        /// <summary>
        /// Initialize HADS hardware. AnalogDemodType is set to AM.
        /// DeModulation type is set to AM. Demodulation is stopped.
        /// Abort flag is set to false and DeEmphasisEnable is set to false.
        /// </summary>
        public override void Init()
        {
            if (m_ValidHardware)
            {
                this.AnalogDemodType = DemodType.AM;
                this.StopDemod();
                this.m_Sync = false;
                this.AbortRequested = false;
                DeEmphasisEnable = false;
                DeEmphasis = 0.0;
            }
        }

        /// <summary>
        /// Begins the demodulation using the settings of the analog
        /// demod specific hardware appropriate for the present demodulation
        /// mode. This method assumes a general call and determines the
        /// appropriate mode before calling the proper demod start method.
        /// </summary>
        public void StartDemod()
        {
            switch (m_DemodType)
            {
                case DemodType.AM:
                    StartDemodAM();
                    break;

                case DemodType.FM:
                    StartDemodFM();
                    break;

                case DemodType.PM:
                    StartDemodPM();
                    break;
            }

            // This step runs after the mode-specific setup, so every mode ends with the same
            // reconstructed-IF state.
            m_toronadoDigitalIF.SuppressHoldVideo = 1;

            // Reference IFReconstructFromADC. DT10
            m_toronadoDigitalIF.SetupReconstructedIF(true, true);

            this.ADemodSync = true;

            m_DemodStatus = true;
            
        }

        /// <summary>
        /// Centralized initialization function for DIF radios updating the decimation for an already established demodulator
        /// configuration
        /// </summary>
        public void UpdateDemodDecimation()
        {
            // only adjust if already demodulating
            if (m_DemodStatus)
            {
                switch (m_DemodType)
                {
                    case DemodType.AM:
                        AdjustForDecimationAM();
                        break;

                    case DemodType.FM:
                        AdjustForDecimationFM();
                        break;

                    case DemodType.PM:
                        AdjustForDecimationPM();
                        break;
                }
            }
        }

        /// <summary>
        /// Centralized initialization function for DIF radios updating the gain for an already established demodulator
        /// configuration
        /// </summary>
        public void UpdateDemodGain()
        {
            // only adjust if already demodulating
            if (m_DemodStatus)
            {
                // Only AM depends on the gain settings after start. FM and PM gains follow the
                // decimation and are updated by UpdateDemodDecimation.
                switch (m_DemodType)
                {
                    case DemodType.AM:
                        AdjustForGainAM();
                        break;
                        
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Stops demoulation.
        /// </summary>
        public void StopDemod()
        {
            // Mute audio
            m_toronadoAudioControl.AudioEnable = false;
            // Set Hardware to AMDemodDefaults.
            // Set the digital IF for the DAC feed through mode.
            m_toronadoDigitalIF.SetupReconstructedIF(false, true);

            // Audio is muted before the hardware is reset, so the register writes below are not
            // heard.
            m_toronadoAudioControl.ReconstructedIfEnabled = false;

            m_toronadoDigitalIF.PreDist1 = 0;
            m_toronadoDigitalIF.PostDist1 = 0;
            m_toronadoDigitalIF.PreVbw1 = 0;

            m_toronadoDigitalIF.CarrierTrack = 0;

            // Pulsing ClearFreqLock high and then low resets the frequency-lock integrator.
            m_toronadoDigitalIF.ClearFreqLock = 1;
            m_toronadoDigitalIF.ClearFreqLock = 0;

            m_toronadoDigitalIF.PhaseWrap1 = 0;
            m_toronadoDigitalIF.PreVbwGain1 = 0;
            m_toronadoDigitalIF.PreVbwMuxOffset1 = 0;

            // The frequency offset register is zeroed last. A zero write returns without waiting.
            ProgramFreqOffsetRegister(0);

            this.ADemodSync = true;

            m_DemodStatus = false;
        }

        /// <summary>
        /// Begins AM demodulation.
        /// </summary>
        private void StartDemodAM()
        {
            AdjustForGainAM();
            m_toronadoDigitalIF.PreVbwGain1 = 0;

            m_toronadoDigitalIF.PreDist1 = 2;
            m_toronadoDigitalIF.PostDist1 = 0;
            AdjustForDecimationAM();

            // AdjustForDecimationAM runs before the sigma-delta mode is selected, so the DAC gain
            // and offset are in place when AM processing starts.
            m_toronadoDigitalIF.PreVbw1 = (uint)SigmaDeltaMode.ConditionVoltage;
            m_toronadoDigitalIF.PhaseWrap1 = 0;

            this.SetLPF(false);

            // Set up carrier track for AM
            m_toronadoDigitalIF.ClearFreqLock = 1;
            m_toronadoDigitalIF.CarrierTrack = 0;
            m_toronadoDigitalIF.ClearFreqLock = 0;
        }

        /// <summary>
        /// Setup gain for AM
        /// </summary>
        private void AdjustForGainAM()
        {
            // The deficit is the part of the target level that the user gain and the I/Q net gain
            // do not supply. It shifts the -9.542 dB target before the signal strength is
            // subtracted. For example, a deficit of 0 and a signal strength of -20 give (-9.542 +
            // 20) / 0.005879 ≈ 1778 counts after truncation.
            double digitalGainDeficit_dB = DifTos_dB - (m_UserGain + m_toronadoDigitalIF.IQNetGainInDecibels);

            //We need to set the PreVbwMuxOffset based on the +200% (I really mean 2for1)
            //which should always be constant. The 2 for 1 in dB for 40MHz I/IF is 9.542
            //(We are using 40MHz instead of 16MHz becase we have a 2.5 x oversample)
            double VbwMuxOffsetTargetInDb = -OVERRANGE_200_PCT_IN_DB + digitalGainDeficit_dB;

            //convert it to PreVbwMuxOffsetCounts
            double ConvertedVMuxOffsetToCounts = (VbwMuxOffsetTargetInDb - (m_SignalStrength))
                                                 / DB_PER_PREVBWOFFSET_COUNT;

            //set difference to PreVbwMuxOffset in counts
            m_toronadoDigitalIF.PreVbwMuxOffset1 = (uint)(int)ConvertedVMuxOffsetToCounts;
        }

        /// <summary>
        /// Setup decimation for AM.
        /// </summary>
        private void AdjustForDecimationAM()
        {
            // Make the DAC code offset and interpolator gain track the decimation ratio.
            double interpolatorGain = this.CalculateInterpolatorGain();
            // AM targets 0.75 divided by the interpolator gain. With a gain of 1, this is 0.75.
            double postInterpResGainReq = 0.75 / interpolatorGain; // target of +200% 
            // With a gain of 1, the offset is -10922.67 counts, which is two thirds of 16384. The
            // offset scales with the interpolator gain.
            double inputOffset = -10922.666666666666 * interpolatorGain; // = -0.333 *16384 
            SetDacCtrl(postInterpResGainReq, inputOffset, false);
        }

        /// <summary>
        /// Begins PM demodulation.
        /// </summary>
        private void StartDemodPM()
        {
            m_toronadoDigitalIF.PreVbwMuxOffset1 = 0;
            m_toronadoDigitalIF.PreVbwGain1 = 0;
            m_toronadoDigitalIF.PreDist1 = 0;
            m_toronadoDigitalIF.PostDist1 = 0;

            AdjustForDecimationPM();

            // PM selects phase processing with phase lock on through SetHPF(true).
            m_toronadoDigitalIF.PreVbw1 = (uint)SigmaDeltaMode.ProcessPhase;
            m_toronadoDigitalIF.PhaseWrap1 = 0;

            this.SetLPF(false);
            this.SetHPF(true);
        }

        /// <summary>
        /// Setup decimation for PM.
        /// </summary>
        private void AdjustForDecimationPM()
        {
            // Make the DAC code offset and interpolator gain track the decimation ratio.
            double interpolatorGain = this.CalculateInterpolatorGain();
            double postInterpResGainReq = 1.0 / interpolatorGain;
            double inputOffset = CalculateInterpolatorOffset(interpolatorGain);
            SetDacCtrl(postInterpResGainReq, inputOffset, true);
        }

        /// <summary>
        /// Begins FM demodulation.
        /// </summary>
        private void StartDemodFM()
        {            
            m_toronadoDigitalIF.PreVbwMuxOffset1 = 0;            
            m_toronadoDigitalIF.PreDist1 = 1;
            m_toronadoDigitalIF.PostDist1 = 0;

            AdjustForDecimationFM();

            m_toronadoDigitalIF.PreVbw1 = (uint)SigmaDeltaMode.ProcessFrequency;
            m_toronadoDigitalIF.PhaseWrap1 = 0;

            // The FM low-pass follows the de-emphasis setting, and the carrier loop runs without
            // phase lock.
            this.SetLPF(DeEmphasisEnable);
            this.SetHPF(false);
            this.ADemodSync = true;
        }

        /// <summary>
        /// Setup decimation for FM.
        /// </summary>
        private void AdjustForDecimationFM()
        {
            // Make the DAC code offset and interpolator gain track the decimation ratio.
            double interpolatorGain = this.CalculateInterpolatorGain();
            UInt32 decimationRatio = m_toronadoDigitalIF.DecRatio;
            double maxCarrierOffset = 15e6;

            // The buffer ratio is the 15 MHz maximum carrier offset divided by the decimation
            // ratio. For example, a DecRatio of 10 gives 1.5e6.
            double bufferRatio = maxCarrierOffset / decimationRatio;
            double totalFMModulation_p2p = bufferRatio;

            // This gain request scales the peak-to-peak modulation to the IF bandwidth. For
            // example, ScaleFactor 1, 1.5e6 and IfBW 1e6 give 1.5. IfBW must be nonzero.
            double postInterpResGainReq_ = ScaleFactor * totalFMModulation_p2p / IfBW; // target is +200% modulation to match AM

            // Accounting for FM first stage gain where BandwidthLockResult = 2^x, find largest x such that postInterpResGainReq_ = 2^x < +200% modulation
            double PostInterpResGainReq__ = MathFunctions.logTwo(postInterpResGainReq_);
            // The first-stage gain is the largest power of two not above the request, clamped to
            // 2^0 through 2^15. For a request of 1.5, log2 is 0.585, so x is 0. Clamping keeps the
            // shift in range for the int shift below.
            double x = Math.Floor(MathFunctions.Bound(PostInterpResGainReq__, 0, 15));
            m_toronadoDigitalIF.PreVbwGain1 = (uint)x;

            // Compute first stage gain in linear units & divide the remaing gain in order to acheive the gain request.
            double BandwidthLockResult = postInterpResGainReq_ / (1 << (int)x);
            // The remainder left after the power-of-two first stage goes to the DAC chain. For a
            // request of 1.5 with x = 0, this is 1.5 / interpolatorGain.
            double postInterpResGainReq = BandwidthLockResult / interpolatorGain;

            double inputOffset = CalculateInterpolatorOffset(interpolatorGain);
            SetDacCtrl(postInterpResGainReq, inputOffset, true);
        }

        /// <summary>
        /// Calculates the amount of offset necessary to center an incoming signal in preset
        /// gain.
        /// </summary>
        /// <param name="interpolatorGain">The gain of the interpolator.</param>
        /// <returns>The offset required to center the 'postInterpResGainReq' gain.</returns>
        private static double CalculateInterpolatorOffset(double interpolatorGain)
        {
            // This offset recentres the signal after the interpolator. A gain of 1 gives 0, and a
            // gain of 2 gives 16384.
            return 16384 * (interpolatorGain - 1);
        }

        /// <summary>
        /// Sets value of HPF.
        /// </summary>
        /// <param name="phaseLock">The status of phase lock</param>
        private void SetHPF(bool phaseLock)
        {
            double hpf;
            switch(HPF)
            {
                case PelraRel.SAPhysics.AnalogDemod.HPF._20:
                    hpf = 20;
                    break;

                case PelraRel.SAPhysics.AnalogDemod.HPF._50:
                    hpf = 50;
                    break;

                case PelraRel.SAPhysics.AnalogDemod.HPF._300:
                    hpf = 300;
                    break;

                case PelraRel.SAPhysics.AnalogDemod.HPF._3000:
                    hpf = 3e3;
                    break;

                case PelraRel.SAPhysics.AnalogDemod.HPF.None:
                    // With no HPF, phase lock still needs a 5 Hz loop. Without phase lock, a 0 Hz
                    // bandwidth turns carrier tracking off below.
                    hpf = phaseLock ? 5 : 0;
                    break;
                default:
                    throw new NotImplementedException("Unhandled value for HPF in TornadoAnalogDemod::SetHPF()");
            }

            double phaseLockBw;
            double freqLockBw;

            if (phaseLock)
            {
                // With phase lock, both loops get hpf/√2. For example, 5 Hz becomes 3.54 Hz.
                phaseLockBw = freqLockBw = hpf / Math.Sqrt(2);
            }
            else
            {
                freqLockBw = hpf;
                phaseLockBw = 0;
            }

            // The sigma-delta rate is 15 MHz divided by the decimation ratio. For example, a
            // DecRatio of 100 gives 150 kHz.
            double sigma_samp_rate_ = 1.5e7 / (m_toronadoDigitalIF.DecRatio);

            if (phaseLock)
            {
                uint fineBw = 3;
                double tmpBw = MathFunctions.logTwo(sigma_samp_rate_ / (2 * Math.PI * phaseLockBw)) - fineBw;
                // The code is log2(rate / (2π·bw)) minus 3, rounded and clamped to 4 bits. At 150
                // kHz and 3.54 Hz this is 12.72 - 3, which rounds to 10.
                m_toronadoDigitalIF.PhaseLockBW = (uint)MathFunctions.Bound(Math.Round(tmpBw), 0, 15); // Program only uses 4 bits
                m_toronadoDigitalIF.PhaseLockEnable = 1;
            }
            else
            {
                m_toronadoDigitalIF.PhaseLockBW = 0;
                m_toronadoDigitalIF.PhaseLockEnable = 0;
            }

            if (freqLockBw != 0)
            {
                uint fineBw = 9;
                // The same formula is used with 9 subtracted, clamped to 0–7. At 150 kHz and 3.54
                // Hz this is 3.72, which rounds to 4.
                double tmpBw = MathFunctions.logTwo(sigma_samp_rate_ / (2 * Math.PI * freqLockBw)) - fineBw; // Based on method LinaMeasDemodHADS hpf_setup_set.

                // Round & bind
                m_toronadoDigitalIF.FreqLockBW = (uint)MathFunctions.Bound(Math.Round(tmpBw), 0, 7);
                SetCarrierTrack(true);
            }
            else
            {
                m_toronadoDigitalIF.FreqLockBW = 0;
                SetCarrierTrack(false);
            }
        }

        /// <summary>
        /// Sets carrier track
        /// </summary>
        /// <param name="value">Boolean antity specifies carrier track
        /// for enable or disable.</param>
        private void SetCarrierTrack(bool value)
        {
            m_toronadoDigitalIF.ClearFreqLock = 1;
            // ClearFreqLock is pulsed high and then low around the carrier-track change, so the
            // lock integrator restarts from a cleared state.
            m_toronadoDigitalIF.CarrierTrack = value ? 1u : 0u;
            m_toronadoDigitalIF.ClearFreqLock = 0;
        }

        /// <summary>
        /// Sets value of LPF to setup demodulation bandwidth.
        /// </summary>
        /// <param name="deEmphasisEnable">Flag to check whether
        /// deEmphasisEnabled is true or false.</param>
        private void SetLPF(bool deEmphasisEnable)
        {
            double lpf;
            // The 3 kHz HPF forces a 10 kHz low-pass here, whatever the LPF setting. The LPF enum
            // value is otherwise used directly as hertz.
            if (HPF == HPF._3000)
            {
                lpf = 10e3;
            }
            else if (LPF == LPF.None)
            {
                lpf = 5e6;
            }
            else
            {
                lpf = ((double)LPF);
            }

            if (deEmphasisEnable)
            {
                // DeEmphasis must be nonzero when de-emphasis is on, or the time constant is
                // infinite.
                double tc = 1.0 / (2 * Math.PI * this.DeEmphasis);
                UInt32 decimationRatio = m_toronadoDigitalIF.DecRatio;
                // For example, a 15 kHz LPF and DecRatio 10 give log2(3e7 / (π × 15e3 × 10)) - 1 ≈
                // 4.99, which truncates to 4.
                UInt32 fineBW = (UInt32)(Math.Log(3e7 / (Math.PI * lpf * decimationRatio), 2) - 1);
                m_toronadoDigitalIF.SetVideoBandwidth(tc, 1, 1, VBWAverageType.PostDistUP, true);
                m_toronadoDigitalIF.FreqDetBW = fineBW;
            }
            else
            {
                m_toronadoDigitalIF.SetVideoBandwidth(lpf, 1, 1, VBWAverageType.PostDistUP, true);
                m_toronadoDigitalIF.FreqDetBW = 0;
            }
        }

        /// <summary>
        /// Sets DAC control.
        /// </summary>
        /// <param name="postInterpResGainReq">Specifies gain between interpolator and reconstruction.</param>
        /// <param name="inputOffset">Specifies DAC offset.</param>
        /// <param name="centerReferenced">Boolean flag to indicate
        /// gain is centered by adjusting the requsted input offset (true) or gain (false).</param>
        private void SetDacCtrl(double postInterpResGainReq, double inputOffset, bool centerReferenced)
        {
            //  Lump unbalanced gain terms into ml_preVbw_dacCtrl_gainCoeff.
            double unBalancedGain = SetUnbalancedDacCtrlGain(postInterpResGainReq);

            // Adjust offset and get appropriate gain terms
            double reconGainReq = postInterpResGainReq / unBalancedGain;
            // The reconstruction stage covers what the DAC stages could not. For a request of 1.0
            // with an unbalanced gain of 0.75, the reconstruction stage is asked for 1.333.
            double actualReconGain = SetReconstructionGain(reconGainReq);

            // Factor that takes into account that the DAC has a limited number of bits
            m_GainDeficit = reconGainReq / actualReconGain;

            double HwReconGain;
            if (m_toronadoDigitalIF.isT2Hardware)
            {
                HwReconGain = actualReconGain;
            }
            else
            {
                HwReconGain = 1;
                // On non-T2 hardware the reconstruction gain is folded into unBalancedGain, so the
                // offset formulas treat the hardware reconstruction gain as 1.
                unBalancedGain = unBalancedGain * actualReconGain;
            }


            double centeringOffset;
            // For an unbalanced gain of 0.75, the centre-referenced offset is (0.75 - 1) / 0.75 ×
            // 16384 ≈ -5461 counts.
            if (centerReferenced)
            {
                // if centered on the input, don't account for reconstruction gain since
                // the zeroed-offset occurs at the entrance to the reconstruction object.

                centeringOffset = (unBalancedGain - 1) / unBalancedGain * 16384;
            }
            else
            {
                centeringOffset = (1 - HwReconGain) / (unBalancedGain * HwReconGain) * 16384;
            }


            double transformedInputOffset = inputOffset + centeringOffset;

            // Code it up and bind it.
            int roofedInputOffset = (int)Math.Floor(MathFunctions.Bound(transformedInputOffset, -32768, 32767) + 0.5);
            // The offset is rounded half up and clamped to the 16-bit signed range. Negative
            // values reach DacOffs1 as their two's-complement bit pattern.
            m_toronadoDigitalIF.DacOffs1 = (uint)(roofedInputOffset);
        }

        /// <summary>
        /// Sets an unbalanced version of the gain requested. The difference
        /// between the request and the value actually set is currently 
        /// handled by setting up a reconstruction filter gain.
        /// </summary>
        /// <param name="gainReq">The gain requested.</param>
        /// <returns>The actual gain achieved.</returns>
        private double SetUnbalancedDacCtrlGain(double gainReq)
        {
            double actualGain = 1;
            double portionHandledByDAC = 0;

            // Below 1.1 the DAC shift gives ×0.5, so the DAC portion is doubled. Above 2.2 it
            // gives ×2, so the portion is halved. In between, no shift is used. The DAC portion
            // therefore stays near 1.1–2.2 for requests in a normal range.
            if (gainReq < 1.1)
            {
                m_toronadoDigitalIF.DacShift1 = 3;
                portionHandledByDAC = gainReq * 2;
                actualGain *= 0.5;
            }
            else if (gainReq > 2.2)
            {
                m_toronadoDigitalIF.DacShift1 = 1;
                portionHandledByDAC = gainReq / 2;
                actualGain *= 2;
            }
            else
            {
                m_toronadoDigitalIF.DacShift1 = 0;
                portionHandledByDAC = gainReq;
            }

            // A DAC portion above 1.65 also switches in a ×1.5 stage. For example, a request of
            // 1.0 becomes a portion of 2.0, and the returned gain is 0.5 × 1.5 = 0.75.
            if (portionHandledByDAC > 1.65)
            {
                m_toronadoDigitalIF.DacAttn = 1;
                actualGain *= 1.5;
            }
            else
            {
                m_toronadoDigitalIF.DacAttn = 0;
            }

            // The returned gain is the product of the stages actually set: 0.5, 1, 2, 0.75, 1.5 or
            // 3.
            return actualGain;
        }

        /// <summary>
        /// Sets value of reconstruction gain.
        /// </summary>
        /// <param name="gainReq">Specifies requested reconstruction gain.</param>
        /// <returns>Flag to indicate actual reconstruction gain.</returns>
        private double SetReconstructionGain(double gainReq)
        {
            // Set the reconstruction gain
            double reconGainCount = 403.16 * (gainReq - 1.067);
            // The count covers 0–255, so the achievable gain is 1.067 to about 1.700. For example,
            // 1.333 gives 403.16 × 0.266 ≈ 107.4, which rounds to 107, and the actual gain is
            // about 1.3324. That makes GainDeficit about 1.0005.
            double reconGainIntCount = MathFunctions.Bound(Math.Floor(reconGainCount + 0.5), 0, 255);
            double actualReconGain = (reconGainIntCount / 403.16) + 1.067;

            uint intVal;

            if (m_toronadoDigitalIF.isT2Hardware)
            {
                // T2 hardware takes the inverted count, so 0 there means maximum gain.
                intVal = 0xff - (uint)(reconGainIntCount); // Preserve full 8 bits from count
            }
            else
            {
                intVal = (uint)(reconGainIntCount); // Preserve full 8 bits from count
            }

            m_toronadoAudioControl.ReconGain = intVal;

            return actualReconGain;
        }

        /// <summary>
        /// Clears interpolator for sigma-delta PostDist boards,
        /// used to eliminate transients through the decimation path as well as the PostDist interpolator
        /// during settling.
        /// </summary>
        private void ClearInterpolator()
        {
            m_toronadoDigitalIF.ClearInterpolator();
        }

        /// <summary>
        /// Gets demodulation status.
        /// </summary>
        /// <returns>Flag to indicate demod status is true or not.</returns>
        public Boolean GetDemodStatus()
        {
            return m_DemodStatus;
        }

        /// <summary>
        /// Based on the interpolator built into the Tornado post-reconstruction sigma-delta
        /// design, the number of counts in the interpolator is known.  By accounting for 
        /// the decimation setting and adjusting the rest of the chain accordingly (e.g. AM modulation level),
        /// any effect on the amplitude of the result can be removed.
        /// </summary>
        /// <returns>The gain of the interpolator path.</returns>
        private double CalculateInterpolatorGain()
        {
            // Interpolator gain = (DecFine + 1)^2 / 2^InterpScale. For example, DecFine 3 and
            // InterpScale 4 give 16 / 16 = 1, so the downstream gains need no change.
            double sigmaDeltaIntSize = 1 << (int)m_toronadoDigitalIF.InterpScale;
            double sigmaDeltaCicInThousands = (m_toronadoDigitalIF.DecFine + 1) * (m_toronadoDigitalIF.DecFine + 1);
            return (double)sigmaDeltaCicInThousands / sigmaDeltaIntSize;
        }


        /// <summary>
        /// Performs: 
        /// 1. Demod start sequence for FM/AM/PM.
        /// 2. Stop demod then Start demod based on demod type(FM/AM/PM).
        /// </summary>
        /// <param name="arg">Indicates demod status (true or false)</param>
        /// <param name="abortHandler">Handles abort event while an asynchronous operation
        /// is running.</param>
        private void DemodStatus(bool arg, AbortHandler abortHandler)
        {
            double lpfHz = 100;

            m_DemodStatus = arg;
            if (arg == true)
            {
                // The reconstruction gain count is inverted on T2 hardware (see
                // SetReconstructionGain), so 255 there matches 0 on other hardware.
                if (m_toronadoDigitalIF.isT2Hardware)
                {
                    m_toronadoAudioControl.ReconGain = 255;
                }
                else
                {
                    m_toronadoAudioControl.ReconGain = 0;
                }

                m_toronadoAudioControl.ReconstructedIfEnabled = true;
                // The FM branch returns through StartDemod, which repeats the reconstructed-IF
                // setup at the end of this method.
                m_toronadoDigitalIF.SetupDemod(this.m_SignalStrength);
                m_toronadoDigitalIF.CarrierTrack = 0;
                m_toronadoDigitalIF.ClearFreqLock = 0;
                m_toronadoDigitalIF.PhaseWrap1 = 0;

                ProgramFreqOffsetRegister(0);

                switch (m_DemodType)
                {
                    case DemodType.FM:
                        {
                            StartDemod();
                            return;
                        }
                    case DemodType.PM:
                        {
                            m_toronadoDigitalIF.PreVbwMuxOffset1 = 0;
                            m_toronadoDigitalIF.PreVbwGain1 = 0; //putting the first stage gain into the first stage VBW filter.
                            m_toronadoDigitalIF.PreVbw1 = (uint)SigmaDeltaMode.ProcessPhase;
                            m_toronadoDigitalIF.PreDist1 = 1;
                            m_toronadoDigitalIF.PostDist1 = 0;
                            // Writing 0 and then 1 clears the phase unwrap and then enables it.
                            m_toronadoDigitalIF.PhaseWrap1 = 0;       // Clear Phase Unwrap
                            m_toronadoDigitalIF.PhaseWrap1 = 1;       // Enable Phase Unwrap
                            m_toronadoDigitalIF.FreqDetBW = 0;

                            // Following the original code for phase demodulation
                            if (m_HPF == HPF._3000)
                            {
                                lpfHz = 20;
                            }
                            else if (m_HPF == HPF._20)
                            {
                                lpfHz = 20;
                            }
                            else if (m_HPF == HPF._50)
                            {
                                lpfHz = 50;
                            }
                            else if (m_HPF == HPF._300)
                            {
                                lpfHz = 300;
                            }
                            else
                            {
                                lpfHz = -1;
                            }

                            // With no HPF selected, the frequency lock bandwidth is 0. Otherwise
                            // it is derived from lpfHz.
                            if (m_HPF == HPF.None)
                            {
                                m_toronadoDigitalIF.FreqLockBW = 0;
                                m_toronadoDigitalIF.ClearFreqLock = 1;
                                m_toronadoDigitalIF.ClearFreqLock = 0;
                                m_toronadoDigitalIF.CarrierTrack = 0;  // carrier lock OFF

                            }
                            else
                            {
                                m_toronadoDigitalIF.FreqLockBW = calculateFreqLockBandWidth(lpfHz);
                                m_toronadoDigitalIF.ClearFreqLock = 1;
                                m_toronadoDigitalIF.ClearFreqLock = 0;
                                m_toronadoDigitalIF.CarrierTrack = 0;  //load the integrator want wrap&init% to settle to 0V

                            }
                            // Calculate frequency offset                            
                            calculatePhasePerDecimatedClock(this.FrequencyError);

                            // Carrier lock is turned on only after the frequency offset register
                            // holds the value derived from FrequencyError.
                            m_toronadoDigitalIF.ClearFreqLock = 1;
                            m_toronadoDigitalIF.ClearFreqLock = 0;
                            m_toronadoDigitalIF.CarrierTrack = 1;  // turn carrier lock back on

                            // This is ten time constants of a first-order filter at lpfHz. For 20
                            // Hz it is 10 / (2π × 20) ≈ 0.080 s. Every lpfHz assigned above (20,
                            // 50, 300, or -1 when there is no HPF) gives 0.09 or less, so the wait
                            // becomes 0.5 s.
                            double tarryValue = (double)(10 * ((1.0 / (2.0 * 3.141592653589793)) / (double)lpfHz));

                            if (tarryValue <= 0.09)
                            {
                                tarryValue = 0.5;
                            }
                            SystemTimer.Tarry(tarryValue);

                            int count = 0;
                            bool lowSignalStrengthFlag = false;
                            // Below -65 the loop is skipped entirely and PM starts without wrap or
                            // bias correction.
                            if (m_SignalStrength < -65.0)
                            {
                                lowSignalStrengthFlag = true;
                            }

                            int numOfWrappCount = 0;
                            // The loop ends after two passes with no wrap, after two passes that
                            // still wrap, once the bias is in tolerance, or on abort. Reading
                            // AbortRequested clears the flag, so each request stops only one loop.
                            while ((count < 2) && (lowSignalStrengthFlag == false) && (numOfWrappCount < 2) &&
                                   AbortRequested != true)
                            {
                                doAcquisitionViaGenerator(abortHandler);


                                correctForPhaseWrap();

                                // Each retry reprograms the frequency offset, then resets the
                                // integrator with carrier lock off. It waits 50 ms, turns carrier
                                // lock back on, and waits out the settling time before acquiring
                                // again.
                                if (m_isWrapping)
                                {
                                    // Load the frequency offset that compensates the wrap,
                                    // re-acquire the data and check for phase wrap again.
                                    calculateDeltaPhasePerSecond();

                                    m_toronadoDigitalIF.CarrierTrack = 0;  // turn carrier lock off
                                    m_toronadoDigitalIF.ClearFreqLock = 1; // initialize Integrator
                                    m_toronadoDigitalIF.ClearFreqLock = 0;

                                    // Wait
                                    SystemTimer.Tarry(0.05);

                                    m_toronadoDigitalIF.CarrierTrack = 1;  // turn carrier lock ON
                                    // Wait
                                    SystemTimer.Tarry(tarryValue);

                                    doAcquisitionViaGenerator(abortHandler);


                                    correctForPhaseWrap();

                                }

                                if (m_isWrapping == false)
                                {
                                    // adjustBias runs only on data that showed no wrap. Its result
                                    // decides whether the loop continues.
                                    lowSignalStrengthFlag = adjustBias();

                                    // if bias is not valid,
                                    // the new value of PhaseLockFreqOffset will be in:  phaseOffSetRad_
                                    // we want to make it equal to zero,
                                    // so we will load in the additive compliment
                                    // and loop back and re-acquire the data...
                                    // until it's valid (iterate 2 more times after valid is found).
                                    if (lowSignalStrengthFlag == false)
                                    {
                                        calculateDeltaPhasePerSecond();

                                        // Up to here it's the same as wrap correction above.  
                                        m_toronadoDigitalIF.CarrierTrack = 0;  // turn carrier lock off
                                        m_toronadoDigitalIF.ClearFreqLock = 1; // initialize Integrator
                                        m_toronadoDigitalIF.ClearFreqLock = 0;
                                        // Wait
                                        SystemTimer.Tarry(0.05);

                                        m_toronadoDigitalIF.CarrierTrack = 1;  // turn carrier lock ON
                                        // Wait
                                        SystemTimer.Tarry(tarryValue);

                                        doAcquisitionViaGenerator(abortHandler);
                                        correctForPhaseWrap();

                                        if (m_isWrapping)
                                        {
                                            // It's been corrected for, so now the bias is no longer valid.
                                            lowSignalStrengthFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        lowSignalStrengthFlag = true;
                                    }

                                    // don't count the first time through as a valid reading.
                                    if (m_isWrapping == false)
                                    {
                                        // Only passes whose last acquisition shows no wrap count
                                        // toward the two good readings.
                                        count++;
                                    }
                                }
                                else
                                {
                                    // A pass whose retry still wraps counts toward the two-wrap
                                    // limit instead.
                                    numOfWrappCount++;
                                }
                            }

                            // PM leaves ADemodSync false here, but the shared code after the
                            // switch sets it true again.
                            ADemodSync = false;
                            break;
                        }
                    case DemodType.AM:
                    default:
                        {
                            // Set Hardware for AM...LinaAMDemodHADSSpecial start method excerpt
                            m_toronadoDigitalIF.PhaseWrap1 = 0;
                            m_toronadoDigitalIF.PreVbw1 = 0;
                            m_toronadoDigitalIF.PreDist1 = 2;
                            m_toronadoDigitalIF.PostDist1 = 0;

                            m_toronadoDigitalIF.PhaseWrap1 = 0;

                            m_toronadoDigitalIF.ClearFreqLock = 1;
                            m_toronadoDigitalIF.CarrierTrack = 0;
                            m_toronadoDigitalIF.ClearFreqLock = 0;

                            m_toronadoDigitalIF.PreVbwGain1 = 0;
                            UInt32 getlinearGain = 0;
                            double intercept = 0.0;
                            double slope = 0.0;

                            slope = -153.0;
                            intercept = 2000.0;

                            // This is a linear map from signal strength to offset counts. For
                            // example, -10 gives -153 × -10 + 2000 = 3530. The value passes
                            // through int, so negative results keep their two's-complement bits.
                            getlinearGain = (UInt32)(int)(slope * this.m_SignalStrength + (intercept));
                            m_toronadoDigitalIF.PreVbwMuxOffset1 = 0;
                            m_toronadoDigitalIF.PreVbwMuxOffset1 = getlinearGain;

                            // The interpolator is cleared last so that transients from the
                            // register changes above do not pass into the audio path.
                            ClearInterpolator();
                            break;
                        }
                }

                m_toronadoDigitalIF.SuppressHoldVideo = 1;

                // Reference IFReconstructFromADC. DT10
                m_toronadoDigitalIF.SetupReconstructedIF(true, true);

                this.ADemodSync = true;
            }
            else
            {
                StopDemod();
            }

            m_DemodStatus = arg;
        }

        /// <summary>
        /// Method to set up demodulation bandwidth.
        /// </summary>
        /// <param name="demodStatus">Specifies demodulation status.</param>
        public void SetupDemodBW(bool demodStatus)
        {
            double lpfHz = 0.0;
            if (demodStatus == true)
            {
                // For the 3 kHz HPF this path picks 20 kHz, whereas SetLPF picks 10 kHz. The
                // stored value becomes the second detector's video bandwidth in the PM
                // acquisition.
                if (this.HPF == HPF._3000)
                {
                    lpfHz = 20e3;
                }
                else if (this.HPF != HPF._3000 && this.LPF != LPF.None)
                {
                    lpfHz = (double)this.LPF;
                }
                else if (this.HPF != HPF._3000 && this.LPF == LPF.None)
                {
                    lpfHz = 5e3;
                }
            }
            else
            {
                lpfHz = 5e3;
            }

            m_DemodBW = lpfHz;
            m_toronadoDigitalIF.SetVideoBandwidth(lpfHz, 1, 1, VBWAverageType.PostDistUP, true);
        }        
                
        /// <summary>
        /// Helper method to convert from Log10 to Log2.
        /// </summary>
        /// <param name="arg">Value specified in Log2</param>
        /// <returns>arg specified in Log2</returns>
        private double convertLog10Tolog2(double arg)
        {
            // Multiplying by log2(10) turns a base-10 exponent into a base-2 exponent.
            return arg * Math.Log(10, 2);
        }        

        /// <summary>
        /// Helper method to convert decimal to binary values.
        /// </summary>
        /// <param name="dec">Specifies decimal values.</param>
        /// <param name="totalBit">Specifies total number of bits.</param>
        /// <param name="intBit">Specifies number of Integer bits.</param>
        /// <param name="signBitExist">Boolen value indicates whether
        /// signed bit exists or not.</param>
        /// <returns>Binary value.</returns>
        private int decimalToBinaryFloat(double dec, int totalBit, int intBit, bool signBitExist)
        {
            int intValue = 0;
            
            int fracBit;

            if (signBitExist)
            {
                fracBit = totalBit - intBit - 1;
            }
            else
            {
                fracBit = totalBit - intBit;
            }

            // Try retaining bits and rounding up by 0.5.
            // Make sure that we don't exceed maximum values.     

            if (dec > 0)
            {
                // The value is scaled by 2^fracBit and rounded half away from zero. For example,
                // 0.5 with 12 total bits, 1 integer bit and a sign bit gives 2^10 × 0.5 = 512.
                intValue = (int)(dec * (Math.Pow(2, fracBit)) + 0.5); // round up half of one count.

                // Results are clamped to the signed range of totalBit bits. For 12 bits that is
                // -2048 to 2047.
                if (intValue > (Math.Pow(2, totalBit - 1)) - 1)
                {
                    intValue = (int)Math.Pow(2, totalBit - 1) - 1;   // use max value.
                }
            }
            else
            {
                intValue = (int)(dec * (Math.Pow(2, fracBit)) - 0.5); // round down half of one count.

                if (intValue < (-1 * Math.Pow(2, totalBit - 1)))
                {
                    intValue = (int)(-1 * Math.Pow(2, totalBit - 1));   // use max negative value.
                }
            }

            // Only the low 12 bits are kept, so negative values come back as 12-bit two's
            // complement. For example, -1 becomes 0xFFF.
            intValue = intValue & 0xFFF;
            return intValue;
        }

        /// <summary>
        /// Helper method to convert double to UInt32 values and set
        /// hardware with UInt32 values.
        /// </summary>
        /// <param name="dec">Double argument to convert UInt32</param>
        private void ProgramFreqOffsetRegister(double dec)
        {
            // A negative value passes through int, so the register receives its two's-complement
            // bit pattern. Fractions are truncated toward zero.
            UInt32 tmp = (uint)(int)dec;
            m_toronadoDigitalIF.ml_freqOff_freqOffs.Set(tmp, false);
            // The 10 ms wait happens only for positive values. Zero and negative writes return at
            // once.
            if (dec > 0)
            {
                SystemTimer.Tarry(0.01);
            }
        }        

        /// <summary>
        /// Helper method to calculate frequency lock bandwidth.
        /// </summary>
        /// <param name="arg">Specifies frequency offset.</param>
        /// <returns>Frequency lock bandwidth</returns>
        private uint calculateFreqLockBandWidth(double arg)
        {
            double adcClk = ToronadoDigitalIf.SampleClockRate; // This is always this constant and currently can be fixed.
            UInt32 dcma = this.m_toronadoDigitalIF.DecCoarse;
            UInt32 dcmb = this.m_toronadoDigitalIF.DecFine;
            UInt32 dcmc = this.m_toronadoDigitalIF.DecVideo;
            // The decimated clock is the sample clock divided by the product of the three (ratio +
            // 1) terms.
            double deciClk = adcClk / ((dcma + 1) * (dcmb + 1) * (dcmc + 1));
            double tmpVal = deciClk / (Math.PI * arg);
            // The log2 result is truncated. Values under 10 give 0, and larger values have 10
            // subtracted. For example, a ratio of 2^12 gives 2.
            UInt32 tmpVal2 = (uint)(Math.Log10(tmpVal) / Math.Log10(2));

            if (tmpVal2 < 10)
            {
                tmpVal2 = 0;
            }
            else
            {
                tmpVal2 = tmpVal2 - 10;

            }
            return tmpVal2;
        }

        /// <summary>
        /// Helper method to calculate Frequency detector bandwidth.
        /// </summary>
        /// <param name="arg">Specifies frequency offset.</param>
        /// <returns></returns>
        private uint calculateFreqDetectorBandWidth(double arg)
        {
            double adcClk = ToronadoDigitalIf.SampleClockRate; // This is always this constant and currently can be fixed.
            UInt32 dcma = this.m_toronadoDigitalIF.DecCoarse;
            UInt32 dcmb = this.m_toronadoDigitalIF.DecFine;
            UInt32 dcmc = this.m_toronadoDigitalIF.DecVideo;
            double deciClk;
            double tmpVal;
            UInt32 tmpVal2;

            // With the chirp filter, its own decimation ratio replaces the three-stage product.
            if (m_ChirpSweepConfig.UseChirpFilter)
            {
                deciClk = adcClk / m_ChirpSweepConfig.DecimationRatio;
            }
            else
            {
                deciClk = adcClk / ((dcma + 1) * (dcmb + 1) * (dcmc + 1));
            }
            tmpVal = deciClk / (Math.PI * arg);
            tmpVal2 = (uint)(Math.Log10(tmpVal) / Math.Log10(2));

            // A truncated log2 of 0 wraps to UInt32.MaxValue when decremented.
            tmpVal2--;

            return tmpVal2;
        }



        /// <summary>
        /// Helper method to calculate the phase per decimated clock.
        /// </summary>
        /// <param name="arg"></param>
        private void calculatePhasePerDecimatedClock(double arg)
        {
            UInt32 dcmA = m_toronadoDigitalIF.DecCoarse;
            UInt32 dcmB = m_toronadoDigitalIF.DecFine;
            UInt32 dcmC = m_toronadoDigitalIF.DecVideo;
            m_phase_per_clock_in_cycles = 0;
            double decimationProduct = ((dcmA + 1) * (dcmB + 1) * (dcmC + 1));
            // Frequency error is turned into a phase step per decimated clock in 2^19 units at a
            // 15 MHz reference. For example, 1000 Hz with a decimation product of 10 gives 1000 /
            // 15e6 × 524288 × 10 ≈ 349.5, which rounds to 350.
            m_phase_per_clock_in_cycles = arg / 15e6 * (Math.Pow(2, 19)) * decimationProduct;

            // Math.Round rounds halves to even by default.
            m_phase_per_clock_in_cycles = Math.Round(m_phase_per_clock_in_cycles);

            ProgramFreqOffsetRegister(m_phase_per_clock_in_cycles);

        }

        /// <summary>
        /// Helper method to calculate delta phase per second values
        /// such as wrapping correction value, bias correction value   
        /// </summary>
        private void calculateDeltaPhasePerSecond()
        {
            // return the additive inverse of the average of the phase error or that of the bias error
            UInt32 dcmA = m_toronadoDigitalIF.DecCoarse;
            UInt32 dcmB = m_toronadoDigitalIF.DecFine;
            UInt32 dcmC = m_toronadoDigitalIF.DecVideo;
            double decimationProduct;

            decimationProduct = (dcmA + 1) * (dcmB + 1) * (dcmC + 1);

            // This converts the stored phase error into a register correction: the negated error
            // in cycles, × 20 × the total decimation product × 2^19 / 15e6. For example, an error
            // of -π with product 10 gives 10 × 10 × 524288 / 15e6 ≈ 3.495. That amount is
            // subtracted from the base value.
            double tmp2 = -1.0 * m_phaseOffsetInRadians / (2.0 * 3.141592653589793);
            tmp2 *= 20;

            double tmp3 = tmp2 * decimationProduct * (Math.Pow(2, 19));

            double tmp4 = tmp3 / 15e6;

            // The correction is applied relative to the base value from
            // calculatePhasePerDecimatedClock, so that value must have been computed first.
            ProgramFreqOffsetRegister(m_phase_per_clock_in_cycles - tmp4);


        }

        /// <summary>
        /// Helper method to correct for phase wrap around
        /// </summary>
        private void correctForPhaseWrap()
        {
            // given a measured phase of up to + -pi, 
            // it considers the average difference between points of a data-set
            // to then report whether there is a phase wrap or not.

            m_isWrapping = false;
            double maxPhase = -99;
            double minPhase =  99;
            double curDataPointRad = 0;
            double nextDataPointRad = 0;
            double averagePhaseOffset = 0;
            double phaseTheorizedDid = 0;


            if (m_result != null)
            {

                // Each sample is tagged 0 for no wrap, +1 after a downward jump or -1 after an
                // upward jump. The tag is copied forward until the next jump, so edgesAr marks
                // runs of samples between wrap edges. Element 0 is never tagged.
                int[] edgesAr = new int[m_result.Data.Length];
                for (int i = 0; i < edgesAr.Length; i++)
                {
                    edgesAr[i] = 0;
                }
                // use the nextDataPoint to determine the direction the derivative is going.

                Array dataArray = m_result.Data.Buffer;
                int dataOffset = m_result.Data.Offset;
                // The loop stops one short of the end because every pass reads element i + 1. The
                // last sample therefore never updates maxPhase or minPhase.
                for (int i = 0; i < m_result.Data.Length - 1; i++)
                {

                    curDataPointRad = ((double[])dataArray)[dataOffset + i];

                    nextDataPointRad = ((double[])dataArray)[dataOffset + i + 1];

                    // for every point, find the difference between it and nextDataPoint

                    if (nextDataPointRad > curDataPointRad)
                    {
                        averagePhaseOffset += nextDataPointRad - curDataPointRad;

                    }
                    else
                    {
                        averagePhaseOffset += curDataPointRad - nextDataPointRad;
                    }

                    if (curDataPointRad > maxPhase)
                    {
                        maxPhase = curDataPointRad;
                    }
                    if (curDataPointRad < minPhase)
                    {
                        minPhase = curDataPointRad;
                    }


                }
                // average these differences to get the "typical" difference at the wrap edge.
                averagePhaseOffset /= (m_result.Data.Length);

                // The wrap threshold is the mean absolute step plus half the phase span. For
                // example, if the mean step is 0.1 rad and the samples span -3.0 to +3.0, a step
                // must exceed 3.1 to count as a wrap edge, so ordinary modulation slopes never
                // qualify.
                averagePhaseOffset += 0.5 * (maxPhase - minPhase);

                bool positiveEdgeFound = false;
                bool negativeEdgeFound = false;

                // once we've got that "typical" difference, use it to locate where wrap edges are.

                for (int j = 0; j < m_result.Data.Length - 1; j++)
                {
                    curDataPointRad = ((double[])dataArray)[dataOffset + j];

                    nextDataPointRad = ((double[])dataArray)[dataOffset + j + 1];


                    if (nextDataPointRad > curDataPointRad)
                    {
                        if ((nextDataPointRad - curDataPointRad) > averagePhaseOffset)
                        {
                            edgesAr[j + 1] = -1;
                            negativeEdgeFound = true;
                        }
                        else
                        {
                            if (j != 0)
                            {
                                edgesAr[j + 1] = edgesAr[j];
                            }

                        }

                    }
                    else
                    {
                        if ((curDataPointRad - nextDataPointRad) > averagePhaseOffset)
                        {
                            edgesAr[j + 1] = 1;
                            positiveEdgeFound = true;
                        }
                        else
                        {
                            if (j != 0)
                            {
                                edgesAr[j + 1] = edgesAr[j];
                            }
                        }
                    }
                }
                // if we find ANY wrap edges, we need to do the corrections below
                if (positiveEdgeFound | negativeEdgeFound)
                {
                    m_isWrapping = true;

                    // find max and min around edge

                    bool found = false;
                    int loc = 0;
                    // This search always ends on a tagged element because an edge was found above.
                    // The search below it stops at the last element even when the run continues to
                    // the end.
                    while (!found)
                    {
                        if (edgesAr[loc] == 1)
                        {
                            found = true;
                        }
                        else if (edgesAr[loc] == -1)
                        {
                            found = true;
                        }
                        else
                        {
                            loc++;
                        }
                    }
                    int locStart = loc;
                    int initialRadEdge = edgesAr[loc];

                    found = false;
                    while (!found)
                    {
                        if (edgesAr[loc] == initialRadEdge)
                        {
                            if (loc != (edgesAr.Length - 1))
                            {
                                loc++;
                            }
                            else
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            found = true;
                        }
                    }


                    int locMid = loc;

                    int nextRadEdge = edgesAr[loc];
                    found = false;
                    while (!found)
                    {
                        if (edgesAr[loc] == nextRadEdge)
                        {
                            if (loc != (edgesAr.Length - 1))
                            {
                                loc++;
                            }
                            else
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            found = true;
                        }
                    }

                    // Only the shorter of the two runs between edges is shifted, by the full span
                    // (maxPhase - minPhase). This moves the fewest samples back in line with their
                    // neighbours. For a span of 6.0, a run tagged +1 gains 6.0 and a run tagged -1
                    // loses 6.0.
                    int locEnd = loc;


                    // locStart is the first edge;
                    // locMid is beginning of second edge

                    // locEnd is the end of the second edge

                    if (((locMid - locStart) < (locEnd - locMid)))
                    {
                        if (edgesAr[locStart] == 1)
                        {
                            for (int k = locStart; k < locMid; k++)
                            {
                                ((double[])dataArray)[dataOffset + k] = ((double[])dataArray)[dataOffset + k] +
                                                                        ((maxPhase - minPhase) / 2) * 2;
                            }


                        }
                        else
                        {
                            for (int k = locStart; k < locMid; k++)
                            {
                                ((double[])dataArray)[dataOffset + k] = ((double[])dataArray)[dataOffset + k] -
                                                                        ((maxPhase - minPhase) / 2) * 2;
                            }


                        }

                    }
                    else
                    {
                        if (edgesAr[locMid] == 1)
                        {
                            for (int k = locMid; k < locEnd; k++)
                            {
                                ((double[])dataArray)[dataOffset + k] = ((double[])dataArray)[dataOffset + k] +
                                                                        ((maxPhase - minPhase) / 2) * 2;
                            }


                        }
                        else
                        {
                            for (int k = locMid; k < locEnd; k++)
                            {
                                ((double[])dataArray)[dataOffset + k] = ((double[])dataArray)[dataOffset + k] -
                                                                        ((maxPhase - minPhase) / 2) * 2;


                            }

                        }


                    }


                    // find the average phase from one end of the wrap to the other.
                    for (int k = locStart; k < locEnd; k++)
                    {
                        // Each corrected sample is reinterpreted as a 16-bit phase word by
                        // convertToRadians before averaging. The casts through int and uint keep
                        // the low 16 bits of its integer part.
                        phaseTheorizedDid += convertToRadians((uint)(int)((double[])dataArray)[dataOffset + k]);

                    }

                    phaseTheorizedDid = phaseTheorizedDid / (locEnd - locStart);

                    phaseTheorizedDid = phaseTheorizedDid * 1000;

                    // The average has been scaled by 1000. Values below -2π are divided by 2π, so
                    // -10 becomes about -1.59.
                    if (phaseTheorizedDid < (double)(-2.0 * 3.141592653589793))
                    {
                        phaseTheorizedDid = phaseTheorizedDid / (double)(2.0 * 3.141592653589793);
                    }
                }

                // When no wrap edge was found, phaseTheorizedDid stays 0 and the stored offset is
                // -π. When m_result is null, the previous offset is kept.
                m_phaseOffsetInRadians = phaseTheorizedDid - 3.141592653589793;
            }

        }

        private double convertToRadians(uint arg)
        {
            double radianValue = 0;
            int tmp = 0;

            int sign = 1;

            arg &= 0xFFFF;
            // The 16-bit word is read as a fraction of a cycle. Words at or above 0xF000 are
            // treated as negative, and their magnitude is the two's complement. Words from 0x8000
            // to 0xEFFF stay positive. For example, 0xFFFF gives 1 count, which is -2π/65536 rad.
            if (arg >= 0xF000) //negative handling part.
            {
                arg -= 1;
                arg = ~arg;
                arg &= 0xFFFF;
                sign = -1;
            }

            // Bit 0 is weighted 2^-16 and bit 15 is weighted 2^-1, so the word equals count /
            // 65536 cycles. For example, 0x4000 gives 0.25 cycle, which is π/2 rad.
            for (int i = -16; i < 0; i++)
            {
                tmp = (int)(arg % 2);
                arg >>= 1;
                if (tmp == 1)
                {
                    radianValue += Math.Pow(2, i);
                }
            }
            // The result lies in [0, 2π) for positive words and in (-2π, 0) for words treated as
            // negative.
            radianValue = radianValue * 2.0 * 3.141592653589793 * sign;

            return radianValue;
        }

        /// <summary>
        /// Helper method to do acquisition via generator.
        /// </summary>
        /// <param name="abortHandler"></param>
        private void doAcquisitionViaGenerator(AbortHandler abortHandler)
        {           
            bool completeResetAcquired = true;

            // get the current config and build a new one for the acquisition.
            SacqBucketConfig curSBConfig = m_BucketGenerator.CurrentConfig as SacqBucketConfig;
            SacqBucketConfig sBConfig = new SacqBucketConfig();

            // The PM acquisition is fixed: 500 points, two sample detectors and free-run
            // triggering. The second detector is filtered at m_DemodBW.
            sBConfig.AcquisitionPoints = 500;
            sBConfig.AdcDitherMode = PelraRel.Physics.ADCDitherMode.ADCDitherOn;
            sBConfig.BucketLengthCount = 30;
            sBConfig.PostSweepCapture = 1;
            sBConfig.CompLagDelay = 1;
            sBConfig.CompLeadDelay = 3;
            sBConfig.DetectionModes[0] = PelraRel.Physics.DetectorMode.Sample;
            sBConfig.DetectionModes[1] = PelraRel.Physics.DetectorMode.Sample;
            sBConfig.DiscardBuckets = 1;
            sBConfig.IfBw = this.IfBW;
            sBConfig.IfBwType = IfBwTypeSELECT.ifbwFLATTOP;
            sBConfig.IfWideMax = false;
            sBConfig.Interpolating = false;
            sBConfig.NumDetectors = 2;
            sBConfig.PostSweepCapture = 1;
            sBConfig.SegSweeptime = 1000e-6;
            sBConfig.SweepLength = 30212;
            sBConfig.VideoBandwidths[0] = this.IfBW;
            sBConfig.VideoBandwidths[1] = this.m_DemodBW;
            sBConfig.VideoBandwidths[2] = 0;
            sBConfig.VideoDecimation = 1;
            sBConfig.VideoDecimationMode = PelraRel.Physics.AutoManual.Auto;
            sBConfig.UseCorrections = true;

            sBConfig.TriggerDelaySec = 0.0;
            sBConfig.TriggerConfig.TriggerType = TriggerSource.FreeRun;
            sBConfig.TriggerConfig.UseSettled = false;
            sBConfig.TriggerConfig.AutoTrigger = 0.0;
            sBConfig.AnalogOutType = AnalogOutType.Demod;
            sBConfig.AnalogOutZeroSpanState = PelraRel.Physics.AnalogOutZeroSpanState.Auto;
            // The front-end gain is taken from the generator's current configuration when there is
            // one, so the capture sees the same input level.
            if (curSBConfig != null)
            {
                sBConfig.FeGain = curSBConfig.FeGain;
            }

            SacqBucketResult sBResult = new SacqBucketResult();
            sBResult.Signals[0] = new BucketSignal(sBConfig.AcquisitionPoints, m_SegmentedMemoryPool);
            sBResult.Signals[1] = new BucketSignal(sBConfig.AcquisitionPoints, m_SegmentedMemoryPool);

            // Setup first pahse of config.
            completeResetAcquired &= m_BucketGenerator.EarlyConfigure(sBConfig, sBResult);
            // The setups need to set the bits that cause the RESET cmdbus to fire on the next trigger.
            completeResetAcquired &= m_BucketGenerator.LateConfigureForAnalogDemod(abortHandler);

            // Setup Trigger.
            completeResetAcquired &= m_BucketGenerator.SetupTrigger(abortHandler)==SacqReturnCODE.sacqReturnOK;

            // Issue triggers, if they have not completed yet:
            completeResetAcquired &= m_BucketGenerator.ArmTrigger(abortHandler)==SacqReturnCODE.sacqReturnOK;

            // Verify trigger configured properly.
            completeResetAcquired &= m_BucketGenerator.VerifyTrigger(abortHandler)==SacqReturnCODE.sacqReturnOK;

            // Fetch the traces
            completeResetAcquired &= m_BucketGenerator.AutoRetrieval(abortHandler);
            
            completeResetAcquired &= m_BucketGenerator.DoneWithHw();

            // Run the correction spectrum generation and correlation.
            completeResetAcquired &= m_BucketGenerator.FinalPostProcess();

            // Only the second detector's trace is kept, and only when every step succeeded. The
            // wrap and bias checks read it.
            m_result = completeResetAcquired ? sBResult.Signals[1] : null;
        }
        
        /// <summary>
        /// Helper method to adjust bias.
        /// </summary>
        /// <returns>Returns a flag to indicate adjust Boas.</returns>
        private bool adjustBias()
        {
            // the idea is that if the normalized bias is below pi/10 or so...
            // we dont need to correct it.  If it's higher, then we want to 
            // average the results and re-calculate the frequency offset.


            bool adjustBias = false;

            // Without an acquired trace there is nothing to correct, so the loop ends.
            if (m_result == null)
            {
                return true;
            }

            double[] sigData = new double[m_result.Data.Length];
            uint val = 0;

            Array dataArray = m_result.Data.Buffer;
            int dataOffset = m_result.Data.Offset;
            for (int i = 0; i < sigData.Length; i++)
            {
                // Each sample's integer part is reinterpreted as a 16-bit phase word, the same way
                // correctForPhaseWrap does it.
                val = (uint)(int)((double[])dataArray)[dataOffset + i];

                sigData[i] = this.convertToRadians(val);
            }

            double avgPhaseError = 0;

            // find the average difference
            int j = 0;
            while (j < sigData.Length)
            {
                avgPhaseError = avgPhaseError + sigData[j];
                j++;
            }
            // A zero-length signal makes j zero, so the division gives NaN. A NaN average fails
            // the window test below.
            avgPhaseError = avgPhaseError / (j);

            avgPhaseError = avgPhaseError * 1000;
            avgPhaseError = avgPhaseError / (2 * 3.141592653589793);

            // The accepted bias window is -π/2 ± π/10, which is about -1.885 to -1.257 on the
            // scaled average (mean phase × 1000 / 2π).
            double ev = -1.570796326794897;
            double es = 0.31415926535897931;


            // Returning true means the bias is inside the window. The PM loop then treats the
            // reading as settled and exits.
            if ((avgPhaseError >= (ev - es)) && (avgPhaseError <= (ev + es)))
            {
                adjustBias = true;
            }
            else
            {
                // need to correct the modulation bias
                if (ev > avgPhaseError)
                {
                    // Both branches store avgPhaseError - ev. For example, an average of -1.0
                    // gives +0.571, which calculateDeltaPhasePerSecond then turns into a
                    // frequency-offset change.
                    m_phaseOffsetInRadians = (avgPhaseError) - ev;
                }
                else
                {
                    m_phaseOffsetInRadians = -1.0 * (ev - avgPhaseError);
                }

            }

            return adjustBias;
        }

        #endregion
        
    }
}
