/*
 * Builds SCPI command text for a floating point setting that is picked by an index name read from
 * the XML "index" attribute. Init rejects a blank or missing name, and PrepareCommandString puts
 * that name after the base command text, with "? " in front for a query and a trailing comma for a
 * set.
 */
using System;
using System.Text;

namespace HwMgr.Addresses.Usb {
    using Devices;

    /// <summary>
    /// This address type refers to a SCPI command which uses indexed floating point values.
    /// </summary>
    [XmlType("InstrumentUsbScpiIndexedFloatingPt")]
    public class InstrumentUsbScpiIndexedFloatingPtAddress : InstrumentUsbScpiFloatingPtAddress {

        public InstrumentUsbScpiIndexedFloatingPtAddress(HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        [XmlProperty("index")]
        public string IndexName { get; set; }

        public override void Init() {
            if(String.IsNullOrWhiteSpace(IndexName)) {
                throw new HardwareManagerException(GetType()?.ToString() + ": No index name defined for address");
            }
        }

        protected override StringBuilder PrepareCommandString(bool isQuery) {
            // The base always builds the non-query form here, whatever isQuery is, so the "?" for
            // a query is added only on the next lines.
            StringBuilder cmdString = base.PrepareCommandString(false);
            if(isQuery) {
                cmdString.Append("? " + IndexName);
            }
            else {
                cmdString.Append(' ' + IndexName + ",");
            }

            return cmdString;
        }
    }
}
