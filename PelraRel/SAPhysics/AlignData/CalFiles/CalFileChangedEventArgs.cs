/*
 * Holds an integer index paired with a double value, set through the two-argument constructor or
 * afterwards through the read-write properties.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class CalFileChangedEventArgs
	{

		#region ENCAPSULATED FIELDS

		private int m_Index;
		public int Index
		{
			get { return m_Index; }
			set { m_Index = value; }
		}

		private double m_Value;
		public double Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}



		#endregion

		#region INITIALIZATION

		/// <summary>
		/// Leaves Index at 0 and Value at 0.0 until the properties are assigned.
		/// </summary>
		public CalFileChangedEventArgs()
		{

		}

		public CalFileChangedEventArgs(int indexIn, double valueIn)
		{
			m_Index = indexIn;
			m_Value = valueIn;
		}

		#endregion
	}

}
