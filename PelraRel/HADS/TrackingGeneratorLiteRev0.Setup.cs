/*
 * Brings up a lite tracking generator and configures it per sweep. Init sets the ALC DAC default
 * and the external latches, then arms interrupts and flags the generator as present. SetupSweep
 * takes band, attenuator and ALC level from the first internal segment only.
 * CalculateAttenuatorCapability flattens the attenuator break table into a list of boundaries.
 */
using System;
using System.Collections;



namespace HADS
{
    public partial class TrackingGeneratorLiteRev0 : TrackingGeneratorLite
    {
        #region Methods

        public override void Init()
        {
            #region Init of member Variables
         
            // This default holds until SetupSweep overwrites it from a segment whose generator
            // state and RF are on.
            ALCLevelDacValue = 65535;
            #endregion

            #region External Latch Init
            // Latch settings for initializing
            TGPowerLatch.Set(1, false);

            DACConfigFlagLatch.Set(1, false);
            
            // Convert.ToByte(false) yields 0.
            SafeStateLatch.Set(Convert.ToByte(false), false);
            #endregion

            #region Set up interrupt registers

            SetupInterruptRegister();

            #endregion

            m_HwCapabilities.TGPresent = true;
        }


        public override void SetupInterruptRegister()
        {
            UInt16 interruptRegisterBits = 0;
            UInt16 bitsToWriteToRegister = 0;

            // Writing 6 clears bits 2 and 4 before the register is read back.
            InterruptClear = 6;
            interruptRegisterBits = InterruptRegister;
            // Status bits are crossed into the enable mask: status bit 4 enables mask bit 2, and
            // status bit 2 enables mask bit 4. Existing mask bits are kept by the OR.
            if ((interruptRegisterBits & 4) != 0)
                bitsToWriteToRegister |= 2;

            if ((interruptRegisterBits & 2) != 0)
                bitsToWriteToRegister |= 4;
            InterruptEnableMask |= bitsToWriteToRegister;
        }

        public override double GetSettlingTime(double startFreq, double stopFreq)
        {
            // The frequency range is ignored, so every span gets the same settling time.
            return (TGMinSweepTime);
        }

        public override double[] CalculateAttenuatorCapability()
        {
            double[] AttenuatorBreaks;
            ArrayList tempAttBreaks = new ArrayList();
            // The table is keyed by the strings "0" to "n-1". The output has Count+1 entries: the
            // first break's start, then each break's stop. For example, breaks 0–10 and 10–20 give
            // [0, 10, 20]. An empty table gives an empty array.
            for (int i = 0; i < m_AttenuatorBreaksHt.Count; i++)
            {
                AttenuatorBreakInfo breakInfo = (AttenuatorBreakInfo)m_AttenuatorBreaksHt[i.ToString()];
                if (i == 0)
                {
                    tempAttBreaks.Add(breakInfo.Start);
                }
                tempAttBreaks.Add(breakInfo.Stop);
            }
            AttenuatorBreaks = (double[])tempAttBreaks.ToArray(typeof(double));
            return AttenuatorBreaks;
        }

        public override double[] CalculateFrequencyCapability()
        {
            // This returns a single element holding 0.
            return new double[1];
        }

        public override void SetupSweep(SweepSegmentInfo segment)
        {
            bool firstSegment = true;
            for (int i = 0; i < segment.InternalTGSegments.Count; i++)
            {
                InternalTGSegment tgSegmentInfo =
                    (InternalTGSegment)segment.InternalTGSegments[i];
                // Only the first segment is used, and later iterations do nothing.
                if (firstSegment == true)
                {
                    firstSegment = false;
                    if (tgSegmentInfo.InternalTGState == true &&
                        tgSegmentInfo.InternalTGRFOn == true)
                    {
                        // A band lock of -1 means no lock, so the band comes from the segment.
                        if (InternalTGBandLock != -1)
                        {
                            FrequencyBand = (HADS.TrackingGeneratorEnums.FrequencyBandEnum)(InternalTGBandLock);
                        }
                        else
                        {
                            FrequencyBand =
                            tgSegmentInfo.InternalTGFrequencyBand;
                        }
                        // All three branches assign the same values. Only the write order differs:
                        // falling amplitude writes the attenuator first, and rising amplitude
                        // writes the ALC first.
                        if (tgSegmentInfo.InternalTGAmplitudeStart >
                            tgSegmentInfo.InternalTGAmplitudeStop)
                        {
                            AttenuatorValue = tgSegmentInfo.InternalTGAttenuator;
                            ALCLevelDacValue =
                                tgSegmentInfo.InternalTGALCStart;
                        }
                        else if (tgSegmentInfo.InternalTGAmplitudeStart <
                            tgSegmentInfo.InternalTGAmplitudeStop)
                        {
                            ALCLevelDacValue =
                                tgSegmentInfo.InternalTGALCStart;
                            AttenuatorValue = tgSegmentInfo.InternalTGAttenuator;
                        }
                        else
                        {
                            AttenuatorValue = tgSegmentInfo.InternalTGAttenuator;
                            ALCLevelDacValue =
                                tgSegmentInfo.InternalTGALCStart;
                        }
                    }
                }
            }
        }

        #endregion 
    }
}
