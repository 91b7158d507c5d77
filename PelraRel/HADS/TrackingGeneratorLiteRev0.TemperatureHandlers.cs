/*
 * Receives row-change notifications from calibration files and copies each changed value into the
 * tracking generator's state. Most handlers do no decoding of their own. They pass the changed
 * row, together with the table it belongs to, on to TGCalibrationDataRowChanged or
 * GetTemperatureCoefficientRowChanged. The remaining handlers decode the row index themselves. One
 * rebuilds a list of frequency points from rows that arrive in ascending order, and others map
 * fixed row indices onto settle-time and minimum-sweep-time properties. A nested class holds bit
 * masks for PLL lock status and service-request enable.
 */
using System;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System.Numerics;


namespace HADS
{
    /// <summary>
    /// Rev0 implementation of the TG.  This handles settings and their calibration.
    /// </summary>
    public partial class TrackingGeneratorLiteRev0 : TrackingGeneratorLite
    {
        #region members

        #endregion members

        #region constructors

        #endregion constructors

        #region properties

        #region resync/power properties

        #endregion resync/power properties

        #region min sweep times

        #endregion min sweep times
        #endregion properties
        #region init and conditioning

        #region init

        #endregion init

        #region bind

        /// <summary>
        /// Each limit handler forwards the event to TGCalibrationDataRowChanged together with its
        /// own table, so one shared routine applies the row to whichever band/attenuation limit
        /// table fired.
        /// </summary>
        private void TGCalDataOfUWBand3AttBand9LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand3AttBand9LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand0UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand0UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand0LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand0LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand1UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand1UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand1LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand1LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand2UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand2UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand2LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand2LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand3UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand3UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand3LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand3LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand4UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand4UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand4LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand4LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand5UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand5UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand5LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand5LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand6UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand6UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand6LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand6LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand7UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand7UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand7LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand7LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand8UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand8UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand8LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand8LowerLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand9UpperLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand9UpperLimit, e);
        }

        private void TGCalDataOfUWBand4AttBand9LowerLimitRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            TGCalibrationDataRowChanged(m_TGCalDataOfUWBand4AttBand9LowerLimit, e);
        }

        /// <summary>
        /// The three temperature handlers differ only in which coefficient table they hand to
        /// GetTemperatureCoefficientRowChanged.
        /// </summary>
        private void TGTemperatureCoefficientsOfLowTemperatureRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            GetTemperatureCoefficientRowChanged(m_TGTemperatureCoefficientsOfLowTemperature, e);
        }

        private void TGTemperatureCoefficientsOfNormalTemperatureRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            GetTemperatureCoefficientRowChanged(m_TGTemperatureCoefficientsOfNormalTemperature, e);
        }

        private void TGTemperatureCoefficientsOfHighTemperatureRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            GetTemperatureCoefficientRowChanged(m_TGTemperatureCoefficientsOfHighTemperature, e);
        }

        /// <summary>
        /// get temperature coefficient row changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TGTemperatureCoefficientRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Rows come in pairs after index 0: odd indices carry a point's Frequency, and the
            // following even index carries its DeltaDACValue. Index 0 is not stored.
            int index = e.Index;
            double value = e.Value;

            // Index 1 is the first data row, so seeing it means a fresh table is arriving, and the
            // old points are dropped before rebuilding.
            if (index == 1)
            {
                m_TGTemperatureCoefficientOfCurrent.Clear();
            }

            if (index >= 1)
            {
                FrequencyPoint data;
                // Row index to point and field, traced: index 1 gives point 0 and row type 0
                // (Frequency), index 2 gives point 0 and row type 1 (Delta), and index 5 gives
                // point 2 and row type 0.
                uint pointCount = (uint)((index - 1) / 2);
                uint rowType = (uint)((index - 1) % 2);
                if (rowType == 0)
                {
                    // If the frequency row of the last point arrives again, that point is reused.
                    // Otherwise a new point is appended. With two points stored, a frequency row
                    // for point 1 reuses it, while one for point 2 adds a third.
                    if (pointCount == m_TGTemperatureCoefficientOfCurrent.Count - 1)
                    {
                        data = (FrequencyPoint)(m_TGTemperatureCoefficientOfCurrent[(int)pointCount]);
                    }
                    else
                    {
                        data = new FrequencyPoint();
                        m_TGTemperatureCoefficientOfCurrent.Add(data);
                    }
                }
                else
                {
                    // A DeltaDACValue row needs its point's frequency row to have been applied
                    // first. Otherwise pointCount indexes past the end of the list.
                    data = (FrequencyPoint)(m_TGTemperatureCoefficientOfCurrent[(int)pointCount]);
                }

                switch (rowType)
                {
                    case 0:
                        data.Frequency = value;
                        break;
                    case 1:
                        data.DeltaDACValue = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Row indices 0 to 4 select the ALC, attenuator, channel, frequency-band and PLL settle
        /// times in that order. Any other index is ignored.
        /// </summary>
        private void TGSettleTimeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            switch (index)
            {
                case 0:
                    TGALCSettleTime = value;
                    break;
                case 1:
                    TGAttenuatorSettleTime = value;
                    break;
                case 2:
                    TGChannelSettleTime = value;
                    break;
                case 3:
                    TGFrequencyBandSettleTime = value;
                    break;
                case 4:
                    TGPLLSettleTime = value;
                    break;
            }
        }

        private void TGMinSweepTimeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            // Only row 0 of the minimum-sweep-time file is used, and other rows leave
            // TGMinSweepTime unchanged.
            if (index == 0)
            {
                TGMinSweepTime = value;
            }
        }

        #endregion bind

        #endregion init and conditioning

        #region sweep

        #region internal sweep types and hardware control masks

        /// <summary>
        /// Single-bit masks for the interrupt register. They can be ORed together, and PLLStatus
        /// combines the unlock and lock bits into 0x0006.
        /// </summary>
        private class TGInterrupts
        {
            public const ushort SRQEnable = 0x0001;
            public const ushort PLLUnlock = 0x0002;
            public const ushort PLLLock = 0x0004;

            // Include both the Lock and Unlock status
            public const ushort PLLStatus = PLLUnlock | PLLLock;
        }

        #endregion internal sweep types and hardware control masks

        #endregion sweep
    }
}
