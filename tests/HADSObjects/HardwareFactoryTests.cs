/*
 * Writes a small hardware description into a fresh temporary directory and points the cached
 * HardwarePath registry value at it. The description is a PhysicsHdw file for model TestModel, a
 * key definition file under KeyXml, and empty devices and discovery files. Each test then runs
 * HardwareFactory.Build on the shared factory instance and reads the logical hardware objects held
 * by the factory's HardwareManager. WriteDescription has to run before Build, because the factory
 * takes its directory from the RegistryAccess cache. The finally blocks set the path back to null
 * so the next test in the collection starts without it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using HADS;
using PelraRel.Physics;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// Tests in this xUnit collection run one after another, since the factory, its HardwareManager
    /// and the RegistryAccess singleton are shared by the whole process.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HardwareFactoryTests
    {
        // The hardware description: no hardware manager settings, two keys. "Base" holds for
        // every model; "OtherModel" only for model X9999.
        private const string PhysicsHdw =
            "<Physics><HardwareManager />" +
            "<Keys>" +
            "<Key><Name>Base</Name><DefinitionFile>Base.xml</DefinitionFile></Key>" +
            "<Key><Name>OtherModel</Name><Model>X9999</Model><DefinitionFile>Base.xml</DefinitionFile></Key>" +
            "</Keys></Physics>";

        /// <summary>
        /// Each child of HardwareBuilder is named after a key and lists the objects that key
        /// builds. Base yields a FecSpecs named FecSpecs with MaxPreselectorCurrent 1250;
        /// OtherModel yields a second FecSpecs that must not appear for TestModel.
        /// </summary>
        private const string KeyDefinitions =
            "<HardwareBuilder>" +
            "<Base><FecSpecs><Name>FecSpecs</Name><MaxPreselectorCurrent>1250</MaxPreselectorCurrent></FecSpecs></Base>" +
            "<OtherModel><FecSpecs><Name>FecSpecsOther</Name></FecSpecs></OtherModel>" +
            "</HardwareBuilder>";

        /// <summary>The factory reads its directory from the HardwarePath registry value, cached by RegistryAccess: a fresh cache holds it.</summary>
        private static void SetHardwarePath(string value)
        {
            RegistryAccess access = new RegistryAccess();
            Hashtable values = new Hashtable();
            if (value != null)
                values["HardwarePath"] = value;
            // The new instance's key table holds only HardwarePath, or nothing at all when value
            // is null.
            typeof(RegistryAccess).GetField("m_saPhysicsRegKeys", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(access, values);
            // Installing the instance as the static singleton makes every later RegistryAccess
            // lookup, including the factory's, see this table.
            typeof(RegistryAccess).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, access);
        }

        /// <summary>Writes the hardware description into a fresh directory and points HardwarePath at it.</summary>
        private static string WriteDescription(string keyDefinitions)
        {
            // The trailing separator matters because the paths below are joined by plain
            // concatenation; the GUID in N format keeps each run's directory apart.
            string dir = Path.Combine(Path.GetTempPath(), "HardwareFactory026_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir + "KeyXml");
            File.WriteAllText(dir + "PhysicsHdw.TestModel.xml", PhysicsHdw);
            // The factory loads m_Path + @"KeyXml\Base.xml"; XmlDocument.Load reads it as a URI, so under Mono it opens KeyXml/Base.xml.
            File.WriteAllText(Path.Combine(dir + "KeyXml", "Base.xml"), keyDefinitions);
            File.WriteAllText(dir + "devices.TestModel.xml", "<devices />");
            File.WriteAllText(dir + "GenovaHardwareDiscoveryManager.xml", "<GenovaHardwareDiscoveryManager />");
            SetHardwarePath(dir);
            return dir;
        }

        [Fact]
        public void BuildConstructsTheObjectsOfTheKeysThatHoldForTheModel()
        {
            string dir = WriteDescription(KeyDefinitions);
            try
            {
                HardwareFactory factory = HardwareFactory.Instance;
                // TestModel selects PhysicsHdw.TestModel.xml, and 526 is the only installed
                // option.
                factory.Build(dir, "CPA", "TestModel", new[] { "526" }, new List<ConstructionSpecifier>(), 0);

                List<LogicalMeasHW> built = factory.HardwareManager.LogicalHardwareObjects.ToList();
                // Single shows that the OtherModel key, which holds only for X9999, built nothing.
                FecSpecs fecSpecs = Assert.IsType<FecSpecs>(Assert.Single(built));
                Assert.Equal("FecSpecs", fecSpecs.Name);
                // The text 1250 from Base.xml comes back as the double 1250.0.
                Assert.Equal(1250.0, fecSpecs.MaxPreselectorCurrent);
                Assert.True(factory.HardwareManager.HardwareVerified);
            }
            finally
            {
                SetHardwarePath(null);
            }
        }

        [Fact]
        public void BuildConstructsTheHadsHardwareObjectsTheDescriptionNames()
        {
            string dir = WriteDescription(
                "<HardwareBuilder><Base>" +
                "<ScarletAttenuator><Name>InputAtten</Name></ScarletAttenuator>" +
                "<MultiplierFilter><Name>MultFilter</Name></MultiplierFilter>" +
                "<SecondLO><Name>SecondLO</Name></SecondLO>" +
                "<OverloadDetector><Name>AdcOverload</Name></OverloadDetector>" +
                "<RFPreselInputControlRev3><Name>PreselInput</Name></RFPreselInputControlRev3>" +
                "</Base></HardwareBuilder>");
            try
            {
                HardwareFactory factory = HardwareFactory.Instance;
                factory.Build(dir, "CPA", "TestModel", new[] { "526" }, new List<ConstructionSpecifier>(), 0);

                // ToDictionary throws on a repeated Name, so each object in the description needs
                // its own name.
                Dictionary<string, LogicalMeasHW> built = factory.HardwareManager.LogicalHardwareObjects.ToDictionary(o => o.Name);
                Assert.IsType<ScarletAttenuator>(built["InputAtten"]);
                Assert.IsType<MultiplierFilter>(built["MultFilter"]);
                Assert.IsType<SecondLO>(built["SecondLO"]);
                Assert.IsType<HADS.SigAcq.OverloadDetector>(built["AdcOverload"]);
                Assert.IsType<RFPreselInputControlRev3>(built["PreselInput"]);
            }
            finally
            {
                SetHardwarePath(null);
            }
        }
    }
}
