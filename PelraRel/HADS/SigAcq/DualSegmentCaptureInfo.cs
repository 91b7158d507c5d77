using System;

namespace HADS.SigAcq
{
    public class DualSegmentCaptureInfo : DualDeepCaptureInfo
    {
        public DualSegmentCaptureInfo()
        {
            // Twelve slots hold the 4 combined values plus 4 each for two captures; the getter
            // grows the array when more captures are held.
            m_CaptureSize = new long[4 * 3];
        }

        public override long[] CaptureSize
        {
            get
            {
                // The length needed is 4 per capture plus 4 combined slots, so three captures need
                // 16. The array only ever grows, and every slot is zeroed on each read, so a
                // disabled channel reports 0.
                int fir_flush = 4 * m_DeepCaptureInfos.Count;
                if (m_CaptureSize.Length < (fir_flush+4))
                {
                    m_CaptureSize = new long[fir_flush+4]; 
                }
                
                for (int i = 0; i < m_CaptureSize.Length; i++)
                {
                    m_CaptureSize[i] = 0;
                }

                // 0th element:  I Sample Memory segment size in 64-bit samples
                // 1st element:  Q Sample Memory segment size in 64-bit samples
                // 2nd element:  I Sequence Memory segment size in 16-bit control words
                // 3rd element:  Q Sequence Memory segment size in 16-bit control words

                long smI = long.MaxValue;
                long sqI = long.MaxValue;
                for (int i = 0; i < m_DeepCaptureInfos.Count; i++)
                {
                    if (smI > m_DeepCaptureInfos[i].CaptureSize[0])
                    {
                        smI = m_DeepCaptureInfos[i].CaptureSize[0];
                    }
                    if (sqI > m_DeepCaptureInfos[i].CaptureSize[2])
                    {
                        sqI = m_DeepCaptureInfos[i].CaptureSize[2];
                    }
                }

                // The same minimum search is run for Q, over sample size index 1 and sequence size
                // index 3.
                long smQ = long.MaxValue;
                long sqQ = long.MaxValue;
                for (int i = 0; i < m_DeepCaptureInfos.Count; i++)
                {
                    if (smQ > m_DeepCaptureInfos[i].CaptureSize[1])
                    {
                        smQ = m_DeepCaptureInfos[i].CaptureSize[1];
                    }
                    if (sqQ > m_DeepCaptureInfos[i].CaptureSize[3])
                    {
                        sqQ = m_DeepCaptureInfos[i].CaptureSize[3];
                    }
                }

                long nClocksStallForFIRSettleOnce = 256;

                m_CaptureSize[0] = (smI - nClocksStallForFIRSettleOnce*sqI) * m_DeepCaptureInfos.Count - (NumberOfSamplesToRemoveFromStart + NumberOfSamplesToRemoveFromEnd) * sqI;
                m_CaptureSize[2] = sqI;
                m_CaptureSize[1] = (smQ - nClocksStallForFIRSettleOnce*sqQ) * m_DeepCaptureInfos.Count - (NumberOfSamplesToRemoveFromStart + NumberOfSamplesToRemoveFromEnd) * sqQ;
                m_CaptureSize[3] = sqQ;

                for (int i = 0; i < m_DeepCaptureInfos.Count; i++)
                {
                    if (m_DeepCaptureInfos[i].IsChannelEnabled(0))
                    {
                        m_CaptureSize[4+i*4] = m_DeepCaptureInfos[i].CaptureSize[0] - nClocksStallForFIRSettleOnce * sqI - (NumberOfSamplesToRemoveFromStart + NumberOfSamplesToRemoveFromEnd) * sqI;
                        m_CaptureSize[6+i*4] = m_DeepCaptureInfos[i].CaptureSize[2];
                    }

                    if (m_DeepCaptureInfos[i].IsChannelEnabled(1))
                    {
                        m_CaptureSize[5+i*4] = m_DeepCaptureInfos[i].CaptureSize[1] - nClocksStallForFIRSettleOnce * sqQ - (NumberOfSamplesToRemoveFromStart + NumberOfSamplesToRemoveFromEnd) * sqQ;
                        m_CaptureSize[7+i*4] = m_DeepCaptureInfos[i].CaptureSize[3];
                    }
                }

                // The same array instance is returned and rewritten on every read.
                return m_CaptureSize;
            }
        }

        public override int MaxChannels
        {
            get 
            { 
                // This is 12 no matter how many captures are held.
                return 4 * 3; 
            }
        }

        public int NumberOfSamplesToRemoveFromStart { get; set; }

        public int NumberOfSamplesToRemoveFromEnd { get; set; }
    }

}
