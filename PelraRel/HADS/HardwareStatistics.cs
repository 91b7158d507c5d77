/*
 * Keeps cycle counts for the instrument's mechanical switches, relays and attenuators, along with
 * alignment times and temperatures, and reports them as "label,value" strings. Hardware code calls
 * the Increment methods as parts move. ZeroInstrumentStatus resets one group of counters, and
 * write-only properties store times and temperatures supplied from outside. GetStatsList builds
 * the report by joining per-subassembly lists, picking them by the product family and options in
 * the inherited m_PathModelOptions, and some entries are read straight from calibration files
 * through the inherited m_AlignDataFactory. Every list builder shares one StringBuilder and clears
 * it before each entry.
 */
namespace HADS
{
    using System;
    using System.Collections;
    using System.Text;

    
    
    
    public class HardwareStatistics : LogicalMeasHW
    {
        
        /// <summary>
        /// Enums of hardware crad groups that can be manipulated by hardware manager module
        /// </summary>
        public enum CardGroups
        {
            /// <summary>
            /// Zeroing group A covers the calibrator switch, the coupling switch and both 2 dB
            /// attenuator counters.
            /// </summary>
            A,
            /// <summary>
            /// Zeroing group B covers the 6, 10, 20, 30 and 40 dB attenuator counters and the fixed
            /// attenuator counter.
            /// </summary>
            B,

            /// <summary>
            /// Zeroes every counter; the stored times and temperatures are left as they are.
            /// </summary>
            All,
            /// <summary>
            /// Zeroes only the input switch bypass counter, which the report labels Low Noise Path
            /// Cycles.
            /// </summary>
            LNP,
            /// <summary>
            /// Zeroes only the preselector bypass counter, reported as Preselector Bypass Cycles.
            /// </summary>
            MPB,
            RFPInput2,
            RFPBypass,
            RFInput,
            /// <summary>
            /// Zeroes the VW attenuator total together with its 6 dB and 14 dB card counters.
            /// </summary>
            VW
        }

        #region Private Data Members
        /// <summary>
        /// One buffer reused by every Get...List method: each entry clears it with Remove(0,
        /// Length), appends a label and a value, and copies it out with ToString before the next
        /// entry reuses it.
        /// </summary>
        private StringBuilder m_TheString;

        // Counters
        private int m_CalSwitch;
        /// <summary>
        /// Reported for every family as AC/DC Switch Cycles, and cleared with group A rather than
        /// in a group of its own.
        /// </summary>
        private int m_CouplingSwitch;
        private int m_AttenA2dB;
        private int m_AttenB2dB;
        private int m_Atten6dB;
        private int m_Atten10dB;
        private int m_Atten20dB;
        private int m_Atten30dB;
        private int m_Atten40dB;
        private int m_FixedAtten;
        /// <summary>
        /// The two aux IF out relay counters are cleared only when the group is All.
        /// </summary>
        private int m_AuxIFOutRelayIF;
        private int m_AuxIFOutRelayLogVideo;
        private int m_PreselectorBypassSwitch;
        private int m_InputSwitchBypassSwitch;

        /// <summary>
        /// The RF preselector counters are reported only for the MXE and PXE families, while
        /// m_RfInputSwitch is reported only for the other families.
        /// </summary>
        private int m_Rfpresel2ndInputSwitch;
        private int m_RfpreselBypassSwitch;
        private int m_RfInputSwitch;

        /// <summary>
        /// m_VWAtten counts every VW attenuator move, and the two card counters below count only
        /// the moves whose flags asked for them, so between resets each card count stays at or
        /// below this total.
        /// </summary>
        private int m_VWAtten;
        private int m_6dBVWAtten;
        private int m_14dBVWAtten;

        // P11 2290
        private double m_LastConductedAlignDateTime;
        /// <summary>
        /// These fields and m_LastConductedAlignDateTime are written only by
        /// GetLastRFPreselectorAlignmentDateTimeAndTemp, which refills them from calibration files
        /// each time the MXE or PXE report is built.
        /// </summary>
        private double m_LastRadiatedAlignDateTime;
        private double m_LastConductedAlignTemp;
        private double m_LastRadiatedAlignTemp;
        private double m_LastRfPreselCharacterizeDateTime;
        private double m_LastRfPreselCharacterizeAlignTemp;

        // Error Log Stuff
        private double m_MinTempExtreme;
        /// <summary>
        /// m_MinTempExtreme and this field are reached only through their public properties;
        /// GetStatsList does not print them.
        /// </summary>
        private double m_MaxTempExtreme;
        /// <summary>
        /// Set through the write-only preselector properties and printed by GetPreselectorList,
        /// which runs only for families other than MXE and PXE.
        /// </summary>
        private double m_DateTimePreselectorCharacterization;
        private double m_TempPreselectorCharacterization;

        /// <summary>
        /// Set through the write-only properties below and printed by
        /// Get10MHzOutputToReferenceInputList; they stay 0.0 until a caller sets them.
        /// </summary>
        private double m_DateTimeRefClockOutput;
        private double m_TempRefClockOutput;        
        #endregion

        /// <summary>
        /// Parameterless Constructor
        /// </summary>
        public HardwareStatistics()
        {
            // initialize statistics counters
            m_TheString = new StringBuilder();
            // Every counter starts at zero; time and temperature fields start at 0.0, so a report
            // built before any setter runs prints 0 for them.
            m_CalSwitch = 0;
            m_CouplingSwitch = 0;
            m_AttenA2dB = 0;
            m_AttenB2dB = 0;
            m_Atten6dB = 0;
            m_Atten10dB = 0;
            m_Atten20dB = 0;
            m_Atten30dB = 0;
            m_Atten40dB = 0;
            m_FixedAtten = 0;
            m_AuxIFOutRelayIF = 0;
            m_AuxIFOutRelayLogVideo = 0;

            m_InputSwitchBypassSwitch = 0;
            m_PreselectorBypassSwitch = 0;

            m_Rfpresel2ndInputSwitch = 0;
            m_RfpreselBypassSwitch = 0;
            m_RfInputSwitch = 0;
            // error log stuff
            m_MinTempExtreme = 0.0;
            m_MaxTempExtreme = 0.0;
            m_DateTimePreselectorCharacterization = 0.0;
            m_TempPreselectorCharacterization = 0.0;
            m_DateTimeRefClockOutput = 0.0;
            m_TempRefClockOutput = 0.0;

            m_VWAtten = 0;
            m_14dBVWAtten = 0;
            m_6dBVWAtten = 0;
        }

        /// <summary>
        /// Write-only: callers push the value in, and only the report reads it back.
        /// </summary>
        public double DateTimeRefClockOutput { set { m_DateTimeRefClockOutput = value; } }
        public double TempRefClockOutput { set { m_TempRefClockOutput = value; } }
        #region Properties
        /// <summary>
        /// Gets the Calibrator Switch Cycles
        /// </summary>
        public int CalSwitch
        {
            get
            {
                return m_CalSwitch;
            }
        }

        /// <summary>
        /// The Coupling Switch Cycles
        /// </summary>
        public int CouplingSwitch
        {
            get
            {
                return m_CouplingSwitch;
            }
        }

        /// <summary>
        /// The 2 dB AttenA Cycles
        /// </summary>
        public int AttenA2dB
        {
            get
            {
                return m_AttenA2dB;
            }
        }

        /// <summary>
        /// The 2 dB AttenB Cycles
        /// </summary>
        public int AttenB2dB
        {
            get
            {
                return m_AttenB2dB;
            }
        }

        /// <summary>
        /// The 6 dB Cycles
        /// </summary>
        public int Atten6dB
        {
            get
            {
                return m_Atten6dB;
            }
        }

        /// <summary>
        /// The 10 dB Cycles
        /// </summary>
        public int Atten10dB
        {
            get
            {
                return m_Atten10dB;
            }
        }

        /// <summary>
        /// The 20 dB Cycles
        /// </summary>
        public int Atten20dB
        {
            get
            {
                return m_Atten20dB;
            }
        }

        /// <summary>
        /// The 30 dB Cycles
        /// </summary>
        public int Atten30dB
        {
            get
            {
                return m_Atten30dB;
            }
        }

        /// <summary>
        /// The 40 dB Cycles
        /// </summary>
        public int Atten40dB
        {
            get
            {
                return m_Atten40dB;
            }
        }

        /// <summary>
        /// Counts of VW attenuator moves that also switched the 6 dB or 14 dB card, set by the
        /// flags passed to IncrementVWAttenuator.
        /// </summary>
        public int VW6dBAtten{ get { return m_6dBVWAtten; } }
        public int VW14dBAtten { get { return m_14dBVWAtten; } }
        /// <summary>
        /// The FIXED ATTEN Cycles
        /// </summary>
        public int FixedAtten
        {
            get
            {
                return m_FixedAtten;
            }
        }

        /// <summary>
        /// The AUX IF Out Relay Cycles
        /// </summary>
        public int AuxIFOutRelayIF
        {
            get
            {
                return m_AuxIFOutRelayIF;
            }
        }

        /// <summary>
        /// The AUX IF Out Relay Log Video
        /// </summary>
        public int AuxIFOutRelayLogVideo
        {
            get
            {
                return m_AuxIFOutRelayLogVideo;
            }
        }

        /// <summary>
        /// Appears in the report only for the MXE and PXE families; cleared by the RFPInput2 group.
        /// </summary>
        public int RFPresel2ndInputSwitch
        {
            get
            {
                return m_Rfpresel2ndInputSwitch;
            }
        }

        /// <summary>
        /// Appears in the report only for the MXE and PXE families; cleared by the RFPBypass group.
        /// </summary>
        public int RFPreselBypassSwitch
        {
            get
            {
                return m_RfpreselBypassSwitch;
            }
        }

        /// <summary>
        /// Appears in the report only for families other than MXE and PXE; cleared by the RFInput
        /// group.
        /// </summary>
        public int RFInputSwitch
        {
            get
            {
                return m_RfInputSwitch;
            }
        }


        /// <summary>
        /// Total VW attenuator moves, advanced on every IncrementVWAttenuator call whatever the
        /// flags are.
        /// </summary>
        public int VWAtten
        {
            get
            {
                return m_VWAtten;
            }
        }

        /// <summary>
        /// A plain stored value; nothing here checks it against MaxTempExtreme.
        /// </summary>
        public double MinTempExtreme
        {
            get
            {
                return m_MinTempExtreme;
            }
            set
            {
                this.m_MinTempExtreme = value;
            }
        }

        public double MaxTempExtreme
        {
            get
            {
                return m_MaxTempExtreme;
            }
            set
            {
                this.m_MaxTempExtreme = value;
            }
        }

        /// <summary>
        /// Write-only; the value shows up in the report as Time Of Last Characterize Preselector.
        /// </summary>
        public double DateTimePreselectorCharacterization
        {
            set
            {
                this.m_DateTimePreselectorCharacterization = value;
            }
        }

        /// <summary>
        /// Write-only; shows up as Temperature Of Last Characterize Preselector, and like the time
        /// it is not cleared by ZeroInstrumentStatus.
        /// </summary>
        public double TemperaturePreselectorCharacterization
        {
            set
            {
                this.m_TempPreselectorCharacterization = value;
            }
        }

        #endregion

        /// <summary>
        /// Binds to the H/W manager; no hardware links are needed
        /// </summary>
        /// <param name="hardwareManager">instance of H/W manager</param>
        public override void Bind(HardwareManager hardwareManager)
        {                           
        }

        /// <summary>
        /// Increments the calibrator switch cycles counter
        /// </summary>
        public void IncrementCalSwitch()
        {
            // Every counter is a plain int increment with no bound; in C#'s default unchecked
            // context, int.MaxValue plus one wraps to int.MinValue.
            m_CalSwitch++;
        }

        /// <summary>
        /// Increments the coupling switch cycles counter
        /// </summary>
        public void IncrementCouplingSwitch()
        {
            // Printed as AC/DC Switch Cycles for every product family.
            m_CouplingSwitch++;
        }

        /// <summary>
        /// Increments the 2dB #1 atten cycles counter
        /// </summary>
        public void Increment2dBAttenA()
        {
            m_AttenA2dB++;
        }

        /// <summary>
        /// Increments the 2dB #2 atten cycles counter
        /// </summary>
        public void Increment2dBAttenB()
        {
            m_AttenB2dB++;
        }

        /// <summary>
        /// Increments the 6dB atten cycles counter
        /// </summary>
        public void Increment6dBAtten()
        {
            m_Atten6dB++;
        }

        /// <summary>
        /// Increments the 10dB atten cycles counter
        /// </summary>
        public void Increment10dBAtten()
        {
            m_Atten10dB++;
        }

        /// <summary>
        /// Increments the 20dB atten cycles counter
        /// </summary>
        public void Increment20dBAtten()
        {
            m_Atten20dB++;
        }

        /// <summary>
        /// Increments the 30dB atten cycles counter
        /// </summary>
        public void Increment30dBAtten()
        {
            m_Atten30dB++;
        }

        /// <summary>
        /// Increments the 40dB atten cycles counter
        /// </summary>
        public void Increment40dBAtten()
        {
            m_Atten40dB++;
        }

        /// <summary>
        /// Increments the fixed atten cycles counter
        /// </summary>
        public void IncrementFixedAtten()
        {
            // Printed only for the CXA and CXA_m families, although it is counted and zeroed for
            // every family.
            m_FixedAtten++;
        }

        /// <summary>
        /// Increments the IF output relay cycles counter
        /// </summary>
        public void IncrementAuxIFOutRelayIF()
        {
            m_AuxIFOutRelayIF++;
        }

        /// <summary>
        /// Increments the Log Video relay cycles counter
        /// </summary>
        public void IncrementAuxIFOutRelayLogVideo()
        {
            m_AuxIFOutRelayLogVideo++;
        }

        /// <summary>
        /// Increments the Preselector Bypass Switch cycles
        /// </summary>
        public void IncrementPreselectorBypassSwith()
        {
            // Feeds the Preselector Bypass Cycles entry in GetAttenList and is cleared by the MPB
            // group.
            m_PreselectorBypassSwitch++;
        }

        /// <summary>
        /// Increments the Input Switch Bypass cycles
        /// </summary>
        public void IncrementInputSwitchBypassSwitch()
        {
            // Feeds the Low Noise Path Cycles entry in GetAttenList and is cleared by the LNP
            // group.
            m_InputSwitchBypassSwitch++;
        }

        public void IncrementRFPresel2ndInputSwitch()
        {
            m_Rfpresel2ndInputSwitch++;
        }

        public void IncrementRFPreselBypassSwitch()
        {
            m_RfpreselBypassSwitch++;
        }


        /// <summary>
        /// Cleared by the RFInput group and printed only for families other than MXE and PXE.
        /// </summary>
        public void IncrementRFInputSwitch()
        {
            m_RfInputSwitch++;
        }

        /// <summary>
        /// Counts one VW attenuator move and, for each flag that is set, one move of that card. For
        /// example, (true, false) adds 1 to VWAtten and VW14dBAtten and leaves VW6dBAtten
        /// unchanged, while (false, false) still adds 1 to VWAtten.
        /// </summary>
        public void IncrementVWAttenuator(bool increment14dBCard, bool increment6dBCard)
        {
            m_VWAtten++;
            if (increment14dBCard) Increment14dBVWAttenuator();
            if (increment6dBCard) Increment6VWdBAttenuator();
        }
        
        /// <summary>
        /// Private, so the card counters change only through IncrementVWAttenuator and stay tied to
        /// m_VWAtten.
        /// </summary>
        private void Increment6VWdBAttenuator()
        {
            m_6dBVWAtten++;
        }
        private void Increment14dBVWAttenuator()
        {
            m_14dBVWAtten++;
        }

        /// <summary>
        /// Zeros counters identified by the group parameter
        /// </summary>
        /// <param name="group">The group identifier</param>
        public void ZeroInstrumentStatus(CardGroups group)
        {
            // Each group calls one private zeroing helper, and All calls every helper. An integer
            // cast to CardGroups that matches no case changes nothing, and only counters are
            // reset, never the stored times or temperatures.
            switch (group)
            {
                case CardGroups.A:
                    ZerroAttenuatorA();
                    break;

                case CardGroups.B:
                    ZerroAttenuatorB();
                    break;

                case CardGroups.LNP:
                    ZeroInputBypassSwitch();
                    break;

                case CardGroups.MPB:
                    ZeroPreselectorBypassSwitch();
                    break;

                case CardGroups.RFPInput2:
                    ZeroRFPresel2ndInputSwitch();
                    break;

                case CardGroups.RFPBypass:
                    ZeroRFPreselBypassSwitch();
                    break;

                case CardGroups.RFInput:
                    ZeroRFInputSwitch();
                    break;

                case CardGroups.VW:
                    ZeroVWAttenuator();
                    break;

                // The only path that reaches ZerroAuxIFOutRelays, so the aux IF relay counts
                // survive every other group.
                case CardGroups.All:
                    // zeroing of all relays
                    ZerroAttenuatorA();
                    ZerroAttenuatorB();
                    ZerroAuxIFOutRelays();
                    ZeroInputBypassSwitch();
                    ZeroPreselectorBypassSwitch();
                    ZeroRFPresel2ndInputSwitch();
                    ZeroRFPreselBypassSwitch();
                    ZeroRFInputSwitch();
                    ZeroVWAttenuator();
                    break;
            }
            
        }

        /// <summary>
        /// Clears the total and both card counters together, so after a reset the card counts
        /// cannot exceed the total.
        /// </summary>
        private void ZeroVWAttenuator()
        {
            m_VWAtten = 0;
            m_6dBVWAtten = 0;
            m_14dBVWAtten = 0;
        }
        /// <summary>
        /// Zeros the counters associated with the attenuator A subassembly
        /// </summary>
        private void ZerroAttenuatorA()
        {
            // Group A takes the calibrator and coupling switches as well as both 2 dB attenuators,
            // so zeroing A resets all four together.
            m_CalSwitch = 0;
            m_CouplingSwitch = 0;
            m_AttenA2dB = 0;
            m_AttenB2dB = 0;
        }

        /// <summary>
        /// Zeros the counters associated with the attenuator B subassembly
        /// </summary>
        private void ZerroAttenuatorB()
        {
            // Group B takes the stepped and fixed attenuators; the 2 dB pair belongs to group A,
            // not here.
            m_Atten6dB = 0;
            m_Atten10dB = 0;
            m_Atten20dB = 0;
            m_Atten30dB = 0;
            m_Atten40dB = 0;
            m_FixedAtten = 0;
        }

        /// <summary>
        /// Zeros the counters associated with the aux if out subassembly
        /// </summary>
        private void ZerroAuxIFOutRelays()
        {
            m_AuxIFOutRelayIF = 0;
            m_AuxIFOutRelayLogVideo = 0;
        }

        /// <summary>
        /// Zeros the counter associated with the Input switch bypass cycles
        /// </summary>
        private void ZeroInputBypassSwitch()
        {
            // This counter is the one printed as Low Noise Path Cycles.
            m_InputSwitchBypassSwitch = 0;
        }                

        /// <summary>
        /// Zeros the counter associated with the Preselector switch bypass cycles
        /// </summary>
        private void ZeroPreselectorBypassSwitch()
        {
            m_PreselectorBypassSwitch = 0;
        }

        private void ZeroRFPresel2ndInputSwitch()
        {
            m_Rfpresel2ndInputSwitch = 0;
        }

        private void ZeroRFPreselBypassSwitch()
        {
            m_RfpreselBypassSwitch = 0;
        }

        private void ZeroRFInputSwitch()
        {
            m_RfInputSwitch = 0;
        }


        /// <summary>
        /// Returns an ArrayList of strings containing the all statistics associated with logical hardware type
        /// </summary>        
        public ArrayList GetStatsList()
        {
            // Combine all the logical hardware string ArrayList
            ArrayList returnTheList = GetCalSwitchList();

            // ProductFamily must be non-null, because CompareTo is called on it. CXA and CXA_m add
            // the fixed atten entry and then, not being MXE or PXE, also take the else branch, so
            // a CXA report runs cal switch, fixed atten, coupling, atten, preselector, reference
            // clock, RF input, the optional noise model, then VW.
            string productFamily = m_PathModelOptions.ProductFamily;
            if(productFamily.CompareTo("CXA") == 0 || productFamily.CompareTo("CXA_m") == 0)
            {
                returnTheList.AddRange(GetFixedAttenList());
            }

            // MXE and PXE get the RF preselector switch counts and alignment data in place of the
            // preselector characterization, reference clock and RF input entries; every other
            // family takes the else branch.
            if(productFamily.CompareTo("MXE") == 0 || productFamily.CompareTo("PXE") == 0)
            {
                returnTheList.AddRange(GetCouplingSwitchList());
                returnTheList.AddRange(GetAttenList());
                returnTheList.AddRange(GetRFPresel2ndInputSwitchList());
                returnTheList.AddRange(GetRFPreselBypassSwitchList());
                returnTheList.AddRange(GetLastRFPreselectorAlignmentDateTimeAndTemp());
            }
            else
            {
                returnTheList.AddRange(GetCouplingSwitchList());
                returnTheList.AddRange(GetAttenList());
                returnTheList.AddRange(GetPreselectorList());
                returnTheList.AddRange(Get10MHzOutputToReferenceInputList());                
                returnTheList.AddRange(GetRFInputSwitchList());
            }

            // The noise model section is added only when option NF2 is present, and it reads two
            // calibration files.
            if (m_PathModelOptions.IsOption("NF2"))
            {
                returnTheList.AddRange(GetSystemNoiseModelList());
            }
            // The VW attenuator entries come last for every family.
            returnTheList.AddRange(GetVWAttenList());

            // Each call builds a new ArrayList from the current values, starting with the
            // calibrator switch line.
            return returnTheList;
        }

        /// <summary>
        /// Returns an ArrayList of strings containing the statistics associated with the FM1 subassembly
        /// </summary>
        /// <returns>The ArrayList of FM1 statistics strings</returns>
        private ArrayList GetAttenList()
        {
            // Besides the seven mechanical attenuator counters, this list also carries the Low
            // Noise Path and Preselector Bypass counters, so those two are printed for every
            // family.
            ArrayList returnTheList = new ArrayList();            

            // Atten stuff
            m_TheString.Remove(0, m_TheString.Length);
            // Each entry is a label and a value joined by a comma with no space; for example, a
            // count of 12 gives "2 dB #1 Mechanical Atten Cycles,12".
            m_TheString.Append("2 dB #1 Mechanical Atten Cycles,");
            m_TheString.Append(this.AttenA2dB.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("2 dB #2 Mechanical Atten Cycles,");
            m_TheString.Append(this.AttenB2dB.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("6 dB Mechanical Atten Cycles,");
            m_TheString.Append(this.Atten6dB.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("10 dB Mechanical Atten Cycles,");
            m_TheString.Append(this.Atten10dB.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("20 dB Mechanical Atten Cycles,");
            m_TheString.Append(this.Atten20dB.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("30 dB Mechanical Atten Cycles,");
            m_TheString.Append(this.Atten30dB.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("40 dB Mechanical Atten Cycles,");
            m_TheString.Append(this.Atten40dB.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Low Noise Path Cycles,");
            m_TheString.Append(m_InputSwitchBypassSwitch.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Preselector Bypass Cycles,");
            m_TheString.Append(m_PreselectorBypassSwitch.ToString());
            returnTheList.Add(m_TheString.ToString());
            
            return returnTheList;
        }

        /// <summary>
        /// Returns an ArrayList of strings containing the statistics associated with the VW attenuator
        /// </summary>
        /// <returns>The ArrayList of VW attenuator statistics strings</returns>
        private ArrayList GetVWAttenList()
        {
            // Three entries in a fixed order: the VW total, then the 6 dB card count, then the 14
            // dB card count.
            ArrayList returnTheList = new ArrayList();            

            // Atten stuff
            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("VW Mechanical Atten Cylces,");
            m_TheString.Append(this.VWAtten.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("VW 6dB Mechanical Atten Cylces,");
            m_TheString.Append(VW6dBAtten.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("VW 14dB Mechanical Atten Cylces,");
            m_TheString.Append(VW14dBAtten.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// Returns an ArrayList of strings containing the statistics associated with the FM64 subassembly
        /// </summary>
        /// <returns>The ArrayList of FM64 statistics strings</returns>
        private ArrayList GetFixedAttenList()
        {
            // A single entry, requested by GetStatsList only for CXA and CXA_m.
            ArrayList returnTheList = new ArrayList();

            // Fixed Atten stuff
            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Fixed Atten Cycles,");
            m_TheString.Append(this.FixedAtten.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// Returns an ArrayList of strings containing the statistics associated with the FM2 subassembly
        /// </summary>
        /// <returns>The ArrayList of FM2 statistics strings</returns>
        private ArrayList GetCouplingSwitchList()
        {
            // A single entry holding the coupling switch count.
            ArrayList returnTheList = new ArrayList();

            // AC/DC Switch Cycles
            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("AC/DC Switch Cycles,");
            m_TheString.Append(this.CouplingSwitch.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// Returns an ArrayList of strings containing the statistics associated with the RIB subassembly
        /// </summary>
        /// <returns>The ArrayList of RIB statistics strings</returns>
        private ArrayList GetCalSwitchList()
        {
            // A single entry; GetStatsList uses this list as the start of its result and appends
            // every other section to it.
            ArrayList returnTheList = new ArrayList();

            // Calibrator Switch Cycles
            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Calibrator Switch Cycles,");
            m_TheString.Append(this.CalSwitch.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// Gets the Aux IF Out Relay statistics list
        /// </summary>
        /// <returns>The Aux IF Out Relay statistics list</returns>
        private ArrayList GetAuxIFOutRelayIFList()
        {
            // Gives one entry for the IF relay counter in the same label,value form as the other
            // lists.
            ArrayList returnTheList = new ArrayList();

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("AuxIFOut Relay Cycles,");
            m_TheString.Append(this.m_AuxIFOutRelayIF.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// Gets the Aux IF Out Relat Log Video statistics list
        /// </summary>
        /// <returns>The Aux IF Out Relay Log Video statistics list</returns>
        private ArrayList GetAuxIFOutRelayLogVideoList()
        {
            // Gives one entry for the log video relay counter in the same label,value form.
            ArrayList returnTheList = new ArrayList();

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("AuxIFOutLogVideo Relay Cycles,");
            m_TheString.Append(this.m_AuxIFOutRelayLogVideo.ToString());                        
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// A single entry, added only for MXE and PXE.
        /// </summary>
        private ArrayList GetRFPresel2ndInputSwitchList()
        {
            ArrayList returnTheList = new ArrayList();

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("RFPresel Input2 Switch Cycles,");
            m_TheString.Append(this.RFPresel2ndInputSwitch.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        private ArrayList GetRFPreselBypassSwitchList()
        {
            ArrayList returnTheList = new ArrayList();

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("RFPresel Bypass Switch Cycles,");
            m_TheString.Append(this.RFPreselBypassSwitch.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// A single entry, added only for families other than MXE and PXE.
        /// </summary>
        private ArrayList GetRFInputSwitchList()
        {
            ArrayList returnTheList = new ArrayList();

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("RFInput Switch Cycles,");
            m_TheString.Append(this.RFInputSwitch.ToString());
            returnTheList.Add(m_TheString.ToString());
            
            return returnTheList;
        }

        /// <summary>
        /// Prints the reference clock time and temperature exactly as the setters stored them, with
        /// double.ToString giving "0" when they were never set.
        /// </summary>
        private ArrayList Get10MHzOutputToReferenceInputList()
        {
            ArrayList returnTheList = new ArrayList();

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Time Of Last Reference Clock Output Alignment,");
            m_TheString.Append(m_DateTimeRefClockOutput.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Temperature Of Last Reference Clock Output Alignment,");
            m_TheString.Append(m_TempRefClockOutput.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        /// <summary>
        /// Prints the stored preselector characterization time and temperature, with 0 for any that
        /// were never set.
        /// </summary>
        private ArrayList GetPreselectorList()
        {
            ArrayList returnTheList = new ArrayList();

            // Characterize Preselector stuff
            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Time Of Last Characterize Preselector,");
            m_TheString.Append(this.m_DateTimePreselectorCharacterization.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Temperature Of Last Characterize Preselector,");
            m_TheString.Append(this.m_TempPreselectorCharacterization.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }


        // P11 2290
        private ArrayList GetLastRFPreselectorAlignmentDateTimeAndTemp()
        {
            // Reads each calibration file as a BasicCalFile and uses index 0 as a temperature and
            // index 1 as a time value. GetCalFile must return that type, because otherwise the as
            // cast yields null and the indexer throws NullReferenceException.
            ArrayList returnTheList = new ArrayList();

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile tmpCalFile;
            tmpCalFile =  m_AlignDataFactory.GetCalFile("RFPreselConductedDeltaP0") as  PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            m_LastConductedAlignTemp = tmpCalFile[0];
            m_LastConductedAlignDateTime = tmpCalFile[1];
            
            tmpCalFile = m_AlignDataFactory.GetCalFile("RFPreselConductedDeltaP1") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            // Of the conducted pair, the file with the smaller index-1 value is kept, together
            // with its temperature. For example, P0 at 500 and P1 at 300 keeps 300 and P1's
            // temperature, while equal values keep P0.
            if (m_LastConductedAlignDateTime > tmpCalFile[1])
            {
                m_LastConductedAlignTemp = tmpCalFile[0];
                m_LastConductedAlignDateTime = tmpCalFile[1];
            }            

            tmpCalFile = m_AlignDataFactory.GetCalFile("RFPreselRadiatedDeltaP0") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;            
            m_LastRadiatedAlignTemp = tmpCalFile[0];
            m_LastRadiatedAlignDateTime = tmpCalFile[1];

            tmpCalFile = m_AlignDataFactory.GetCalFile("RFPreselRadiatedDeltaP1") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            // The same choice for the radiated pair: P1 replaces P0 only when its index-1 value is
            // strictly smaller.
            if (m_LastRadiatedAlignDateTime > tmpCalFile[1])
            {
                m_LastRadiatedAlignTemp = tmpCalFile[0];
                m_LastRadiatedAlignDateTime = tmpCalFile[1];
            }


            // The characterization values come from a single file, with no comparison.
            tmpCalFile = m_AlignDataFactory.GetCalFile("RFPreselFilterRamOffsetVTune1") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            m_LastRfPreselCharacterizeAlignTemp = tmpCalFile[0];
            m_LastRfPreselCharacterizeDateTime = tmpCalFile[1];

            // Six entries in a fixed order: conducted time and temperature, radiated time and
            // temperature, then characterization time and temperature.
            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Time Of Last RFPresel Conducted Alignment,");
            m_TheString.Append(m_LastConductedAlignDateTime.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Temperature Of Last RFPresel Conducted Alignment,");
            m_TheString.Append(m_LastConductedAlignTemp.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Time Of Last RFPresel Radiated Alignment,");
            m_TheString.Append(m_LastRadiatedAlignDateTime.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Temperature Of Last RFPresel Radiated Alignment,");
            m_TheString.Append(m_LastRadiatedAlignTemp.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Time Of Last Characterize RF Preselector,");
            m_TheString.Append(m_LastRfPreselCharacterizeDateTime.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Temperature Of Last Characterize RF Preselector,");
            m_TheString.Append(m_LastRfPreselCharacterizeAlignTemp.ToString());
            returnTheList.Add(m_TheString.ToString());

            return returnTheList;
        }

        private ArrayList GetSystemNoiseModelList()
        {
            ArrayList returnTheList = new ArrayList();

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile tmpCalFile;

            // Time and temperature come from two separate calibration files, each read at index 0
            // through GetValue; both casts must succeed or the GetValue calls throw.
            tmpCalFile = m_AlignDataFactory.GetCalFile("SystemNoiseModelAlignmentInfo") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile tmpTempCalFile;
            tmpTempCalFile = m_AlignDataFactory.GetCalFile("TempOfSystemNoiseModelAlignment") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            double time = tmpCalFile.GetValue(0);
            // A NaN time is printed as 0 and a NaN temperature as -275.0, so both entries always
            // carry a number.
            if(double.IsNaN(time))
            {
                time = 0;
            }
            double temp = tmpTempCalFile.GetValue(0);
            if(double.IsNaN(temp))
            {
                temp = -275.0;
            }

            
            // The time entry comes before the temperature entry, as in the other alignment
            // sections.
            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Time Of Last System Noise Model Alignment,");
            m_TheString.Append(time.ToString());
            returnTheList.Add(m_TheString.ToString());

            m_TheString.Remove(0, m_TheString.Length);
            m_TheString.Append("Temperature Of Last System Noise Model Alignment,");
            m_TheString.Append(temp.ToString());
            returnTheList.Add(m_TheString.ToString());
            return returnTheList;
        }
    }
}
