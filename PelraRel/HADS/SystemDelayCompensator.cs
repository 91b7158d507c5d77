/*
 * Totals the trigger-to-signal delays of the acquisition chain from calibration values and bound
 * hardware. Bind allocates three-element delay arrays, looks up the trigger, digital IF,
 * front-end, AIF route, preselector and capability hardware, and subscribes to three cal files.
 * The ItemChanged events from those files fill the arrays and the FMT trigger slope and offset.
 * Init copies coefficient rows from MasterSlaveRef10Delays. GetSystemDelay(trigger) and
 * GetIQTriggerLatency add the cal delay for the IF path to the delays reported by whichever
 * hardware is bound. GetFMTTriggerDelayCompensation turns the FMT slope and offset into a
 * correction for a given sample time.
 */
using System;
using System.Linq;
using PelraRel.Physics;

namespace HADS
{
    [CompensatorType(CompensatorAttributeType.CompensatorType.DelayCompensator,
       CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
    public class SystemDelayCompensator : CompensatorHw
    {
        /// <summary>
        /// Rows 1 through 3 of the SystemDelay cal file map to m_SystemDelay entries 0 through 2.
        /// </summary>
        private const int sm_startSystemDelayIndex = 1;
        private const int sm_stopSystemDelayIndex = 3;

        // Test/Configuration specific objects

        private SigAcq.ToronadoTrigger m_ToronadoTrigger;
        /// <summary>
        /// Any of these stays null if its hardware is not registered. The delay methods skip a null
        /// component, except that the digital IF delay also reads the AIF route.
        /// </summary>
        private HADS.SigAcq.ToronadoDigitalIf m_ToronadoDigitalIf;
        private FESignalRoute m_FESignalRoute;
        private SAAifSignalRoute m_AifSignalRoute;
        private Preselector m_Preselector;
        
        private HWCapabilitiesContainer m_HWCapabilitiesContainer;

        // Physical path specific system delay

        private double[] m_SystemDelay;
        /// <summary>
        /// Filled from rows 1 to 3 of MasterSlaveRef10Delays; rows 11, 21 and 31 fill the video
        /// trigger array below.
        /// </summary>
        private double[] m_Ref10SystemDelay;
        private double[] m_Ref10VideoTriggerSystemDelay;

        // Model specific derived data.
        private double[] m_NBCoeffs;
        private double[] m_DIF10Coeffs;
        private double[] m_MBCoeffs;

        // Free-run 10MHz trigger Delay
        private double m_FreeRunRef10TriggerDelay;

        // Model specific parameters.
        private int m_numCoeffsNB;
        private int m_numCoeffsDIF10;
        private int m_numCoeffsMB;

        /// <summary>
        /// Base row numbers in MasterSlaveRef10Delays. Init reads coefficients from the rows after
        /// each base, and the free-run delay comes from row 41.
        /// </summary>
        private int m_NBCoeffsIndex;
        private int m_DIF10CoeffsIndex;
        private int m_MBCoeffsIndex;
        private int m_FreeRunRef10TriggerDelayIndex;

        private double m_FMTTriggerDelayCompensationSlope;
        private double m_FMTTriggerDelayCompensationOffset;

        // Extra trigger delay
        private double m_ExtraDelay;

        public SystemDelayCompensator() 
        {
            m_numCoeffsNB = 0;
            // Every coefficient count starts at 0 and gives an empty array, so with these counts
            // Init reads no coefficient rows.
            m_NBCoeffs = new double[m_numCoeffsNB];

            m_numCoeffsDIF10 = 0;
            m_DIF10Coeffs = new double[m_numCoeffsDIF10];

            m_numCoeffsMB = 0;
            m_MBCoeffs = new double[m_numCoeffsMB];

            m_FreeRunRef10TriggerDelay = 0;

            // Model parameters
            m_NBCoeffsIndex = 11;
            m_DIF10CoeffsIndex = 21;
            m_MBCoeffsIndex = 31;
            m_FreeRunRef10TriggerDelayIndex = 41;

            m_ExtraDelay = 0;
        }

        /// <summary>
        /// Need to be set or changed by AppDL (xml config file)
        /// </summary>
        public double ExtraDelay
        {
            get
            {
                return m_ExtraDelay;
            }
            set
            {
                m_ExtraDelay = value;
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // The arrays are allocated before the cal-file handlers are subscribed, so a row event
            // never finds them null. They are null until Bind runs, so GetSystemDelay needs Bind
            // first.
            m_SystemDelay = new double[3];
            m_Ref10SystemDelay = new double[3];
            m_Ref10VideoTriggerSystemDelay = new double[3];

            // Expected to be bound
            base.Bind(hwMgr);


            m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as SigAcq.ToronadoTrigger;
            m_ToronadoDigitalIf = hwMgr.GetHardware("ToronadoDigitalIf") as SigAcq.ToronadoDigitalIf;
            m_FESignalRoute = hwMgr.GetHardware("FESignalRoute") as FESignalRoute;
            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
            m_Preselector = hwMgr.GetHardware("Preselector") as Preselector;
            m_HWCapabilitiesContainer = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            

            // Hookup SystemDelay items' event handler 
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile =
            PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("SystemDelay") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(SystemDelayRowChanged);
            }

            // Hookup Reference 10 MHz Trigger Delays item' event handler 
            calFile =
            PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("MasterSlaveRef10Delays") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(Ref10SystemDelayRowChanged);
            }

            // Rows 1 and 2 of FmtTriggerDelayCompensation supply the slope and offset used by
            // GetFMTTriggerDelayCompensation.
            calFile =
            PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("FmtTriggerDelayCompensation") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(FmtTriggerDelayCompensationRowChanged);
            }

        }

        public override void Init()
        {
            // Get derived cal data
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile =
                PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("MasterSlaveRef10Delays") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;

            if (calFile != null)
            {
                // NB
                int index = m_NBCoeffsIndex + 1;
                // NB coefficients come from row m_NBCoeffsIndex + 1 onward, e.g. rows 12, 13 and
                // so on for a base of 11; DIF10 and MB follow the same pattern.
                if (m_numCoeffsNB > 0)
                {
                    for (int i = 0; i < m_numCoeffsNB; i++)
                    {
                        m_NBCoeffs[i] = calFile.GetValue(index);
                        index++;
                    }
                }

                // DIF10
                index = m_DIF10CoeffsIndex + 1;
                if (m_numCoeffsDIF10 != 0)
                {
                    for (int i = 0; i < m_numCoeffsDIF10; i++)
                    {
                        m_DIF10Coeffs[i] = calFile.GetValue(index);
                        index++;
                    }
                }

                // MB
                index = m_MBCoeffsIndex + 1;
                if (m_numCoeffsMB > 0)
                {
                    for (int i = 0; i < m_numCoeffsMB; i++)
                    {
                        m_MBCoeffs[i] = calFile.GetValue(index);
                        index++;
                    }
                }
            }
        }

        public double GetSystemDelay(TriggerSource trigger)
        {
            // FreeRunSlave uses only the trigger hardware's delay. Other sources add the first
            // SystemDelay row and the trigger, digital IF prefilter, front-end, preselector and
            // AIF route delays, each only when its hardware is bound.
            double systemDelay = 0;

            if (trigger == TriggerSource.FreeRunSlave)
            {
                if (m_ToronadoTrigger != null)
                {
                    systemDelay += m_ToronadoTrigger.GetSystemDelay(trigger);
                }
            }
            else
            {
                systemDelay += m_SystemDelay[0]; // For CW Sweep IF fo compensation

                if (m_ToronadoTrigger != null)
                {
                    systemDelay += m_ToronadoTrigger.GetSystemDelay(trigger);
                }

                if (m_ToronadoDigitalIf != null)
                {
                    // The prefilter delay reads the AIF route's prefilter settings without a null
                    // check, so the AIF route must be bound whenever the digital IF is.
                    systemDelay += m_ToronadoDigitalIf.PreviewPrefilterCompensationDelay(m_AifSignalRoute.PrefilterBandWidthInHz, 
                        m_AifSignalRoute.Prefilter, m_ToronadoDigitalIf.IQDecRate);
                }

                if (m_FESignalRoute != null)
                {
                    systemDelay += m_FESignalRoute.SystemDelay;

                    // The preselector delay applies only for a band whose enum value is above
                    // zero.
                    if (m_Preselector != null && m_FESignalRoute.MixFreqBandRoute > 0)
                    {
                        systemDelay += m_Preselector.SystemDelay;
                    }
                }

                if (m_AifSignalRoute != null)
                {
                    systemDelay += m_AifSignalRoute.SystemDelay;

                    // The RF burst delay is included only for the CrystalRefOsc trigger.
                    if (trigger == TriggerSource.CrystalRefOsc)
                    {
                        systemDelay += m_AifSignalRoute.RFBurstDelay;
                    }
                }
            }

            return systemDelay;
        }

        public double GetIQTriggerLatency(IFTypes ifType, TriggerSource trigger) // latency between the trigger and signal input of the quantizer
        {
            // Free-run master and slave sources have no chain delay, so only ExtraDelay is
            // returned. Other sources start from the per-IF cal delay and add the trigger,
            // front-end and preselector delays.
            double systemDelay;

            if (trigger == TriggerSource.FreeRunSlave || trigger == TriggerSource.FreeRunMaster)
            {
                systemDelay = 0;
            }
            else
            {
                systemDelay = GetSystemDelay(ifType);

                if (m_ToronadoTrigger != null)
                {
                    systemDelay += m_ToronadoTrigger.GetSystemDelay(trigger);
                }

                if (m_FESignalRoute != null)
                {
                    systemDelay += m_FESignalRoute.SystemDelay;

                    if (m_Preselector != null && m_FESignalRoute.MixFreqBandRoute > 0)
                    {
                        systemDelay += m_Preselector.SystemDelay;
                    }
                }

                // The AIF route delay and its burst delay are left out for SlaveBurstFFTMb,
                // NarrowBandIF and Dif10FM.
                switch (ifType)
                {
                    case IFTypes.SlaveBurstFFTMb:
                    case IFTypes.NarrowBandIF:
                    case IFTypes.Dif10FM:
                        break;
                    default:
                        if (m_AifSignalRoute != null)
                        {
                            systemDelay += m_AifSignalRoute.SystemDelay;

                            if (trigger == TriggerSource.CrystalRefOsc)
                            {
                                systemDelay += m_AifSignalRoute.RFBurstDelay;
                            }
                        }
                        break;
                }
            }
            // ExtraDelay is added for every trigger source, free-run included.
            systemDelay += m_ExtraDelay;

            

            return systemDelay;
        }

        public double GetSyncRef10SystemDelay(IFTypes ifType, TriggerSource trigger, double sampleTime)
        {
            // Returns 0 for any arguments.
            return 0;
        }

        #region private methods

        private void FmtTriggerDelayCompensationRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Row 0 and any row above 2 are ignored.
            int index = e.Index;
            if (index == 0)
                return;

            if (index == 1)
                m_FMTTriggerDelayCompensationSlope = e.Value;

            if (index == 2)
                m_FMTTriggerDelayCompensationOffset = e.Value;
        }

        private double GetSystemDelay(IFTypes ifType)
        {
            bool capabilityDelay = false;
            int index = 0;
            double systemDelay = 0;

            // NarrowBandIF reads entry 2 and Dif10FM reads entry 1. Every other IF type reads
            // entry 0 and may also get the FPGA trigger-mode delay below.
            switch (ifType)
            {
                case IFTypes.NarrowBandIF:
                    index = 2;
                    break;

                case IFTypes.Dif10FM:
                    index = 1;
                    break;

                default:
                    capabilityDelay = true;
                    index = 0; // RBW/VBW group delay;
                    break;
            }

            // With the three-element array from Bind, all three indices pass this guard.
            if (index < m_SystemDelay.Length)
            {
                systemDelay = m_SystemDelay[index];
            }

            // Need to add 10ns if the FPGA on DIF for FMT trigger is Mode 2
            if (capabilityDelay && m_HWCapabilitiesContainer != null)
            {
                // The 10 ns is added when any NarrowBandIF DIF exists or the maximum frequency
                // exceeds 26.5e9, and this IF type's DIF capability list contains the
                // FMTTriggerMode2 name as a string.
                DifCapabilitiesContainer difCapsContainer = m_HWCapabilitiesContainer.GetDifCapabilitiesContainer(new DifCapabilitiesSpecifier(ifType),true);

                // Check whehter it is k-Option concept ( 110GHz)
                DifCapabilitiesContainer[] difContainers = m_HWCapabilitiesContainer.GetAllDifsByType(PelraRel.Physics.IFTypes.NarrowBandIF);

                // Check whether it is 110GHz concep
                if ( (difContainers != null && difContainers.Length != 0) || m_HWCapabilitiesContainer.MaxFreq > 26.5e9)
                {
                    // Need to compensate 10 ns in the trigger delay latency calculation
                    if (difCapsContainer.DeviceCapability.Contains(FpgaCapability.FMTTriggerMode2.ToString()))
                    {
                        systemDelay += 1e-8;
                    }
                }
            }

            return systemDelay;
        }

        public double GetFMTTriggerDelayCompensation(double sampleTime)
        {
            // A negated linear function of sample time, e.g. slope 0.5, sample time 1e-6 s and
            // offset 2e-8 s give -(5e-7 + 2e-8) = -5.2e-7. Both terms are 0 until their rows
            // arrive.
            return -1 * (m_FMTTriggerDelayCompensationSlope * sampleTime + m_FMTTriggerDelayCompensationOffset);
        }

        private void SystemDelayRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            // Row 1 goes to entry 0 and row 3 to entry 2; other rows are ignored.
            if (index >= sm_startSystemDelayIndex && index <= sm_stopSystemDelayIndex)
            {
                m_SystemDelay[index - sm_startSystemDelayIndex] = e.Value;
            }
        }

        private void Ref10SystemDelayRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            // Row 0 is ignored. Rows 1 to 3 go to entries 0 to 2, rows 11, 21 and 31 go to video
            // trigger entries 0 to 2, and row 41 sets the free-run delay; any other row is
            // dropped.
            if (index == 0)
                return;

            if (index <= 3)
            {
                m_Ref10SystemDelay[index - 1] = e.Value;
            }
            else if (index == 11)
            {
                m_Ref10VideoTriggerSystemDelay[0] = e.Value;
            }
            else if (index == 21)
            {
                m_Ref10VideoTriggerSystemDelay[1] = e.Value;
            }
            else if (index == 31)
            {
                m_Ref10VideoTriggerSystemDelay[2] = e.Value;
            }
            else if (index == m_FreeRunRef10TriggerDelayIndex)
            {
                m_FreeRunRef10TriggerDelay = e.Value;
            }
        }
        #endregion
    }
}
