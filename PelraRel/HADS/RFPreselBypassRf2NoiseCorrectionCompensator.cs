/*
 * Gathers noise-model calibration values for the second RF input in bypass mode and hands them to
 * the inherited DANL calculation. Bind subscribes one handler to each of several named calibration
 * files. Each handler takes a changed row with a positive index and stores its value in one of two
 * places: a per-band RfPreselNoiseModelParameters entry in the shared m_NoiseModelParameters
 * dictionary, or a single field that the whole class uses. CalculateDANL pushes the stored
 * second-RF gain offset into the base class and then delegates. Only rows that change after Bind
 * has subscribed reach these handlers, so values stay at their defaults until then.
 */
using System;
using System.Collections.Generic;

namespace HADS
{
    public class RFPreselBypassRf2NoiseCorrectionCompensator : NoiseCorrectionCompensatorG1
    {
        /// <summary>
        /// Backing value for LONoiseDensity1, starting at 0.0. In this class it is read and written
        /// only through that property.
        /// </summary>
        private double m_eLONoiseDensity1NPRU;
        /// <summary>
        /// Backing value for LONoiseDensity2, starting at 0.0, with the same access as the field
        /// above.
        /// </summary>
        private double m_eLONoiseDensity2NPRU;

        /// <summary>
        /// Gain offset of the second RF input, from the RFPreselSecondRfGainOffset cal file; 0 until
        /// a row arrives.
        /// </summary>
        private double RfPreselNoiseModelSecondRfOffset { get; set; }

        /// <summary>
        /// Zeroes both LO noise densities after the base constructor has run.
        /// </summary>
        public RFPreselBypassRf2NoiseCorrectionCompensator() : base()
        {
            m_eLONoiseDensity1NPRU = 0.0;
            m_eLONoiseDensity2NPRU = 0.0;
        }

        public double LONoiseDensity1
        {
            get { return m_eLONoiseDensity1NPRU; }
            set { m_eLONoiseDensity1NPRU = value; }
        }

        public double LONoiseDensity2
        {
            get { return m_eLONoiseDensity2NPRU; }
            set { m_eLONoiseDensity2NPRU = value; }
        }


        /// <summary>
        /// Calls base.Bind first, then subscribes to each calibration file by name. When a file is
        /// not found or is not a BasicCalFile, the `as` cast yields null and that file is skipped
        /// without error, so the values it would feed keep their defaults.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2InputNoiseDensity") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselBypassRf2InputNoiseDensityRowChanged);
            }
            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2BackEndNoiseDensity") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselBypassRf2BackEndNoiseDensityRowChanged);
            }

            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2FlatInputNoise") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselBypassRf2FlatInputNoiseRowChanged);
            }

            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2InputNoiseSlope") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselBypassRf2InputNoiseSlopeRowChanged);
            }

            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2ExcessADCNoiseDensity") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselBypassRf2ExcessADCNoiseDensityRowChanged);
            }

            // This file's rows feed the single second-RF gain offset that CalculateDANL hands to
            // the base class.
            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselSecondRfGainOffset") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselSecondRfGainOffsetRowChanged);
            }

            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2TempAtTimeOfDANL") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselBypassRf2TempAtTimeOfDANLRowChanged);
            }

            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2TempCoefficient") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselBypassRf2TempCoefficientRowChanged);
            }

            // This file's rows feed the first slot of the inherited m_BandStopFrequencies array,
            // not the per-band parameters.
            calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("MixingBandBreaks") as
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(MixingBandBreaksRowChanged);
            }

        }

        /// <summary>
        /// The base calculation is called with a start index of 0 whatever startIdx holds. parms,
        /// bucketList, segmentTable and flagError are passed through unchanged.
        /// </summary>
        public override void CalculateDANL(NoiseCorrectionCompensatorParams parms, System.Collections.Generic.List<DataBucket> bucketList, SweepSegmentLookupTable segmentTable,
            int startIdx, bool flagError)
        {
            // Copied on every call and before the base call, so the base object holds the latest
            // gain offset from the calibration file when its calculation runs.
            RfPreselSecondInputOffset = RfPreselNoiseModelSecondRfOffset;
            base.CalculateDANL(parms, bucketList, segmentTable, 0, flagError);

        }

        /// <summary>
        /// Template for the per-band handlers. The row index is the band number, and indexes of 0
        /// or below are ignored. For example, a row with index 3 and value -150 builds the key for
        /// band 3, creates its entry the first time it is seen, and sets InputNoiseDensity to -150.
        /// </summary>
        private void RFPreselBypassRf2InputNoiseDensityRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            string BandPathHashKey = HADS.BandPathHashKey.BuildBandPathHashKey(band);
            RfPreselNoiseModelParameters parms;
            // Lookup-or-create, so rows from different calibration files for the same band fill
            // one shared parameters object whatever order they arrive in. Any entry already stored
            // under this key must be an RfPreselNoiseModelParameters, or the explicit cast throws
            // InvalidCastException.
            if (m_NoiseModelParameters.ContainsKey(BandPathHashKey))
            {
                parms = (RfPreselNoiseModelParameters)m_NoiseModelParameters[BandPathHashKey];
            }
            else
            {
                parms = new RfPreselNoiseModelParameters();
                m_NoiseModelParameters.Add(BandPathHashKey, parms);
            }

            parms.InputNoiseDensity = value;

        }
        /// <summary>
        /// Same band-keyed pattern; it fills BackEndNoiseDensity on that band's entry.
        /// </summary>
        private void RFPreselBypassRf2BackEndNoiseDensityRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            string BandPathHashKey = HADS.BandPathHashKey.BuildBandPathHashKey(band);
            RfPreselNoiseModelParameters parms;
            if (m_NoiseModelParameters.ContainsKey(BandPathHashKey))
            {
                parms = (RfPreselNoiseModelParameters)m_NoiseModelParameters[BandPathHashKey];
            }
            else
            {
                parms = new RfPreselNoiseModelParameters();
                m_NoiseModelParameters.Add(BandPathHashKey, parms);
            }

            parms.BackEndNoiseDensity = value;

        }
        /// <summary>
        /// Same band-keyed pattern; it fills FlatInputNoiseDensity on that band's entry.
        /// </summary>
        private void RFPreselBypassRf2FlatInputNoiseRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            string BandPathHashKey = HADS.BandPathHashKey.BuildBandPathHashKey(band);
            RfPreselNoiseModelParameters parms;
            if (m_NoiseModelParameters.ContainsKey(BandPathHashKey))
            {
                parms = (RfPreselNoiseModelParameters)m_NoiseModelParameters[BandPathHashKey];
            }
            else
            {
                parms = new RfPreselNoiseModelParameters();
                m_NoiseModelParameters.Add(BandPathHashKey, parms);
            }

            parms.FlatInputNoiseDensity = value;

        }
        /// <summary>
        /// Same band-keyed pattern; the slope file's value is stored as SlopedInputNoiseDensity.
        /// </summary>
        private void RFPreselBypassRf2InputNoiseSlopeRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            string BandPathHashKey = HADS.BandPathHashKey.BuildBandPathHashKey(band);
            RfPreselNoiseModelParameters parms;
            if (m_NoiseModelParameters.ContainsKey(BandPathHashKey))
            {
                parms = (RfPreselNoiseModelParameters)m_NoiseModelParameters[BandPathHashKey];
            }
            else
            {
                parms = new RfPreselNoiseModelParameters();
                m_NoiseModelParameters.Add(BandPathHashKey, parms);
            }

            parms.SlopedInputNoiseDensity = value;

        }
        /// <summary>
        /// Not keyed by band: every row with a positive index overwrites the one inherited
        /// m_ExcessADCNoiseDensityNPRU field. If rows 1 and 2 arrive carrying 5.0 and then 6.0, the
        /// field ends at 6.0.
        /// </summary>
        private void RFPreselBypassRf2ExcessADCNoiseDensityRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            m_ExcessADCNoiseDensityNPRU = value;

        }
        /// <summary>
        /// Same band-keyed pattern; the temperature at the time of the DANL measurement is stored
        /// as TempAtNoiseCorrectionAdj.
        /// </summary>
        private void RFPreselBypassRf2TempAtTimeOfDANLRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            string BandPathHashKey = HADS.BandPathHashKey.BuildBandPathHashKey(band);
            RfPreselNoiseModelParameters parms;
            if (m_NoiseModelParameters.ContainsKey(BandPathHashKey))
            {
                parms = (RfPreselNoiseModelParameters)m_NoiseModelParameters[BandPathHashKey];
            }
            else
            {
                parms = new RfPreselNoiseModelParameters();
                m_NoiseModelParameters.Add(BandPathHashKey, parms);
            }

            parms.TempAtNoiseCorrectionAdj = value;

        }
        /// <summary>
        /// Same band-keyed pattern; the temperature coefficient is stored as
        /// NoiseCorrectionTempSlope.
        /// </summary>
        private void RFPreselBypassRf2TempCoefficientRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            string BandPathHashKey = HADS.BandPathHashKey.BuildBandPathHashKey(band);
            RfPreselNoiseModelParameters parms;
            if (m_NoiseModelParameters.ContainsKey(BandPathHashKey))
            {
                parms = (RfPreselNoiseModelParameters)m_NoiseModelParameters[BandPathHashKey];
            }
            else
            {
                parms = new RfPreselNoiseModelParameters();
                m_NoiseModelParameters.Add(BandPathHashKey, parms);
            }

            parms.NoiseCorrectionTempSlope = value;

        }
        /// <summary>
        /// The offset is one value for the whole class, not a per-band entry, so the last
        /// positive-index row delivered decides what CalculateDANL passes on.
        /// </summary>
        private void RFPreselSecondRfGainOffsetRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int band = e.Index;
            if (band <= 0)
                return;

            double value = e.Value;

            RfPreselNoiseModelSecondRfOffset = value;
        }

        /// <summary>
        /// Only row index 1 is acted on; its value lands in the zero-based slot 0. Every other
        /// index, including 0 and negatives, falls through the switch and changes nothing.
        /// </summary>
        private void MixingBandBreaksRowChanged(Object sender,
                    PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value;
            switch (index)
            {
                case 1:
                    value = e.Value;
                    // Needs the inherited m_BandStopFrequencies to exist and hold at least one
                    // element, or this write throws.
                    m_BandStopFrequencies[0] = value;
                    break;
            }
        }

    }
}
