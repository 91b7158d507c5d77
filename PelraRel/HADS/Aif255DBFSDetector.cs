using System;

using PelraRel.Physics;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// Class for IAif255 detector.
    /// 14-bit ADC. 
    /// </summary>
    public class Aif255DBFSDetector : DBFSDetector
    {
        /// <summary>
        /// Latch for IAif255 detector peak positive ADC code
        /// </summary>
        public Latch ml_PeakPositiveAdcCode;

        /// <summary>
        /// Latch for IAif255 detector peak negative ADC code
        /// </summary>
        public Latch ml_PeakNegativeAdcCode;

        public Aif255DBFSDetector()
            : base()
        {
            // Aif255 has a 14-bit ADC. 1 bit is chopped off for sign. This gives us the full range.
            AdcNumBits = 14;
            AdcPosFullScale = 8191;
            AdcNegFullScale = -8192;
        }

        /// <summary>
        /// Peak positive ADC code
        /// </summary>
        public override UInt32 PeakPositiveAdcCode
        {
            get 
            {
                UInt32 code = 0;
                // Tries up to 10 reads with a 0.25 s pause after each failure, so the worst case
                // is about 2.5 s. If every read fails, the result is whatever the last failed read
                // left in code, starting from 0. Each failure is reported.
                for (int i = 0; i < 10; i++)
                {
                    if (!ml_PeakPositiveAdcCode.Get(ref code))
                    {
                        insertError(ReportEnumType.BusError, "Aif255DataReceiver::get_PeakPositiveAdcCode() - Latch read failed");
                        SystemTimer.Tarry(0.25);
                    }
                    else
                    {
                        break;
                    }
                }

                return code; 
            }
        }
        
        /// <summary>
        /// Peak negative ADC code
        /// </summary>
        public override UInt32 PeakNegativeAdcCode
        {
            get 
            {
                UInt32 code = 0;
                for (int i = 0; i < 10; i++)
                {
                    if (!ml_PeakNegativeAdcCode.Get(ref code))
                    {
                        insertError(ReportEnumType.BusError, "Aif255DataReceiver::get_PeakNegativeAdcCode() - Latch read failed");
                        SystemTimer.Tarry(0.25);
                    }
                    else
                    {
                        break;
                    }
                }

                return code; 
            }
        }
        
        /// <summary>
        /// Bind the peak ADC code latches
        /// </summary>
        /// <param name="hwMgr">Instance of HardwareManager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Both latches must be assigned before Bind, or it throws. The base Bind is not called
            // here.
            ml_PeakPositiveAdcCode.Bind(hwMgr);
            ml_PeakNegativeAdcCode.Bind(hwMgr);
        }
    }
}
