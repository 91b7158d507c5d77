/*
 * Keeps RF flatness values in two database tables: rfflatness holds one row of hardware settings
 * per cal file, and rfflatnessvalues holds the indexed double values under that row. Both are
 * addressed by an integer file number. ParseCalFileNumber and GetEntityParameters decode a number
 * into a FlatnessParameters key, RfFlatnessToCalFileNumber encodes one back, and GetRFFlatness
 * finds the stored settings row that matches. Edits from the indexer, SetFlatnessValue and
 * SetFlatnessValueRange are buffered in m_PendingChanges as ChangeTracker trees and reach the
 * database only when Update writes them; Refresh discards them, and GetValue and
 * FlatnessEntityQuery lay them over what is stored. Database work runs under
 * AlignDataFactory.MainDataConnectionLock, while DefaultFile and CopyFromDb write straight to the
 * tables instead of going through the buffer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Linq;

using MySql.Data.MySqlClient;
using PelraRel.Physics;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    #region FlatnessCalFile
    /// <summary>
    /// Each public instance method that touches data first checks the inherited m_NoDirectAccess
    /// flag. While it is set, reads return NaN or null, and writes, refreshes and updates return
    /// without doing anything or throwing.
    /// </summary>
    public class FlatnessCalFile : BaseEfCalFile
    {
        #region Events
        /// <summary>
        /// Raised through SendItemChanged after an edit, a refresh or a reset. The event arguments
        /// carry the affected settings row and value row, or null for either when the change is not
        /// tied to one.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;
        #endregion

        /// <summary>
        /// Unsaved edits, one ChangeTracker per settings combination. Its MasterRow is the
        /// rfflatness row, and its ValueRows hold the rfflatnessvalues rows read or created for it,
        /// each tagged Added, Changed or Unmodified. Lookups use a FlatnessParameters rebuilt from
        /// a file number, so finding an entry again depends on that type's Equals and GetHashCode.
        /// </summary>
        private Dictionary<FlatnessParameters, ChangeTracker> m_PendingChanges = new Dictionary<FlatnessParameters, ChangeTracker>();

        #region Constructors
        public FlatnessCalFile() : base() { }
        #endregion

        #region Public
        #region Access methods
        /// <summary>
        /// Reads and writes one value by file number and value index. Reading goes through
        /// GetValue, so a pending edit is seen before the stored value; writing goes through
        /// SetFlatnessValue and stays pending until Update.
        /// </summary>
        public double this[int fileNum, int index]
        {
            get
            {
                // With direct access off, the getter returns NaN instead of throwing, while any
                // other NaN from GetValue is turned into an exception below.
                if (m_NoDirectAccess)
                    return Double.NaN;

                double retVal = GetValue(fileNum, index);
                // GetValue signals a missing settings row, a missing value at this index or more
                // than one match with NaN. A stored value that is itself NaN also ends up here and
                // throws.
                if (double.IsNaN(retVal))
                    throw new IndexOutOfRangeException();

                return retVal;
            }
            set
            {
                // The setter silently drops the value while direct access is off.
                if (m_NoDirectAccess)
                {
                    return;
                }
                else
                {

                    // Numbers below 10000 are rejected here because the lowest range
                    // ParseCalFileNumber recognizes starts at 10000; SetFlatnessValue itself does
                    // not check this.
                    if (fileNum < 10000)
                        throw new Exception("Invalid flatness cal file number: " + fileNum.ToString());

                    SetFlatnessValue(fileNum, index, value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Decodes a file number into the FlatnessParameters used as the key for m_PendingChanges
        /// and for the rfflatness lookup. All nineteen decoded values are passed on, which selects
        /// the full GetEntityParameters overload.
        /// </summary>
        public static FlatnessParameters GetParametersForNumber(int calFileNumber)
        {
            string attenType;
            bool preselector;
            bool ac;
            bool pa;
            int atten;
            int band;
            bool LowBandSwitchOff;
            bool SecondRFInput;
            bool RFPreselected;
            int FilterPath;
            bool PreselectorAbsent;
            bool MechAttenBypass;
            bool FpSecondaryRf;
            bool autoFeGainMode;
            int autoFeGain;
            int AFGainValue;
            bool LowNoisePA;
            int SMixingMode;
            int SIFFrequency;
            IFTypes ifType;

            ParseCalFileNumber(calFileNumber, out attenType, out atten, out band, out preselector, out ac, out pa, out LowBandSwitchOff, out SecondRFInput, out RFPreselected,
                out FilterPath, out PreselectorAbsent, out MechAttenBypass, out FpSecondaryRf, out autoFeGainMode, out autoFeGain, out ifType, out LowNoisePA, out SMixingMode,
                out SIFFrequency);

            // The decoded attenuation goes into MAttenValue whatever the attenuator type;
            // EAttenValue and SAttenValue are not assigned.
            return GetEntityParameters(attenType, preselector, pa, ac, LowBandSwitchOff, PreselectorAbsent, band, atten, MechAttenBypass, FpSecondaryRf, ifType, LowNoisePA,
                SecondRFInput, RFPreselected, FilterPath, autoFeGainMode, autoFeGain, SMixingMode, SIFFrequency);
        }


        /// <summary>
        /// Splits a file number into its settings in layers. The hundred-millions digit gives the
        /// IF type, the range the rest falls in gives the attenuator type and switch settings, and
        /// the low digits give band and attenuation, plus a filter path for rfPreselected numbers.
        /// Example: 11523 lies in 11000..11999, so preselector and pa are true, attenuation is 23,
        /// and band is (11523 % 1000) / 100 = 5.
        /// </summary>
        public static void ParseCalFileNumber(int calFileNumber, out string attenType, out int attenValue, out int band, out bool preselector, out bool ac, out bool pa, out bool lowBandSwitchOff, out bool secondRfInput, out bool rfPreselected, out int filterPath, out bool preselectorAbsent, out bool mechAttenBypass, out bool fpSecondaryRf, out bool autoFeGainMode, out int autoFeGain, out IFTypes ifType, out bool lowNoisePA, out int sMixMode, out int sIFFrequency)
        {
            // Every output gets a default first. A number outside all ranges below therefore still
            // decodes as mech with no preselector, pa or other switch set, and sMixMode and
            // sIFFrequency keep -1 unless a scnd range sets them.
            attenType = "mech";
            preselector = false;
            ac = false;
            pa = false;
            lowBandSwitchOff = false;
            secondRfInput = false;
            rfPreselected = false;
            filterPath = 0;
            preselectorAbsent = false;
            mechAttenBypass = false;
            fpSecondaryRf = false;
            band = 0;
            attenValue = 0;
            autoFeGainMode = false;
            autoFeGain = 0;
            ifType = IFTypes.If250;
            lowNoisePA = false;
            sMixMode = -1;
            sIFFrequency = -1;

            // Width of the block that holds band and attenuation. With 1000, band is (n % 1000) /
            // 100; the ranges that set 10000 allow two-digit bands, as in 141523, which gives band
            // 15 and attenuation 23.
            int calFileSize = 1000;

            // Strips the IF digit before any range test, so the ranges below are compared without
            // it; for example, 200011523 yields If322p4 and continues as 11523.
            ifType = GetIFTypeFromNumber(ref calFileNumber);

            // The range tests are separate ifs rather than an else-if chain, but no two ranges
            // overlap, so at most one block applies. In 400000..449999 each 10000-wide slice
            // selects scnd with its own sMixMode and sets sIFFrequency to 0, except
            // 400000..409999, where both stay -1.
            if (calFileNumber >= 440000 && calFileNumber < 450000)
            {
                attenType = "scnd";
                sMixMode = (int)UserSweepTypeEnum.PositiveFullOffset;
                sIFFrequency = 0;
                calFileSize = 10000;
            }
            if (calFileNumber >= 430000 && calFileNumber < 440000)
            {
                attenType = "scnd";
                sMixMode = (int)UserSweepTypeEnum.NegativeFullOffset;
                sIFFrequency = 0;
                calFileSize = 10000;
            }
            if (calFileNumber >= 420000 && calFileNumber < 430000)
            {
                attenType = "scnd";
                sMixMode = (int)UserSweepTypeEnum.NegativeHalfOffset;
                sIFFrequency = 0;
                calFileSize = 10000;
            }
            if (calFileNumber >= 410000 && calFileNumber < 420000)
            {
                attenType = "scnd";
                sMixMode = (int)UserSweepTypeEnum.PositiveHalfOffset;
                sIFFrequency = 0;
                calFileSize = 10000;
            }
            if (calFileNumber >= 400000 && calFileNumber < 410000)
            {
                attenType = "scnd";
                sMixMode = -1;
                sIFFrequency = -1;
                calFileSize = 10000;
            }
            // 140000..199999 are mech ranges with 10000-wide blocks, which leave room for
            // two-digit bands; 160000 and up also set lowNoisePA.
            if (calFileNumber >= 190000 && calFileNumber < 200000)
            {
                preselector = false;
                pa = true;
                lowNoisePA = true;
                calFileSize = 10000;
            }
            if (calFileNumber >= 180000 && calFileNumber < 190000)
            {
                preselector = false;
                pa = false;
                lowNoisePA = true;
                calFileSize = 10000;
            }
            if (calFileNumber >= 170000 && calFileNumber < 180000)
            {
                preselector = true;
                pa = true;
                lowNoisePA = true;
                calFileSize = 10000;
            }
            if (calFileNumber >= 160000 && calFileNumber < 170000)
            {
                preselector = true;
                pa = false;
                lowNoisePA = true;
                calFileSize = 10000;
            }
            if (calFileNumber >= 150000 && calFileNumber < 160000)
            {
                preselector = false;
                pa = true;
                calFileSize = 10000;
            }
            if (calFileNumber >= 140000 && calFileNumber < 150000)
            {
                preselector = false;
                pa = false;
                calFileSize = 10000;
            }
            // The million-range numbers carry two extra filter-path digits and set rfPreselected.
            // 2000000..2699999 add secondRfInput, 1300000..1399999 and 2300000..2399999 select
            // elec, and 1500000..1699999 and 2500000..2699999 set lowNoisePA.
            if (calFileNumber >= 2000000 && calFileNumber < 2100000)
            {
                preselector = true;
                pa = false;
                rfPreselected = true;
                secondRfInput = true;
            }
            if (calFileNumber >= 2100000 && calFileNumber < 2200000)
            {
                preselector = true;
                pa = true;
                rfPreselected = true;
                secondRfInput = true;
            }
            if (calFileNumber >= 2300000 && calFileNumber < 2400000)
            {
                preselector = false;
                attenType = "elec";
                rfPreselected = true;
                secondRfInput = true;
            }
            if (calFileNumber >= 2500000 && calFileNumber < 2600000)
            {
                preselector = true;
                pa = false;
                rfPreselected = true;
                secondRfInput = true;
                lowNoisePA = true;
            }
            if (calFileNumber >= 2600000 && calFileNumber < 2700000)
            {
                preselector = true;
                pa = true;
                rfPreselected = true;
                secondRfInput = true;
                lowNoisePA = true;
            }
            if (calFileNumber >= 1000000 && calFileNumber < 1100000)
            {
                preselector = true;
                pa = false;
                rfPreselected = true;
            }
            if (calFileNumber >= 1100000 && calFileNumber < 1200000)
            {
                preselector = true;
                pa = true;
                rfPreselected = true;
            }
            if (calFileNumber >= 1300000 && calFileNumber < 1400000)
            {
                preselector = false;
                attenType = "elec";
                rfPreselected = true;
            }
            if (calFileNumber >= 1500000 && calFileNumber < 1600000)
            {
                preselector = true;
                pa = false;
                rfPreselected = true;
                lowNoisePA = true;
            }
            if (calFileNumber >= 1600000 && calFileNumber < 1700000)
            {
                preselector = true;
                pa = true;
                rfPreselected = true;
                lowNoisePA = true;
            }
            // 20000..26999 repeat the 10000..13999 cases offset by 10000 with secondRfInput set;
            // 25000 and up add lowNoisePA.
            if (calFileNumber >= 20000 && calFileNumber < 21000)
            {
                preselector = true;
                pa = false;
                secondRfInput = true;
            }
            if (calFileNumber >= 21000 && calFileNumber < 22000)
            {
                preselector = true;
                pa = true;
                secondRfInput = true;
            }
            if (calFileNumber >= 23000 && calFileNumber < 24000)
            {
                preselector = false;
                attenType = "elec";
                secondRfInput = true;
            }
            if (calFileNumber >= 25000 && calFileNumber < 26000)
            {
                preselector = true;
                pa = false;
                secondRfInput = true;
                lowNoisePA = true;
            }
            if (calFileNumber >= 26000 && calFileNumber < 27000)
            {
                preselector = true;
                pa = true;
                secondRfInput = true;
                lowNoisePA = true;
            }
            // These two ranges are inclusive and only 51 numbers wide, so fpSecondaryRf is decoded
            // only for band 0 with attenuation up to 50.
            if (calFileNumber >= 104000 && calFileNumber <= 104050)
            {
                fpSecondaryRf = true;
                pa = false;
            }
            if (calFileNumber >= 105000 && calFileNumber <= 105050)
            {
                fpSecondaryRf = true;
                pa = true;
            }
            // 18000..19999 set preselectorAbsent, with pa chosen by which thousand the number is
            // in.
            if (calFileNumber >= 19000 && calFileNumber < 20000)
            {
                preselectorAbsent = true;
                pa = true;
            }
            if (calFileNumber >= 18000 && calFileNumber < 19000)
            {
                preselectorAbsent = true;
                pa = false;
            }
            // 16000..17999 set lowBandSwitchOff, turn preselector on only for 16000..16999, and
            // leave pa false.
            if (calFileNumber >= 17000 && calFileNumber < 18000)
            {
                lowBandSwitchOff = true;
                preselector = false;
            }
            if (calFileNumber >= 16000 && calFileNumber < 17000)
            {
                lowBandSwitchOff = true;
                preselector = true;
            }
            if (calFileNumber >= 15000 && calFileNumber < 16000)
            {
                preselector = false;
                pa = true;
            }
            if (calFileNumber >= 14000 && calFileNumber < 15000)
            {
                preselector = false;
                pa = false;
            }
            if (calFileNumber >= 13000 && calFileNumber < 14000)
            {
                preselector = false;
                attenType = "elec";
            }
            if (calFileNumber >= 11000 && calFileNumber < 12000)
            {
                preselector = true;
                pa = true;
            }
            if (calFileNumber >= 10000 && calFileNumber < 11000)
            {
                preselector = true;
                pa = false;
            }

            // rfPreselected numbers end in two filter-path digits, which are split off so the rest
            // decodes like the short forms. Example: 1021003 gives filterPath 3 and continues as
            // 10210, which is band 2 and attenuation 10.
            if (rfPreselected)
            {
                filterPath = calFileNumber - (100 * (calFileNumber / 100));
                calFileNumber = calFileNumber / 100;
            }

            // IEEERemainder(x, 1.0) is 0 only for a whole x, so ac is set when n % 1000 is 98. For
            // example, 10098 is band 0 with ac, and its attenuation is also read as 98.
            double remainder = (calFileNumber - 98.0) / 1000.0;
            if (0.0 == Math.IEEERemainder(remainder, 1.0))
            {
                ac = true;
            }
            // In the 10000-wide ranges other than scnd, a last-two-digits value of 98 also sets
            // ac; for example, 141598 is band 15 with ac.
            if ((attenType != "scnd") && (calFileSize == 10000))
            {
                remainder = (calFileNumber - 98.0) / 100.0;
                if (0.0 == Math.IEEERemainder(remainder, 1.0))
                {
                    ac = true;
                }
            }

            // The last two digits are always taken as attenValue, including the 98 of an ac number
            // and the digits of an autoFeGain number.
            attenValue = calFileNumber - (100 * (calFileNumber / 100));

            // auto fe gain
            if ((calFileNumber / 1000) == 99)
            {
                // 98000..99999 select autoFeGainMode. A 99xxx number gives a positive gain from
                // its last two digits, so 99005 gives 5.
                autoFeGainMode = true;
                autoFeGain = calFileNumber - (100 * (calFileNumber / 100));
            }
            else if ((calFileNumber / 1000) == 98)
            {
                autoFeGainMode = true;
                // A 98xxx number gives the negated value, so 98005 gives 98000 - 98005 = -5.
                autoFeGain = (100 * (calFileNumber / 100)) - calFileNumber;
            }

            // band
            double twoDigitsCalFileNo = calFileNumber - (calFileSize * (calFileNumber / calFileSize));
            // The remainder is computed in int and only then stored as a double. The division by
            // 100 is done in double and truncated by the cast, so 523 gives band 5.
            band = (int)(twoDigitsCalFileNo / 100);
        }

        /// <summary>
        /// Encodes a FlatnessParameters into a file number. SAtten takes precedence over EAtten
        /// when picking the type, and the attenuation is read from the matching SAttenValue,
        /// EAttenValue or MAttenValue field, so the field holding the attenuation has to agree with
        /// the type flags.
        /// </summary>
        public static int RfFlatnessToCalFileNumber(FlatnessParameters parameters)
        {
            string attenType;
            int atten;
            if (parameters.SAtten)
            {
                attenType = "scnd";
                atten = parameters.SAttenValue;
            }
            else if (parameters.EAtten)
            {
                attenType = "elec";
                atten = parameters.EAttenValue;
            }
            else
            {
                attenType = "mech";
                atten = parameters.MAttenValue;
            }

            return RfFlatnessToCalFileNumber(attenType, atten, parameters.Band, parameters.Preselector, parameters.ACCoupling, parameters.Preamp,
                parameters.LowBandSwitchOff, parameters.SecondRFInput, parameters.RFPreselected, parameters.FilterPath,
                parameters.PreselectorAbsent, parameters.MechAttenBypass, parameters.FpSecondaryRf,
                parameters.AutoFeGainMode, parameters.AutoFeGain, parameters.IFType, parameters.LowNoisePA, parameters.SMixingMode, parameters.SIFFrequency);
        }

        /***************************************************************************************************************************************************************/
        public static int RfFlatnessToCalFileNumber(string attenType, int attenValue, int band, bool preselector, bool ac, bool pa,
            bool lowBandSwitchOff, bool secondRfInput, bool rfPreselected, int filterPath,
            bool preselectorAbsent, bool mechAttenBypass, bool fpSecondaryRf,
            bool autoFeGainMode, int autoFeGain, IFTypes ifType, bool LowNoisePA, UserSweepTypeEnum sMixMode, int sIFFrequency)
        {
            // Builds the number in the layers ParseCalFileNumber reads: a base for type and
            // switches, plus band * 100 and the attenuation, then a two-digit shift for the filter
            // path when rfPreselected, and last the IF digit. The ac, mechAttenBypass,
            // autoFeGainMode and autoFeGain arguments are not read. Example: mech, preselector on,
            // pa off, band 2, attenuation 10 gives 10000 + 200 + 10 = 10210.
            int calFileNumber = 0;

            // scnd numbers start at 400000 plus 10000 per mixing mode. A mode and IF-frequency
            // pair not listed leaves the base at 0, and band and attenuation are still added to
            // that.
            if (attenType.Equals("scnd"))
            {
                if (((int)sMixMode == -1) && (sIFFrequency == -1)) calFileNumber = 400000;
                if ((sMixMode == UserSweepTypeEnum.PositiveHalfOffset) && (sIFFrequency == 0)) calFileNumber = 400000 + 10000;
                if ((sMixMode == UserSweepTypeEnum.NegativeHalfOffset) && (sIFFrequency == 0)) calFileNumber = 400000 + 20000;
                if ((sMixMode == UserSweepTypeEnum.NegativeFullOffset) && (sIFFrequency == 0)) calFileNumber = 400000 + 30000;
                if ((sMixMode == UserSweepTypeEnum.PositiveFullOffset) && (sIFFrequency == 0)) calFileNumber = 400000 + 40000;

            }
            else if (attenType.Equals("elec"))
            {
                // elec uses base 13000, or 23000 with secondRfInput.
                calFileNumber += 13000;
                if (secondRfInput)
                {
                    calFileNumber += 10000;
                }
            }
            else if (attenType.Equals("mech"))
            {
                // For mech, secondRfInput adds 10000 to the base that follows, giving the
                // 20000..26999 ranges. The 140000..190000 assignments further down replace the sum
                // instead of adding to it.
                if (secondRfInput)
                {
                    calFileNumber += 10000;
                }

                // With preselectorAbsent the base is 18000 or 19000, depending on pa, and
                // preselector, lowBandSwitchOff and fpSecondaryRf are not looked at.
                if (preselectorAbsent)
                {
                    if (pa)
                    {
                        calFileNumber += 19000;
                    }
                    if (!pa)
                    {
                        calFileNumber += 18000;
                    }

                }
                else
                {
                    if (!fpSecondaryRf)
                    {
                        // With lowBandSwitchOff set, only the low band base is added, which gives
                        // the 16000 and 17000 ranges that ParseCalFileNumber reads.
                        if ((!preselector) && lowBandSwitchOff)
                        {
                            calFileNumber += 17000;
                        }
                        if ((preselector) && lowBandSwitchOff)
                        {
                            calFileNumber += 16000;
                        }
                        if ((!preselector) && pa && !lowBandSwitchOff)
                        {
                            calFileNumber += 15000;
                        }
                        if ((!preselector) && !pa && !lowBandSwitchOff)
                        {
                            calFileNumber += 14000;
                        }
                        if (preselector && pa && !lowBandSwitchOff)
                        {
                            calFileNumber += 11000;
                        }
                        if (preselector && !pa && !lowBandSwitchOff)
                        {
                            calFileNumber += 10000;
                        }
                        // Bands of 10 and up only decode correctly in 10000-wide blocks, so
                        // without a preselector the base is replaced by 140000 or 150000,
                        // discarding any earlier addition such as the secondRfInput 10000.
                        // Example: no preselector, pa off, band 15, attenuation 23 gives 140000 +
                        // 1500 + 23 = 141523.
                        if (!preselector && !pa && band >= 10) calFileNumber = 140000;
                        if (!preselector && pa && band >= 10) calFileNumber = 150000;

                        // lowNoisePA replaces the base with 160000..190000 only when neither
                        // rfPreselected nor secondRfInput is set, and this also overrides the band
                        // >= 10 base just chosen; the other two cases add 500000 or 5000 further
                        // down instead.
                        if ((!rfPreselected) && (!secondRfInput))
                        {
                            if ((preselector == true) && (pa == false) && LowNoisePA == true) calFileNumber = 160000;
                            if ((preselector == true) && (pa == true) && LowNoisePA == true) calFileNumber = 170000;
                            if ((preselector == false) && (pa == false) && LowNoisePA == true) calFileNumber = 180000;
                            if ((preselector == false) && (pa == true) && LowNoisePA == true) calFileNumber = 190000;
                        }
                    }
                    else
                    {
                        // fpSecondaryRf uses 104000 or 105000, depending on pa. ParseCalFileNumber
                        // accepts only up to 104050 and 105050 here, which means band 0 and
                        // attenuation up to 50.
                        if (!pa)
                        {
                            calFileNumber += 104000;
                        }
                        if (pa)
                        {
                            calFileNumber += 105000;
                        }
                    }
                }
            }



            // Band and attenuation fill the low digits of every base. The attenuation occupies two
            // digits, so a value of 100 or more carries into the band digit.
            calFileNumber += (band * 100);
            calFileNumber += attenValue;

            // For rfPreselected the whole number moves up two digits to hold the filter path
            // (0..99). lowNoisePA then adds 500000, turning 1021003 into 1521003, which falls in
            // the 1500000 range.
            if (rfPreselected)
            {
                calFileNumber = (calFileNumber * 100) + filterPath;

                if (LowNoisePA)
                {
                    calFileNumber += 500000;
                }
            }
            else if (!rfPreselected && secondRfInput)
            {
                // Without rfPreselected, a secondRfInput number with lowNoisePA adds 5000, turning
                // 20000 and 21000 into 25000 and 26000.
                if (LowNoisePA)
                {
                    calFileNumber += 5000;
                }
            }

            // The IF digit is added last, in the hundred-millions place, above all range-based
            // digits.
            calFileNumber += GetIFTypeNumber(ifType);
            return calFileNumber;
        }

        /// <summary>
        /// Reads the IF digit and removes it from the caller's number through ref, so the range
        /// tests in ParseCalFileNumber see the number without it.
        /// </summary>
        private static IFTypes GetIFTypeFromNumber(ref int calFileNumber)
        {
            int ifNumber = (calFileNumber / 100000000) % 10;
            IFTypes ifType = IFTypes.If250;
            switch (ifNumber)
            {
                case 0: ifType = IFTypes.If250; break;
                case 1: ifType = IFTypes.If10p7; break;
                case 2: ifType = IFTypes.If322p4; break;
                case 3: ifType = IFTypes.If322p15; break;
                // Digits 4..9 fall back to If250, but the digit is still subtracted below, so
                // 400011523 continues as 11523.
                default: ifType = IFTypes.If250; break;
            }
            calFileNumber = calFileNumber - (ifNumber * (100000000));
            return ifType;
        }

        /// <summary>
        /// Inverse of GetIFTypeFromNumber. Zero, Unknown and If250Low share digit 0 with If250, as
        /// does any unlisted value, so all of them decode back as If250.
        /// </summary>
        private static int GetIFTypeNumber(IFTypes ifType)
        {
            int ifNumber = 0;
            switch (ifType)
            {
                case IFTypes.Zero:
                case IFTypes.If250:
                case IFTypes.Unknown:
                case IFTypes.If250Low: ifNumber = 0; break;
                case IFTypes.If10p7: ifNumber = 1; break;
                case IFTypes.If322p4: ifNumber = 2; break;
                case IFTypes.If322p15: ifNumber = 3; break;
            }
            ifNumber = ifNumber * 100000000;
            return ifNumber;
        }

        /// <summary>
        /// Overload without the rfPreselected settings: secondRfInput, rfPreselected, filter path
        /// and autoFeGain are off or 0, while SMixingMode and SIFFrequency are passed on.
        /// </summary>
        public static FlatnessParameters GetEntityParameters(string attenType, bool preselector, bool pa, bool ac, bool LowBandSwitchOff,
            bool preselectorAbsent, int band, int atten, bool MechAttenBypass, bool FpSecondaryRf, IFTypes ifType,
            bool LowNoisePA, int SMixingMode, int SIFFrequency)
        {
            return GetEntityParameters(attenType, preselector, pa, ac, LowBandSwitchOff, preselectorAbsent, band, atten, MechAttenBypass, FpSecondaryRf, ifType, LowNoisePA, false, false, 0, false, 0, SMixingMode, SIFFrequency);
        }

        /// <summary>
        /// Overload for rfPreselected callers. SMixingMode and SIFFrequency are fixed at -1, the
        /// value ParseCalFileNumber and GetRFFlatness treat as unset, and autoFeGain is off.
        /// </summary>
        public static FlatnessParameters GetEntityParameters(string attenType, bool preselector, bool pa, bool ac, bool LowBandSwitchOff,
            bool preselectorAbsent, int band, int atten, bool MechAttenBypass, bool FpSecondaryRf, IFTypes ifType,
            bool LowNoisePA, bool rfPreselSecondInputSelected, bool rfPreselected, int rfPreselFilterPath)
        {
            return GetEntityParameters(attenType, preselector, pa, ac, LowBandSwitchOff, preselectorAbsent, band, atten, MechAttenBypass, FpSecondaryRf, ifType, LowNoisePA, rfPreselSecondInputSelected, rfPreselected, rfPreselFilterPath, false, 0, -1, -1);
        }

        /// <summary>
        /// Builds the FlatnessParameters key from decoded settings. Only the type flags depend on
        /// attenType; the attenuation always lands in MAttenValue, which is the field GetRFFlatness
        /// and AddMasterRow read.
        /// </summary>
        public static FlatnessParameters GetEntityParameters(string attenType, bool preselector, bool pa, bool ac, bool LowBandSwitchOff,
            bool preselectorAbsent, int band, int atten, bool MechAttenBypass, bool FpSecondaryRf, IFTypes ifType,
            bool LowNoisePA, bool rfPreselSecondInputSelected = false, bool rfPreselected = false, int rfPreselFilterPath = 0,
            bool autoFeGainMode = false, int autoFeGain = 0, int SMixingMode = -1, int SIFFrequency = -1)
        {
            FlatnessParameters entity = new FlatnessParameters();

            // The comparison ignores case, and any string other than mech or scnd sets EAtten.
            if (attenType.Equals("mech", StringComparison.CurrentCultureIgnoreCase))
            {
                entity.EAtten = false;
                entity.SAtten = false;
                entity.MAttenValue = atten;
            }
            else if (attenType.Equals("scnd", StringComparison.CurrentCultureIgnoreCase))
            {
                entity.EAtten = false;
                entity.SAtten = true;
                entity.MAttenValue = atten;
            }
            else
            {
                entity.EAtten = true;
                entity.SAtten = false;
                entity.MAttenValue = atten;
            }

            entity.Preselector = preselector;
            entity.Preamp = pa;
            entity.ACCoupling = ac;
            entity.LowBandSwitchOff = LowBandSwitchOff;
            entity.PreselectorAbsent = preselectorAbsent;
            entity.Band = band;
            entity.MechAttenBypass = MechAttenBypass;
            entity.FpSecondaryRf = FpSecondaryRf;
            entity.SecondRFInput = rfPreselSecondInputSelected;
            entity.RFPreselected = rfPreselected;
            entity.FilterPath = rfPreselFilterPath;
            entity.AutoFeGainMode = autoFeGainMode;
            entity.AutoFeGain = autoFeGain;
            entity.IFType = ifType;
            entity.LowNoisePA = LowNoisePA;
            // The int is cast to the enum without a check, so -1 is kept and later written and
            // matched as -1.
            entity.SMixingMode = (UserSweepTypeEnum)SMixingMode;
            entity.SIFFrequency = SIFFrequency;
            return entity;
        }


        public override void Refresh()
        {
            Refresh(-1);
        }

        /// <summary>
        /// Discards the buffered edits for one file number, or for all with -1, so that later reads
        /// come from the database, then raises ItemChanged with no rows.
        /// </summary>
        public void Refresh(int calFileNumber)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    return;
                }

                Initialize();

                // No database read happens here; dropping the pending entries is what makes later
                // reads fall back to the stored values.
                RefreshMasterRowFromDb(calFileNumber);

                SendItemChanged(null, null);
            }
        }

        public override void Update()
        {
            Update(-1);
        }

        /// <summary>
        /// Writes buffered edits to the database, all of them for -1 or those of one file number,
        /// and then drops what was written. ItemChanged is not raised.
        /// </summary>
        public void Update(int calFileNumber)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    return;
                }

                Initialize();

                List<FlatnessParameters> tempList = new List<FlatnessParameters>();

                if (calFileNumber == -1)
                {
                    // Update Everything in the change file
                    foreach (ChangeTracker entry in m_PendingChanges.Values)
                    {
                        // Every pending tree is written first, and the dictionary is emptied
                        // afterwards by RefreshMasterRowFromDb, so it is not changed while being
                        // enumerated.
                        UpdateMasterRowAndChildren(entry);
                    }

                    // Now refresh from the DB
                    RefreshMasterRowFromDb(-1);
                }
                else
                {
                    // The key is rebuilt from the number, so nothing is written unless it decodes
                    // to the same settings used when the edit was made.
                    FlatnessParameters parameters = GetParametersForNumber(calFileNumber);

                    if (m_PendingChanges.ContainsKey(parameters))
                    {
                        UpdateMasterRowAndChildren(m_PendingChanges[parameters]);
                        m_PendingChanges.Remove(parameters);
                    }
                }

            }
        }

        /// <summary>
        /// Persists one pending tree: the settings row first according to its Type (Added is
        /// inserted, Changed is updated, Unmodified is skipped), then each value row the same way,
        /// and finally FlushByTableName for each table that was written.
        /// </summary>
        private void UpdateMasterRowAndChildren(ChangeTracker main)
        {
            bool updateMasterRow = false;
            bool updateValueRows = false;
            // The settings row is written before the value rows, whose ParentID carries its ID. A
            // settings row left Unmodified, as after value-only edits, is not written, and
            // rfflatness is not flushed.
            if (main.Type == ChangeTracker.ChangeType.Added)
            {
                m_Factory.DataConnection.Insert<RFFlatness>(main.MasterRow);
                updateMasterRow = true;
            }
            else if (main.Type == ChangeTracker.ChangeType.Changed)
            {
                m_Factory.DataConnection.Update<RFFlatness>(main.MasterRow);
                updateMasterRow = true;
            }

            // Update<RFFlatnessValue> finds the stored row by the composite key of ParentID and
            // Index.
            foreach (ChangeTracker entry in main.ValueRows)
            {
                if (entry.Type == ChangeTracker.ChangeType.Added)
                {
                    m_Factory.DataConnection.Insert<RFFlatnessValue>(entry.Row);
                    updateValueRows = true;
                }
                else if (entry.Type == ChangeTracker.ChangeType.Changed)
                {
                    m_Factory.DataConnection.Update<RFFlatnessValue>(entry.Row);
                    updateValueRows = true;
                }
            }

            if (updateMasterRow)
            {
                FlushByTableName("rfflatness");
            }
            if (updateValueRows)
            {
                FlushByTableName("rfflatnessvalues");
            }
        }


        /// <summary>
        /// Sets one value, buffered in m_PendingChanges. If the file has no pending tree yet, its
        /// stored settings row and all its values are loaded into one, or a new settings row is
        /// created when none matches, so later reads see a complete set. Raises ItemChanged with
        /// the settings row and the value row.
        /// </summary>
        public void SetFlatnessValue(int calFileNumber, int index, double value)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    return;
                }

                Initialize();

                FlatnessParameters parameters = GetParametersForNumber(calFileNumber);

                RFFlatnessValue matchingRow = null;
                RFFlatness currentRow = null;

                // First, check if there is a pending row available
                if (m_PendingChanges.ContainsKey(parameters))
                {
                    // The file already has a pending tree, so only the value row with this index
                    // is looked up in it.
                    currentRow = m_PendingChanges[parameters].MasterRow;
                    List<ChangeTracker> valueRows = m_PendingChanges[parameters].ValueRows;
                    var match = valueRows.Where(entry => entry.Row.Index == index);
                    if (match.Count() > 0)
                    {
                        ChangeTracker tracker = match.First();
                        matchingRow = tracker.Row;
                        // RFFlatness_Id is kept equal to ParentID on every value row touched here.
                        matchingRow.RFFlatness_Id = matchingRow.ParentID;
                        // Added rows stay Added so that Update still inserts them; only rows read
                        // from the database move to Changed.
                        if (tracker.Type == ChangeTracker.ChangeType.Unmodified)
                        {
                            tracker.Type = ChangeTracker.ChangeType.Changed;
                        }
                    }
                    else
                    {
                        // A new index gets a new value row under the pending settings row, to be
                        // inserted on Update.
                        matchingRow = new RFFlatnessValue() { Index = index, ParentID = currentRow.ID, RFFlatness_Id = currentRow.ID };
                        valueRows.Add(new ChangeTracker()
                        {
                            Row = matchingRow,
                            Type = ChangeTracker.ChangeType.Added
                        });
                    }
                }

                // No pending tree exists for these settings, so the stored settings row is looked
                // up, or a new one is created.
                if (matchingRow == null)
                {
                    currentRow = GetMasterRow(parameters, true);
                    if (currentRow == null)
                    {
                        // AddMasterRow also registers the Added pending tree that the new value
                        // row is appended to below.
                        currentRow = AddMasterRow(parameters);
                    }

                    else
                    {
                        // Add it to the pendingAdds list
                        m_PendingChanges[parameters] = new ChangeTracker()
                        {
                            MasterRow = currentRow,
                            Type = ChangeTracker.ChangeType.Unmodified,
                            ValueRows = new List<ChangeTracker>()
                        };

                        // All stored values of this settings row are copied into the pending tree,
                        // not only the one being set. Each is Unmodified except the row with this
                        // index, which becomes Changed.
                        List<RFFlatnessValue> matchingValues = m_Factory.DataConnection.GetTable<RFFlatnessValue>().Where(r => r.ParentID == currentRow.ID).ToList();

                        List<ChangeTracker> valueRows = m_PendingChanges[parameters].ValueRows;
                        foreach (RFFlatnessValue row in matchingValues)
                        {
                            bool match = false;
                            if (row.Index == index)
                            {
                                matchingRow = row;
                                match = true;
                                matchingRow.RFFlatness_Id = matchingRow.ParentID;
                            }
                            valueRows.Add(new ChangeTracker()
                            {
                                Row = row,
                                Type = match ? ChangeTracker.ChangeType.Changed : ChangeTracker.ChangeType.Unmodified
                            });
                        }
                    }
                    // Reached for a new settings row, or for an index that has no stored row.
                    if (matchingRow == null)
                    {
                        matchingRow = new RFFlatnessValue() { Index = index, ParentID = currentRow.ID, RFFlatness_Id = currentRow.ID };
                        m_PendingChanges[parameters].ValueRows.Add(new ChangeTracker()
                        {
                            Type = ChangeTracker.ChangeType.Added,
                            Row = matchingRow
                        });
                    }

                }

                // The value is set on the tracked row object itself, so the pending tree holds it
                // without another lookup.
                matchingRow.Value = value;
                SendItemChanged(currentRow, matchingRow);
            }
        }

        /// <summary>
        /// Sets values[0..endIndex-startIndex] at indexes startIndex..endIndex, so values needs at
        /// least endIndex - startIndex + 1 elements. Unlike SetFlatnessValue, it creates a missing
        /// settings row through GetMasterRow, reads only the stored values in the range, and raises
        /// no ItemChanged.
        /// </summary>
        public void SetFlatnessValueRange(int calFileNumber, int startIndex, int endIndex, double[] values)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    return;
                }

                Initialize();

                FlatnessParameters parameters = GetParametersForNumber(calFileNumber);
                // Without the returnNullIfNotFound flag, a settings row found neither pending nor
                // stored is created as a pending Added row.
                RFFlatness currentRow = GetMasterRow(parameters);


                List<RFFlatnessValue> matchingValues = new List<RFFlatnessValue>();
                List<int> matchingIndexes = new List<int>();

                // Get all UIDs in the DB in the specific range associated with this file.
                // Then update the values associated with them
                var dbResults = m_Factory.DataConnection.GetTable<RFFlatnessValue>().Where(r => r.Index >= startIndex && r.Index <= endIndex && r.RFFlatness_Id == currentRow.RFFlatness_Id);
                foreach (RFFlatnessValue val in dbResults)
                {
                    // Each stored row takes the element at its offset from startIndex; with
                    // startIndex 10, the row at index 11 takes values[1].
                    int valIndex = (val.Index - startIndex);
                    val.Value = values[valIndex];
                    matchingIndexes.Add(val.Index);
                    matchingValues.Add(val);
                }

                // Now, add any values that weren't already in the results
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    // Indexes with no stored row get new rows. With 10..12 and only 11 stored,
                    // rows for 10 and 12 are made from values[0] and values[2].
                    if (!matchingIndexes.Contains(i))
                    {
                        RFFlatnessValue addRow = new RFFlatnessValue();
                        addRow.Index = i;
                        addRow.Value = values[i - startIndex];
                        addRow.RFFlatness_Id = currentRow.RFFlatness_Id;
                        addRow.ParentID = currentRow.ID;
                        matchingValues.Add(addRow);
                    }
                }

                // Now update the pending change values
                ChangeTracker changeTracker;
                // Reuses the file's pending tree, or starts an Unmodified one around the settings
                // row so that Update writes only the value rows.
                if (m_PendingChanges.ContainsKey(parameters))
                {
                    changeTracker = m_PendingChanges[parameters];
                }
                else
                {
                    changeTracker = new ChangeTracker()
                    {
                        MasterRow = currentRow,
                        Type = ChangeTracker.ChangeType.Unmodified,
                        ValueRows = new List<ChangeTracker>()
                    };

                    m_PendingChanges[parameters] = changeTracker;
                }

                foreach (RFFlatnessValue row in matchingValues)
                {
                    // A row already tracked for this index keeps its object and takes the new
                    // value, and the row built above is dropped.
                    var match = changeTracker.ValueRows.Where(entry => entry.Row.Index == row.Index);
                    if (match.Count() > 0)
                    {
                        ChangeTracker existing = match.First();
                        existing.Row.Value = row.Value;
                        if (existing.Type == ChangeTracker.ChangeType.Unmodified)
                        {
                            existing.Type = ChangeTracker.ChangeType.Changed;
                        }
                    }
                    else
                    {
                        // Untracked rows are added as Changed if they came from the database,
                        // otherwise as Added.
                        ChangeTracker tracker = new ChangeTracker()
                        {
                            Row = row,
                            Type = matchingIndexes.Contains(row.Index) ? ChangeTracker.ChangeType.Changed : ChangeTracker.ChangeType.Added
                        };

                        changeTracker.ValueRows.Add(tracker);
                    }
                }
            }

        }


        /// <summary>
        /// Returns one value, preferring a pending row over the database. Returns NaN when direct
        /// access is off, no settings row exists, or the index does not match exactly one value
        /// row.
        /// </summary>
        public double GetValue(int fileNumber, int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                    return Double.NaN;

                FlatnessParameters parameters = GetParametersForNumber(fileNumber);

                if (m_PendingChanges.ContainsKey(parameters))
                {
                    var match = m_PendingChanges[parameters].ValueRows.Where(x => x.Row.Index == index).Select(x => x.Row.Value);
                    // A pending value is used only when exactly one tracked row has this index;
                    // otherwise the database is asked.
                    if (match.Count() == 1)
                    {
                        return match.First();
                    }
                }

                // With the flag set, a missing settings row gives null instead of being created,
                // so reading never adds pending entries.
                RFFlatness masterRow = GetMasterRow(parameters, true);
                IQueryable<double> matchingValue = null;

                // Monitor allows the thread that already holds the lock to enter it again, so this
                // inner lock does not block.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    if (masterRow != null)
                    {
                        // Value rows are matched here on RFFlatness_Id, while FlatnessEntityQuery
                        // matches on ParentID; AddMasterRow gives a settings row the same number
                        // for ID and RFFlatness_Id.
                        matchingValue = (from x in m_Factory.DataConnection.GetTable<RFFlatnessValue>()
                                         where x.Index == index && x.RFFlatness_Id == masterRow.RFFlatness_Id
                                         select x.Value);
                    }
                    // Count() and First() each run the query against the database.
                    if (matchingValue != null && matchingValue.Count() == 1)
                    {
                        return matchingValue.First();
                    }

                    return Double.NaN;
                }
            }
        }

        /// <summary>
        /// Returns all values of one settings combination ordered by index, with pending values
        /// laid over stored ones. The result is an empty list when nothing exists and null when
        /// direct access is off. Pending row objects may be returned as they are, so changing an
        /// element can change a buffered edit.
        /// </summary>
        public List<RFFlatnessValue> FlatnessEntityQuery(FlatnessParameters parameters)
        {
            if (m_NoDirectAccess)
                return null;

            var returnValue = new List<RFFlatnessValue>();

            // The lookup reads only MAttenValue, so the EAtten or SAtten value is copied into it
            // first; SAtten is copied second and wins when both flags are set.
            if (parameters.EAtten)
            {
                parameters.MAttenValue = parameters.EAttenValue;
            }

            if (parameters.SAtten)
            {
                parameters.MAttenValue = parameters.SAttenValue;
            }

            // First, get the query results. After that, override with any pending changes
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // A missing settings row is not created here.
                RFFlatness matchingRow = GetMasterRow(parameters, true);
                if (matchingRow != null)
                {
                    // Stored values are matched on ParentID against the settings row's ID.
                    returnValue = (from d in m_Factory.DataConnection.GetTable<RFFlatnessValue>() where d.ParentID == matchingRow.ID orderby d.Index select d).ToList<RFFlatnessValue>();
                }
            }

            // Pending values replace stored ones with the same index.
            if (m_PendingChanges.ContainsKey(parameters))
            {
                foreach (ChangeTracker tracker in m_PendingChanges[parameters].ValueRows)
                {
                    RFFlatnessValue row = tracker.Row;
                    var match = returnValue.Find(x => x.Index == row.Index);
                    if (match != null)
                    {
                        match.Value = row.Value;
                    }
                    else
                    {
                        // New pending indexes go before the first larger index, or at the end,
                        // which keeps the list sorted. With stored indexes 1, 2, 5, a pending 3 is
                        // inserted at position 2.
                        int insertBeforeIndex = returnValue.FindIndex(x => x.Index > row.Index);
                        if (insertBeforeIndex == -1)
                        {
                            insertBeforeIndex = returnValue.Count;
                        }
                        returnValue.Insert(insertBeforeIndex, row);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Sets values to -9999.0 directly in the database, for every file when fileNumber is -1 or
        /// for one file otherwise, and drops the matching pending edits. No Update call is
        /// involved.
        /// </summary>
        public void DefaultFile(int fileNumber = -1)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();

                if (m_NoDirectAccess)
                {
                    return;
                }

                if (fileNumber == -1)
                {
                    // Every row of rfflatnessvalues is changed in one statement, and all pending
                    // edits are discarded.
                    m_Factory.DataConnection.GetTable<RFFlatnessValue>().Update(row => new RFFlatnessValue() { Value = -9999.0 });
                    m_PendingChanges.Clear();
                    SendItemChanged(null, null);
                }
                else
                {
                    // Unlike the -1 case, a single number is checked, and numbers below 10000
                    // throw IndexOutOfRangeException.
                    if (fileNumber < 10000)
                        throw new IndexOutOfRangeException(string.Format("FileNumber {0} is not a valid flatness number", fileNumber));

                    // Load cal file name and atten value
                    FlatnessParameters parameters = GetParametersForNumber(fileNumber);
                    // If the settings row is found neither pending nor stored, nothing is reset
                    // and no event is raised.
                    var flatness = GetMasterRow(parameters, true);

                    if (flatness != null)
                    {
                        // Stored values are matched on RFFlatness_Id. The file's pending tree is
                        // removed afterwards, so any buffered edits to it are lost.
                        m_Factory.DataConnection.GetTable<RFFlatnessValue>().Where(r => r.RFFlatness_Id == flatness.RFFlatness_Id).Update(row => new RFFlatnessValue() { Value = -9999.0 });

                        SendItemChanged(flatness, null);

                        if (m_PendingChanges.ContainsKey(parameters))
                            m_PendingChanges.Remove(parameters);
                    }
                }
            }
        }
        #endregion

        #region Internal
        #region Virtual Methods
        /// <summary>
        /// Resolves once per instance, by name through reflection, the private methods stored in
        /// the inherited generic-method fields.
        /// </summary>
        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                // GetMethod returns null if one of these methods is renamed, and throws
                // AmbiguousMatchException if an overload with the same name is added.
                m_GetInternalTableGenericMethod = typeof(FlatnessCalFile).GetMethod("GetEntireTable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_NotifyAllGenericMethod = typeof(FlatnessCalFile).GetMethod("NotifyListeners", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_AddNewIndexesGenericMethod = typeof(FlatnessCalFile).GetMethod("AddIndices", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_CopyGenericMethod = typeof(FlatnessCalFile).GetMethod("CopyFromDb", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_Initialized = true;
            }
        }

        /// <summary>
        /// Reports whether ItemChanged has any subscriber.
        /// </summary>
        protected override bool ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        /// <summary>
        /// Clears every pending tree, whether Added, Changed or Unmodified.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingChanges.Clear();
        }

        // Methods for all calfile generics
        private void NotifyListeners()
        {
            // Tells subscribers that the whole file changed, without naming rows.
            SendItemChanged(null, null);
        }

        private object GetEntireTable()
        {
            return null;
        }

        private void AddIndices()
        {
        }
        #endregion

        /// <summary>
        /// Makes no database call. It only discards pending trees: all of them for -1, or the one
        /// for this number's settings.
        /// </summary>
        private void RefreshMasterRowFromDb(int calFileNumber)
        {
            if (calFileNumber == -1)
            {
                m_PendingChanges.Clear();
            }
            else
            {
                FlatnessParameters parameters = GetParametersForNumber(calFileNumber);
                if (m_PendingChanges.ContainsKey(parameters))
                {
                    m_PendingChanges.Remove(parameters);
                }
            }
        }

        /// <summary>
        /// Finds the settings row, checking pending trees first and then the database. When neither
        /// has it, the method returns null if returnNullIfNotFound is set, and otherwise creates
        /// the row through AddMasterRow, which also registers a pending Added tree.
        /// </summary>
        private RFFlatness GetMasterRow(FlatnessParameters parameters, bool returnNullIfNotFound = false)
        {
            RFFlatness current = null;
            if (m_PendingChanges.ContainsKey(parameters))
            {
                current = m_PendingChanges[parameters].MasterRow;
            }
            else
            {
                // A stored row found here is not put into m_PendingChanges; the editing methods do
                // that themselves.
                current = GetRFFlatness(m_Factory.DataConnection, parameters);
            }

            // Also need to check if there are any pending Adds
            if (current == null)
            {
                if (returnNullIfNotFound)
                {
                    current = null;
                }
                else
                {
                    current = AddMasterRow(parameters);
                }
            }

            return current;
        }


        /// <summary>
        /// Replaces the target data: both flatness tables are emptied, the table named FileName is
        /// read from fromDb and bulk-copied into the table of the same name, and all pending
        /// changes are discarded.
        /// </summary>
        private void CopyFromDb(DbConnection fromDb)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                m_Factory.DataConnection.GetTable<RFFlatness>().Delete();
                m_Factory.DataConnection.GetTable<RFFlatnessValue>().Delete();
                DbCommand CopyCommand = fromDb.CreateCommand();
                // The read can run for up to 240 seconds before the command times out.
                CopyCommand.CommandText = "SELECT * FROM " + this.FileName;
                CopyCommand.CommandTimeout = 240;

                using (DbDataReader quickCopyTable = CopyCommand.ExecuteReader())
                {
                    BaseCalFile.BulkCopyHelper BulkCopy = new BaseCalFile.BulkCopyHelper(m_Factory.ConnectionString);
                    try
                    {
                        BulkCopy.DestinationTableName = FileName;
                        BulkCopy.WriteToServer(quickCopyTable);
                    }
                    catch (Exception e)
                    {
                        // The caught exception is replaced by a plain Exception that holds its
                        // message after a line break.
                        throw new Exception("Error in Copy" + Environment.NewLine + e.Message);
                    }
                }

                // Clear all Pending Changes
                m_PendingChanges.Clear();
            }
        }

        /// <summary>
        /// Raises ItemChanged only when there is a subscriber.
        /// </summary>
        private void SendItemChanged(RFFlatness masterRow, RFFlatnessValue valueRow)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, new FlatnessCalFileChangedEventArgs(masterRow, valueRow));
            }
        }
        #endregion

        #region Privates

        private int? GetMaxIndex()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Largest ID in rfflatness, or null for an empty table, since SQL MAX over no rows
                // gives NULL and the projection is nullable.
                return m_Factory.DataConnection.GetTable<RFFlatness>().Select(d => d.ID).Max(d => (int?)d);
            }
        }

        private RFFlatness GetRFFlatnessOld(LinqToDB.Data.DataConnection source, FlatnessParameters parameters)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {

                var flatnesses = from d in source.GetTable<RFFlatness>()
                                 where d.Band == parameters.Band
                                 && d.AC == parameters.ACCoupling
                                 && d.AttenType == (parameters.SAtten ? "scnd" : (parameters.EAtten ? "elec" : "mech"))
                                 && d.AttenValue == parameters.MAttenValue
                                 && d.PA == parameters.Preamp
                                 && d.Preselector == parameters.Preselector
                                 && (d.LowBandSwitchOff == parameters.LowBandSwitchOff || ((parameters.LowBandSwitchOff == false) ? d.LowBandSwitchOff == null : false))
                                 && (d.SecondRfInput == parameters.SecondRFInput || ((parameters.SecondRFInput == false) ? d.SecondRfInput == null : false))
                                 && (d.RfPreselected == parameters.RFPreselected || ((parameters.RFPreselected == false) ? d.RfPreselected == null : false))
                                 && (d.FpSecondaryRf == parameters.FpSecondaryRf || ((parameters.FpSecondaryRf == false) ? d.FpSecondaryRf == null : false))
                                 && (d.MechAttenBypass == parameters.MechAttenBypass || ((parameters.MechAttenBypass == false) ? d.MechAttenBypass == null : false))
                                 && (d.PreselectorAbsent == parameters.PreselectorAbsent || ((parameters.PreselectorAbsent == false) ? d.PreselectorAbsent == null : false))
                                 && (d.FilterPath == parameters.FilterPath || ((parameters.FilterPath == 0) ? d.FilterPath == null : false))
                                 && (d.AutoFeGainMode == parameters.AutoFeGainMode || ((parameters.AutoFeGainMode == false) ? d.AutoFeGainMode == null : false))
                                 && (d.AutoFeGain == parameters.AutoFeGain || ((parameters.AutoFeGain == 0) ? d.AutoFeGain == null : false))
                                 && (d.IFType == parameters.IFTypeName || ((parameters.IFType == IFTypes.If250) ? d.IFType == null : false))
                                 && (d.LowNoisePA == parameters.LowNoisePA || ((parameters.LowNoisePA == false) ? d.LowNoisePA == null : false))
                                 && (d.SMixingMode == (int)parameters.SMixingMode || (((int)parameters.SMixingMode == -1) ? d.SMixingMode == null : false))
                                 && (d.SIFFrequency == parameters.SIFFrequency || (parameters.SIFFrequency == -1 ? d.SIFFrequency == null : false))
                                 select d;

                return flatnesses.FirstOrDefault<RFFlatness>();
            }
        }


        /// <summary>
        /// Matches on all file settings and takes the first match. An unset nullable flag matches
        /// either its default value or NULL.
        /// </summary>
        private RFFlatness GetRFFlatness(LinqToDB.Data.DataConnection source, FlatnessParameters parameters)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // For the nullable columns, the value that also accepts NULL is false for flags, 0
                // for FilterPath and AutoFeGain, If250 for IFType and -1 for SMixingMode and
                // SIFFrequency. The attenuator type is derived with SAtten taking precedence over
                // EAtten, and AttenValue is compared with MAttenValue only.
                var flatnesses = from d in source.GetTable<RFFlatness>()
                                 where d.Band == parameters.Band
                                 && d.AC == parameters.ACCoupling
                                 && d.AttenType == (parameters.SAtten ? "scnd" : (parameters.EAtten ? "elec" : "mech"))
                                 && d.AttenValue == parameters.MAttenValue
                                 && d.PA == parameters.Preamp
                                 && d.Preselector == parameters.Preselector
                                 && (d.LowBandSwitchOff == parameters.LowBandSwitchOff || ((parameters.LowBandSwitchOff == false) ? d.LowBandSwitchOff == null : false))
                                 && (d.SecondRfInput == parameters.SecondRFInput || ((parameters.SecondRFInput == false) ? d.SecondRfInput == null : false))
                                 && (d.RfPreselected == parameters.RFPreselected || ((parameters.RFPreselected == false) ? d.RfPreselected == null : false))
                                 && (d.FpSecondaryRf == parameters.FpSecondaryRf || ((parameters.FpSecondaryRf == false) ? d.FpSecondaryRf == null : false))
                                 && (d.MechAttenBypass == parameters.MechAttenBypass || ((parameters.MechAttenBypass == false) ? d.MechAttenBypass == null : false))
                                 && (d.PreselectorAbsent == parameters.PreselectorAbsent || ((parameters.PreselectorAbsent == false) ? d.PreselectorAbsent == null : false))
                                 && (d.FilterPath == parameters.FilterPath || ((parameters.FilterPath == 0) ? d.FilterPath == null : false))
                                 && (d.AutoFeGainMode == parameters.AutoFeGainMode || ((parameters.AutoFeGainMode == false) ? d.AutoFeGainMode == null : false))
                                 && (d.AutoFeGain == parameters.AutoFeGain || ((parameters.AutoFeGain == 0) ? d.AutoFeGain == null : false))
                                 && (d.IFType == parameters.IFTypeName || ((parameters.IFType == IFTypes.If250) ? d.IFType == null : false))
                                 && (d.LowNoisePA == parameters.LowNoisePA || ((parameters.LowNoisePA == false) ? d.LowNoisePA == null : false))
                                 && (d.SMixingMode == (int)parameters.SMixingMode || (((int)parameters.SMixingMode == -1) ? d.SMixingMode == null : false))
                                 && (d.SIFFrequency == parameters.SIFFrequency || (parameters.SIFFrequency == -1 ? d.SIFFrequency == null : false))
                                 select d;

                // No ORDER BY is given, so when several rows match, the database decides which one
                // comes first.
                return flatnesses.FirstOrDefault<RFFlatness>();
            }
        }

        /// <summary>
        /// Creates a settings row from the parameters and registers it as a pending Added tree with
        /// no values, written only on Update. IFType is stored as the enum name. It throws if a
        /// pending tree for these parameters already exists, so callers look there first.
        /// </summary>
        private RFFlatness AddMasterRow(FlatnessParameters param)
        {
            RFFlatness row = new RFFlatness()
            {
                AttenType = param.SAtten ? "scnd" : (param.EAtten ? "elec" : "mech"),
                Preselector = param.Preselector,
                PA = param.Preamp,
                AC = param.ACCoupling,
                Band = param.Band,
                AttenValue = param.MAttenValue,
                LowBandSwitchOff = param.LowBandSwitchOff,
                PreselectorAbsent = param.PreselectorAbsent,
                MechAttenBypass = param.MechAttenBypass,
                FpSecondaryRf = param.FpSecondaryRf,
                SecondRfInput = param.SecondRFInput,
                RfPreselected = param.RFPreselected,
                FilterPath = param.FilterPath,
                AutoFeGainMode = param.AutoFeGainMode,
                AutoFeGain = param.AutoFeGain,
                IFType = param.IFType.ToString(),
                LowNoisePA = param.LowNoisePA,
                SMixingMode = (int)param.SMixingMode,
                SIFFrequency = param.SIFFrequency
            };
            // ID and RFFlatness_Id get the same new number.
            row.ID = row.RFFlatness_Id = GetNextMasterRowIndex();
            if (m_PendingChanges.ContainsKey(param))
            {
                throw new Exception("RfFlatnessRow.AddMasterRow() - Attempting to add row that already exists");
            }
            m_PendingChanges[param] = new ChangeTracker()
            {
                MasterRow = row,
                Type = ChangeTracker.ChangeType.Added,
                ValueRows = new List<ChangeTracker>()
            };

            return row;
        }

        /// <summary>
        /// Next free settings-row ID: one above the larger of the stored maximum and the pending
        /// maximum, or 0 when both are empty. Example: a stored maximum of 41 with pending IDs 42
        /// and 43 gives 44.
        /// </summary>
        private int GetNextMasterRowIndex()
        {
            int currentMax = 0;
            var maxIndex = GetMaxIndex();
            if (maxIndex != null)
            {
                currentMax = ((int)maxIndex) + 1;
            }

            // Account for any pending changes that may be different
            var pendingIndexes = from rows in m_PendingChanges.Values
                                 select rows.MasterRow.ID;

            // Pending rows are counted too, so several settings rows created before an Update get
            // distinct IDs.
            if (pendingIndexes.Count() != 0)
            {
                currentMax = (currentMax >= pendingIndexes.Max() + 1 ? currentMax : (pendingIndexes.Max() + 1));
            }

            return currentMax;
        }

        /// <summary>
        /// Settings row of one cal file in table rfflatness. The nullable columns hold optional
        /// settings, and GetRFFlatness matches NULL there as the default value.
        /// </summary>
        [LinqToDB.Mapping.Table("rfflatness")]
        public class RFFlatness
        {
            [Column]
            [NotNull]
            public string AttenType { get; set; }
            [Column]
            [NotNull]
            public bool Preselector { get; set; }
            [Column]
            [NotNull]
            public bool PA { get; set; }
            /// <summary>
            /// Primary key used by Update&lt;RFFlatness&gt;; AddMasterRow sets RFFlatness_Id to the
            /// same value.
            /// </summary>
            [PrimaryKey]
            [NotNull]
            public int ID { get; set; }
            [Column]
            [NotNull]
            public bool AC { get; set; }
            [Column]
            [NotNull]
            public int Band { get; set; }
            [Column]
            [NotNull]
            public int AttenValue { get; set; }
            /// <summary>
            /// Value rows are linked to this through their own RFFlatness_Id in GetValue,
            /// SetFlatnessValueRange and DefaultFile.
            /// </summary>
            [Column]
            [NotNull]
            public int RFFlatness_Id { get; set; }
            [Column, Nullable]
            public bool? LowBandSwitchOff { get; set; }
            /// <summary>
            /// The column name preselectorAbsent is given explicitly here.
            /// </summary>
            [Column(Name = "preselectorAbsent"), Nullable]
            public bool? PreselectorAbsent { get; set; }
            [Column, Nullable]
            public bool? MechAttenBypass { get; set; }
            [Column, Nullable]
            public bool? FpSecondaryRf { get; set; }
            [Column, Nullable]
            public bool? SecondRfInput { get; set; }
            [Column, Nullable]
            public bool? RfPreselected { get; set; }
            [Column, Nullable]
            public int? FilterPath { get; set; }
            [Column, Nullable]
            public bool? AutoFeGainMode { get; set; }
            [Column, Nullable]
            public int? AutoFeGain { get; set; }
            [Column, Nullable]
            public string IFType { get; set; }
            [Column, Nullable]
            public bool? LowNoisePA { get; set; }
            [Column, Nullable]
            public int? SMixingMode { get; set; }
            [Column, Nullable]
            public int? SIFFrequency { get; set; }

        }

        /// <summary>
        /// One value of a cal file in table rfflatnessvalues, keyed by ParentID and Index together.
        /// </summary>
        [LinqToDB.Mapping.Table("rfflatnessvalues")]
        public class RFFlatnessValue
        {
            [PrimaryKey(1)]
            [NotNull]
            public int ParentID { get; set; }
            [PrimaryKey(2)]
            [NotNull]
            public int Index { get; set; }
            [Column]
            [NotNull]
            public double Value { get; set; }
            /// <summary>
            /// Kept equal to ParentID wherever this class creates or edits a value row.
            /// </summary>
            [Column]
            [NotNull]
            public int RFFlatness_Id { get; set; }

        }

        /// <summary>
        /// Used at two levels: a file-level tracker uses MasterRow and ValueRows, and each
        /// value-level tracker in ValueRows uses Row. Type tells UpdateMasterRowAndChildren whether
        /// to insert, update or skip the row it describes.
        /// </summary>
        public class ChangeTracker
        {
            public enum ChangeType
            {
                Added,
                Changed,
                Unmodified
            }
            public ChangeType Type;
            public RFFlatness MasterRow;
            public List<ChangeTracker> ValueRows;
            public RFFlatnessValue Row;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Signature of ItemChanged; e carries the settings row and value row passed to
        /// SendItemChanged.
        /// </summary>
        public delegate void ItemChangedEventHandler(object sender, FlatnessCalFileChangedEventArgs e);

        #endregion

    }
    #endregion
}
