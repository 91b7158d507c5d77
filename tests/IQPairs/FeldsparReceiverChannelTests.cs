/*
 * Changes channel 1's filter bandwidths, alpha and center frequency in an interleaved order. It
 * checks that each value reads back through the channel and that the channel-filter bandwidth
 * appears in the control's new-state table.
 */
using PelraRel.SAPhysics.IQPairs;
using Xunit;

namespace Tests.IQPairs
{
    public class FeldsparReceiverChannelTests
    {
        [Fact]
        public void AKeptChannelFilterKeepsSettingTheChannelFilter()
        {
            var control = new FeldsparHardbopControl();
            FeldsparReceiverChannel channel = control.NewState.Channel[1];
            FeldsparFilter channelFilter = channel.ChannelFilter;

            // Both filters are fetched before any setting; because the center frequency is set
            // between the bandwidth and alpha, the reads through the channel fail if that step
            // replaces or resets the kept channel filter.
            FeldsparFilter inputFilter = channel.InputFilter;
            channelFilter.Bandwidth = 1e6;
            channel.CenterFrequency = 5e6;
            channelFilter.Alpha = 0.35;
            inputFilter.Bandwidth = 2e6;

            Assert.Equal(1e6, channel.ChannelFilter.Bandwidth);
            Assert.Equal(0.35, channel.ChannelFilter.Alpha);
            Assert.Equal(2e6, channel.InputFilter.Bandwidth);
            Assert.Equal(5e6, channel.CenterFrequency);
            // The table key starts with the channel index, 1, followed by the filter and property
            // names.
            Assert.Equal(1e6, control.NewStateTable["1:ChannelFilter:Filter:Bandwidth:True"]);
        }
    }
}
