/*
 * Loads algorithm requirements from an XML manager file, validating against a matching schema when
 * that file exists, and then evaluates them against the hardware present. Build must run first. It
 * turns each element named by the title into a GeneralRequirement through an overridable factory
 * method. Bind then checks every requirement against hardware types, names, model and options, and
 * records for each algorithm name whether any of its requirements passed. GetAlgorithmList and
 * GetValidRequirements report the results of the last Bind. Derived classes can handle extra
 * elements through the two virtual hooks.
 */
namespace PelraRel.Physics
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Xml;
    using System.Xml.Schema;
    using System.Collections.Generic;

    public class RequirementsFactory : MarshalByRefObject
    {

        private string m_SchemaFileName;
        /// <summary>
        /// Used when the registry has no install path. It ends with a backslash so that file names
        /// can be appended to it directly.
        /// </summary>
        private const string m_DeveloperDir = "..\\..\\..\\..\\..\\SAHardwareControl\\etc\\";
        private string m_ManagerFileName;
        private string m_Title;
        List<GeneralRequirement> m_Requirements = new List<GeneralRequirement>();

        Dictionary<string, bool> m_AlgorithmValidity = new Dictionary<string, bool>();

        public RequirementsFactory(string title)
        {
            m_Title = title;
            // For the title "Drone", these become GenovaDroneManager.xsd and
            // GenovaDroneManager.xml.
            m_SchemaFileName = "Genova" + title + "Manager.xsd";
            m_ManagerFileName = "Genova" + title + "Manager.xml";
        }

        private string GetRelativeHadsPath()
        {
            return Path.GetFullPath(Environment.CurrentDirectory + m_DeveloperDir);
        }

        private string InstallHardwarePath()
        {
            string result;
            try
            {
                // A null or empty value, or any exception while reading it, falls back to the
                // relative path. File names are appended to the result by plain concatenation, so
                // a registry value needs a trailing separator.
                result = RegistryAccess.Instance.GetStringSAPhysicsRegistryValue("HardwarePath");
                if (result == null || result == String.Empty)
                {
                    result = GetRelativeHadsPath();
                }
            }
            catch
            {
                result = GetRelativeHadsPath();
            }

            return result;
        }

        private void ValidationError(object sender, ValidationEventArgs args)
        {
            // Schema errors and warnings are both reported under the hardware setup category,
            // differing only in severity. Because a handler is attached, validation problems do
            // not stop the reader.
            if (args.Severity == XmlSeverityType.Error)
            {
                HadsErrorBuilder.Instance.insertError(ReportEnumType.HARDWARE_SETUP_ERROR, args.Message);
            }
            else // XmlSeverityType.Warning
            {
                HadsErrorBuilder.Instance.insertWarning(ReportEnumType.HARDWARE_SETUP_ERROR, args.Message);
            }
        }

        public void Build()
        {
            string hardwarePath = InstallHardwarePath();
            string fileName = hardwarePath + m_ManagerFileName;

            XmlReaderSettings rs = new XmlReaderSettings();
            // Without the schema file, no validation is done. Any failure while configuring the
            // schema is swallowed, and whatever settings were applied before it remain in place.
            if (File.Exists(hardwarePath + m_SchemaFileName))
            {
                try
                {
                    rs.DtdProcessing = DtdProcessing.Ignore;
                    rs.ValidationType = ValidationType.Schema;
                    rs.ValidationFlags = XmlSchemaValidationFlags.AllowXmlAttributes;
                    rs.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    rs.ValidationEventHandler += new ValidationEventHandler(this.ValidationError);
                    rs.Schemas.Add("http://tempuri.org/" + m_SchemaFileName, hardwarePath + m_SchemaFileName);
                }
                catch
                { }
            }
            XmlReader reqXMLReader = XmlReader.Create(fileName, rs);

            // Local variables to keep track of the material

            String strType = "";
            String strTypeName = "";
            String sRequirement = "";
            String strAlgName = "";
            String strFamily = "";
            String strOptions = "";

            String customRequires = null;

            Hashtable typeMap = new Hashtable();

            bool consumed = false;
            // ReadInnerXml already moves the reader to the node after the element. Setting
            // consumed skips one Read so that node is handled instead of lost.
            while (consumed || reqXMLReader.Read())
            {
                consumed = false;
                switch (reqXMLReader.NodeType)
                {
                    case XmlNodeType.Element:

                        int limit = reqXMLReader.AttributeCount;

                        // Names are compared case-sensitively, so "Type" (one type-map entry) and
                        // "type" (that entry's value) are different elements.
                        if (String.Compare(reqXMLReader.Name, m_Title) == 0)
                        {
                            // if each requirements factory build() function
                            // doesn't use a separate copy of the ReqReaders then
                            // the typemap needs to be created for each, else you end up
                            // writing your typemaps into the base class, which causes trouble
                            typeMap = new Hashtable();
                            strAlgName = reqXMLReader.GetAttribute("name");
                            // These are reset so that an algorithm lacking Family, Requires, type
                            // or Options gets null rather than the previous algorithm's value.
                            strFamily = null;
                            sRequirement = null;
                            strTypeName = null;
                            strOptions = null;
                            customRequires = null;
                        }
                        else if (String.Compare(reqXMLReader.Name, "Type") == 0)
                        {
                            // name and type are both required attributes
                            strType = reqXMLReader.GetAttribute("name");
                        }
                        else if (String.Compare(reqXMLReader.Name, "Requires") == 0)
                        {
                            customRequires = reqXMLReader.GetAttribute("CustomVerifier");
                            // The inner XML keeps any markup inside the element as raw text in the
                            // requirement string.
                            sRequirement = reqXMLReader.ReadInnerXml();
                            consumed = true;
                        }
                        else if (String.Compare(reqXMLReader.Name, "Family") == 0)
                        {
                            strFamily = reqXMLReader.ReadInnerXml();
                            consumed = true;
                        }
                        else if (String.Compare(reqXMLReader.Name, "type") == 0)
                        {
                            strTypeName = reqXMLReader.ReadInnerXml();
                            consumed = true;
                        }
                        else if (String.Compare(reqXMLReader.Name, "Options") == 0)
                        {
                            strOptions = reqXMLReader.ReadInnerXml();
                            consumed = true;
                        }
                        else
                        {
                            NewXmlElement(reqXMLReader);
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (String.Compare(reqXMLReader.Name, m_Title) == 0)
                        {
                            // One requirement is created per closing title element, from whatever
                            // values were gathered since its opening tag.
                            m_Requirements.Add(NewGeneralRequirement(strAlgName, sRequirement, customRequires, strFamily, strOptions, typeMap));
                        }
                        else if (String.Compare(reqXMLReader.Name, "Type") == 0)
                        {
                            // Pairs the name from the opening Type tag with the text of its inner
                            // type element. A repeated Type name within one algorithm makes Add
                            // throw, which ends Build.
                            typeMap.Add(strType, strTypeName);
                        }
                        else
                        {
                            NewXmlEndElement(reqXMLReader);
                        }
                        break;

                } // switch


            } // while more xml

        }   // Build (Drone)

        public void Bind(string[] hardwareTypesAsStrings, string[] hwNames, string model, string[] options)
        {
            // Results from any earlier Bind are dropped first.
            m_AlgorithmValidity.Clear();

            foreach (GeneralRequirement req in m_Requirements)
            {
                req.CheckRequirements(hardwareTypesAsStrings, hwNames, model, options, true);

                // Add in the algorithms
                bool valid;
                // Several requirements can share one name, and the name is valid if any of them
                // passes. For example, three entries named X with results false, true and false
                // leave X true.
                if (m_AlgorithmValidity.TryGetValue(req.Name, out valid))
                {
                    if (!valid && req.IsValid())
                    {
                        m_AlgorithmValidity[req.Name] = true;
                    }
                }
                else
                {
                    m_AlgorithmValidity.Add(req.Name, req.IsValid());
                }
            }
        }

        // Generic function to go return the list of all supported algorithms and whether or not they are compatible
        public Dictionary<String, bool> GetAlgorithmList()
        {
            // Returns the live dictionary, so a later Bind changes what a caller already holding
            // it sees.
            return m_AlgorithmValidity;
        }


        // This is a general function that returns all the rights algorithms.
        public ArrayList GetValidRequirements()
        {
            // Items keep the order of the manager file, and validity reflects each requirement's
            // last check.
            ArrayList sList = new ArrayList();

            foreach (GeneralRequirement req in m_Requirements)
            {
                if (req.IsValid())
                {
                    sList.Add(req);
                }
            }

            return sList;

        }


        /// <summary>
        /// Virtual function to creat a General Requirement from XML Tags
        /// This is if the extended or expanded requirement XML file
        /// is used. Special reqs can then be implemented.
        /// </summary>
        protected virtual void NewXmlElement(XmlReader reqXMLReader)
        {
            // Do nothing in the base class.
            return;
        }

        protected virtual void NewXmlEndElement(XmlReader reqXMLReader)
        {
            // Do nothing in the base class
            return;
        }


        /// <summary>
        /// Override this to create a derived requirement. The typeMap passed in holds the Type
        /// entries gathered for this one algorithm.
        /// </summary>
        protected virtual GeneralRequirement NewGeneralRequirement(String name, String requires,
            string customRequires, String family, String options, Hashtable typeMap)
        {
            return new GeneralRequirement(name, requires, customRequires, family, options, typeMap);
        }


    }
}
