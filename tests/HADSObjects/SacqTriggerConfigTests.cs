/*
 * With DelayTriggerEvents set, a trigger signalled through SignalTriggeredState is held back until
 * SignalDelayedTriggerEvents, and a second call must not deliver it again.
 */
using HADS.SigAcq;
using Xunit;

namespace Tests.HADSObjects
{
    public class SacqTriggerConfigTests
    {
        [Fact]
        public void APostponedTriggerIsDeliveredOnce()
        {
            var config = new SacqTriggerConfig();
            int fired = 0;
            config.FireTriggerMethod = (sender, args) => fired++;
            config.DelayTriggerEvents = true;

            config.SignalTriggeredState(true);
            // The trigger is postponed, not fired.
            Assert.Equal(0, fired);

            // Each later sweep signals the delayed events again with nothing new postponed.
            config.SignalDelayedTriggerEvents();
            config.SignalDelayedTriggerEvents();
            Assert.Equal(1, fired);
        }
    }
}
