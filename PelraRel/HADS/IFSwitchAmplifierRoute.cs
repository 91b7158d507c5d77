/*
 * Drives an IF switch assembly that picks which band feeds the IF input and where the IF output
 * goes, and reads back supply, gate and temperature monitors for two amplifiers. Bind must run
 * first. It attaches every latch field to the hardware manager and looks up the shared hop RAM and
 * capabilities objects that Init and SetIFSwitchSignalRoute use. Each monitor property goes
 * through ReadADC, which divides a raw latch count by a scale factor for that signal.
 * PreviewIFSwitchSignalRoute computes the same select codes as SetIFSwitchSignalRoute without
 * touching hardware.
 */
using PelraRel.SAPhysics;
using System;


namespace HADS
{
    public class IFSwitchAmplifierRoute : LogicalMeasHW
    {
        /// <summary>
        /// The first two values are codes for IFInputSelect and the last two are codes for
        /// IFOutputSelect. The two groups share a numeric range, so which latch is written decides
        /// what a value means.
        /// </summary>
        public enum IFSwitchSelectEnum
        {
            VBand   = 0x03,
            WBand   = 0x02,
            
            IFOutToTofino = 0x00,
            IFOutToRearPanel = 0x01,
        }

        #region private class data
        private VWCarrierHopRam m_VWHopRam;
        private HWCapabilitiesContainer m_HwCapabilities;
        /// <summary>
        /// Starts at the enum's zero value, so a first call with that band and no hop RAM skips the
        /// input write.
        /// </summary>
        private MixFreqBandRouteSelectEnum m_CurrentBandRoute;

        /// <summary>
        /// Raw counts per output unit: a reading of 49664 gives 49664 / 9932.8 = 5.0. The negative
        /// Vgg factors flip the sign, so 5220 counts reads as about -1.0.
        /// </summary>
        private const double AMP1_VDD_SCALEFACTOR = 9932.8;
        private const double AMP1_VGG_SCALEFACTOR = -5219.84;
        private const double AMP1_THERM_SCALEFACTOR = 2562.076;
        private const double AMP2_VDD_SCALEFACTOR = 9932.8;
        private const double AMP2_VGG_SCALEFACTOR = -5219.84;
        private const double AMP2_THERM_SCALEFACTOR = 2562.076;

        #endregion

        #region Properties
        public Latch Amp1VDDJ2InputPath;
        public Latch Amp1VGGJ2InputPath;
        public Latch Amp1ThermometerNearAmpInJ2Path;

        public Latch Amp2VGGJ5InputPath;
        public Latch Amp2VDDJ5InputPath;
        public Latch Amp2ThermometerNearAmpInJ5Path;
        
        public Latch IFInputSelect;
        public Latch IFOutputSelect;

        [PelraRel.SAPhysics.AnalogDebugTestpoint("IFSwitchAmp_Amp1_Vdd")]
        public double Amp1_Vdd { get { return ReadADC(Amp1VDDJ2InputPath, AMP1_VDD_SCALEFACTOR); } }
        [PelraRel.SAPhysics.AnalogDebugTestpoint("IFSwitchAmp_Amp1_Vgg")]
        public double Amp1_Vgg { get { return ReadADC(Amp1VGGJ2InputPath, AMP1_VGG_SCALEFACTOR); } }
        [PelraRel.SAPhysics.AnalogDebugTestpoint("IFSwitchAmp_Amp1_ThermometerDegC")]
        public double Amp1_ThermDegC { get { return ReadADC(Amp1ThermometerNearAmpInJ2Path, AMP1_THERM_SCALEFACTOR) / .00625; } }
        [PelraRel.SAPhysics.AnalogDebugTestpoint("IFSwitchAmp_Amp2_Vdd")]
        public double Amp2_Vdd { get { return ReadADC(Amp2VDDJ5InputPath, AMP2_VDD_SCALEFACTOR); } }
        [PelraRel.SAPhysics.AnalogDebugTestpoint("IFSwitchAmp_Amp2_Vgg")]
        public double Amp2_Vgg { get { return ReadADC(Amp2VGGJ5InputPath, AMP2_VGG_SCALEFACTOR); } }
        [PelraRel.SAPhysics.AnalogDebugTestpoint("IFSwitchAmp_Amp2_ThermometerDegC")]
        public double Amp2_ThermDegC { get { return ReadADC(Amp2ThermometerNearAmpInJ5Path, AMP2_THERM_SCALEFACTOR) / .00625; } }

        #endregion

        public IFSwitchAmplifierRoute()
		{
		}

        /// <summary>
        /// Every latch field must already be assigned, or its Bind call throws. The two lookups use
        /// "as", so a missing or differently typed object leaves the field null.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            Amp1VDDJ2InputPath.Bind(hardwareManager);
            Amp1VGGJ2InputPath.Bind(hardwareManager);
            Amp1ThermometerNearAmpInJ2Path.Bind(hardwareManager);
            Amp2VGGJ5InputPath.Bind(hardwareManager);
            Amp2VDDJ5InputPath.Bind(hardwareManager);
            Amp2ThermometerNearAmpInJ5Path.Bind(hardwareManager);
            IFInputSelect.Bind(hardwareManager);
            IFOutputSelect.Bind(hardwareManager);

            m_VWHopRam = hardwareManager.GetHardware("VWHopRam") as VWCarrierHopRam;
            m_HwCapabilities = hardwareManager.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
        }

        public override void Init()
        {
            // With the CRW option this needs the capabilities container found in Bind; if that
            // lookup gave null, the assignment throws.
            if (m_PathModelOptions.IsOption("CRW"))
            {
                m_HwCapabilities.WidebandIFOutPresent = true;
            }

            ulong val = 0;
            Amp1ThermometerNearAmpInJ2Path.Get(ref val);
            Amp2ThermometerNearAmpInJ5Path.Get(ref val);
        }

        public void SetIFSwitchSignalRoute(MixFreqBandRouteSelectEnum band, bool ifOutputOn)
        {
            // The input select is rewritten when the band changes, and on every call while a hop
            // RAM object exists. Bands other than UWBand7 and UWBand8 leave the input latch
            // untouched but are still recorded as current. The output select is written on every
            // call.
            if ((band != m_CurrentBandRoute) || (m_VWHopRam != null))
            {
                switch (band)
                {
                    case MixFreqBandRouteSelectEnum.UWBand7:
                        IFInputSelect.Set((byte)IFSwitchSelectEnum.VBand, false);
                        break;
                    case MixFreqBandRouteSelectEnum.UWBand8:
                        IFInputSelect.Set((byte)IFSwitchSelectEnum.WBand, false);
                        break;
                }
                m_CurrentBandRoute = band;
            }
            if (ifOutputOn)
                IFOutputSelect.Set((byte)IFSwitchSelectEnum.IFOutToRearPanel, false);
            else
                IFOutputSelect.Set((byte)IFSwitchSelectEnum.IFOutToTofino, false);
        }

        /// <summary>
        /// Uses the same mapping as SetIFSwitchSignalRoute but always returns both codes. For a
        /// band other than UWBand7 or UWBand8 the input code stays 0. Example: UWBand8 with
        /// ifOutputOn gives (2, 1).
        /// </summary>
        public Tuple<uint, uint> PreviewIFSwitchSignalRoute(MixFreqBandRouteSelectEnum band, bool ifOutputOn)
        {
            int inputSel = 0;
            int outputSel = 0;
            switch (band)
            {
                case MixFreqBandRouteSelectEnum.UWBand7:
                    inputSel = (byte)IFSwitchSelectEnum.VBand;
                    break;
                case MixFreqBandRouteSelectEnum.UWBand8:
                    inputSel = (byte)IFSwitchSelectEnum.WBand;
                    break;
            }
            if (ifOutputOn)
                outputSel = (byte)IFSwitchSelectEnum.IFOutToRearPanel;
            else
                outputSel = (byte)IFSwitchSelectEnum.IFOutToTofino;
            return Tuple.Create((uint)inputSel, (uint)outputSel);
        }

        double ReadADC(Latch latch, double scaleFactor)
        {
            uint val = 0;
            latch.Get(ref val);
            // The raw count is unsigned, so the sign of the result comes only from the scale
            // factor.
            return val / scaleFactor;
        }
	}
}
