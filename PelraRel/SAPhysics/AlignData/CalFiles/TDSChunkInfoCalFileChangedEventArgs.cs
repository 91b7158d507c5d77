/*
 * Holds a position and a CalRow, both fixed at construction and exposed read-only, to describe one
 * changed row.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{

    public class TDSChunkInfoCalFileChangedEventArgs
    {
        private int m_Index;
        private TDSChunkInfoCalFile.CalRow m_Value;

		public int Index
		{
			get { return m_Index; }
		}

		public TDSChunkInfoCalFile.CalRow Value
		{
			get { return m_Value; }
		}

		/// <summary>
		/// Leaves Index at 0 and Value at its default, and no setter can change them afterwards.
		/// </summary>
		public TDSChunkInfoCalFileChangedEventArgs()
        {
        }

        public TDSChunkInfoCalFileChangedEventArgs(int indexIn, TDSChunkInfoCalFile.CalRow valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }
    }

}
