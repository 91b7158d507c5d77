/*
 * Handles tracking-generator hardware events and calibration-file updates for
 * TrackingGeneratorLiteRev0. StatusInterrupt services a pending service request: it reads the
 * interrupt register, re-initialises the PLL when asked, and alternates which of two interrupt
 * sources is armed. ProgramTGController writes prepared sweep segments into hardware latches
 * between lowering and raising the DAC configuration flag. RebuildTGSegment merges a segment into
 * an accumulated one. The row-changed handlers receive one calibration-file cell at a time and,
 * using the cell's flat index, fill either attenuator break ranges in a hashtable or
 * inflection-point lists in CalibrationDataInfo objects. OutputChannel switches the output
 * multiplexer and ReadDiagADC returns diagnostic readings.
 */
using System;
using System.Collections;
using PelraRel.Physics;
using PelraRel.Physics.Timing;

using PelraRel.SAPhysics.AlignData.CalFiles;
namespace HADS
{
    /// <summary>
    /// Summary description for TrackingGeneratorLiteRev0.
    /// </summary>
    public partial class TrackingGeneratorLiteRev0 : TrackingGeneratorLite
    {
       
        /// <summary>
        /// Method to check events on the status machine and perform necessary actions.
        /// </summary>
        /// <param name="obj">The object from which the event is emmanated.</param>
        /// <param name="ev">The event arguments</param>
       
        public override void StatusInterrupt(object obj, EventArgs ev)
        {
            // Nothing is serviced while the SRQ mask is zero, nor unless SRQStatus reports a
            // pending request. Both guards must pass before the interrupt register is read.
            if (m_SRQnMask != 0)
            {
                if (SRQStatus != 0)
                {
                    // The register is read once into temp. Bit 0 is tested on this raw value,
                    // before the mask is applied, and the later branches work on the masked copy.
                    ushort temp = InterruptRegister;
                    if ((temp & 1) != 0)		/* SRQ will remain low during service */
                    {
                        // SRQ enable is dropped for the whole service routine and raised again at
                        // the end, so no new request is signalled while interrupts are being
                        // cleared and re-armed.
                        SRQ_EnableLatch.Set(0, false);

                        // Only sources enabled in m_SRQnMask are serviced. Example: a register
                        // value of 7 with a mask of 6 leaves 6, so the bit-4 branch and then the
                        // bit-2 branch both run, and the enable mask ends at 4.
                        temp = (ushort)(temp & m_SRQnMask);
                        if ((temp & 4) != 0)
                        {
                            // Servicing source 4 arms source 2 next. The two branches hand the
                            // enable mask back and forth, each arming the other source.
                            InterruptClear = 4;	/* write clears the interrupt */
                            InterruptEnableMask = 2;
                        }
                        if ((temp & 2) != 0)
                        {
                            // The PLL is re-initialised at the current VCOFrequency only while the
                            // internal generator and its RF output are both on. Otherwise the
                            // interrupt is just cleared and re-armed.
                            if (InternalTGState && InternalTGRFOn)
                            {
                                m_TrackingGeneratorFrequency.InitPLL(VCOFrequency);
                                // Blocks the caller for the PLL settle time before the interrupt
                                // is cleared and SRQ is re-enabled.
                                SystemTimer.Tarry(TGPLLSettleTime);
                            }
                            // The bit-2 source is cleared only after any PLL re-initialisation has
                            // settled, and then source 4 is armed in its place.
                            InterruptClear = 2;	/* write clears the interrupt */
                            InterruptEnableMask = 4;
                        }
                        // Re-enables SRQ. This line is reached only on the path where bit 0 was
                        // set, which is the only path that dropped it.
                        SRQ_EnableLatch.Set(1, false);
                    }
                }
            }
        }

        /// <summary>
        /// Program the hardware with all the segments and start the hardware.
        /// </summary>
        /// <param name="internalTgSegments">array containing the segments</param>
        private void ProgramTGController(InternalTGSegment[] internalTgSegments)
        {
            // The DAC configuration flag is held at 0 while the segment latches are written and
            // set to 1 afterwards. With an empty array, or with no qualifying segment, the flag is
            // still pulsed 0 then 1.
            DACConfigFlagLatch.Set(0, false);
            for (int clt = 0; clt < internalTgSegments.Length; clt++)
            {
                InternalTGSegment internalTGSegment = internalTgSegments[clt];
                // A segment is written only if its state and RF output are both on and its clock
                // total is at least 50. Other segments are skipped without touching any latch.
                if ((internalTGSegment.InternalTGState) && (internalTGSegment.InternalTGRFOn))
                {
                    //if less than 50, resweep doesnt work at all:
                    if(internalTGSegment.InternalTGClockTotal >= 50ul)
                    {
                        // Every qualifying segment writes the same five latches in array order.
                        // With several qualifying segments, the values left in the latches are
                        // those of the last one written.
                        ALCStartLatch.Set(internalTGSegment.InternalTGALCStart, false);
                        ALCStepLatch.Set(internalTGSegment.InternalTGALCStep, false);
                        ClockNumberLatch.Set(internalTGSegment.InternalTGClockNumber, false);
                        ClockStepLatch.Set(internalTGSegment.InternalTGClockStep, false);
                        ClockTotalLatch.Set(internalTGSegment.InternalTGClockTotal, false);
                        // The segment counter and segment clock total latches are loaded only from
                        // a segment flagged as last.
                        if ((internalTGSegment.InternalTGLastSegment) == true)
                        {
                            SegmentCounterLatch.Set(internalTGSegment.InternalTGSegmentCounter, false);
                            SegmentClockTotalLatch.Set(internalTGSegment.InternalTGSegmentClockTotal, false);
                        }
                    }
                }
            }
            DACConfigFlagLatch.Set(1, false);
        }
        /// <summary>
        /// Calibration-file handler for attenuator break rows. It always passes false for the
        /// in-use flag, so m_AttenuatorBreaksHt is updated for every row.
        /// </summary>
        protected void AttenuatorBreaksRowChanged(object sender, CalFileChangedEventArgs e)
        {
            AttenuatorBreaksRowChangedForNoTGNulling(m_AttenuatorBreaksHt, e, false);
        }


        /// <summary>
        /// Method to build a full set of careful steps from a given segment
        /// plus any reduced set of careful steps left over from previous segments
        /// </summary>		
        private void RebuildTGSegment(InternalTGSegment internalTGSegment,
            InternalTGSegment RebuildInternalTGSegment)
        {

            // Merges internalTGSegment into the accumulated RebuildInternalTGSegment in place.
            // Start frequency, start amplitude and ALC start come from the new segment, stop
            // values stay those already held by the accumulator, and spans are recomputed as stop
            // minus start.
            RebuildInternalTGSegment.InternalTGFrequencyStart =
                internalTGSegment.InternalTGFrequencyStart;

            RebuildInternalTGSegment.InternalTGFrequencySpan =
                (RebuildInternalTGSegment.InternalTGFrequencyStop -
                RebuildInternalTGSegment.InternalTGFrequencyStart);

            RebuildInternalTGSegment.InternalTGAmplitudeStart =
                internalTGSegment.InternalTGAmplitudeStart;

            RebuildInternalTGSegment.InternalTGAmplitudeSpan =
                (RebuildInternalTGSegment.InternalTGAmplitudeStop -
                RebuildInternalTGSegment.InternalTGAmplitudeStart);

            // Sweep time, bucket count and clock total add up across merged segments, so the
            // accumulator covers their combined values.
            RebuildInternalTGSegment.InternalTGSweepTime =
                (internalTGSegment.InternalTGSweepTime +
                RebuildInternalTGSegment.InternalTGSweepTime);

            // The clock step is fixed at 200 for every rebuilt segment. It and the summed clock
            // total are both set before GetInternalTGClockNumber is called.
            RebuildInternalTGSegment.InternalTGClockStep = 200;

            RebuildInternalTGSegment.InternalTGBuckets =
                (internalTGSegment.InternalTGBuckets +
                RebuildInternalTGSegment.InternalTGBuckets);

            RebuildInternalTGSegment.InternalTGClockTotal =
                (internalTGSegment.InternalTGClockTotal +
                RebuildInternalTGSegment.InternalTGClockTotal);
            RebuildInternalTGSegment.InternalTGClockNumber =
                RebuildInternalTGSegment.GetInternalTGClockNumber();
            RebuildInternalTGSegment.InternalTGALCStart =
                internalTGSegment.InternalTGALCStart;
            // A clock number of zero would divide by zero, so in that case the ALC step is forced
            // to 0.
            if (RebuildInternalTGSegment.InternalTGClockNumber == 0)
                RebuildInternalTGSegment.InternalTGALCStep = 0;
            else
                RebuildInternalTGSegment.InternalTGALCStep =
                    (4096 * (RebuildInternalTGSegment.InternalTGALCStop -
                    RebuildInternalTGSegment.InternalTGALCStart) /
                    RebuildInternalTGSegment.InternalTGClockNumber);


            // A rising step gets bit 24 (16777216) set on top of its magnitude, so 400 becomes
            // 16777616. A falling step keeps only its magnitude, so -400 becomes 400 with bit 24
            // clear. Zero stays 0.
            if (RebuildInternalTGSegment.InternalTGALCStep > 0)
                RebuildInternalTGSegment.InternalTGALCStep =
                    (Math.Abs(RebuildInternalTGSegment.InternalTGALCStep | 16777216));
            else RebuildInternalTGSegment.InternalTGALCStep = Math.Abs(RebuildInternalTGSegment.InternalTGALCStep);
        }

        /// <summary>
        /// Switches the output multiplexer only when the requested channel differs from the current
        /// one, so repeated calls with the same channel incur no settle delay.
        /// </summary>
        private void OutputChannel(TrackingGeneratorEnums.OutputChannelEnum channel)
        {
            if (m_Channel != channel)
            {
                // The new channel is recorded even when it is InvalidChannel, and in that case the
                // mux is left as it is. A later call with a valid channel then differs and
                // reprograms the mux.
                m_Channel = channel;
                if (m_Channel != TrackingGeneratorEnums.OutputChannelEnum.InvalidChannel)
                {
                    m_OutputSwitchLatch.CurrentMuxValue = (int)m_Channel;
                    // Waits for the channel settle time after each mux change before returning.
                    SystemTimer.Tarry(TGChannelSettleTime);
                }
            }
        }
        /// <summary>
        /// Returns a diagnostic reading chosen by diagMuxSelection. Selections other than 0, 1 and
        /// 2 return 0.0.
        /// </summary>
        private double ReadDiagADC(uint diagMuxSelection, double scalingValue = 1.0)
        {
            double DiagADCValue = 0.0;
            uint temperature = 0;
            switch (diagMuxSelection)
            {
                case 0:
                    TemperatureSensorLatch.Get(ref temperature);
                    // Converts the raw temperature-sensor count linearly: subtract 829, divide by
                    // 3.2768, then add -20. Example: a count of 1157 gives 328 / 3.2768, about
                    // 100.1, so the result is about 80.1.
                    DiagADCValue =  -20 + (((temperature - 829u) / 3.2768));
                    break;
                case 1:
                    // Selections 1 and 2 return the stored level-check values from
                    // m_TrackingGeneratorCheck instead of reading the sensor latch.
                    DiagADCValue = (double)m_TrackingGeneratorCheck.NPINeed2LOLevelCheck;
                    break;
                case 2:
                    DiagADCValue = (double)m_TrackingGeneratorCheck.NPINeedALCLevelCheck;
                    break;
            }
            return DiagADCValue;
        }
        /// <summary>
        /// Each attenuator band takes three consecutive cells: index / 3 picks the band and index %
        /// 3 picks the field. Example: index 7 gives band 2 with remainder 1, so the Stop value of
        /// entry "2" is set.
        /// </summary>
        private void AttenuatorBreaksRowChangedForNoTGNulling(Hashtable ht, CalFileChangedEventArgs e, bool TgAttenutaotInUse)
        {
            int index = e.Index;
            double value = e.Value;
            int AttenuatorBandsIndex = index / 3;
            // When the attenuator-in-use flag is true, the row is ignored and the table is left
            // unchanged.
            if (TgAttenutaotInUse == true)
            {
                return;
            }

            int Mod = index % 3;
            // Bands are keyed by the band number as a string. An entry is created on the first
            // cell seen for that band, so a band's three cells may arrive in any order.
            string temp = AttenuatorBandsIndex.ToString();
            AttenuatorBreakInfo attenuatorBreakInfo;
            if (!ht.ContainsKey(temp))
            {
                attenuatorBreakInfo = new AttenuatorBreakInfo();
                ht.Add(temp, attenuatorBreakInfo);
            }
            else
            {
                attenuatorBreakInfo = (AttenuatorBreakInfo)ht[temp];
            }
            switch (Mod)
            {
                case 0:
                    attenuatorBreakInfo.Start = value;
                    break;
                case 1:
                    attenuatorBreakInfo.Stop = value;
                    break;
                case 2:
                    // Priority is stored as an int, so a fractional value is truncated toward
                    // zero.
                    attenuatorBreakInfo.Priority = (int)value;
                    break;
                // This branch is reached only for a negative index that is not a multiple of 3,
                // whose remainder is negative; nothing is stored then.
                default:
                    break;
            }
        }
        /// <summary>
        /// Fills one CalibrationDataInfo from a flat stream of cells. Cell 0 holds the point count,
        /// and each later group of four cells holds one inflection point's frequency, attenuator
        /// value, DAC value and amplitude.
        /// </summary>
        private void TGCalibrationDataRowChanged(CalibrationDataInfo tempTGData,
            CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;
            // Cell 0 resets the object: existing points are cleared and the count is taken from
            // the value, truncated to uint. This cell has to come first for a full reload.
            if (index == 0)
            {
                tempTGData.InflectionPoints.Clear();
                tempTGData.LengthOfInflectionPoints = (uint)value;
            }
            else
            {
                // Cells after the first are shifted down by one and split into groups of four.
                // Example: index 6 gives 5, which is point 1, field 1, the attenuator value.
                int tempindex = index - 1;
                InflectionPoint tempInflectionPoint;
                uint collectionIndex = (uint)tempindex / 4;
                uint mod = (uint)tempindex % 4;
                // Cells belonging to points beyond the declared count are ignored.
                if (collectionIndex < tempTGData.LengthOfInflectionPoints)
                {
                    if (mod == 0)
                    {
                        // A new point is created only on its frequency cell and is appended at the
                        // end. It therefore lands at collectionIndex only when the points arrive
                        // in order.
                        if (collectionIndex >= tempTGData.InflectionPoints.Count)
                        {
                            tempInflectionPoint = new InflectionPoint();
                            tempTGData.InflectionPoints.Add(tempInflectionPoint);
                        }
                        else
                        {
                            tempInflectionPoint = (InflectionPoint)tempTGData.InflectionPoints[(int)collectionIndex];
                        }
                    }
                    else
                    {
                        // The other three fields update a point that must already exist, so each
                        // point's frequency cell has to be seen before its remaining cells.
                        tempInflectionPoint = (InflectionPoint)tempTGData.InflectionPoints[(int)collectionIndex];
                    }
                    switch (mod)
                    {
                        case 0:
                            {
                                tempInflectionPoint.Frequency = value;
                                break;
                            }
                        case 1:
                            {
                                // Attenuator and DAC values are cast to uint, dropping any
                                // fractional part.
                                tempInflectionPoint.AttenuatorValue = (uint)value;
                                break;
                            }
                        case 2:
                            {
                                tempInflectionPoint.DACValue = (uint)value;
                                break;
                            }
                        case 3:
                            {
                                tempInflectionPoint.Amplitude = value;
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Each of these handlers binds one calibration table to its CalibrationDataInfo field and
        /// forwards the changed cell to TGCalibrationDataRowChanged; the sender is not used. This
        /// group covers RFBand0 with AttBand0 to AttBand9, each with an upper and a lower limit
        /// table.
        /// </summary>
        private void TGCalDataOfRFBand0AttBand0UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand0UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand0LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand0LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand1UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand1UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand1LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand1LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand2UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand2UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand2LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand2LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand3UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand3UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand3LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand3LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand4UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand4UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand4LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand4LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand5UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand5UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand5LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand5LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand6UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand6UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand6LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand6LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand7UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand7UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand7LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand7LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand8UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand8UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand8LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand8LowerLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand9UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand9UpperLimit, e);
        }
        private void TGCalDataOfRFBand0AttBand9LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfRFBand0AttBand9LowerLimit, e);
        }
        /// <summary>
        /// Same forwarding for UWBand1, AttBand0 to AttBand9, upper limit then lower limit.
        /// </summary>
        private void TGCalDataOfUWBand1AttBand0UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand0UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand0LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand0LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand1UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand1UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand1LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand1LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand2UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand2UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand2LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand2LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand3UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand3UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand3LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand3LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand4UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand4UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand4LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand4LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand5UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand5UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand5LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand5LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand6UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand6UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand6LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand6LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand7UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand7UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand7LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand7LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand8UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand8UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand8LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand8LowerLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand9UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand9UpperLimit, e);
        }
        private void TGCalDataOfUWBand1AttBand9LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand1AttBand9LowerLimit, e);
        }
        /// <summary>
        /// Same forwarding for UWBand2, AttBand0 to AttBand9.
        /// </summary>
        private void TGCalDataOfUWBand2AttBand0UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand0UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand0LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand0LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand1UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand1UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand1LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand1LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand2UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand2UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand2LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand2LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand3UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand3UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand3LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand3LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand4UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand4UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand4LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand4LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand5UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand5UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand5LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand5LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand6UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand6UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand6LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand6LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand7UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand7UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand7LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand7LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand8UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand8UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand8LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand8LowerLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand9UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand9UpperLimit, e);
        }
        private void TGCalDataOfUWBand2AttBand9LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand2AttBand9LowerLimit, e);
        }
        /// <summary>
        /// Same forwarding for UWBand3. Each handler targets only its own field, so subscribing a
        /// handler to the wrong file event would load that data into the wrong table.
        /// </summary>
        private void TGCalDataOfUWBand3AttBand0UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand0UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand0LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand0LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand1UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand1UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand1LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand1LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand2UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand2UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand2LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand2LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand3UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand3UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand3LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand3LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand4UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand4UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand4LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand4LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand5UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand5UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand5LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand5LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand6UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand6UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand6LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand6LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand7UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand7UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand7LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand7LowerLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand8UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand8UpperLimit, e);
        }
        private void TGCalDataOfUWBand3AttBand8LowerLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand8LowerLimit, e);
        }
        /// <summary>
        /// Handler for the UWBand3 AttBand9 upper limit table.
        /// </summary>
        private void TGCalDataOfUWBand3AttBand9UpperLimitRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand9UpperLimit, e);
        }

    }

}
