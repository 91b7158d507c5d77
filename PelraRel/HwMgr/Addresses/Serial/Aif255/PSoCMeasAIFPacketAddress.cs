/*
 * Adds measurement reads to the PSoC register address through a measurement transport that also
 * receives a query index. Eight XML type names map to four endpoints, and the four Index names
 * also make a query index mandatory. The QueryIndex setter stores a value only after an Index name
 * has been applied, so SetAddressTypeString must run before the property is set. Init reports an
 * error when a required index is still missing.
 */
using System.Xml.Serialization;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    [XmlType("AIFPSoCMAMeas")]
    [XmlType("AIFPSoCMDMeas")]
    [XmlType("AIFPSoCAMeas")]
    [XmlType("AIFPSoCDMeas")]
    [XmlType("AIFPSoCMAMeasIndex")]
    [XmlType("AIFPSoCMDMeasIndex")]
    [XmlType("AIFPSoCAMeasIndex")]
    [XmlType("AIFPSoCDMeasIndex")]
    public class PSoCMeasAIFPacketAddress : PSoCRegisterAIFPacketAddress
    {
        protected bool m_RequireQueryIndex;
        protected int m_QueryIndex;
        /// <summary>
        /// Becomes true only when QueryIndex accepts an assignment.
        /// </summary>
        protected bool m_QueryIndexSet;

        public PSoCMeasAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_RequireQueryIndex = false;
            // -1 is the index passed to the transport when no index is required.
            m_QueryIndex = -1;
        }

        [XmlProperty("queryIndex")]
        public int QueryIndex
        {
            get
            {
                return m_QueryIndex;
            }
            set
            {
                // Assignments that arrive before an Index type name is applied are dropped,
                // leaving -1.
                if (m_RequireQueryIndex)
                {
                    m_QueryIndex = value;
                    m_QueryIndexSet = true;
                }
            }
        }

        public override void Init()
        {
            // This check runs before base.Init, so the error is reported before the command check
            // and transport setup.
            if (m_RequireQueryIndex)
            {
                if (!m_QueryIndexSet)
                {
                    HardwareManager.ReportError("PSocMeasAifPacketAddress: QueryIndex required, but not set");
                }
            }
            base.Init();
        }

        public override void SetAddressTypeString(string type)
        {
            // Overlays several addresses into the common subclass - preserve XML compatibility
            base.SetAddressTypeString(type);

            // The parent switch ignores these names, so the endpoint and the index requirement are
            // set only here.
            switch (type)
            {
                default:
                    // Ignore, it may be a higher parent class
                    break;
                case "AIFPSoCMAMeas":
                    m_DeviceEndpoint = 8;
                    break;
                case "AIFPSoCMDMeas":
                    m_DeviceEndpoint = 9;
                    break;
                case "AIFPSoCAMeas":
                    m_DeviceEndpoint = 3;
                    break;
                case "AIFPSoCDMeas":
                    m_DeviceEndpoint = 2;
                    break;
                case "AIFPSoCMAMeasIndex":
                    m_DeviceEndpoint = 8;
                    m_RequireQueryIndex = true;
                    break;
                case "AIFPSoCMDMeasIndex":
                    m_DeviceEndpoint = 9;
                    m_RequireQueryIndex = true;
                    break;
                case "AIFPSoCAMeasIndex":
                    m_DeviceEndpoint = 3;
                    m_RequireQueryIndex = true;
                    break;
                case "AIFPSoCDMeasIndex":
                    m_DeviceEndpoint = 2;
                    m_RequireQueryIndex = true;
                    break;
            }
        }

        /// <summary>
        /// Replaces the parent's register transport with a measurement transport sized from
        /// ElementSize and NumElements; the final arguments are zero data bits, zero read data
        /// size, one address byte and the query index.
        /// </summary>
        protected override void ConfigureTransport()
        {
            // create transport object
            m_Transport = new ILBAIFPacketMeasurementAddress(m_SerialDevice, m_AbortEvent, ElementSize, NumElements);
            ((ILBAIFPacketMeasurementAddress)m_Transport).Control = RegAddress;
            CommonTransportSetup();

            // initialize transport with common address info
            ((ILBAIFPacketMeasurementAddress)m_Transport).ConfigureTransport(m_DeviceEndpoint, RequestCmd, ReplyCmd, WriteCmd, 0, 0, 1, QueryIndex);
        }
    }
}
