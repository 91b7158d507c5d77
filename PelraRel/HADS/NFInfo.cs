/*
 * Turns frequencies and fractional-N ratios into 64-bit register words in fixed-point formats.
 * NFInfo is the shared base: a value stays inactive until a derived setter stores it, and Bits
 * encodes it, by default as an NFflt64 with 48 fraction bits. NFFreqInfo holds a frequency and
 * derives NF by dividing by the reference, NFDeltaInfo holds NF directly, NFExtIncInfo encodes NF
 * at 2^80 scale, and NFCompInfo packs a linked NFExtIncInfo into its top 9 bits beside its own
 * compensation. The FracNSweepInfo subclasses build one object per sweep slot and differ only in
 * which of these types fill Increment, PreStart, Step and GateBackupStep. Because NFCompInfo reads
 * its linked increment each time Bits is read, the increment has to be set before those bits are
 * read.
 */
using System;
using System.Diagnostics;
using System.Linq;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Base for one fractional-N register value. The public parameterless constructor and the base
    /// accessors assert, so only the derived classes are meant to be used.
    /// </summary>
    public abstract class NFInfo
    {
        /// <summary>
        /// 2^80 and 2^9 as decimals. Scaling by 2^80 and dividing by 2^9 gives 2^71 fixed point for
        /// the extended increment.
        /// </summary>
        public static readonly decimal TwoRaisedTo80D = decimal.Parse("1208925819614629174706176");
        public static readonly decimal TwoRaisedTo9D = decimal.Parse("512");
        /// <summary>
        /// Bit 63 only. It tests whether a value reached the sign bit, and it marks a cast that
        /// overflowed.
        /// </summary>
        public const UInt64 NegativeSign = 0x8000000000000000;
        /// <summary>
        /// Saturation value for the increment before masking. After IncrementMask it leaves
        /// 0x7f80000000000000, the largest positive 9-bit increment.
        /// </summary>
        public const UInt64 MaxIncBitVal = 0x7fffffffffffffff;
        /// <summary>
        /// All 64 bits set. NFExtIncInfo.Bits saturates to this when the magnitude is too large.
        /// </summary>
        public const UInt64 MaxULVal = 0xffffffffffffffff;
        /// <summary>
        /// The top 9 bits hold the increment field and the low 55 bits the compensation field.
        /// Compensation is a signed 55-bit range, clamped to MinCompBitVal through MaxCompBitVal.
        /// </summary>
        public const UInt64 IncrementMask = 0xff80000000000000;
        public const UInt64 CompensationMask = 0x007fffffffffffff;
        /// <summary>
        /// These equal 2^54 - 1 and -2^54, the two ends of a signed 55-bit field.
        /// </summary>
        public const Int64 MaxCompBitVal = 0x003fffffffffffff;
        public const Int64 MinCompBitVal = unchecked((Int64)0xffc0000000000000);

        /// <summary>
        /// Never zero or negative once the NFInfo constructor has run.
        /// </summary>
        protected double m_RefFreq;
        /// <summary>
        /// False from construction until a derived setter stores a value. ToString and the equality
        /// members of the derived classes read it.
        /// </summary>
        protected bool m_Active;

        /// <summary>
        /// Asserts so that only the protected constructor, which takes the reference frequency,
        /// builds real objects.
        /// </summary>
        public NFInfo()
        {
            Trace.Assert(false);
        }

        protected NFInfo(double refFreq)
        {
            m_RefFreq = refFreq;
            m_Active = false;
            // A zero or negative reference is replaced by 1 so the division in NF cannot be by
            // zero.
            if (0 >= m_RefFreq)
            {
                m_RefFreq = 1;
            }
        }

        /// <summary>
        /// The base Freq, HiResFreq, NF and HiResNF accessors all assert. Each derived class
        /// overrides only the ones it supports, and any other use lands here.
        /// </summary>
        public virtual double Freq
        {
            get
            {
                Trace.Assert(false);
                return 0;
            }
            set { Trace.Assert(false); }
        }

        public virtual decimal HiResFreq
        {
            get
            {
                Trace.Assert(false);
                return (decimal)0.0;
            }
            set { Trace.Assert(false); }
        }

        public virtual double NF
        {
            get
            {
                Trace.Assert(false);
                return Double.NaN;
            }
            set { Trace.Assert(false); }
        }
        public virtual decimal HiResNF
        {
            get
            {
                Trace.Assert(false);
                return (decimal)0.0;
            }

        }

        /// <summary>
        /// Serves NFDeltaInfo, which does not override it. For NF = -1 the NFflt64 holds -2^48,
        /// which comes back as 0xFFFF000000000000.
        /// </summary>
        public virtual UInt64 Bits
        {
            get
            {
                // Quantizes NF to a 2^-48 two's-complement integer.
                NFflt64 i64 = (NFflt64)this.NF;
                return i64.getBits();
            }
        }

        public bool Active
        {
            get { return m_Active; }
        }

        public double RefFreq
        {
            get { return m_RefFreq; }
        }

        /// <summary>
        /// Only NFDeltaInfo and its subclasses override this, so on NFFreqInfo it asserts.
        /// </summary>
        public virtual void SetNF(decimal value)
        {
            Trace.Assert(false);
        }

        /// <summary>
        /// An inactive value prints as empty, so values that were never set are left blank.
        /// </summary>
        public override string ToString()
        {
            if (Active)
            {
                return NF.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Stores a frequency and reports NF as that frequency divided by the reference. Only Freq and
    /// HiResFreq set it, and its NF setter, HiResNF and SetNF are the asserting base versions.
    /// </summary>
    public class NFFreqInfo : NFInfo
    {
        protected double m_Freq;
        /// <summary>
        /// Kept beside m_Freq so that Bits can use decimal precision. Each setter writes both
        /// fields.
        /// </summary>
        protected decimal m_HiResFreq;

        public NFFreqInfo(double refFreq)
            : base(refFreq)
        {
            m_Freq = 0;
            m_HiResFreq = 0;
        }

        public override double NF
        {
            // For example, a Freq of 100e6 with a reference of 50e6 gives NF = 2.
            get { return m_Freq / m_RefFreq; }
        }

        public override double Freq
        {
            get { return m_Freq; }
            // Either setter marks the value active.
            set { m_Freq = value; m_HiResFreq = (decimal)value; m_Active = true; }
        }

        public override decimal HiResFreq
        {
            get { return m_HiResFreq; }
            set { m_Freq = (double)value; m_HiResFreq = value; m_Active = true; }
        }
        public override UInt64 Bits
        {
            get
            {
                // Uses the decimal frequency so precision beyond double survives into the 2^-48
                // bits.
                decimal nf = m_HiResFreq / (decimal)m_RefFreq;
                // The decimal constructor of NFflt64 truncates toward zero instead of rounding.
                // These bits can therefore be one LSB nearer zero than the base Bits computed from
                // the double NF.
                NFflt64 i64 = new NFflt64(nf);
                return i64.getBits();
            }
        }
        /// <summary>
        /// Example: NF = 2 gives 256, while NF = 256 gives 32768, which does not fit in Int16 and
        /// triggers the assert. The cast to Int32 truncates toward zero, so fractions finer than
        /// 1/128 are dropped.
        /// </summary>
        public Int32 FreqBus
        {
            get
            {
                // NF in 1/128 units, which must fit in 16 bits. Overflow only asserts, and the
                // untruncated value is still returned.
                Int32 intNF = (Int32)(this.NF*128);
                bool overFlowDetected = ((Int16)intNF != intNF);
                if (overFlowDetected)
                {
                    Trace.Assert(false, String.Format(@"NFFreqInfo::get_FreqBus(): short int overflow {0:e}", NF));
                }
                
                return intNF;
            }
        }
        
        public static bool operator != (NFFreqInfo left, NFFreqInfo rite)
        {
            // Compares the double frequency only. Values that differ only in HiResFreq compare
            // equal.
            if (left.m_Active != rite.m_Active ||
                left.m_Freq != rite.m_Freq ||
                left.m_RefFreq != rite.m_RefFreq)
            {
                return true;
            }
            return false;
        }

        public static bool operator == (NFFreqInfo left, NFFreqInfo rite)
        {
            if (left.m_Active == rite.m_Active &&
                left.m_Freq == rite.m_Freq &&
                left.m_RefFreq == rite.m_RefFreq)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests the same three fields as ==, so it agrees with the operators. An object of any
        /// other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is NFFreqInfo)
            {
                NFFreqInfo tmp = (NFFreqInfo)obj;
                if (m_Active == tmp.m_Active &&
                    m_Freq == tmp.m_Freq &&
                    m_RefFreq == tmp.m_RefFreq)
                {
                    return true;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            // XORs the active flag with the integer parts of both frequencies, so values equal
            // under Equals produce the same hash.
            return (m_Active ? 1 : 0) ^ (int)m_Freq ^ (int)m_RefFreq;
        }

        /// <summary>
        /// Writes into the existing left object instead of replacing the reference, so every holder
        /// of that object sees the copied value. Left is also returned.
        /// </summary>
        public static NFFreqInfo op_Assign(ref NFFreqInfo left, NFFreqInfo rite)
        {
            left.m_Active = rite.m_Active;
            left.m_Freq = rite.m_Freq;
            left.m_HiResFreq = rite.m_HiResFreq;
            left.m_RefFreq = rite.m_RefFreq;
            // Copies m_HiResFreq a second time, which has no further effect.
            left.m_HiResFreq = rite.m_HiResFreq;
            return left;
        }

    }

    /// <summary>
    /// Holds NF directly rather than deriving it from a frequency. The base Bits encodes it through
    /// NFflt64.
    /// </summary>
    public class NFDeltaInfo : NFInfo
    {
        protected double m_NF;

        public NFDeltaInfo(double refFreq)
            : base(refFreq)
        {
            m_NF = 0;
        }

        public override double NF
        {
            get { return m_NF; }
            // Setting NF is what marks the value active.
            set { m_NF = value; m_Active = true; }
        }

        /// <summary>
        /// Goes through the double NF setter, so decimal precision beyond double is lost here.
        /// NFExtIncInfo and NFCompInfo override this to keep it.
        /// </summary>
        public override void SetNF(decimal value)
        {
            NF = (double)value;
        }
        
        public static bool operator !=(NFDeltaInfo left, NFDeltaInfo rite)
        {
            if (left.m_Active != rite.m_Active ||
                left.m_NF != rite.m_NF ||
                left.m_RefFreq != rite.m_RefFreq)
            {
                return true;
            }

            return false;
        }

        public static bool operator ==(NFDeltaInfo left, NFDeltaInfo rite)
        {
            if (left.m_Active == rite.m_Active &&
                left.m_NF == rite.m_NF &&
                left.m_RefFreq == rite.m_RefFreq)
            {
                return true;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj is NFDeltaInfo)
            {
                NFDeltaInfo tmp = (NFDeltaInfo)obj;
                // This == calls the NFDeltaInfo operator, so equality is by value over the active
                // flag, NF and reference rather than by reference.
                if (this == tmp)
                {
                    return true;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies only the fields declared in NFDeltaInfo and its base. A subclass's private
        /// m_HiResNF on the left object is left as it was.
        /// </summary>
        public static NFDeltaInfo op_Assign(ref NFDeltaInfo left, NFDeltaInfo rite)
        {
            left.m_Active = rite.m_Active;
            left.m_NF = rite.m_NF;
            left.m_RefFreq = rite.m_RefFreq;

            return left;
        }
        
    }

    /// <summary>
    /// Keeps NF as a decimal so the extended increment can be encoded at 2^80 scale, beyond what a
    /// double holds.
    /// </summary>
    public class NFExtIncInfo : NFDeltaInfo
    {
        private decimal m_HiResNF;

        public NFExtIncInfo(double refFreq) : base(refFreq)
        {
            
        }

        
        /// <summary>
        /// Only the setter is overridden, so reading NF still uses the NFDeltaInfo getter, which
        /// returns m_NF. Setting through here keeps m_HiResNF and m_NF in step.
        /// </summary>
        public override double NF
        {
            set 
            { 
                m_HiResNF = (decimal)value;
                m_NF = value; 
                m_Active = true; 
            }
        }

        public override decimal HiResNF
        {
            get 
            {
                return m_HiResNF;
            }
        }
        
        /// <summary>
        /// Magnitude is scaled by 2^71 and rounded. The top 9 bits are split off, and any overflow
        /// saturates to all ones before the sign is applied by two's complement.
        /// </summary>
        public override UInt64 Bits
        {
            get
            {
                UInt64 longBits;
                // Adding 0.5 before the later truncating cast rounds the 2^80-scaled magnitude to
                // the nearest integer. The sign is handled separately at the end.
                decimal temp = Math.Abs(HiResNF) * TwoRaisedTo80D + 0.5m;
                decimal lsbs = temp / TwoRaisedTo9D;

                try
                {
                    // Any magnitude of 2^-8 or more either reaches bit 63 at 2^71 scale or makes
                    // this cast throw, and both paths end in all ones below.
                    longBits = unchecked((UInt64)lsbs) & IncrementMask;
                    // Leaves in lsbs only the part dropped under the increment mask. The later
                    // subtraction keeps the low bits.
                    lsbs = longBits * TwoRaisedTo9D;
                }
                catch (System.OverflowException)
                {
                    longBits = NegativeSign;
                }

                if ((NegativeSign & longBits) != 0)
                {
                    longBits = MaxULVal;
                }
                else
                {
                    try
                    {
                        // The result is the low 64 bits of the rounded 2^80-scaled magnitude.
                        // Example: 3 * 2^-80 gives temp 3.5, nothing survives the mask, and the
                        // cast gives 3. For 2^-16 the scaled value is 2^64, bit 55 survives the
                        // mask, lsbs becomes 2^64, and the result is 0.
                        longBits = (UInt64)(temp - lsbs);
                    }
                    catch (System.OverflowException)
                    {
                        longBits = MaxULVal;
                    }
                }

                // Negatives take the two's complement of the magnitude. A magnitude of 3 becomes
                // 0xFFFFFFFFFFFFFFFD, and a saturated all-ones magnitude becomes 1.
                if (0 > HiResNF)
                {
                    longBits = ~longBits;
                    longBits++;
                }

                return longBits;
            }
        }

        /// <summary>
        /// Stores the decimal directly, so full decimal precision reaches Bits, unlike the
        /// NFDeltaInfo version.
        /// </summary>
        public override void SetNF(decimal value)
        {
            m_HiResNF = value;
            m_NF = (double)value;
            m_Active = true;
        }

    }

    /// <summary>
    /// Its Bits word combines two values: the linked NFExtIncInfo supplies the increment field, and
    /// this object supplies the compensation.
    /// </summary>
    public class NFCompInfo : NFDeltaInfo
    {
        private decimal m_HiResNF;
        /// <summary>
        /// Set once by the constructor and read on every Bits call, so later changes to the
        /// increment show up in this value's bits.
        /// </summary>
        readonly private NFExtIncInfo m_ExtIncPtr;

        public NFCompInfo(double refFreq, NFExtIncInfo incPtr) : base(refFreq)
        {
            m_ExtIncPtr = incPtr;
        }


        public override double NF
        {
            set
            {
                m_HiResNF = (decimal)value;
                m_NF = value;
                m_Active = true;
            }
        }

        public override decimal HiResNF
        {
            get
            {
                return m_HiResNF;
            }
        }


        /// <summary>
        /// Packs two fields into one word. The linked extended increment fills the top 9 bits, and
        /// this value's own compensation fills the low 55 bits.
        /// </summary>
        public override UInt64 Bits
        {
            get
            {
                UInt64 longBits;
                // set incremental bits first
                decimal tLvect = Math.Abs(m_ExtIncPtr.HiResNF) * TwoRaisedTo80D + 0.5m;
                tLvect = tLvect / TwoRaisedTo9D;

                try
                {
                    // Unlike in NFExtIncInfo, the mask is applied only after the sign, so the
                    // field holds a signed 9-bit value. Example: an increment of 2^-16 gives
                    // 0x0080000000000000, and -2^-16 gives 0xFF80000000000000 after negation and
                    // masking.
                    longBits = (UInt64)tLvect;
                }
                catch (System.OverflowException)
                {
                    // A magnitude that does not fit saturates to the largest positive increment
                    // before the sign is applied.
                    longBits = NegativeSign;
                }

                if ((NegativeSign & longBits) != 0)
                {
                    // Magnitudes of 2^-8 or more saturate here. The positive field then holds 255
                    // units, and a negative one becomes 0x8000000000000000 after negation and
                    // masking, the field value -256.
                    longBits = MaxIncBitVal;
                }

                if (0 > m_ExtIncPtr.HiResNF)
                {
                    longBits = ~longBits;
                    longBits++;
                }
                // Masking the two's complement drops low bits, so a negative increment that is not
                // a whole unit moves to the more negative field value, while a positive one moves
                // toward zero.
                longBits &= IncrementMask;


                // Compensation is counted in 2^-80 units, independent of the increment field
                // above.
                Int64 compBits;
                if (0 > HiResNF)
                {
                    // Round half away from zero for negatives. An overflow or non-negative result
                    // clamps to MinCompBitVal.
                    tLvect = HiResNF * TwoRaisedTo80D - 0.5m;

                    try
                    {
                        // The decimal to Int64 cast truncates toward zero. Example: -2.5 units
                        // becomes -3.0 after the subtraction and then -3.
                        compBits = (Int64)tLvect;
                    }
                    catch (System.OverflowException)
                    {
                        compBits = 1;
                    }

                    if (0 > compBits)
                    {
                        if (MinCompBitVal > compBits)
                        {
                            compBits = MinCompBitVal;
                        }
                    }
                    else
                    {
                        compBits = MinCompBitVal;
                    }
                }
                else
                {
                    // Example: 2.5 units gives 3.0 and then 3. Anything above 2^54 - 1 units
                    // clamps to MaxCompBitVal.
                    tLvect = HiResNF * TwoRaisedTo80D + 0.5m;

                    try
                    {
                        compBits = (Int64)tLvect;
                    }
                    catch (System.OverflowException)
                    {
                        // A positive overflow sets -1, which the check below treats as out of
                        // range and replaces with MaxCompBitVal.
                        compBits = -1;
                    }

                    if (0 <= compBits)
                    {
                        if (MaxCompBitVal < compBits)
                        {
                            compBits = MaxCompBitVal;
                        }
                    }
                    else
                    {
                        compBits = MaxCompBitVal;
                    }
                }

                // The mask keeps only the 55 compensation bits, so a negative compensation cannot
                // overwrite the increment field.
                longBits |= (UInt64)((Int64)CompensationMask & compBits);

                // Example: an increment of -2^-16 with a compensation of -3 * 2^-80 gives
                // 0xFF80000000000000 | 0x007FFFFFFFFFFFFD = 0xFFFFFFFFFFFFFFFD.
                return longBits;
            }
        }

        /// <summary>
        /// Stores the decimal unchanged, so the compensation keeps decimal precision for Bits.
        /// </summary>
        public override void SetNF(decimal value)
        {

            m_HiResNF = value;
            m_NF = (double)value;
            m_Active = true;

        }

    }

    /// <summary>
    /// Groups the seven values that describe one fractional-N sweep on a shared reference. The
    /// subclasses create every object, and the getters return those same instances, so callers set
    /// values through them.
    /// </summary>
    public abstract class FracNSweepInfo
    {
        protected double m_RefFreq;

        protected NFFreqInfo m_Start;
        protected NFFreqInfo m_Stop;
        /// <summary>
        /// Start, Stop and PostStop are typed NFFreqInfo. The other four are NFInfo so each
        /// subclass can pick a frequency, delta, extended or compensation type.
        /// </summary>
        protected NFInfo m_Increment;
        protected NFInfo m_PreStart;
        protected NFFreqInfo m_PostStop;
        protected NFInfo m_Step;
        protected NFInfo m_GateBackupStep;

        /// <summary>
        /// Asserts so that sweeps are built only through the protected constructor in a subclass.
        /// </summary>
        public FracNSweepInfo()
        {
            Trace.Assert(false);
        }

        /// <summary>
        /// Stores the reference as given. The NFInfo objects built from it replace a non-positive
        /// value with 1 in their own copy.
        /// </summary>
        protected FracNSweepInfo(double refFreq)
        {
            m_RefFreq = refFreq;
        }

        public NFFreqInfo Start
        {
            get { return m_Start; }
        }
        
        public NFFreqInfo Stop
        {
            get { return m_Stop; }
        }
        public NFInfo Increment
        {
            get { return m_Increment; }
        }
        public NFInfo PreStart
        {
            get { return m_PreStart; }
        }
        public NFFreqInfo PostStop
        {
            get { return m_PostStop; }
        }
        public NFInfo Step
        {
            get { return m_Step; }
        }
        public NFInfo GateBackupStep
        {
            get { return m_GateBackupStep; }
        }
        public double RefFreq
        {
            get { return m_RefFreq; }
        }
        
    }

    /// <summary>
    /// Every slot holds a frequency, so Increment, Step and GateBackupStep are set through Freq and
    /// encoded as frequency divided by reference.
    /// </summary>
    public class ReferenceLOFracNSweepInfo : FracNSweepInfo
    {
        public ReferenceLOFracNSweepInfo(double refFreq) : base (refFreq)
        {
            m_Start = new NFFreqInfo(refFreq);
            m_Stop = new NFFreqInfo(refFreq);
            m_Increment = new NFFreqInfo(refFreq);
            m_PreStart = new NFFreqInfo(refFreq);
            m_PostStop = new NFFreqInfo(refFreq);
            m_Step = new NFFreqInfo(refFreq);
            m_GateBackupStep = new NFFreqInfo(refFreq);
        }
    }
    
    /// <summary>
    /// Increment, Step and GateBackupStep are NFDeltaInfo, set directly as NF rather than as a
    /// frequency.
    /// </summary>
    public class WallabyLOFracNSweepInfo : FracNSweepInfo
    {
        public WallabyLOFracNSweepInfo(double refFreq)
            : base(refFreq)
        {
            m_Start = new NFFreqInfo(refFreq);
            m_Stop = new NFFreqInfo(refFreq);
            m_Increment = new NFDeltaInfo(refFreq);
            m_PreStart = new NFFreqInfo(refFreq);
            m_PostStop = new NFFreqInfo(refFreq);
            m_Step = new NFDeltaInfo(refFreq);
            m_GateBackupStep = new NFDeltaInfo(refFreq);
        }
    }

    /// <summary>
    /// Builds the same object types in the same slots as WallabyLOFracNSweepInfo.
    /// </summary>
    public class CRFSLOFracNSweepInfo : FracNSweepInfo
    {
        public CRFSLOFracNSweepInfo(double refFreq)
            : base(refFreq)
        {
            m_Start = new NFFreqInfo(refFreq);
            m_Stop = new NFFreqInfo(refFreq);
            m_Increment = new NFDeltaInfo(refFreq);
            m_PreStart = new NFFreqInfo(refFreq);
            m_PostStop = new NFFreqInfo(refFreq);
            m_Step = new NFDeltaInfo(refFreq);
            m_GateBackupStep = new NFDeltaInfo(refFreq);
        }
    }

    /// <summary>
    /// The only variant with an extended increment. Its PreStart is a compensation value tied to
    /// that increment.
    /// </summary>
    public class DualLoopLOFracNSweepInfo : FracNSweepInfo
    {
        public DualLoopLOFracNSweepInfo (double refFreq)
            : base(refFreq)
        {
            m_Start = new NFFreqInfo(refFreq);
            m_Stop = new NFFreqInfo(refFreq);
            m_Increment = new NFExtIncInfo(refFreq);
            // PreStart shares the same increment object, so its bits always reflect the current
            // extended increment.
            m_PreStart = new NFCompInfo(refFreq, m_Increment as NFExtIncInfo);
            m_PostStop = new NFFreqInfo(refFreq);
            m_Step = new NFDeltaInfo(refFreq);
            m_GateBackupStep = new NFDeltaInfo(refFreq);
        }
    }

    /// <summary>
    /// Signed fixed-point value with 48 fraction bits. For example 0.5 is stored as 2^47 =
    /// 0x800000000000.
    /// </summary>
    public class NFflt64
    {
        /// <summary>
        /// Equals 2^48 = 281474976710656.
        /// </summary>
        public const double TwoRaisedTo48 = 0x0000FFFFFFFFFFFF + 1;

        /// <summary>
        /// NF times 2^48, held as a signed integer, so its range is about plus or minus 32768.
        /// </summary>
        private Int64 m_NfIntVal;

        public NFflt64()
        {
            m_NfIntVal = 0;
        }

        /// <summary>
        /// Copies the stored integer, so the new object does not change when the source does.
        /// </summary>
        public NFflt64(NFflt64 inVal)
        {
            m_NfIntVal = inVal.m_NfIntVal;
        }

        /// <summary>
        /// Routes through the implicit conversion, so it rounds like any other double input.
        /// </summary>
        public NFflt64(double fltVal)
        {
            m_NfIntVal = ((NFflt64)fltVal).m_NfIntVal;
        }

        public NFflt64(decimal decVal)
        {
            decimal temp = decVal * ((decimal)0x0000FFFFFFFFFFFF + 1);

            try
            {
                m_NfIntVal = (Int64)temp;
            }
            catch
            {
                // Falls back through double when the decimal is too large for Int64. An
                // overflowing double cast then gives an unspecified result instead of throwing.
                m_NfIntVal = (Int64)(double)temp;
            }
        }

        /// <summary>
        /// Holds no resources and does nothing.
        /// </summary>
        virtual public void Dispose()
        {
        }

        //Implicit conversion from double, rounded to the nearest 2^-48 step
        public static implicit operator NFflt64(double inVal)
        {
            double temp;
            if (inVal < 0)
            {
                // Rounds half away from zero: 1.5 LSB becomes 2, and -1.5 becomes -2.
                temp = inVal * TwoRaisedTo48 - 0.5; 
            }
            else
            {
                temp = inVal * TwoRaisedTo48 + 0.5;
            }
            NFflt64 retval = new NFflt64();
            retval.m_NfIntVal = (Int64)temp;

            return retval;
        }

        public static bool operator == (NFflt64 ImpliedObject, NFflt64 inVal)
        {
            if (ImpliedObject.m_NfIntVal == inVal.m_NfIntVal)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Converts the double with the same rounding as the implicit operator, so doubles within
        /// half an LSB of the stored step compare equal.
        /// </summary>
        public static bool operator ==(NFflt64 ImpliedObject, double inVal)
        {
            NFflt64 tempInVal = (NFflt64)inVal;

            if (ImpliedObject.m_NfIntVal == tempInVal.m_NfIntVal)
                return true;
            else
                return false;
         
        }
        /// <summary>
        /// The decimal side goes through the truncating constructor, so a decimal and a double of
        /// the same value can map to different integers.
        /// </summary>
        public static bool operator ==(NFflt64 ImpliedObject, decimal inVal)
        {
            NFflt64 tempInVal = new NFflt64(inVal);

            if (ImpliedObject.m_NfIntVal == tempInVal.m_NfIntVal)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Accepts NFflt64, double or decimal and converts each as the matching == operator does.
        /// Any other type is unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj is NFflt64)
            {
                NFflt64 compareObj = (NFflt64)obj;
                return (m_NfIntVal == compareObj.m_NfIntVal)?(true):(false);
            }
            else if(obj is double )
            {
                NFflt64 compareObj = (NFflt64)((double)obj);
                return (m_NfIntVal == compareObj.m_NfIntVal) ? (true) : (false);
            }
            else if(obj is decimal)
            {
                NFflt64 compareObj = new NFflt64((decimal)obj);
                return(m_NfIntVal == compareObj.m_NfIntVal) ? (true) : (false);

            }
            return false;
        }

        public override int  GetHashCode()
        {
 	        // Keeps the low 32 bits of the stored integer.
 	        return (int)m_NfIntVal;
        }

        public static bool operator !=(NFflt64 ImpliedObject, NFflt64 inVal)
        {
            if (ImpliedObject.m_NfIntVal == inVal.m_NfIntVal)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Mirrors the double == operator with the result inverted.
        /// </summary>
        public static bool operator !=(NFflt64 ImpliedObject, double inVal)
        {
            NFflt64 tempInVal = (NFflt64)inVal;

            if (ImpliedObject.m_NfIntVal == tempInVal.m_NfIntVal)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Mirrors the decimal == operator with the result inverted, using the same truncating
        /// conversion.
        /// </summary>
        public static bool operator !=(NFflt64 ImpliedObject, decimal inVal)
        {
            NFflt64 tempInVal = new NFflt64(inVal);

            if (ImpliedObject.m_NfIntVal == tempInVal.m_NfIntVal)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Forces bit 0, the 2^-48 step, to one.
        /// </summary>
        public void setLSB()
        {
            m_NfIntVal |= 1;
        }

        public void clrLSB()
        {
            // -2 is all ones except bit 0, so only the LSB is cleared.
            m_NfIntVal &= (-2);
        }

        public UInt64 getBits()
        {
            // Negative values come back as their two's-complement bit pattern.
            return (UInt64)m_NfIntVal;
        }
    }

}
