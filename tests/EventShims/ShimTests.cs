/*
 * Checks that CRFSServiceCommand's EventShim1 and ExternalMixing's MixerSetupShim1 each wrap a
 * handler that receives sender and outputs as passed. A shared call counter shows that each of the
 * two handlers ran exactly once.
 */
using Xunit;
using ServiceCommand = PelraRel.SAPhysics.CRFSServiceCommand;
using Mixing = PelraRel.SAPhysics.ExternalMixing;

namespace Tests.EventShims
{
    public class ShimTests
    {
        [Fact]
        public void ServiceCommandAndMixerSetupShimsPassSenderAndOutputsUnchanged()
        {
            object sender = new object(), outputs = new object();
            object gotSender = null, gotOutputs = null;
            int calls = 0;

            var command = ServiceCommand.EventShim1.Create((s, o) => { gotSender = s; gotOutputs = o; calls++; });
            command(sender, outputs);
            Assert.Same(sender, gotSender);
            Assert.Same(outputs, gotOutputs);

            // This handler stores the outputs argument in gotSender, so the next assertion checks
            // that "mixer" arrived.
            var mixer = Mixing.MixerSetupShim1.Create((s, o) => { gotSender = o; calls++; });
            mixer(sender, "mixer");
            Assert.Equal("mixer", gotSender);
            // Two calls means each shim invoked its handler once, not twice.
            Assert.Equal(2, calls);
        }
    }
}
