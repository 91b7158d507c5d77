/*
 * Holds a string index and a string value as a pair with public get and set; the empty constructor
 * leaves both null until set, while the two-argument constructor stores them as given.
 */
using System;
using System.Data.Common;
using System.Reflection.Emit;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class StringCalFileChangedEventArgs
	{
		private String m_Index;
		private String m_Value;
		public StringCalFileChangedEventArgs()
		{
		}

		public StringCalFileChangedEventArgs(String indexIn, String valueIn)
		{
			m_Index = indexIn;
			m_Value = valueIn;
		}

		public String Index
		{
			get
			{
				return (m_Index);
			}
			set
			{
				m_Index = value;
			}
		}
		public String Value
		{
			get
			{
				return (m_Value);
			}
			set
			{
				m_Value = value;
			}
		}
	}
}
