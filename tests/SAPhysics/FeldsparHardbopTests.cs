/*
 * Checks FeldsparHardbopControl in two ways. Settings made through NewState and through
 * CurrentState land in separate keyed tables. OnHardbopEvent hands subscribed handlers a control
 * by ref and takes back only part of what they change.
 */
using PelraRel.SAPhysics.IQPairs;
using Xunit;

namespace Tests.SAPhysics
{
    public class FeldsparHardbopTests
    {
        // Each setting is kept under a key made of channel, filter instance, class and property,
        // in the table of the state (current or new) it was set through.
        [Fact]
        public void ReceiverSettingsAreKeptPerChannelFilterAndState()
        {
            FeldsparHardbopControl control = new FeldsparHardbopControl();
            control.NewState.Channel[1].ChannelFilter.Bandwidth = 5e6;
            control.NewState.Channel[1].InputFilter.Bandwidth = 40e6;
            control.NewState.Channel[0].ChannelFilter.Bandwidth = 1e6;
            control.NewState.Channel[1].Accumulation.Mode = FeldsparAccumulation.FeldsparAccumulationModeEnum.Histogram;
            control.CurrentState.Channel[1].CenterFrequency = 2.5e6;

            Assert.Equal(5e6, control.NewState.Channel[1].ChannelFilter.Bandwidth);
            Assert.Equal(40e6, control.NewState.Channel[1].InputFilter.Bandwidth);
            Assert.Equal(1e6, control.NewState.Channel[0].ChannelFilter.Bandwidth);
            Assert.Equal(FeldsparAccumulation.FeldsparAccumulationModeEnum.Histogram, control.NewState.Channel[1].Accumulation.Mode);
            // The key for channel 1's ChannelFilter bandwidth holds the value exactly as set.
            Assert.Equal(5e6, control.NewStateTable["1:ChannelFilter:Filter:Bandwidth:True"]);
            Assert.Equal(2.5e6, control.CurrentState.Channel[1].CenterFrequency);
            // Four settings went through NewState and one through CurrentState, giving four and
            // one table entries.
            Assert.Equal(4, control.NewStateTable.Count);
            Assert.Single(control.CurrentStateTable);
            // Only channels 0 and 1 exist, so index 2 throws.
            Assert.Throws<System.IndexOutOfRangeException>(() => control.NewState.Channel[2]);
        }

        // A hardbop event handler works on a copy with CallAgain/DoApply cleared; its new-state
        // changes and flags come back, its current-state changes do not.
        [Fact]
        public void HardbopEventKeepsHandlersNewStateButNotItsCurrentState()
        {
            FeldsparHardbopControl control = new FeldsparHardbopControl();
            control.CurrentState.MultiCaptureMode = false;
            control.CallAgain = true;
            bool sawCallAgain = true;
            control.LateConfigureEvent += (ref FeldsparHardbopControl c, object outputs) =>
            {
                sawCallAgain = c.CallAgain;
                c.NewState.Channel[0].BlockSize = 4096;
                c.CurrentState.MultiCaptureMode = true;
                c.DoApply = true;
            };

            // Only LateConfigure has a handler, so EarlyConfigure reports no subscriber.
            Assert.False(control.IsSubscribed(FeldsparHardbopControl.HardbopEventType.EarlyConfigure));
            control.OnHardbopEvent(FeldsparHardbopControl.HardbopEventType.LateConfigure);

            // CallAgain was true before the event, but the handler sees false. Afterwards
            // CallAgain stays false, DoApply is true, BlockSize 4096 is kept and MultiCaptureMode
            // is back to false.
            Assert.False(sawCallAgain);
            Assert.False(control.CallAgain);
            Assert.True(control.DoApply);
            Assert.Equal(4096, control.NewState.Channel[0].BlockSize);
            Assert.False(control.CurrentState.MultiCaptureMode);
        }
    }
}
