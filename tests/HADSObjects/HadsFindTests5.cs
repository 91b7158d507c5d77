/*
 * Checks two pieces that need no board: reading SerializableDictionary values one after another
 * from a single XmlReader, and the page choice of a private page manager nested in
 * VWCarrierHopRam. Nothing here builds the HardwareManager, so the class is not in the shared
 * hardware collection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using HADS;
using PelraRel.Physics;
using Xunit;

namespace Tests.HADSObjects
{
    public class HadsFindTests5
    {
        [Fact]
        public void EmptyDictionaryElementIsReadPastSoTheNextOneLoads()
        {
            XmlReader reader = XmlReader.Create(new StringReader("<maps><valuemap /><valuemap><valuepair>" +
                "<key><string>band</string></key><value><int>2</int></value></valuepair></valuemap></maps>"));
            // This leaves the reader on the empty valuemap element, where the first dictionary
            // starts reading.
            reader.ReadStartElement("maps");
            SerializableDictionary<string, int> empty = new SerializableDictionary<string, int>();
            SerializableDictionary<string, int> full = new SerializableDictionary<string, int>();

            empty.ReadXml(reader);
            // The second read finds its valuepair only if the first read moved past the
            // self-closing element.
            full.ReadXml(reader);

            Assert.Empty(empty);
            Assert.Equal(2, full["band"]);
        }

        /// <summary>
        /// Only the number of hops counts for paging, so every hop is the same XO segment.
        /// </summary>
        private static SweepSegmentInfo Segment(int index, int hops)
        {
            SweepSegmentInfo segment = new SweepSegmentInfo();
            segment.Index = index;
            for (int i = 0; i < hops; i++)
                segment.LOSegments.Add(new DDSSynthLODataAcqSegment(1, 0, 1, 0, LOMode.XO));
            return segment;
        }

        [Fact]
        public void SegmentThatOverflowsAPageOpensTheNextPageWithItsHops()
        {
            // Page size 4: 3 hops fit, the next segment's 3 hops open a second page.
            SweepSegmentInfo[] segments = { Segment(0, 3), Segment(1, 3) };
            Type pages = typeof(VWCarrierHopRam).GetNestedType("HopRamPageManager", BindingFlags.NonPublic);
            // The nested type is not public, but it is created through a public instance
            // constructor that takes the segments and the page size.
            object manager = Activator.CreateInstance(pages, BindingFlags.Instance | BindingFlags.Public, null,
                new object[] { segments, 4 }, null);

            object page = pages.GetMethod("SetCurrentPage").Invoke(manager, new object[] { segments[1] });
            Assert.Equal(Tuple.Create(1, 1), page);
        }
    }
}
