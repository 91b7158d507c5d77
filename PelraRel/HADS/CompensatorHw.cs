using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// The CompensatorHw is used to provide access to flatness data.<br/>
    /// <b>Textual Type Name:</b>Flatness
    /// </summary>
    public class CompensatorHw : Compensator
    {
        /// <summary>
        /// Gets the flatness data (coefficient list) for a default set of flatness parameters.
        /// </summary>
        public double[] FlatnessData
        {
            // Every call builds a fixed, hardcoded instrument state and queries the cal file
            // again; nothing is cached, and no current hardware state is read.
            get
            {
                int rfInputPort = 0;
                string attenType = "mech";
                bool pa = true;
                bool preselector = false;
                bool acOn = false;
                bool lowbandToBypass = false;
                bool preselectorAbsent = false;
                int attenSetting = 0;
                bool mechAttenBypass = false;
                bool fpSecondaryRf = false;
                IFTypes ifType = IFTypes.Standard;

                bool lowNoisePA = false;
                int sMixingMode = -1;
                int sIFFrequency = -1;

                // These positional arguments follow the parameter order of GetEntityParameters.
                var paras = FlatnessCalFile.GetEntityParameters(attenType, preselector, pa, acOn, lowbandToBypass, preselectorAbsent,
                    rfInputPort, attenSetting, mechAttenBypass, fpSecondaryRf, ifType, lowNoisePA, sMixingMode, sIFFrequency);
                // The "as" cast yields null if the factory returns a file of another type, and the
                // query below would then throw NullReferenceException.
                var fcf = AlignDataFactory.Instance.GetCalFile("RFFlatness") as FlatnessCalFile;
                List<FlatnessCalFile.RFFlatnessValue> coef = fcf.FlatnessEntityQuery(paras);
                double[] data = new double[coef.Count];
                // Each value is written at its own Index, not at i, so the order of the query
                // result does not matter; an Index at or above Count throws
                // IndexOutOfRangeException, and an index that never appears stays 0.
                for (int i = 0; i < coef.Count; i++)
                {
                    FlatnessCalFile.RFFlatnessValue fv = coef[i];
                    data[fv.Index] = fv.Value;
                }
                return data;
            }
        }

        /// <summary>
        /// Bind with hardware
        /// </summary>
        /// <param name="hwMgr"> hardware manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Only the factory singleton is kept; the hardware manager passed in is not used here.
            m_AlignDataFactory = AlignDataFactory.Instance;
        }

        /// <summary>
        /// Method to get the flatness correction coefficient based on input settings.
        /// </summary>
        /// <param name="attenType"> Which type of atten is being used e.g. "mech"</param>
        /// <param name="preselector"> Is the preselector being used.</param>
        /// <param name="pa"> Is the pa being used.</param>
        /// <param name="ac"> Is the ac coupling being used.</param>
        /// <param name="LowBandSwitchOff">low-band coupling off</param>
        /// <param name="preselectorAbsent">preselector is absent</param>
        /// <param name="band"> Which RFband is being used.</param>
        /// <param name="atten"> Which RFinput Port is being used(0, 1, or 2).</param>
        /// <param name="MechAttenBypass">1 if mech atten in bypass, 0 if not</param>
        /// <param name="FpSecondaryRf">1 if the preselector secondary RF input being used</param>
        /// <param name="ifType">one of the SA IF type</param>
        /// <param name="LowNoisePA">This flag specifies the position of the Enable Low Noise PreAmp switch.</param>
        /// <param name="sMixingMode">mixing mode for spur path. If -1 defaultvalue will be written.</param>
        /// <param name="sIFFrequency">sIF Frequency for spur path. If -1 default value will be written.</param>
        /// <returns> A list of the correction coefficient values for flatness.</returns>
        public static List<CorrectionCoefficient> GetFlatnessData(string attenType, bool preselector, bool pa, bool ac, bool LowBandSwitchOff,
            bool preselectorAbsent, int band, int atten, bool MechAttenBypass, bool FpSecondaryRf,
            IFTypes ifType, bool LowNoisePA, int sMixingMode, int sIFFrequency)
        {
            var paras = FlatnessCalFile.GetEntityParameters(attenType, preselector, pa, ac, LowBandSwitchOff,
                preselectorAbsent, band, atten, MechAttenBypass, FpSecondaryRf,
                ifType, LowNoisePA, sMixingMode, sIFFrequency);
            return GetFlatnessData(paras);
        }
		
		
        /// <summary>
        /// This overload takes preselector path settings in place of the spur-path mixing mode and
        /// IF frequency, and passes the filter path as its integer enumerated value.
        /// </summary>
        public static List<CorrectionCoefficient> GetFlatnessData(string attenType, bool preselector, bool pa, bool ac, bool LowBandSwitchOff,
        bool preselectorAbsent, int band, int atten, bool MechAttenBypass, bool FpSecondaryRf,
        IFTypes ifType, bool LowNoisePA, bool rfPreselSecondInputSelected,
        bool rfPreselected, RFPreselectorBand rfPreselFilterPath)
        {
        var paras = FlatnessCalFile.GetEntityParameters(attenType, preselector, pa, ac, LowBandSwitchOff,
                        preselectorAbsent, band, atten, MechAttenBypass, FpSecondaryRf,
                        ifType, LowNoisePA,rfPreselSecondInputSelected, rfPreselected, (int)rfPreselFilterPath.EnumeratedValue);
            return GetFlatnessData(paras);
        }


        /// <summary>
        /// Method to get the flatness correction coefficient curve based on logical states.
        /// </summary>
        /// <param name="parameters">epxected parameters for flatness.</param>
        /// <returns>A list of the correction coefficient values for flatness.</returns>
        public static List<CorrectionCoefficient> GetFlatnessData(FlatnessParameters parameters)
        {
            // The cal file is looked up by name on every call; if it is not a FlatnessCalFile, fcf
            // is null and the query throws.
            FlatnessCalFile fcf = AlignDataFactory.Instance.GetCalFile("RFFlatness") as FlatnessCalFile;
            List<FlatnessCalFile.RFFlatnessValue> coefs = fcf.FlatnessEntityQuery(parameters);

            // The computed number is not used below.
            int calFileNumber = FlatnessCalFile.RfFlatnessToCalFileNumber(parameters);
            List<CorrectionCoefficient> coefficients = new List<CorrectionCoefficient>();

            if (coefs.Count > 0)
            {
                int temp;
                // Values are read as consecutive pairs, the first used as frequency and the second
                // as correction; for example, six values give three coefficients. With an odd
                // count the last value is dropped because the loop stops at Count - 1.
                for (temp = 0; temp < (coefs.Count - 1); temp += 2)
                {
                    // -9999 marks the end of valid data; the first pair holding it ends the curve,
                    // and later pairs are ignored even if valid.
                    if (coefs[temp].Value == -9999d || coefs[temp + 1].Value == -9999d)
                    {
                        break;
                    }
                    else
                    {
                        // Every coefficient is tagged with the band from the parameters, so one
                        // call yields a curve for a single band.
                        coefficients.Add(new CorrectionCoefficient(coefs[temp].Value, coefs[temp + 1].Value, parameters.Band));
                    }
                }
            }

            return coefficients;
        }
    }
}
