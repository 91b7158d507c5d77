/*
 * Holds the latch-access settings of a physics component. Two tables map signals to a value or a
 * lock state to set, and two lists name the signals to read a value or lock state from. A fifth
 * list names the signals whose value wins over lock state when both are set. Equality and hashing
 * cover all five collections, Clone copies them one level deep, and serialization writes them
 * after the base data under prefixed keys that the deserializing constructor reads back.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using System.Collections;
using System.Text;

namespace PelraRel.SAPhysics.LatchAccess
{
	/// <summary>
	/// This class encapsulates all parameters of a Physics Component referring to latch access.
	/// </summary>
	[Serializable()]
	public class LatchAccessParameters: PhysicsParameters,ILatchAccessParams,ISerializable
	{
		#region MemberVariables

		/// <summary>
		/// Set to this in both constructors and reset to the copy in Clone, so it refers to the
		/// instance that holds it rather than to another object.
		/// </summary>
		protected ILatchAccessParams	m_LatchAccessParams;
		
		protected Hashtable				m_SetValueTable;		// hash on Signal to Value
		protected ArrayList				m_ReadValueArrayList;	// list of signals that is used for read value operations

		protected Hashtable				m_SetLockStateTable;		// hash on Signal to lock state
		protected ArrayList				m_ReadLockStateArrayList;	// list of signals that is used for read lock state operations

		protected ArrayList				m_SetValuePriority;			// signals that shall overwrite state with their value. Only used if both set of state and value are selected.

		#endregion

		#region Properties
		public ILatchAccessParams LatchAccessParams
		{
			get { return m_LatchAccessParams; }
		}
		
		public virtual Hashtable SetValueTable 
		{
			get { return m_SetValueTable; }
			set { m_SetValueTable = value; }
		}

		public virtual ArrayList ReadValueArrayList 
		{
			get { return m_ReadValueArrayList; }
			set { m_ReadValueArrayList = value; }
		}

		public virtual Hashtable SetLockStateTable 
		{
			get { return m_SetLockStateTable; }
			set { m_SetLockStateTable = value; }
		}

		public virtual ArrayList ReadLockStateArrayList 
		{
			get { return m_ReadLockStateArrayList; }
			set { m_ReadLockStateArrayList = value; }
		}

		public virtual ArrayList SetValuePriority
		{
			get { return m_SetValuePriority; }
			set { m_SetValuePriority = value; }
		}
		/// <summary>
		/// Operator ==
		/// </summary>
		/// <param name="obj1">1st object for compare.</param>
		/// <param name="obj2">2nd object for compare.</param>
		/// <returns>True if equal, otherwise false.</returns>
		public static bool operator == (LatchAccessParameters obj1, LatchAccessParameters obj2)
		{
			// Delegates to the static Equals, which handles nulls, so comparing two null
			// references with == gives true without throwing.
			return Equals(obj1, obj2);
		}

		/// <summary>
		/// Operator !=
		/// </summary>
		/// <param name="obj1">1st object for compare.</param>
		/// <param name="obj2">2nd object for compare.</param>
		/// <returns>True if not equal, otherwise false.</returns>
		public static bool operator != (LatchAccessParameters obj1, LatchAccessParameters obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Method Equals()
		/// </summary>
		/// <param name="o">First object for compare.</param>
		/// <param name="o2">Object to compare with.</param>
		/// <returns>True if equal, otherwise false.</returns>
		public static new bool Equals(object o, object o2)
		{
			// A null first argument is equal only to a null second one; a non-null first argument
			// with a second argument of another type falls through to the virtual Equals, which
			// returns false for it.
			if (o == null)
				return o2 == null;
			else
				if ( (o is LatchAccessParameters) && (o2 is LatchAccessParameters) )
				{
					return ((LatchAccessParameters) o).Equals((LatchAccessParameters) o2);
				}
				else
					return o.Equals(o2);
		}

		/// <summary>
		/// Method Equals()
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>True if equal, otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// compare is null when obj is not a LatchAccessParameters, but the checks below return
			// false before compare is ever used.
			LatchAccessParameters compare = obj as LatchAccessParameters;
			if (obj == null)
				return false;
			else
				if (!(obj is LatchAccessParameters ) )
					return false;
				else 
				{
					// The result is accumulated rather than returned early, so every collection is
					// compared; Count is read on all five collections of both objects, so each
					// must be non-null.
					bool boEqual = true;
					// Equal counts plus every key of this table being found in the other with an
					// equal value means both tables hold the same entries, whatever their order;
					// object.Equals also accepts null values.
					if (SetValueTable.Count == compare.SetValueTable.Count)
					{
						foreach(DictionaryEntry val in SetValueTable)
						{
							if (compare.SetValueTable.Contains(val.Key))
							{
								boEqual &= object.Equals(val.Value, compare.SetValueTable[val.Key]);
							}
							else
							{
								boEqual = false;
								break;
							}
						}
					}
					else
					{
						boEqual = false;
					}
         
					// Lists are compared position by position, so [A, B] against [B, A] is
					// unequal; equal counts let both enumerators run out together.
					if (ReadValueArrayList.Count == compare.ReadValueArrayList.Count)
					{
						IEnumerator 	enu1 = ReadValueArrayList.GetEnumerator();
						IEnumerator 	enu2 = compare.ReadValueArrayList.GetEnumerator();
						while ( enu1.MoveNext() && enu2.MoveNext() )
						{
							boEqual &= enu1.Current.Equals(enu2.Current);
						}
					}
					else
					{
						boEqual = false;
					}

					// Compared by the same key-and-value rule as SetValueTable.
					if (SetLockStateTable.Count == compare.SetLockStateTable.Count)
					{
						foreach(DictionaryEntry val in SetLockStateTable)
						{
							if (compare.SetLockStateTable.Contains(val.Key))
							{
								boEqual &= object.Equals(val.Value, compare.SetLockStateTable[val.Key]);
							}
							else
							{
								boEqual = false;
								break;
							}
						}
					}
					else
					{
						boEqual = false;
					}
         
					// Compared in order, as ReadValueArrayList is.
					if (ReadLockStateArrayList.Count == compare.ReadLockStateArrayList.Count)
					{
						IEnumerator 	enu1 = ReadLockStateArrayList.GetEnumerator();
						IEnumerator 	enu2 = compare.ReadLockStateArrayList.GetEnumerator();
						while ( enu1.MoveNext() && enu2.MoveNext() )
						{
							boEqual &= enu1.Current.Equals(enu2.Current);
						}
					}
					else
					{
						boEqual = false;
					}

					// Compared in order, as ReadValueArrayList is.
					if (SetValuePriority.Count == compare.SetValuePriority.Count)
					{
						IEnumerator 	enu1 = SetValuePriority.GetEnumerator();
						IEnumerator 	enu2 = compare.SetValuePriority.GetEnumerator();
						while ( enu1.MoveNext() && enu2.MoveNext() )
						{
							boEqual &= enu1.Current.Equals(enu2.Current);
						}
					}
					else
					{
						boEqual = false;
					}

					return boEqual;
				}
			}
		/// <summary>
		/// returns a hashcode for this object. It is used like a checksum.
		/// </summary>
		/// <returns>returns a hashcode for this object.</returns>
		public override int GetHashCode()
		{
			// XORs the hashes of table values (keys are left out) and of list elements. XOR
			// ignores order, so [A, B] and [B, A] hash alike even though Equals tells them apart,
			// and equal objects still hash the same. Example: hashes 5 and 3 give 5^3 = 6, while
			// the same hash twice cancels to 0.
			int	value = 0;
			foreach(DictionaryEntry val in SetValueTable)
			{
				value ^= val.Value.GetHashCode();
			}

			foreach(object val in ReadValueArrayList)
			{
				value ^= val.GetHashCode();
			}

			foreach(DictionaryEntry val in SetLockStateTable)
			{
				value ^= val.Value.GetHashCode();
			}

			foreach(object val in ReadLockStateArrayList)
			{
				value ^= val.GetHashCode();
			}

			foreach(object val in SetValuePriority)
			{
				value ^= val.GetHashCode();
			}
			return value;
		}

		/// <summary>
		/// Empty override, so no property is set from a string.
		/// </summary>
		public override void ParsePropertyFromString(string name,string val)
		{
		}

		public override string ToString()
		{
			// Writes one line per collection, leaving the text after "=" empty for null; a
			// non-null Hashtable or ArrayList prints through its inherited ToString, which gives
			// its type name rather than its entries.
			StringBuilder res = new StringBuilder();
			if (SetValueTable == null)
				res.Append("SetValueTable=" + Environment.NewLine);
			else
				res.Append("SetValueTable=" + SetValueTable.ToString() + Environment.NewLine);

			if (ReadValueArrayList == null)
				res.Append("ReadValueArrayList=" + Environment.NewLine);
			else
				res.Append("ReadValueArrayList=" + ReadValueArrayList.ToString() + Environment.NewLine);

			if (SetLockStateTable == null)
				res.Append("SetLockStateTable=" + Environment.NewLine);
			else
				res.Append("SetLockStateTable=" + SetLockStateTable.ToString() + Environment.NewLine);

			if (ReadLockStateArrayList == null)
				res.Append("ReadLockStateArrayList=" + Environment.NewLine);
			else
				res.Append("ReadLockStateArrayList=" + ReadLockStateArrayList.ToString() + Environment.NewLine);

			if (SetValuePriority == null)
				res.Append("SetValuePriority=" + Environment.NewLine);
			else
				res.Append("SetValuePriority=" + SetValuePriority.ToString() + Environment.NewLine);

			return res.ToString();
		}

		public override object Clone()
		{
			// MemberwiseClone copies field references, so the copy shares the original's
			// collections until they are replaced below.
			LatchAccessParameters res = MemberwiseClone() as LatchAccessParameters;
			// Without this the copy's LatchAccessParams would still point at the original object.
			res.m_LatchAccessParams = res;
			// Hashtable and ArrayList Clone are shallow: new containers holding the same key,
			// value and element objects; null collections stay null in the copy.
			if (SetValueTable != null) res.SetValueTable       = SetValueTable.Clone() as Hashtable;
			if (ReadValueArrayList != null) res.ReadValueArrayList  = ReadValueArrayList.Clone() as ArrayList;
			if (SetLockStateTable != null) res.SetLockStateTable   = SetLockStateTable.Clone() as Hashtable;
			if (ReadLockStateArrayList != null) res.ReadLockStateArrayList = ReadLockStateArrayList.Clone() as ArrayList;
			if (SetValuePriority != null) res.SetValuePriority     = SetValuePriority.Clone() as ArrayList;
			return res;
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Standard Constructor.
		/// </summary>
		public LatchAccessParameters()
		{
			// Leaves all five collections null; they must be assigned before Equals or GetHashCode
			// is called.
			m_LatchAccessParams = this;
		}

		public LatchAccessParameters(SerializationInfo info, StreamingContext context)
			:base(info, context)
		{
			// The base constructor has already restored its own data; the keys below must match
			// those written in GetObjectData.
			m_LatchAccessParams	= this;
			m_SetValueTable				= (Hashtable)info.GetValue("LatchAccessParameters+m_SetValueTable",typeof(Hashtable));
			m_ReadValueArrayList		= (ArrayList)info.GetValue("LatchAccessParameters+m_ReadValueArrayList",typeof(ArrayList));
			m_SetLockStateTable			= (Hashtable)info.GetValue("LatchAccessParameters+m_SetLockStateTable",typeof(Hashtable));
			m_ReadLockStateArrayList	= (ArrayList)info.GetValue("LatchAccessParameters+m_ReadLockStateArrayList",typeof(ArrayList));
			m_SetValuePriority			= (ArrayList)info.GetValue("LatchAccessParameters+m_SetValuePriority",typeof(ArrayList));
		}

		/// <summary>
		/// Hides the base method with new, but because this class lists ISerializable itself,
		/// interface calls made during serialization reach this method.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data first, then the five collections under the same keys the deserializing
			// constructor reads.
			base.GetObjectData(info,context);
			info.AddValue("LatchAccessParameters+m_SetValueTable",m_SetValueTable);
			info.AddValue("LatchAccessParameters+m_ReadValueArrayList",m_ReadValueArrayList);
			info.AddValue("LatchAccessParameters+m_SetLockStateTable",m_SetLockStateTable);
			info.AddValue("LatchAccessParameters+m_ReadLockStateArrayList",m_ReadLockStateArrayList);
			info.AddValue("LatchAccessParameters+m_SetValuePriority",m_SetValuePriority);
		}
		#endregion
	}
}
