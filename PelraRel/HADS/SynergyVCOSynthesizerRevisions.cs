/*
 * Defines revisions of the synergy VCO synthesizer. Rev1 adds nothing to the base class. Rev2 and
 * Rev3 each add a lock-angle DAC latch, which Bind attaches to the hardware manager and Init loads
 * with a DAC value. Rev2 always uses a fixed value. Rev3 reads a shared value that a cal-file
 * change handler can overwrite, and it also maps VCO frequency to a loop gain.
 */
using System;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class SynergyVCOSynthesizerRev1 : SynergyVCOSynthesizer
    {
    }

	public class SynergyVCOSynthesizerRev2 : SynergyVCOSynthesizer
	{
		public Latch LockAngleDacLatch;
		/// <summary>
		/// A constant, so every Rev2 instance writes the same DAC value.
		/// </summary>
		protected const uint m_SynergyVCOLockAngleDacValue = 0x265;

		public override void Init()
		{
			base.Init();
			VCOLiteBaseSynthesizer.LockAngleControl lockAngle = new VCOLiteBaseSynthesizer.LockAngleControl();
			lockAngle.DacValue = (ushort)m_SynergyVCOLockAngleDacValue;
			lockAngle.PowerDownMode = 0;
			LockAngleDacLatch.Set(lockAngle.LatchValue, false);
		}

		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);
			LockAngleDacLatch.Bind(hwMgr);
		}
	}

	public class SynergyVCOSynthesizerRev3 : SynergyVCOSynthesizer
	{
		public Latch LockAngleDacLatch;
		/// <summary>
		/// Static and writable, so one cal-file change alters the value for every Rev3 instance at
		/// their next Init.
		/// </summary>
		private static int m_SynergyVCOLockAngleDacValue = 0x580;

		public override void Init()
		{
			base.Init();
			VCOLiteBaseSynthesizer.LockAngleControl lockAngle = new VCOLiteBaseSynthesizer.LockAngleControl();
			lockAngle.DacValue = (ushort)m_SynergyVCOLockAngleDacValue;
			lockAngle.PowerDownMode = 0;
			LockAngleDacLatch.Set(lockAngle.LatchValue, false);
		}

		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);
			LockAngleDacLatch.Bind(hwMgr);
			// The cast by "as" gives null if the file is absent or not a BasicCalFile, and then no
			// handler is attached.
			BasicCalFile synergyCalFile = AlignDataFactory.Instance.GetCalFile("SynergyVCOLockAngleDac") as BasicCalFile;
			if (synergyCalFile != null)
			{
				synergyCalFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(SynergyVCOLockAngleDacRowChanged);
			}
		}

		/// <summary>
		/// Picks the gain by the half-open band [low, high) that holds the VCO frequency. For
		/// example, 2.2e9 falls in [2.18e9, 2.25e9) and gives 38, and anything below 1.94e9 gives
		/// 103.
		/// </summary>
		protected int LoopGain(LODataAcqSegment loSegment)
		{
			ushort loopGain = 0;
			SynergySynthLOFreqInfo loInfo = new SynergySynthLOFreqInfo(loSegment);
			loInfo.Freq = loSegment.DataAcqStart.Freq;
			double vcoFreq = loInfo.VCOFreq;
			double oneGHzvcoFreq = vcoFreq;
			if (oneGHzvcoFreq < 1.94e9)
			{
				loopGain = 103;
			}
			else if (oneGHzvcoFreq >= 1.94e9 && oneGHzvcoFreq < 1.984e9)
			{
				loopGain = 103;
			}
			else if (oneGHzvcoFreq >= 1.984e9 && oneGHzvcoFreq < 2.05e9)
			{
				loopGain = 100;
			}
			else if (oneGHzvcoFreq >= 2.05e9 && oneGHzvcoFreq < 2.12e9)
			{
				loopGain = 118;
			}
			else if (oneGHzvcoFreq >= 2.12e9 && oneGHzvcoFreq < 2.18e9)
			{
				loopGain = 70;
			}
			else if (oneGHzvcoFreq >= 2.18e9 && oneGHzvcoFreq < 2.25e9)
			{
				loopGain = 38;
			}
			else if (oneGHzvcoFreq >= 2.25e9 && oneGHzvcoFreq < 2.34e9)
			{
				loopGain = 101;
			}
			else if (oneGHzvcoFreq >= 2.34e9 && oneGHzvcoFreq < 2.42e9)
			{
				loopGain = 98;
			}
			else if (oneGHzvcoFreq >= 2.42e9 && oneGHzvcoFreq < 2.51e9)
			{
				loopGain = 111;
			}
			else if (oneGHzvcoFreq >= 2.51e9 && oneGHzvcoFreq < 2.6e9)
			{
				loopGain = 114;
			}
			else if (oneGHzvcoFreq >= 2.6e9 && oneGHzvcoFreq < 2.84e9)
			{
				loopGain = 36;
			}
			else if (oneGHzvcoFreq >= 2.84e9 && oneGHzvcoFreq < 3.3e9)
			{
				loopGain = 122;
			}
			else if (oneGHzvcoFreq >= 3.3e9 && oneGHzvcoFreq < 3.9e9)
			{
				loopGain = 94;
			}
			else
			{
				// Reached for frequencies at or above 3.9e9 and for NaN, because every comparison
				// with NaN is false.
				throw new Exception(string.Format("LoopGain(): Invalid VCOFreq = {0}", oneGHzvcoFreq));
			}
			return loopGain;
		}

		/// so that when cal file is changed update is made right away
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SynergyVCOLockAngleDacRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
            double value = e.Value;
            // Only row 1 is used, and its value is truncated toward zero. The handler only stores
            // the value, so the latch takes it at the next Init.
            switch (index)
			{
				case 1:
					m_SynergyVCOLockAngleDacValue = (int)value;
					break;
				default:
					break;
			}
		}
	}
}
