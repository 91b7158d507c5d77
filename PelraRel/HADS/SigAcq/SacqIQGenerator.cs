using PelraRel.Physics;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;



using PelraRel.Common.MemoryManager;


namespace HADS.SigAcq
{
    /// <summary>
    /// SA specific subclass of SacqGenerator that instantiates
    /// a ADCSignal
    /// Abstract class to interface code blind to actual receivre
    /// Prepares a data generator to be used in acquisition.
    /// </summary>
    public abstract class SacqIQGenerator : SacqGenerator
    {
        public string CalFileName;

        public int CalFileIndex;

        /// <summary>
        /// The last datum written by this generator instance to its own
        /// cal file.
        /// </summary>
        protected double m_ScalingFactor;

        protected BasicCalFile m_DatumcalFile;

        /// <summary>
        /// Each construction starts the value unset, so the first SetCalFileDatum writes.
        /// </summary>
        public SacqIQGenerator()
            :base()
        {m_ScalingFactor = double.MinValue;}


        #region Base Class Overrides

        public override bool EarlyConfigure(SacqBaseConfig config, SacqBaseResult result)
        {
            return base.EarlyConfigure(config, result);
        }

        #endregion


        public virtual double PreviewIfBandwidth(double requestedBw, double requestedSampleTime, IfBwTypeSELECT ifbwType, bool ifWideMax, IFTypes ifPath, bool arbitrary)
        {
            return 0.0;
        }

        /// <summary>
        /// Writes the datum to the calibration file when it differs from
        /// the current scaling factor
        /// </summary>
        /// <param name="datum">Original datum</param>
        protected virtual void SetCalFileDatum(double datum)
		{
			// Nothing is written when no file name is set or the datum equals the one last
			// written.
			if (null != CalFileName && m_ScalingFactor != datum)
			{

                if (null == m_DatumcalFile)
                {
                    // The cal file is fetched once and cached. If it is not a BasicCalFile, the
                    // as-cast yields null and SetValue will throw.
                    m_DatumcalFile = AlignDataFactory.Instance.GetCalFile(CalFileName) as BasicCalFile;
                }

				m_DatumcalFile.SetValue(CalFileIndex, datum, true);
				m_ScalingFactor = datum;
			}
		}
    }
}
