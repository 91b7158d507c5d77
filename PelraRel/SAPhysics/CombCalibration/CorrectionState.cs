/*
 * Holds plain settable data for one calibration state; nothing checks values, and the constructor
 * does not set Frequencies, the attenuator ranges or MixerSetup, so they stay null until assigned.
 * The event client is the only member kept out of serialization and is reached only through
 * SetEventClient and EventClient.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;

namespace PelraRel.SAPhysics.CombCalibration
{
    /// <summary>
    /// The class ICorrectionStateInterface describes: one instrument state a comb calibration
    /// correction was made in. The arrays start empty and ImageShiftType holds None, as the
    /// interface's initial values say.
    /// </summary>
    [Serializable()]
    public class CorrectionState : ICorrectionStateInterface
    {
        /// <summary>
        /// A deserialized copy has no event client, so it stays null until SetEventClient is called
        /// again.
        /// </summary>
        [NonSerialized]
        private ClientEventSupport m_EventClient;

        public CorrectionState()
        {
            // The arrays start empty rather than null, so callers can read Length or loop over
            // them without a null check.
            IFTypes = new IFTypes[0];
            LOModes = new LOMode[0];
            PreAmpModes = new PreAmpMode[0];
            // ImageShiftType is the only array here that starts with an entry.
            ImageShiftType = new ImageShiftFrequency[] { ImageShiftFrequency.None };
        }

        public string Name { get; set; }
        public bool UserEnabled { get; set; }
        public Guid ID { get; set; }
        public CalibrationType CalibrationType { get; set; }
        public Range Frequencies { get; set; }
        public IFTypes[] IFTypes { get; set; }
        public LOMode[] LOModes { get; set; }
        public AttenuatorRange MechanicalAttenuator { get; set; }
        public AttenuatorRange SecondInputAttenuator { get; set; }
        public AttenuatorRange ElectricalAttenuator { get; set; }
        public IFAttenuatorRange IFAttenuator { get; set; }
        public PreAmpMode[] PreAmpModes { get; set; }
        public bool UsePreselector { get; set; }
        public bool UseRfPreselector { get; set; }
        public bool DCCoupled { get; set; }
        public bool LowBandSwitchBypass { get; set; }
        public bool MatchState { get; set; }
        public DateTime LastCalibration { get; set; }
        public bool PreFilterEnable { get; set; }
        public double PreFilterBandwidth { get; set; }
        public ImageShiftFrequency[] ImageShiftType { get; set; }
        public double ImageShiftCustomFrequency { get; set; }
        public MixerSetup MixerSetup { get; set; }

        public ClientEventSupport EventClient
        {
            get { return m_EventClient; }
        }

        public void SetEventClient(ClientEventSupport clientEvent)
        {
            m_EventClient = clientEvent;
        }
    }
}
