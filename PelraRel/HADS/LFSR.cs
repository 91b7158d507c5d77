using System;
using System.Collections;

namespace HADS
{
    /// <summary>
    /// Linear Feedback Shift Register.
    /// How to use the LFSR:
    /// All bits are set to 0: Lfsr lfsr1 = new Lfsr(); lfsr1.Length = 5;
    /// Setting: lfsr1.Current = 0x01;   Which sets the current bit pattern
    /// Note: Feedbackposition are in reverse order. 
    /// </summary>
    public class Lfsr
    {
        private System.Int32 m_seed;
        private System.Int32 m_length;
        /// <summary>
        /// Keeps the register to Length bits; it is recomputed whenever Length is set.
        /// </summary>
        private System.Int32 m_seedMask;

        #region Property Setters/Getters


        /// <summary>
        /// Gets or sets the current sequence.
        /// </summary>
        public System.Int32 Current
        {
            get
            {
                return m_seed;
            }
            set
            {
                m_seed = value;
            }
        }

        /// <summary>
        /// Gets the current LSB bit (m_seed & 0x01)
        /// </summary>
        public System.Boolean CurrentBit
        {
            get
            {
                return GetBit(0);
            }
        }
        /// <summary>
        /// Gets or set the length of the LFSR
        /// </summary>
        public System.Int32 Length
        {
            get
            {
                return m_length;
            }
            set
            {
                m_length = value;
                // For Length 5, the mask is 0x1F. Mask must be set separately, because it is not
                // derived from Length.
                m_seedMask = (1 << this.Length) - 1;
            }
        }
        /// <summary>
        ///Gets or sets the tap value of the LFSR
        /// </summary>
        public System.Int32 Mask { get; set; }
        #endregion

        #region Methods Internal

        /// <summary>
        /// Discover and process the next bit in the sequence
        /// </summary>
        /// <returns></returns>
        public System.Int32 Next()
        {
            // The MSB is tested before the shift, so it decides whether the taps are applied and a
            // 1 is fed into the LSB.
            System.Boolean msb = this.GetBit(this.Length - 1);
            if (msb)
            {
                // For example, with Length 3, Mask 0x3 and seed 0x4: (0x4^0x3)<<1 | 1 = 0xF, which
                // is masked to 0x7.
                m_seed = ((m_seed ^ this.Mask) << 1) | 1;
            }
            else
            {
                m_seed = m_seed << 1;
            }

            // Without this, bits shifted above Length would remain and corrupt later
            // GetBit(Length-1) reads.
            m_seed &= m_seedMask;

            return (m_seed);
        }

        /// <summary>
        /// Allows the generator to skip "N" number of bits.
        /// </summary>
        /// <param name="N"></param>
        /// <returns></returns>
        public System.Int32 Next(System.Int32 N)
        {
            if (N < 0)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            if (N == 0)
            {
                return this.Current;
            }

            // Advances N-1 times here, and the final step supplies the return value, so exactly N
            // steps are taken.
            for (int i = 1; i < N; i++)
            {
                this.Next();
            }

            return this.Next();
        }

        /// <summary>
        /// Moves the generator forward and returns the value of the LSB.
        /// </summary>
        /// <returns></returns>
        public System.Boolean NextBit()
        {
            Next();
            return GetBit(0);
        }

        /// <summary>
        /// Moves the current value backwards one shift. (untested.)
        /// </summary>
        /// <returns></returns>
        public System.Int32 Previous()
        {
            
            System.Boolean state = this.GetBit(0);
            if (state)
            {
                // Unlike Next, the result is not masked with m_seedMask.
                m_seed = (m_seed >> 1) ^ this.Mask | (1 << this.Length - 1);
            }
            else
            {
                m_seed = m_seed >> 1;
            }

            return (m_seed);
        }

        /// <summary>
        /// Skips the generator backwards "N" number of bits. (untested.)
        /// </summary>
        /// <param name="N"></param>
        /// <returns></returns>
        public System.Int32 Previous(System.Int32 N)
        {
            if (N < 0)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            if (N == 0)
            {
                return this.Current;
            }

            for (int i = 1; i < N; i++)
            {
                this.Previous();
            }

            return this.Previous();
        }

        /// <summary>
        /// Moves the generator backwards and returns the value of the numerically MSB. (untested.)
        /// </summary>
        /// <returns></returns>
        public System.Boolean PreviousBit()
        {
            Previous();
            return GetBit(this.Length - 1);
        }

        /// <summary>
        /// Search for the input BitArray in the sequence responsible for the LFSR;
        /// and update the Current value when found.
        /// Returns True/False for syncronization
        /// This method only works if you know the sequence.
        /// </summary>
        /// <param name="ba"></param>
        /// <returns></returns>
        public System.Boolean Synchronize(System.Collections.BitArray ba)
        {
            System.Int32 v;
            System.Boolean r;


            // The number of bits in the Length;
            if (ba.Length < this.Length)
            {
                // Exactly Length bits are enough to load the register. The message says "greater",
                // but an equal length passes.
                throw new ArgumentException(string.Format("Bit array must be greater than {0} in Length.", Length));
            }


            // This should sync on the LSB.  And we are assuming that there is an LSB. 
            for (int i = 0; i < this.Length; ++i)
            {
                // Each input bit is fed in the way Next feeds the MSB, starting from whatever
                // m_seed already holds.
                if (ba[i])
                {

                    m_seed = ((m_seed ^ this.Mask) << 1) | 1;
                }
                else
                {

                    m_seed = m_seed << 1;
                }

                m_seed &= m_seedMask;
            }


            // Steps back over the Length shifts just made, so that the check below replays the
            // bits from the start.
            this.Previous(this.Length);


            v = this.Current;
            // IsSyncrhonized advances the register, so the value is saved before it and restored
            // after it.
            r = IsSyncrhonized(ba);
            this.Current = v;

            return r;
        }

        #endregion

        /// <summary>
        /// Checkes an input BitArray against the current and future sequence; to determine if 
        /// the LFSR is synchronized.
        /// </summary>
        /// <param name="ba"></param>
        /// <returns></returns>
        public System.Boolean IsSyncrhonized(System.Collections.BitArray ba)
        {
            System.Boolean r = false;

            // Each input bit is compared with the LSB after a step forward. An empty array returns
            // false, and a mismatch ends the check early.
            foreach (System.Boolean bit in ba)
            {
                r = (bit == this.NextBit());
                if (!r) { break; }

            }
            return r;
        }

        #region Methods Private

        /// <summary>
        /// Returns the the input bit in the current bit sequence.
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        private System.Boolean GetBit(int pos)
        {
            int r = m_seed;
            // Negative positions read bit 0, because no shift is applied.
            if (pos > 0)
            {
                r = r >> pos;
            }


            return ((r & 0x01) == 0x01);
        }

        #endregion
    }

}
