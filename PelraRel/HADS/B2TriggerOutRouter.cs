using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Trigger out router of the baseband IQ (B2) digitizer. The trigger out manager routes
    /// baseband IQ trigger outputs through it and, for every other data type, disables its mux
    /// routing so that the B2 outputs leave the trigger lines to the router that owns them.
    /// </summary>
    public class B2TriggerOutRouter : TriggerOutRouter
    {
        /// <summary>
        /// Mux routing disable bit: 1 disconnects the B2 trigger out mux from the outputs.
        /// Optional in the hardware description; without it DisableMuxRouting does nothing.
        /// </summary>
        public Latch ml_MuxRoutingDisable;

        public override void Bind(HardwareManager hwMgr)
        {
            if (ml_MuxRoutingDisable != null)
            {
                ml_MuxRoutingDisable.Bind(hwMgr);
            }
        }

        public void DisableMuxRouting(bool disable)
        {
            if ((ml_MuxRoutingDisable != null) && ml_MuxRoutingDisable.Bound)
            {
                ml_MuxRoutingDisable.Set(disable ? 1u : 0u);
            }
        }
    }
}
