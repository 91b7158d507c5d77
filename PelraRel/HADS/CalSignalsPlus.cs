
/*
 * Moves alignment sequence generation onto a set of reference-board latches. Bind attaches every
 * sequence latch and looks up the sequence generator. The three 322 MHz comb controls run their
 * base behaviour first and then call SetupRefBoardASG, which turns the generator's own sequence
 * off and, when enabling, copies its settings into the latches before setting the SeqEn latch.
 */
namespace HADS
{
    public class CalSignalsPlus: CalSignalsPerfP3
    {
        #region properties

        /// <summary>
        /// Reads the SeqEn latch into a byte, where any non-zero value means enabled; writes 1 or
        /// 0.
        /// </summary>
        public bool EnableRefAlignmentSequenceGen
        {
            get
            {
                byte bValue = 0;
                SeqEnLatch.Get(ref bValue);

                return (bValue == 0) ? false : true;
            }
            set { SeqEnLatch.Set( ((value == true) ? 1 : 0), false); }
        }

        #endregion

        #region 'As Needed' Latches

        public Latch Sequence1Latch = new Latch("Sequence1");
        
        public Latch Sequence2Latch = new Latch("Sequence2");
        
        public Latch Sequence3Latch = new Latch("Sequence3");
        
        public Latch Sequence4Latch = new Latch("Sequence4");
        
        public Latch SeqLengthLatch = new Latch("SeqLength");
        
        public Latch SeqEnLatch = new Latch("SeqEn");
        
        public Latch SeqTrigSyncLatch = new Latch("SeqTrigSync");
        
        public Latch SeqClkDivLatch = new Latch("SeqClkDiv");
        
        public Latch SeqLODivLatch = new Latch("SeqLODiv");
        
        public Latch SeqLODisableLatch = new Latch("SeqLODisable");
        
        public Latch SeqLOModeLatch = new Latch("SeqLOMode");
        
        public Latch SeqTrig1Mode = new Latch("SeqTrig1Mode");
        
        public Latch SeqTrig1OutSelect = new Latch("SeqTrig1OutSelect");
        
        public Latch SeqTrig2Mode = new Latch("SeqTrig2Mode");
        
        public Latch SeqTrig2OutSelect = new Latch("SeqTrig2OutSelect");

        #endregion

        #region internal member variables
        /// <summary>
        /// Looked up under the same "SequenceGenerator" name that the base class uses for its own
        /// generator field.
        /// </summary>
        AlignmentSequenceGenerator m_SequenceGenerator = null;
        #endregion

        #region public functions

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            Sequence1Latch.Bind(hwMgr);
            Sequence2Latch.Bind(hwMgr);
            Sequence3Latch.Bind(hwMgr);
            Sequence4Latch.Bind(hwMgr);
            SeqLengthLatch.Bind(hwMgr);
            SeqEnLatch.Bind(hwMgr);
            SeqTrigSyncLatch.Bind(hwMgr);
            SeqClkDivLatch.Bind(hwMgr);
            SeqLODivLatch.Bind(hwMgr);
            SeqLODisableLatch.Bind(hwMgr);
            SeqLOModeLatch.Bind(hwMgr);
            SeqTrig1Mode.Bind(hwMgr);
            SeqTrig1OutSelect.Bind(hwMgr);
            SeqTrig2Mode.Bind(hwMgr);
            SeqTrig2OutSelect.Bind(hwMgr);

            m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
        }
        #endregion

        #region protected functions
        /// <summary>
        /// Copies the generator's sequence words, length, clock and LO dividers, and the two flags
        /// as 1 or 0 into the matching latches. It reads m_SequenceGenerator without a null check,
        /// so Bind must have found the generator first.
        /// </summary>
        protected void CopySequenceLatchValuesFromASG()
        {
            Sequence1Latch.Set(m_SequenceGenerator.Sequence1);
            Sequence2Latch.Set(m_SequenceGenerator.Sequence2);
            Sequence3Latch.Set(m_SequenceGenerator.Sequence3);
            Sequence4Latch.Set(m_SequenceGenerator.Sequence4);
            SeqLengthLatch.Set(m_SequenceGenerator.SeqLength);
            SeqTrigSyncLatch.Set(((m_SequenceGenerator.SeqTrigSync == true) ? 1 : 0));
            SeqClkDivLatch.Set(m_SequenceGenerator.SeqClkDiv);
            SeqLODivLatch.Set(m_SequenceGenerator.SeqLODiv);
            SeqLODisableLatch.Set(((m_SequenceGenerator.SeqLODisable == true) ? 1 : 0));
        }

        protected void SetupRefBoardASG(bool state)
        {
            // Runs before the branch, so the generator's own sequence is disabled in both cases,
            // including after the base control has just enabled it.
            m_SequenceGenerator.EnableAlignmentSequence = false;

             if (state == true)
             {
                 // The settings are copied before SeqEn is set, so the reference-board generator
                 // starts with the generator's current values.
                 CopySequenceLatchValuesFromASG();
                 EnableRefAlignmentSequenceGen = true;
             }
             else
             {
                 EnableRefAlignmentSequenceGen = false;
             }
        }

        protected override void cal322MHzCombControl(bool state)
        {
            // The base runs first, setting the LO latch, drive level and generator.
            // SetupRefBoardASG then turns the generator off and, when enabling, hands the sequence
            // to the reference-board latches.
            base.cal322MHzCombControl(state);

            SetupRefBoardASG(state);
        }

        protected override void cal322MHzCombECalControl(bool state)
        {
            base.cal322MHzCombECalControl(state);

            SetupRefBoardASG(state);
        }

        protected override void cal322MHzCombForAlignControl(bool state)
        {
            base.cal322MHzCombForAlignControl(state);

            SetupRefBoardASG(state);
        }
        #endregion
    }
}
