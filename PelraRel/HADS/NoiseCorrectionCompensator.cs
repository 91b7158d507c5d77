using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	/// <summary>
	/// Extends the first generation model by subscribing to the calibration files that feed the per
	/// band path noise parameters.
	/// </summary>
	[CompensatorType(CompensatorAttributeType.CompensatorType.RFCompensator, 
			 CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
	public class NoiseCorrectionCompensator : NoiseCorrectionCompensatorG1
	{
        /// <summary>
        /// These file names must be set before Bind, because Bind looks each one up by name and
        /// skips any that is not found.
        /// </summary>
        public string InputNoiseDensityFile;
        public string BackEndNoiseDensityFile;
        public string FlatInputNoiseFile;
        public string InputNoiseSlopeFile;
        public string cf117File;
        public string cf106File;
        public string ExcessADCNoiseDensityFile;

		/// <summary>
		/// Constructor
		/// </summary>
		public NoiseCorrectionCompensator()
		{
		}


        /// <summary>
        /// Bind Paramters for model.
        /// </summary>
        /// <param name="hwMgr">Hardware manager to use for bind.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The base Bind runs first so the gain and frequency response compensators exist
            // before any calibration event can arrive.
            base.Bind(hwMgr);

            // Bind get band stop frequencies
            SynthCalFile LO_DLoopSyn1CalFile = AlignDataFactory.Instance.GetCalFile("LO_DLoopSynthInternalFactors") as SynthCalFile;
            // A missing synthesizer calibration file leaves the band mapping unchanged rather than
            // failing the bind.
            if (LO_DLoopSyn1CalFile != null)
            {
                LO_DLoopSyn1CalFile.ItemChanged += new SynthCalFile.ItemChangedEventHandler(LO_DLoopSynthInternalFactorsChanged);
            }

            // Band break rows feed m_StopFrequencies, which the synthesizer handler reads, so both
            // files are hooked up.
            BasicCalFile LO_DLoopBandStopsCalFile = AlignDataFactory.Instance.GetCalFile("LO_DLoopNarrowIFBandBreaks") as BasicCalFile;
            if (LO_DLoopBandStopsCalFile != null)
            {
                LO_DLoopBandStopsCalFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(LO_DLoopNarrowIFBandBreaksChanged);
            }

            // Each noise file gets its own handler, which writes only the one field it owns in the
            // shared per path entry.
            BasicCalFile inputNoiseDensity = AlignDataFactory.Instance.GetCalFile(InputNoiseDensityFile) as BasicCalFile;
            if (inputNoiseDensity != null)
            {
                inputNoiseDensity.ItemChanged += new BasicCalFile.ItemChangedEventHandler(InputNoiseDensityRowChanged);
            }

            BasicCalFile backEndNoiseDensity = AlignDataFactory.Instance.GetCalFile(BackEndNoiseDensityFile) as BasicCalFile;
            if (backEndNoiseDensity != null)
            {
                backEndNoiseDensity.ItemChanged += new BasicCalFile.ItemChangedEventHandler(BackEndNoiseDensityRowChanged);
            }

            BasicCalFile flatInputNoise = AlignDataFactory.Instance.GetCalFile(FlatInputNoiseFile) as BasicCalFile;
            if (flatInputNoise != null)
            {
                flatInputNoise.ItemChanged += new BasicCalFile.ItemChangedEventHandler(FlatInputNoiseRowChanged);
            }

            BasicCalFile slopedInputNoise = AlignDataFactory.Instance.GetCalFile(InputNoiseSlopeFile) as BasicCalFile;
            if (slopedInputNoise != null)
            {
                slopedInputNoise.ItemChanged += new BasicCalFile.ItemChangedEventHandler(InputNoiseSlopeRowChanged);
            }

            BasicCalFile noiseCorrectionAdjTemp = AlignDataFactory.Instance.GetCalFile(cf117File) as BasicCalFile;
            if (noiseCorrectionAdjTemp != null)
            {
                noiseCorrectionAdjTemp.ItemChanged += new BasicCalFile.ItemChangedEventHandler(cf117RowChanged);
            }

            BasicCalFile noiseCorrectionTempCoeff = AlignDataFactory.Instance.GetCalFile(cf106File) as BasicCalFile;
            if (noiseCorrectionTempCoeff != null)
            {
                noiseCorrectionTempCoeff.ItemChanged += new BasicCalFile.ItemChangedEventHandler(cf106RowChanged);
            }

            BasicCalFile excessADCNoiseDensity = AlignDataFactory.Instance.GetCalFile(ExcessADCNoiseDensityFile) as BasicCalFile;
            if (excessADCNoiseDensity != null)
            {
                excessADCNoiseDensity.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExcessADCNoiseDensityRowChanged);
            }

        }

        /// <summary>
        /// Stores the changed input noise density for its band path.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void InputNoiseDensityRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            // Index zero and negative indexes are dropped, because band path keys are built only
            // from positive row indexes.
            int index = e.Index;
            if (index <= 0)
                return; //must have a valid index into the band/path mapping file

            double calValue = e.Value;
            string hashKey = BandPathHashKey.BuildBandPathHashKey(index);
            NoiseModelParameters model;

            // Add new one if it isn't there already
            if (m_NoiseModelParameters.ContainsKey(hashKey))
            {
                model = (NoiseModelParameters)m_NoiseModelParameters[hashKey];
            }
            else
            {
                model = new NoiseModelParameters();
                m_NoiseModelParameters.Add(hashKey, model);
            }

            // Assign new value
            model.InputNoiseDensity = calValue;
        }

        /// <summary>
        /// Stores the changed back end noise density for its band path.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void BackEndNoiseDensityRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0)
                return; //must have a valid index into the band/path mapping file

            double calValue = e.Value;
            string hashKey = BandPathHashKey.BuildBandPathHashKey(index);
            NoiseModelParameters model;

            // Add new one if it isn't there already
            if (m_NoiseModelParameters.ContainsKey(hashKey))
            {
                model = (NoiseModelParameters)m_NoiseModelParameters[hashKey];
            }
            else
            {
                model = new NoiseModelParameters();
                m_NoiseModelParameters.Add(hashKey, model);
            }

            // Assign new value
            model.BackEndNoiseDensity = calValue;
        }

        /// <summary>
        /// Stores the changed flat input noise for its band path.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void FlatInputNoiseRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0)
                return; //must have a valid index into the band/path mapping file

            double calValue = e.Value;
            string hashKey = BandPathHashKey.BuildBandPathHashKey(index);
            NoiseModelParameters model;

            // Add new one if it isn't there already
            if (m_NoiseModelParameters.ContainsKey(hashKey))
            {
                model = (NoiseModelParameters)m_NoiseModelParameters[hashKey];
            }
            else
            {
                model = new NoiseModelParameters();
                m_NoiseModelParameters.Add(hashKey, model);
            }

            // Assign new value
            model.FlatInputNoiseDensity = calValue;
        }

        /// <summary>
        /// Stores the changed input noise slope for its band path.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void InputNoiseSlopeRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0)
                return; //must have a valid index into the band/path mapping file

            double calValue = e.Value;
            string hashKey = BandPathHashKey.BuildBandPathHashKey(index);
            NoiseModelParameters model;

            // Add new one if it isn't there already
            if (m_NoiseModelParameters.ContainsKey(hashKey))
            {
                model = (NoiseModelParameters)m_NoiseModelParameters[hashKey];
            }
            else
            {
                model = new NoiseModelParameters();
                m_NoiseModelParameters.Add(hashKey, model);
            }

            // Assign new value
            model.SlopedInputNoiseDensity = calValue;
        }

        /// <summary>
        /// Stores the changed temperature at noise correction adjustment for its band path.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void cf117RowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0)
                return; //must have a valid index into the band/path mapping file

            double calValue = e.Value;
            string hashKey = BandPathHashKey.BuildBandPathHashKey(index);
            NoiseModelParameters model;

            // Add new one if it isn't there already
            if (m_NoiseModelParameters.ContainsKey(hashKey))
            {
                model = (NoiseModelParameters)m_NoiseModelParameters[hashKey];
            }
            else
            {
                model = new NoiseModelParameters();
                m_NoiseModelParameters.Add(hashKey, model);
            }

            // Assign new value
            model.TempAtNoiseCorrectionAdj = calValue;
        }

        /// <summary>
        /// Stores the changed noise correction temperature slope for its band path.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void cf106RowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0)
                return; //must have a valid index into the band/path mapping file

            double calValue = e.Value;
            string hashKey = BandPathHashKey.BuildBandPathHashKey(index);
            NoiseModelParameters model;

            // Add new one if it isn't there already
            if (m_NoiseModelParameters.ContainsKey(hashKey))
            {
                model = (NoiseModelParameters)m_NoiseModelParameters[hashKey];
            }
            else
            {
                model = new NoiseModelParameters();
                m_NoiseModelParameters.Add(hashKey, model);
            }

            // Assign new value
            model.NoiseCorrectionTempSlope = calValue;
        }

        /// <summary>
        /// Stores the changed excess ADC noise density.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void ExcessADCNoiseDensityRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            // The excess ADC noise density is a single value, not a per path value, so every valid
            // row overwrites it and the last row wins.
            int index = e.Index;
            if (index <= 0)
                return; //must have a valid index into the band/path mapping file

            double calValue = e.Value;
            m_ExcessADCNoiseDensityNPRU = calValue;
        }

        /// <summary>
        /// When the synthesizer factors change then we need to update the band mapping and stop frequencies
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void LO_DLoopSynthInternalFactorsChanged(Object sender, SynthCalFileChangedEventArgs e)
        {
            // The RF band for a row is recorded, then its stop frequency is copied from that row's
            // break value, so the break file must have filled that row for a non-default value.
            m_RFBands[e.Index] = e.Value.getRFBand();
			m_BandStopFrequencies[e.Value.getRFBand()] = m_StopFrequencies[e.Index]; 
        }

        /// <summary>
        /// When the break frequencies change then we need to update the band stop frequencies
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data to transfer with the event</param>
        protected void LO_DLoopNarrowIFBandBreaksChanged(Object sender, CalFileChangedEventArgs e)
        {
            // Only every third break row, starting at 1, holds a stop frequency. Integer division
            // maps rows 1, 4, 7 and so on to slots 0, 1, 2, so row 40 goes to slot 13.
            int index = e.Index;
            int newIndex;
            switch (index)
            {
                case 1:
                case 4:
                case 7:
                case 10:
                case 13:
                case 16:
                case 19:
                case 22:
                case 25:
                case 28:
                case 31:
                case 34:
                case 37:
                case 40:
                    double calValue = e.Value;
                    newIndex = index / 3;
                    m_StopFrequencies[newIndex] = (double)calValue;
                    // The stop frequency is also stored under the RF band mapped to this slot,
                    // using the same index / 3 as newIndex.
                    m_BandStopFrequencies[m_RFBands[e.Index / 3]] = calValue; 
                break;
                default:
                break;
            }
        }
	}
}
