/*
 * Covers two lookups. A PCI device instance string is parsed into vendor, device and subsystem
 * IDs. The internal LatchRegistry, reached by reflection, is checked to resolve names among
 * overlapping latch names.
 */
using System;
using System.Collections.Generic;
using HwMgr.Devices;
using HwMgr.Latches;
using Xunit;

namespace Tests.HwMgrDevices
{
    public class DeviceLookupTests
    {
        [Fact]
        public void SubsystemIdsAreTakenDeviceFirstThenVendor()
        {
            // In subsys_10001172 the first four hex digits, 1000, are the subsystem device and the
            // last four, 1172, the subsystem vendor.
            var ids = new PciDeviceString(DeviceString.Construct(@"PCI_NTB\ven_1172&dev_0001&subsys_10001172&rev_00\2&8&48&9&a"));

            Assert.Equal("1172", ids.PciVendor);
            Assert.Equal("0001", ids.PciDevice);
            Assert.Equal("1172", ids.PciSubsystemVendor);
            Assert.Equal("1000", ids.PciSubsystemDevice);
        }

        [Fact]
        public void LatchRegistryPrefersTheExactNameOverAnEarlierLongerOne()
        {
            Type registryType = typeof(LatchBase).Assembly.GetType("HwMgr.Latches.LatchRegistry");
            // The true argument lets Activator use a non-public constructor.
            object registry = Activator.CreateInstance(registryType, true);
            LatchBase longer = new LatchBase("MEMID EXT");
            LatchBase exact = new LatchBase("MEMID");
            // The longer name is added first, so an exact match must win even when it appears
            // later in the list.
            registryType.GetMethod("Add").Invoke(registry, new object[] { new List<LatchBase> { longer, exact } });

            Assert.Same(exact, registryType.GetMethod("Find").Invoke(registry, new object[] { "MEMID" }));
            // "MEMID E" matches no name exactly and is a prefix only of "MEMID EXT", so it
            // resolves to the longer latch.
            Assert.Same(longer, registryType.GetMethod("Find").Invoke(registry, new object[] { "MEMID E" }));
        }
    }
}
