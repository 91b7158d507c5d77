/*
 * Generates both description files from KeyTable. Each row adds a Key with its extra condition to
 * PhysicsHdw.TestModel.xml, and an element in Base.xml that builds one object of the row's type
 * named after the key. Build runs for model TestModel with only option 526 installed, and the
 * sorted names of the built objects show which keys held. The finally block clears HardwarePath
 * again for the rest of the shared collection.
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
    /// The Options and RequiresKey expressions of the keys decide which hardware objects
    /// HardwareFactory.Build constructs ("+" and, "|" or).
    /// </summary>
    [Collection("Shared hardware state")]
    public class KeyLogicTests
    {
        // "Base" always holds, "Missing" only for model X9999. Each key builds one object named
        // after it.
        private static readonly string[][] KeyTable =
        {
            new[] { "Base", "", "ScarletAttenuator" },
            new[] { "Missing", "<Model>X9999</Model>", "MultiplierFilter" },
            // Option 5260 is not installed; only 526 is.
            new[] { "PrefixOption", "<Options>526+5260</Options>", "SecondLO" },
            // (Missing) | (Base + Missing): neither branch holds.
            new[] { "OrAnd", "<RequiresKey>Missing|Base+Missing</RequiresKey>", "OverloadDetector" },
            // (Base) | (Base + Missing): the first branch holds.
            new[] { "FirstBranch", "<RequiresKey>Base|Base+Missing</RequiresKey>", "RFPreselInputControlRev3" },
        };

        /// <summary>
        /// Puts a fresh RegistryAccess in place as the singleton, with a key table holding only
        /// HardwarePath, or nothing when value is null; Build reads its directory from there.
        /// </summary>
        private static void SetHardwarePath(string value)
        {
            RegistryAccess access = new RegistryAccess();
            Hashtable values = new Hashtable();
            if (value != null)
                values["HardwarePath"] = value;
            typeof(RegistryAccess).GetField("m_saPhysicsRegKeys", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(access, values);
            typeof(RegistryAccess).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, access);
        }

        [Fact]
        public void BuildConstructsOnlyTheKeysWhoseOptionsAndRequiredKeysHold()
        {
            string dir = Path.Combine(Path.GetTempPath(), "KeyLogic026_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir + "KeyXml");
            // For the Missing row this gives a Key named Missing with a Model of X9999 and
            // Base.xml as its definition file.
            File.WriteAllText(dir + "PhysicsHdw.TestModel.xml", "<Physics><HardwareManager /><Keys>" +
                string.Concat(KeyTable.Select(k => "<Key><Name>" + k[0] + "</Name>" + k[1] + "<DefinitionFile>Base.xml</DefinitionFile></Key>")) +
                "</Keys></Physics>");
            // For the Base row this gives a Base element holding one ScarletAttenuator named Base.
            File.WriteAllText(Path.Combine(dir + "KeyXml", "Base.xml"), "<HardwareBuilder>" +
                string.Concat(KeyTable.Select(k => "<" + k[0] + "><" + k[2] + "><Name>" + k[0] + "</Name></" + k[2] + "></" + k[0] + ">")) +
                "</HardwareBuilder>");
            File.WriteAllText(dir + "devices.TestModel.xml", "<devices />");
            File.WriteAllText(dir + "GenovaHardwareDiscoveryManager.xml", "<GenovaHardwareDiscoveryManager />");
            SetHardwarePath(dir);
            try
            {
                HardwareFactory factory = HardwareFactory.Instance;
                factory.Build(dir, "CPA", "TestModel", new[] { "526" }, new List<ConstructionSpecifier>(), 0);

                // Sorting the names keeps the assertion independent of the order in which Build
                // constructs objects.
                string[] built = factory.HardwareManager.LogicalHardwareObjects.Select(o => o.Name).OrderBy(n => n).ToArray();
                // Missing fails its model check, PrefixOption needs the absent option 5260, OrAnd
                // needs Missing on both branches, and FirstBranch holds through Base alone.
                Assert.Equal(new[] { "Base", "FirstBranch" }, built);
            }
            finally
            {
                SetHardwarePath(null);
            }
        }
    }
}
