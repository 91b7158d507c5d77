/*
 * Models one frequency band of multiplier-input attenuation calibration as a start/stop frequency
 * range plus a dictionary. The dictionary maps each hardware state (multiplier settings, mixer
 * state, attenuation type, LO harmonic, cal file band and IF path) to an attenuator/detector value
 * pair. The nested state class can be built from explicit settings, from a copy, from a packed
 * integer index or from a calibration-file row, and GetCalFileIndexFlags packs most of it back
 * into that integer. Its Equals, GetHashCode and CompareTo all use the same eight properties, so
 * it works as a dictionary key and sorts field by field. Bands compare by frequency range only,
 * which is what lets the list class sort and binary-search them.
 */
using System;
namespace HADS
{
    using System.Collections.Generic;
    
    /// <summary>
    /// Holds one band; Id stays -1 until a list assigns it, and AttenStates holds the per-state
    /// calibration values.
    /// </summary>
    public class VWMultiplierInputAttenData : IComparable<VWMultiplierInputAttenData>
    {
        /// <summary>
        /// Key describing one hardware configuration; two keys name the same AttenStates entry only
        /// when all eight properties match.
        /// </summary>
        public class AttenuationStateData : IComparable<AttenuationStateData>, IEquatable<AttenuationStateData>
        {
            /// <summary>
            /// Undefined (0) is what CalFile keeps whenever a constructor does not set it, as in
            /// the row constructor.
            /// </summary>
            public enum BandCalFile
            {
                Undefined = 0,
                VBand = 1,
                WBand = 2   // only used for W Band Narrow down below 750 MHz
            };
            public enum AttenuationType
            {
                Peak = 0,
                Min = 1,
                Max = 2
            };
            public enum LoHarmonicMixerType
            {
                PlusTwo = 0,
                MinusTwo
            };
            public enum IFType
            {
                Swept = 0,
                DIF40,
                Wideband_750,   // 700
                H1G,            // Both 1G only used by Horizontal PNA
                DIFExternal,
        /// <summary>
        /// These aliases reuse existing numbers (NarrowBand is 0, MediumIF is 2), so Enum.ToString
        /// on such a value may print either name; the remaining entries take 5, 6 and 7, after
        /// DIFExternal's 4.
        /// </summary>
        NarrowBand = Swept, MediumIF = Wideband_750, WideBandDecEnabled = 5, WideBandDecBypassed = 6, FlexIfBw = 7, // SignalPathRole: the narrowband swept IF and the 750 MHz medium IF; the wideband decimation paths and the flexible IF bandwidth nothing above means, values chosen
    };
#pragma warning disable CA2241 // Implement IComparable correctly - Justification: prototype code
            /// <summary>
            /// Sets all eight properties straight from the arguments, with no range checks on the
            /// enum values.
            /// </summary>
            public AttenuationStateData(FirstLOMultiplier.Multiplier1Setting mult1, FirstLOMultiplier.Multiplier2Setting mult2,
                VDubbyaMultiplier.Multiplier1Setting mult3,
                MixerState stateIn, AttenuationType attenTypeIn, LoHarmonicMixerType loHarmonixMixerIn, BandCalFile calFileIn,
                IFType IFPathIn)
            {
                Multiplier1 = mult1;
                Multiplier2 = mult2;
                Multiplier3 = mult3;
                MixerStateType = stateIn;
                AttenType = attenTypeIn;
                LoHarmonicMixer = loHarmonixMixerIn;
                CalFile = calFileIn;
                IFPath = IFPathIn;
            }
            /// <summary>
            /// Copies all eight properties; they are all enums, so the copy shares nothing with the
            /// source.
            /// </summary>
            public AttenuationStateData(AttenuationStateData copyFrom)
            {
                Multiplier1 = copyFrom.Multiplier1;
                Multiplier2 = copyFrom.Multiplier2;
                Multiplier3 = copyFrom.Multiplier3;
                MixerStateType = copyFrom.MixerStateType;
                AttenType = copyFrom.AttenType;
                LoHarmonicMixer = copyFrom.LoHarmonicMixer;
                CalFile = copyFrom.CalFile;
                IFPath = copyFrom.IFPath;
            }
            /// <summary>
            /// Unpacks a packed cal-file index. Bit 18 picks Multiplier3 (clear x1, set x2), bit 19
            /// Multiplier2 (clear x1, set x2) and bit 20 Multiplier1 (clear x2, set x3); bits 21-22
            /// give MixerStateType, 25-26 AttenType and 27-28 LoHarmonicMixer. Other bits are
            /// ignored and IFPath is always Swept. Example: 0x500000 has bit 20 set and 2 in bits
            /// 21-22, giving x3, x1, x1, Mix322_5, Peak, PlusTwo.
            /// </summary>
            public AttenuationStateData(int calFileIndex, BandCalFile calFileIn)
            {
                // Mux_3 "1" ==> multiple by 1 ... "0" ==> multiply high range error table by 2
                if(((calFileIndex >> 18) & 0x01) == 0x00)
                {
                    Multiplier3 = VDubbyaMultiplier.Multiplier1Setting.x1;
                }
                else
                {
                    Multiplier3 = VDubbyaMultiplier.Multiplier1Setting.x2;
                }

                // W-Band (formerly V-Band) first LO multiplier setting
                if(((calFileIndex >> 19) & 0x01) == 0x00)
                {
                    Multiplier2 = FirstLOMultiplier.Multiplier2Setting.x1;
                }
                else
                {
                    Multiplier2 = FirstLOMultiplier.Multiplier2Setting.x2;
                }

                // In cal file an "1" means x2 (so that different transistors can be used on the two +3 signal chains
                // the E-Band LO driver amplifier and one of the W-Band LO driver amplifiers)
                if(((calFileIndex >> 20) & 0x01) == 0x00)
                {
                    Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x2;
                }
                else
                {
                    Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x3;
                }

                // The two-bit field is cast straight to the enum, so the MixerState member order
                // must match the bit values 0-3.
                MixerStateType = (MixerState)((calFileIndex >> 21) & 0x03);
                AttenType = (AttenuationType)((calFileIndex >> 25) & 0x03);
                LoHarmonicMixer = (LoHarmonicMixerType)((calFileIndex >> 27) & 0x03);
                CalFile = calFileIn;
                IFPath = IFType.Swept;
            }
            /// <summary>
            /// Maps each column of a calibration-file row onto the local enums. No switch has a
            /// default, so an unlisted value leaves that property at its 0 member, and CalFile is
            /// never set here, so it stays Undefined.
            /// </summary>
            public AttenuationStateData(PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow rowData)
            {
                switch(rowData.MixingMode)
                {
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.MixerState.Normal: // 0x00
                        MixerStateType = MixerState.Normal;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.MixerState.Alternate: // 0x01
                        MixerStateType = MixerState.Alternate;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.MixerState.Mix322_5: // 0x02
                        MixerStateType = MixerState.Mix322_5;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.MixerState.Mix9922_5: // 0x03
                        MixerStateType = MixerState.Mix9922_5;
                        break;
                }

                switch (rowData.MMM_Multiplier1)
                {
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier1Setting.x0: // 0x00:
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x0;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier1Setting.x1:
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x1;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier1Setting.x2: // 0x02
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x2;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier1Setting.x3: // 0x03
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x3;
                        break;
                }
                switch (rowData.MMM_Multiplier2)
                {
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier2Setting.x1: // 0x00:
                        Multiplier2 = FirstLOMultiplier.Multiplier2Setting.x1;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier2Setting.x2:
                        Multiplier2 = FirstLOMultiplier.Multiplier2Setting.x2;
                        break;
                }
                switch (rowData.VDubbya_Multiplier3)
                {
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier2Setting.x1: // 0x00:
                        Multiplier3 = VDubbyaMultiplier.Multiplier1Setting.x1;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.Multiplier2Setting.x2:
                        Multiplier3 = VDubbyaMultiplier.Multiplier1Setting.x2;
                        break;
                }
                switch (rowData.AttenuationType)
                {
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.AttenuationTypeSetting.Peak: // 0x00:
                        AttenType = AttenuationType.Peak;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.AttenuationTypeSetting.Min: // 0x01:
                        AttenType = AttenuationType.Min;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.AttenuationTypeSetting.Max: // 0x02:
                        AttenType = AttenuationType.Max;
                        break;
                }
                // The row stores the harmonic as a signed number; only -2 and +2 are mapped, and
                // any other value leaves PlusTwo, the 0 member.
                switch (rowData.LOHarmonicNumber)
                {
                    case -2:
                        LoHarmonicMixer = LoHarmonicMixerType.MinusTwo;
                        break;
                    case 2:
                        LoHarmonicMixer = LoHarmonicMixerType.PlusTwo;
                        break;
                }
                switch (rowData.IFType)
                {
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.IFTypeSetting.Swept: // 0x00
                        IFPath = IFType.Swept;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.IFTypeSetting.Dif40: // 0x01
                        IFPath = IFType.DIF40;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.IFTypeSetting.DifB2X: // 0x02
                        IFPath = IFType.Wideband_750;
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.IFTypeSetting.DifH1G: // 0x03
                        IFPath = IFType.H1G;        // Both 1G only used by Horizontal PNA
                        break;
                    case PelraRel.SAPhysics.AlignData.CalFiles.VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.IFTypeSetting.DifExternal: // 0x04
                        IFPath = IFType.DIFExternal;
                        break;

                }
            }
            /// <summary>
            /// Read out the cal file index value - use to determine if we need to update RF Port Switch/
            /// </summary>
            /// <returns></returns>
            public uint GetCalFileIndexFlags()
            {
                // Mirrors the packed-index constructor for six properties; CalFile and IFPath are
                // not encoded. Multiplier1 sets bit 20 only for x3, so x0, x1 and x2 all leave it
                // clear, and that constructor reads a clear bit as x2. Example: x3, x1, x1,
                // Mix322_5, Peak, PlusTwo gives 0x100000 | (2 << 21) = 0x500000.
                uint rVal = 0;

                if(Multiplier1 == FirstLOMultiplier.Multiplier1Setting.x3)
                {
                    rVal |= (1 << 20); // 0x01
                }

                // In inverted logic control 
                if(Multiplier2 == FirstLOMultiplier.Multiplier2Setting.x2)
                {
                    rVal |= (1 << 19); // 0x01
                }

                // In inverted logic control busLineSelect to SelectLowerChain
                if(Multiplier3 == VDubbyaMultiplier.Multiplier1Setting.x2)
                {
                    rVal |= (1 << 18); // 0x01
                }

                // These shifts match the constructor: MixerStateType goes to bits 21-22, AttenType
                // to 25-26 and LoHarmonicMixer to 27-28.
                rVal |= ((uint)MixerStateType << 21);
                rVal |= ((uint)AttenType << 25);
                rVal |= ((uint)LoHarmonicMixer << 27);

                return rVal;
            }
#pragma warning disable CA2241 // Implement IComparable correctly
            /// <summary>
            /// Orders lexicographically by the underlying enum numbers in this sequence:
            /// Multiplier1, Multiplier2, Multiplier3, MixerStateType, AttenType, LoHarmonicMixer,
            /// CalFile, IFPath. It returns 0 exactly when Equals returns true. compareTo must not
            /// be null, because its properties are read without a check.
            /// </summary>
            public int CompareTo(AttenuationStateData compareTo)
            {
                                   if (Multiplier1 < compareTo.Multiplier1)
                {
                    return -1;
                }
                else if (Multiplier1 > compareTo.Multiplier1)
                {
                    return 1;
                }
                else if (Multiplier2 < compareTo.Multiplier2)
                {
                    return -1;
                }
                else if (Multiplier2 > compareTo.Multiplier2)
                {
                    return 1;
                }
                else if (Multiplier3 < compareTo.Multiplier3)
                {
                    return -1;
                }
                else if (Multiplier3 > compareTo.Multiplier3)
                {
                    return 1;
                }
                else if (MixerStateType < compareTo.MixerStateType)
                {
                    return -1;
                }
                else if (MixerStateType > compareTo.MixerStateType)
                {
                    return 1;
                }
                else if (AttenType < compareTo.AttenType)
                {
                    return -1;
                }
                else if (AttenType > compareTo.AttenType)
                {
                    return 1;
                }
                else if (LoHarmonicMixer < compareTo.LoHarmonicMixer)
                {
                    return -1;
                }
                else if (LoHarmonicMixer > compareTo.LoHarmonicMixer)
                {
                    return 1;
                }
                else if (CalFile < compareTo.CalFile)
                {
                    return -1;
                }
                else if (CalFile > compareTo.CalFile)
                {
                    return 1;
                }
                else if (IFPath < compareTo.IFPath)
                {
                    return -1;
                }
                else if (IFPath > compareTo.IFPath)
                {
                    return 1;
                }
                else
                    return 0;
            }
#pragma warning restore CA2241 // Implement IComparable correctly
            
#pragma warning disable CA2241 // Implement IComparable correctly
            /// <summary>
            /// Compares the same eight properties that CompareTo and GetHashCode use; a null
            /// argument gives false.
            /// </summary>
            public bool Equals(AttenuationStateData other)
#pragma warning restore CA2241 // Implement IComparable correctly
            {
                
                if (other == null)
                {
                    return false;
                }
                return ((Multiplier1 == other.Multiplier1) && (Multiplier2 == other.Multiplier2) && (Multiplier3 == other.Multiplier3) && (MixerStateType == other.MixerStateType) && (AttenType == other.AttenType) && (LoHarmonicMixer == other.LoHarmonicMixer) && (CalFile == other.CalFile) && (IFPath == other.IFPath));
            }
            
            /// <summary>
            /// Passes any AttenuationStateData on to the typed overload; null and objects of other
            /// types give false.
            /// </summary>
            public override bool Equals(object obj)
#pragma warning restore CA2241 // Implement IComparable correctly
            {
                if (obj == null)
                {
                    return false;
                }
                else if (obj is AttenuationStateData)
                {
                    return Equals(obj as AttenuationStateData);
                }
                return false;
            }

            /// <summary>
            /// XORs the enum hashes of all eight properties, so keys that are equal under Equals
            /// always hash alike, which Dictionary lookups in AttenStates rely on. Keys that differ
            /// only by values swapped between properties collide, and Equals then tells them apart.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = Multiplier1.GetHashCode();
                hash ^= Multiplier2.GetHashCode();
                hash ^= Multiplier3.GetHashCode();
                hash ^= MixerStateType.GetHashCode();
                hash ^= AttenType.GetHashCode();
                hash ^= LoHarmonicMixer.GetHashCode();
                hash ^= CalFile.GetHashCode();
                hash ^= IFPath.GetHashCode();
                return hash;
            }

            /// <summary>
            /// Joins the eight enum names with commas, in the same property order CompareTo uses.
            /// </summary>
            public override string ToString()
            {
                return (Multiplier1.ToString() + "," + Multiplier2.ToString() + "," + Multiplier3.ToString() + "," + MixerStateType.ToString() + "," +
                AttenType.ToString() + "," + LoHarmonicMixer.ToString() + "," + CalFile.ToString() + "," + IFPath.ToString());
            }

            // First LO Multiplier Section
            public FirstLOMultiplier.Multiplier1Setting Multiplier1 { get; set; }

            public FirstLOMultiplier.Multiplier2Setting Multiplier2 { get; set; }

            public VDubbyaMultiplier.Multiplier1Setting Multiplier3 { get; set; }

            public MixerState MixerStateType { get; set; }

            public AttenuationType AttenType { get; set; }

            public LoHarmonicMixerType LoHarmonicMixer { get; set; }

            /// <summary>
            /// Counts for equality and ordering but is not in the packed index, so keys with
            /// identical flags can still be different keys.
            /// </summary>
            public BandCalFile CalFile { get; set; }

            /// <summary>
            /// Also absent from the packed index; the index constructor always sets Swept here.
            /// </summary>
            public IFType IFPath { get; set; }
        }
#pragma warning restore CA2241 // Implement IComparable correctly


#pragma warning disable CA2241 // Implement IComparable correctly
        /// <summary>
        /// Orders bands by StartFrequency, then StopFrequency. Attenuation states are not compared,
        /// so two bands over the same range compare as 0; the list class relies on this for OrderBy
        /// and BinarySearch. comparer must not be null.
        /// </summary>
        public int CompareTo(VWMultiplierInputAttenData comparer)
        {
            if (StartFrequency < comparer.StartFrequency)
            {
                return -1;
            }
            else if (StartFrequency > comparer.StartFrequency)
            {
                return 1;
            }
            else
            {
                if (StopFrequency < comparer.StopFrequency)
                {
                    return -1;
                }
                else if (StopFrequency > comparer.StopFrequency)
                {
                    return 1;
                }
                else return 0;
            }
        }
#pragma warning restore CA2241 // Implement IComparable correctly

        public double StartFrequency { get; set; }
        public double StopFrequency { get; set; }
        /// <summary>
        /// Starts at -1 from the default constructor; a list overwrites it when the band is added
        /// or synced.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Value stored for one state; Attenuator and Detector are plain doubles with no unit or
        /// range enforced here.
        /// </summary>
        public class AttenDetectorValue
        {
            public AttenDetectorValue()
            {
                Attenuator = 0.0;
                Detector = 0.0;
            }
            public AttenDetectorValue(double attenIn, double detectorIn)
            {
                Attenuator = attenIn;
                Detector = detectorIn;
            }
            public double Attenuator { get; set; }
            public double Detector { get; set; }
        };

        /// <summary>
        /// Keys are compared by value, not by reference. A key's properties must not change after
        /// insertion, or later lookups hash differently and miss the entry.
        /// </summary>
        private Dictionary<VWMultiplierInputAttenData.AttenuationStateData, AttenDetectorValue> m_AttenuatorList;

        /// <summary>
        /// The packed-index constructor casts two bits straight to this type, so the four members
        /// must keep the numbers 0-3 in this order.
        /// </summary>
        public enum MixerState
        {
            Normal = 0,		// One not harmonic is tuned to high side IF, other to low side IF
            Alternate,		// Actaully never used now that only one non-harmonic LO is being used all the time
            Mix322_5,		// Only used on PXA at 3.22533G
            Mix9922_5,		// Only used on PXA below 9.99225 LO
        };
        /// <summary>
        /// Starts with an empty state dictionary and an Id of -1.
        /// </summary>
        public VWMultiplierInputAttenData()
        {
            Id = -1;
            m_AttenuatorList = new Dictionary<VWMultiplierInputAttenData.AttenuationStateData, AttenDetectorValue>();
        }

        /// <summary>
        /// Builds a new dictionary with new AttenDetectorValue objects, so editing the copy's
        /// values leaves the source untouched. The AttenuationStateData keys are the same objects
        /// the source holds.
        /// </summary>
        public VWMultiplierInputAttenData(VWMultiplierInputAttenData copyFrom)
        {
            Id = copyFrom.Id;
            m_AttenuatorList = new Dictionary<VWMultiplierInputAttenData.AttenuationStateData, AttenDetectorValue>();
            foreach (KeyValuePair<AttenuationStateData, AttenDetectorValue> keyValue in copyFrom.AttenStates)
            {
                m_AttenuatorList.Add(keyValue.Key, new AttenDetectorValue(keyValue.Value.Attenuator, keyValue.Value.Detector));
            }
            StartFrequency = copyFrom.StartFrequency;
            StopFrequency = copyFrom.StopFrequency;
        }

        /// <summary>
        /// The setter stores the caller's dictionary itself, not a copy, so both sides then share
        /// one instance.
        /// </summary>
        public Dictionary<AttenuationStateData, AttenDetectorValue> AttenStates
        {
            get { return m_AttenuatorList; }
            set { m_AttenuatorList = value; }
        }



    }
}
