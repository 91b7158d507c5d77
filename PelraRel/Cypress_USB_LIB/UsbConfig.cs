/*
 * Reads Basicsconfig\systemInfo.config under the application base directory each time UsbIndex is
 * read. The first configuration element with a usbInfo child supplies the value attribute of that
 * child's index element, which is parsed as an int. If no such element is found, the result is -1.
 */
using System.Linq;
using System.Xml.Linq;

namespace Cypress_USB_LIB
{
    public class UsbConfig
    {
        public static int UsbIndex
        {
            get
            {
                var _path = System.AppDomain.CurrentDomain.BaseDirectory;
                _path += "\\Basicsconfig\\systemInfo.config";
                XDocument _doc = XDocument.Load(_path);
                var xDoc = from device in _doc.Descendants("configuration") select device;

                foreach (XElement xe in xDoc)
                {
                    if (xe.Element("usbInfo") != null)
                    {
                        var _elem = xe.Element("usbInfo");

                        string _value = _elem.Element("index").Attribute("value").Value;
                        return System.Convert.ToInt32(_value);
                    }
                }
                return -1;
            }
        }
    }
}
