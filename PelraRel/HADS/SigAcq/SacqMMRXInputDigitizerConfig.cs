/*
 * Configuration for an input-digitizer acquisition, holding an array of per-channel receiver ADC
 * settings that starts with one default channel. copyFrom copies channel settings element by
 * element into the existing channel objects, then hands off to the base copy.
 */
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    public class SacqMMRXInputDigitizerConfig : SacqBaseConfig
    {
        const int sm_DefaultNumberOfChannels = 1;

        // IQ configuration
        private SacqReceiverAdcChannelConfig[] m_MMRXInputDigitizerConfigArray;

        /// <summary>
        /// Constructor
        /// </summary>
        public SacqMMRXInputDigitizerConfig()
        {
            m_SacqReqType = SacqReqTypes.MMRXInputDigitizerAcq;

            m_MMRXInputDigitizerConfigArray = new SacqReceiverAdcChannelConfig[sm_DefaultNumberOfChannels];
            for (int i = 0; i < sm_DefaultNumberOfChannels; i++)
            {
                m_MMRXInputDigitizerConfigArray[i] = new SacqReceiverAdcChannelConfig();
            }
        }

        public SacqReceiverAdcChannelConfig[] MMRXInputDigitizerConfigArray
        {
            get { return m_MMRXInputDigitizerConfigArray; }
            // The setter stores the given array reference as it is, so the caller and this config
            // share it.
            set { m_MMRXInputDigitizerConfigArray = value; }
        }

        public override void copyFrom(SacqBaseConfig source)
        {
            SacqMMRXInputDigitizerConfig sourcec = source as SacqMMRXInputDigitizerConfig;
            if (sourcec != null)
            {
                // Copying happens only when the source has no more channels than this object. Any
                // extra destination channels keep their own values. When the source has more
                // channels, nothing is copied and only a trace is written.
                if (sourcec.m_MMRXInputDigitizerConfigArray.Length <= m_MMRXInputDigitizerConfigArray.Length)
                {
                    for (int i = 0; i < sourcec.m_MMRXInputDigitizerConfigArray.Length; i++)
                    {
                        // Copies into existing elements rather than replacing them, so a null
                        // entry in either array throws here.
                        m_MMRXInputDigitizerConfigArray[i].copyFrom(sourcec.m_MMRXInputDigitizerConfigArray[i]);
                    }
                }
                else
                {
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "SacqMMRXInputDigitizerConfig::copyFrom() tried to copy into more configurations than available.");
                }
            }
            else
            {
                // base.copyFrom below still runs when the source is of another type or too large.
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "SacqMMRXInputDigitizerConfig::copyFrom() source not same type.");
            }

            // copy parent's data
            base.copyFrom(source);
        }
    }
}
