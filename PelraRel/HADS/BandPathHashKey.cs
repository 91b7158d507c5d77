using PelraRel.Physics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HADS
{
    /// <summary>
    /// Static class for housing options for PathModel and HardwareManager class methods.
    /// </summary>
    public class BandPathHashKey
    {
        #region DEFINES
        /// <summary>
        /// Start of the index range 100..149, where the band is index minus 100 and the path digit
        /// is fixed at 4 (the switch-off path). BuildRFPreselInputPathHashKeyInt also uses this
        /// value as the multiplier that places the path bits in the hundreds.
        /// </summary>
        public const int LNPIDXOFFSET = 100;
        /// <summary>
        /// Start of the index range 150..199, where the band is index minus 150 and the path digit
        /// is fixed at 5 (switch-off plus bypass, 4 + 1).
        /// </summary>
        public const int DBIDXOFFSET = 150;
        /// <summary>
        /// Start of the ULNP index range 200..399: the decoders subtract 200, decode the remainder
        /// like the lower ranges, and then mark the result as ULNP.
        /// </summary>
        public const int ULPIDXOFFSET = 200;
        /// <summary>
        /// Exclusive upper bound of the ULNP range; an index at or above it matches no branch in
        /// the decoders, so band and path bits keep their defaults.
        /// </summary>
        public const int ULPIDXMAX = 400;
        /// <summary>
        /// ULNP bit added to the path digit of string keys, the same value the option-based
        /// builders add with "+= 8" when UlnpEnabled is set.
        /// </summary>
        const int ULPPATH = 8;
        #endregion

        #region Hashkey Methods
        /// <summary>
        /// This method builds a band path hash key string.
        /// 1) Given the options, append the band name and the path bits to a string builder object.
        /// 2) Return the string.
        /// </summary>
        /// <param name="freqBand">band0 or~40mhz bandwidth</param>
        /// <param name="preselector">Preselctor option</param>
        /// <param name="preamp">Preamplfier option</param>
        /// <param name="eAtten">Electrical Attenuation Option</param>
        /// <param name="lowBandSwitchOff">This signals that we are in the low 1100 band which does not trigger the switch off!</param>
        /// <param name="UlnpEnabled">Ulnp option</param>
        /// <returns></returns>
        public static string BuildBandPathHashKey(MixFreqBandRouteSelectEnum freqBand, bool preselector, bool preamp, bool eAtten, bool lowBandSwitchOff, bool UlnpEnabled)
        {
            // Path digit built up from the option flags; it starts at 0, which is the plain path
            // with preselector, no preamp and no attenuator.
            int pathbits = 0;
            StringBuilder sb = new StringBuilder();
            // ProductFamily must not be null here, because CompareTo is called on it directly.
            string productFamily = PathModelOptions.Instance.ProductFamily;
            // The band name comes first and the path digit is appended right after it with no
            // separator. For example, UWBand3 with digit 13 gives "UWBand313".
            sb.Append(freqBand.ToString());
            /* Get path based on product family */
            if (productFamily.CompareTo("CXA") != 0 && productFamily.CompareTo("CXA_m") != 0)
            {
                // Other families: RFBand0 looks only at preamp and eAtten, and preamp takes
                // priority, so the digit is 2, 1 or 0 before ULNP is added.
                if (freqBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    if (preamp)
                    {
                        //preamp gid low band == 2;
                        pathbits += 2;
                    }
                    else if (eAtten)
                    {
                        //lowband eAtten only ==1
                        pathbits++;
                    }
                }
                else
                {
                    // Higher bands: preamp (2) and switch-off (4) exclude each other, with preamp
                    // winning. The bypass bit below is added on top of either.
                    if (preamp)
                    {
                        //preamp gid uwb == 2;
                        pathbits += 2;
                    }
                    else if (lowBandSwitchOff)
                    {
                        //lowband electrial switch off == 4
                        pathbits += 4;
                    }
                    // Turning the preselector off adds the bypass bit 1, so the digit for higher
                    // bands can be 0, 1, 2, 3, 4 or 5 before ULNP is added.
                    if (!preselector)
                    {
                        //bypass sw == 1
                        pathbits++;
                    }
                }
                // ULNP adds 8 to the digit for every band in this branch. For example, UWBand3
                // with switch-off, preselector off and ULNP gives 4 + 1 + 8 = 13.
                if (UlnpEnabled)
                {
                    //ulnp == 8
                    pathbits += 8;
                }
                // The whole number is appended, so with ULNP the suffix has two digits (8 to 13).
                sb.Append(pathbits.ToString());
            }
            else
            {
                // CXA and CXA_m keys depend only on preamp; preselector, eAtten, switch-off and
                // ULNP do not affect them.
                if (preamp)
                {
                    //preamp gid low band == 2;
                    pathbits += 2;
                }
                // Shifts the digit so that no preamp gives (0+1)%4 = 1 and preamp gives (2+1)%4 =
                // 3. These are the digits the index decoder produces with index % 4 for indices 1
                // and 3.
                sb.Append(((pathbits + 1) % 4).ToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// This method builds a band path hash key string from a path index.
        /// 1) the path is the multiplication of each band which occupies a range of 100 , 100 is equal to 25 pathsn
        /// 2) Add 8 to index of each band when ULPenable
        ///  
        /// </summary>
        /// <param name="index">path index</param>
        /// <returns></returns>
        public static string BuildBandPathHashKey(int index)
        {
            // Defaults used when the index matches no range: an index of 400 or more keeps band 0
            // and digit 0 and yields "RFBand00".
            int pathbits = 0;
            int band = 0;
            StringBuilder sb = new StringBuilder();

            // Indices 1..99 hold four paths per band: index 1 is band 0 path 0, index 5 is band 1
            // path 0, and so on.
            if (index >= 1 && index < LNPIDXOFFSET)
            {
                // The product family is read only for this range, because only the low-index
                // encoding differs by family.
                string productFamily = PathModelOptions.Instance.ProductFamily;
                if (productFamily.CompareTo("CXA") != 0 && productFamily.CompareTo("CXA_m") != 0)
                {
                    // Example for other families: index 6 gives band 5/4 = 1 and digit 5%4 = 1,
                    // which makes "UWBand11". The option builder gives the same key for UWBand1
                    // with the preselector off.
                    band = (index - 1) / 4;
                    pathbits = (index - 1) % 4;
                }
                else
                {
                    band = (index - 1) / 4;
                    // CXA families use index % 4 instead of (index - 1) % 4. For example, index 1
                    // gives band 0 digit 1 and index 3 gives band 0 digit 3, matching the option
                    // builder's no-preamp and preamp CXA keys.
                    pathbits = (index) % 4;
                }

            }
            else if (index < DBIDXOFFSET)
            {
                // Also reached by an index of 0 or below. There the band turns negative, no band
                // name is appended, and the key is just "4".
                band = index - LNPIDXOFFSET;
                pathbits = 4;
            }
            else if (index < ULPIDXOFFSET)
            {
                // Example: index 152 gives band 2 with digit 5, which makes "UWBand25".
                band = index - DBIDXOFFSET;
                pathbits = 5;
            }
            else if (index < ULPIDXMAX)
            {
                // ULNP range: the offset is removed, and the remainder is decoded with the same
                // three sub-ranges as indices below 200.
                int tempIndex = index - ULPIDXOFFSET;


                if (tempIndex < LNPIDXOFFSET)
                {
                    // C# integer division and remainder truncate toward zero, so index 200
                    // (tempIndex 0) gives band 0 and digit -1, which becomes 7 after the ULNP bit
                    // is added.
                    band = (tempIndex - 1) / 4;
                    pathbits = (tempIndex - 1) % 4;
                }
                else if (tempIndex < DBIDXOFFSET)
                {
                    // tempIndex 100..149 is the ULNP form of the switch-off path, with digit 4
                    // before ULNP is added.
                    band = tempIndex - LNPIDXOFFSET;
                    pathbits = 4;
                }
                else
                {
                    // tempIndex 150..199 is the ULNP form of switch-off plus bypass, with digit 5
                    // before ULNP is added.
                    band = tempIndex - DBIDXOFFSET;
                    pathbits = 5;
                }

                //ulow add 8
                pathbits += ULPPATH;

            }

            // Only bands 0 to 11 have names. Any other band, including a negative one, appends
            // nothing, so the key is only the digits.
            switch (band)
            {
                case 0:
                    sb.Append(MixFreqBandRouteSelectEnum.RFBand0.ToString());
                    break;
                case 1:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand1.ToString());
                    break;
                case 2:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand2.ToString());
                    break;
                case 3:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand3.ToString());
                    break;
                case 4:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand4.ToString());
                    break;
                case 5:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand5.ToString());
                    break;
                case 6:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand6.ToString());
                    break;
                case 7:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand7.ToString());
                    break;
                case 8:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand8.ToString());
                    break;
                case 9:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand9.ToString());
                    break;
                case 10:
                    sb.Append(MixFreqBandRouteSelectEnum.UWBand10.ToString());
                    break;
                case 11:
                    sb.Append(MixFreqBandRouteSelectEnum.RFBand11.ToString());
                    break;
            }
            // The path digit goes last, as in the option builder, so both builders produce keys of
            // the same shape.
            sb.Append(pathbits.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Integer form of the index decoder. It returns band * 10 + path digit, plus 20000 for the
        /// second RF input. Its ULNP range remaps paths onto digits 3 to 6 instead of adding 8, so
        /// each band keeps a single decimal digit.
        /// </summary>
        public static int BuildBandPathHashKeyInt(int index)
        {
            // Band and digit stay 0 for indices that match no branch, including 400 or more and
            // ULNP remainders of 100 or above, so those return just the input offset.
            int pathbits = 0;
            int band = 0;
            int aprefIndex = 0;

            // Change for new G-Mixer Architecture
            if (index >= 20000)
            {
                // An index of 20000 or more marks the second RF input. The offset is removed
                // before decoding and added back in the result, matching the rfInput2 offset in
                // the option-based integer builder.
                aprefIndex = 20000;
                index -= aprefIndex;
            }

            // Same low-index layout and product-family split as the string decoder.
            if (index >= 1 && index < LNPIDXOFFSET)
            {
                string productFamily = PathModelOptions.Instance.ProductFamily;
                if (productFamily.CompareTo("CXA") != 0 && productFamily.CompareTo("CXA_m") != 0)
                {
                    band = (index - 1) / 4;
                    pathbits = (index - 1) % 4;
                }
                else
                {
                    band = (index - 1) / 4;
                    pathbits = (index) % 4;
                }
            }
            else if (index < DBIDXOFFSET)
            {
                // Index 100..149 gives the switch-off digit 4 for band index - 100.
                band = index - LNPIDXOFFSET;
                pathbits = 4;
            }
            else if (index < ULPIDXOFFSET)
            {
                // Index 150..199 gives the switch-off-plus-bypass digit 5 for band index - 150.
                band = index - DBIDXOFFSET;
                pathbits = 5;
            }
            else if (index < ULPIDXMAX)
            {
                // ULNP range. Only remainders below 100 are decoded; switch-off ULNP indices are
                // not split out here.
                int tempIndex = index - ULPIDXOFFSET;
                if (tempIndex < LNPIDXOFFSET)
                {
                    band = (tempIndex - 1) / 4;
                    pathbits = (tempIndex - 1) % 4;

                    //ULowBand.Bypass & ULowBand.Preamp
                    if (band == 0)
                    {
                        // Band 0 under ULNP: path 0 becomes 3 and path 2 (preamp) becomes 4, the
                        // same digits the option builder gives RFBand0 with ULNP off and on
                        // preamp. Any other path becomes 99.
                        switch (pathbits)
                        {
                            case 0:
                                pathbits = 3;
                                break;
                            case 2:
                                pathbits = 4;
                                break;
                            default:
                                pathbits = 99;
                                break;
                        }

                    }
                    else
                    {
                        // Bands 1 and up under ULNP: path 0 becomes 5 and path 2 becomes 6,
                        // matching the option builder's UWBand1..6 ULNP digits with the
                        // preselector on. Paths 1 and 3 become 99.
                        switch (pathbits)
                        {
                            case 0:
                                pathbits = 5;
                                break;
                            case 2:
                                pathbits = 6;
                                break;
                            default:
                                pathbits = 99;
                                break;
                        }

                    }

                }


            }

            // Example: index 20207 gives offset 20000, index 207, tempIndex 7, band 6/4 = 1, path
            // 6%4 = 2, remapped to 6, so the result is 1*10 + 6 + 20000 = 20016.
            return band * 10 + pathbits + aprefIndex;
        }

        /// <summary>
        /// Integer key from option flags: (band enum value) * 10 + path digit + 20000 when rfInput2
        /// is set. Under ULNP the digit comes from the fixed values 3..6 instead of the +8 bit used
        /// by the string keys.
        /// </summary>
        public static int BuildBandPathHashKeyInt(MixFreqBandRouteSelectEnum freqBand, bool preselector, bool preamp, bool eAtten,
            bool lowBandSwitchOff, UserSweepTypeEnum mixerType, bool UlnpEnabled, bool rfInput2)
        {
            int pathbits = 0;
            // The band's numeric enum value fills the tens place and above.
            int freql = (int)freqBand;
            // Second RF input shifts the whole key by 20000, which the index decoder strips when
            // the index is 20000 or more.
            int aprefIndex = rfInput2 ? 20000 : 0;

            if (freqBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
            {
                // Direct conversion shares band 0's slot, so it yields the same integer keys as
                // RFBand0 with the same flags.
                freql = 0;
            }

            // Bands not listed below keep digit 0, so their key is just band * 10 plus the input
            // offset.
            switch (freqBand)
            {
                case MixFreqBandRouteSelectEnum.RFBand0:
                case MixFreqBandRouteSelectEnum.DirectConversionBand:
                    // ULNP replaces the preamp and eAtten digits: 4 with preamp and 3 without.
                    // eAtten has no effect while ULNP is on.
                    if (UlnpEnabled)//ULowBand
                    {
                        if (preamp)
                            pathbits += 4;
                        else
                            pathbits += 3;
                    }
                    else if (preamp)
                    {
                        pathbits += 2;
                    }
                    else if (eAtten)
                    {
                        pathbits++;
                    }
                    break;
                case MixFreqBandRouteSelectEnum.UWBand1:
                case MixFreqBandRouteSelectEnum.UWBand2:
                case MixFreqBandRouteSelectEnum.UWBand3:
                case MixFreqBandRouteSelectEnum.UWBand4:
                case MixFreqBandRouteSelectEnum.UWBand5:
                case MixFreqBandRouteSelectEnum.UWBand6:
                    // UWBand1..6: ULNP gives 6 with preamp and 5 without. Otherwise preamp gives
                    // 2, or switch-off gives 4. The bypass bit below is added in all cases, so the
                    // digit reaches 7 at most.
                    if (UlnpEnabled)//ULowBand
                    {
                        if (preamp)
                            pathbits += 6;
                        else
                            pathbits += 5;
                    }
                    else if (preamp)
                    {
                        pathbits += 2;
                    }
                    else if (lowBandSwitchOff)
                    {
                        pathbits += 4;
                    }
                    // Preselector off adds 1 even under ULNP, for example ULNP with preamp and
                    // bypass gives 7.
                    if (!preselector)
                        pathbits++;
                    break;

                case MixFreqBandRouteSelectEnum.UWBand7:
                case MixFreqBandRouteSelectEnum.UWBand8:
                    // UWBand7 and UWBand8 ignore every flag and use the sweep type as the digit, 0
                    // to 3. Any other sweep type leaves 0.
                    switch (mixerType)
                    {
                        case UserSweepTypeEnum.Default_Sweep:
                            pathbits = 0;
                            break;
                        case UserSweepTypeEnum.LockedCW:
                            pathbits = 1;
                            break;
                        case UserSweepTypeEnum.VariableExcitation:
                            pathbits = 2;
                            break;
                        case UserSweepTypeEnum.BiasTee:
                            pathbits = 3;
                            break;
                    }
                    break;

            }

            // Example: DirectConversionBand, ULNP on, no preamp, rfInput2 set gives 0*10 + 3 +
            // 20000 = 20003. Digits stay at 7 or below, so they never carry into the band's tens
            // place.
            return freql * 10 + pathbits + aprefIndex;
        }

        /// <summary>
        /// This method builds a band path hash key string.
        /// 1) Append the band and the path index to a string builder object.
        /// 2) Return the string.
        /// </summary>
        /// <param name="freqBand">band0 or~40mhz bandwidth</param>
        /// <param name="pathIndex">path index</param>
        /// <returns></returns>
        public static string BuildBandPathHashKey(MixFreqBandRouteSelectEnum freqBand, int pathIndex)
        {
            // Appending the enum uses its name, followed by the index written as decimal, for
            // example UWBand2 with 5 gives "UWBand25".
            StringBuilder sb = new StringBuilder();

            sb.Append(freqBand);
            sb.Append(pathIndex);

            return sb.ToString();
        }

        /// <summary>
        /// This method builds a low/high band path hash key string.
        /// 1) Given the options, append "LowBand" or "HighBand" and the path bits to a string builder object.
        /// 2) Return the string.
        /// </summary>
        /// <param name="freqBand">band0 or~40mhz bandwidth</param>
        /// <param name="preselector">Preselctor option</param>
        /// <param name="preamp">Preamplfier option</param>
        /// <param name="eAtten">Electrical Attenuation Option</param>
        /// <param name="lowBandSwitchOff">This signals that we are in the low 1100 band which does not trigger the switch off!</param>
        /// <returns></returns>
        public static string BuildLowHighBandPathHashKey(MixFreqBandRouteSelectEnum freqBand, bool preselector, bool preamp, bool eAtten, bool lowBandSwitchOff)
        {
            // Same digit rules as the non-CXA string builder without ULNP, but the band name is
            // reduced to "LowBand" or "HighBand", and the product family is not consulted.
            int pathbits = 0;

            StringBuilder sb = new StringBuilder();
            // Only RFBand0 counts as low; every other enum value, direct conversion included,
            // takes the HighBand branch.
            if (freqBand == MixFreqBandRouteSelectEnum.RFBand0)
            {
                sb.Append("LowBand");
                // Low band: preamp 2 takes priority over eAtten 1, so the key is "LowBand0",
                // "LowBand1" or "LowBand2".
                if (preamp)
                {
                    //preamp gid low band == 2;
                    pathbits += 2;
                }
                else if (eAtten)
                {
                    //lowband eAtten only ==1
                    pathbits++;
                }
            }
            else
            {
                sb.Append("HighBand");
                // High band: preamp 2 takes priority over switch-off 4.
                if (preamp)
                {
                    //preamp gid uwb == 2;
                    pathbits += 2;
                }
                else if (lowBandSwitchOff)
                {
                    //lowband electrial switch off == 4
                    pathbits += 4;
                }
                // Bypass adds 1 on top of either, for example switch-off with preselector off
                // gives "HighBand5".
                if (!preselector)
                {
                    //bypass sw == 1
                    pathbits++;
                }
            }
            // Suffix here is always a single digit (0 to 5), since no ULNP bit is added.
            sb.Append(pathbits.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// This method returns the ECal path hash key string.
        /// </summary>
        /// <returns></returns>
        public static string BuildECalPathHashKey()
        {
            // Fixed key with no path digit, so all ECal data shares one entry.
            return "ECal";
        }

        /// <summary>
        /// This method builds a band path hash key  as a Tuple.
        /// 1) Given the options, append each option  object to a Tuple.
        /// 2) Return the tuple.
        /// </summary>
        /// <param name="band">Band0, 1-12</param>
        /// <param name="preamp">Preamplfier option</param>
        /// <param name="eAtten">Electrical Attenuation Option</param>
        /// <returns></returns>
        public static Tuple<RFPreselectorBand, bool, bool> BuildRFPreselFilterPathHashKey(RFPreselectorBand band, bool preamp, bool eAtten)
        {
            // Tuple equality and hashing compare the three items one by one, so a lookup built
            // here matches a key from the index overload only when RFPreselectorBand's own Equals
            // treats the bands as equal.
            Tuple<RFPreselectorBand, bool, bool> RFPreFilthashKey = new Tuple<RFPreselectorBand, bool, bool>(band, preamp, eAtten);
            return RFPreFilthashKey;
        }

        /// <summary>
        /// Method to build a RF Preselector Index to a tuple   ==> "Band0(Low)_0_0", 1, 2
        /// 1) Given an  index, derive the band, preamp and eAtten options.
        /// 2) Return the tuple with pathindex as a key for pathDict dictionary.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public static Tuple<RFPreselectorBand, bool, bool> BuildRFPreselFilterPathHashKey(int index)
        {
            bool preamp;
            bool eAtten;
            RFPreselectorBand bands;
            // Indices are 1-based; removing 1 gives three consecutive slots per band.
            index--;
            // Example: index 8 becomes 7, so band 7/3 = 2 and flag slot 7%3 = 1.
            int rfpBand = index / 3, preEatt = index % 3;

            // Flag slot 0 is neither, 1 is eAtten only, and 2 is preamp only. For any index of 1
            // or more, slot 3 never occurs, so preamp and eAtten are not both set. Index 8
            // therefore yields (Band_LTE12, false, true).
            preamp = (preEatt & 0b10) != 0;
            eAtten = (preEatt & 0b01) != 0;



            // This numbering matches GetRFPreselFilterBandPathKey only up to 22. From 23 on, that
            // method inserts Band_PGSM900Pat, so its entries sit one number higher than here.
            switch (rfpBand)
            {
                case 0:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE10_0);
                    break;
                case 1:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_Cell850);
                    break;
                case 2:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12);
                    break;
                case 3:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_PCS19);
                    break;
                case 4:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE2_B_25);
                    break;
                case 5:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE3_B_1800);
                    break;
                case 6:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE30Widea_2B_25B);
                    break;
                case 7:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE351721);
                    break;
                case 8:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTEB95_7_850_Dup);
                    break;
                case 9:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_100MHz);
                    break;
                case 10:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE_U_100M_2A);
                    break;
                case 11:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE_U_1100MHz_3);
                    break;
                case 12:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12_NonContiguous);
                    break;
                case 13:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_RFPBypass_4);
                    break;
                case 14:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_900mHz_1);
                    break;
                case 15:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1100mHz_2);
                    break;
                case 16:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1900mHz_3);
                    break;
                case 17:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFBypass_4);
                    break;
                case 18:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_2mHz_1);
                    break;
                case 19:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_900mHz_2);
                    break;
                case 20:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_1100mHz_3);
                    break;
                case 21:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_2mHz_0);
                    break;
                case 22:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2500mHz);
                    break;
                case 23:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12_NonContiguous1);
                    break;
                case 24:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_DualBand2_Cell_GSM);
                    break;
                case 25:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_DualBand2_PCS_GSM);
                    break;
                case 26:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_422022222);
                    break;
                case 27:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_800mHz);
                    break;
                case 28:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_2mHz_A0);
                    break;
                case 29:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_900mHz_A1);
                    break;
                case 30:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_1100mHz_A2);
                    break;
                case 31:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_RFPBypass_A3);
                    break;
                case 32:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_2mHz_8);
                    break;
                case 33:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_900mHz_9);
                    break;
                case 34:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1100mHz_10);
                    break;
                case 35:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFBypass_11);
                    break;
                case 36:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band2C);
                    break;
                case 37:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band0C);
                    break;
                case 38:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band1C);
                    break;
                case 39:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band3C);
                    break;
                case 40:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band4C);
                    break;
                case 41:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band5C);
                    break;
                case 42:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2000mHz);
                    break;
                case 43:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2100mHz);
                    break;
                case 44:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band6C);
                    break;
                case 45:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band7C);
                    break;
                case 46:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band8C);
                    break;
                case 47:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band9C);
                    break;
                case 48:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band10C);
                    break;
                case 49:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band11C);
                    break;
                case 50:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band12C);
                    break;
                case 51:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band13C);
                    break;
                case 52:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band14C);
                    break;
                case 53:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band15C);
                    break;
                case 54:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band16C);
                    break;
                case 55:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_Band_LTE10_0_A);
                    break;
                case 56:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_Cell850_1_A);
                    break;
                case 57:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_PGSM900Pat_2_A);
                    break;
                case 58:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTE30Wide_2B_25B_A);
                    break;
                case 59:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTE351721_3_A);
                    break;
                case 60:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTEB95_7_850_Dup_4_A);
                    break;
                case 61:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_PCS19_5_A);
                    break;
                default:
                    // Band numbers above 61, or negative ones, fall back to the parameterless
                    // RFPreselectorBand.
                    bands = new RFPreselectorBand();
                    break;
            }

            // Tuple order is band, preamp, eAtten, matching the option overload above.
            return new Tuple<RFPreselectorBand, bool, bool>(bands, preamp, eAtten);
        }

        /// <summary>
        /// This method builds a RF Preselector input path hash key string.
        /// 1) Given the options, append input path, eAtt/Bypass option to a string builder object.
        /// 2) Given the Ulnp option append it as well!
        /// 3) Return the string.
        /// </summary>
        /// <param name="eAtten">Electrical Attenuation Option</param>
        /// <param name="rfpSecondInput">Bypass Option</param>
        /// <param name="UlnpEnabled">Ulnp option</param>
        /// <returns></returns>
        public static string BuildRFPreselInputPathHashKey(bool eAtten, bool rfpSecondInput, bool UlnpEnabled)
        {
            // Digit is eAtten 1 plus ULNP 8, so the keys run from "Input10" to "Input29" with
            // digit 0, 1, 8 or 9.
            int pathBits = 0;
            StringBuilder sb = new StringBuilder();
            // rfpSecondInput picks between the two input names; the other flags affect only the
            // digit.
            if (!rfpSecondInput)
                sb.Append("Input1");
            else
                sb.Append("Input2");
            if (eAtten)
            {
                pathBits++;
            }

            if (UlnpEnabled)
            {
                pathBits += 8;
            }

            sb.Append(pathBits.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// This method build a string for rf preselector indexed path
        /// RFP_BAND_EQ_0_INPUT_EQ_1
        /// </summary>
        /// <param name="index">Rf preselector index value</param>
        /// <returns></returns>
        public static string BuildRFPreselInputPathHashKey(int index)
        {
            // Path picks the input name and pathBits holds the digit, as in the option overload.
            StringBuilder sb = new StringBuilder();
            int pathBits = 0, path = 0;

            // Indices 1..199 hold two entries per input: 1 is "Input10", 2 is "Input11", 3 is
            // "Input20" and 4 is "Input21".
            if (index >= 1 && index < ULPIDXOFFSET)
            {
                // Index 5 or more in this range gives path 2 or higher, which has no name, so the
                // key is just the digit.
                path = (index - 1) / 2;
                pathBits = (index - 1) % 2;
            }
            else if (index < ULPIDXMAX)
            {
                // ULNP range: remove 200, split as above, then add 8 to the digit. Example: index
                // 203 gives tempIndex 3, path 1, digit 0 + 8, which makes "Input28".
                int tempIndex = index - ULPIDXOFFSET;
                // For index 200 the remainder of -1 by 2 is -1 in C#, so the digit is 7 and the
                // key "Input17".
                int tempIndex1 = (tempIndex - 1) % 2;
                path = (tempIndex - 1) / 2;
                pathBits = tempIndex1 + 8;
            }

            // An index of 400 or more keeps path 0 and digit 0 and yields "Input10".
            switch (path)
            {
                case 0:
                    sb.Append("Input1");
                    break;
                case 1:
                    sb.Append("Input2");
                    break;
            }
            sb.Append(pathBits.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// This method build dictionary list for rf preselector indexed path
        /// RFP_BAND_EQ_0_INPUT_EQ_1
        /// </summary>
        /// <param name="index">Rf preselector index value</param>
        /// <param name="value">Rf preselector path value</param>
        public static void BuildRFPreselInputPath(int index, double value, ref Dictionary<int, Hashtable> dictObject, ref Hashtable hashObject)
        {
            // Key under which the value is stored, rebuilt from the reduced index.
            string hashKey;

            // Per-path bucket number, taken from the index's last three decimal digits when it has
            // more than three.
            int iPath = 0;
            // Original index, kept to decide later whether the value goes into the per-path
            // dictionary or the flat table.
            int tmpIndex = index;

            // A value of exactly 99999 or -99999 is not stored anywhere.
            if (value == 99999 || value == -99999)
            {

            }
            else
            {
                // An index written with four or more characters is split in two: the last three
                // digits select the bucket and the rest is the input index. Example: 3001 gives
                // bucket 1 and index 3.
                if (index.ToString().Length > 3)
                {
                    iPath = int.Parse(index.ToString().Substring(index.ToString().Length - 3));
                    index = int.Parse(index.ToString().Substring(0, index.ToString().Length - 3));
                }


                // For positive inputs, only an index of 0 stops here, because a number with four
                // or more digits has a nonzero leading part.
                if (index == 0)
                    return;

                // Example: index 3 decodes to "Input20", so 3001 stores the value at
                // dictObject[1]["Input20"].
                hashKey = BandPathHashKey.BuildRFPreselInputPathHashKey(index);

                // The original index, not the reduced one, decides the target, so the same reduced
                // index can land in different buckets.
                if (tmpIndex.ToString().Length > 3)
                {
                    // An existing bucket is updated in place, and the indexer overwrites an
                    // earlier value for the same key instead of failing.
                    if (dictObject.ContainsKey(iPath))
                    {
                        var tempHash = dictObject[iPath];
                        tempHash[hashKey] = value;
                        dictObject[iPath] = tempHash;
                    }
                    else
                    {
                        // A new bucket Hashtable is created the first time its path number
                        // appears.
                        var tempHash = new Hashtable();
                        tempHash[hashKey] = value;
                        dictObject.Add(iPath, tempHash);
                    }
                }
                else
                {
                    // Indices of up to three characters go to the flat table, again overwriting
                    // any earlier value for the key.
                    hashObject[hashKey] = value;
                }
            }
        }

        /// <summary>
        /// RF preselector indexes [1 ~ 21]
        /// A mapping from the rf preselector index used by HardwareIndex to the RF preselector band enum
        /// RF preselector path [1,2,3]
        /// A mapping from the rf preselector path used by HardwareIndex to the RF preselector band enum
        /// </summary>
        /// <param name="index">index for Rf preselctor interms of band</param>
        /// <returns></returns>
        public static RFPreselectorBand GetConductedBandPathKey(int index)
        {
            // Starts as the parameterless band, which is what any index without a case returns,
            // including 14 and anything outside 0..21.
            RFPreselectorBand bands = new RFPreselectorBand();
            // Conducted table with its own numbering: 2 is Band_PGSM900Pat here, so from 2 on the
            // numbers differ from BuildRFPreselFilterPathHashKey's table.
            switch (index)
            {
                case 0:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE10_0);
                    break;
                case 1:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_Cell850);
                    break;
                case 2:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_PGSM900Pat);
                    break;
                case 3:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12);
                    break;
                case 4:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_PCS19);
                    break;
                case 5:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE2_B_25);
                    break;
                case 6:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE3_B_1800);
                    break;
                case 7:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE30Widea_2B_25B);
                    break;
                case 8:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE351721);
                    break;
                case 9:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTEB95_7_850_Dup);
                    break;
                case 10:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_100MHz);
                    break;
                case 11:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE_U_100M_2A);
                    break;
                case 12:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE_U_1100MHz_3);
                    break;
                case 13:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12_NonContiguous);
                    break;
                case 15:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12_NonContiguous1);
                    break;
                case 16:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_DualBand2_Cell_GSM);
                    break;
                case 17:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_DualBand2_PCS_GSM);
                    break;
                case 18:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_422022222);
                    break;
                case 19:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_800mHz);
                    break;
                case 20:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2000mHz);
                    break;
                case 21:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2100mHz);
                    break;
            }
            return bands;
        }

        public static RFPreselectorBand GetRadiatedBandPathKey(int index)
        {
            // Starts as the parameterless band, returned for any index outside 0..40.
            RFPreselectorBand bands = new RFPreselectorBand();
            // Radiated table, 0..40: the UWB entries, then the C bands, then the Low_..._A bands,
            // in an order unlike the combined filter tables.
            switch (index)
            {
                case 0:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_2mHz_0);
                    break;
                case 1:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_900mHz_1);
                    break;
                case 2:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1100mHz_2);
                    break;
                case 3:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1900mHz_3);
                    break;
                case 4:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFBypass_4);
                    break;
                case 5:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_2mHz_1);
                    break;
                case 6:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_900mHz_2);
                    break;
                case 7:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_1100mHz_3);
                    break;
                case 8:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_RFPBypass_4);
                    break;
                case 9:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_2mHz_A0);
                    break;
                case 10:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_900mHz_A1);
                    break;
                case 11:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_1100mHz_A2);
                    break;
                case 12:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_RFPBypass_A3);
                    break;
                case 13:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_2mHz_8);
                    break;
                case 14:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_900mHz_9);
                    break;
                case 15:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1100mHz_10);
                    break;
                case 16:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFBypass_11);
                    break;
                case 17:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band2C);
                    break;
                case 18:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band0C);
                    break;
                case 19:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band1C);
                    break;
                case 20:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band3C);
                    break;
                case 21:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band4C);
                    break;
                case 22:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band5C);
                    break;
                case 23:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band6C);
                    break;
                case 24:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band7C);
                    break;
                case 25:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band8C);
                    break;
                case 26:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band9C);
                    break;
                case 27:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band10C);
                    break;
                case 28:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band11C);
                    break;
                case 29:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band12C);
                    break;
                case 30:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band13C);
                    break;
                case 31:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band14C);
                    break;
                case 32:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band15C);
                    break;
                case 33:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band16C);
                    break;

                case 34:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_Band_LTE10_0_A);
                    break;
                case 35:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_Cell850_1_A);
                    break;
                case 36:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_PGSM900Pat_2_A);
                    break;
                case 37:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTE30Wide_2B_25B_A);
                    break;
                case 38:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTE351721_3_A);
                    break;
                case 39:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTEB95_7_850_Dup_4_A);
                    break;
                case 40:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_PCS19_5_A);
                    break;
            }
            return bands;
        }

        /// <summary>
        /// A mapping from the mixing mod path used by HardwareIndex to the mixing mod enum
        /// </summary>
        /// <param name="freqBand"></param>
        /// <param name="mixingMode"></param>
        /// <returns></returns>
        public static int BuildMixingModePathHashKey(MixFreqBandRouteSelectEnum freqBand, UserSweepTypeEnum mixingMode)
        {
            // Packs the two enums into one int: the sweep type in the low 16 bits and the band in
            // the bits above.
            int pathbits = (int)mixingMode;
            // Shift binds tighter than the OR. The two parts stay separate only while the sweep
            // type's value fits in 16 bits.
            pathbits |= ((int)freqBand) << 16;
            return pathbits;
        }

        /// <summary>
        /// A mapping from the mixing mod path used by HardwareIndex to the mixing mod enum
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static int BuildMixingModePathHashKey(int index)
        {
            // Both parts start at -1. If either stays -1, it fills its bit field with ones, and a
            // -1 sweep part sets every bit of the result.
            int freqBand = -1;
            int pathbits = -1;
            // Eight index slots per band, of which only slots 1..4 are decoded.
            int pathcount = 8;

            if (index > 0)
            {
                // Indices 1..8 belong to UWBand7 and 9..16 to UWBand8. Above 16 the band stays -1.
                if ((index > 0) && (index <= pathcount))
                {
                    freqBand = (int)MixFreqBandRouteSelectEnum.UWBand7;
                }
                else if ((index > pathcount) && (index <= 2 * pathcount))
                {
                    freqBand = (int)MixFreqBandRouteSelectEnum.UWBand8;
                }

                // Slot within the band. 1 to 4 map to the four sweep types, and 0, 5, 6 and 7
                // leave the sweep part at -1.
                int temp = index % pathcount;

                // Example: index 10 gives UWBand8 and slot 2, LockedCW, which is the same int the
                // option overload returns for (UWBand8, LockedCW).
                switch (temp)
                {
                    case 1:
                        pathbits = (int)UserSweepTypeEnum.Default_Sweep;
                        break;
                    case 2:
                        pathbits = (int)UserSweepTypeEnum.LockedCW;
                        break;
                    case 3:
                        pathbits = (int)UserSweepTypeEnum.VariableExcitation;
                        break;
                    case 4:
                        pathbits = (int)UserSweepTypeEnum.BiasTee;
                        break;
                }
            }
            // Index 0 or below, or any slot outside 1..4, returns -1, because the -1 sweep part
            // ORs in every bit.
            return pathbits | (freqBand) << 16;
        }
        #region HACDAC

        /// <summary>
        /// Get the index for the RF preselector band
        /// </summary>
        /// <param name="index">index is 0-based</param>
        /// <returns></returns>
        public static RFPreselectorBand GetRFPreselFilterBandPathKey(int index)
        {
            // Starts as the parameterless band, which is replaced by RFPresel_BandLockEnum.None in
            // the default case below.
            RFPreselectorBand bands = new RFPreselectorBand();
            // 0-based table, 0..62. Compared with BuildRFPreselFilterPathHashKey's table, it adds
            // Band_PGSM900Pat at 23 and shifts every later entry up by one.
            switch (index)
            {
                case 0:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE10_0);
                    break;
                case 1:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_Cell850);
                    break;
                case 2:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12);
                    break;
                case 3:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_PCS19);
                    break;
                case 4:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE2_B_25);
                    break;
                case 5:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE3_B_1800);
                    break;
                case 6:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE30Widea_2B_25B);
                    break;
                case 7:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE351721);
                    break;
                case 8:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTEB95_7_850_Dup);
                    break;
                case 9:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_100MHz);
                    break;
                case 10:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE_U_100M_2A);
                    break;
                case 11:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE_U_1100MHz_3);
                    break;
                case 12:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12_NonContiguous);
                    break;
                case 13:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_RFPBypass_4);
                    break;
                case 14:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_900mHz_1);
                    break;
                case 15:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1100mHz_2);
                    break;
                case 16:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1900mHz_3);
                    break;
                case 17:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFBypass_4);
                    break;
                case 18:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_2mHz_1);
                    break;
                case 19:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_900mHz_2);
                    break;
                case 20:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_1100mHz_3);
                    break;
                case 21:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_2mHz_0);
                    break;
                case 22:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2500mHz);
                    break;
                case 23:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_PGSM900Pat);
                    break;
                case 24:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_LTE12_NonContiguous1);
                    break;
                case 25:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_DualBand2_Cell_GSM);
                    break;
                case 26:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_DualBand2_PCS_GSM);
                    break;
                case 27:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_422022222);
                    break;
                case 28:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_800mHz);
                    break;
                case 29:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_2mHz_A0);
                    break;
                case 30:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_900mHz_A1);
                    break;
                case 31:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_1100mHz_A2);
                    break;
                case 32:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFP_RFPBypass_A3);
                    break;
                case 33:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_2mHz_8);
                    break;
                case 34:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_900mHz_9);
                    break;
                case 35:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_1100mHz_10);
                    break;
                case 36:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.UWB_RFBypass_11);
                    break;
                case 37:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band2C);
                    break;
                case 38:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band0C);
                    break;
                case 39:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band1C);
                    break;
                case 40:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band3C);
                    break;
                case 41:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band4C);
                    break;
                case 42:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band5C);
                    break;
                case 43:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2000mHz);
                    break;
                case 44:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2100mHz);
                    break;
                case 45:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band6C);
                    break;
                case 46:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band7C);
                    break;
                case 47:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band8C);
                    break;
                case 48:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band9C);
                    break;
                case 49:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band10C);
                    break;
                case 50:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band11C);
                    break;
                case 51:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band12C);
                    break;
                case 52:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band13C);
                    break;
                case 53:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band14C);
                    break;
                case 54:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band15C);
                    break;
                case 55:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band16C);
                    break;
                case 56:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_Band_LTE10_0_A);
                    break;
                case 57:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_Cell850_1_A);
                    break;
                case 58:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_PGSM900Pat_2_A);
                    break;
                case 59:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTE30Wide_2B_25B_A);
                    break;
                case 60:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTE351721_3_A);
                    break;
                case 61:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_LTEB95_7_850_Dup_4_A);
                    break;
                case 62:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Low_PCS19_5_A);
                    break;
                default:
                    // Indices outside 0..62 give an explicit None band rather than the
                    // parameterless one.
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.None);
                    break;
            }
            return bands;
        }

        /// <summary>
        /// This method builds a input (or band) path hash key 
        /// </summary>
        /// <param name="band"></param>
        /// <param name="preselector"></param>
        /// <param name="preamp"></param>
        /// <param name="eAtten"></param>
        /// <param name="lowBandSwitchOff"></param>
        /// <param name="mixerType"></param>
        /// <param name="UlnpEnabled"></param>
        /// <param name="rfInput2"></param>
        /// <returns></returns>
        public static int BuildRFPreselInputPathHashKeyInt(RFPreselectorBand band, 
            bool preselector,
            bool preamp, 
            bool eAtten,
            bool lowBandSwitchOff, 
            UserSweepTypeEnum mixerType, 
            bool UlnpEnabled, bool rfInput2)
        {
            // Switch digit, stored in the hundreds of the result.
            int pathbits = 0;
            // Input offset in the millions: 1000000 for the first RF input and 2000000 for the
            // second.
            int aprefIndex = rfInput2 ? 2000000 : 1000000;

            #region switch settings

            // Same digit rules as RFBand0 in the integer band builder: ULNP gives 4 with preamp
            // and 3 without, otherwise preamp 2 takes priority over eAtten 1.
            if (UlnpEnabled)
            {
                if (preamp)
                    pathbits += 4;
                else
                    pathbits += 3;
            }
            else if (preamp)
            {
                pathbits += 2;
            }
            else if (eAtten)
            {
                pathbits++;
            }

            #endregion

            // Result is input offset + digit * 100 + band enum value. Example: second input, ULNP,
            // preamp gives 2000000 + 400 + the band's value. The fields stay separate while that
            // value is between 0 and 99.
            return 0 * 1000 + 
                pathbits * LNPIDXOFFSET + aprefIndex + 
                (int)band.EnumeratedValue;
        }

        /// <summary>
        /// IF bandwidth class used as the fourth item of DC offset DAC filter keys. GetIFPath folds
        /// the IF types into these four values.
        /// </summary>
        public enum IFPath
        {
            NarrowBand,
            MediumBand,
            WideBand,
            Direct
        }

        /// <summary>
        /// Defaults let callers omit the IF path (NarrowBand) and eAtten (false).
        /// </summary>
        public static Tuple<RFPreselectorBand, bool, bool, IFPath> GetRFPreselDCOffsetDACFilterPathKey(
            RFPreselectorBand band, bool preamp,
            IFPath ifPath = IFPath.NarrowBand,
            bool eAtten = false)
        {
            // The tuple puts eAtten before ifPath, the reverse of the parameter order, to match
            // the index decoder's tuples.
            Tuple<RFPreselectorBand, bool, bool, IFPath> theKey = new Tuple<RFPreselectorBand, bool, bool, IFPath>(band, preamp, eAtten, ifPath);
            return theKey;
        }

        /// <summary>
        /// This method returns the correct 4 tuple band path key to use for dc offset filter tables
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Tuple<RFPreselectorBand, bool, bool, IFPath> GetRFPreselDCOffsetDACFilterPathKey(int index)
        {
            int rfpBand;
            int preEatt;
            int ifBand;
            IFPath ifPath=IFPath.NarrowBand;
            RFPreselectorBand bands = new RFPreselectorBand();
            // Indices are 1-based: each band takes nine slots, three flag groups times three IF
            // paths.
            index--;
            // Only bands 0 and 1 have cases below (2000 MHz and 2100 MHz). Higher band numbers
            // keep the parameterless band.
            rfpBand = index / 9;
            // Slot within the band's nine, the same as index % 9 for an index of 1 or more.
            preEatt = index - rfpBand * 9;
            // IF path cycles fastest, repeating every three indices within each flag group.
            ifBand = index % 3;

            switch (rfpBand)
            {
                case 0:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2000mHz);
                    break;
                case 1:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2100mHz);
                    break;
            }

            // Each group of three slots shares one flag setting: 0..2 is neither, 3..5 is eAtten
            // and 6..8 is preamp.
            switch (preEatt)
            {
                case 0:
                case 1:
                case 2:
                    preEatt = 0;
                    break;
                case 3:
                case 4:
                case 5:
                    preEatt = 1;
                    break;
                case 6:
                case 7:
                case 8:
                    preEatt = 2;
                    break;
            }
            
            // Group 2 sets only preamp and group 1 only eAtten, so for an index of 1 or more the
            // two are not both true.
            bool preamp = (preEatt & 0b10) != 0;
            bool eAtten = (preEatt & 0b01) != 0;
            // Direct is never produced here, because only the three remainders 0..2 are mapped.
            switch (ifBand)
            {
                case 0:
                    ifPath = IFPath.NarrowBand;
                    break;
                case 1:
                    ifPath = IFPath.MediumBand;
                    break;
                case 2:
                    ifPath = IFPath.WideBand;
                    break;
            }


            // Example: index 14 becomes 13, so band 1 (Band_2100mHz), slot 4, group 1 with eAtten,
            // and IF 13%3 = 1 (MediumBand) give (Band_2100mHz, false, true, MediumBand).
            return new Tuple<RFPreselectorBand, bool, bool, IFPath>(bands, preamp, eAtten, ifPath);
        }

        /// <summary>
        /// This method returns the band path key to use for direct conversion path dc offset filter tables
        /// </summary>
        /// <param name="band"></param>
        /// <param name="preamp"></param>
        /// <returns></returns>
        public static Tuple<RFPreselectorBand, PreampSetting> GetRFPreselDCOffsetDACDirectIFFilterPathKey(RFPreselectorBand band, PreampSetting preamp)
        {
            // Direct-conversion key: the preamp setting object replaces the two boolean flags and
            // there is no IF item.
            Tuple<RFPreselectorBand, PreampSetting> theKey = new Tuple<RFPreselectorBand, PreampSetting>(band, preamp);
            return theKey;
        }

        /// <summary>
        /// This method returns the band path key to use for direct conversion path dc offset filter tables
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Tuple<RFPreselectorBand, PreampSetting> GetRFPreselDCOffsetDACDirectIFFilterPathKey(int index)
        {
            int rfpBand;
            int preamp;
            RFPreselectorBand bands = new RFPreselectorBand();
            PreampSetting preampSetting = new PreampSetting(PreAmpMode.NoPreAmp);
            // Indices are 1-based with three preamp slots per band. Example: index 5 becomes 4,
            // giving band 1 (Band_2000mHz) and preamp slot 1 (ILow_Band).
            index--;
            rfpBand = index / 3;
            preamp = index % 3;

            // Band 0 is the explicit None band. Bands above 2 keep the parameterless band set at
            // the top.
            switch (rfpBand)
            {
                case 0:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.None);
                    break;
                case 1:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2000mHz);
                    break;
                case 2:
                    bands = new RFPreselectorBand(RFPresel_BandLockEnum.Band_2100mHz);
                    break;
            }

            // Slots 0, 1 and 2 map to no preamp, ILow_Band and ILow_and_Med_Band.
            switch (preamp)
            {
                case 0:
                    preampSetting = new PreampSetting(PreAmpMode.NoPreAmp);
                    break;
                case 1:
                    preampSetting = new PreampSetting(PreAmpMode.ILow_Band);
                    break;
                case 2:
                    preampSetting = new PreampSetting(PreAmpMode.ILow_and_Med_Band);
                    break;
            }


            // Tuple order is band, then preamp, matching the option overload above.
            return new Tuple<RFPreselectorBand, PreampSetting>(bands, preampSetting);
        }

        /// <summary>
        /// Folds the detailed IF types into the four IF path classes, so BWExt and Bypass variants
        /// share their base width's key.
        /// </summary>
        public static IFPath GetIFPath(IFTypes ifType)
        {
            switch(ifType)
            {
                case IFTypes.NarrowLow:
                case IFTypes.NarrowLow_BWExt:
                case IFTypes.NarrowLow_Bypass:
                case IFTypes.NarrowLow_BWExt_Bypass:
                    return IFPath.NarrowBand;
                case IFTypes.MedLow:
                    return IFPath.MediumBand;
                case IFTypes.WideLow:
                case IFTypes.WideLow_Bypass:
                case IFTypes.WideLow_BWExt:
                    return IFPath.WideBand;
                case IFTypes.DIRECT:
                    return IFPath.Direct;
                // Any IF type not listed above is treated as narrow band instead of raising an
                // error.
                default:
                    return IFPath.NarrowBand;
            }
        }
        #endregion
        #endregion
    }
}
