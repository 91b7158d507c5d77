using System;

using PelraRel.Physics.Logging;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// A key requirement verifier that verifies if hardware with a latch name in the requirement is
    /// installed and something in the hardware has the required latch value.
    /// </summary>
    public class LatchValueKeyRequirement : PelraRel.Physics.ICustomKeysRequirementVerifier
    {
        private string m_LatchName;
        private int m_LatchValue;

        #region constructors

        public LatchValueKeyRequirement(string latchNameIn, int latchValueIn)
        {
            m_LatchName = latchNameIn;
            m_LatchValue = latchValueIn;
        }


        #endregion constructors

        #region ICustomKeysRequirementVerifier Members

        /// <summary>
        /// With simulated hardware every check passes. The boards and assemblies arguments are not
        /// read; only the latch named at construction decides.
        /// </summary>
        public bool CheckBoards(string[] boards, string[] assemblies)
        {
            // For SimulatedHardware, we succeed...
            if (HardwareFactory.Instance.HardwareManager.SimulatedHardware)
            {
                return true;
            }

            // A blank result from CheckLatchName fails the check before the latch is fetched.
            if (String.IsNullOrWhiteSpace(HardwareFactory.Instance.HardwareManager.CheckLatchName(m_LatchName)))
            {
                return false;
            }

            Latch latch = HardwareFactory.Instance.HardwareManager.GetLatch(m_LatchName);
            Int32 latchVal = 0;

            if (latch != null)
            {
                latch.Get(ref latchVal);

                // Only an exact match passes: with a required value of 3, a read of 4 fails just
                // as 2 does. A null latch also fails.
                if (latchVal == m_LatchValue)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion ICustomKeysRequirementVerifier Members        
    }
}
