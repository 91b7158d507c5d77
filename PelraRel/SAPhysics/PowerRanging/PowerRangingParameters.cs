/*
 * Holds a set of power-ranging settings as parallel arrays plus one acquisition count, and
 * converts them to and from other forms. Equality and hashing compare every field element by
 * element, ParsePropertyFromString reads back the "Name=value" lines that ToString writes, Clone
 * makes independent copies of all arrays, and the serialization constructor and GetObjectData
 * convert to and from a serialization stream. The four interface handle fields point back at the
 * instance itself when that level of the parameter set is available. They are null when a
 * deserialized stream lacked the matching field, and Clone and GetObjectData keep that state.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerRanging
{
	// Parameters for the SA Physics Power Ranging Algorithm.
	[Serializable]
	public class PowerRangingParameters : PhysicsParameters, IPowerRangingParams4, ISerializable
	{
		/// <summary>
		/// Property to access the IPowerRangingParams interface.
		/// </summary>
		public IPowerRangingParams PowerRangingParams
		{ get { return m_PowerRangingParams; } }

		/// <summary>
		/// Property to access the PowerRangingMode member.
		/// </summary>
		public virtual PowerRangingMode[] RangingMode
		{
			// Returns the stored array itself, so changing its elements changes this object,
			// including its equality and hash code.
			get { return m_RangingMode; }
			// Stores the caller's array reference without copying, so the caller and this object
			// share it afterwards; null is allowed and means the property is unset.
			set { m_RangingMode = value; }
		}

		/// <summary>
		/// Property to access the PeakPower member.
		/// </summary>
		public virtual double[] PeakPower
		{
			get { return m_PeakPower; }
			set { m_PeakPower = value; }
		}
		
		/// <summary>
		/// Property to access the PeakToAveragePowerRatio member.
		/// </summary>
		public virtual double[] PeakToAveragePowerRatio
		{
			get { return m_PeakToAveragePowerRatio; }
			set { m_PeakToAveragePowerRatio = value; }
		}
		
		/// <summary>
		/// Property to access the MixerLevelOffset member.
		/// </summary>
		public virtual double[] MixerLevelOffset
		{
			get { return m_MixerLevelOffset; }
			set { m_MixerLevelOffset = value; }
		}


		/// <summary>
		/// Property to access the CenterFrequency member.
		/// </summary>
		public virtual double[] CenterFrequency
		{
			get { return m_CenterFrequency; }
			set { m_CenterFrequency = value; }
		}

		/// <summary>
		/// Property to access the NumAcquisitions member.
		/// </summary>
		public virtual int NumAcquisitions
		{
			get { return m_NumAcquisitions; }
			set { m_NumAcquisitions = value; }
		}

		/// <summary>
		/// Property to access the IPowerRangingParams2 interface.
		/// </summary>
		public IPowerRangingParams2 PowerRangingParams2
		{ get { return m_PowerRangingParams2; } }

		/// <summary>
		/// Property to access the FrontEndGain member.
		/// </summary>
		public virtual double[] FrontEndGain
		{
			// Belongs to the second interface level; the serialization constructor treats this
			// field as optional in a stream.
			get { return m_FrontEndGain; }
			set { m_FrontEndGain = value; }
		}

		/// <summary>
		/// Property to access the IPowerRangingParams3 interface.
		/// </summary>
		public IPowerRangingParams3 PowerRangingParams3
		{ get { return m_PowerRangingParams3; } }

		/// <summary>
		/// Property to access the ExternalLossData member.
		/// </summary>
		public virtual LossData[] ExternalLossData
		{
			// Elements may be null; Equals, GetHashCode, ToString and Clone all treat a null
			// element as a valid entry.
			get { return m_ExternalLossData; }
			set { m_ExternalLossData = value; }
		}

		/// <summary>
		/// Property to access the IPowerRangingParams4 interface.
		/// </summary>
		public IPowerRangingParams4 PowerRangingParams4
		{ get { return m_PowerRangingParams4; } }

		/// <summary>
		/// Property to access the SignalInput member.
		/// </summary>
		public virtual SignalInput[] SignalInput
		{
			// Belongs to the fourth interface level and, like FrontEndGain and ExternalLossData,
			// is optional in a serialized stream.
			get { return m_SignalInput; }
			set { m_SignalInput = value; }
		}


		/// <summary>
		/// == operator override to compare PowerRangingParameters instances.
		/// </summary>
		/// <param name="obj1">the first object to compare with</param>
		/// <param name="obj2">the second object to compare with</param>
		/// <returns>true if they are the same, false otherwise</returns>
		public static bool operator==(PowerRangingParameters obj1, PowerRangingParameters obj2)
		{
			// Goes through the static Equals so that null operands are handled without calling a
			// method on null.
			return PowerRangingParameters.Equals(obj1, obj2);
		}

		/// <summary>
		/// != operator override to compare PowerRangingParameters instances.
		/// </summary>		
		/// <param name="obj1">the first object to compare with</param>
		/// <param name="obj2">the second object to compare with</param>
		/// <returns>true if they are the same, false otherwise</returns>
		public static bool operator!=(PowerRangingParameters obj1, PowerRangingParameters obj2)
		{
			// Defined as the negation of ==, so the two operators can never disagree.
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Equal operator used to compare PowerRangingParameters instances.
		/// </summary>
		/// <param name="o">the first object to compare with</param>
		/// <param name="o2">the second object to compare with</param>
		/// <returns>true if they are the same, false otherwise</returns>
		public static new bool Equals(object o, object o2)
		{
			// o is typed object here, so this == is a reference comparison and does not re-enter
			// the overloaded operator; two nulls are equal, one null is not.
			if (o == null)
				return o2 == null;
			else if (o is PowerRangingParameters && o2 is PowerRangingParameters)
				return ((PowerRangingParameters)o).Equals((PowerRangingParameters)o2);
			// Mixed types with a non-null o fall back to o's own Equals override.
			return o.Equals(o2);
		}

		/// <summary>
		/// Equal override used to compare PowerRangingParameters instances.
		/// </summary>
		/// <param name="obj">the other object to compare with</param>
		/// <returns>true if current object is equal to the other, false otherwise</returns>
		public override bool Equals(object obj)
		{
			// src is only used after the checks below show obj is non-null and of this type.
			PowerRangingParameters src = obj as PowerRangingParameters;
			if (obj == null) return false;
			if (!(obj is PowerRangingParameters)) return false;
			// Structural differences (null against non-null, different lengths) return false at
			// once; element differences are only collected in ret and reported at the end.
			bool ret = true;

			// RangingMode
			if (RangingMode == null && src.RangingMode != null
				|| RangingMode != null && src.RangingMode == null)
			{
				return false;
			}
			// Past the previous check both arrays are null or both are non-null, so
			// src.RangingMode can be dereferenced here.
			if (RangingMode != null
				&& RangingMode.Length != src.RangingMode.Length)
				return false;

			if (RangingMode != null)
			{
				for (int i = 0; i < RangingMode.Length; i++)
				{
					// Enum values compare by their underlying numeric value.
					ret &= RangingMode[i] == src.RangingMode[i];
				}
			}

			// PeakPower
			if (PeakPower == null && src.PeakPower != null
				|| PeakPower != null && src.PeakPower == null)
			{
				return false;
			}
			if (PeakPower != null
				&& PeakPower.Length != src.PeakPower.Length)
				return false;

			if (PeakPower != null)
			{
				for (int i = 0; i < PeakPower.Length; i++)
				{
					// Doubles are compared exactly with ==, so values that differ only by rounding
					// make the objects unequal.
					ret &= PeakPower[i] == src.PeakPower[i];
				}
			}

			// PeakToAveragePowerRatio
			if (PeakToAveragePowerRatio == null && src.PeakToAveragePowerRatio != null
				|| PeakToAveragePowerRatio != null && src.PeakToAveragePowerRatio == null)
			{
				return false;
			}
			if (PeakToAveragePowerRatio != null
				&& PeakToAveragePowerRatio.Length != src.PeakToAveragePowerRatio.Length)
				return false;

			if (PeakToAveragePowerRatio != null)
			{
				for (int i = 0; i < PeakToAveragePowerRatio.Length; i++)
				{
					ret &= PeakToAveragePowerRatio[i] == src.PeakToAveragePowerRatio[i];
				}
			}

			// MixerLevelOffset
			if (MixerLevelOffset == null && src.MixerLevelOffset != null
				|| MixerLevelOffset != null && src.MixerLevelOffset == null)
			{
				return false;
			}
			if (MixerLevelOffset != null
				&& MixerLevelOffset.Length != src.MixerLevelOffset.Length)
				return false;

			if (MixerLevelOffset != null)
			{
				for (int i = 0; i < MixerLevelOffset.Length; i++)
				{
					ret &= MixerLevelOffset[i] == src.MixerLevelOffset[i];
				}
			}

			// CenterFrequency
			if (CenterFrequency == null && src.CenterFrequency != null
				|| CenterFrequency != null && src.CenterFrequency == null)
			{
				return false;
			}
			if (CenterFrequency != null
				&& CenterFrequency.Length != src.CenterFrequency.Length)
				return false;

			if (CenterFrequency != null)
			{
				for (int i = 0; i < CenterFrequency.Length; i++)
				{
					ret &= CenterFrequency[i] == src.CenterFrequency[i];
				}
			}
			// Compared outside any array block because it is a plain int and cannot be null.
			ret &= NumAcquisitions == src.NumAcquisitions;

			// FrontEndGain
			if (FrontEndGain == null && src.FrontEndGain != null
				|| FrontEndGain != null && src.FrontEndGain == null)
			{
				return false;
			}
			if (FrontEndGain != null
				&& FrontEndGain.Length != src.FrontEndGain.Length)
				return false;

			if (FrontEndGain != null)
			{
				for (int i = 0; i < FrontEndGain.Length; i++)
				{
					ret &= FrontEndGain[i] == src.FrontEndGain[i];
				}
			}

			// ExternalLossData
			if (ExternalLossData == null && src.ExternalLossData != null
				|| ExternalLossData != null && src.ExternalLossData == null)
			{
				return false;
			}
			if (ExternalLossData != null
				&& ExternalLossData.Length != src.ExternalLossData.Length)
				return false;

			if (ExternalLossData != null)
			{
				for (int i = 0; i < ExternalLossData.Length; i++)
				{
					// object.Equals treats two null entries as equal and otherwise uses the
					// LossData element's own Equals.
					ret &= object.Equals(ExternalLossData[i], src.ExternalLossData[i]);
				}
			}

			// SignalInput
			if (SignalInput == null && src.SignalInput != null
				|| SignalInput != null && src.SignalInput == null)
			{
				return false;
			}
			if (SignalInput != null
				&& SignalInput.Length != src.SignalInput.Length)
				return false;

			if (SignalInput != null)
			{
				for (int i = 0; i < SignalInput.Length; i++)
				{
					// Compared by underlying enum value, as for RangingMode.
					ret &= SignalInput[i] == src.SignalInput[i];
				}
			}


			// True only when all array shapes match and every element comparison above held.
			return ret;
		}

		/// <summary>
		/// GetHashCode override.
		/// </summary>
		/// <returns>hash code for the object</returns>
		public override int GetHashCode()
		{
			// Combines every element hash with XOR, so element order does not matter and equal
			// pairs cancel: PeakPower {1.0, 1.0} contributes 0, the same as a null or empty array.
			int hashCode = 0;

			// RangingMode
			if (RangingMode != null)
			{
				for (int indx = 0; indx < RangingMode.Length; indx++)
				{
					// Every element used by Equals also feeds the hash, so equal objects always
					// get equal hash codes.
					hashCode ^= RangingMode[indx].GetHashCode();
				}
			}

			// PeakPower
			if (PeakPower != null)
			{
				for (int indx = 0; indx < PeakPower.Length; indx++)
				{
					hashCode ^= PeakPower[indx].GetHashCode();
				}
			}

			// PeakToAveragePowerRatio
			if (PeakToAveragePowerRatio != null)
			{
				for (int indx = 0; indx < PeakToAveragePowerRatio.Length; indx++)
				{
					hashCode ^= PeakToAveragePowerRatio[indx].GetHashCode();
				}
			}

			// MixerLevelOffset
			if (MixerLevelOffset != null)
			{
				for (int indx = 0; indx < MixerLevelOffset.Length; indx++)
				{
					hashCode ^= MixerLevelOffset[indx].GetHashCode();
				}
			}

			// CenterFrequency
			if (CenterFrequency != null)
			{
				for (int indx = 0; indx < CenterFrequency.Length; indx++)
				{
					hashCode ^= CenterFrequency[indx].GetHashCode();
				}
			}
			// Mixed in unconditionally, since the count is always present.
			hashCode ^= NumAcquisitions.GetHashCode();

			// FrontEndGain
			if (FrontEndGain != null)
			{
				for (int indx = 0; indx < FrontEndGain.Length; indx++)
				{
					hashCode ^= FrontEndGain[indx].GetHashCode();
				}
			}

			// ExternalLossData
			if (ExternalLossData != null)
			{
				for (int indx = 0; indx < ExternalLossData.Length; indx++)
				{
					// Null entries contribute 0, matching Equals, which accepts paired nulls.
					hashCode ^= ExternalLossData[indx] == null ? 0 : ExternalLossData[indx].GetHashCode();
				}
			}

			// SignalInput
			if (SignalInput != null)
			{
				for (int indx = 0; indx < SignalInput.Length; indx++)
				{
					hashCode ^= SignalInput[indx].GetHashCode();
				}
			}

			return hashCode;
		}

		/// <summary>
		/// Parse the property with the given name and value.
		/// </summary>
		/// <param name="name">property name</param>
		/// <param name="val">property value</param>
		public override void ParsePropertyFromString(string name, string val)
		{
			// Names match exactly and case-sensitively; an unknown name falls through every branch
			// and is ignored. NumAcquisitions is read with Int32.Parse using the current culture.
			if (String.Compare(name, "RangingMode") == 0)
			{
				// An empty or whitespace-only value clears the property to null, which is how
				// ToString writes a null array.
				if (val.Trim() == String.Empty)
					RangingMode = null;
				else
				{
					// Each comma-separated piece becomes one element, so "A,B" yields two elements
					// and the array length follows the text.
					string[] s = val.Split(new char[] { ',' });
					// An existing array of the right length is overwritten in place, so anyone
					// holding the old array reference sees the new values.
					if (RangingMode == null || RangingMode.Length != s.Length)
						RangingMode = new PowerRangingMode[s.Length];
					for (int i = 0; i < RangingMode.Length; i++)
					{
						// Enum.Parse throws on a piece that names no PowerRangingMode member,
						// leaving any earlier elements already overwritten.
						RangingMode[i] = ((PowerRangingMode)Enum.Parse(typeof(PowerRangingMode), s[i]));
					}
				}
			}
			else if (String.Compare(name, "PeakPower") == 0)
			{
				if (val.Trim() == String.Empty)
					PeakPower = null;
				else
				{
					string[] s = val.Split(new char[] { ',' });
					if (PeakPower == null || PeakPower.Length != s.Length)
						PeakPower = new double[s.Length];
					for (int i = 0; i < PeakPower.Length; i++)
					{
						// Invariant culture means '.' is always the decimal mark: "1.5,2.25" gives
						// {1.5, 2.25} whatever the machine's locale is.
						PeakPower[i] = Double.Parse(s[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if (String.Compare(name, "PeakToAveragePowerRatio") == 0)
			{
				if (val.Trim() == String.Empty)
					PeakToAveragePowerRatio = null;
				else
				{
					string[] s = val.Split(new char[] { ',' });
					if (PeakToAveragePowerRatio == null || PeakToAveragePowerRatio.Length != s.Length)
						PeakToAveragePowerRatio = new double[s.Length];
					for (int i = 0; i < PeakToAveragePowerRatio.Length; i++)
					{
						// Same comma-split and invariant-culture parse as PeakPower.
						PeakToAveragePowerRatio[i] = Double.Parse(s[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if (String.Compare(name, "MixerLevelOffset") == 0)
			{
				if (val.Trim() == String.Empty)
					MixerLevelOffset = null;
				else
				{
					string[] s = val.Split(new char[] { ',' });
					if (MixerLevelOffset == null || MixerLevelOffset.Length != s.Length)
						MixerLevelOffset = new double[s.Length];
					for (int i = 0; i < MixerLevelOffset.Length; i++)
					{
						// Same comma-split and invariant-culture parse as PeakPower.
						MixerLevelOffset[i] = Double.Parse(s[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if (String.Compare(name, "CenterFrequency") == 0)
			{
				if (val.Trim() == String.Empty)
					CenterFrequency = null;
				else
				{
					string[] s = val.Split(new char[] { ',' });
					if (CenterFrequency == null || CenterFrequency.Length != s.Length)
						CenterFrequency = new double[s.Length];
					for (int i = 0; i < CenterFrequency.Length; i++)
					{
						// Same comma-split and invariant-culture parse as PeakPower.
						CenterFrequency[i] = Double.Parse(s[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if (String.Compare(name, "NumAcquisitions") == 0)
				NumAcquisitions = Int32.Parse(val);

			else if (String.Compare(name, "FrontEndGain") == 0)
			{
				if (val.Trim() == String.Empty)
					FrontEndGain = null;
				else
				{
					string[] s = val.Split(new char[] { ',' });
					if (FrontEndGain == null || FrontEndGain.Length != s.Length)
						FrontEndGain = new double[s.Length];
					for (int i = 0; i < FrontEndGain.Length; i++)
					{
						// Same comma-split and invariant-culture parse as PeakPower.
						FrontEndGain[i] = Double.Parse(s[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if (String.Compare(name, "ExternalLossData") == 0)
			{
				if (val.Trim() == String.Empty)
					ExternalLossData = null;
				else
				{
					string[] s = val.Split(new char[] { ',' });
					// Unlike the other arrays, a new array is always allocated here, because every
					// element is rebuilt as a fresh LossData.
					ExternalLossData = new LossData[s.Length];
					for (int i = 0; i < s.Length; i++)
					{
						// An empty piece, as ToString writes for a null element, is read back as a
						// null entry; Split never yields null pieces, so only the length test
						// matters.
						if (s[i] == null || s[i].Length == 0)
							ExternalLossData[i] = null;
						else
						{
							LossData ps = new LossData();
							// Inside one element, '|' separates the LossData's own properties,
							// each written as name&value.
							string[] ss = s[i].Split(new char[] { '|' });
							foreach (string var in ss)
							{
								// The greedy name group splits at the last '&', and the value may
								// be empty; a piece with no '&', such as an empty trailing one,
								// does not match and is skipped.
								System.Text.RegularExpressions.Regex rs = new System.Text.RegularExpressions.Regex("(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
								System.Text.RegularExpressions.Match m = rs.Match(var);
								if (m.Success)
								{
									string key = m.Result("${name}");
									string value = m.Result("${value}");
									// '%' stands in for commas inside an element, so
									// "Gain&1%2|Offset&3" passes "1,2" and "3" to the two named
									// properties.
									value = value.Replace("%", ",");
									// The LossData parses its own property names; this class does
									// not check them.
									ps.ParsePropertyFromString(key, value);
								}
							}
							// An element whose pieces all failed to match is still stored as a
							// default LossData.
							ExternalLossData[i] = ps;
						}
					}
				}
			}
			else if (String.Compare(name, "SignalInput") == 0)
			{
				if (val.Trim() == String.Empty)
					SignalInput = null;
				else
				{
					string[] s = val.Split(new char[] { ',' });
					if (SignalInput == null || SignalInput.Length != s.Length)
						SignalInput = new SignalInput[s.Length];
					for (int i = 0; i < SignalInput.Length; i++)
					{
						// Parsed by name like RangingMode; an unknown name throws.
						SignalInput[i] = ((SignalInput)Enum.Parse(typeof(SignalInput), s[i]));
					}
				}
			}
		}

		/// <summary>
		/// ToString() override.
		/// </summary>
		/// <returns>string representation of current cal data</returns>
		public override string ToString()
		{
			// Writes one "Name=values" line per property in a fixed order, with comma-separated
			// elements, in the form ParsePropertyFromString accepts.
			System.Text.StringBuilder ret = new System.Text.StringBuilder();

			// RangingMode
			if (RangingMode == null)
			{
				// A null array becomes "Name=" with nothing after it, which
				// ParsePropertyFromString reads back as null.
				ret.AppendLine("RangingMode=");
			}
			else
			{
				ret.Append("RangingMode=");
				for (int i = 0; i < this.RangingMode.Length; i++)
				{
					// Enum values are written by name, so they round-trip through Enum.Parse.
					ret.Append((i > 0 ? "," : "") + this.RangingMode[i].ToString());
				}
				ret.AppendLine("");
			}

			// PeakPower
			if (PeakPower == null)
			{
				ret.AppendLine("PeakPower=");
			}
			else
			{
				ret.Append("PeakPower=");
				for (int i = 0; i < this.PeakPower.Length; i++)
				{
					// Invariant culture matches the parser; for example 1.5 is written as "1.5" on
					// any locale.
					ret.Append((i > 0 ? "," : "") + this.PeakPower[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				ret.AppendLine("");
			}

			// PeakToAveragePowerRatio
			if (PeakToAveragePowerRatio == null)
			{
				ret.AppendLine("PeakToAveragePowerRatio=");
			}
			else
			{
				ret.Append("PeakToAveragePowerRatio=");
				for (int i = 0; i < this.PeakToAveragePowerRatio.Length; i++)
				{
					ret.Append((i > 0 ? "," : "") + this.PeakToAveragePowerRatio[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				ret.AppendLine("");
			}

			// MixerLevelOffset
			if (MixerLevelOffset == null)
			{
				ret.AppendLine("MixerLevelOffset=");
			}
			else
			{
				ret.Append("MixerLevelOffset=");
				for (int i = 0; i < this.MixerLevelOffset.Length; i++)
				{
					ret.Append((i > 0 ? "," : "") + this.MixerLevelOffset[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				ret.AppendLine("");
			}

			// CenterFrequency
			if (CenterFrequency == null)
			{
				ret.AppendLine("CenterFrequency=");
			}
			else
			{
				ret.Append("CenterFrequency=");
				for (int i = 0; i < this.CenterFrequency.Length; i++)
				{
					ret.Append((i > 0 ? "," : "") + this.CenterFrequency[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				ret.AppendLine("");
			}
			// Written with the current culture, which Int32.Parse in ParsePropertyFromString also
			// uses.
			ret.AppendLine("NumAcquisitions=" + this.NumAcquisitions.ToString());

			// FrontEndGain
			if (FrontEndGain == null)
			{
				ret.AppendLine("FrontEndGain=");
			}
			else
			{
				ret.Append("FrontEndGain=");
				for (int i = 0; i < this.FrontEndGain.Length; i++)
				{
					ret.Append((i > 0 ? "," : "") + this.FrontEndGain[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				ret.AppendLine("");
			}

			// ExternalLossData
			if (this.ExternalLossData != null)
			{
				// Tracks whether a comma separator is needed, since null entries write nothing but
				// still take a position.
				bool first = true;
				ret.Append("ExternalLossData=");
				foreach (LossData var in this.ExternalLossData)
				{
					if (!first)
						ret.Append(",");
					else
						first = false;
					if (var != null)
					{
						// Each LossData's text is re-encoded to fit on one comma-separated line:
						// '=' becomes '&', line breaks become '|', and commas become '%';
						// ParsePropertyFromString reverses the '&', '|' and '%' encoding.
						ret.Append(var.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
					}
				}
			}
			// Ends the ExternalLossData line; when the array is null, only this empty line is
			// written, with no "ExternalLossData=" prefix.
			ret.AppendLine("");

			// SignalInput
			if (SignalInput == null)
			{
				ret.AppendLine("SignalInput=");
			}
			else
			{
				ret.Append("SignalInput=");
				for (int i = 0; i < this.SignalInput.Length; i++)
				{
					// Written by enum name to match Enum.Parse on read.
					ret.Append((i > 0 ? "," : "") + this.SignalInput[i].ToString());
				}
				ret.AppendLine("");
			}


			return ret.ToString();
		}

		/// <summary>
		/// Create a copy of the current PowerRangingParameters instance.
		/// </summary>
		/// <returns>an PowerRangingParameters instance</returns>
		public override object Clone()
		{
			// MemberwiseClone copies every field by reference, so the interface handles and arrays
			// still point at the original until they are replaced below.
			PowerRangingParameters ret = (this.MemberwiseClone() as PowerRangingParameters);
			// Points each handle at the clone, but only where the original's handle was set, so an
			// unavailable interface level stays null in the copy.
			if (m_PowerRangingParams != null) ret.m_PowerRangingParams = ret;
			if (m_PowerRangingParams2 != null) ret.m_PowerRangingParams2 = ret;
			if (m_PowerRangingParams3 != null) ret.m_PowerRangingParams3 = ret;
			if (m_PowerRangingParams4 != null) ret.m_PowerRangingParams4 = ret;

			// RangingMode
			if (RangingMode != null)
			{
				// A fresh array is allocated so that changing the clone's elements cannot affect
				// the original; the same applies to each array below.
				ret.RangingMode = new PowerRangingMode[RangingMode.Length];
				Array.Copy(RangingMode, ret.RangingMode, RangingMode.Length);
			}

			// PeakPower
			if (PeakPower != null)
			{
				ret.PeakPower = new Double[PeakPower.Length];
				Array.Copy(PeakPower, ret.PeakPower, PeakPower.Length);
			}

			// PeakToAveragePowerRatio
			if (PeakToAveragePowerRatio != null)
			{
				ret.PeakToAveragePowerRatio = new Double[PeakToAveragePowerRatio.Length];
				Array.Copy(PeakToAveragePowerRatio, ret.PeakToAveragePowerRatio, PeakToAveragePowerRatio.Length);
			}

			// MixerLevelOffset
			if (MixerLevelOffset != null)
			{
				ret.MixerLevelOffset = new Double[MixerLevelOffset.Length];
				Array.Copy(MixerLevelOffset, ret.MixerLevelOffset, MixerLevelOffset.Length);
			}

			// CenterFrequency
			if (CenterFrequency != null)
			{
				ret.CenterFrequency = new Double[CenterFrequency.Length];
				Array.Copy(CenterFrequency, ret.CenterFrequency, CenterFrequency.Length);
			}

			// FrontEndGain
			if (FrontEndGain != null)
			{
				ret.FrontEndGain = new Double[FrontEndGain.Length];
				Array.Copy(FrontEndGain, ret.FrontEndGain, FrontEndGain.Length);
			}

			// ExternalLossData
			if (ExternalLossData != null)
			{
				ret.ExternalLossData = new LossData[ExternalLossData.Length];
				for (int idx = 0; idx < ExternalLossData.Length; idx++)
				{
					// LossData entries are cloned one by one, and null entries stay null, so the
					// copy shares no LossData objects with the original.
					ret.ExternalLossData[idx] = ExternalLossData[idx] == null ? null : ExternalLossData[idx].Clone() as LossData;
				}
			}

			// SignalInput
			if (SignalInput != null)
			{
				ret.SignalInput = new SignalInput[SignalInput.Length];
				Array.Copy(SignalInput, ret.SignalInput, SignalInput.Length);
			}


			// NumAcquisitions needs no step of its own, because MemberwiseClone already copied the
			// int value.
			return ret;
		}

		/// <summary>
		/// Construcor
		/// </summary>
		public PowerRangingParameters()
			: base()
		{
			// A newly built instance offers all four interface levels.
			m_PowerRangingParams = this;
			m_PowerRangingParams2 = this;
			m_PowerRangingParams3 = this;
			m_PowerRangingParams4 = this;
		}

		/// <summary>
		/// Deserialization contructor
		/// </summary>
		/// <param name="info">serialization information</param>
		/// <param name="context">streaming context</param>
		public PowerRangingParameters(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			m_PowerRangingParams = this;
			// The first six keys are required; SerializationInfo.GetValue throws
			// SerializationException if one is missing, so construction fails.
			m_RangingMode = (PowerRangingMode[])info.GetValue("PowerRangingParameters+m_RangingMode", typeof(PowerRangingMode[]));
			m_PeakPower = (Double[])info.GetValue("PowerRangingParameters+m_PeakPower", typeof(Double[]));
			m_PeakToAveragePowerRatio = (Double[])info.GetValue("PowerRangingParameters+m_PeakToAveragePowerRatio", typeof(Double[]));
			m_MixerLevelOffset = (Double[])info.GetValue("PowerRangingParameters+m_MixerLevelOffset", typeof(Double[]));
			m_CenterFrequency = (Double[])info.GetValue("PowerRangingParameters+m_CenterFrequency", typeof(Double[]));
			m_NumAcquisitions = (Int32)info.GetValue("PowerRangingParameters+m_NumAcquisitions", typeof(Int32));
			// Each later field is optional: if its key is missing, the exception is caught and the
			// matching interface handle is left null to mark that level as unavailable.
			try
			{
				m_FrontEndGain = (Double[])info.GetValue("PowerRangingParameters+m_FrontEndGain", typeof(Double[]));
				m_PowerRangingParams2 = this;
			}
			catch
			{
				// m_FrontEndGain keeps its null field initializer, because the failed GetValue
				// never assigned it.
				m_PowerRangingParams2 = null;
			}
			try
			{
				m_ExternalLossData = (LossData[])info.GetValue("PowerRangingParameters+m_ExternalLossData", typeof(LossData[]));
				m_PowerRangingParams3 = this;
			}
			catch
			{
				m_PowerRangingParams3 = null;
				// Clears the field explicitly so a missing key always leaves both the data and its
				// handle null.
				m_ExternalLossData = null;
			}
			try
			{
				m_SignalInput = (SignalInput[])info.GetValue("PowerRangingParameters+m_SignalInput", typeof(SignalInput[]));
				m_PowerRangingParams4 = this;
			}
			catch
			{
				m_PowerRangingParams4 = null;
				// Same treatment as ExternalLossData, for the fourth level.
				m_SignalInput = null;
			}
		}

		/// <summary>
		/// ISerializable member.  Adds local data to serialization stream.
		/// </summary>
		/// <param name="info">serialization information</param>
		/// <param name="context">intended serialization context</param>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Because the class lists ISerializable again, this method rather than the base one
			// serves the interface, so it calls the base first to keep the inherited fields in the
			// stream.
			base.GetObjectData(info, context);
			// Keys carry the "PowerRangingParameters+" prefix and must match the names read back
			// in the serialization constructor exactly.
			info.AddValue("PowerRangingParameters+m_RangingMode", m_RangingMode);
			info.AddValue("PowerRangingParameters+m_PeakPower", m_PeakPower);
			info.AddValue("PowerRangingParameters+m_PeakToAveragePowerRatio", m_PeakToAveragePowerRatio);
			info.AddValue("PowerRangingParameters+m_MixerLevelOffset", m_MixerLevelOffset);
			info.AddValue("PowerRangingParameters+m_CenterFrequency", m_CenterFrequency);
			info.AddValue("PowerRangingParameters+m_NumAcquisitions", m_NumAcquisitions);
			// Optional fields are written only when the checker inherited from the base class
			// reports that interface name as supported, so the stream can leave them out.
			if (this.m_InterfaceChecker.TypeInterfaceSupported("IPowerRangingParams2"))
			{
				info.AddValue("PowerRangingParameters+m_FrontEndGain", m_FrontEndGain);
			}
			if (this.m_InterfaceChecker.TypeInterfaceSupported("IPowerRangingParams3"))
			{
				info.AddValue("PowerRangingParameters+m_ExternalLossData", m_ExternalLossData);
			}
			if (this.m_InterfaceChecker.TypeInterfaceSupported("IPowerRangingParams4"))
			{
				info.AddValue("PowerRangingParameters+m_SignalInput", m_SignalInput);
			}
		}

		// Internal Protected Fields

		/// <summary>
		/// IPowerRangingParams interface
		/// </summary>
		protected IPowerRangingParams m_PowerRangingParams = null;

		/// <summary>
		/// Ranging mode
		/// </summary>
		protected PowerRangingMode[] m_RangingMode = null;

		/// <summary>
		/// Estimated signal peak power
		/// </summary>
		protected double[] m_PeakPower = null;

		/// <summary>
		/// Estimated peak-to-average power ratio
		/// </summary>
		protected double[] m_PeakToAveragePowerRatio = null;

		/// <summary>
		/// Mixer level offset for QMA
		/// </summary>
		protected double[] m_MixerLevelOffset = null;

		/// <summary>
		/// Center frequency for the acquisition
		/// </summary>
		protected double[] m_CenterFrequency = null;

		/// <summary>
		/// Used to specify how many acquisitions were used to get data required for an update
		/// </summary>
		protected int m_NumAcquisitions = 0;

		/// <summary>
		/// IPowerRangingParams2 interface
		/// </summary>
		protected IPowerRangingParams2 m_PowerRangingParams2 = null;

		/// <summary>
		/// FrontEndGain will be set if this data will be used during updates
		/// </summary>
		protected double[] m_FrontEndGain = null;

		/// <summary>
		/// IPowerRangingParams3 interface
		/// </summary>
		protected IPowerRangingParams3 m_PowerRangingParams3 = null;

		/// <summary>
		/// ExternalLossData will be set if this data is used during updates
		/// </summary>
		protected LossData[] m_ExternalLossData = null;

		/// <summary>
		/// IPowerRangingParams4 interface
		/// </summary>
		protected IPowerRangingParams4 m_PowerRangingParams4 = null;

		/// <summary>
		/// Used to specify routing path used for signal input.
		/// </summary>
		protected SignalInput[] m_SignalInput = null;
	}
}
