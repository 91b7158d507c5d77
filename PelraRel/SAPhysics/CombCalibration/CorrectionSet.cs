using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CombCalibration
{
    /// <summary>
    /// The class ICorrectionSetInterface describes: a named set of comb calibration corrections
    /// for one input port. CorrectionStates starts empty.
    /// </summary>
    [Serializable()]
    public class CorrectionSet : ICorrectionSetInterface
    {
        [NonSerialized]
        private ClientEventSupport m_EventClient;

        public CorrectionSet()
        {
            CorrectionStates = new CorrectionState[0];
        }

        public string Name { get; set; }
        public Guid ID { get; set; }
        public SignalInput InputPort { get; set; }
        public double FrequencyOffset { get; set; }
        public CorrectionState[] CorrectionStates { get; set; }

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
