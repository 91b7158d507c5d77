/*
 * Holds the settings for constructing the analyzer hardware: model family and name, serial number,
 * PCI and device addresses, and the option codes and flags. The field initializers give the
 * defaults. Deserialize reloads them from the XML file named by FileName, where XmlSerializer maps
 * elements to the public fields by name. It reads a new instance and copies its fields into this
 * one, so existing references see the new values.
 */
using System.IO;
using System.Xml.Serialization;
using ObreTra.Communication;

namespace ObreTra.Device.CPAAnalyzer
{
    /// <summary>
    /// How the analyzer's hardware is constructed: read from PhysicsTestConfig.xml (XML of this
    /// class's public fields) when that file is there; the defaults below otherwise.
    /// </summary>
    public class ConstructHadsConfig
    {
        /// <summary>
        /// XmlIgnore keeps the path out of the XML, and Deserialize skips it when copying, so the
        /// path survives a reload.
        /// </summary>
        [XmlIgnore]
        public string FileName;

        public bool ShowConfigDialogAtStartup;
        public bool ShowConfigSelectionDialogAtStartup;
        public bool ExitNow;
        public int NumberOfConfigurations = 1;

        public ModelNumber ProductFamilyMember = ModelNumber.CPA;
        public string Model = "Genova";
        public string SerialNumber = "";
        public ushort PciAddress;
        public ushort DeviceAddress;

        /// <summary>Option codes given as text; an empty text adds none.</summary>
        public string option = "";
        public string optEPn = "";
        /// <summary>
        /// Each opt flag is stored under its own field name in the XML and stays false when the
        /// file leaves it out.
        /// </summary>
        public bool opt107;
        public bool optALB;
        public bool optB1A;
        public bool optB1G;
        public bool optB1X;
        public bool optB1Y;
        public bool optB25;
        public bool optB2X;
        public bool optB40;
        public bool optB5X;
        public bool optB85;
        public bool optBBA;
        public bool optCRW;
        public bool optD25;
        public bool optDCF;
        public bool optDP2;
        public bool optDP4;
        public bool optEA3;
        public bool optEDC;
        public bool optEXM;
        public bool optFP1;
        public bool optFP2;
        public bool optFS1;
        public bool optFS2;
        public bool optFSA;
        public bool optFT1;
        public bool optFT2;
        public bool optH1G;
        public bool optLNA;
        public bool optLNP;
        public bool optMPA;
        public bool optMPB;
        public bool optNF2;
        public bool optP03;
        public bool optP04;
        public bool optP06;
        public bool optP07;
        public bool optP08;
        public bool optP13;
        public bool optP14;
        public bool optP26;
        public bool optP32;
        public bool optP40;
        public bool optP43;
        public bool optP44;
        public bool optP50;
        public bool optPAA;
        public bool optPB1;
        public bool optPB2;
        public bool optR13;
        public bool optRB1;
        public bool optRBE;
        public bool optRT1;
        public bool optRT2;
        public bool optS40;
        public bool optWF1;
        public bool optWT1;
        public bool optWT2;

        /// <summary>
        /// Replaces every field with the values in FileName.
        /// </summary>
        public void Deserialize()
        {
            ConstructHadsConfig read;
            // A missing file or malformed XML throws here, before any field is copied, so the
            // object keeps its earlier values.
            using (var stream = File.OpenRead(FileName))
            {
                // XmlSerializer builds read through the field initializers, so an element missing
                // from the file copies in the default; for example, NumberOfConfigurations stays
                // 1.
                read = (ConstructHadsConfig)new XmlSerializer(typeof(ConstructHadsConfig)).Deserialize(stream);
            }
            // GetFields returns the public fields, and this class has no static ones, so every
            // setting is copied; a field added later is picked up without changing this loop.
            foreach (var field in typeof(ConstructHadsConfig).GetFields())
            {
                if (field.Name != nameof(FileName)) field.SetValue(this, field.GetValue(read));
            }
        }
    }
}
