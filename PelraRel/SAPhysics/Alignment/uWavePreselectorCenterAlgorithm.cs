/*
 * Keeps the inherited preselector center sweep settings in step with the
 * "YtfCenterTuningCurveAlign" calibration file. The constructor passes that cal name to the base
 * class, then subscribes to the same file's item-changed event. Each later row change writes its
 * value into one inherited sweep field, chosen by the row index.
 */
using System;


using PelraRel.Physics;                   // PhysicsServer
using PelraRel.SAPhysics.AlignData;		// AlignDataFactory
using PelraRel.SAPhysics.AlignData.CalFiles;			// BasicCalFile

namespace PelraRel.SAPhysics.Alignment
{
    [AlignmentGroup("PreselectorMeasurement")]
    [AlignmentName(nameof(PreselectorCenterAlgorithm), 3)]
    [AlignmentInstance("uWavePreselectorCenterAlgorithm")]
    public class uWavePreselectorCenterAlgorithm : PreselectorCenterAlgorithm
    {
        public uWavePreselectorCenterAlgorithm(PhysicsServer server)
            : base(server, "YtfCenterTuningCurveAlign")
        {
            // The "as" cast yields null if the factory returns anything other than a BasicCalFile;
            // then no handler is attached and the fields keep whatever the base class set.
            BasicCalFile cal = AlignDataFactory.Instance.GetCalFile("YtfCenterTuningCurveAlign") as BasicCalFile;
            if (cal != null)
            {
                cal.ItemChanged += new BasicCalFile.ItemChangedEventHandler(YtfCenterAlignRowChanged);
            }
        }


        private void YtfCenterAlignRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;

            // An index of zero or below is ignored, so nothing changes for it.
            if (index <= 0)
            {
            }
            else
            {
                Double _value = e.Value;
                // set new value
                switch (index)
                {
                    case 1:
                        m_SweepSpanFactor = _value;
                        break;

                    case 2:
                        // The cast drops any fraction, so a row value of 401.7 sets 401 points.
                        m_SweepPoints = (Int32)_value;
                        break;

                    case 3:
                        m_SweepMechAttenValueInDB = (Int32)_value;
                        break;

                    case 4:
                        m_SweepRbwInHz = _value;
                        break;

                    case 5:
                        m_SweepVbwInHz = _value;
                        break;

                    case 6:
                        m_SweepTimeInMilliSecs = _value;
                        break;

                    case 7:
                        // Only exactly 0.0 turns the sample detector off; any other value,
                        // including a negative one, turns it on.
                        if (_value == 0.0)
                        {
                            m_SweepSampleDetector = false;
                        }
                        else
                        {
                            m_SweepSampleDetector = true;
                        }
                        break;

                    // Indices with no case here, such as 8 to 18, pass through the switch without
                    // changing anything.
                    case 19:
                        m_SweepFailureThresholdInDB = _value;
                        break;

                    case 25:
                        m_LowExcessNoiseThreshold = _value;
                        break;

                    case 26:
                        m_LowExcessNoiseVBW = _value;
                        break;

                }
            }

        }
    }
}
