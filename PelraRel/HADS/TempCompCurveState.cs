/*
 * Identifies one multiplier, harmonic-mixer, mixer and band combination, used as the lookup key
 * for temperature compensation curves. A state is built either from six explicit settings or by
 * unpacking an integer key read from calibration data. Equality, hashing and ordering all use the
 * same six properties, so two states built from different sources match whenever their settings
 * agree, whether they sit in a hash table or a sorted collection.
 */
using System;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// State class for hash tables.
    /// </summary>
    public class TempCompCurveState : IComparable<TempCompCurveState>, IEquatable<TempCompCurveState>
    {
        public FirstLOMultiplier.Multiplier1Setting Multiplier1 { get; set; }
        public FirstLOMultiplier.Multiplier2Setting Multiplier2 { get; set; }
        public VDubbyaMultiplier.Multiplier1Setting Multiplier3 { get; set; }
        public VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType LoHarmonic { get; set; }
        public VWMultiplierInputAttenData.MixerState MixerType { get; set; }
        public VWMultiplierInputAttenData.AttenuationStateData.BandCalFile Band { get; set; }

        public TempCompCurveState(FirstLOMultiplier.Multiplier1Setting mult1, FirstLOMultiplier.Multiplier2Setting mult2,
                                    VDubbyaMultiplier.Multiplier1Setting mult3, 
                                    VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarm, 
                                    VWMultiplierInputAttenData.MixerState mixerState,
                                    VWMultiplierInputAttenData.AttenuationStateData.BandCalFile bandIn)
        {
            this.Multiplier1 = mult1;
            this.Multiplier2 = mult2;
            this.Multiplier3 = mult3;
            this.LoHarmonic = loHarm;
            this.MixerType = mixerState;
            this.Band = bandIn;
        }

        /// <summary>
        /// Unpacks a packed key, where bits 0-1 give Multiplier1, bit 2 Multiplier2, bit 3
        /// Multiplier3, bit 4 LoHarmonic, bits 5-6 MixerType and bit 7 Band. Bits above bit 7 are
        /// ignored. Example: 181 (binary 10110101) gives x1, x2, x1, MinusTwo, Alternate and WBand.
        /// </summary>
        public TempCompCurveState(int key)
        {
            // Each field is masked, so every case is covered and every property is assigned
            // whatever the key.
            switch (key & 0x03)
            {
                    case 0:
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x0;
                        break;
                    case 1:
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x1;
                        break;
                    case 2:
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x2;
                        break;
                    case 3:
                        Multiplier1 = FirstLOMultiplier.Multiplier1Setting.x3;
                        break;
            }
            // A zero bit means x1, not x0, unlike Multiplier1, where code 0 maps to x0.
            switch ((key >> 2) & 0x01)
            {
                    case 0:
                        Multiplier2 = FirstLOMultiplier.Multiplier2Setting.x1;
                        break;
                    case 1:
                        Multiplier2 = FirstLOMultiplier.Multiplier2Setting.x2;
                        break;
            }
            switch ((key >> 3) & 0x01)
            {
                        case 0:
                            Multiplier3 = VDubbyaMultiplier.Multiplier1Setting.x1;
                            break;
                        case 1:
                            Multiplier3 = VDubbyaMultiplier.Multiplier1Setting.x2;
                            break;
            }
            switch ((key >> 4) & 0x01)
            {
                            case 0:
                                LoHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.PlusTwo;
                                break;
                            case 1:
                                LoHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.MinusTwo;
                                break;
            }
            // Two bits wide, shifted by 5, so the four mixer states take codes 0 to 3.
            switch ((key >> 5) & 0x03)
            {
                                case 0:
                                    MixerType = VWMultiplierInputAttenData.MixerState.Normal;
                                    break;
                                case 1:
                                    MixerType = VWMultiplierInputAttenData.MixerState.Alternate;
                                    break;
                                case 2:
                                    MixerType = VWMultiplierInputAttenData.MixerState.Mix322_5;
                                    break;
                                case 3:
                                    MixerType = VWMultiplierInputAttenData.MixerState.Mix9922_5;
                                    break;
            }
            switch ((key >> 7) & 0x01)
            {
                                    case 0:
                                        Band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.VBand;
                                        break;
                                    case 1:
                                        Band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.WBand;
                                        break;
            }
        }
        public bool Equals(TempCompCurveState other)
        {
            // Null is never equal
            if (other == null)
            {
                return false;
            }
            // All six properties must match. The packed constructor and the explicit constructor
            // therefore produce equal keys for the same settings.
            return ((this.Multiplier1 == other.Multiplier1) &&
                    (this.Multiplier2 == other.Multiplier2) &&
                    (this.Multiplier3 == other.Multiplier3) &&
                    (this.MixerType == other.MixerType) &&
                    (this.LoHarmonic == other.LoHarmonic) &&
                    (this.Band == other.Band));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The type test also rejects objects of other types, so only a TempCompCurveState
            // reaches the typed comparison.
            if (obj is TempCompCurveState)
            {
                return Equals(obj as TempCompCurveState);
            }
            return false;
        }

        // Not great hashes but each state has less than 32 permutations, so I can put
        // the hash in an int.
        public override int GetHashCode()
        {
            // Combines the six enum hashes with XOR. Equal states always hash alike; unequal
            // states can still collide, which only slows lookups, because Equals makes the final
            // decision.
            int retVal = Multiplier1.GetHashCode();
            retVal ^= Multiplier2.GetHashCode();
            retVal ^= Multiplier3.GetHashCode();
            retVal ^= MixerType.GetHashCode();
            retVal ^= LoHarmonic.GetHashCode();
            retVal ^= Band.GetHashCode();
            return retVal;
        }

        /// <summary>
        /// This method was created to implement the IComparable interface for keys in sorted collections.
        /// It compares the current object to the compareTo parameter. Zero is returned if the keys are equal.
        /// </summary>
        public int CompareTo(TempCompCurveState compareTo)
        {
            // Shortcut first. If you are looking for sort order, you have to test everything 1 time - thats it.
            if (this.Multiplier1 < compareTo.Multiplier1)
            {
                // Compares fields in a fixed priority: Multiplier1, Multiplier2, Multiplier3,
                // MixerType, LoHarmonic, then Band. The first field that differs decides the
                // result. The argument is dereferenced directly, so it must not be null.
                return -1;
            }
            else if (this.Multiplier1 > compareTo.Multiplier1)
            {
                return 1;
            }
            else if (this.Multiplier2 < compareTo.Multiplier2)
            {
                return -1;
            }
            else if (this.Multiplier2 > compareTo.Multiplier2)
            {
                return 1;
            }
            else if (this.Multiplier3 < compareTo.Multiplier3)
            {
                return -1;
            }
            else if (this.Multiplier3 > compareTo.Multiplier3)
            {
                return 1;
            }
            else if (this.MixerType < compareTo.MixerType)
            {
                return -1;
            }
            else if (this.MixerType > compareTo.MixerType)
            {
                return 1;
            }
            else if (this.LoHarmonic < compareTo.LoHarmonic)
            {
                return -1;
            }
            else if (this.LoHarmonic > compareTo.LoHarmonic)
            {
                return 1;
            }
            else if (this.Band < compareTo.Band)
            {
                return -1;
            }
            else if (this.Band > compareTo.Band)
            {
                return 1;
            }
            else
            {
                // Reached only when all six fields are equal, which agrees with Equals.
                return 0;
            }
        }
    }
}
