using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// SoftwarePreselectionPolicy class manages the software preselection for the given frequency range and 
    /// resolution bandwidth. It returns a list of possible preselector states to be used for a given measurment.
    /// </summary>
    public class SoftwarePreselectionPolicy: LogicalMeasHW
    {
        #region Enums
        /// <summary>
        /// SoftwarePreselectionStateEnum enumeration defines the different preselector states that can be used by 
        /// software tuned preselectors.
        /// </summary>
        public enum SoftwarePreselectionStateEnum
        {
            /// <summary>
            /// Normal setting that is used when no mixer harmonics are expected
            /// </summary>
            Normal,

            /// <summary>
            /// Is used when the alternate mix is used
            /// </summary>
            AlternateMix,
            /// <summary>
            /// Is used when the ,mix with IF=322.5 is to be used
            /// </summary>
            Mix322_5,
            /// <summary>
            /// Is used when the RF is in main band and mix with IF=9922.5 is to be used
            /// </summary>
            Mix9922_5,
            /// <summary>
            /// IFShift will be used when  the RF is in a UWB where an LO and IF are filled simultaneously, therefore preselector state can be different than the main band.
            /// </summary>
            IFShift
        }

        /// <summary>
        /// Enum to specify the preselector bandwidth.
        /// </summary>
        public enum SoftwarePreselectionBandwidthEnum
        {
            NarrowBW,
            WideBW,
            NormalBw = NarrowBW, WideBw = WideBW, // names SignalPathRole uses
        }

        /// <summary>
        /// Enum to specify the preselector algorithm.
        /// </summary>
        public enum SoftwarePreselectionAlgorithmEnum
        {
            MinSelect,
            NoiseBias,
        }
        #endregion

        #region Private Member Variables

        /// <summary>
        /// Stays null if construction of the factory fails, in which case Bind throws when it
        /// dereferences it.
        /// </summary>
        private RequirementsFactory m_Requirements;

        private List<SoftwarePreselectionBand> m_Bands;

        private double m_SigmaFactor;
        #endregion

        #region Public Interface
        /// <summary>
        /// Gets or sets the RMS noise SigmaFactor which defaults to 99.7 % confidence
        /// </summary>
        /// <value>The SigmaFactor to use, default is 99.7% confidence</value>
        public double SigmaFactor
        {
            get
            {
                return m_SigmaFactor;
            }
            set
            {
                m_SigmaFactor = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SoftwarePreselectionPolicy()
        {
            // set for 99.7% confidence (Normal distribution)
            // convert to RMW with 3 * 2^.5
            m_SigmaFactor = 3.0 * Math.Sqrt(2);
            // The Genova software preselection manager is stored in a xml file
            try
            {
                m_Requirements = new RequirementsFactory("SoftwarePreselection");
                m_Requirements.Build();
            }
            catch
            {
                // Failure is only reported; the object is still built, and m_Bands stays an empty
                // list.
                insertError(ReportEnumType.ReportFile, "Can't open GenovaSoftwarePreselectionManager.xml");
            }

            m_Bands = new List<SoftwarePreselectionBand>();
        }


        /// <summary>
        /// Used to read the policies from the xml file
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Must run before FindBand, since m_Bands is filled only here from requirements
            // matching the detected hardware, family and options.
            m_Requirements.Bind(hwMgr.GetHardwareTypesAsStrings(), hwMgr.GetHardwareNames(), PathModelOptions.Instance.ProductFamily, PathModelOptions.Instance.Options);
            ArrayList validRequirements = m_Requirements.GetValidRequirements();

            // Each Bind appends to m_Bands without clearing it, so binding twice adds duplicate
            // bands.
            ParsePolicies(validRequirements);
        }
        /// <summary>
        /// Find the band of interest
        /// </summary>
        /// <param name="bandEnum"></param>
        /// <param name="bandwidth"></param>
        /// <returns></returns>
        public SoftwarePreselectionBand FindBand(MixFreqBandRouteSelectEnum bandEnum, SoftwarePreselectionBandwidthEnum bandwidth)
        {
            // Returns the first match in file order, or null when no band has that route and
            // bandwidth.
            return m_Bands.Find(t => t.RFBand == bandEnum && t.PreselectorBandwidth == bandwidth);
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Reads the preselection bands of the valid requirements from the xml file.
        /// </summary>
        /// <param name="requirementList"></param>
        private void ParsePolicies(ArrayList requirementList)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from fetching external resources such as DTDs
            // while loading.
            doc.XmlResolver = null;
            // load the config file
            doc.Load(PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetInstallAlignDataPath() + "..\\GenovaSoftwarePreselectionManager.xml");

            XmlNode rootNode = doc.DocumentElement;
            // first node list specifies the requirement
            XmlNodeList nodeList1 = rootNode.SelectNodes("SoftwarePreselection");

            Type t = typeof(SoftwarePreselectionBand);
            XmlSerializer serializer = new XmlSerializer(t);

            for (int i = 0; i < nodeList1.Count; i++)
            {
                XmlNode currentNode1 = nodeList1[i];
                XmlElement category = currentNode1 as XmlElement;
                string levelName = category.GetAttribute("name");

                // GetAttribute returns an empty string, not null, when the attribute is missing,
                // so unnamed entries reach the loop and simply match no requirement.
                if (levelName != null)
                {
                    foreach (GeneralRequirement req in requirementList)
                    {
                        if (req.Name.Equals(levelName))
                        {
                            XmlNodeList childNodes = currentNode1.SelectNodes("SoftwarePreselectionBand");

                            // class is mostly single threaded, each instance has its own serializer
                            foreach (XmlNode childNode in childNodes)
                            {
                                // A child that does not deserialize into a band yields null, which
                                // is still added to m_Bands.
                                SoftwarePreselectionBand currentNode = serializer.Deserialize(new XmlNodeReader(childNode)) as SoftwarePreselectionBand;
                                m_Bands.Add(currentNode);
                            }
                            // Stops after the first matching requirement so one XML section is
                            // loaded once even if several requirements share its name.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SoftwarePreselectionBand defines for a particular RF frequency band, software preselection bandwidth, the frequency range where the band lock component settings are to be sent.
        /// </summary>
        public class SoftwarePreselectionBand
        {
            /// <summary>
            /// Gets or sets the rf band.
            /// </summary>
            /// <value>The rf band.</value>
            public MixFreqBandRouteSelectEnum RFBand { get; set; }

            /// <summary>
            /// Gets or sets the start freq.
            /// </summary>
            /// <value>The start freq.</value>
            public Double StartFrequency { get; set; }

            /// <summary>
            /// Gets or sets the stop freq.
            /// </summary>
            /// <value>The stop freq.</value>
            public Double StopFrequency { get; set; }

            /// <summary>
            /// Gets or sets the ignore preselector.
            /// </summary>
            /// <value>The ignore preselector.</value>
            public bool IgnorePreselector { get; set; }

            /// <summary>
            /// Gets or sets the preselector bandwidth.
            /// </summary>
            /// <value>The preselector bandwidth.</value>
            public SoftwarePreselectionBandwidthEnum PreselectorBandwidth { get; set; }

            /// <summary>
            /// Gets or sets the preselection algorithm.
            /// </summary>
            /// <value>The preselection algorithm.</value>
            public SoftwarePreselectionAlgorithmEnum PreselectionAlgorithm { get; set; }

            /// <summary>
            /// Used for algorithms to select the fewest or most preferred hardware states.
            /// </summary>
            /// <value>The list of states or preferences for releases that are not MinSelect</value>
            [XmlArray("PreselectionList")]
            [XmlArrayItem("PreselectionState")]
            public List<SoftwarePreselectionStateEnum> PreselectionList { get; set; }
        }
        #endregion
    }
}
