/*
 * Programs a second LO PLL through a single command latch, picking between two command sequences
 * by whether the requested frequency is below 3.621 GHz. A sequence is skipped when the latch
 * already holds its final word. The main output always reports off, and calibration file calls do
 * nothing.
 */
using System;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class SecondLOLite : SecondLO
    {
        public Latch RFSecondLOPLLCommandLatch;

        
        public SecondLOLite()
        {
        }
        #region Reference 2400MHz interface

        public override bool SecondLOMainOutput
        {
            get
            {
                return (false);
            }
            set
            {
                //NoOp
            }
        }
        /// <summary>
        /// Binds only the PLL command latch and does not call base.Bind.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            RFSecondLOPLLCommandLatch.Bind(hwMgr);
        }
        public override void Init()
        {
            m_sync = false;
        }
        #endregion

        #region Second LO implementation
        public override void SetupSecondLOFreq(double secondLOFreq)
        {
            Int32 currentCommand = 0;
            RFSecondLOPLLCommandLatch.Get(ref currentCommand);

            // A pending filter-margin request overrides the requested frequency once: the flag is
            // cleared and 3.62 GHz is used, which falls in the first branch below.
            if (FilterMarginFlag)
            {
                FilterMarginFlag = false;
                secondLOFreq = 3620000000.0;
            }

            // For example, 3.62e9 takes this branch, while 3.621e9 or higher takes the else
            // branch.
            if (secondLOFreq < 3621000000.0)
            {

                // Each sequence writes the fractional bit, then the modulus, then the multiplier
                // word last; the check compares the latch's current value with that last word.
                if (currentCommand != 0x00000014)
                {
                    RFSecondLOPLLCommandLatch.Set(0x00000093);  //  set PLL fractional bit
                    RFSecondLOPLLCommandLatch.Set(0x00200131);  //  Set PLL fractional modulus register
                    RFSecondLOPLLCommandLatch.Set(0x00000014);  //  Set PLL INT reference multiplier register.

                }
            }
            else
            {
                if (currentCommand != 0x00000010)
                {
                    RFSecondLOPLLCommandLatch.Set(0x00000093);  //  Set PLL fractional bit
                    RFSecondLOPLLCommandLatch.Set(0x00200131);  //  Set PLL fractional modulus register
                    RFSecondLOPLLCommandLatch.Set(0x00000010);  //  Set PLL INT reference multiplier register.
                }

            }
        }

        #endregion

        #region Calibration
        /// <summary>
        /// Both calibration methods ignore the file number and the file and return without touching
        /// hardware.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
        }

        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
        }

        #endregion
    }
}
