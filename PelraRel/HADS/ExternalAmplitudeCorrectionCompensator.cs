using System;
using PelraRel.Physics;
using PelraRel.SAPhysics;


namespace HADS
{
    /// <summary>
    /// This gain compensator applies the amplitude corrections specified by users for an external device
    /// to the requested frequency points.
    /// </summary>
    [CompensatorTypeAttribute(CompensatorAttributeType.CompensatorType.RFCompensator, CompensatorAttributeType.CompensatorImplementationType.HardwareCompensation)]
    public class ExternalAmplitudeCorrectionCompensator : CompensatorHw
    {
        private ExternalAmpCorManager m_ExtAmpCorMgr;
        private FreqRespUtility m_Evaluator;


        /// <summary>
        /// Constructor of ExternalAmplitudeCorrectionCompensator
        /// </summary>
        public ExternalAmplitudeCorrectionCompensator()
        {

        }

        /// <summary>
        /// Initializes the compensator
        /// </summary>
        /// <param name="hwMgr">HardwareManager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            m_ExtAmpCorMgr = ExternalAmpCorManager.Instance;
            m_Evaluator = FreqRespUtility.Instance;
        }

        /// <summary>
        /// Sums the magnitude and phase corrections of the specified amp cor data sets at the frequency points
        /// @since 6.00
        /// </summary>
        /// <param name="ampCorIDs"></param>
        /// <param name="frequencyPoints"></param>
        /// <param name="magnitudePoints"></param>
        /// <param name="phasePoints"></param>
        /// <param name="triggerCorrection"></param>
        public void GetExtAmpCorPoints(String[] ampCorIDs, ArraySegment<double> frequencyPoints, out double[] magnitudePoints, out double[] phasePoints, out double triggerCorrection)
        {
            int j, i;
            // Only the segment's own window is used: element j is read at Array[Offset + j].
            int size = frequencyPoints.Count;
            magnitudePoints = new double[size];
            phasePoints = new double[size];
            for (j = 0; j < size; j++)
            {
                magnitudePoints[j] = 0;
                phasePoints[j] = 0;
            }
            // Corrections from all listed ids are summed point by point, in dB for magnitude. An
            // unknown id throws, after earlier ids have already been added in.
            for (i = 0; i < ampCorIDs.Length; i++) 
            {
                String ampCorId = ampCorIDs[i];
                AmplitudeCorrectionData acData = m_ExtAmpCorMgr.GetAmpCorDataByID(ampCorId);
                if (acData != null)
                {
                    double[] freq = acData.GetAmpCorFrequency();
                    double[] amp = acData.GetAmpCorAmplitude();
                    double[] phase = acData.GetAmpCorPhase();
                    for (j = 0; j < size; j++)
                    {
                        double tempPhase;
                        magnitudePoints[j] += m_Evaluator.DetermineValue(freq, amp, phase, 
                            frequencyPoints.Array[j+ frequencyPoints.Offset],
                            out tempPhase);
                        phasePoints[j] += tempPhase;
                    }
                }
                else
                {
                    throw new Exception("A specified Amp Cor ID does not exist");
                }
            }
            // The trigger correction is the middle point. With 0 frequency points this indexes an
            // empty array and throws.
            triggerCorrection = magnitudePoints[(magnitudePoints.Length / 2)];

        }

	
}
}
