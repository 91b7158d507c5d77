/*
 * Pairs an integer Index with a MixerCalFile.MixerRow value for a change event; both can come from
 * the constructor or be set through the properties.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class MixerCalFileChangedEventArgs
	{
		int m_Index;
		public int Index
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index= value;
			}
		}

		MixerCalFile.MixerRow         m_Value;
		public MixerCalFile.MixerRow Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value= value;
			}
		}

		/// <summary>
		/// Leaves Index at zero and Value at its default until the properties are set.
		/// </summary>
		public MixerCalFileChangedEventArgs()
		{}

		public MixerCalFileChangedEventArgs(int indexIn, MixerCalFile.MixerRow valueIn)
		{
			m_Index= indexIn;
			m_Value= valueIn;
		}
	}
}
