/*
 * Programs a hop RAM with one switch-control word per entry of a sweep segment's hardware access
 * list, then records what was latched. Init must run before SetupSweep, because it builds the
 * attenuation word array, its reverse lookup table and the bypass, preamp and microwave words. For
 * each entry, SetupSweep selects the address, chooses a word from attenuation, bypass, mixing band
 * and preamp mode, writes it, reads it back, and stores the looked-up attenuation step into the
 * entry. Bind binds all nine latches, and ResetSweep strobes a reset only while the enable latch
 * is nonzero.
 */
using System;
using System.Diagnostics;
using PH = PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Class: SAFecHopRam - Generic Class for all Hop Ram Based Instruments.
    /// </summary>
    public class SAFecHopRam : LogicalMeasHW
    {
        #region Instance Data

        public Latch HopRamEnableAll;

        public Latch HopRamEnableElecAttenAll;

        public Latch HopRamIntSwpSlope;

        public Latch HopRamIntSwpIgnore1stEdge;

        public Latch HopRamStartAddress;

        public Latch HopRamStopAddress;

        public Latch HopRamAddress;

        public Latch HopRamWriteSafeSwitchControlAll;

        public Latch HopRamResetSweepStrobe;

        /// <summary>
        /// Reverse of m_eAttLatchValues, mapping a latch word to its array index; it is used to
        /// turn the read-back word into an attenuation step.
        /// </summary>
        protected System.Collections.Hashtable m_eAttTable;

        protected Int32 m_fullEnable;

        protected Int32 m_eAttenEnable;

        protected Int32 m_atten0dB;

        protected Int32 m_atten20dB;

        protected Int32[] m_eAttLatchValues;

		protected Int32 m_rfBypassVal;

		protected Int32 m_rfPreampVal;

		protected Int32 m_uWPreampVal;

		protected Int32 m_uWThrsVal;

        #endregion Instance Data

        #region Construction

        /// <summary>
        /// Constructor - Call base constructor, then construct instance data
        /// </summary>
        public SAFecHopRam()
            :
            base()
        {
            PH.Logging.PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Constructing SAFecHopRam object");
        }

        /// <summary>
        /// Bind - Bind to Hardware Manager
        /// </summary>
        /// <param name="hwMgr">Reference to the hardware manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            this.HopRamEnableAll.Bind(hwMgr);

            this.HopRamEnableElecAttenAll.Bind(hwMgr);

            this.HopRamIntSwpSlope.Bind(hwMgr);

            this.HopRamIntSwpIgnore1stEdge.Bind(hwMgr);

            this.HopRamStartAddress.Bind(hwMgr);

            this.HopRamStopAddress.Bind(hwMgr);

            this.HopRamAddress.Bind(hwMgr);

            this.HopRamWriteSafeSwitchControlAll.Bind(hwMgr);

            this.HopRamResetSweepStrobe.Bind(hwMgr);
        }

        /// <summary>
        /// Init - Initialize Hardware Objects by any means necessary
        /// </summary>
        public override void Init()
        {
            // 524287 is 2^19 − 1, the low 19 bits set.
            m_fullEnable = 524287; // all enables set

            // 252 is 0xFC, bits 2–7 set.
            m_eAttenEnable = 252; // e atten enables set

            m_atten0dB = 9216;

            m_atten20dB = 9344;

            // SetupSweep uses the rounded EAtten value as the index, so it must lie in 0–24, the
            // 25 entries here. Index 0 equals m_atten0dB and index 20 equals m_atten20dB.
            m_eAttLatchValues = new Int32[]{    9216,  // 0 dB
                                                9248,
                                                9280,
                                                9312,
                                                9296,
                                                9220,
                                                9252,
                                                9284,
                                                9316,
                                                9300,
                                                9224,
                                                9256,
                                                9288,
                                                9320,
                                                9304,
                                                9228,
                                                9260,
                                                9292,
                                                9324,
                                                9308,
                                                9344,  // 20 dB
                                                9376,
                                                9408,
                                                9440,
                                                9424
                                             };

            m_eAttTable = new System.Collections.Hashtable();

            // Every word in the array is distinct, so Add never meets a duplicate key.
            for (int i = 0; i < m_eAttLatchValues.Length; i++)
            {
                m_eAttTable.Add(m_eAttLatchValues[i], i);
            }

			// None of these four words is in m_eAttTable. If one is read back, the lookup returns
			// null, Convert.ToInt16 turns that into 0, and the entry's EAtten becomes 0.
			m_rfBypassVal	= 0x2602;
			m_rfPreampVal	= 0x2500;
			m_uWPreampVal	= 0x28200;
			m_uWThrsVal		= 0x482FC;
        }
        #endregion Construction

        #region Hop Ram

        public virtual void SetupSweep(SweepSegmentInfo segment)
        {
			// A null list or one with a single entry is not programmed; instead all enables are
			// cleared.
			if (segment.HWAccListSweep != null && segment.HWAccListSweep.Count > 1)
			{
				Boolean LOSep = false;
				Double[] eAts = new Double[segment.HWAccListSweep.Count];
				Boolean[] bypass = new Boolean[segment.HWAccListSweep.Count];
				int[] MB = new int[segment.HWAccListSweep.Count];
				PH.PreAmpMode[] pa = new PH.PreAmpMode[segment.HWAccListSweep.Count];
 
				for (int i = 0; i < eAts.Length; i++)
				{
					PH.HWAccListInfo hal = (PH.HWAccListInfo)segment.HWAccListSweep[i];
					eAts[i] = hal.EAtten;

					// Exact type comparison: a subclass of either LS info type falls into the
					// final branch, which turns off preamp, bypass and mixing band and selects the
					// electronic-attenuation-only enable.
					if (hal.GetType() == typeof(PH.HWAccListSweepInfoForLS))
					{
						pa[i] = ((PH.HWAccListSweepInfoForLS)hal).PreAmpMode;
						
						bypass[i] = ((PH.HWAccListSweepInfoForLS)hal).EAttenBypass;
						
						MB[i] = ((PH.HWAccListSweepInfoForLS)hal).MixingBand;
					}
					else if (hal.GetType() == typeof(PH.HWAccListIQInfoForLS))
					{
						pa[i] = ((PH.HWAccListIQInfoForLS)hal).PreAmpMode;
						
						bypass[i] = ((PH.HWAccListIQInfoForLS)hal).EAttenBypass;
						
						MB[i] = ((PH.HWAccListIQInfoForLS)hal).MixingBand;
					}
					else
					{
						pa[i] = PH.PreAmpMode.Off;
						bypass[i] = false;
						MB[i] = 0;

						LOSep = true;
					}
				}

				if (LOSep == false)
				{
					HopRamEnableAll.Set(m_fullEnable);
				}
				else
				{
					HopRamEnableElecAttenAll.Set(m_eAttenEnable);
				}

				HopRamIntSwpSlope.Set(0);

				HopRamIntSwpIgnore1stEdge.Set(0);

				HopRamStartAddress.Set(0);

				// The stop address equals the entry count, while addresses 0 to count − 1 are
				// written.
				HopRamStopAddress.Set(eAts.Length);

				for (int i = 0; i < eAts.Length; i++)
				{
					HopRamAddress.Set(i);
					
					// Later checks override earlier ones: bypass replaces the attenuation word, a
					// nonzero mixing band replaces bypass, and any nonzero preamp mode replaces
					// all of them. For example, bypass with mixing band 2 and no preamp writes
					// m_uWThrsVal.
					int eAttLatchValue = m_atten0dB;

					Double atten = eAts[i];
					// Convert.ToInt32 rounds half to even, so 2.5 dB selects index 2 and 3.5
					// selects index 4.
					int tempatt = Convert.ToInt32(atten);
					if (tempatt != 0)
					{
						eAttLatchValue = m_eAttLatchValues[tempatt];
					}

					if (bypass[i])
					{
						eAttLatchValue = m_rfBypassVal;
					}

					if (MB[i] != 0)
					{
						eAttLatchValue = m_uWThrsVal;
					}

					PH.PreAmpMode p = pa[i];
					if (p != 0)
					{
						// With preamp on, the RF preamp word is used when the segment routes
						// through RFBand0; every other route gets the microwave preamp word.
						if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
						{
						eAttLatchValue = m_rfPreampVal;
					}
                    else
                    {
                        eAttLatchValue = m_uWPreampVal;
                    }
					}

					HopRamWriteSafeSwitchControlAll.Set(eAttLatchValue);
	            
                    Int32 writtenEAttenValue = 0;
                    // The value actually latched is read back, so the attenuation reported to the
                    // caller comes from the hardware rather than from the request.
                    HopRamWriteSafeSwitchControlAll.Get(ref writtenEAttenValue);

                    Int16 tempsamp = Convert.ToInt16(m_eAttTable[writtenEAttenValue]);

                    PH.HWAccListInfo hal2 = (PH.HWAccListInfo)segment.HWAccListSweep[i];
                    // Overwrites EAtten in the caller's segment entry with the step that matches
                    // the latched word.
                    hal2.EAtten = tempsamp;
				}

			}
			else
			{
				HopRamEnableAll.Set(0);
			}
        }

        public virtual void ResetSweep()
        {
				// Strobes only when HopRamEnableAll is nonzero, as left by the full-enable path of
				// SetupSweep; after SetupSweep's Set(0) branch no strobe is sent.
				if(HopRamEnableAll.Value != 0)
				{
					HopRamResetSweepStrobe.Set(1);
				}
        }
        #endregion Hop Ram
    }       // class SAFecHopRam
}  // namespace HADS
