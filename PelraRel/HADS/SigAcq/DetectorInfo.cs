using System.Xml.Serialization;
using PelraRel.Physics;

namespace HADS.SigAcq
{
	public class DetectorInfo
	{
		public const int Unassigned = -1;
		
		// Detector Types
		public const int Sample = 0;
		public const int Peak = 1;
		public const int Pit = 2;
		public const int RosenFell = 3;
		public const int MaxMin = 4;
		public const int AverageSum = 5;
		public const int AverageCount = 6;
		
		// Detector Types in the VBW/2 set
		public const int SampleVBW_2 = 8;
		public const int PeakVBW_2 = 9;
		public const int PitVBW_2 = 10;
		public const int RosenFellVBW_2 = 11;
		public const int MaxMinVBW_2 = 12;
		public const int AverageSumVBW_2 = 13;
		public const int AverageCountVBW_2 = 14;

		public int index;			// The index is the position of the detector in a grouping in detectors NOT including prerp or CWN
        public int bitfield;        // The bitfield indicates the position of the detector in a grouping in detectors INCLUDING prerp and CWN.
        public int avgCntOffset;    // The offset from the averageSum data to the averageCount data in RAW buffer

		public DetectorInfo()
		{
			index = Unassigned;
			bitfield = Unassigned;
            // A new or reset detector has index and bitfield Unassigned and a default
            // average-count offset of -9.
            avgCntOffset = -9;
        }
		
		public void Reset()
		{
			index = Unassigned;
			bitfield = Unassigned;
            avgCntOffset = -9;
        }
		
		public void CopyFrom(DetectorInfo src)
		{
			this.index = src.index;
			this.bitfield = src.bitfield;
            this.avgCntOffset = src.avgCntOffset;
		}
	}

	public class VbwInfo
	{
		public double vbw;
		public VBWAverageType avgType;
		public int filters;
		public DetectorInfo[] detectors;
		
		public VbwInfo()
		{
			this.vbw = 0.0;
			this.filters = 1;
			// The constructor fills both slots, so detectors is never null and has no null
			// entries.
			detectors = new DetectorInfo[2];		//must agree with maximum quantity in firmware bucket
			detectors[0] = new DetectorInfo();
			detectors[1] = new DetectorInfo();
		}
		
		public void Reset()
		{
			vbw = 0.0;
			this.filters = 1;
			// Reset keeps the same DetectorInfo objects, so outside references to them stay valid.
			for (int i = 0; i < detectors.Length; i++)
			    detectors[i].Reset();
		}
	}
}
