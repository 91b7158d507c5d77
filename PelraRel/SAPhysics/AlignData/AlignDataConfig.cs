/*
 * Reads database settings from the DBAccess section of Basicsconfig\systemInfo.config under the
 * application base directory. It builds the database name by appending the model serial number to
 * the configured base name.
 */
using PelraRel.Physics;
using System;
using System.Linq;
using System.Xml.Linq;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.AlignData
{
    public class AlignDataConfig
    {
        public static string GetDataBaseAttr(string strAttr)
        {

            string strExePath = AppDomain.CurrentDomain.BaseDirectory;
            strExePath += @"\Basicsconfig\systemInfo.config";

            XDocument xDoc = XDocument.Load(strExePath);

            // The first configuration element with a DBAccess child decides the result. If the
            // named child or its value attribute is missing, the code throws instead of returning
            // empty.
            var elements = xDoc.Descendants("configuration").Select(device => device);

            foreach (var element in elements)
            {
                XElement DBAccess = element.Element("DBAccess");
                if (DBAccess != null)
                {
                    XElement xelemDataBase = DBAccess.Element(strAttr);
                    return xelemDataBase.Attribute("value").Value;
                }
            }
            // Returns empty only when no configuration element has a DBAccess child.
            return "";
        }

        public static string GetDataBaseName()
        {
            string serialNumber = PelraRel.Physics.PhysicsModelFamilyConverter.Instance.GetModelSerialNumber();
            string dbName = GetDataBaseAttr("dataBase");
            // For example, a base name of PhysDB with serial A17 gives PhysDB_A17. A null or empty
            // serial leaves PhysDB.
            return  string.IsNullOrEmpty(serialNumber) ? dbName : dbName + "_" + serialNumber;
        }
    }
}
