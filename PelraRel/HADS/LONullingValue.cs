/*
 * Represents one LO nulling calibration point, identified by attenuation, whole-MHz frequency,
 * input switch path and IF bandwidth class, and converts between that state and a packed cal file
 * index. The nulling itself is held either as raw I/Q integers centred on 2048 or as magnitude and
 * phase; getters derive whichever form was not set, and each setter switches the active form.
 * Equality uses all four state fields, while Key packs only input switch and IF so the collection
 * can group points across frequency and attenuation.
 */
using System;

using PelraRel.Physics;

namespace HADS
{
	public class LONullingValue : IComparable<LONullingValue>, IEquatable<LONullingValue>
	{
		/// <summary>
		/// Key and cal file index share these bit positions; Key keeps two IF bits while the index
		/// keeps four.
		/// </summary>
		protected const int InputSwitchSettingShift = 4;
		protected const int InputSwitchSettingMask = 0x3;

		protected const int IFFrequencyShift = 6;
		protected const int IFFrequencyMask = 0x3;

		protected int m_CalFileIndex;

		protected InputSwitchSetting m_InputSwitchSetting;
		protected IFFrequency m_IFFrequency;

		protected int m_Attenuation;

		/// <summary>
		/// Whole MHz; the Frequency property scales it back to Hz.
		/// </summary>
		protected int m_Frequency;

		//
		// Cal file index layout:
		//   bits 16-31 = frequency in MHz
		//   bits 10-15 = attenuation in dB
		//   bits  6-9  = IF frequency: narrow, medium, wide, dual wide
		//   bits  4-5  = input path: eAtten bypass, eAtten, preamp
		//

		protected int m_IVal;
		protected int m_QVal;
		protected double m_Mag;
		protected double m_Phase;
		/// <summary>
		/// False for new instances, so they start in I/Q mode with both raw fields zero.
		/// </summary>
		protected bool m_MagPhaseMode;
		
		/// <summary>
		/// Indices 1-18 decode to fixed 10 dB, 0 Hz states, larger ones to their packed fields; the
		/// index is kept as CalFileIndex as given, low bits included.
		/// </summary>
		public LONullingValue(int calFileIndex)
		{
			m_CalFileIndex = calFileIndex;
			ComputeKeyFromIndex(calFileIndex);
		}

		/// <summary>
		/// Preamp low band takes precedence over eAttenBypass. Example: 1500.9e6 Hz, eAtten, 10 dB,
		/// wide IF gives frequency 1500 and index
		/// (1500&lt;&lt;16)|(10&lt;&lt;10)|(2&lt;&lt;6)|(2&lt;&lt;4) = 98314400. An unmapped ifType
		/// throws from IFPathFromType.
		/// </summary>
		public LONullingValue(double frequency, bool eAttenBypass, PreampSetting preAmp, int eAtten, IFTypes ifType)
		{
			m_Frequency = (int)(frequency / 1.0e6);
			if (preAmp.LowBandEnabled)
			{
				m_InputSwitchSetting = InputSwitchSetting.Preamp;
			}
			else
			{
				if (eAttenBypass)
				{
					m_InputSwitchSetting = InputSwitchSetting.eAttenBypass;
				}
				else
				{
					m_InputSwitchSetting = InputSwitchSetting.eAtten;
				}
			}

			m_Attenuation = eAtten;
			
			m_IFFrequency = IFPathFromType(ifType);

			ComputeCalFileIndex();
		}

		/// <summary>
		/// Copies only input switch and IF; the nulling data starts unset, and the interpolation
		/// helpers assign Mag and Phase afterwards.
		/// </summary>
		public LONullingValue(double frequency, int attenValue, LONullingValue copy)
		{
			m_Frequency = (int)(frequency / 1.0e6);
			m_InputSwitchSetting = copy.m_InputSwitchSetting;
			m_IFFrequency = copy.m_IFFrequency;

			m_Attenuation = attenValue;

			ComputeCalFileIndex();
		}

		//
		// Accessors
		//
		public int CalFileIndex => m_CalFileIndex;

		/// <summary>
		/// Example: eAtten (2) with wide IF (2) gives (2&lt;&lt;4)|(2&lt;&lt;6) = 160; attenuation
		/// and frequency are left out, so every point on one path shares a key.
		/// </summary>
		public int Key => (((int)m_InputSwitchSetting & InputSwitchSettingMask) << InputSwitchSettingShift) | (((int)m_IFFrequency & IFFrequencyMask) << IFFrequencyShift);

		public double Frequency => m_Frequency * 1.0e6;

		public int Attenuation => m_Attenuation;

		public int IVal
		{
			get
			{
				if (m_MagPhaseMode)
				{
					return (int)(m_Mag*Math.Cos(m_Phase)) + 2048;
				}
				else
				{
					return m_IVal;
				}
			}
			set
			{
				m_IVal = value;
				// Switching to I/Q leaves the other component at its stored raw field, so a lone
				// IVal assignment pairs it with whatever m_QVal last held.
				m_MagPhaseMode = false;
			}
		}

		public int QVal
		{
			get
			{
				if (m_MagPhaseMode)
				{
					return (int)(m_Mag * Math.Sin(m_Phase)) + 2048;
				}
				else
				{
					return m_QVal;
				}
			}
			set
			{
				m_QVal = value;
				m_MagPhaseMode = false;
			}
		}

		public double Mag
		{
			get
			{
				if (m_MagPhaseMode)
				{
					return m_Mag;
				}

				// Removing the 2048 offset gives the vector length, so I 2148, Q 2048 yields 100;
				// truncation in IVal/QVal means a round trip can lose a fraction.
				double iVal = m_IVal - 2048;
				double qVal = m_QVal - 2048;

				return Math.Sqrt(iVal*iVal + qVal*qVal);
			}
			set
			{
				m_Mag = value;
				m_MagPhaseMode = true;
			}
		}

		public double Phase
		{
			get
			{
				if (m_MagPhaseMode)
				{
					return m_Phase;
				}

				double iVal = m_IVal - 2048;
				double qVal = m_QVal - 2048;

				return Math.Atan2(qVal, iVal);
			}
			set
			{
				m_Phase = value;
				m_MagPhaseMode = true;
			}
		}

		public bool MagPhaseMode => m_MagPhaseMode;

		//
		// Comparable and equatable implementation
		//
		public int CompareTo(LONullingValue other)
		{
			// Comparisons take attenuation first
			if (m_Attenuation < other.m_Attenuation)
				return -1;

			// Orders by attenuation, then MHz frequency; input switch and IF are ignored, so
			// unequal points can compare as 0.
			if (m_Attenuation > other.m_Attenuation)
				return 1;

			// Now frequency
			if (m_Frequency < other.m_Frequency)
				return -1;

			if (m_Frequency > other.m_Frequency)
				return 1;

			return 0;
		}

		/// <summary>
		/// Used by the collection's List.IndexOf and Contains; magnitude, phase and I/Q take no
		/// part.
		/// </summary>
		public bool Equals(LONullingValue other)
		{
			return
				m_Attenuation == other.m_Attenuation &&
				m_Frequency == other.m_Frequency &&
				m_InputSwitchSetting == other.m_InputSwitchSetting &&
				m_IFFrequency == other.m_IFFrequency;
		}

		public enum InputSwitchSetting
		{
			eAttenBypass = 1,
			eAtten = 2,
			Preamp = 3,
		}

		/// <summary>
		/// dualWide is never produced by IFPathFromType or by decoding indices 1-18.
		/// </summary>
		public enum IFFrequency
		{
			narrow = 0,
			medium = 1,
			wide = 2,
			dualWide = 3
		}

		//
		// Convenience methods for LONullingCollection
		//
		public static IFFrequency IFPathFromKey(int key)
		{
			return (IFFrequency)((key >> IFFrequencyShift) & IFFrequencyMask);
		}

		public static InputSwitchSetting InputFromKey(int key)
		{
			return (InputSwitchSetting)((key >> InputSwitchSettingShift) & InputSwitchSettingMask);
		}

		public static IFFrequency IFPathFromType(IFTypes ifType)
		{
			switch (ifType)
			{
				case IFTypes.BW100kHz:
				case IFTypes.SuperNarrow:
				case IFTypes.hz300:
				case IFTypes.ZeroSpan:
					return IFFrequency.narrow;

				case IFTypes.BW1MHz:
					return IFFrequency.medium;

				case IFTypes.BW3MHz:
				case IFTypes.BW7MHz:
				case IFTypes.BW7MHzCustomRBW:
					return IFFrequency.wide;

				default:
					throw new ArgumentException("Unsupported IFTypes value: " + ifType, "ifType");
			}
		}

		//
		// Non-API methods
		//
		private void ComputeKeyFromIndex(int index)
		{
			// Indices 1-18 form nine pairs: (index-1)/2 % 3 steps through narrow, medium, wide
			// every two indices and (index-1)/6 % 3 through bypass, eAtten, preamp every six.
			// Example: index 9 gives 4 % 3 = 1, medium, and 8/6 = 1, eAtten.
			if (index < 19) //18 meas paths and index zero
			{
				// All of these values have eAtten 10
				m_Attenuation = 10;
				m_Frequency = 0;

				// Determine the IF frequency
				int bandwidth = (index - 1) / 2 % 3;
				switch (bandwidth)
				{
					case 0:
						m_IFFrequency = IFFrequency.narrow;
						break;

					case 1:
						m_IFFrequency = IFFrequency.medium;
						break;

					case 2:
						m_IFFrequency = IFFrequency.wide;
						break;
				}
				// Determine the input switch setting
				int inputSwitch = (index - 1) / 6 % 3;
				switch (inputSwitch)
				{
					case 0:
						m_InputSwitchSetting = InputSwitchSetting.eAttenBypass;
						break;

					case 1:
						m_InputSwitchSetting = InputSwitchSetting.eAtten;
						break;

					case 2:
						m_InputSwitchSetting = InputSwitchSetting.Preamp;
						break;
				}
			}
			else
			{
				// Bits 0-3 are ignored, so both cells of one pair decode to the same state.
				m_InputSwitchSetting = (InputSwitchSetting)((index >> InputSwitchSettingShift) & InputSwitchSettingMask);
				m_IFFrequency = (IFFrequency)((index >> IFFrequencyShift) & 0xF);
				m_Attenuation = (index >> 10) & 0x3f;
				m_Frequency = (index >> 16) & 0xFFFF;
			}
		}

		private void ComputeCalFileIndex()
		{
			// Inverse of the decoding branch for indices from 19 up; out-of-range fields are
			// masked, so frequencies above 65535 MHz and attenuations above 63 dB wrap.
			m_CalFileIndex = 0;
			m_CalFileIndex |= ((m_Frequency & 0xFFFF) << 16);
			m_CalFileIndex |= ((m_Attenuation & 0x3f) << 10);
			m_CalFileIndex |= (((int)m_IFFrequency & 0xF) << IFFrequencyShift);
			m_CalFileIndex |= (((int)m_InputSwitchSetting & InputSwitchSettingMask) << InputSwitchSettingShift);
		}

		public void Normalize()
		{
			if (!(IVal < 4096 && IVal >= 0 && QVal < 4096 && QVal >= 0))
			{
				Func<double, double> inverseCos = x => 1.0/Math.Cos(x);
				Func<double, double> inverseSin = x => 1.0/Math.Sin(x);
				Func<double, double> abs = Math.Abs;

				// Phase is read before Mag is set because the Mag setter switches to
				// magnitude/phase mode, after which Phase would return the stored field instead of
				// the value derived from I/Q.
				double phase = Phase;
				double smallest = Math.Min(abs(inverseCos(phase)), abs(inverseSin(phase)));

				double normalizedMag = smallest*2047;

				Mag = normalizedMag;
				Phase = phase;
			}
		}
	}
}
