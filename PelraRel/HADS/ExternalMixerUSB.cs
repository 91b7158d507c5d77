/*
 * Drives a USB external mixer through a native DLL and turns the calibration data stored in the
 * mixer into RF and IF correction values. A private constructor sets up a WMI watcher for USB
 * controller device events. initUsbMonitor runs checkConnection and then starts the watcher, and
 * each matching event runs checkConnection again. On a new connection, checkConnection opens the
 * device by its USB path, reads the info section and the calibration sections through temporary
 * XML files, starts an LO power monitor and raises StateChangedEvent. Calibration comes either as
 * separate legacy arrays or, from info format revision 2 on, as a combined table of
 * Phoenix3CorrectionVector rows expanded per reference IF. The correction getters return 0 until
 * readyForUse moves the shared static ExtMixState to AlignedAndReady.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Management;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;

using PelraRel.SAPhysics.ExternalMixing;

using PelraRel.Physics.Logging;
using PelraRel.Physics.BasicMath;

using System.Xml.Linq;

namespace HADS
{

    /// <summary>
    /// Singleton reached only through Instance. Per-mixer fields are filled on connect and reset by
    /// ClearMixerInformation on unplug. ExtMixState is static, so every caller sees one connection
    /// state.
    /// </summary>
    public sealed class ExternalMixerUSB
    {
        /// <summary>
        /// Every DllImport in this class binds to this library by name, so the DLL must be on the
        /// process search path when the first native call runs.
        /// </summary>
        private const string MIXER_DLL = "Phoenix.dll";
        /// <summary>
        /// These are scratch paths. readMixerCalData asks the DLL to write one calibration section
        /// to the given file, the matching parser loads it, and a finally block deletes it. Two
        /// parsers running at the same moment would therefore share the same file.
        /// </summary>
        private const string TARGETVOLTS_XML = @"c:\temp\ExtMixTargetVolts_Out.xml";
        private const string RFFREQUENCIES_XML = @"c:\temp\ExtMixRFFrequencies_Out.xml";
        private const string RFCORRECTIONS_XML = @"c:\temp\ExtMixRFCorrections_Out.xml";
        private const string HARMONICNUMBERS_XML = @"c:\temp\ExtMixHarmonicNumbers_Out.xml";
        private const string EXTMIXINFO_XML = @"c:\temp\ExtMixInfo_Out.xml";
        private const string IFCORRECTIONS_XML = @"c:\temp\ExtMixIFCorrections_Out.xml";
        /// <summary>
        /// Besides receiving device data, these two paths are the decryption target for cached .enc
        /// copies and the source that gets re-encrypted into the cache.
        /// </summary>
        private const string NORM_DUAL_CORR_XML = @"c:\temp\ExtMixCorrections_Out.xml";
        private const string AUX_IF_CORR_XML = @"c:\temp\AuxIfCorrections_Out.xml";
        /// <summary>
        /// Key handed to FileEncryption, both to decrypt and to encrypt the cached per-serial
        /// calibration copies kept under m_StoredCalFileLocation.
        /// </summary>
        private const string PASSWORD = "<ENCRYPTION_PASSWORD>";

        #region Phoenix return errors

        /// <summary>
        /// Status codes returned by the native calls. Zero means success; the failures are
        /// negative, and the wrappers hand them back to callers unchanged.
        /// </summary>
        private const int PHOENIX_ERROR_OK = 0;
        private const int PHOENIX_ERROR_DEVICE_NOT_PRESENT = -3;
        private const int PHOENIX_ERROR_NO_DEVICES_TO_OPEN = -4;
        private const int PHOENIX_ERROR_RECEIVE_LENGTH_INCORRECT = -5;
        private const int PHOENIX_ERROR_INVALID_ARGUMENT = -13;
        private const int PHOENIX_ERROR_INVALID_HANDLE = -15;
        private const int PHOENIX_ERROR_DEVICE_DISCONNECT = -16;
        private const int PHOENIX_ERROR_DEVICE_BUSY = -17;
        private const int PHOENIX_ERROR_ABORTED = -18;
        private const int PHOENIX_ERROR_OUT_OF_MEMORY = -19;

        /// <summary>
        /// When the open call returns this code, checkConnection still treats the mixer as
        /// connected. It then reads only the legacy calibration sections and the revision-1 info
        /// layout, and starts no LO monitor.
        /// </summary>
        private const int PHOENIX_WARNING_UNSUPPORTED_FIRMWARE = -20;
        #endregion
        
        /// <summary>
        /// Native handle of the open device. openMixer_ByPath sets it to uint.MaxValue before each
        /// attempt and lets openMixerByPath fill it. The other instance wrappers pass it to the DLL
        /// as is.
        /// </summary>
        uint DEV_INST = 0;
        /// <summary>
        /// Combined-format rows. After parsing they are sorted with Phoenix3CorrectionVector's own
        /// ordering, which the BinarySearch calls in RfCorrectionAtFreq and IFCorrectionAtIFFreq
        /// rely on. The field is null until GetAndParseDualConversionFile builds a table.
        /// </summary>
        List<Phoenix3CorrectionVector> m_CorrectionList;

        /// <summary>
        /// The raw list keeps the aux IF rows as read from the device. The derived list receives
        /// one vector per LO frequency and harmonic pair from CalculateActualAuxIfCorrections.
        /// ClearMixerInformation replaces both lists with empty ones.
        /// </summary>
        List<Phoenix3CorrectionVector> m_AuxIfCorrectionList = new List<Phoenix3CorrectionVector>();
        List<Phoenix3CorrectionVector> m_RawAuxIfCorrectionList = new List<Phoenix3CorrectionVector>();

        /// <summary>
        /// Selects between the legacy-array branch and the combined-table branch in
        /// RfCorrectionAtFreq, IFCorrectionAtIFFreq and NumPoints. It is set true only after a
        /// combined table has been parsed.
        /// </summary>
        bool m_CombinedXmlFileProvided = false;
        /// <summary>
        /// getAndParseIFCorrections overwrites m_IFRefFreq with the third value of the IF section,
        /// in the same GHz units as the legacy IF frequencies. m_IFRefCor is the correction written
        /// at that frequency in place of the stored one.
        /// </summary>
        double m_IFRefFreq = 0.3225;
        double m_IFRefCor = 0.0;

        /// <summary>
        /// In the legacy format, getAndParseTargetVoltages sets m_NumRFPoints from its Value count.
        /// It must therefore run before the RF frequency, RF correction and harmonic parsers, which
        /// size their arrays from it.
        /// </summary>
        int m_NumRFPoints, m_NumIFPoints;
        double[] m_TargetVoltages;
        double[] m_RfFrequencies;
        double[] m_RfCorrections;
        /// <summary>
        /// Raw IF section values. From index 3 on they alternate frequency and correction, and
        /// getAndParseIFCorrections splits them into m_IFFrequencies and m_IFCorrections.
        /// </summary>
        double[] m_IFCorrsAndFreqs;
        double[] m_IFCorrections;
        double[] m_IFFrequencies;
        double[] m_Harmonics;
        /// <summary>
        /// First and last index into the legacy per-point arrays for each band, where a band is a
        /// run of points with equal harmonic number. Both arrays are allocated with five slots.
        /// </summary>
        int[] m_HarmonicStartIndexes;
        int[] m_HarmonicStopIndexes;

        /// <summary>
        /// Number of bands recorded in the start and stop index arrays. MixerBandIndex scans this
        /// many bands.
        /// </summary>
        int m_NumHarmonics = 1;
        /// <summary>
        /// Last results of the legacy-branch lookups. The public methods return them directly, so
        /// each call overwrites the previous value.
        /// </summary>
        double m_RfCorrectionAtFreq;
        double m_IFCorrectionAtIFFreq;
        double m_RealignmentTemperatureInterval;
        string m_Model;
        string m_Serial;
        string m_CalibrationDateTime;
        /// <summary>
        /// Cache of the MMddyy-HHmmss form of the calibration stamp. Null means the stamp has not
        /// been parsed yet or could not be parsed. ClearMixerInformation sets it back to null for
        /// the next mixer.
        /// </summary>
        string m_CalDateTimeFileFormat = null;
        string m_FWRev;
        string m_HWRev;
        double m_DetectorTc;
        double m_MixerTc;
        double m_DualConvMixerTc;
        double m_CalibrationTemperature;
        int m_CalibrationTimeExpiration;
        uint m_AttenuatorRange;
        double m_LOConnectedThreshold;
        uint m_AttenuatorInitialSetting;
        /// <summary>
        /// CalFormatRev from the info section. A value of 2 or more makes checkConnection read the
        /// combined table; the cleared value 0 selects the legacy sections.
        /// </summary>
        double m_XmlFileFormat;
        double m_MinFrequency;
        double m_MaxFrequency;
        double m_DefaultLOTargetVoltage;
        /// <summary>
        /// Value returned by PLLFrequency until ReadPLLFrequencyMHz or the setter replaces it with
        /// what the device reports.
        /// </summary>
        int m_PLLFrequencyMHz = 1860;
        bool m_PLLEnabled = false;
        /// <summary>
        /// Last IF path known to this class. GetIFCorrectionFromVector uses it to choose the
        /// per-row dual-conversion value instead of an IF curve, and MixerTempCorrection uses it to
        /// choose the temperature coefficient.
        /// </summary>
        ExternalMixerIFPath m_IFPath = ExternalMixerIFPath.IFInput;
        /// <summary>
        /// Reference IFs in MHz. For each of them, CalculateActualIfCorrections builds curves
        /// stored under that key in each row's dictionaries. GetIFCorrectionFromVector looks curves
        /// up with the floored reference IF, so only these values have curves.
        /// </summary>
        readonly int[] IFVALUES_MHZ = new int[] { 322, 250, 300, 750, 877 };
        private const double MAXIFBW_MHZ = 1100;
        /// <summary>
        /// Folder for cached encrypted calibration copies. The names are built as serial +
        /// "-NormDual-" or "-AuxIf-" + the formatted calibration stamp + ".enc".
        /// </summary>
        string m_StoredCalFileLocation;



        /// <summary>
        /// Static state shared through the type. checkConnection moves it from UnknownState or
        /// NotConnected to Connected and back to NotConnected on unplug. readyForUse moves it from
        /// Connected to AlignedAndReady.
        /// </summary>
        public static ExternalMixerState ExtMixState;

        /// <summary>
        /// A new monitor is created, wired and started on each successful connect. It is stopped
        /// when checkConnection finds the device gone.
        /// </summary>
        private LOPowerMonitor m_LOMonitor;
        
        /// <summary>
        /// Written by readMixerTemperature through the native call. That method's return value is
        /// only the status code.
        /// </summary>
        int m_LatestMixerTemperature;


        #region DLL Imports
        /// <summary>
        /// Each native call returns a status code and takes the device handle as its last argument.
        /// The two open calls instead fill a handle passed by reference.
        /// </summary>
        [DllImport(MIXER_DLL, EntryPoint = "openMixer")]
        private static extern Int32 m_openMixer(ref uint devinst);

        [DllImport(MIXER_DLL, EntryPoint = "openMixerByPath")]
        public static extern Int32 m_openMixerByPath([MarshalAs(UnmanagedType.LPStr)] string path, ref uint handle);

        [DllImport(MIXER_DLL, EntryPoint = "closeMixer")]
        private static extern Int32 m_closeMixer([MarshalAs(UnmanagedType.U4)] uint devinst);

        [DllImport(MIXER_DLL, EntryPoint = "getDetectorVoltage")]
        private static extern Int32 m_readDetectorVoltage(ref double pDetV, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getDetectorCount")]
        private static extern Int32 m_readDetectorCount(ref int detectorCount, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "readCalDataXML")]
        private static extern Int32 m_readCalDataXML([MarshalAs(UnmanagedType.U4)] uint settings, [MarshalAs(UnmanagedType.LPStr)] string fileNameAndPath, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "writeCalDataXML")]
        private static extern Int32 m_writeCalDataXML([MarshalAs(UnmanagedType.U4)] uint setting, [MarshalAs(UnmanagedType.LPStr)] string fileNameAndPath, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "driveAttenuator")]
        private static extern Int32 m_setAttenuator([MarshalAs(UnmanagedType.I4)] Int32 dac_count, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getIFPath")]
        private static extern Int32 m_getIFPath(ref Int32 ifPath, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "setIFPath")]
        private static extern Int32 m_setIFPath([MarshalAs(UnmanagedType.I4)] Int32 ifPath, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "onBusyLED")]
        private static extern Int32 m_ledBusyOn([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "offBusyLED")]
        private static extern Int32 m_ledBusyOff([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "onPowerLED")]
        private static extern Int32 m_ledPowerOn([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "offPowerLED")]
        private static extern Int32 m_ledPowerOff([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "onErrorLED")]
        private static extern Int32 m_ledErrorOn([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "offErrorLED")]
        private static extern Int32 m_ledErrorOff([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "readTemperature")]
        private static extern Int32 m_getTemperature(ref Int32 temperature, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getAttenuatorCount")]
        private static extern Int32 m_readBackAttenuator(ref Int32 dac_count, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getAlarmThreshold")]
        private static extern Int32 m_readAlarmThreshold(ref double pAlarmThreshold, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "setAlarmThreshold")]
        private static extern Int32 m_setAlarmThreshold(double pAlarmThreshold, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "clearAlarmThreshold")]
        private static extern Int32 m_clearAlarmThreshold([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "triggerAlarmThreshold")]
        private static extern Int32 m_triggerAlarmThreshold([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "waitForStateChange")]
        private static extern Int32 m_waitForStateChange([MarshalAs(UnmanagedType.I4)] ref MixerCondition state, [MarshalAs(UnmanagedType.SysUInt)] IntPtr abortHandle, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "triggerAlarm")]
        private static extern Int32 m_triggerAlarm([MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getPLLEnabled")]
        private static extern Int32 m_getPLLEnabled(ref Int32 enabled, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "setPLLEnabled")]
        private static extern Int32 m_setPLLEnabled(Int32 enabled, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getPLLState")]
        private static extern Int32 m_getPLLState(ref Int32 pllState, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getPLLFrequencyMHz")]
        private static extern Int32 m_getPLLFrequencyMHz(ref Int32 frequencyMHz, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "setPLLFrequencyMHz")]
        private static extern Int32 m_setPLLFrequencyMHz(int frequencyMHz, [MarshalAs(UnmanagedType.U4)] uint devInst);

        /// <summary>
        /// These two calls write into caller-supplied memory. The wrappers pin a managed byte array
        /// and pass its address.
        /// </summary>
        [DllImport(MIXER_DLL, EntryPoint = "getFWAlphaVersion")]
        private static extern Int32 m_getFWAlphaVersion(IntPtr version, [MarshalAs(UnmanagedType.U4)] uint devInst);

        [DllImport(MIXER_DLL, EntryPoint = "getDescriptorModel")]
        private static extern Int32 m_getDescriptorModel(IntPtr model, [MarshalAs(UnmanagedType.U4)] uint devInst);

        #endregion

        #region External Interface

        /// <summary>
        /// Fills DEV_INST by reference. checkConnection opens the device through openMixer_ByPath
        /// instead.
        /// </summary>
        public int openMixer()
        {
            return m_openMixer(ref DEV_INST);
        }

        /// <summary>
        /// Does not touch DEV_INST itself. openMixer_ByPath passes DEV_INST as argDevHandle so that
        /// the opened handle lands there.
        /// </summary>
        public int openMixerByPath(string argDevPath, ref uint argDevHandle)
        {
            return m_openMixerByPath(argDevPath, ref argDevHandle);
        }

        public int closeMixer()
        {
            return m_closeMixer(DEV_INST);
        }

        public int readDetectorVoltage(ref Double pDetCArg)
        {
            return m_readDetectorVoltage(ref pDetCArg, DEV_INST);
        }

        public int readDetectorCount(ref Int32 detectorCount)
        {
            return m_readDetectorCount(ref detectorCount, DEV_INST);
        }

        public int readMixerCalData(UInt32 theFileEnum, string fileNameAndPath)
        {            
            return m_readCalDataXML(theFileEnum, fileNameAndPath, DEV_INST);            
        }

        public int writeMixerCalData(UInt32 theFileEnum, string fileNameAndPath)
        {
            return m_writeCalDataXML(theFileEnum, fileNameAndPath, DEV_INST);
        }

        public int setAttenuator(int dacCountArg)
        {            
            return m_setAttenuator(dacCountArg, DEV_INST);
        }

        public int getIFPath(ref int ifPath)
        {
            return m_getIFPath(ref ifPath, DEV_INST);
        }

        public int setIFPath(int ifPath)
        {
            return m_setIFPath(ifPath, DEV_INST);
        }

        public int ledBusyOn()
        {
            return m_ledBusyOn(DEV_INST);
        }

        public int ledBusyOff()
        {
            return m_ledBusyOff(DEV_INST);
        }

        public int ledPowerOn()
        {
            return m_ledPowerOn(DEV_INST);
        }

        public int ledPowerOff()
        {
            return m_ledPowerOff(DEV_INST);
        }

        public int ledErrorOn()
        {
            return m_ledErrorOn(DEV_INST);
        }

        public int ledErrorOff()
        {
            return m_ledErrorOff(DEV_INST);
        }

        /// <summary>
        /// Returns only the status. The temperature lands in m_LatestMixerTemperature, which the
        /// temperature-correction properties read. checkConnection also uses this call as a
        /// presence probe for an already known mixer.
        /// </summary>
        public int readMixerTemperature()
        {
            return m_getTemperature(ref m_LatestMixerTemperature, DEV_INST);
        }

        public int readBackAttenuator(ref int dacCountArg)
        {
            return m_readBackAttenuator(ref dacCountArg, DEV_INST);
        }

        public int getAlarmThreshold(ref Double pAlarmThresholdArg)
        {
            return m_readAlarmThreshold(ref pAlarmThresholdArg, DEV_INST);
        }

        public int setAlarmThreshold(Double pAlarmThresholdArg)
        {
            return m_setAlarmThreshold(pAlarmThresholdArg, DEV_INST);
        }

        public int clearAlarmThreshold()
        {
            return m_clearAlarmThreshold(DEV_INST);
        }

        public int triggerAlarmThreshold()
        {
            return m_triggerAlarmThreshold(DEV_INST);
        }

        public int waitForStateChange(ref MixerCondition state, IntPtr abortHandle)
        {
            return m_waitForStateChange(ref state, abortHandle, DEV_INST);
        }

        public int triggerAlarm()
        {
            return m_triggerAlarm(DEV_INST);
        }

        /// <summary>
        /// The device reports an Int32. Only the value 1 counts as enabled; every other value reads
        /// as false.
        /// </summary>
        public int getPLLEnabled(ref bool enabled)
        {
            Int32 pllEnabled = 0;
            Int32 response = m_getPLLEnabled(ref pllEnabled, DEV_INST);
            enabled = pllEnabled == 1;
            return response;
        }

        public int setPLLEnabled(bool enabled)
        {
            Int32 pllEnabled = enabled ? 1 : 0;
            return m_setPLLEnabled(pllEnabled, DEV_INST);
        }

        /// <summary>
        /// The integer is cast straight to ExternalMixerPLLState, so a value with no named member
        /// passes through unchanged.
        /// </summary>
        public int getPLLState(ref ExternalMixerPLLState pllState)
        {
            Int32 state = 0;
            Int32 response = m_getPLLState(ref state, DEV_INST);
            pllState = (ExternalMixerPLLState)state;
            return response;
        }

        public int getPLLFrequencyMHz(ref Int32 frequencyMHz)
        {
            return m_getPLLFrequencyMHz(ref frequencyMHz, DEV_INST);
        }

        public int setPLLFrequencyMHz(int frequencyMHz)
        {
            return m_setPLLFrequencyMHz(frequencyMHz, DEV_INST);
        }

        /* Obtains the FW version once we know the model number is at least B */
        public int getFWAlphaVersion(ref string version)
        {
            // The native call writes into this ten-byte buffer. Pinning keeps the array at a fixed
            // address while the DLL writes, and the text is read as ASCII with trailing NULs
            // trimmed. The handle is freed in finally even if the call throws.
            byte[] buffer = new byte[10];
            GCHandle hnd = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                int response = m_getFWAlphaVersion(hnd.AddrOfPinnedObject(), DEV_INST);
                version = System.Text.Encoding.ASCII.GetString(buffer).TrimEnd("\0".ToCharArray());
                return response;
            }
            finally
            {
                hnd.Free();
            }
        }


        /// <summary>
        /// Returns -1 with an empty model when no byte that is not padding is found. Otherwise it
        /// returns the native status, and model holds the decoded UTF-16 text.
        /// </summary>
        public int GetDescriptorModel(out string model)
        {
            byte[] buffer = new byte[255];
            GCHandle hnd = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                int response = m_getDescriptorModel(hnd.AddrOfPinnedObject(), DEV_INST);

                //Found the string to be in Unicode, so I figured out what byte was the last character of the second half.
                int counter = buffer[0] - 0x02;
                // buffer[0] holds the descriptor length in bytes, and the string is UTF-16 starting
                // at byte 2. Counting down in steps of 2 skips trailing 0x00 or 0xFF padding. For
                // example, buffer[0] = 10 starts the check at byte 8. The counter is an int, so the
                // loop stops once it reaches zero or below.
                while (counter > 0 && (buffer[counter] == 0x00 || buffer[counter] == 0xFF))
                {
                    counter -= 0x02;
                }

                // When counter drops to zero or below, every checked byte was padding, and the
                // native response is replaced by -1. Otherwise GetString reads counter bytes from
                // offset 2. With buffer[0] = 10 and no padding, counter stays 8, which gives four
                // UTF-16 characters.
                if (counter <= 0)
                {
                    model = string.Empty;
                    return -1;
                }

                //second half
                model = System.Text.Encoding.Unicode.GetString(buffer, 2, counter);

                return response;
            }
            finally
            {
                hnd.Free();
            }
        }

        #endregion

        /// <summary>
        /// Private, so Instance is the only way to build the object. It clears the mixer fields and
        /// replaces any existing static watcher with one querying __InstanceOperationEvent on
        /// Win32_USBControllerDevice. That event class also covers creation, deletion and
        /// modification, and the watcher is started only by initUsbMonitor.
        /// </summary>
        private ExternalMixerUSB()
        {
            ClearMixerInformation();

            try
            {
                //Stop the watcher if it already exists. Prevents multiple threads from being created in the worst case.
                if (managementEventWatcher != null)
                {
                    managementEventWatcher.Stop();
                    managementEventWatcher = null;
                }

                //Query WMI where the object class is a Win32_USBControllerDevice. This has to do with USB controllers
                WqlEventQuery eventQuery = new WqlEventQuery();
                ManagementOperationObserver observer = new ManagementOperationObserver();
                ManagementScope scope = new ManagementScope(@"root\CIMV2");

                scope.Options.EnablePrivileges = true;

                eventQuery.EventClassName = "__InstanceOperationEvent";
                // WMI polls for this intrinsic event at most two seconds apart, so a plug or
                // unplug can be reported up to about two seconds late.
                eventQuery.WithinInterval = new TimeSpan(0, 0, 2);
                eventQuery.Condition = @"TargetInstance ISA 'Win32_USBControllerDevice' ";

                managementEventWatcher = new ManagementEventWatcher(scope, eventQuery);
                managementEventWatcher.EventArrived += new EventArrivedEventHandler(Usb_EventArrived);  //Handle the event when plugged and unplugged.

                // Starting from UnknownState makes the first checkConnection try to open a mixer
                // instead of probing one.
                ExtMixState = ExternalMixerState.UnknownState;
                m_StoredCalFileLocation = @"C:\Temp\ExtMix\";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls the checkConnection method and starts the USBMonitor.
        /// </summary>
        public void initUsbMonitor()
        {
            // checkConnection runs synchronously first, so a mixer that is already plugged in is
            // found before the watcher begins reporting later changes.
            checkConnection();

            if (managementEventWatcher != null)
            {
                managementEventWatcher.Start();
            }
        }


        /// <summary>
        /// Stops the USBMonitor
        /// </summary>
        public void stopUsbMonitor()
        {
            if (managementEventWatcher != null)
            {
                managementEventWatcher.Stop();
            }
        }


        /// <summary>
        /// WMI raises this on its own thread, so checkConnection and the StateChangedEvent it fires
        /// run there too. For each embedded management object in the event, the first property
        /// whose origin is CIM_DeviceConnection triggers one checkConnection.
        /// </summary>
        public void Usb_EventArrived(object sender, EventArrivedEventArgs e)
        {
            foreach (PropertyData pdata in e.NewEvent.Properties)
            {
                ManagementBaseObject mbo = null;
                if ((mbo = pdata.Value as ManagementBaseObject) != null)
                {

                    //Iterate over all properties of the management object
                    foreach (PropertyData prop in mbo.Properties)
                    {
                        //Find if the event is a USB connect or disconnect event.
                        if (string.Compare("CIM_DeviceConnection", prop.Origin.ToString(), StringComparison.OrdinalIgnoreCase) == 0)                        
                        {
                            checkConnection();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised only at the end of checkConnection, and only when that call connected or
        /// disconnected a mixer.
        /// </summary>
        public event ExternalMixerUSB.USBChangedEventHandler StateChangedEvent;
        private void fireStateChangeEvent()
        {
            if (StateChangedEvent != null)
                StateChangedEvent(this, ExtMixState);
        }
        public delegate void USBChangedEventHandler(object sender, ExternalMixerState e);

        public event LOLostEventHandler LOLostEvent;
        /// <summary>
        /// Its signature matches LOPowerMonitor.LOPowerHandler. The handle argument is dropped and
        /// only the state is forwarded to subscribers.
        /// </summary>
        private void fireLOLostEvent(uint handle, uint state)
        {
            if (LOLostEvent != null)
                LOLostEvent(this, state);
        }

        public delegate void LOLostEventHandler(object sender, uint e);


        public event ExternalMixerUSB.ConditionChangedEventHandler ConditionChangedEvent;

        /// <summary>
        /// Condition is stored before the event is raised, so a handler that reads Condition sees
        /// the new value.
        /// </summary>
        private void fireConditionChangedEvent(uint sender, MixerCondition condition)
        {
            Condition = condition;
            if (ConditionChangedEvent != null)
                ConditionChangedEvent(this, condition);
        }

        public delegate void ConditionChangedEventHandler(object sender, MixerCondition condition);

        /// <summary>
        /// Parse and device failures are routed here instead of throwing: it lights the error LED
        /// and ignores the returned status.
        /// </summary>
        private void errorDetected()
        {
            ledErrorOn();
        }

        public MixerCondition Condition { get; set; }

        
        private static ExternalMixerUSB m_instance = null;
        private static readonly object m_lock = new object();
        /// <summary>
        /// The lock makes the lazy creation happen once even when several threads read Instance
        /// first at the same moment.
        /// </summary>
        public static ExternalMixerUSB Instance
        {
            get
            {
                lock (m_lock)
                {
                    if (m_instance == null)
                        m_instance = new ExternalMixerUSB();

                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Static, so one watcher serves the process. The constructor stops and drops any existing
        /// one before making its own.
        /// </summary>
        private static ManagementEventWatcher managementEventWatcher = null;
        /// <summary>
        /// Its GetInstances call enumerates the current USB controller-to-device associations that
        /// openMixer_ByPath scans.
        /// </summary>
        private static readonly ManagementClass sm_UsbClass = new ManagementClass("Win32_USBControllerDevice");
        /// <summary>
        /// Pulls the quoted device ID out of the Dependent reference string, accepting only the
        /// vendor and product ID pairs in the pattern, case-insensitively. ExplicitCapture keeps
        /// only the named group ID.
        /// </summary>
        private static readonly Regex sm_PathRegex = new Regex(@"^.*""(?<ID>[^""]*VID_(0957|2A8D)&PID_(110B|120B|130B|140B|C118)[^""]*)""$", RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase);

        /// <summary>
        /// Tries only the first association that matches the pattern and returns its open status.
        /// It returns NO_DEVICES_TO_OPEN when nothing matches, leaving DEV_INST at uint.MaxValue.
        /// </summary>
        private int openMixer_ByPath()
        {
            int response = PHOENIX_ERROR_NO_DEVICES_TO_OPEN;
            DEV_INST = uint.MaxValue;
            foreach (ManagementObject dev in sm_UsbClass.GetInstances())
            {
                string description = dev.Properties["Dependent"].Value as string;
                if (description == null)
                    continue;
                Match match = sm_PathRegex.Match(description);
                if (!match.Success)
                    continue;
                String deviceId = match.Groups["ID"].Value;
                String devicePath = @"\\?\" + deviceId.Replace(@"\\", "#").ToLower() + @"#{a5dcbf10-6530-11d2-901f-00c04fb951ed}";
                response = openMixerByPath(devicePath, ref DEV_INST);
                break;
            }
            return response;
        }

        /// <summary>
        /// Brings ExtMixState in line with the hardware. With no known mixer, it makes up to ten
        /// open attempts 50 ms apart and, on success, loads the calibration, starts the LO monitor
        /// and marks Connected. With a known mixer, it probes up to ten times and tears down only
        /// on DEVICE_NOT_PRESENT.
        /// </summary>
        private void checkConnection()
        {

            bool shouldFireEvent = false;


            // skip the redundant connection and disconnection callbacks
            int err = 0;

            //if mixer is not yet Detected
            if (ExtMixState == ExternalMixerState.NotConnected || ExtMixState == ExternalMixerState.UnknownState)
            {
                for (int i = 0; i < 10; i++)
                {
                    // Every attempt re-enumerates WMI and reopens by path, so a device that
                    // enumerates late can still be found on a later pass.
                    err = openMixer_ByPath();

                    if (err == PHOENIX_ERROR_OK)
                    {
                        ledErrorOff();
                        ledBusyOn();

                        readMixerTemperature();
                        // The info section must come first. Its format revision picks the branch
                        // below, its model decides the IF path and PLL reads, and its serial and
                        // stamp name the cached files.
                        getAndParseExtMixInfoRev2();

                        // Format 2 and later use the combined table. The aux IF table is read
                        // unless the firmware version string starts with "A.1".
                        if (m_XmlFileFormat >= 2)
                        {
                            GetAndParseDualConversionFile();

                            string fwRev = "";
                            getFWAlphaVersion(ref fwRev);
                            if (fwRev != null && fwRev.IndexOf("A.1") != 0)
                            {
                                GetAndParseAuxIfCorrections();
                            }
                        }
                        else
                        {
                            // Legacy order matters: target voltages set m_NumRFPoints, which the
                            // next three parsers use to size their arrays.
                            getAndParseTargetVoltages();
                            getAndParseRfFrequencies();
                            getAndParseRfCorrections();
                            getAndParseIFCorrections();
                            getAndParseHarmonics();
                        }

                        // HasMultipleIFPaths and HasPLL depend on m_Model, so these device reads
                        // are valid only after the info section has been parsed.
                        if (HasMultipleIFPaths)
                        {
                            ReadIFPath();
                        }

                        if (HasPLL)
                        {
                            ReadPLLEnabled();
                            ReadPLLFrequencyMHz();
                        }

                        triggerAlarm();

                        // Handlers are attached before Start, and the alarm threshold comes from
                        // the info section just parsed.
                        m_LOMonitor = new LOPowerMonitor(DEV_INST);
                        m_LOMonitor.LOPowerChange += new LOPowerMonitor.LOPowerHandler(fireLOLostEvent);
                        m_LOMonitor.ConditionChanged += new LOPowerMonitor.ConditionChangedHandler(fireConditionChangedEvent);
                        setAlarmThreshold(m_LOConnectedThreshold);
                        m_LOMonitor.Start();

                        ledBusyOff();
                        ExtMixState = ExternalMixerState.Connected;
                        shouldFireEvent = true;
                        break;
                    }
                    else if (err == PHOENIX_WARNING_UNSUPPORTED_FIRMWARE)
                    {
                        ledErrorOff();
                        ledBusyOn();

                        readMixerTemperature();
                        getAndParseTargetVoltages();
                        getAndParseRfFrequencies();
                        getAndParseRfCorrections();
                        getAndParseHarmonics();
                        getAndParseExtMixInfoRev1();

                        ledBusyOff();
                        ExtMixState = ExternalMixerState.Connected;
                        shouldFireEvent = true;
                        break;
                    }
                    else if (err == PHOENIX_ERROR_NO_DEVICES_TO_OPEN)
                    {
                        ExtMixState = ExternalMixerState.NotConnected;
                    }
                    else
                    {
                        //Don't idle if you encounter other errors.
                        ExtMixState = ExternalMixerState.NotConnected;
                    }
                    Thread.Sleep(50);
                }
            }
            else    // the mixer was detected connected earlier
            {
                // Any status other than DEVICE_NOT_PRESENT, success included, keeps the loop
                // going. A present mixer therefore costs ten reads and about half a second per
                // event.
                for (int i = 0; i < 10; i++)
                {
                    err = readMixerTemperature();
                    if (err == PHOENIX_ERROR_DEVICE_NOT_PRESENT)
                    {
                        // The monitor is stopped before the handle is closed and the per-mixer
                        // fields are reset.
                        if (m_LOMonitor != null)
                            m_LOMonitor.Stop();

                        ExtMixState = ExternalMixerState.NotConnected;
                        closeMixer();
                        shouldFireEvent = true;
                        ClearMixerInformation();
                        break;
                    }
                    Thread.Sleep(50);
                }
            }

            if (shouldFireEvent)
                fireStateChangeEvent();
        }

        /// <summary>
        /// True only in AlignedAndReady. Plain Connected returns false.
        /// </summary>
        public bool readyForAlign()
        {
            bool retVal = false;
            if (ExtMixState == ExternalMixerState.AlignedAndReady)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// True for Connected and AlignedAndReady, the states in which calibration data has been
        /// loaded.
        /// </summary>
        public bool AlignableState
        {
            get
            {
                return ExtMixState == ExternalMixerState.AlignedAndReady || ExtMixState == ExternalMixerState.Connected;
            }
        }

        /// <summary>
        /// Promotes only from Connected. Any other state is left unchanged, so the correction
        /// getters keep returning 0 until a mixer is connected and this is called.
        /// </summary>
        public void readyForUse()
        {
            if (ExtMixState == ExternalMixerState.Connected)
            {
                ExtMixState = ExternalMixerState.AlignedAndReady;
            }
        }

        /// <summary>
        /// Lazily converts the stamp from the info section into the MMddyy-HHmmss text used in
        /// cached file names. It tries, in order, the two exact patterns and then general parsing
        /// under en-MY, and then the thread's culture. If all fail it returns null, and the next
        /// read tries again.
        /// </summary>
        public string CalibrationDateTime
        {
            get
            {
                if (m_CalDateTimeFileFormat == null)
                {
                    DateTime constructedDateTimeParse;
                    bool successfulParse = false;

                    // Dates may be stored in the format of, e.g.: "16 Mar 2015 6:58:58 AM", which cannot be parsed using the current culture as 'en-US'.
                    // For this reason, we test whether the date looks like it contains a "dd MMM" structure (meaning that it will have a pattern of (90abc)789 in (123456)-)
                    CultureInfo BadDateFormatProvider = CultureInfo.CreateSpecificCulture("en-MY");
                    // AllowWhiteSpaces lets the exact patterns accept spaces in the stored text
                    // that the patterns do not contain.
                    if (DateTime.TryParseExact(m_CalibrationDateTime, "dMMyyyy h:mm:ss tt", BadDateFormatProvider, DateTimeStyles.AllowWhiteSpaces, out constructedDateTimeParse))
                    {
                        successfulParse = true;
                    }
                    else if (DateTime.TryParseExact(m_CalibrationDateTime, "ddMMyyyy h:mm:ss tt", BadDateFormatProvider, DateTimeStyles.AllowWhiteSpaces, out constructedDateTimeParse))
                    {
                        // This will catch the "dd MMM yyyy h:mm:ss tt" format
                        successfulParse = true;
                    }
                    else if (DateTime.TryParse(m_CalibrationDateTime, BadDateFormatProvider.DateTimeFormat, DateTimeStyles.None, out constructedDateTimeParse))
                    {
                        successfulParse = true;
                    }
                    else if(DateTime.TryParse(m_CalibrationDateTime, Thread.CurrentThread.CurrentCulture.DateTimeFormat, DateTimeStyles.None, out constructedDateTimeParse))
                    {
                        successfulParse = true;
                    }

                    // Only a successful parse fills the cache, and the result is two-digit month,
                    // day and year, a dash, then 24-hour hours, minutes and seconds.
                    if (successfulParse)
                        m_CalDateTimeFileFormat = constructedDateTimeParse.ToString("MMddyy-HHmmss");
                }

                return m_CalDateTimeFileFormat;
            }
        }
        /// <summary>
        /// Returns the cached formatted stamp once CalibrationDateTime has parsed it; otherwise it
        /// returns the raw stamp. It never starts parsing itself.
        /// </summary>
        public string CalibrationTimeStamp
        {
            get
            {
                if (m_CalDateTimeFileFormat != null)
                    return m_CalDateTimeFileFormat;
                else
                    return m_CalibrationDateTime;
            }
        }

        public double[] TargetDetectorVoltages
        {
            get { return m_TargetVoltages; }
        }

        public double[] RfFrequencies
        {
            get { return m_RfFrequencies; }
        }

        public double LOConnectedThreshold
        {
            get { return m_LOConnectedThreshold; }
        }

        public double LatestMixerTemperature
        {
            get { return m_LatestMixerTemperature; }
        }
        public double RealignmentTemperatureInterval
        {
            get { return m_RealignmentTemperatureInterval; }
        }

        public double MinFrequency
        {
            get { return m_MinFrequency; }
        }

        public double MaxFrequency
        {
            get { return m_MaxFrequency; }
        }

        public bool CombinedXmlFormatProvided
        {
            get { return m_CombinedXmlFileProvided; }
        }

        public List<Phoenix3CorrectionVector> CorrectionList
        {
            get { return m_CorrectionList; }
        }

        int m_CorrectionHashCode;
        bool m_CorrectionHashCodeSet = false;
        /// <summary>
        /// Computed once from the list object and cached until ClearMixerInformation clears the
        /// flag. List&lt;T&gt; does not override GetHashCode, so the value identifies the list
        /// instance rather than its contents. While the list is null it returns 0 without caching.
        /// </summary>
        public int CorrectionHashCode
        {
            get
            {
                if (!m_CorrectionHashCodeSet)
                {
                    if (m_CorrectionList == null)
                        return 0;

                    m_CorrectionHashCode = m_CorrectionList.GetHashCode();
                    m_CorrectionHashCodeSet = true;
                }
                return m_CorrectionHashCode;
            }
        }

        /// <summary>
        /// Uses the first row's phase lists. Returns null when there is no combined table or the
        /// table is empty.
        /// </summary>
        public List<Tuple<double, double>> GetPhaseCorrections(bool negativeMixing)
        {
            if (!m_CombinedXmlFileProvided || m_CorrectionList.Count == 0)
                return null;
            else if (negativeMixing)
                return m_CorrectionList[0].PhaseCorrections;
            else
                return m_CorrectionList[0].PositiveMixPhaseCorrections;
        }

        /// <summary>
        /// Makes the argument non-positive before comparing, so 3 and -3 both match a band whose
        /// first entry is -3.
        /// </summary>
        public int MixerBandIndex(int harmArg)
        {
            int bandNumber = 0;

            if (harmArg > 0)
                harmArg = -harmArg;

            // When no band matches, the loop ends with bandNumber equal to m_NumHarmonics.
            for (bandNumber = 0; bandNumber < m_NumHarmonics; bandNumber++)
                if (harmArg == m_Harmonics[m_HarmonicStartIndexes[bandNumber]])
                    break;

            if (bandNumber > m_NumHarmonics)
                bandNumber = 0;

            return bandNumber;
        }

        /// <summary>
        /// Returns null when no mixer is known or the model has no alternate IF paths. Returns an
        /// empty array when no raw aux rows were read. Otherwise it returns one entry per derived
        /// vector, whose RfFrequency is the LO frequency it was built for.
        /// </summary>
        public CorrectionInfo[] GetAuxIfOutput()
        {
            if (ExtMixState == ExternalMixerState.NotConnected ||
                ExtMixState == ExternalMixerState.UnknownState ||
                !HasMultipleIFPaths)
                return null;

            // The check is on the raw list while the loop reads the derived list, so the derived
            // list can still be empty here and yield an empty array.
            if (m_RawAuxIfCorrectionList == null || m_RawAuxIfCorrectionList.Count == 0)
                return new CorrectionInfo[0];

            List<CorrectionInfo> values = new List<CorrectionInfo>();

            foreach (var entry in m_AuxIfCorrectionList)
            {
                CorrectionInfo info = new CorrectionInfo();
                info.RfFrequency = entry.RfFrequency;
                info.Harmonic = entry.Harmonic;

                // Aux IF keys are in MHz and are scaled to Hz, e.g. 250 becomes 2.5e8. Phases come
                // from the raw row's list, so their count can differ from the magnitude count.
                info.IfFrequencies = entry.AuxIfCorrections.Select(entry2 => entry2.Item1 * 1e6).ToArray();
                info.MagnitudeCorrections = entry.AuxIfCorrections.Select(entry2 => entry2.Item2).ToArray();
                info.PhaseCorrections = entry.AuxIfPhaseCorrections.Select(entry2 => entry2.Item2).ToArray();

                values.Add(info);
            }

            return values.ToArray();
        }

        /// <summary>
        /// Returns 0 unless the state is AlignedAndReady. The legacy branch works in GHz within the
        /// harmonic's band. The combined branch picks the curve for the floored IF and interpolates
        /// between neighbouring rows in RF.
        /// </summary>
        public double RfCorrectionAtFreq(double freqArg, int harmArg, double ifFrequency = 322500000.0, bool negativeMixing = true)
        {
            double tempRfCorrection = 0.0;
            if (ExternalMixerState.AlignedAndReady == ExtMixState)
            {
                if (!CombinedXmlFormatProvided)
                {
                    // freqArg is in Hz while the legacy RF frequencies are compared in GHz, so
                    // 75e9 Hz becomes 75.0.
                    int mixerBandNum = MixerBandIndex(harmArg);
                    double pRfFreqGHz = freqArg / 1000000000;

                    double rfFreqStart = m_RfFrequencies[m_HarmonicStartIndexes[mixerBandNum]];
                    double rfFreqStop = m_RfFrequencies[m_HarmonicStopIndexes[mixerBandNum]];

                    if (pRfFreqGHz <= rfFreqStart)
                    {
                        //Anywhere in this band where the requested frequncy is lower than 
                        //the start of the band, use the RF Correction at the start of the band.
                        m_RfCorrectionAtFreq = m_RfCorrections[m_HarmonicStartIndexes[mixerBandNum]];
                    }
                    else if (pRfFreqGHz >= rfFreqStop)
                    {
                        //Anywhere in this band where the requested frequency is higher than the 
                        //end of the band, use the RF Correction at the end of the band.
                        m_RfCorrectionAtFreq = m_RfCorrections[m_HarmonicStopIndexes[mixerBandNum]];
                    }
                    else if (pRfFreqGHz > rfFreqStart && pRfFreqGHz < rfFreqStop)
                    {
                        // Preset to the band-end value. The loop below overwrites it at the first
                        // point at or above the requested frequency.
                        m_RfCorrectionAtFreq = m_RfCorrections[m_HarmonicStopIndexes[mixerBandNum]];

                        for (int i = m_HarmonicStartIndexes[mixerBandNum]; i <= m_HarmonicStopIndexes[mixerBandNum]; i++)
                        {
                            if (m_RfFrequencies[i] == pRfFreqGHz)
                            {
                                m_RfCorrectionAtFreq = m_RfCorrections[i];
                                break;
                            }
                            else if (m_RfFrequencies[i] > pRfFreqGHz)
                            {
                                // Straight-line interpolation between points i-1 and i. With
                                // points at 10 and 12 GHz holding 1.0 and 2.0, a request at 11
                                // gives 2.0 + (1.0 - 2.0)(11 - 12)/(10 - 12) = 1.5.
                                m_RfCorrectionAtFreq =
                                    m_RfCorrections[i] + ((m_RfCorrections[i - 1] - m_RfCorrections[i]) *
                                    (pRfFreqGHz - m_RfFrequencies[i])) /
                                    (m_RfFrequencies[i - 1] - m_RfFrequencies[i]);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Reached only when all three comparisons fail, as with a NaN frequency.
                        m_RfCorrectionAtFreq = 0.0;
                    }

                    tempRfCorrection = m_RfCorrectionAtFreq;
                }
                else
                {
                    double convertedIf = 0;
                    // The default 322500000 Hz floors to 322, one of IFVALUES_MHZ, so the curve
                    // key exists. convertedIf serves both as the IF to look up and as the curve
                    // key.
                    convertedIf = Math.Floor(ifFrequency / 1000000.0);

                    Phoenix3CorrectionVector searchVector = new Phoenix3CorrectionVector(harmArg, freqArg);
                    // The search uses the same Phoenix3CorrectionVector ordering that sorted the
                    // list. A negative result is the bitwise complement of the index of the first
                    // row ordered after the search key.
                    int result = m_CorrectionList.BinarySearch(searchVector);
                    if (result < 0)
                    {
                        int nextGreaterIndex = ~result;
                        if (nextGreaterIndex == m_CorrectionList.Count)
                        {
                            // Past either end of the table, the end row's value is used as is;
                            // nothing is extrapolated.
                            tempRfCorrection = GetIFCorrectionFromVector(m_CorrectionList[m_CorrectionList.Count - 1], convertedIf, convertedIf, negativeMixing);
                        }
                        else if (nextGreaterIndex == 0)
                        {
                            tempRfCorrection = GetIFCorrectionFromVector(m_CorrectionList[0], convertedIf, convertedIf, negativeMixing);
                        }
                        else
                        {
                            var lowerVector = m_CorrectionList[nextGreaterIndex - 1];
                            var upperVector = m_CorrectionList[nextGreaterIndex];
                            double lowerCorr = GetIFCorrectionFromVector(lowerVector, convertedIf, convertedIf, negativeMixing);
                            double upperCorr = GetIFCorrectionFromVector(upperVector, convertedIf, convertedIf, negativeMixing);

                            // Interpolates linearly in RF between the bracketing rows. With rows
                            // at 60 and 62 GHz giving 0.4 and 0.8, 61 GHz yields 0.6.
                            tempRfCorrection = MathFunctions.LinearInterpolate(lowerVector.RfFrequency, lowerCorr,
                                upperVector.RfFrequency, upperCorr, freqArg);
                        }
                    }
                    else
                    {
                        tempRfCorrection = GetIFCorrectionFromVector(m_CorrectionList[result], convertedIf, convertedIf, negativeMixing);
                    }
                }
            }
            else
            {
                tempRfCorrection = 0;
            }
            return tempRfCorrection;
        }

        /// <summary>
        /// Restores the per-mixer fields to their defaults so that values from an unplugged mixer
        /// are not read for the next one. NaN frequency limits mean not yet known, and the
        /// attenuator values match the revision-1 fixed settings.
        /// </summary>
        private void ClearMixerInformation()
        {
            m_MinFrequency = double.NaN;
            m_MaxFrequency = double.NaN;
            m_RawAuxIfCorrectionList = new List<Phoenix3CorrectionVector>();
            m_AuxIfCorrectionList = new List<Phoenix3CorrectionVector>();
            m_DetectorTc = 0.0;
            m_MixerTc = 0.0;
            m_AttenuatorRange = 4095;
            m_AttenuatorInitialSetting = 850;
            m_NumHarmonics = 1;
            m_DefaultLOTargetVoltage = -.3;
            m_CombinedXmlFileProvided = false;
            m_CorrectionHashCodeSet = false;
            m_Model = string.Empty;
            m_XmlFileFormat = 0.0;
            m_RealignmentTemperatureInterval = 0.0;
            m_Serial = string.Empty;
            m_CalibrationDateTime = string.Empty;
            m_CalDateTimeFileFormat = null;
            m_FWRev = string.Empty;
            m_HWRev = string.Empty;
            m_CalibrationTemperature = 0.0;
            m_CalibrationTimeExpiration = 0;
            m_LOConnectedThreshold = 0.0;
            m_DualConvMixerTc = 0.0;
        }

        private static double GetRawIFCorrectionFromVector(List<Tuple<double, double>> vector, double if_MHz, bool interpIfNeeded = false)
        {
            return SearchForIfCorrValue(vector, if_MHz, interpIfNeeded);
        }

        /// <summary>
        /// Chooses negative- or positive-mix data. On DualConvPath it returns the row's single
        /// dual-conversion value and ignores the IF. Otherwise refIf_MHz must floor to a key in
        /// IFVALUES_MHZ, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private double GetIFCorrectionFromVector(Phoenix3CorrectionVector vector, double if_MHz, double refIf_MHz, bool negativeMixing, bool interpIfNeeded = false)
        {
            double retVal;
            if (negativeMixing)
            {
                if (m_IFPath != ExternalMixerIFPath.DualConvPath)
                {
                    int SearchIfKey = (int)Math.Floor(refIf_MHz);
                    retVal = SearchForIfCorrValue(vector.Corrections[SearchIfKey], if_MHz, interpIfNeeded);
                }
                else
                {
                    retVal = vector.DualConvPathRfCorrection;
                }
            }
            else
            {
                if (m_IFPath != ExternalMixerIFPath.DualConvPath)
                {
                    int SearchIfKey = (int)Math.Floor(refIf_MHz);
                    retVal = SearchForIfCorrValue(vector.PositiveMixCorrections[SearchIfKey], if_MHz, interpIfNeeded);
                }
                else
                {
                    retVal = vector.DualConvPathRfPosMixCorrection;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Looks up a list sorted ascending by IF in Item1. An empty list gives 0 and an exact hit
        /// gives its value. Outside the range the nearest end is used. Between two points it
        /// interpolates when asked, else it returns the upper neighbour. With (300, 1.0) and (400,
        /// 3.0), 350 gives 2.0 or 3.0.
        /// </summary>
        private static double SearchForIfCorrValue(List<Tuple<double, double>> ifCorrs, double if_MHz, bool interpIfNeeded)
        {
            if (ifCorrs.Count == 0)
                return 0;

            double retVal;
            var rfKey = new Tuple<double, double>(if_MHz, 0);
            // The comparer looks at the IF in Item1, so the placeholder 0 in the search key has no
            // effect on the result.
            int index = ifCorrs.BinarySearch(rfKey, new Phoenix3CorrectionVector.FrequencyTupleComparer());
            if (index < 0)
            {
                int nextGreaterIndex = ~index;

                //If the index returned by binary search is the same size as the list, linear interpolation cannot occur, so take the last element.
                if (nextGreaterIndex == ifCorrs.Count)
                {
                    retVal = ifCorrs[nextGreaterIndex - 1].Item2;
                }
                else if (nextGreaterIndex == 0)
                {
                    retVal = ifCorrs[0].Item2;
                }
                else
                {
                    if (interpIfNeeded)
                    {
                        //We want to interpolate if the exact key was not found.  We can provide some confidence the frequency is 
                        //between the RF Correction of the current row and the next because in the binary search, we have overshot 
                        //the target and have a new starting place.
                        retVal = MathFunctions.LinearInterpolate(ifCorrs[nextGreaterIndex - 1].Item1,
                            ifCorrs[nextGreaterIndex - 1].Item2,
                            ifCorrs[nextGreaterIndex].Item1,
                            ifCorrs[nextGreaterIndex].Item2,
                            if_MHz);
                    }
                    else
                    {
                        // Without interpolation the entry just above the requested IF is used, not
                        // the nearer one.
                        retVal = ifCorrs[nextGreaterIndex].Item2;
                    }
                }
            }
            else
            {
                retVal = ifCorrs[index].Item2;
            }

            return retVal;
        }

        /// <summary>
        /// For each row and reference IF, builds negative- and positive-mix curves at a fixed LO
        /// frequency. The reference point comes from the row itself; other IFs are interpolated
        /// from neighbouring rows at the same LO. Any exception sends all rows to
        /// CopyDefaultIfCorrections, which copies raw values.
        /// </summary>
        private void CalculateActualIfCorrections()
        {
            try
            {
                for (int rowIndex = 0; rowIndex < m_CorrectionList.Count; rowIndex++)
                {
                    var correctionVectors = m_CorrectionList;
                    var currentCorrectionVector = m_CorrectionList[rowIndex];
                    currentCorrectionVector.Corrections = new Dictionary<int, List<Tuple<double, double>>>();
                    currentCorrectionVector.PositiveMixCorrections = new Dictionary<int, List<Tuple<double, double>>>();

                    foreach (var value in IFVALUES_MHZ)
                    {
                        // Window of ±550 MHz around the reference IF; for 322 it spans -228 to
                        // 872. The outward walk stops after passing either end.
                        double targetMinIf = value - 550;
                        double targetMaxIf = value + 550;

                        //Determine the harmonic number index number to use based on the current row number 
                        int correctionIndex = -1;
                        // Finds the band whose first point has this row's harmonic. When none
                        // matches, correctionIndex stays -1, the next array read throws, and the
                        // catch falls back to raw copies.
                        for (int i = 0; i < m_HarmonicStartIndexes.Length; i++)
                        {
                            if (m_Harmonics[m_HarmonicStartIndexes[i]] == currentCorrectionVector.Harmonic)
                            {
                                correctionIndex = i;
                                break;
                            }
                        }

                        // Row limits of that band, clamped to the table, so the neighbour search
                        // never crosses into another harmonic.
                        var minRowIndex = Math.Max(0, m_HarmonicStartIndexes[correctionIndex]);
                        var maxRowIndex = Math.Min((correctionVectors.Count - 1), m_HarmonicStopIndexes[correctionIndex]);

                        for (int negPosMix = 0; negPosMix < 2; negPosMix++)
                        {
                            var interpValues = new SortedDictionary<int, double>();
                            List<Tuple<double, double>> searchVector;
                            bool negativeMixing;
                            switch (negPosMix)
                            {
                                case 0:
                                    searchVector = currentCorrectionVector.RawCorrections;
                                    negativeMixing = true;
                                    break;
                                case 1:
                                default:
                                    searchVector = currentCorrectionVector.RawPositiveMixCorrections;
                                    negativeMixing = false;
                                    break;
                            }

                            if (searchVector.Count > 0)
                            {
                                // The reference point is interpolated from this row's own data, so
                                // it is present even when the walk adds nothing else.
                                interpValues[value] = SearchForIfCorrValue(searchVector, value, true);

                                int uncorrectedIfOffset = value;  //Has nice units so named this way (+/-MHz)
                                // Index of the reference IF in the raw grid, or the insertion
                                // point when it is missing. The outward walk starts from there.
                                int ifIndex = searchVector.BinarySearch(new Tuple<double, double>(uncorrectedIfOffset, 0), Phoenix3CorrectionVector.TupleComparer);
                                if (ifIndex < 0)
                                    ifIndex = ~ifIndex;

                                // Negative mixing gives LO = RF + IF and positive mixing gives LO
                                // = RF - IF. For example, RF 60e9 with IF 322 MHz gives an LO of
                                // 60.322e9 or 59.678e9.
                                int freqSign = negativeMixing ? 1 : -1;

                                double loFrequency = value * 1000000 * freqSign + currentCorrectionVector.RfFrequency;

                                FindDesignatedIfCorrections(rowIndex, correctionVectors, targetMinIf, targetMaxIf,
                                    minRowIndex, maxRowIndex,
                                    interpValues, ifIndex, freqSign, loFrequency, ExternalMixerIFPath.IFInput, negPosMix >= 2 /*Phase data is listed after DC and nonphase data*/);
                            }

                            // The curve is stored even when the raw list was empty, as an empty
                            // list, and SearchForIfCorrValue then reads it as 0.
                            switch (negPosMix)
                            {
                                case 0:
                                    currentCorrectionVector.Corrections.Add(value, interpValues.Select(kv => Tuple.Create<double, double>(kv.Key, kv.Value)).ToList());
                                    break;
                                case 1:
                                default:
                                    currentCorrectionVector.PositiveMixCorrections.Add(value, interpValues.Select(kv => Tuple.Create<double, double>(kv.Key, kv.Value)).ToList());
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException("ExternalMixerUSBMonitor: CalculateActualIfCorrection()", e);
                CopyDefaultIfCorrections();
            }
        }

        /// <summary>
        /// Walks the row's raw IF grid down from ifIndex and then up, adding each point from
        /// CalcIfCorrPoint at the fixed loFrequency. The entry at ifIndex itself is not visited.
        /// currentRowIndex carries over between points, so each search resumes from the last
        /// matched row.
        /// </summary>
        private void FindDesignatedIfCorrections(int rowIndex, 
            List<Phoenix3CorrectionVector> correctionVectors, 
            double targetMinIf, 
            double targetMaxIf, 
            int minRowIndex, int maxRowIndex, 
            SortedDictionary<int, double> interpValues, 
            int ifIndex, 
            int freqSign, 
            double loFrequency, 
            ExternalMixerIFPath ifPath, 
            bool phaseCalculation)
        {
            int origIfIndex = ifIndex;
            int currentRowIndex = rowIndex;

            bool stop = false;

            List<Tuple<double, double>> localRawCorrections;
            if (!phaseCalculation)
            {
                if (freqSign == 1)
                    localRawCorrections = correctionVectors[rowIndex].RawCorrections;
                else
                    localRawCorrections = correctionVectors[rowIndex].RawPositiveMixCorrections;
            }
            else
            {
                if (freqSign == 1)
                    localRawCorrections = correctionVectors[rowIndex].PhaseCorrections;
                else
                    localRawCorrections = correctionVectors[rowIndex].PositiveMixPhaseCorrections;
            }

            // For IFs less than the target:
            while (!stop)
            {
                // Decrementing first moves the walk off the starting index before any point is
                // computed.
                --ifIndex;
                if (ifIndex < 0) break; // we have reached the fully uncorrected point.

                int nextIf = (int)localRawCorrections[ifIndex].Item1;

                bool success = CalcIfCorrPoint(interpValues, correctionVectors, freqSign, 1, loFrequency, minRowIndex, maxRowIndex, ref currentRowIndex, nextIf, ifPath, phaseCalculation);
                if (!success)
                {
                    stop = true;
                }

                // The first point beyond the window is still added before stopping. With grid
                // points -200 and -300 and a minimum of -228, -300 is the last one included.
                if (nextIf < targetMinIf)
                    stop = true;
            }

            // Resets to the starting point so the upward walk begins from the same row and index
            // as the downward one.
            stop = false;
            ifIndex = origIfIndex;
            currentRowIndex = rowIndex;

            // For IFs greater than the target:
            while (!stop)
            {
                ++ifIndex;
                if (ifIndex > localRawCorrections.Count - 1) return; // we have reached the fully uncorrected point.

                int nextIf = (int)localRawCorrections[ifIndex].Item1;
                bool success = CalcIfCorrPoint(interpValues, correctionVectors, freqSign, -1, loFrequency, minRowIndex, maxRowIndex, ref currentRowIndex, nextIf, ifPath, phaseCalculation);

                if (!success)
                {
                    stop = true;
                }

                if (nextIf > targetMaxIf)
                {
                    stop = true;
                }
            }
        }

        /// <summary>
        /// For every IF point of every raw aux row, fixes LO = RF + IF·1e6. It then gathers that
        /// LO's corrections across the row's harmonic group on the Inverter path. The result is one
        /// derived vector per LO and harmonic pair, appended to m_AuxIfCorrectionList.
        /// </summary>
        private void CalculateActualAuxIfCorrections()
        {
            try
            {

                List<Tuple<double, int>> combos = new List<Tuple<double, int>>();

                for (int rowIndex = 0; rowIndex < m_RawAuxIfCorrectionList.Count; rowIndex++)
                {
                    var currentCorrectionVector = m_RawAuxIfCorrectionList[rowIndex];
                    currentCorrectionVector.Corrections = new Dictionary<int, List<Tuple<double, double>>>();
                    currentCorrectionVector.PositiveMixCorrections = new Dictionary<int, List<Tuple<double, double>>>();

                    int firstHarmonicRow = -1;
                    int lastHarmonicRow = -1;

                    // Finds the first and last row with this harmonic. This relies on the sorted
                    // list keeping equal harmonics together; a group that reaches the end leaves
                    // lastHarmonicRow at -1 until the next line.
                    for (int i = 0; i < m_RawAuxIfCorrectionList.Count; i++)
                    {
                        if (firstHarmonicRow == -1 && m_RawAuxIfCorrectionList[i].Harmonic == currentCorrectionVector.Harmonic)
                        {
                            firstHarmonicRow = i;
                        }

                        if (lastHarmonicRow == -1 && firstHarmonicRow != -1 && m_RawAuxIfCorrectionList[i].Harmonic != currentCorrectionVector.Harmonic)
                        {
                            lastHarmonicRow = i - 1;
                            break;
                        }
                    }

                    if (lastHarmonicRow == -1)
                        lastHarmonicRow = m_RawAuxIfCorrectionList.Count - 1;

                    // A row whose RF is below that of the row just before its harmonic group is
                    // skipped entirely.
                    if (firstHarmonicRow > 0 && currentCorrectionVector.RfFrequency < m_RawAuxIfCorrectionList[firstHarmonicRow - 1].RfFrequency)
                        continue;

                    for (int rawCorrectionIndex = 0; rawCorrectionIndex < currentCorrectionVector.RawCorrections.Count; rawCorrectionIndex++)
                    {
                        int uncorrectedIfOffset = (int)(currentCorrectionVector.RawCorrections[rawCorrectionIndex].Item1);
                        double loFrequency = uncorrectedIfOffset * 1000000.0 + currentCorrectionVector.RfFrequency;

                        int freqSign = 1;

                        // Tuple equality compares values, so an LO and harmonic pair that another
                        // row already produced is not built twice.
                        if (combos.Contains(new Tuple<double, int>(loFrequency, currentCorrectionVector.Harmonic)))
                            continue;

                        // The window is the row's full raw IF span, so the walk can cover the
                        // whole grid.
                        int minIF = (int)currentCorrectionVector.RawCorrections[0].Item1;
                        int maxIF = (int)currentCorrectionVector.RawCorrections[currentCorrectionVector.RawCorrections.Count - 1].Item1;

                        SortedDictionary<int, double> interpValues = new SortedDictionary<int, double>();
                        // Seeded with the row's own value at this IF. FindDesignatedIfCorrections
                        // adds the other IFs taken from neighbouring rows.
                        interpValues[uncorrectedIfOffset] = currentCorrectionVector.RawCorrections[rawCorrectionIndex].Item2;

                        FindDesignatedIfCorrections(rowIndex, m_RawAuxIfCorrectionList, minIF, maxIF,
                            firstHarmonicRow, lastHarmonicRow,
                            interpValues, rawCorrectionIndex, freqSign, loFrequency, ExternalMixerIFPath.Inverter, false);

                        // The derived vector is keyed by LO frequency and harmonic, so
                        // GetAuxIfOutput reports the LO frequency as RfFrequency.
                        Phoenix3CorrectionVector vector = new Phoenix3CorrectionVector(currentCorrectionVector.Harmonic, loFrequency);

                        vector.AuxIfCorrections = interpValues.Select(kv => Tuple.Create<double, double>(kv.Key, kv.Value)).ToList();
                        // Phase values are taken from the raw row unchanged, not re-derived at the
                        // LO.
                        vector.AuxIfPhaseCorrections = m_RawAuxIfCorrectionList[rowIndex].PhaseCorrections;
                        m_AuxIfCorrectionList.Add(vector);
                        combos.Add(new Tuple<double, int>(loFrequency, currentCorrectionVector.Harmonic));
                    }
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException("ExternalMixerUSBMonitor: CalculateActualAucIfCorrections", e);
                try
                {
                    m_AuxIfCorrectionList = new List<Phoenix3CorrectionVector>();
                    foreach (var vector in m_RawAuxIfCorrectionList)
                    {
                        Phoenix3CorrectionVector rawCorrectionVector = new Phoenix3CorrectionVector(vector.Harmonic, vector.RfFrequency);
                        rawCorrectionVector.AuxIfCorrections = vector.RawCorrections;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shifts each row's RF by nextIf (×1e6, signed) so that rows can be compared with
        /// loFrequency. rowIndex moves by freqSign·searchDirection until rows rowIndex and
        /// rowIndex+1 bracket the LO or a band limit stops it. Returns false only when no row in
        /// the band can supply a value, which ends the caller's walk.
        /// </summary>
        private static bool CalcIfCorrPoint(SortedDictionary<int, double> interpValues, List<Phoenix3CorrectionVector> corrVectors, int freqSign, int searchDirection, double loFrequency, int minRowIndex, int maxRowIndex, ref int rowIndex, int nextIf, ExternalMixerIFPath ifPath, bool phaseCorrections)
        {
            bool success;
            double rfFreq1 = nextIf * 1000000.0 * freqSign + corrVectors[rowIndex].RfFrequency;

            // The bracket test always pairs rowIndex with rowIndex+1, whatever the direction of
            // the move.
            while (rowIndex + freqSign * searchDirection + 1 <= maxRowIndex &&
                rowIndex + freqSign * searchDirection >= minRowIndex &&
                !(rfFreq1 <= loFrequency &&
                (nextIf * 1000000.0 * freqSign + corrVectors[rowIndex + 1].RfFrequency) > loFrequency))
            {
                rowIndex = rowIndex + freqSign * searchDirection;
                rfFreq1 = nextIf * 1000000.0 * freqSign + corrVectors[rowIndex].RfFrequency;
            }

            // Bracketed case, worked: with LO 60.322e9, nextIf 200 and rows at 60.0e9 and 60.2e9,
            // the shifted frequencies 60.2e9 and 60.4e9 bracket the LO. The value is then weighted
            // 0.61 toward the upper row.
            if (rfFreq1 <= loFrequency)
            {
                int nextCorrectionVectorIndex = rowIndex + 1;

                if (nextCorrectionVectorIndex <= maxRowIndex &&
                    nextCorrectionVectorIndex >= minRowIndex)
                {
                    double rfFreq2 = nextIf * 1000000.0 * freqSign + corrVectors[nextCorrectionVectorIndex].RfFrequency;
                    List<Tuple<double, double>> currentRawIfCorrections = GetRawIfCorrectionList(corrVectors[rowIndex], freqSign, ifPath, phaseCorrections);
                    List<Tuple<double, double>> nextRawIfCorrections = GetRawIfCorrectionList(corrVectors[nextCorrectionVectorIndex], freqSign, ifPath, phaseCorrections);
                    interpValues[nextIf] = MathFunctions.LinearInterpolate(rfFreq1,
                        GetRawIFCorrectionFromVector(currentRawIfCorrections, nextIf),
                        rfFreq2,
                        GetRawIFCorrectionFromVector(nextRawIfCorrections, nextIf),
                        loFrequency);
                }
                else
                {
                    List<Tuple<double, double>> currentRawIfCorrections = GetRawIfCorrectionList(corrVectors[rowIndex], freqSign, ifPath, phaseCorrections);
                    interpValues[nextIf] = GetRawIFCorrectionFromVector(currentRawIfCorrections, nextIf);

                }
                success = true;
            }
            else
            {
                // Below the band's first row the current row's value is used without
                // interpolation. Otherwise the next row's value is used when that row lies inside
                // the band.
                if (rowIndex + freqSign * searchDirection < minRowIndex)
                {
                    // no more lower RF frequencies
                    List<Tuple<double, double>> currentRawIfCorrections = GetRawIfCorrectionList(corrVectors[rowIndex], freqSign, ifPath, phaseCorrections);
                    interpValues[nextIf] = GetRawIFCorrectionFromVector(currentRawIfCorrections, nextIf);
                    success = true;
                }
                else
                {
                    int nextCorrectionVectorIndex = rowIndex + 1;
                    if (nextCorrectionVectorIndex <= maxRowIndex && nextCorrectionVectorIndex >= minRowIndex)
                    {
                        List<Tuple<double, double>> nextRawIfCorrections = GetRawIfCorrectionList(corrVectors[nextCorrectionVectorIndex], freqSign, ifPath, phaseCorrections);

                        interpValues[nextIf] = GetRawIFCorrectionFromVector(nextRawIfCorrections, nextIf);
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Picks which of the vector's lists to read. On IFInput, freqSign picks the negative- or
        /// positive-mix data; Inverter always reads the negative-mix style lists. DualConvPath
        /// throws because it has no per-IF data. The vector's own list is returned, not a copy.
        /// </summary>
        private static List<Tuple<double, double>> GetRawIfCorrectionList(Phoenix3CorrectionVector vector, int freqSign, ExternalMixerIFPath ifPath, bool phaseValues)
        {
            var retVal = new List<Tuple<double, double>>();
            switch (ifPath)
            {
                case ExternalMixerIFPath.IFInput:
                default:
                    if (freqSign == 1)
                    {
                        if (phaseValues)
                            retVal = vector.PhaseCorrections;
                        else
                            retVal = vector.RawCorrections;
                    }
                    else
                    {
                        if (phaseValues)
                            retVal = vector.PositiveMixPhaseCorrections;
                        else
                            retVal = vector.RawPositiveMixCorrections;
                    }
                    break;
                case ExternalMixerIFPath.Inverter:
                    if (phaseValues)
                        retVal = vector.PhaseCorrections;
                    else
                        retVal = vector.RawCorrections;

                    break;
                case ExternalMixerIFPath.DualConvPath:
                    throw new Exception("No raw corrections for Dual Conversion mode");
            }


            return retVal;
        }

        /// <summary>
        /// Fallback used when CalculateActualIfCorrections throws. For each reference IF it copies
        /// raw entries unchanged, from the entry at or just below the reference outward until one
        /// passes each end of the ±550 MHz window.
        /// </summary>
        private void CopyDefaultIfCorrections()
        {
            foreach (var vector in m_CorrectionList)
            {
                // New dictionaries replace any curves half-built by the failed calculation, so Add
                // cannot hit an existing key.
                vector.Corrections = new Dictionary<int, List<Tuple<double, double>>>();
                vector.PositiveMixCorrections = new Dictionary<int, List<Tuple<double, double>>>();

                foreach (var value in IFVALUES_MHZ)
                {
                    List<Tuple<double, double>> searchVector = vector.RawCorrections;
                    double targetMinIf = value - 550;
                    double targetMaxIf = value + 550;

                    for (int negPosMix = 0; negPosMix < 2; negPosMix++)
                    {
                        SortedDictionary<int, double> correctionValues = new SortedDictionary<int, double>();

                        switch (negPosMix)
                        {
                            case 0:
                                searchVector = vector.RawCorrections;
                                break;
                            case 1:
                            default:
                                searchVector = vector.RawPositiveMixCorrections;
                                break;
                        }

                        var index = searchVector.BinarySearch(new Tuple<double, double>(value, 0), Phoenix3CorrectionVector.TupleComparer);

                        if (index < 0)
                        {
                            // ~index - 1 is the last entry below the reference IF. If none
                            // exists, the break leaves this curve, and also the positive-mix curve
                            // for this IF value, unset.
                            index = ~index - 1;

                            if (index < 0)
                                break;
                        }

                        // The starting entry is added first. Each walk then adds entries until one
                        // lies at or beyond its limit, that entry included.
                        int indexToLookAt = index;
                        int entryIf = (int)searchVector[indexToLookAt].Item1;
                        correctionValues.Add(entryIf, searchVector[index].Item2);

                        // The walk ends at the first entry at or below value - 550, or at the
                        // start of the list.
                        while (entryIf > targetMinIf)
                        {
                            index--;
                            if (index < 0) break;
                            entryIf = (int)searchVector[index].Item1;
                            correctionValues.Add(entryIf, searchVector[index].Item2);
                        }

                        index = indexToLookAt;

                        entryIf = (int)searchVector[index].Item1;

                        while (entryIf < targetMaxIf)
                        {
                            index++;
                            if (index > searchVector.Count - 1) break;
                            entryIf = (int)searchVector[index].Item1;
                            correctionValues.Add(entryIf, searchVector[index].Item2);
                        }

                        switch (negPosMix)
                        {
                            case 0:
                                vector.Corrections.Add(value, correctionValues.Select(kv => Tuple.Create<double, double>(kv.Key, kv.Value)).ToList());
                                break;
                            case 1:
                            default:
                                vector.PositiveMixCorrections.Add(value, correctionValues.Select(kv => Tuple.Create<double, double>(kv.Key, kv.Value)).ToList());
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the IF correction at ifFreq relative to a reference, or 0 unless
        /// AlignedAndReady. The legacy branch reads only ifFreq, in GHz, from the IF table. The
        /// combined branch uses the row nearest in RF and subtracts the reference-IF value, so at
        /// the reference itself it gives 0.
        /// </summary>
        public double IFCorrectionAtIFFreq(double ifFreq, double ifRefFreq, double rfFreq, int harmonic, bool negativeMixing)
        {
            if (ExternalMixerState.AlignedAndReady == ExtMixState)
            {
                if (!CombinedXmlFormatProvided)
                {
                    double pIFFreqGHz = ifFreq / 1000000000;

                    // Both ends clamp: a request outside the table gets the first or last stored
                    // correction.
                    double minIFFreq = m_IFFrequencies[0];
                    double maxIFFreq = m_IFFrequencies[m_NumIFPoints - 1];

                    if (pIFFreqGHz <= minIFFreq)
                    {
                        m_IFCorrectionAtIFFreq = m_IFCorrections[0];
                    }
                    else if (pIFFreqGHz >= maxIFFreq)
                    {
                        m_IFCorrectionAtIFFreq = m_IFCorrections[m_NumIFPoints - 1];
                    }
                    else if (pIFFreqGHz > minIFFreq && pIFFreqGHz < maxIFFreq)
                    {

                        // Starts at 1 because the interpolation reads point i-1. The formula is
                        // the same as in RfCorrectionAtFreq.
                        for (int i = 1; i < m_NumIFPoints; i++)
                        {
                            if (m_IFFrequencies[i] == pIFFreqGHz)
                            {
                                m_IFCorrectionAtIFFreq = m_IFCorrections[i];
                                break;
                            }
                            else if (m_IFFrequencies[i] > pIFFreqGHz)
                            {
                                m_IFCorrectionAtIFFreq =
                                    m_IFCorrections[i] + ((m_IFCorrections[i - 1] - m_IFCorrections[i]) *
                                    (pIFFreqGHz - m_IFFrequencies[i])) /
                                    (m_IFFrequencies[i - 1] - m_IFFrequencies[i]);
                                break;
                            }
                        }
                    }
                    else
                    {
                        m_IFCorrectionAtIFFreq = 0.0;
                    }

                    return m_IFCorrectionAtIFFreq;
                }
                else
                {
                    double convertedIf = Math.Floor(ifFreq / 1000000.0);

                    Phoenix3CorrectionVector nearestVector;

                    // The nearest row is chosen and no interpolation is done in RF, unlike
                    // RfCorrectionAtFreq.
                    Phoenix3CorrectionVector searchVector = new Phoenix3CorrectionVector(harmonic, rfFreq);
                    int searchResult = m_CorrectionList.BinarySearch(searchVector);
                    if (searchResult < 0)
                    {
                        int nextGreaterVector = ~searchResult;
                        if (nextGreaterVector == 0)
                        {
                            nearestVector = m_CorrectionList[0];
                        }
                        else if (nextGreaterVector == m_CorrectionList.Count)
                        {
                            nearestVector = m_CorrectionList[nextGreaterVector - 1];
                        }
                        else
                        {
                            double lowerPreciseRfFrequency = m_CorrectionList[nextGreaterVector - 1].RfFrequency;
                            double upperPreciseRfFrequency = m_CorrectionList[nextGreaterVector].RfFrequency;
                            // On an exact midpoint the lower row is chosen.
                            if ((rfFreq - lowerPreciseRfFrequency) <= (upperPreciseRfFrequency - rfFreq))
                            {
                                nearestVector = m_CorrectionList[nextGreaterVector - 1];
                            }
                            else
                            {
                                nearestVector = m_CorrectionList[nextGreaterVector];
                            }
                        }
                    }
                    else
                    {
                        nearestVector = m_CorrectionList[searchResult];
                    }

                    // The floored reference IF picks the curve and also gives the baseline point.
                    // For example, with ifFreq 500 MHz and a reference of 322.5 MHz, the key is
                    // 322; values 1.2 at 500 and 0.4 at 322 give 0.8.
                    double refIf = Math.Floor(ifRefFreq / 1000000.0);
                    double refIfCorr = GetIFCorrectionFromVector(nearestVector, refIf, refIf, negativeMixing, true);
                    double ifCorrAtFreq = GetIFCorrectionFromVector(nearestVector, convertedIf, refIf, negativeMixing, true);

                    return ifCorrAtFreq - refIfCorr;
                }
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Temperature difference from calibration times the coefficient. For example, 30 versus 25
        /// degrees with a coefficient of 0.02 gives 0.1. The dual-conversion coefficient falls back
        /// to the normal one when the info section lacks it.
        /// </summary>
        public double MixerTempCorrection
        {
            get
            {
                double tCoef;
                if (IFPath == ExternalMixerIFPath.DualConvPath)
                {
                    tCoef = m_DualConvMixerTc;
                }
                else
                {
                    tCoef = m_MixerTc;
                }

                return (m_LatestMixerTemperature - m_CalibrationTemperature) * tCoef;
            }
        }

        /// <summary>
        /// Same form as MixerTempCorrection but with the detector coefficient, and it is
        /// independent of the IF path.
        /// </summary>
        public double LoDetectorTempCorrection
        {
            get { return (m_LatestMixerTemperature - m_CalibrationTemperature) * m_DetectorTc; }
        }

        public double[] Harmonics
        {
            get { return m_Harmonics; }
        }

        public string Model
        {
            get { return m_Model; }
        }

        /// <summary>
        /// Maps the model text from the info section to a selection. An empty model, as after
        /// ClearMixerInformation, and any unlisted model give NoMixer.
        /// </summary>
        public MixerSelection MixerType
        {
            get
            {
                switch (Model)
                {
                    case "M1970V-001":
                        return MixerSelection.Mixer_V90_150230;
                    case "M1970V-002":
                        return MixerSelection.Mixer_V90_010050;
                    case "M1970V-003":
                        return MixerSelection.Mixer_V90_050050;
                    case "M1970W-001":
                        return MixerSelection.Mixer_W90_170150;
                    case "M1970C-001":
                        return MixerSelection.Mixer_DC90;
                    case "M1970E-001":
                        return MixerSelection.Mixer_E90;
                    case "M1970E-002":
                        return MixerSelection.Mixer_EW190;
                    case "M1971E-001":
                    case "M1971E-003":
                        return MixerSelection.Mixer_E1_DC190;
                    case "M1971V-001":
                    case "M1971V-002":
                        return MixerSelection.Mixer_V1_DC190;
                    case "M1971W-001":
                    case "M1971W-003":
                        return MixerSelection.Mixer_W1_DC190;
                }

                return MixerSelection.NoMixer;
            }
        }

        public string Serial
        {
            get { return m_Serial; }
        }

        public uint LoAttenDacReference
        {
            get { return m_AttenuatorInitialSetting; }
        }
        /// <summary>
        /// The legacy format reports one fewer than the number of stored points; the combined
        /// format reports the full row count.
        /// </summary>
        public int NumPoints
        {
            get
            {
                if (m_CombinedXmlFileProvided)
                    return m_NumRFPoints;
                else
                    return m_NumRFPoints - 1;
            }
        }

        /// <summary>
        /// Fixed DAC bounds; the attenuator range read from the info section is not consulted.
        /// </summary>
        public uint LoAttenDacMax
        {
            get { return 4095; }
        }

        public uint LoAttenDacMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Models whose text starts with the prefix tested here report three paths; all others
        /// report none. HasMultipleIFPaths, HasPLL and the aux IF limits all follow from this, and
        /// a new array is built on each read.
        /// </summary>
        public ExternalMixerIFPath[] SupportedIFPaths
        {
            get
            {
                ExternalMixerIFPath[] retVal;
                if (m_Model.StartsWith("M1971"))
                    retVal = new ExternalMixerIFPath[]
                    {
                   ExternalMixerIFPath.IFInput,
                   ExternalMixerIFPath.DualConvPath,
                   ExternalMixerIFPath.Inverter
                    };
                else
                    retVal = new ExternalMixerIFPath[0];

                return retVal;
            }
        }

        public bool HasMultipleIFPaths
        {
            get { return SupportedIFPaths.Length != 0; }
        }

        public bool HasPLL
        {
            get { return SupportedIFPaths.Contains(ExternalMixerIFPath.DualConvPath); }
        }

        /// <summary>
        /// Setting a supported path sends its device code and, on success, reads the path back so
        /// m_IFPath matches what the device reports. On failure it logs and lights the error LED,
        /// leaving m_IFPath unchanged. An unsupported path only logs a warning.
        /// </summary>
        public ExternalMixerIFPath IFPath
        {
            get { return m_IFPath; }

            set
            {
                if (SupportedIFPaths.Contains(value))
                {
                    int response;
                    switch (value)
                    {
                        case ExternalMixerIFPath.IFInput:
                            // Device codes are Inverter 0, IFInput 1 and DualConvPath 2, the same
                            // mapping that ReadIFPath decodes.
                            response = setIFPath(1);
                            break;
                        case ExternalMixerIFPath.Inverter:
                            response = setIFPath(0);
                            break;
                        case ExternalMixerIFPath.DualConvPath:
                            response = setIFPath(2);
                            break;
                        default:
                            response = PHOENIX_ERROR_INVALID_ARGUMENT;
                            break;
                    }
                    if (response == PHOENIX_ERROR_OK)
                    {
                        m_IFPath = ReadIFPath();
                    }
                    else
                    {
                        PhysicsTrace.PostToLog(EventLogEntryType.Error, "External mixer reported error trying to set IF path");
                        errorDetected();
                    }
                }
                else
                {
                    PhysicsTrace.PostToLog(EventLogEntryType.Warning, string.Format("Cannot set external mixer to unsupported IF path {0}", value));
                }
            }
        }

        /// <summary>
        /// Bounds in Hz, 0 to 4e9, for models with the Inverter path. NaN marks them as not
        /// applicable on other models.
        /// </summary>
        public double MaxAuxIfFrequency
        {
            get
            {
                if (SupportedIFPaths.Contains(ExternalMixerIFPath.Inverter))
                    return 4000000000;
                else
                    return double.NaN;
            }
        }

        public double MinAuxIfFrequency
        {
            get
            {
                if (SupportedIFPaths.Contains(ExternalMixerIFPath.Inverter))
                    return 0;
                else
                    return double.NaN;
            }
        }

        /// <summary>
        /// Unknown device codes and failed reads both leave IFInput as the result. m_IFPath is
        /// overwritten in every case, including after an error.
        /// </summary>
        private ExternalMixerIFPath ReadIFPath()
        {
            int path = 0;
            ExternalMixerIFPath result = ExternalMixerIFPath.IFInput;
            int response = getIFPath(ref path);
            if (response == PHOENIX_ERROR_OK)
            {
                switch (path)
                {
                    case 0:
                        result = ExternalMixerIFPath.Inverter;
                        break;
                    case 1:
                        result = ExternalMixerIFPath.IFInput;
                        break;
                    case 2:
                        result = ExternalMixerIFPath.DualConvPath;
                        break;
                }
                if (!SupportedIFPaths.Contains(result))
                {
                    PhysicsTrace.PostToLog(EventLogEntryType.Warning, string.Format("External mixer reported unsupported IF path {0}", result));
                    errorDetected();
                }
            }
            else
            {
                PhysicsTrace.PostToLog(EventLogEntryType.Error, "External mixer reported error trying to read IF path");
                errorDetected();
            }
            m_IFPath = result;
            return result;
        }

        /// <summary>
        /// Returns Unknown without a device call when there is no PLL. After a failed call it logs
        /// but still returns whatever the native call left in the state.
        /// </summary>
        public ExternalMixerPLLState GetPLLState()
        {
            ExternalMixerPLLState state = ExternalMixerPLLState.Unknown;
            if (HasPLL)
            {
                int response = getPLLState(ref state);
                if (response != PHOENIX_ERROR_OK)
                {
                    PhysicsTrace.PostToLog(EventLogEntryType.Error, "External mixer reported error trying to read PLL state");
                    errorDetected();
                }
            }
            return state;
        }

        /// <summary>
        /// Exposed in Hz and stored in whole MHz. The setter truncates, so 1860.7e6 becomes 1860,
        /// and on success it caches the value read back from the device.
        /// </summary>
        public double PLLFrequency
        {
            get
            {
                return m_PLLFrequencyMHz * 1000000.0;
            }
            set
            {
                if (HasPLL)
                {

                    // Truncation toward zero, not rounding, is applied before the value reaches
                    // the device.
                    int frequencyMHz = (int)(value / 1000000.0);
                    int response = setPLLFrequencyMHz(frequencyMHz);
                    if (response == PHOENIX_ERROR_OK)
                    {
                        m_PLLFrequencyMHz = ReadPLLFrequencyMHz();
                    }
                    else
                    {
                        PhysicsTrace.PostToLog(EventLogEntryType.Error, "External mixer reported error trying to set PLL frequency");
                        errorDetected();
                    }
                }
                else
                {
                    PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Cannot set PLL frequency on an external mixer with no second LO");
                }
            }
        }

        /// <summary>
        /// Stores and returns 0 when there is no PLL. After a failed read it keeps whatever the
        /// native call left in the variable, which starts at 0.
        /// </summary>
        private Int32 ReadPLLFrequencyMHz()
        {
            Int32 frequencyMHz = 0;
            if (HasPLL)
            {
                int response = getPLLFrequencyMHz(ref frequencyMHz);
                if (response != PHOENIX_ERROR_OK)
                {
                    PhysicsTrace.PostToLog(EventLogEntryType.Error, "External mixer reported error trying to read PLL frequency");
                    errorDetected();
                }
            }
            else
            {
                PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Cannot read PLL frequency on an external mixer with no second LO");
            }
            m_PLLFrequencyMHz = frequencyMHz;
            return frequencyMHz;
        }

        /// <summary>
        /// The setter follows the same pattern as PLLFrequency: on success it writes the value and
        /// reads back the device state, on failure it logs and lights the error LED, and with no
        /// PLL it only warns.
        /// </summary>
        public bool PLLEnabled
        {
            get
            {
                return m_PLLEnabled;
            }
            set
            {
                if (HasPLL)
                {
                    int response = setPLLEnabled(value);
                    if (response == PHOENIX_ERROR_OK)
                    {
                        m_PLLEnabled = ReadPLLEnabled();
                    }
                    else
                    {
                        PhysicsTrace.PostToLog(EventLogEntryType.Error, "External mixer reported error trying to set PLL enabled");
                        errorDetected();
                    }
                }
                else
                {
                    PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Cannot set PLL enabled on an external mixer with no second LO");
                }
            }
        }

        /// <summary>
        /// Caches and returns false when there is no PLL or the read leaves the flag unset.
        /// </summary>
        private bool ReadPLLEnabled()
        {
            bool enabled = false;
            if (HasPLL)
            {
                int response = getPLLEnabled(ref enabled);
                if (response != PHOENIX_ERROR_OK)
                {
                    PhysicsTrace.PostToLog(EventLogEntryType.Error, "External mixer reported error trying to read PLL enabled");
                    errorDetected();
                }
            }
            else
            {
                PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Cannot read PLL enabled on an external mixer with no second LO");
            }
            m_PLLEnabled = enabled;
            return enabled;
        }

        #region XML Parsing

        /// <summary>
        /// Has the DLL write the target-voltage section, then takes each Value whose sibling Index
        /// is 0, in document order, and sets m_NumRFPoints from their count. A missing root element
        /// or a failed status lights the error LED without throwing. Load runs before the status
        /// check, so a file that was never written makes it throw.
        /// </summary>
        private void getAndParseTargetVoltages()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The status is checked only after loading, together with the root element test.
                int result = readMixerCalData((uint)ExternalMixerDataSelection.TargetDetVotages, TARGETVOLTS_XML);
                doc.Load(TARGETVOLTS_XML);
                XmlNode node = doc.SelectSingleNode("//ExtMixTaoTargetLODetVoltage");

                if (node != null && result == PHOENIX_ERROR_OK)
                {
                    // Selects the Value children of every element that has an Index child whose
                    // text equals "0".
                    XmlNodeList list = doc.SelectNodes("//Index[. = '0']/parent::node()/Value");

                    m_NumRFPoints = list.Count;
                    m_TargetVoltages = new double[m_NumRFPoints];

                    int targetVoltageSetter = 0;
                    foreach (XmlNode item in list)
                    {
                        m_TargetVoltages[targetVoltageSetter++] = Double.Parse(item.InnerText.ToString());
                    }
                }
                else
                {
                    errorDetected();
                }
            }
            catch (Exception exception)
            {
                throw (exception);
            }
            finally
            {
                File.Delete(TARGETVOLTS_XML);
            }
        }

        /// <summary>
        /// Array length comes from m_NumRFPoints, so this section must list as many values as the
        /// target-voltage section.
        /// </summary>
        private void getAndParseRfFrequencies()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                int result = readMixerCalData((uint)ExternalMixerDataSelection.RfFrequencies, RFFREQUENCIES_XML);
                doc.Load(RFFREQUENCIES_XML);
                XmlNode node = doc.SelectSingleNode("//ExtMixTaoRfFrequency");

                if (node != null && result == PHOENIX_ERROR_OK)
                {
                    XmlNodeList list = doc.SelectNodes("//Index[. = '0']/parent::node()/Value");

                    m_RfFrequencies = new double[m_NumRFPoints];

                    int rfFrequencySetter = 0;
                    foreach (XmlNode item in list)
                    {
                        m_RfFrequencies[rfFrequencySetter++] = Double.Parse(item.InnerText.ToString());
                    }
                }
                else
                {
                    errorDetected();
                }
            }
            catch (Exception exception)
            {
                throw (exception);
            }
            finally
            {
                File.Delete(RFFREQUENCIES_XML);
            }
        }

        private void getAndParseRfCorrections()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                int result = readMixerCalData((uint)ExternalMixerDataSelection.RfCorrections, RFCORRECTIONS_XML);
                doc.Load(RFCORRECTIONS_XML);
                XmlNode node = doc.SelectSingleNode("//ExtMixTaoRfCorrection");

                if (node != null && result == PHOENIX_ERROR_OK)
                {
                    XmlNodeList list = doc.SelectNodes("//Index[. = '0']/parent::node()/Value");

                    m_RfCorrections = new double[m_NumRFPoints];

                    int rfCorrectionSetter = 0;
                    foreach (XmlNode item in list)
                    {
                        m_RfCorrections[rfCorrectionSetter++] = Double.Parse(item.InnerText.ToString());
                    }
                }
                else
                {
                    errorDetected();
                }
            }
            catch (Exception exception)
            {
                throw (exception);
            }
            finally
            {
                File.Delete(RFCORRECTIONS_XML);
            }
        }

        /// <summary>
        /// Splits the IF section into frequency and correction pairs after a three-value header
        /// whose third value is the reference IF. For 13 values, (13 - 2) / 2 = 5 pairs are read at
        /// indexes 3 through 12.
        /// </summary>
        private void getAndParseIFCorrections()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                int result = readMixerCalData((uint)ExternalMixerDataSelection.IFCorrections, IFCORRECTIONS_XML);
                doc.Load(IFCORRECTIONS_XML);
                XmlNode node = doc.SelectSingleNode("//ExtMixTaoIFCorrection");

                if (node != null && result == PHOENIX_ERROR_OK)
                {
                    XmlNodeList list = doc.SelectNodes("//Index[. = '0']/parent::node()/Value");

                    int corrLength = list.Count;
                    m_IFCorrsAndFreqs = new Double[corrLength];

                    int ifCorrectionSetter = 0;
                    foreach (XmlNode item in list)
                    {
                        m_IFCorrsAndFreqs[ifCorrectionSetter++] = Double.Parse(item.InnerText.ToString());
                    }

                    // Integer division drops any leftover value. The loop below fills one slot per
                    // pair.
                    m_NumIFPoints = (corrLength - 2) / 2;

                    m_IFFrequencies = new Double[m_NumIFPoints];
                    m_IFCorrections = new Double[m_NumIFPoints];

                    //The temporary data for the IF reference frequency is garbage, so this takes care of filtering the reference frequency correction out.
                    m_IFRefFreq = m_IFCorrsAndFreqs[2];

                    ifCorrectionSetter = 0;

                    // A pair whose frequency lies just below the reference, with the next pair
                    // above it, is replaced by the reference point. For example, with 0.3, 0.4 and
                    // a reference of 0.3225, the 0.3 pair becomes (0.3225, m_IFRefCor).
                    for (int k = 3; k < corrLength; ifCorrectionSetter++)
                    {
                        if (m_IFCorrsAndFreqs[k] < m_IFRefFreq && m_IFCorrsAndFreqs[k + 2] > m_IFRefFreq)
                        {
                            m_IFFrequencies[ifCorrectionSetter] = m_IFRefFreq;
                            m_IFCorrections[ifCorrectionSetter] = m_IFRefCor;
                        }
                        else
                        {
                            m_IFFrequencies[ifCorrectionSetter] = m_IFCorrsAndFreqs[k];
                            m_IFCorrections[ifCorrectionSetter] = m_IFCorrsAndFreqs[k + 1];
                        }
                        k += 2;
                    }
                }
                else
                {
                    errorDetected();
                }
            }
            catch (Exception exception)
            {
                throw (exception);
            }
            finally
            {
                File.Delete(IFCORRECTIONS_XML);
            }
        }

        /// <summary>
        /// Reads one harmonic number per RF point and groups equal neighbours into bands. Start and
        /// stop index arrays have five slots each.
        /// </summary>
        private void getAndParseHarmonics()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                int result = readMixerCalData((uint)ExternalMixerDataSelection.HarmonicNumbers, HARMONICNUMBERS_XML);
                doc.Load(HARMONICNUMBERS_XML);
                XmlNode node = doc.SelectSingleNode("//ExtMixTaoHarmonicNumber");

                if (node != null && result == PHOENIX_ERROR_OK)
                {
                    XmlNodeList list = doc.SelectNodes("//Index[. = '0']/parent::node()/Value");

                    m_Harmonics = new Double[m_NumRFPoints];

                    int harmonicSetter = 0;
                    foreach (XmlNode item in list)
                    {
                        m_Harmonics[harmonicSetter++] = Double.Parse(item.InnerText.ToString());
                    }

                    int numHarmonics = 0;
                    m_HarmonicStartIndexes = new int[5];
                    m_HarmonicStopIndexes = new int[5];

                    harmonicSetter = 0;
                    // Each index where the value differs from the previous one is recorded as a
                    // band start and counted.
                    for (; harmonicSetter < m_NumRFPoints - 1; harmonicSetter++)
                    {
                        if (m_Harmonics[harmonicSetter] != m_Harmonics[harmonicSetter + 1])
                        {
                            m_HarmonicStartIndexes[numHarmonics] = harmonicSetter + 1;
                            numHarmonics++;
                        }
                    }

                    m_NumHarmonics = numHarmonics;

                    harmonicSetter = 0;
                    // Each band's stop is the index before the next start, and the last band ends
                    // at the final point.
                    for (; harmonicSetter < numHarmonics - 1; harmonicSetter++)
                    {
                        m_HarmonicStopIndexes[harmonicSetter] = m_HarmonicStartIndexes[harmonicSetter + 1] - 1;
                    }
                    m_HarmonicStopIndexes[harmonicSetter] = m_NumRFPoints - 1;
                }
                else
                {
                    errorDetected();
                }
            }
            catch (Exception exception)
            {
                throw (exception);
            }
            finally
            {
                File.Delete(HARMONICNUMBERS_XML);
            }
        }

        /// <summary>
        /// Used only for the unsupported-firmware path. Fields are taken by fixed position in the
        /// Value list, and attenuator range, LO-connected threshold and initial attenuator setting
        /// are fixed rather than read.
        /// </summary>
        private void getAndParseExtMixInfoRev1()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                int result = readMixerCalData((uint)ExternalMixerDataSelection.ExtMixInfoData, EXTMIXINFO_XML);
                doc.Load(EXTMIXINFO_XML);
                XmlNode node = doc.SelectSingleNode("//ExtMixTaoInfo");

                if (node != null && result == PHOENIX_ERROR_OK)
                {
                    XmlNodeList list = doc.SelectNodes("//Index[. = '0']/parent::node()/Value");

                    // Positions in this layout differ from those in the older branch of
                    // getAndParseExtMixInfoRev2, e.g. the realignment interval is read from slot 8
                    // here and slot 0 there.
                    m_RealignmentTemperatureInterval = Double.Parse(list.Item(8).InnerText.ToString());
                    m_Model = list.Item(1).InnerText.ToString();
                    m_Serial = list.Item(2).InnerText.ToString();
                    m_CalibrationDateTime = list.Item(3).InnerText.ToString();
                    m_FWRev = list.Item(4).InnerText.ToString();
                    m_HWRev = list.Item(13).InnerText.ToString();
                    m_MixerTc = Double.Parse(list.Item(6).InnerText.ToString());
                    m_CalibrationTemperature = Int32.Parse(list.Item(9).InnerText.ToString());
                    m_CalibrationTimeExpiration = Int32.Parse(list.Item(7).InnerText.ToString());
                    m_AttenuatorRange = 4095;
                    m_LOConnectedThreshold = -.03;
                    m_AttenuatorInitialSetting = 850;
                }
                else
                {
                    errorDetected();
                }
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                File.Delete(EXTMIXINFO_XML);
            }
        }

        /// <summary>
        /// Uses named child elements when CalFormatRev is present. Otherwise it reloads the same
        /// content into an XmlDocument and reads fixed positions. It has no catch, so a missing
        /// element or a parse error propagates to checkConnection after the file is deleted.
        /// </summary>
        private void getAndParseExtMixInfoRev2()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                var updatedInfoResult = readMixerCalData((uint)ExternalMixerDataSelection.ExtMixInfoData, EXTMIXINFO_XML);

                XDocument xdoc = XDocument.Load(EXTMIXINFO_XML);

                // Unlike the legacy parsers, the root is tested with XDocument.Element, which
                // matches only the document's root element.
                if (updatedInfoResult == PHOENIX_ERROR_OK && xdoc.Element("ExtMixTaoInfo") != null)
                {
                    if (xdoc.Element("ExtMixTaoInfo").Element("CalFormatRev") != null)
                    {
                        XElement dataElement = xdoc.Element("ExtMixTaoInfo");
                        m_XmlFileFormat = double.Parse(dataElement.Element("CalFormatRev").Value);
                        m_MinFrequency = double.Parse(dataElement.Element("StartFreq").Value);
                        m_MaxFrequency = double.Parse(dataElement.Element("StopFreq").Value);
                        m_RealignmentTemperatureInterval = Double.Parse(dataElement.Element("ReAlignTemp").Value);
                        m_Model = dataElement.Element("Model").Value;
                        m_Serial = dataElement.Element("SN").Value;
                        m_CalibrationDateTime = dataElement.Element("DateTimeBurnt").Value;
                        m_FWRev = dataElement.Element("SWRev").Value;
                        m_HWRev = dataElement.Element("HWRev").Value;
                        m_DetectorTc = double.Parse(dataElement.Element("DetectorTC").Value);
                        m_MixerTc = Double.Parse(dataElement.Element("MixerTC").Value);
                        m_CalibrationTemperature = Double.Parse(dataElement.Element("CalibrationTemp").Value);
                        m_CalibrationTimeExpiration = Int32.Parse(dataElement.Element("AlignTimeExp").Value);
                        m_AttenuatorRange = UInt32.Parse(dataElement.Element("AttenDAC").Value);
                        m_LOConnectedThreshold = double.Parse(dataElement.Element("LOConnectedThres").Value);
                        m_AttenuatorInitialSetting = UInt32.Parse(dataElement.Element("AttenDACInit").Value);
                        m_DefaultLOTargetVoltage = double.Parse(dataElement.Element("LOTargetVoltage").Value);
                        if (dataElement.Element("MixerTcDual") != null)
                            m_DualConvMixerTc = double.Parse(dataElement.Element("MixerTcDual").Value);
                        else
                            m_DualConvMixerTc = m_MixerTc;
                    }
                    else
                    {
                        // This branch leaves m_XmlFileFormat at its cleared value 0, so
                        // checkConnection then reads the legacy sections.
                        using (var xmlReader = xdoc.CreateReader())
                        {
                            doc.Load(xmlReader);
                        }

                        XmlNode node = doc.SelectSingleNode("//ExtMixTaoInfo");
                        XmlNodeList list = doc.SelectNodes("//Index[. = '0']/parent::node()/Value");

                        m_RealignmentTemperatureInterval = Double.Parse(list.Item(0).InnerText.ToString());
                        m_Model = list.Item(1).InnerText.ToString();
                        m_Serial = list.Item(2).InnerText.ToString();
                        m_CalibrationDateTime = list.Item(3).InnerText.ToString();
                        m_FWRev = list.Item(4).InnerText.ToString();
                        m_HWRev = list.Item(5).InnerText.ToString();
                        m_MixerTc = Double.Parse(list.Item(7).InnerText.ToString());
                        m_CalibrationTemperature = Int32.Parse(list.Item(8).InnerText.ToString());
                        m_CalibrationTimeExpiration = Int32.Parse(list.Item(9).InnerText.ToString());
                        m_AttenuatorRange = UInt32.Parse(list.Item(10).InnerText.ToString());
                        m_LOConnectedThreshold = double.Parse(list.Item(11).InnerText.ToString());
                        m_AttenuatorInitialSetting = UInt32.Parse(list.Item(12).InnerText.ToString());
                    }
                }
                else
                {
                    errorDetected();
                }
            }
            finally
            {
                File.Delete(EXTMIXINFO_XML);
            }
        }

        /// <summary>
        /// Loads the combined table, preferring a decrypted cached copy. It parses each row's IF
        /// columns into sorted lists, then fills the legacy arrays and band indexes from the rows
        /// and derives the per-reference-IF curves. A copy read from the device is encrypted into
        /// the cache afterwards.
        /// </summary>
        private void GetAndParseDualConversionFile()
        {
            string correctionFileName = null;

            try
            {
                // CalibrationDateTime is null when the stamp cannot be parsed. In that case no
                // cache name is built and the device is always read.
                if (CalibrationDateTime != null)
                    correctionFileName = m_StoredCalFileLocation + Serial + "-NormDual-" + CalibrationDateTime + ".enc";

                int result = 0;
                bool haveCorrectFile = false;

                if (correctionFileName != null && File.Exists(correctionFileName))
                {
                    haveCorrectFile = FileEncryption.DecryptFile(correctionFileName, NORM_DUAL_CORR_XML, PASSWORD);
                }

                if (!haveCorrectFile)
                {
                    result = readMixerCalData((uint)ExternalMixerDataSelection.NormDualRFCorrections, NORM_DUAL_CORR_XML);
                }

                // result stays 0 when the cached copy was decrypted, so the status check below
                // passes for cached data too.
                XDocument doc = XDocument.Load(NORM_DUAL_CORR_XML);
                if (result == PHOENIX_ERROR_OK && doc.Element("ExtMixTaoRfNorDualCorrection") != null)
                {
                    if (doc.Element("ExtMixTaoRfNorDualCorrection").Element("FrequencyTable") != null)
                    {
                        m_CorrectionList = new List<Phoenix3CorrectionVector>();
                        foreach (var row in doc.Element("ExtMixTaoRfNorDualCorrection").Element("FrequencyTable").Elements("row"))
                        {
                            var newVector = new Phoenix3CorrectionVector();
                            newVector.RfFrequency = Double.Parse(row.Element("Freq").Value);
                            newVector.Harmonic = Int32.Parse(row.Element("Harmonics").Value);

                            // The digit after PNIF keeps PNIFP columns out of the magnitude list.
                            // The element name's suffix is the IF in MHz, so PNIF0250 gives 250.
                            var negRegex = new Regex(@"^PNIF\d");
                            var rawValues = row.Elements().Where(field => negRegex.IsMatch(field.Name.LocalName)).ToArray();
                            newVector.RawCorrections = new List<Tuple<double, double>>();
                            for (int i = 0; i < rawValues.Count(); i++)
                            {
                                string localName = rawValues[i].Name.LocalName;
                                newVector.RawCorrections.Add(new Tuple<double, double>(
                                     Double.Parse(localName.Replace("PNIF", "")),
                                     Double.Parse(rawValues[i].Value)));
                            }

                            var negPhaseRegex = new Regex(@"^PNIFP\d");
                            var rawPhaseValues = row.Elements().Where(field => negPhaseRegex.IsMatch(field.Name.LocalName)).ToArray();
                            newVector.PhaseCorrections = new List<Tuple<double, double>>();
                            for (int i = 0; i < rawPhaseValues.Length; i++)
                            {
                                string localName = rawPhaseValues[i].Name.LocalName;
                                newVector.PhaseCorrections.Add(new Tuple<double, double>(
                                     Double.Parse(localName.Replace("PNIFP", "")),
                                     Double.Parse(rawPhaseValues[i].Value)));
                            }

                            var posRegex = new Regex(@"^NNIF\d");
                            var rawPositiveMixValues = row.Elements().Where(field => posRegex.IsMatch(field.Name.LocalName)).ToArray();
                            newVector.RawPositiveMixCorrections = new List<Tuple<double, double>>();
                            for (int i = 0; i < rawPositiveMixValues.Count(); i++)
                            {
                                string localName = rawPositiveMixValues[i].Name.LocalName;
                                newVector.RawPositiveMixCorrections.Add(new Tuple<double, double>(
                                     Double.Parse(localName.Replace("NNIF", "")),
                                     Double.Parse(rawPositiveMixValues[i].Value)));
                            }

                            var posPhaseRegex = new Regex(@"^NNIFP\d");
                            var rawPositivePhaseValues = row.Elements().Where(field => posPhaseRegex.IsMatch(field.Name.LocalName)).ToArray();
                            newVector.PositiveMixPhaseCorrections = new List<Tuple<double, double>>();
                            for (int i = 0; i < rawPositivePhaseValues.Length; i++)
                            {
                                string localName = rawPositivePhaseValues[i].Name.LocalName;
                                newVector.PositiveMixPhaseCorrections.Add(new Tuple<double, double>(
                                     Double.Parse(localName.Replace("NNIFP", "")),
                                     Double.Parse(rawPositivePhaseValues[i].Value)));
                            }

                            // Both dual-conversion columns are required; a missing one makes
                            // .Value throw.
                            newVector.DualConvPathRfCorrection = Double.Parse(row.Element("PDIF0322").Value);
                            newVector.DualConvPathRfPosMixCorrection = Double.Parse(row.Element("NDIF0322").Value);
                            // Rows without their own LO target take the default from the info
                            // section, so the info section must be parsed first.
                            if (row.Element("LOVoltageTarget") != null)
                            {
                                newVector.LOVoltageTarget = Double.Parse(row.Element("LOVoltageTarget").Value);
                            }
                            else
                            {
                                newVector.LOVoltageTarget = m_DefaultLOTargetVoltage;
                            }

                            // Every list is sorted by IF because SearchForIfCorrValue and the
                            // outward walks binary-search on Item1.
                            newVector.RawCorrections.Sort((a, b) => a.Item1.CompareTo(b.Item1));
                            newVector.RawPositiveMixCorrections.Sort((a, b) => a.Item1.CompareTo(b.Item1));
                            newVector.PhaseCorrections.Sort((a, b) => a.Item1.CompareTo(b.Item1));
                            newVector.PositiveMixPhaseCorrections.Sort((a, b) => a.Item1.CompareTo(b.Item1));
                            m_CorrectionList.Add(newVector);
                        }

                        // The band indexes built below assume this ordering keeps rows of the same
                        // harmonic together.
                        m_CorrectionList.Sort();
                    }
                }

                //Copy the data to the rest of the sweep data to maintain backward compatibility.
                m_NumRFPoints = m_CorrectionList.Count;
                m_RfFrequencies = new double[m_NumRFPoints];
                m_TargetVoltages = new double[m_NumRFPoints];
                m_Harmonics = new double[m_NumRFPoints];

                m_HarmonicStartIndexes = new int[5];
                m_HarmonicStopIndexes = new int[5];
                // Builds band indexes from the sorted rows. Harmonics -2, -2, -3 give stop[0] = 1,
                // start[1] = 2, stop[1] = 2 and two bands, while start[0] keeps the array's
                // default of 0. An empty table makes this first read throw.
                double lastHarmonic = m_CorrectionList[0].Harmonic;
                int totalHarmonics = 0;
                m_NumHarmonics = 0;
                foreach (var row in m_CorrectionList)
                {
                    if (lastHarmonic != row.Harmonic)
                    {
                        m_HarmonicStopIndexes[m_NumHarmonics++] = totalHarmonics - 1;
                        m_HarmonicStartIndexes[m_NumHarmonics] = totalHarmonics;
                        lastHarmonic = row.Harmonic;
                    }
                    // Rows are stored in Hz; the legacy arrays hold GHz.
                    m_RfFrequencies[totalHarmonics] = row.RfFrequency / 1000000000;
                    m_Harmonics[totalHarmonics] = row.Harmonic;
                    m_TargetVoltages[totalHarmonics++] = row.LOVoltageTarget;
                }
                m_HarmonicStopIndexes[m_NumHarmonics++] = totalHarmonics - 1;

                m_CombinedXmlFileProvided = true;

                // Runs after the band indexes exist, because CalculateActualIfCorrections reads
                // them to limit the neighbour search.
                CalculateActualIfCorrections();

                // Only data freshly read from the device is cached. A failed encryption is
                // ignored, and the next connect reads the device again.
                if (!haveCorrectFile)
                    if (!FileEncryption.EncryptFile(NORM_DUAL_CORR_XML, correctionFileName, PASSWORD))
                    { }

            }
            finally
            {
                // The scratch file is deleted even when parsing throws, and a failed delete is
                // swallowed.
                if (File.Exists(NORM_DUAL_CORR_XML))
                {
                    try
                    {
                        File.Delete(NORM_DUAL_CORR_XML);
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Same cache-or-device flow as GetAndParseDualConversionFile, for the aux IF table. Rows
        /// are parsed into sorted magnitude and phase lists and sorted as a whole, then expanded by
        /// CalculateActualAuxIfCorrections. A failed status or a missing root lights the error LED
        /// instead of throwing.
        /// </summary>
        private void GetAndParseAuxIfCorrections()
        {
            string correctionFileName = null;
            try
            {
                if (CalibrationDateTime != null)
                    correctionFileName = m_StoredCalFileLocation + Serial + "-AuxIf-" + CalibrationDateTime + ".enc";

                int result = 0;
                bool haveCorrectFile = false;

                if (correctionFileName != null && File.Exists(correctionFileName))
                {
                    haveCorrectFile = FileEncryption.DecryptFile(correctionFileName, AUX_IF_CORR_XML, PASSWORD);
                }

                if (!haveCorrectFile)
                {
                    result = readMixerCalData((uint)ExternalMixerDataSelection.AuxIFCorrections, AUX_IF_CORR_XML);
                }

                // The file is loaded only after a good status, unlike in
                // GetAndParseDualConversionFile.
                if (result == PHOENIX_ERROR_OK)
                {
                    XDocument doc = XDocument.Load(AUX_IF_CORR_XML);
                    if (doc.Element("ExtMixTaoRfAuxCorrection") != null)
                    {
                        m_RawAuxIfCorrectionList = new List<Phoenix3CorrectionVector>();
                        foreach (var row in doc.Element("ExtMixTaoRfAuxCorrection").Element("FrequencyTable").Elements("row"))
                        {
                            var newVector = new Phoenix3CorrectionVector();
                            newVector.RfFrequency = Double.Parse(row.Element("Freq").Value);
                            newVector.Harmonic = Int32.Parse(row.Element("Harmonics").Value);

                            // This pattern has no ^ anchor, so PAIF followed by a digit matches
                            // anywhere in the name, while PAIFP columns do not match.
                            var nonPhase = new Regex(@"PAIF\d");
                            var rawValues = row.Elements().Where(field => nonPhase.IsMatch(field.Name.LocalName)).ToArray();
                            newVector.RawCorrections = new List<Tuple<double, double>>();
                            for (int i = 0; i < rawValues.Length; i++)
                            {
                                string localName = rawValues[i].Name.LocalName;
                                newVector.RawCorrections.Add(new Tuple<double, double>(
                                     Double.Parse(localName.Replace("PAIF", "")),
                                     Double.Parse(rawValues[i].Value)));
                            }
                            newVector.RawCorrections.Sort((a, b) => a.Item1.CompareTo(b.Item1));

                            var phaseRegex = new Regex(@"^PAIFP\d");
                            var rawPhaseValues = row.Elements().Where(field => phaseRegex.IsMatch(field.Name.LocalName)).ToArray();
                            newVector.PhaseCorrections = new List<Tuple<double, double>>();
                            for (int i = 0; i < rawPhaseValues.Length; i++)
                            {
                                string localName = rawPhaseValues[i].Name.LocalName;
                                newVector.PhaseCorrections.Add(new Tuple<double, double>(
                                     Double.Parse(localName.Replace("PAIFP", "")),
                                     Double.Parse(rawPhaseValues[i].Value)));
                            }
                            newVector.PhaseCorrections.Sort((a, b) => a.Item1.CompareTo(b.Item1));

                            m_RawAuxIfCorrectionList.Add(newVector);
                        }
                        m_RawAuxIfCorrectionList.Sort();

                        // The cache copy is written before the expansion, so an exception during
                        // expansion still leaves the cached file in place.
                        if (!haveCorrectFile)
                            if (!FileEncryption.EncryptFile(AUX_IF_CORR_XML, correctionFileName, PASSWORD))
                            { }

                        CalculateActualAuxIfCorrections();
                    }
                    else
                    {
                        errorDetected();
                    }
                }
                else
                {
                    errorDetected();
                }
            }
            finally
            {
                if (File.Exists(AUX_IF_CORR_XML))
                {
                    try
                    {
                        File.Delete(AUX_IF_CORR_XML);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Numeric values are passed to readMixerCalData as the section selector, so they must
        /// match the DLL's numbering.
        /// </summary>
        public enum ExternalMixerDataSelection
        {
            ExtMixInfoData = 0,
            HarmonicNumbers = 1,
            RfFrequencies = 2,
            RfCorrections = 3,
            TargetDetVotages = 4,
            IFCorrections = 5,
            NormDualRFCorrections = 6,
            AuxIFCorrections = 7,
        }

        /// <summary>
        /// Only UnknownState, NotConnected, Connected and AlignedAndReady are assigned in this
        /// class, and the aliases below compare equal to them. DiagActive and IF_MODE share the
        /// value 4, so they also compare equal.
        /// </summary>
        public enum ExternalMixerState
        {
            UnknownState = 0,
            NotConnected = 1,
            Connected = 2,
            AlignedAndReady = 3,
            UsbNotDetected = NotConnected, UsbNetworkDetected = Connected, UsbFpgaPresent = AlignedAndReady, // names ExternalMixLo uses (present = Connected or AlignedAndReady, as AlignableState)
            Active = AlignedAndReady, // Synthesizer: mixer in use
            DiagActive = 4, // Synthesizer: mixer in use in diagnostic mode; nothing above means it
        IF_MODE = 4, RF_MODE = 5, // IF and RF modes of the USB mixer (used by SignalPathRole); nothing above means them
    }

        /// <summary>
        /// Members combine as bits; for example, 7 means LO powered, PLL locked and PLL enabled.
        /// </summary>
        [Flags]
        public enum MixerCondition
        {
            LOPowered = 1,
            PLLLocked = 2,
            PLLEnabled = 4,
            PllLocked = PLLLocked, PllUnlocked = PLLEnabled, // ExternalMixLo names: unlocked = PLL enabled and not locked
        }
    }
}
