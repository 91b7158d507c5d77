using System;
using System.Collections;
using System.Collections.Generic;


namespace HADS
{
    /// <summary>
    /// The capabilities of one digital IF (DIF) acquisition path, registered by the signal
    /// acquisition objects in the HWCapabilitiesContainer. Every value is kept in hashTable
    /// under the property's name, which is what GetDifCapabilities hands to the physics side;
    /// a value never set is absent from the table and reads as its type's default.
    /// </summary>
    public class DifCapabilitiesContainer
    {
        public Hashtable hashTable;

        protected HWCapabilitiesContainer m_Owner;

        public DifCapabilitiesContainer(HWCapabilitiesContainer owner)
        {
            m_Owner = owner;
            hashTable = new Hashtable();
        }

        public HWCapabilitiesContainer Owner
        {
            get { return m_Owner; }
        }

        protected T GetValue<T>(string key)
        {
            object value = hashTable[key];
            return (value == null) ? default(T) : (T)value;
        }

        protected void SetValue(string key, object value)
        {
            hashTable[key] = value;
        }

        public string Name { get { return GetValue<string>("Name"); } set { SetValue("Name", value); } }

        /// <summary>
        /// The IFTypes name of the path, e.g. "NarrowBandIF".
        /// </summary>
        public string IFType { get { return GetValue<string>("IFType"); } set { SetValue("IFType", value); } }

        public double IFFreq { get { return GetValue<double>("IFFreq"); } set { SetValue("IFFreq", value); } }

        public double[] IFFreqList { get { return GetValue<double[]>("IFFreqList"); } set { SetValue("IFFreqList", value); } }

        public double MaxIFBw { get { return GetValue<double>("MaxIFBw"); } set { SetValue("MaxIFBw", value); } }

        public double MinIFBw { get { return GetValue<double>("MinIFBw"); } set { SetValue("MinIFBw", value); } }

        public bool IFWideMax { get { return GetValue<bool>("IFWideMax"); } set { SetValue("IFWideMax", value); } }

        public double MaxSampleRate { get { return GetValue<double>("MaxSampleRate"); } set { SetValue("MaxSampleRate", value); } }

        public double MinSampleRate { get { return GetValue<double>("MinSampleRate"); } set { SetValue("MinSampleRate", value); } }

        public double OverSampleRatio { get { return GetValue<double>("OverSampleRatio"); } set { SetValue("OverSampleRatio", value); } }

        public int MaxIQPoints { get { return GetValue<int>("MaxIQPoints"); } set { SetValue("MaxIQPoints", value); } }

        public uint MaxCaptureSamples { get { return GetValue<uint>("MaxCaptureSamples"); } set { SetValue("MaxCaptureSamples", value); } }

        public int FastCaptureSize { get { return GetValue<int>("FastCaptureSize"); } set { SetValue("FastCaptureSize", value); } }

        public int ADCScaleBits { get { return GetValue<int>("ADCScaleBits"); } set { SetValue("ADCScaleBits", value); } }

        public bool ADCDitherHighAvailable { get { return GetValue<bool>("ADCDitherHighAvailable"); } set { SetValue("ADCDitherHighAvailable", value); } }

        public bool CapturePlaybackSupported { get { return GetValue<bool>("CapturePlaybackSupported"); } set { SetValue("CapturePlaybackSupported", value); } }

        public bool HwAccListIQConfigSupported { get { return GetValue<bool>("HwAccListIQConfigSupported"); } set { SetValue("HwAccListIQConfigSupported", value); } }

        public bool HardwareCorrectionsSupported { get { return GetValue<bool>("HardwareCorrectionsSupported"); } set { SetValue("HardwareCorrectionsSupported", value); } }

        /// <summary>
        /// "LVDS" when a digital IQ output bus is fitted, else "None".
        /// </summary>
        public string DigitalIQOutputBus { get { return GetValue<string>("DigitalIQOutputBus"); } set { SetValue("DigitalIQOutputBus", value); } }

        public string[] SupportedAcquisitionRequests { get { return GetValue<string[]>("SupportedAcquisitionRequests"); } set { SetValue("SupportedAcquisitionRequests", value); } }

        public string[] SupportedFilterShapes { get { return GetValue<string[]>("SupportedFilterShapes"); } set { SetValue("SupportedFilterShapes", value); } }

        /// <summary>
        /// The FpgaCapability names the DIF's FPGA offers; empty when none were registered.
        /// </summary>
        public List<string> DeviceCapability
        {
            get
            {
                List<string> value = GetValue<List<string>>("DeviceCapability");
                if (value == null)
                {
                    value = new List<string>();
                    SetValue("DeviceCapability", value);
                }
                return value;
            }
            set { SetValue("DeviceCapability", value); }
        }
    }
}
