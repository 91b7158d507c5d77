/*
 * Pairs an integer index with a row type nested in VWMultiplierInputAttenuationCalFile, set
 * through the two-argument constructor or afterwards through the read/write properties.
 */
namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class VWMultiplierInputAttenuationChangedEventArgs
	{
		private int m_Index;
		private VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow m_Value;

		public int Index
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index = value;
			}
		}

		public VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}

		/// <summary>
		/// Leaves Index at zero and Value at its default until the properties are assigned.
		/// </summary>
		public VWMultiplierInputAttenuationChangedEventArgs()
		{
		}

		/// <summary>
		/// Stores both arguments as given, with no range or null check.
		/// </summary>
		public VWMultiplierInputAttenuationChangedEventArgs(int indexIn, VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow valueIn)
		{
			m_Index = indexIn;
			m_Value = valueIn;
		}
	}
}
