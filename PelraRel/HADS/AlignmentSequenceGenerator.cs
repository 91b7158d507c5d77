//! \file     AlignmentSequenceGenerator.cs
//! \brief    Abstract class for the alignment sequence generator
//! \details  To be used with HardwareManager

using System;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using HADS.SigAcq;


namespace HADS
{
    /// <summary>
    /// This class keeps a cached copy of every register so that unchanged values are not rewritten.
    /// A Sync pass is the way to force the cache and the hardware back into agreement.
    /// </summary>
    public class AlignmentSequenceGenerator : LogicalMeasHW
    {

        public enum AlignmentSequenceTypes {
            CW22pt5MHzSignal,                 ///< 0
            AifLCWideCombAlignmentSeq,        ///< 1
            AifLCNarrowCombAlignmentSeq,      ///< 2
            AifXtalWideCombAlignmentSeq,      ///< 3
            AifXtalNarrowCombAlignmentSeq,    ///< 4
            AifXtalWideSymmetryCombAlignmentSeq,    ///< 5
            AifXtalNarrowSymmetryCombAlignmentSeq,  ///< 6
            DefaultAlignmentSeq,                ///< 7
            DifAlignmentSeq,                  ///< 8
            DenseDifAlignmentSeq,             ///< 9
            WideBandAlignmentSeq              ///< 10
        };

        public struct AlignmentSequenceStruct
        {
            public uint Sequence1;            ///< Sequence 1 (LSW of 128 bit pattern)
            public uint Sequence2;            ///< Sequence 2
            public uint Sequence3;            ///< Sequence 3
            public uint Sequence4;            ///< Sequence 4 (MSW)
            public int SeqLength;               ///< Sequence length
            public int SeqClkDiv;               ///< Sequence clock divider
            public int SeqLODiv;                ///< Sequence LO divider
            public bool SeqTrigSync;          ///< Sequence trigger sync
            public bool SeqLODisable;         ///< Sequence LO disable
        }

        private AlignmentSequenceStruct[] m_SequenceParamsForEnum; ///< Collection of default alignment sequences

        public Latch Sequence1Latch;
        public Latch Sequence2Latch;
        public Latch Sequence3Latch;
        public Latch Sequence4Latch;
        public Latch SeqLengthLatch;
        public Latch SeqEnLatch;
        public Latch SeqTrigSyncLatch;
        public Latch SeqClkDivLatch;
        public Latch SeqLODivLatch;
        public Latch SeqLODisableLatch;

        private AlignmentSequenceTypes m_AlignmentSequence;           ///< Alignment Sequence selection
        private bool m_EnableAlignmentSequence;                       ///< Enable state of the alignment sequence

        private double m_ToneSpacingInHz;                             ///< Frequency spacing of the comb tones in Hz
        private double m_LOFrequencyInHz;                             ///< LO frequency in Hz


        /// <summary>
        /// Queued as a hardware settling delay each time a sequence is applied. It defaults to 0.
        /// </summary>
        private uint m_CombSwitchSettlingTimeInMilliSecs;             ///< Time in mSec to wait for comb settling

        private uint m_Sequence1;       ///< Sequence 1 (LSW of 128 bit pattern)
        private uint m_Sequence2;       ///< Sequence 2
        private uint m_Sequence3;       ///< Sequence 3
        private uint m_Sequence4;       ///< Sequence 4 (MSW)
        private int m_SeqLength;        ///< Sequence length
        private int m_SeqClkDiv;        ///< Sequence clock divider
        private int m_SeqLODiv;         ///< Sequence LO divider
        private bool m_SeqTrigSync;     ///< Sequence trigger sync
        private bool m_SeqLODisable;    ///< Sequence LO disable


        /// Constructor.
        public AlignmentSequenceGenerator()
        {

            //! - Set the default alignment sequence comb switch settling time 
            m_CombSwitchSettlingTimeInMilliSecs = 0;

            //! - Create NarrowCombAlignSequence struct
            m_SequenceParamsForEnum = new AlignmentSequenceStruct[Enum.GetValues(typeof(AlignmentSequenceTypes)).Length];

            // Index [0] CW signal
            int Index = (int)AlignmentSequenceTypes.CW22pt5MHzSignal;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            // A length of 0 marks a CW tone, which also makes the computed tone spacing 0.
            m_SequenceParamsForEnum[Index].SeqLength = 0;              // 0 = CW tone
            m_SequenceParamsForEnum[Index].SeqClkDiv = 0;              // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = false;        // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [1] Wide Comb Option for AIF LC  
            Index = (int)AlignmentSequenceTypes.AifLCWideCombAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 20;             // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = false;        // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [2] AIF LC - Comb Unlocked     
            Index = (int)AlignmentSequenceTypes.AifLCNarrowCombAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 64;             // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = false;        // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [3] AIF Xtal - Wide Comb Option    
            Index = (int)AlignmentSequenceTypes.AifXtalWideCombAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 233;            // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = false;        // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [4] AIF Xtal - Narrow Comb Option    
            Index = (int)AlignmentSequenceTypes.AifXtalNarrowCombAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 1866;           // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = false;        // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [5] AIF Xtal - Wide Comb Symmetry Option    
            Index = (int)AlignmentSequenceTypes.AifXtalWideSymmetryCombAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 29;             // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = false;        // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [6] AIF Xtal - Narrow Comb Symmetry Option    
            Index = (int)AlignmentSequenceTypes.AifXtalNarrowSymmetryCombAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 202;            // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = false;        // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [7] Former Default     
            Index = (int)AlignmentSequenceTypes.DefaultAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            // Divider 0 runs the pattern at the full clock. With length 64 the spacing is clock /
            // 64.
            m_SequenceParamsForEnum[Index].SeqClkDiv = 0;              // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = true;         // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [8] DIF Option     
            Index = (int)AlignmentSequenceTypes.DifAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 4157048831;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 2210572528;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 0;              // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 0;              // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 64;             // 64 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 1;              // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = true;         // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [9] Dense DIF Option     
            Index = (int)AlignmentSequenceTypes.DenseDifAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 1040191239;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 568590094;      // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 1072708668;     // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 3221233660;     // Word value 4 
            // A 128-entry pattern uses all four words, so Sequence3 and Sequence4 are non-zero
            // here, unlike the 64-entry combs that fill only words 1 and 2.
            m_SequenceParamsForEnum[Index].SeqLength = 128;             // 128 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 1;              // CLK DIV 
            m_SequenceParamsForEnum[Index].SeqLODiv = 2;               // LO DIV 
            m_SequenceParamsForEnum[Index].SeqTrigSync = true;         // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on

            // Index [10] Wide band aligner     
            Index = (int)AlignmentSequenceTypes.WideBandAlignmentSeq;
            m_SequenceParamsForEnum[Index].Sequence1 = 2475844807;     // Word value 1 
            m_SequenceParamsForEnum[Index].Sequence2 = 917688899;     // Word value 2 
            m_SequenceParamsForEnum[Index].Sequence3 = 4073951843;     // Word value 3 
            m_SequenceParamsForEnum[Index].Sequence4 = 252555724;      // Word value 4 
            m_SequenceParamsForEnum[Index].SeqLength = 128;             // 128 = Comb 
            m_SequenceParamsForEnum[Index].SeqClkDiv = 0;              // CLK DIV 
            // An LO divider of 0 leaves the LO frequency at the undecimated clock rate.
            m_SequenceParamsForEnum[Index].SeqLODiv = 0;               // LO DIV - 0 = do not divide
            m_SequenceParamsForEnum[Index].SeqTrigSync = true;         // Sequence trigger
            m_SequenceParamsForEnum[Index].SeqLODisable = false;       // LO off/on
        }

        #region Virtual Properties

        /// <summary>Alignment sequence type to be used</summary>
        public virtual AlignmentSequenceTypes AlignmentSequence
        {
            get { return m_AlignmentSequence; }
            set
            {
                int index = (int)value;

                // if index is within bounds of alignment sequence array
                if (index < m_SequenceParamsForEnum.Length)
                {
                    // if current alignmentSequence is not the new alignmentSequence
                    // or current AlignmentSequence == new AlignmentSequence AND in Sync Mode
                    if ((m_AlignmentSequence != value) || Sync)
                    {
                        // Generate/update alignment sequence params
                        GenerateAlignmentSequence(m_SequenceParamsForEnum[index].Sequence1, m_SequenceParamsForEnum[index].Sequence2,
                            m_SequenceParamsForEnum[index].Sequence3, m_SequenceParamsForEnum[index].Sequence4,
                            m_SequenceParamsForEnum[index].SeqLength, m_SequenceParamsForEnum[index].SeqClkDiv,
                            m_SequenceParamsForEnum[index].SeqLODiv, m_SequenceParamsForEnum[index].SeqTrigSync, m_SequenceParamsForEnum[index].SeqLODisable);
                        // The selection is recorded only after the register writes. A settling
                        // delay is queued whenever the sequence is actually applied, even with a
                        // settling time of 0.
                        m_AlignmentSequence = value;                // Updating m_AlignmentSequence 

                        // Set the CombSwitchSettlingTime
                        HadsHardwareSettling.Instance.QueueSettlingTimemSec(m_CombSwitchSettlingTimeInMilliSecs);
                    }
                }
            }
        }

        /// <summary>Enable/Disable alignment sequence</summary>
        public virtual bool EnableAlignmentSequence
        {
            get 
            {
                // When ReadLatchValue is set and the latch is bound, the cached state is refreshed
                // from hardware, and any non-zero register value counts as enabled.
                if (ReadLatchValue && ((SeqEnLatch != null) && (SeqEnLatch.Bound)))
                {
                    Int32 buf = 0;
                    SeqEnLatch.Get(ref buf);
                    if (buf == 0)
                    {
                        m_EnableAlignmentSequence = false;
                    }
                    else
                    {
                        m_EnableAlignmentSequence = true;
                    }
                }
                return m_EnableAlignmentSequence; 
            }
            set 
            {
                // If spectrum analyzer is bound and present
                if ((SeqEnLatch != null) && (SeqEnLatch.Bound) && ((m_EnableAlignmentSequence != value) || Sync))
                {
                    if (value)
                    {
                        SeqEnLatch.Set(1, false);
                    }
                    else
                    {
                        SeqEnLatch.Set(0, false);

                    }
                    m_EnableAlignmentSequence = value;
                }
            }
        }

        /// <summary>LO frequency in Hz</summary>
        public virtual double LOFrequencyInHz
        {
            get { return m_LOFrequencyInHz; }
            set { m_LOFrequencyInHz = value; }
        }

        /// <summary>Frequency spacing of the comb tones in Hz</summary>
        public double ToneSpacingInHz
        {
            get { return m_ToneSpacingInHz; }
            set { m_ToneSpacingInHz = value; }
        }

        /// <summary>
        /// Time to wait for comb switch settling.
        /// </summary>
        public uint CombSwitchSettlingTimeInMilliSecs
        {
            get { return m_CombSwitchSettlingTimeInMilliSecs; }
            set { m_CombSwitchSettlingTimeInMilliSecs = value; }
        }

        /// <summary>Sequence 1 (LSW of 128 bit pattern)</summary>
        public uint Sequence1
        {
            get 
            {
                // Reading from hardware also overwrites the cache, so a later setter's change test
                // compares against the hardware value.
                if (ReadLatchValue && ((Sequence1Latch != null) && (Sequence1Latch.Bound)))
                {
                    UInt32 buf = 0;
                    Sequence1Latch.Get(ref buf);
                    m_Sequence1 = buf;
                }
                return m_Sequence1; 
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((Sequence1Latch != null) && (Sequence1Latch.Bound) && ((m_Sequence1 != value) || Sync))
                {
                    Sequence1Latch.Set(value, false);
                    m_Sequence1 = value;
                }
            }
        }

        /// <summary>Sequence 2</summary>
        public uint Sequence2
        {
            get 
            {
                if (ReadLatchValue && ((Sequence2Latch != null) && (Sequence2Latch.Bound)))
                {
                    UInt32 buf = 0;
                    Sequence2Latch.Get(ref buf);
                    m_Sequence2 = buf;
                }
                return m_Sequence2; 
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((Sequence2Latch != null) && (Sequence2Latch.Bound) && ((m_Sequence2 != value) || Sync))
                {
                    Sequence2Latch.Set(value, false);
                    m_Sequence2 = value;
                }
            }
        }

        /// <summary>Sequence 3</summary>
        public uint Sequence3
        {
            get 
            {
                if (ReadLatchValue && ((Sequence3Latch != null) && (Sequence3Latch.Bound)))
                {
                    UInt32 buf = 0;
                    Sequence3Latch.Get(ref buf);
                    m_Sequence3 = buf;
                }
                return m_Sequence3; 
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((Sequence3Latch != null) && (Sequence3Latch.Bound) && ((m_Sequence3 != value) || Sync))
                {
                    Sequence3Latch.Set(value, false);
                    m_Sequence3 = value;
                }
            }
        }

        /// <summary>Sequence 4 (MSW)</summary>
        public uint Sequence4
        {
            get 
            {
                if (ReadLatchValue && ((Sequence4Latch != null) && (Sequence4Latch.Bound)))
                {
                    UInt32 buf = 0;
                    Sequence4Latch.Get(ref buf);
                    m_Sequence4 = buf;
                }
                return m_Sequence4; }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((Sequence4Latch != null) && (Sequence4Latch.Bound) && ((m_Sequence4 != value) || Sync))
                {
                    Sequence4Latch.Set(value, false);
                    m_Sequence4 = value;
                }
            }
        }

        /// <summary>Sequence length</summary>
        public int SeqLength
        {
            get 
            {
                if (ReadLatchValue && ((SeqLengthLatch != null) && (SeqLengthLatch.Bound)))
                {
                    Int32 buf = 0;
                    SeqLengthLatch.Get(ref buf);
                    m_SeqLength = buf;
                }
                return m_SeqLength; 
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((SeqLengthLatch != null) && (SeqLengthLatch.Bound) && ((m_SeqLength != value) || Sync))
                {
                    // Limit length to 0-128
                    if (value <= 0)
                    {
                        value = 0;
                    }
                    else if (value > 128)
                    {
                        value = 128;
                    }
                    SeqLengthLatch.Set(value, false);
                    m_SeqLength = value;
                }
            }
        }

        /// <summary>Sequence clock divider</summary>
        public int SeqClkDiv
        {
            get 
            {
                if (ReadLatchValue && ((SeqClkDivLatch != null) && (SeqClkDivLatch.Bound)))
                {
                    Int32 buf = 0;
                    SeqClkDivLatch.Get(ref buf);
                    m_SeqClkDiv = buf;
                }
                // This may differ from the table entry when hardware or the cal file has changed
                // it independently.
                return m_SeqClkDiv;
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((SeqClkDivLatch != null) && (SeqClkDivLatch.Bound) && ((m_SeqClkDiv != value) || Sync))
                {
                    SeqClkDivLatch.Set(value, false);
                    m_SeqClkDiv = value;
                }
            }
        }


        /// <summary>Sequence LO divider</summary>
        public int SeqLODiv
        {
            get 
            {
                if (ReadLatchValue && ((SeqLODivLatch != null) && (SeqLODivLatch.Bound)))
                {
                    Int32 buf = 0;
                    SeqLODivLatch.Get(ref buf);
                    m_SeqLODiv = buf;
                }
                return m_SeqLODiv; 
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((SeqLODivLatch != null) && (SeqLODivLatch.Bound) && ((m_SeqLODiv != value) || Sync))
                {
                    SeqLODivLatch.Set(value, false);
                    m_SeqLODiv = value;
                }
            }
        }

        /// <summary>Sequence trigger sync</summary>
        public bool SeqTrigSync
        {
            get 
            {
                if (ReadLatchValue && ((SeqTrigSyncLatch != null) && (SeqTrigSyncLatch.Bound)))
                {
                    Int32 buf = 0;
                    SeqTrigSyncLatch.Get(ref buf);
                    // Only a register value of exactly 1 counts as true. Any other non-zero value
                    // reads as false.
                    m_SeqTrigSync = (buf == 1) ? true : false;
                }
                return m_SeqTrigSync;
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((SeqTrigSyncLatch != null) && (SeqTrigSyncLatch.Bound) && ((m_SeqTrigSync != value) || Sync))
                {
                    SeqTrigSyncLatch.Set(value ? 1 : 0, false);
                    m_SeqTrigSync = value;
                }
            }
        }

        /// <summary>Sequence LO disable</summary>
        public bool SeqLODisable
        {
            get 
            {
                if (ReadLatchValue && ((SeqLODisableLatch != null) && (SeqLODisableLatch.Bound)))
                {
                    Int32 buf = 0;
                    SeqLODisableLatch.Get(ref buf);
                    // As with trigger sync, only exactly 1 reads as true.
                    m_SeqLODisable = (buf == 1) ? true : false;
                }
                return m_SeqLODisable;
            }
            set
            {
                // If the AlignmentSequenceGenerator is installed
                if ((SeqLODisableLatch != null) && (SeqLODisableLatch.Bound) && ((m_SeqLODisable != value) || Sync))
                {
                    SeqLODisableLatch.Set(value ? 1 : 0, false);
                    m_SeqLODisable = value;
                }
            }
        }

        /// <summary>Enum AlignmentSequenceStruct</summary>
        protected AlignmentSequenceStruct[] SequenceParamsForEnum
        {
            // Derived classes receive the live array, so changes they make alter the divider
            // values later applied by AlignmentSequence.
            get { return m_SequenceParamsForEnum; }
        }

        #endregion

        #region Virtual Binding and Initialization



        /// <summary>Bind the latches to the hardware manager</summary>
        /// <param name="hardwareManager">HardwareManager</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            // Every latch is bound without a null check, so all ten latch fields must be assigned
            // before Bind is called.
            Sequence1Latch.Bind(hardwareManager);
            Sequence2Latch.Bind(hardwareManager);
            Sequence3Latch.Bind(hardwareManager);
            Sequence4Latch.Bind(hardwareManager);
            SeqLengthLatch.Bind(hardwareManager);
            SeqEnLatch.Bind(hardwareManager);
            SeqTrigSyncLatch.Bind(hardwareManager);
            SeqClkDivLatch.Bind(hardwareManager);
            SeqLODivLatch.Bind(hardwareManager);
            SeqLODisableLatch.Bind(hardwareManager);

            // Cal File monitor
            BasicCalFile calFile;
            // The clock-divider cal file is subscribed to on every Bind. A second Bind adds a
            // second handler for the same events.
            calFile = AlignDataFactory.Instance.GetCalFile("AsgClockDivider") as BasicCalFile;

            // When the cal file is absent, the table keeps the divider values built in the
            // constructor.
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(AsgClockDividerRowChanged);
            }
        }

        /// <summary>Initialize the AlignmentSequenceGenerator.</summary>
        public override void Init()
        {
            // Sync forces every setter to write its register even when the cached value already
            // matches. On startup this pushes the CW sequence and the disabled state to hardware
            // regardless of the cached defaults.
            Sync = true;
            AlignmentSequence = AlignmentSequenceTypes.CW22pt5MHzSignal;
            EnableAlignmentSequence = false;
            // Clearing Sync afterwards restores write-only-on-change behaviour for later property
            // sets.
            Sync = false;
        }

        #endregion

        #region Helper Functions

        /// <summary>Generate an Alignment Sequence.</summary>
        /// <param name="sequence1">Sequence 1 (LSW of 128 bit pattern)</param>
        /// <param name="sequence2">Sequence 2</param>
        /// <param name="sequence3">Sequence 3</param>
        /// <param name="sequence4">Sequence 4 (MSW)</param>
        /// <param name="seqLength">Sequence length</param>
        /// <param name="seqClkDiv">Sequence clock divider</param>
        /// <param name="seqLODiv">Sequence LO divider</param>
        /// <param name="seqTrigSync">Sequence trigger sync</param>
        /// <param name="seqLODisable">Sequence LO disbale</param>
        protected virtual void GenerateAlignmentSequence(uint sequence1, uint sequence2, uint sequence3, uint sequence4,
            int seqLength, int seqClkDiv, int seqLODiv, bool seqTrigSync, bool seqLODisable)
        {
            // Each setter writes its register only when the value changed or Sync is set, and only
            // when its latch is bound. With an unbound latch the cached field also stays
            // unchanged, yet the tone spacing and LO frequency below are still recomputed from the
            // arguments.
            Sequence1 = sequence1;
            Sequence2 = sequence2;
            Sequence3 = sequence3;
            Sequence4 = sequence4;
            SeqLength = seqLength;
            SeqClkDiv = seqClkDiv;
            SeqLODiv = seqLODiv;
            SeqTrigSync = seqTrigSync;
            SeqLODisable = seqLODisable;

            //calculate the tone spacing in Hz
            if (seqLength != 0)
            {
                // Tone spacing is the undecimated sample clock divided by (clock divider + 1)
                // times the pattern length. For example, the AIF LC wide comb has divider 20 and
                // length 64, so the spacing is clock / (21 * 64) = clock / 1344. A divider of 0
                // means the pattern runs at the full clock rate. The divisor is computed in int,
                // so only a very large divider or length could overflow it.
                m_ToneSpacingInHz = ToronadoDigitalIf.UndecimatedSampleClockRate / ((seqClkDiv + 1) * seqLength);
            }
            else
            {
                m_ToneSpacingInHz = 0;
            }

            //calculate the LO frequency in Hz
            //initialize to the sampling/clock rate
            m_LOFrequencyInHz = ToronadoDigitalIf.UndecimatedSampleClockRate;
            if (seqLODiv != 0)
            {
                // The LO runs at the clock divided by twice the LO divider. With divider 2, as in
                // every entry except wide band, the LO is clock / 4. A divider of 0 leaves the LO
                // at the undecimated clock rate.
                m_LOFrequencyInHz = ToronadoDigitalIf.UndecimatedSampleClockRate / (2 * seqLODiv);
            }
        }

        #endregion

        #region Cal File Event Handlers

        /// <summary>
        /// Monitor the ASG Clock divider Cal file for changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Cal file update event</param>
        protected void AsgClockDividerRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;

            // Sequences 0 is fixed
            // Sequence 1 thru 6, check calFile values
            if (index > (int)AlignmentSequenceTypes.CW22pt5MHzSignal)
            {
                // The cal value is truncated to int without a range check. Only the stored table
                // entry changes, so the hardware picks it up the next time that sequence is
                // applied.
                int newDividerValue = (int)e.Value;
                switch (index)
                {
                    case (int)AlignmentSequenceTypes.AifLCWideCombAlignmentSeq:
                        m_SequenceParamsForEnum[(int)AlignmentSequenceTypes.AifLCWideCombAlignmentSeq].SeqClkDiv = newDividerValue;
                        break;
                    case (int)AlignmentSequenceTypes.AifLCNarrowCombAlignmentSeq:
                        m_SequenceParamsForEnum[(int)AlignmentSequenceTypes.AifLCNarrowCombAlignmentSeq].SeqClkDiv = newDividerValue;
                        break;
                    case (int)AlignmentSequenceTypes.AifXtalWideCombAlignmentSeq:
                        m_SequenceParamsForEnum[(int)AlignmentSequenceTypes.AifXtalWideCombAlignmentSeq].SeqClkDiv = newDividerValue;
                        break;
                    case (int)AlignmentSequenceTypes.AifXtalNarrowCombAlignmentSeq:
                        m_SequenceParamsForEnum[(int)AlignmentSequenceTypes.AifXtalNarrowCombAlignmentSeq].SeqClkDiv = newDividerValue;
                        break;
                    case (int)AlignmentSequenceTypes.AifXtalWideSymmetryCombAlignmentSeq:
                        m_SequenceParamsForEnum[(int)AlignmentSequenceTypes.AifXtalWideSymmetryCombAlignmentSeq].SeqClkDiv = newDividerValue;
                        break;
                    case (int)AlignmentSequenceTypes.AifXtalNarrowSymmetryCombAlignmentSeq:
                        m_SequenceParamsForEnum[(int)AlignmentSequenceTypes.AifXtalNarrowSymmetryCombAlignmentSeq].SeqClkDiv = newDividerValue;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion
    }
}
