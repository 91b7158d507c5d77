/*
 * Restricts the inherited Toronado trigger container to seven sources, dropping TRIG_SRC_EXT and
 * adding TRIG_SRC_RF_BURST and TRIG_SRC_LINE. Table creation and mapping stay inherited, so RF
 * burst gets the magnitude table and line gets the line table.
 */
namespace HADS
{
    public class ToronadoLiteTriggerCapabilitiesContainer : ToronadoTriggerCapabilitiesContainer
    {
        protected override void CreateSupportedTriggerSources()
        {
            m_supportedTriggers = new PelraRel.Physics.TriggerSource[7];

            m_supportedTriggers[0] = PelraRel.Physics.TriggerSource.TRIG_SRC_FREE_RUN;
            m_supportedTriggers[1] = PelraRel.Physics.TriggerSource.TRIG_SRC_EXT_POS_SLOPE;
            m_supportedTriggers[2] = PelraRel.Physics.TriggerSource.TRIG_SRC_FRAME;
            m_supportedTriggers[3] = PelraRel.Physics.TriggerSource.TRIG_SRC_RF_BURST;
            m_supportedTriggers[4] = PelraRel.Physics.TriggerSource.TRIG_SRC_AIF_BURST;
            m_supportedTriggers[5] = PelraRel.Physics.TriggerSource.TRIG_SRC_ALT_IF;
            m_supportedTriggers[6] = PelraRel.Physics.TriggerSource.TRIG_SRC_LINE;
        }
    }
}
