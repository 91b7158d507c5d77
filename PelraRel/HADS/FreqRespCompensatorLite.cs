/*
 * Specializes the inherited frequency-response compensator for hardware where AC coupling depends
 * on a "DCSwitch" device, the preselector is never configured and the temperature reference route
 * is always RFBand0. Each flatness lookup replaces the caller's electronic and mechanical
 * attenuator settings with one shared even value clamped by maxAtt and minAtt. It then clears the
 * route flags, lets the base class compute the correction, and puts back only the two attenuator
 * settings. ACCoupling4800MHz is forced to zero both in Bind and whenever its calibration row
 * changes.
 */
using System;
using System.Collections.Generic;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics; 

namespace HADS
{
    public class FreqRespCompensatorLite : FreqRespCompensator
    {
        #region Member variables
        /// <summary>
        /// Bounds for the shared attenuator value in both GetRFFlatnessCorrection overloads. Both
        /// start at 0, so unless a caller sets them, every request is clamped to 0.
        /// </summary>
        public int minAtt;
        public int maxAtt;

        /// <summary>
        /// Set in Bind; null when the hardware manager's "DCSwitch" entry is missing or is not a
        /// BasicSwitch. AcCouplingExist reports on this field.
        /// </summary>
        private BasicSwitch m_DCSwitch;
        #endregion

        #region Overridden member methods
        /// <summary>
        /// Initialize members, called after construction.
        /// </summary>
        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Bind to hardware.
        /// </summary>
        /// <param name="hwMgr">the hardware manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            // The as cast gives null instead of throwing when the entry has another type, and
            // AcCouplingExist later tests exactly that.
            m_DCSwitch = hwMgr.GetHardware("DCSwitch") as BasicSwitch;

            // AC coupling is not present on low RF bands in bluejay r3.0 board, therefore we need to emulate the case when signalpath configuration bit map has bit 0 set.
            ACCoupling4800MHz = 0.0f;
        }
        public override void GetRFFlatnessCorrection(FlatnessSignalRouteConfig flatnessSignalPathConfig, MixFreqBandRouteSelectEnum band, bool preamp)
        {
            int tmp_EAttenSetting = flatnessSignalPathConfig.EAttenSetting;
            int tmp_MAttenSetting = flatnessSignalPathConfig.MAttenSetting;
            // Averages the two settings and rounds down to an even integer through integer
            // division. For example, E=10 and M=5 give 15/2=7, then 14; with maxAtt 10 the value
            // is then clamped to 10. maxAtt is tested first, then minAtt.
            int buff = (flatnessSignalPathConfig.EAttenSetting + flatnessSignalPathConfig.MAttenSetting) / 2 * 2;
            if (buff > maxAtt)
                buff = maxAtt;
            else if (buff < minAtt)
                buff = minAtt;
            // These flags stay false on the caller's object after the call; only the two
            // attenuator settings are restored below.
            flatnessSignalPathConfig.Presel = false;
            flatnessSignalPathConfig.EAttenSetting = buff;
            flatnessSignalPathConfig.MAttenSetting = buff;
            flatnessSignalPathConfig.EAtten = false;
            flatnessSignalPathConfig.LowBandSwitchOff = false;
            flatnessSignalPathConfig.PreselectorAbsent = false;
            flatnessSignalPathConfig.MechAttenBypass = false;
            flatnessSignalPathConfig.SAtten = false;
            // The base class sees the substituted settings, so its correction is looked up at the
            // shared even attenuation rather than at the caller's two separate values.
            base.GetRFFlatnessCorrection(flatnessSignalPathConfig, band, preamp);

            // Restore modified settings..
            flatnessSignalPathConfig.EAttenSetting = tmp_EAttenSetting;
            flatnessSignalPathConfig.MAttenSetting = tmp_MAttenSetting;
        }

        /// <summary>
        /// Applies the same averaging, clamping, flag clearing and restore as the single-band
        /// overload, once for the whole list of bands and their preamp flags.
        /// </summary>
        public override void GetRFFlatnessCorrection(FlatnessSignalRouteConfig flatnessSignalPathConfig, IList<FreqRespBand> bands, Boolean[] preamps)
        {
            int tmp_EAttenSetting = flatnessSignalPathConfig.EAttenSetting;
            int tmp_MAttenSetting = flatnessSignalPathConfig.MAttenSetting;
            int tmp_buff = (flatnessSignalPathConfig.EAttenSetting + flatnessSignalPathConfig.MAttenSetting) / 2 * 2;
            if (tmp_buff > maxAtt)
                tmp_buff = maxAtt;
            else if (tmp_buff < minAtt)
                tmp_buff = minAtt;

            flatnessSignalPathConfig.Presel = false;
            flatnessSignalPathConfig.EAttenSetting = tmp_buff;
            flatnessSignalPathConfig.MAttenSetting = tmp_buff;
            flatnessSignalPathConfig.EAtten = false;
            flatnessSignalPathConfig.LowBandSwitchOff = false;
            flatnessSignalPathConfig.PreselectorAbsent = false;
            flatnessSignalPathConfig.MechAttenBypass = false;
            flatnessSignalPathConfig.SAtten = false;

            base.GetRFFlatnessCorrection(flatnessSignalPathConfig, bands, preamps);

            // Restore modified settings..
            flatnessSignalPathConfig.EAttenSetting = tmp_EAttenSetting;
            flatnessSignalPathConfig.MAttenSetting = tmp_MAttenSetting;
        }


        /// <summary>
        /// AC coupling is not present on low RF bands in bluejay r3.0 board, therefore 
        /// we need to emulate the case when signalpath configuration bit map has bit 0 set.
        /// </summary>
        public override void ACCoupling4800MHzRowChanged(object sender, CalFileChangedEventArgs e)
        {
            ACCoupling4800MHz = 0.0f;
        }

        /// <summary>
        /// Returns false whatever band or flag is passed; nothing is configured.
        /// </summary>
        public override bool ConfigurePreselectorAbsentState(MixFreqBandRouteSelectEnum MixingBand, bool PreselectorAbsent)
        {
            // not used/not configurable, essentially bypassed
            return false;
        }

        public override bool ConfigurePreselectorState(MixFreqBandRouteSelectEnum MixingBand, bool Presel, bool PreselectorAbsent)
        {
            return false;
        }

        /// <summary>
        /// Every band is given RFBand0 as its temperature-compensation reference route.
        /// </summary>
        public override MixFreqBandRouteSelectEnum ConfigureTemCompRefBandRoute(MixFreqBandRouteSelectEnum MixingBand)
        {
            return MixFreqBandRouteSelectEnum.RFBand0;
        }

        public override double ConfigureRefSystGainTemp(FlatnessSignalRouteConfig flatnessSignalPathConfig,
                                                         MixFreqBandRouteSelectEnum curBand,
                                                         string key,
                                                         MixFreqBandRouteSelectEnum refBandRoute,
                                                         bool Preamp,
                                                         bool preselectorState,
                                                         bool preselectorAbsentState)
        {
            // curBand and key are not used; only refBandRoute selects which stored system-gain
            // temperature the inherited gain compensator returns.
            return m_GainComp.GetTemperatureOfSystemGain(flatnessSignalPathConfig, refBandRoute, Preamp, preselectorState, preselectorAbsentState);
        }

        public override bool AcCouplingExist()
        {
            // Reports AC coupling only when Bind found a BasicSwitch named "DCSwitch". Before Bind
            // has run, the field is null and this also returns false.
            if (m_DCSwitch == null)
            {
                // no AC coupling, return false.
                return false;
            }

            return true;//true - AC coupling is supported
        }

        #endregion
    }
}
