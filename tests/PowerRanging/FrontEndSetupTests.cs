/*
 * Checks that front-end setups round-trip through their text form and through BinaryFormatter. It
 * also checks how IFrontEndSetup.Parse treats compact text, empty text, and unknown or missing
 * types.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PelraRel.SAPhysics.PowerRanging;
using Xunit;

namespace Tests.PowerRanging
{
    public class FrontEndSetupTests
    {
        [Fact]
        public void ManualSetupTextParsesBackToAnEqualSetup()
        {
            var setup = new ManualFrontEndSetup();
            setup.SetFrequency(1.5e9);
            setup.SetInputPower(-10);
            setup.SetFrontEndGain(3);
            setup.SetRangingMode(PowerRangingMode.Manual);

            // The ToString output, parsed back, must give a setup of the same type that is equal
            // and has the same hash code.
            var parsed = IFrontEndSetup.Parse(setup.ToString());

            Assert.IsType<ManualFrontEndSetup>(parsed);
            Assert.Equal(setup, parsed);
            Assert.Equal(setup.GetHashCode(), parsed.GetHashCode());
        }

        [Fact]
        public void CompactTextIsAcceptedAndUnknownOrMissingTypesAreRejected()
        {
            // The compact form uses & between name and value and | between entries, instead of =
            // and line breaks.
            var parsed = IFrontEndSetup.Parse("Type&PelraRel.SAPhysics.PowerRanging.ManualFrontEndSetup|Frequency&2000|RangingMode&NoiseFloor");
            Assert.Equal(2000.0, parsed.Frequency);
            Assert.Equal(PowerRangingMode.NoiseFloor, parsed.RangingMode);

            // Empty text gives null. Text naming an unknown type, or naming no Type at all, throws
            // ArgumentException, and the first message includes the type name.
            Assert.Null(IFrontEndSetup.Parse(""));
            var unknown = Assert.Throws<ArgumentException>(() => IFrontEndSetup.Parse("Type=Nope" + Environment.NewLine + "Frequency=1"));
            Assert.Contains("Nope", unknown.Message);
            Assert.Throws<ArgumentException>(() => IFrontEndSetup.Parse("Frequency=1"));
        }

        [Fact]
        public void ModularSetupSurvivesBinarySerializationWithItsCorrectionIds()
        {
            var setup = (ModularFrontEndSetup)IFrontEndSetup.Parse(
                "Type=PelraRel.SAPhysics.PowerRanging.ModularFrontEndSetup" + Environment.NewLine + "Frequency=3000"
                + Environment.NewLine + "ExtAmpCorIDs=A,,B");
            var formatter = new BinaryFormatter();
            var wire = new MemoryStream();

            formatter.Serialize(wire, setup);
            wire.Position = 0;
            var copy = (ModularFrontEndSetup)formatter.Deserialize(wire);

            Assert.Equal(setup, copy);
            Assert.Equal(3000.0, copy.Frequency);
            // The empty middle entry of A,,B comes back as null, and stays null after
            // deserialization.
            Assert.Equal(new[] { "A", null, "B" }, copy.ExtAmpCorIDs);
        }
    }
}
