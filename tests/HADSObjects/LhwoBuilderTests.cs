/*
 * Parses an XML description and passes its root element to LhwoBuilder.ConstructHardwareObjects
 * together with the types it may construct. The tests check that objects come back in document
 * order, filled from their child elements, and that unknown elements are skipped. Two further
 * tests work on objects directly: ChirpSweepConfig's nested suspensions of chirp filtering, and a
 * route set on SAAifSignalRoute that reads back unchanged.
 */
using System;
using System.Xml;
using HADS;
using HADS.SigAcq;
using Xunit;

namespace Tests.HADSObjects
{
    public class LhwoBuilderTests
    {
        private static LogicalMeasHW[] Build(string description)
        {
            var doc = new XmlDocument();
            doc.LoadXml(description);
            // Only these three types are offered, so an element named anything else, such as
            // NoSuchDevice, matches none.
            return new LhwoBuilder().ConstructHardwareObjects(doc.DocumentElement,
                new[] { typeof(OptionMap), typeof(ChirpSweepConfig), typeof(FirstLOMultiplier) });
        }

        [Fact]
        public void HardwareObjectsAreBuiltAndFilledFromTheDescription()
        {
            LogicalMeasHW[] hw = Build(
                "<Hardware>" +
                "<OptionMap><Name>OptionMap</Name><MaxB25>25000000</MaxB25><Max526>26500000000</Max526><LNP>true</LNP></OptionMap>" +
                "<ChirpSweepConfig><Name>ChirpSweepConfig</Name><UseChirpFilter>true</UseChirpFilter></ChirpSweepConfig>" +
                "<FirstLOMultiplier><Name>FirstLOMultiplier</Name></FirstLOMultiplier>" +
                "</Hardware>");

            Assert.Equal(3, hw.Length);
            var options = Assert.IsType<OptionMap>(hw[0]);
            Assert.Equal("OptionMap", options.Name);
            Assert.Equal(25e6, options.MaxB25);
            // 26500000000 is beyond the int range and comes back as the double 26.5e9.
            Assert.Equal(26.5e9, options.Max526);
            Assert.True(options.LNP);
            // MaxB40 has no element, so it keeps the default 0.
            Assert.Equal(0.0, options.MaxB40);
            Assert.True(Assert.IsType<ChirpSweepConfig>(hw[1]).UseChirpFilter);
            Assert.IsType<FirstLOMultiplier>(hw[2]);
        }

        [Fact]
        public void AnUnknownDeviceIsSkippedAndTheOthersAreBuilt()
        {
            LogicalMeasHW[] hw = Build(
                "<Hardware>" +
                "<NoSuchDevice><Name>NoSuchDevice</Name></NoSuchDevice>" +
                "<FirstLOMultiplier><Name>FirstLOMultiplier</Name></FirstLOMultiplier>" +
                "</Hardware>");

            // Single shows that the unknown element left neither an object nor a null entry in the
            // array.
            Assert.IsType<FirstLOMultiplier>(Assert.Single(hw));
        }

        [Fact]
        public void MembersAfterAnUnknownMemberAreStillFilled()
        {
            var options = (OptionMap)Build(
                "<Hardware><OptionMap><NoSuchMember>1</NoSuchMember><MaxB25>25000000</MaxB25></OptionMap></Hardware>")[0];

            // The unknown member before MaxB25 does not stop the remaining members from being
            // read.
            Assert.Equal(25e6, options.MaxB25);
        }

        [Fact]
        public void ChirpFilteringStaysOffUntilEverySuspensionIsDisposed()
        {
            var chirp = (ChirpSweepConfig)Build(
                "<Hardware><ChirpSweepConfig><UseChirpFilter>true</UseChirpFilter></ChirpSweepConfig></Hardware>")[0];

            IDisposable outer = chirp.SuspendChirpFiltering();
            IDisposable inner = chirp.SuspendChirpFiltering();
            Assert.False(chirp.UseChirpFilter);
            inner.Dispose();
            // A second Dispose of the same suspension is not counted again, so filtering stays off
            // while outer is still open.
            inner.Dispose();
            Assert.False(chirp.UseChirpFilter);
            outer.Dispose();
            Assert.True(chirp.UseChirpFilter);
        }

        [Fact]
        public void TheNarrowBandSwept3RouteReadsBackAsItself()
        {
            var route = new SAAifSignalRoute();

            route.AifSignalRoute = HADS.AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3;

            Assert.Equal(HADS.AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3, route.AifSignalRoute);
        }
    }
}
