/*
 * Registers flatness calibration pieces and later loads the stored correction data that matches a
 * given signal-path setup into correction vectors. Instances read text settings (reference and
 * relative attenuation ranges, coupling and port lists) and IF path entries, turn each into a
 * FlatnessParameters copy tagged with a flatness type, and add it to one static list shared by
 * every instance. ConfigureRFFlatnessCompensation then walks that list, picks the entries that
 * match the requested parameters per type, fetches their data through an LRU cache, trims it to
 * the relevant band and appends it to the caller's vectors. BuildFlatnessPieces must therefore run
 * before compensation is configured. RFFlatnessCorrectionKey is a separate value-style key over a
 * full set of flatness-affecting settings.
 */
using System;
using System.Collections.Generic;
using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Linq;


namespace HADS
{
    /// <summary>
    /// Instance state only holds the configuration text; the pieces it produces and the fetched
    /// data live in static members, so every instance and every caller share them.
    /// </summary>
    public class FlatnessPieces
    {
        #region Members
        /// <summary>
        /// Registered pieces from all instances, kept without duplicates by AddFlatnessParameter
        /// and scanned in insertion order by ConfigureRFFlatnessCompensation.
        /// </summary>
        private static List<FlatnessParameters> m_FlatnessParameters = new List<FlatnessParameters>();

        /// <summary>
        /// Maps piece parameters to the data fetched for them, holding up to MAX_CACHE_SIZE
        /// entries; a null fetch result is cached like any other.
        /// </summary>
        private static LruCache<FlatnessParameters, List<CorrectionCoefficient>> m_FlatnessDataCache = new LruCache<FlatnessParameters, List<CorrectionCoefficient>>(MAX_CACHE_SIZE);

        /// <summary>
        /// Attenuation range in the form read by ParsePath, such as "0~20:10"; the relative range
        /// below uses the same form.
        /// </summary>
        protected string m_sRefs;
        protected string m_sRels;
        /// <summary>
        /// Pipe-separated "name=value" entries such as "AC=10|DC=0"; the port list uses the same
        /// form with port names.
        /// </summary>
        protected string m_sCouplings;
        protected string m_sPorts;
        /// <summary>
        /// IF paths, each turned into one IFPATH piece; a null list or a null PathList adds no IF
        /// pieces.
        /// </summary>
        protected IFPathList m_IfPaths;

        /// <summary>
        /// A const is a compile-time value, so the cache initializer above can use it although it
        /// is declared later.
        /// </summary>
        private const int MAX_CACHE_SIZE = 100;
        #endregion Members

        #region Properties
        public string References
        {
            get { return m_sRefs; }
            set { m_sRefs = value; }
        }

        public string Relatives
        {
            get { return m_sRels; }
            set { m_sRels = value; }
        }

        public string Ports
        {
            get { return m_sPorts; }
            set { m_sPorts = value; }
        }

        public string Couplings
        {
            get { return m_sCouplings; }
            set { m_sCouplings = value; }
        }

        public IFPathList IFPaths
        {
            get { return m_IfPaths; }
            set { m_IfPaths = value; }
        }
        #endregion Properties

        #region CreatePieces - refs ,rels, ports, couplings

        /// <summary>
        /// Each non-null setting is expanded into pieces in a fixed order: references, relatives,
        /// couplings, ports, then IF paths. A malformed number in any setting makes Convert.ToInt32
        /// throw, and the pieces already added before that point stay registered.
        /// </summary>
        public virtual void BuildFlatnessPieces(FlatnessParameters parameters)
        {
            if (m_sRefs != null)
            {
                int numRecs = 1;
                int[] sRefPath = ParsePath(m_sRefs);

                // The count includes the start value, and integer division truncates: "0~25:10"
                // parses to [0,25,10], giving 1 + 25/10 = 3 pieces at 0, 10 and 20. A zero step,
                // as from a plain "10", gives one piece at the start value.
                if (sRefPath[2] != 0)
                {
                    numRecs += (sRefPath[1] - sRefPath[0]) / sRefPath[2];
                }

                for (int i = 0; i < numRecs; i++)
                {
                    int nRefAttenValue = Convert.ToInt32(sRefPath[0] + sRefPath[2] * i);
                    BuildReferencePieces(parameters, nRefAttenValue);
                }
            }

            if (m_sRels != null)
            {
                int numRecs = 1;
                int[] sRelPath = ParsePath(m_sRels);

                if (sRelPath[2] != 0)
                {
                    numRecs += (sRelPath[1] - sRelPath[0]) / sRelPath[2];
                }

                for (int i = 0; i < numRecs; i++)
                {
                    int nAttenValue = Convert.ToInt32(sRelPath[0] + sRelPath[2] * i);
                    BuildRelativePieces(parameters, nAttenValue);
                }
            }

            if (m_sCouplings != null)
            {
                // Splitting "AC=10|DC=0" gives "AC=10" and "DC=0", which become two coupling
                // pieces with attenuation values 10 and 0.
                string[] sCouplingList = m_sCouplings.Split("|".ToCharArray());
                int size = sCouplingList.Length;

                for (int i = 0; i < size; i++)
                {
                    int valStart = sCouplingList[i].IndexOf('=');
                    // Entries without '=' are skipped, including the empty entry a trailing '|'
                    // produces.
                    if (valStart != -1)
                    {
                        string sCoupling = sCouplingList[i].Substring(0, valStart);
                        int nAttenValue = Convert.ToInt32(sCouplingList[i].Substring(valStart + 1));
                        BuildCouplingPieces(parameters, nAttenValue, sCoupling);
                    }
                }
            }

            if (m_sPorts != null)
            {
                string[] sPortList = m_sPorts.Split("|".ToCharArray());
                int size = sPortList.Length;

                for (int i = 0; i < size; i++)
                {
                    int valStart = sPortList[i].IndexOf('=');
                    if (valStart != -1)
                    {
                        string sPort = sPortList[i].Substring(0, valStart);
                        int nAttenValue = Convert.ToInt32(sPortList[i].Substring(valStart + 1));
                        BuildPortPieces(parameters, nAttenValue, sPort);
                    }
                }
            }
            if (m_IfPaths != null && m_IfPaths.PathList != null)
            {
                foreach (FlatnessIFPath ifPath in m_IfPaths.PathList)
                {
                    BuildIFPiece(parameters, ifPath);
                }
            }
        }

        /// <summary>
        /// Derives one variant of the requested parameters per piece type, then compares every
        /// registered piece with the variant for its type and loads the data of each match into
        /// that type's vector. The vectors are filled in place and keep whatever was already
        /// loaded; AddCorrectionFactor skips parameters a vector already holds.
        /// </summary>
        public static void ConfigureRFFlatnessCompensation(FlatnessParameters parameters,
            CorrectionVector theFlatness, FreqRespBand refBand, FreqRespBand currentBand,
            CorrectionVector.CorrectionVectorComponents refCalFileVector,
            CorrectionVector.CorrectionVectorComponents relCalFileVector,
            CorrectionVector.CorrectionVectorComponents secondaryRefCalFileVector,
            CorrectionVector.CorrectionVectorComponents secondaryRelCalFileVector,
            CorrectionVector.CorrectionVectorComponents couplingCalFileVector,
            CorrectionVector.CorrectionVectorComponents portCalFileVector,
            CorrectionVector.CorrectionVectorComponents IFCalFileVector)
        {
            FlatnessParameters refParams = new FlatnessParameters(parameters); 
            FlatnessParameters relParams = new FlatnessParameters(parameters);   
            FlatnessParameters ifPathParams = new FlatnessParameters(parameters); 
            FlatnessParameters couplingParams = new FlatnessParameters(parameters);

            // Relative pieces with external attenuation are stored with EAtten cleared and the
            // preselector set by BuildRelativePieces, so the relative variant is given the same
            // substitution.
            if (parameters.EAtten)
            {
                relParams.EAtten = false;
                relParams.Preselector = true;
                refParams.Preselector = false;
            }

            relParams.SAtten = false;
            relParams.SMixingMode = UserSweepTypeEnum.Undefined;
            relParams.SIFFrequency = -1;

            refParams.SAtten = false;
            refParams.SMixingMode = UserSweepTypeEnum.Undefined;
            refParams.SIFFrequency = -1;

            couplingParams.SMixingMode = UserSweepTypeEnum.Undefined;
            couplingParams.SIFFrequency = -1;

            FlatnessParameters secondaryRelParams = null;
            FlatnessParameters secondaryRefParams = null;

            // The secondary variants exist only in this mode; they stay null otherwise, which
            // disables both secondary checks in the loop.
            if (parameters.SAtten) //low band is in loopback FE mode
            {
                secondaryRelParams = new FlatnessParameters(parameters); 
                secondaryRefParams = new FlatnessParameters(parameters);
                // refParams and relParams with primary (high / RF) RF input set to
                // how it will be when loopback FE mode is used on the secondary signal source
                secondaryRelParams.EAtten = false;
                secondaryRelParams.Preselector = false;
                secondaryRelParams.LowNoisePA = false;
                secondaryRelParams.LowBandSwitchOff = false;
                secondaryRelParams.Preamp = false;
                secondaryRelParams.MechAttenBypass = false;
                secondaryRelParams.IFType = IFTypes.Primary;
                secondaryRelParams.FpSecondaryRf = false;
                secondaryRefParams.EAtten = false;
                secondaryRefParams.Preselector = false;
                secondaryRefParams.LowNoisePA = false;
                secondaryRefParams.LowBandSwitchOff = false;
                secondaryRefParams.Preamp = false;
                secondaryRefParams.MechAttenBypass = false;
                secondaryRefParams.IFType = IFTypes.Primary;
                secondaryRefParams.FpSecondaryRf = false;
                // In this mode the primary variants are also compared with the secondary RF flag
                // cleared.
                refParams.FpSecondaryRf = false;
                relParams.FpSecondaryRf = false;
            }

            refParams.IFType = IFTypes.Primary;
            relParams.IFType = IFTypes.Primary;
            // IFPATH matches load data for this fixed variant rather than for the matching piece,
            // with coupling, preselector, external, secondary attenuation and preamp off and
            // mechanical attenuation set to 10.
            ifPathParams.ACCoupling = false;
            ifPathParams.Preselector = false;
            ifPathParams.MAttenValue = 10;
            ifPathParams.SAtten = false;
            ifPathParams.EAtten = false;
            ifPathParams.Preamp = false;

            // The list may hold pieces of any type; the switch routes each to its own matching
            // rule and target vector, and types outside these five cases are ignored.
            for (int i = 0; i < m_FlatnessParameters.Count; i++)
            {
                FlatnessParameters test = m_FlatnessParameters[i];
                switch (test.FlatnessType)
                {
                    case (int)PelraRel.Physics.FlatnessType.REFERENCE:
                        if (test.MajorEquals(refParams))
                        {
                            if (!test.AutoFeGainMode)
                            {
                                // With external attenuation, the external values must be equal.
                                // Without external or secondary attenuation, mechanical values
                                // must be equal unless either side is 99; for example a piece at
                                // 99 matches a request at 20, while 10 against 20 does not.
                                if ((test.EAtten 
                                    && test.EAttenValue == parameters.EAttenValue) 
                                    || (!test.EAtten && !test.SAtten && 
                                    ((test.MAttenValue == 99 
                                    || parameters.MAttenValue == 99) 
                                    || test.MAttenValue == parameters.MAttenValue)))
                                {
                                    AddCorrectionFactor(test, refBand, currentBand, refCalFileVector);
                                }
                            }
                            else
                            {
                                // In automatic FE gain mode, only the gain value is compared and
                                // the attenuation checks above are not applied.
                                if (test.AutoFeGain == parameters.AutoFeGain)
                                {
                                    AddCorrectionFactor(test, refBand, currentBand, refCalFileVector);
                                }
                            }
                        }

                        // A secondary reference piece is loaded only when either side's secondary
                        // attenuation value is 99.
                        if (secondaryRefParams != null && test.MajorEquals(secondaryRefParams))
                        {
                            if (test.SAttenValue == 99 || parameters.SAttenValue == 99)
                            {
                                AddCorrectionFactor(test, refBand, currentBand, secondaryRefCalFileVector);
                            }
                        }
                        break;
                    case (int)PelraRel.Physics.FlatnessType.RELATIVE:
                        // Relative pieces need an exact mechanical attenuation match; secondary
                        // relative pieces need an exact secondary attenuation match.
                        if (test.MajorEquals(relParams) && test.MAttenValue == parameters.MAttenValue)
                        {
                            AddCorrectionFactor(test, refBand, currentBand, relCalFileVector);
                        }

                        if (secondaryRelParams != null && test.MajorEquals(secondaryRelParams) && test.SAttenValue == parameters.SAttenValue)
                        {
                            AddCorrectionFactor(test, refBand, currentBand, secondaryRelCalFileVector);
                        }
                        break;
                    // Port pieces are checked against the relative variant, plus an exact port
                    // match.
                    case (int)PelraRel.Physics.FlatnessType.PORT:
                        if (test.MajorEquals(relParams) && test.Port == parameters.Port)
                        {

                            AddCorrectionFactor(test, refBand, currentBand, portCalFileVector);
                        }
                        break;
                    case (int)PelraRel.Physics.FlatnessType.COUPLING:
                        if (test.MajorEquals(couplingParams) && test.ACCoupling == parameters.ACCoupling)
                        {
                            AddCorrectionFactor(test, refBand, currentBand, couplingCalFileVector);
                        }
                        break;
                    // The match is tested against the unmodified request, but the data loaded is
                    // that of ifPathParams.
                    case (int)PelraRel.Physics.FlatnessType.IFPATH:
                        if (test.MajorEquals(parameters))
                        {
                            AddCorrectionFactor(ifPathParams, refBand, currentBand, IFCalFileVector);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only the fetched data is dropped; registered pieces stay, so the next configuration
        /// fetches again through GetFlatnessPiece.
        /// </summary>
        public static void ClearFlatnessCache()
        {
            m_FlatnessDataCache.Clear();
        }

        /// <summary>
        /// Returns a trimmed copy of tempVector and trims the end of RefVector in place. By
        /// default, leading copy points not in tempBand's mixing band and trailing RefVector points
        /// not in refBand's mixing band are removed. With limitPointsBasedOnBandFreqs, points are
        /// cut at tempBand.Start and refBand.Stop instead, and a point that straddles the edge is
        /// moved onto it with an interpolated correction.
        /// </summary>
        internal static List<CorrectionCoefficient> TrimFlatnessData(CorrectionVector.CorrectionVectorComponents RefVector,
            FreqRespBand refBand, List<CorrectionCoefficient> tempVector,
            FreqRespBand tempBand, bool limitPointsBasedOnBandFreqs = false)
        {
            bool bLow = true;
            int lastEntryIndex;
            FreqRespUtility freqRespInstance = FreqRespUtility.Instance;
            List<CorrectionCoefficient> rtrnVal = new List<CorrectionCoefficient>(tempVector.Count);
            // Each coefficient is copied through its copy constructor before trimming, so the trim
            // below edits and removes copies, not the entries in tempVector.
            tempVector.ForEach(t => rtrnVal.Add(new CorrectionCoefficient(t)));

            // With an empty target vector nothing is trimmed and the full copy is returned.
            if(RefVector.Count == 0)
            {
                return rtrnVal;
            }
            bLow = true;
            int ref_band = (int)tempBand.MixingBand;

            // The loop never drops below one point, so a copy whose points are all out of band
            // keeps its last point.
            while (bLow && rtrnVal.Count >= 2)
            {
                if(limitPointsBasedOnBandFreqs)
                {

                    double startFreq = rtrnVal[0].Frequency;
                    double nextFreq = rtrnVal[1].Frequency;

                    if (startFreq >= tempBand.Start)
                    {
                        bLow = false; //stop checking at the bottom
                    }
                    else if (startFreq < tempBand.Start && nextFreq > tempBand.Start)
                    {
                        // For points at 90 and 110 with the band starting at 100, the first point
                        // gets a correction interpolated at 100 and its frequency becomes 100, and
                        // trimming stops.
                        rtrnVal[0].Correction = freqRespInstance.GetInterpolatedValue(nextFreq, startFreq, rtrnVal[1].Correction, rtrnVal[0].Correction, tempBand.Start);
                        rtrnVal[0].Frequency = tempBand.Start;
                        bLow = false;
                    }
                    else
                    {
                        rtrnVal.RemoveAt(0);
                    }
                }
                else
                {
                    // In band mode, leading points are dropped until the first point's band equals
                    // the mixing band of tempBand.
                    if (rtrnVal[0].Band == ref_band)
                    {
                        bLow = false; //stop checking at the bottom
                    }
                    else
                    {
                        rtrnVal.RemoveAt(0);
                    }
                }
            }

            bLow = true;
            ref_band = (int)refBand.MixingBand;
            // This loop edits the caller's vector: trailing points outside refBand are removed or
            // clamped before the new data is appended to it.
            while (bLow && RefVector.Count >= 2)
            {
                lastEntryIndex = RefVector.Count - 1;

                if (limitPointsBasedOnBandFreqs)
                {

                    double lastFreq = RefVector[lastEntryIndex].Frequency;
                    double prevFreq = RefVector[lastEntryIndex - 1].Frequency;

                    if (lastFreq <= refBand.Stop)
                    {
                        bLow = false; //stop checking at the bottom
                    }
                    else if (lastFreq > refBand.Stop && prevFreq < refBand.Stop)
                    {
                        RefVector[lastEntryIndex].Correction = freqRespInstance.GetInterpolatedValue(lastFreq, prevFreq, RefVector[lastEntryIndex].Correction, RefVector[lastEntryIndex - 1].Correction, refBand.Stop);
                        RefVector[lastEntryIndex].Frequency = refBand.Stop;
                        bLow = false;
                    }
                    else
                    {
                        RefVector.RemoveAt(lastEntryIndex);
                    }
                }
                else
                {
                    if (RefVector[lastEntryIndex].Band == ref_band)
                    {
                        bLow = false; //stop checking at the bottom
                    }
                    else
                    {
                        RefVector.RemoveAt(lastEntryIndex);
                    }
                }
            }

            // bLow is still true here only when RefVector had fewer than two points or was trimmed
            // down to one without reaching an in-band end point.
            if (bLow) //Trimmed to only have 1 point
            {
                //Figure out if its the same
                //Get the ref data, in this case (testVector)
                //and if its NOT the same, then DON'T subtract out this data
                if (rtrnVal.Count == 1 && RefVector.Count == 1)
                {
                    // When both sides are down to one point and compare equal with ==, the
                    // returned copy is emptied.
                    if (rtrnVal[0] == RefVector[0])
                    {
                        rtrnVal.RemoveAt(0);
                    }
                }
            }
            return rtrnVal;
        }


        /// <summary>
        /// Checks frequencies, not corrections: a list whose points all sit at frequency 0.0 counts
        /// as zero, and an empty list returns false.
        /// </summary>
        public static bool VectorIsNonZero(List<CorrectionCoefficient> theVector)
        {
            for (int i = 0; i < theVector.Count; i++)
            {
                if (theVector[i].Frequency != 0.0) return true;
            }
            return false;
        }


        /// <summary>
        /// Returns [start, stop, step], each defaulting to 0: "0~20:10" gives [0,20,10], "15" gives
        /// [15,0,0] and null gives [0,0,0].
        /// </summary>
        protected  int[] ParsePath(string arg)
        {
            int[] sPath = new int[3];
            for (int i = 0; i < 3; i++)
                sPath[i] = 0;

            if (arg != null)
            {
                int valStart = arg.IndexOf('~');
                int valEnd = arg.IndexOf(':');
                if (valStart != -1)
                {
                    sPath[0] = Convert.ToInt32(arg.Substring(0, valStart));
                    if (valEnd != -1)
                    {
                        sPath[1] = Convert.ToInt32(arg.Substring(valStart + 1, valEnd - valStart - 1));
                        sPath[2] = Convert.ToInt32(arg.Substring(valEnd + 1));
                    }
                    else
                        sPath[2] = Convert.ToInt32(arg.Substring(valStart + 1));
                }
                else
                    sPath[0] = Convert.ToInt32(arg);
            }
            return sPath;
        }

        /// <summary>
        /// Stores the attenuation value in exactly one field, chosen in order: FE gain when
        /// automatic FE gain mode is on, else mechanical when neither external nor secondary
        /// attenuation is on, else external when only it is on, else secondary.
        /// </summary>
        protected virtual void BuildReferencePieces(FlatnessParameters parameters, int refAttenValue)
        {
            FlatnessParameters refParms = new FlatnessParameters(parameters);
            refParms.FlatnessType = (int)PelraRel.Physics.FlatnessType.REFERENCE;

            if (parameters.AutoFeGainMode)
            {
                refParms.AutoFeGain = refAttenValue;
			}
            // we don't want external and secondary rf path attenuators engaged for the reference piece
            else if (!parameters.EAtten && !parameters.SAtten)
            {
                refParms.MAttenValue = refAttenValue;
            }
            else if (!parameters.SAtten)
            {
                refParms.EAttenValue = refAttenValue;
            }
            else
            {
                refParms.SAttenValue = refAttenValue;
            }

            AddFlatnessParameter(refParms);
        }

        /// <summary>
        /// Uses the same substitution for external attenuation as the relative variant in
        /// ConfigureRFFlatnessCompensation; with secondary attenuation the value moves to
        /// SAttenValue and mechanical attenuation is set to 0.
        /// </summary>
        protected virtual void BuildRelativePieces(FlatnessParameters parameters, int attenValue)
        {
            FlatnessParameters relParms = new FlatnessParameters(parameters);
            relParms.FlatnessType = (int)PelraRel.Physics.FlatnessType.RELATIVE;
            relParms.MAttenValue = attenValue;
            if(relParms.EAtten)
            {
                relParms.EAtten = false;
                relParms.Preselector = true;
            }
            if (relParms.SAtten)
            {
                relParms.MAttenValue = 0;
                relParms.SAttenValue = attenValue;
            }
            AddFlatnessParameter(relParms);
        }

        /// <summary>
        /// The value goes to external attenuation when the request uses it, otherwise to mechanical
        /// attenuation. Names other than AC or DC (in any letter case) only write a debug message,
        /// and the piece is still added with the coupling copied from the request.
        /// </summary>
        protected virtual void BuildCouplingPieces(FlatnessParameters parameters, int attenValue, string sCoupling)
        {
            FlatnessParameters couplingParms = new FlatnessParameters(parameters);
            couplingParms.FlatnessType = (int)PelraRel.Physics.FlatnessType.COUPLING;
            if (!parameters.EAtten) couplingParms.MAttenValue = attenValue;
            else couplingParms.EAttenValue = attenValue;

            if (string.Compare(sCoupling, "AC", true) == 0) couplingParms.ACCoupling = true;
            else if (string.Compare(sCoupling, "DC", true) == 0) couplingParms.ACCoupling = false;
            else System.Diagnostics.Debug.WriteLine("Error: Coupling is not supported");

            AddFlatnessParameter(couplingParms);
        }

        /// <summary>
        /// An unknown port name keeps the port copied from the request and the piece is still
        /// added, after a debug message.
        /// </summary>
        protected virtual void BuildPortPieces(FlatnessParameters parameters, int attenValue, string sPort)
        {
            FlatnessParameters portParms = new FlatnessParameters(parameters);
            portParms.FlatnessType = (int)PelraRel.Physics.FlatnessType.PORT;
            portParms.EAtten = false;
            portParms.MAttenValue = attenValue;

            if (string.Compare(sPort, "RFInput1", true) == 0) portParms.Port = PelraRel.Physics.SignalInput.RFInput1;
            else if (string.Compare(sPort, "RFInputOutput2", true) == 0) portParms.Port = PelraRel.Physics.SignalInput.RFInputOutput2;
            else System.Diagnostics.Debug.WriteLine("Error: Port is not supported");
            AddFlatnessParameter(portParms);
        }

        protected virtual void BuildIFPiece(FlatnessParameters parameters, FlatnessIFPath ifPath)
        {
            FlatnessParameters ifParms = new FlatnessParameters(parameters);
            ifParms.MAttenValue = ifPath.MAtten;
            ifParms.FlatnessType = (int)PelraRel.Physics.FlatnessType.IFPATH;
            // Enum.Parse is case-sensitive here; any failure, including a null name, records
            // construction error 33 and the piece is not added.
            try
            {
                ifParms.IFType = (IFTypes)Enum.Parse(typeof(IFTypes), ifPath.Name);
                AddFlatnessParameter(ifParms);
            }
            catch
            {
                HadsErrorBuilder.Instance.insertConstructionError(33, "Flatness Piece Error", "Can't parse " + ifPath.Name, "") ;
            }
        }

        /// <summary>
        /// Contains uses the equality FlatnessParameters defines, so a second piece equal to one
        /// already registered is dropped and the first keeps its place in the scan order.
        /// </summary>
        protected void AddFlatnessParameter(FlatnessParameters parameters)
        {
            if(!m_FlatnessParameters.Contains(parameters))
            {
                m_FlatnessParameters.Add(parameters);
            }
        }
        #endregion CreatePieces

        protected static List<CorrectionCoefficient> GetFlatnessPiece(FlatnessParameters parameters)
        {
            return CompensatorHw.GetFlatnessData(parameters);
        }

        /// <summary>
        /// Nothing happens when the vector already holds data for these parameters. Otherwise data
        /// comes from the cache or, on a miss, from GetFlatnessPiece and is cached. Null or
        /// all-zero-frequency data adds nothing; other data is trimmed against the vector, which
        /// also trims the vector's end, and appended together with its parameters.
        /// </summary>
        internal static void AddCorrectionFactor(FlatnessParameters parameters,
            FreqRespBand refBand, FreqRespBand currentBand, 
            CorrectionVector.CorrectionVectorComponents refVector)
        {
            if(refVector.IsParametersLoaded(parameters))
            {
                return;
            }

            List<CorrectionCoefficient> refData = new List<CorrectionCoefficient>();

            // TryGetValue replaces the empty list created above, which only serves as the out
            // target.
            if(!m_FlatnessDataCache.TryGetValue(parameters, out refData))
            {
                refData = GetFlatnessPiece(parameters);
                m_FlatnessDataCache.Add(parameters, refData);
            }

            if (refData != null && VectorIsNonZero(refData))
            {
                refVector.AddCalFileEntries(TrimFlatnessData(refVector, refBand, refData, currentBand), parameters);
            }
        }
        #region Constructors
        #endregion Constructors
    }

    /// <summary>
    /// The XmlElement attribute serializes each path as an IFPath element directly inside the
    /// parent element, with no wrapping list element.
    /// </summary>
    public class IFPathList
    {
        [System.Xml.Serialization.XmlElement("IFPath")]
        public List<FlatnessIFPath> PathList = new List<FlatnessIFPath>();
    }

    public class FlatnessIFPath
    {
        /// <summary>
        /// Used as the mechanical attenuation value of the IF piece; Name must be an exact IFTypes
        /// member name.
        /// </summary>
        public int MAtten { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Holds a snapshot of the settings that affect RF flatness correction, so two configurations
    /// can be compared or used as a hash key.
    /// </summary>
    public class RFFlatnessCorrectionKey : IEquatable<RFFlatnessCorrectionKey>
    {
        #region Private Members
        //Flatness Hashing
        protected bool m_EAtten;
        protected int m_EAttenValue;
        protected int m_MAttenValue;
        protected bool m_Coupling;
        protected bool m_Preamp;
        /// <summary>
        /// Replaced by the band's mixing band in the constructor.
        /// </summary>
        protected MixFreqBandRouteSelectEnum m_band = MixFreqBandRouteSelectEnum.RFBand0;
        protected PelraRel.Physics.SignalInput m_Port = default(PelraRel.Physics.SignalInput);
        protected bool m_Presel;
        protected bool m_PreselectorAbsent;
        protected bool m_LowBandSwitchOff;
        protected bool m_MechAttenBypass;
        protected bool m_FpSecondary;
        protected bool m_AutoFeGainMode;

        protected int m_AutoFeGain;
        protected bool m_RFIOLoopbackCorrections;
        protected IFTypes m_IFType;
        protected bool m_LowNoisePA;

        // split flatness and loopback FE flatness for RPAs
        protected bool m_SAtten;
        protected int m_SAttenValue;
        protected UserSweepTypeEnum m_SMixingMode;
        protected int m_SIFFrequency;

        // Slope Correction for band/frequency dependent (absolute) gain drift
        protected double m_slopeCorr;
        protected double m_slopeRefTemp;

        // Slope Correction for Harmonic Band dependent system gain drift
        protected double m_currentSystemGainTemp;
        protected double m_refSystGainTemp;

        protected double m_systGainTempSlope;
        protected double m_refSystGainSlope;
        protected double m_refSlopeRefTemp;

        protected bool m_UseHighBandCalibrator = false;
        protected bool m_AlignHighBandPaths = false;

        #endregion Private Members

        #region constructor
            /// <summary>
            /// Copies every setting at construction; later changes to the source config or band do
            /// not reach the key.
            /// </summary>
            public RFFlatnessCorrectionKey(FlatnessSignalRouteConfig flatnessSignalPathConfig, 
            FreqRespBand bandInfo,
            bool Preamp,
            bool Presel,
            bool PreselectorAbsent, 
            bool RFIOLoopbackCorrections,
            double slopeCorr,
            double slopeRefTemp,
            double currentSystemGainTemp,
            double refSystGainTemp,
            double systGainTempSlope,
            double refSystGainSlope,
            double refSlopeRefTemp,
            bool UseHighBandCalibrator,
            bool AlignHighBandPaths)
        {
            m_EAtten = flatnessSignalPathConfig.EAtten;
            m_EAttenValue = flatnessSignalPathConfig.EAttenSetting;
            m_MAttenValue = flatnessSignalPathConfig.MAttenSetting;
            // Stores true when the route is not DC coupled.
            m_Coupling = !flatnessSignalPathConfig.DCCoupling;
            m_Preamp = Preamp;
            m_band = bandInfo.MixingBand;
            m_Port = flatnessSignalPathConfig.Port;
            m_Presel = Presel;
            m_PreselectorAbsent =PreselectorAbsent;
            m_LowBandSwitchOff = flatnessSignalPathConfig.LowBandSwitchOff;
            m_MechAttenBypass = flatnessSignalPathConfig.MechAttenBypass;
            m_FpSecondary = flatnessSignalPathConfig.FpSecondaryRf;
            m_AutoFeGainMode = flatnessSignalPathConfig.AutoFeGainMode;
            m_AutoFeGain = flatnessSignalPathConfig.AutoFeGain;
            m_RFIOLoopbackCorrections = RFIOLoopbackCorrections;
            m_IFType = flatnessSignalPathConfig.IfType;
            m_LowNoisePA = flatnessSignalPathConfig.UlnpEnabled;
            m_slopeCorr = slopeCorr;
            m_slopeRefTemp = slopeRefTemp;
            m_currentSystemGainTemp = currentSystemGainTemp;
            m_refSystGainTemp = refSystGainTemp;
            m_systGainTempSlope = systGainTempSlope;
            m_refSystGainSlope = refSystGainSlope;
            m_refSlopeRefTemp = refSlopeRefTemp;
            m_UseHighBandCalibrator = UseHighBandCalibrator;
            m_AlignHighBandPaths = AlignHighBandPaths;
            m_SAtten = flatnessSignalPathConfig.SAtten;
            m_SAttenValue = flatnessSignalPathConfig.SAttenSetting;
            m_SMixingMode = bandInfo.SMixingMode;
            m_SIFFrequency = bandInfo.SIFFrequency;
        }
        #endregion constructor

        /// <summary>
        /// XORs the hash of every field Equals compares, taken in the same order.
        /// </summary>
        public override int GetHashCode()
        {
            int key = 0;

            key ^= m_EAtten.GetHashCode();
            key ^= m_EAttenValue.GetHashCode();
            key ^= m_MAttenValue.GetHashCode();
            key ^= m_Coupling.GetHashCode();
            key ^= m_Preamp.GetHashCode();
            key ^= m_band.GetHashCode();
            key ^= m_Port.GetHashCode();
            key ^= m_Presel.GetHashCode();
            key ^= m_PreselectorAbsent.GetHashCode();
            key ^= m_LowBandSwitchOff.GetHashCode();
            key ^= m_MechAttenBypass.GetHashCode();
            key ^= m_FpSecondary.GetHashCode();
            key ^= m_AutoFeGainMode.GetHashCode();
            key ^= m_AutoFeGain.GetHashCode();
            key ^= m_RFIOLoopbackCorrections.GetHashCode();
            key ^= m_IFType.GetHashCode();
            key ^= m_LowNoisePA.GetHashCode();

            key ^= m_slopeCorr.GetHashCode();
            key ^= m_slopeRefTemp.GetHashCode();
            key ^= m_currentSystemGainTemp.GetHashCode();
            key ^= m_refSystGainTemp.GetHashCode();
            key ^= m_systGainTempSlope.GetHashCode();
            key ^= m_refSystGainSlope.GetHashCode();
            key ^= m_refSlopeRefTemp.GetHashCode();
            key ^= m_UseHighBandCalibrator.GetHashCode();
            key ^= m_AlignHighBandPaths.GetHashCode();

            key ^= m_SAtten.GetHashCode();
            key ^= m_SAttenValue.GetHashCode();
            key ^= m_SMixingMode.GetHashCode();
            key ^= m_SIFFrequency.GetHashCode();
            return key;
        }

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a derived type never equals an
        /// instance of this class.
        /// </summary>
        public override bool Equals(object peerIn)
        {
            // If parameter is null return false.
            if (peerIn == null || GetType() != peerIn.GetType())
            {
                return false;
            }

            // Return true if the fields match:
            RFFlatnessCorrectionKey peer = peerIn as RFFlatnessCorrectionKey;

            return Equals(peer);
        }

        public bool Equals(RFFlatnessCorrectionKey peer)
        {
            // If parameter is null return false.
            if (peer == null)
            {
                return false;
            }

            // Integer, boolean and enum fields must be equal; the seven slope and temperature
            // values only need to differ by less than 0.00001, so 25.000001 and 25.000005 compare
            // equal.
            return (m_EAtten == peer.m_EAtten
                && m_EAttenValue == peer.m_EAttenValue
                && m_MAttenValue == peer.m_MAttenValue
                && m_Coupling == peer.m_Coupling
                && m_Preamp == peer.m_Preamp
                && m_band == peer.m_band
                && m_Port == peer.m_Port
                && m_Presel == peer.m_Presel
                && m_PreselectorAbsent == peer.m_PreselectorAbsent
                && m_LowBandSwitchOff == peer.m_LowBandSwitchOff
                && m_MechAttenBypass == peer.m_MechAttenBypass
                && m_FpSecondary == peer.m_FpSecondary
                && m_AutoFeGainMode == peer.m_AutoFeGainMode
               && m_AutoFeGain == peer.m_AutoFeGain
               && m_RFIOLoopbackCorrections == peer.m_RFIOLoopbackCorrections
               && m_IFType == peer.m_IFType
               && m_LowNoisePA == peer.m_LowNoisePA
               && Math.Abs(m_slopeCorr-peer.m_slopeCorr)<0.00001
               && Math.Abs(m_slopeRefTemp-peer.m_slopeRefTemp)<0.00001
               && Math.Abs(m_currentSystemGainTemp -peer.m_currentSystemGainTemp)<0.00001
               && Math.Abs(m_refSystGainTemp-peer.m_refSystGainTemp)<0.00001
               && Math.Abs(m_systGainTempSlope - peer.m_systGainTempSlope)<0.00001
               && Math.Abs(m_refSystGainSlope - peer.m_refSystGainSlope)<0.00001
               && Math.Abs(m_refSlopeRefTemp - peer.m_refSlopeRefTemp)<0.00001
               && m_UseHighBandCalibrator == peer.m_UseHighBandCalibrator
               && m_AlignHighBandPaths == peer.m_AlignHighBandPaths

               && m_SAtten == peer.m_SAtten
               && m_SAttenValue == peer.m_SAttenValue
               && m_SMixingMode == peer.m_SMixingMode
               && m_SIFFrequency == peer.m_SIFFrequency
               );
        }
    }
}
