/*
 * Checks that a SegmentedCaptureTagBuffer survives two round trips: its ToString text parsed line
 * by line, and BinaryFormatter serialization. The copies must compare equal after each trip and
 * unequal once EndSample changes.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PelraRel.SAPhysics.IQPairs;
using Xunit;

namespace Tests.IQPairs
{
    public class SegmentedCaptureTagBufferTests
    {
        [Fact]
        public void TagTextAndSerializedFormReadBackToAnEqualTag()
        {
            // TriggerTime lies past the Int32 range, so it has to round-trip as a 64-bit value.
            var tag = new SegmentedCaptureTagBuffer { StartSample = 10, EndSample = 500, TriggerTime = 123456789012, AveragePower = -12.5 };

            var parsed = new SegmentedCaptureTagBuffer();
            foreach (string line in tag.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each line has the form name=value, and its two halves go to
                // ParsePropertyFromString.
                string[] pair = line.Split('=');
                parsed.ParsePropertyFromString(pair[0], pair[1]);
            }
            Assert.True(parsed == tag);

            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, tag);
            stream.Position = 0;
            var copy = (SegmentedCaptureTagBuffer)new BinaryFormatter().Deserialize(stream);
            Assert.Equal(tag, copy);
            copy.EndSample = 501;
            Assert.True(copy != tag);
        }
    }
}
