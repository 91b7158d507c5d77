using System;

namespace PelraRel.SAPhysics.DirectSourceControl
{
	/// <summary>
	/// The comb a source reports after setup (IActualCombData1): parallel arrays, one entry per
	/// tone. A clone holds its own copies of the arrays.
	/// </summary>
	[Serializable]
	public class ActualCombData : IActualCombData1, ICloneable
	{
		private double[] m_Frequencies;

		private double[] m_Amplitudes;

		private double[] m_Phases;

		public double[] Frequencies
		{
			get { return m_Frequencies; }
			set { m_Frequencies = value; }
		}

		public double[] Amplitudes
		{
			get { return m_Amplitudes; }
			set { m_Amplitudes = value; }
		}

		public double[] Phases
		{
			get { return m_Phases; }
			set { m_Phases = value; }
		}

		public object Clone()
		{
			ActualCombData copy = (ActualCombData)MemberwiseClone();
			copy.m_Frequencies = m_Frequencies == null ? null : (double[])m_Frequencies.Clone();
			copy.m_Amplitudes = m_Amplitudes == null ? null : (double[])m_Amplitudes.Clone();
			copy.m_Phases = m_Phases == null ? null : (double[])m_Phases.Clone();
			return copy;
		}
	}
}
