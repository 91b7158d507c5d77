using System;
using System.Linq;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics.HWCapability;

namespace PelraRel.SAPhysics.HWCapability
{
	/// <summary>
	/// HWCapabilityParameters is TestCapabilityResult physics parameters
	/// </summary>
	[Serializable]
	public class HWCapabilityParameters : PhysicsParameters, IHWCapabilityParams, System.Runtime.Serialization.ISerializable
	{
		// 功能参数
		protected IHWCapabilityParams	m_HWCapabilityParams;
		public IHWCapabilityParams HWCapabilityParams{get{return m_HWCapabilityParams;}}


		#region Custom methods

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Return true only when all the elements of the objs are equal
		/// </summary>
		public static bool operator ==(HWCapabilityParameters obj1, HWCapabilityParameters obj2)
		{
			return Equals(obj1, obj2);
		}


		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Return false only when all the elements of the objs are equal
		/// </summary>
		public static bool operator !=(HWCapabilityParameters obj1, HWCapabilityParameters obj2)
		{
			return !(obj1 == obj2);
		}

		public static new bool Equals(object o, object o2)
		{
			// Both operands are typed as object here, so == compares references and does not call
			// back into the overloaded operator.
			if (o == null)
				return o2 == null;
			else if (o is HWCapabilityParameters && o2 is HWCapabilityParameters)
				return ((HWCapabilityParameters)o).Equals((HWCapabilityParameters)o2);
			// Mixed or non-HWCapabilityParameters operands fall back to the first operand's own
			// virtual Equals.
			return o.Equals(o2);
		}

		/// <summary>
		/// Return true only when all the elements of the objs are equal
		/// </summary>
		public override bool Equals(object obj)
		{
			HWCapabilityParameters params1 = obj as HWCapabilityParameters;
			if (obj == null)
				return false;
			else if (!(obj is HWCapabilityParameters))
				return false;
			else
			{
				// With no values of its own, any two instances compare equal.
				bool equal = true;


				return equal;
			}
		}

		/// <summary>
		/// Generate hash code for the current TestCapabilityResultPhysicsParameters instance.
		/// </summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode()
		{
			// A constant hash agrees with Equals treating every instance as equal; a value added
			// to Equals must also be mixed in here.
			int hashCode = 0;

			return hashCode;
		}

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Parse unique properites from string (name=val pair)
		/// </summary>
		/// <param name="name">Name of property.</param>
		/// <param name="val">String value to parse from.</param>
		public override void ParsePropertyFromString(string name, string val)
		{

		}

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Generate a string value to represent the current instance values.
		/// </summary>
		/// <returns>String value to represent the current instance values.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			return sb.ToString();
		}

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Represent the current object with a deep copy of properties.
		/// </summary>
		/// <returns>Clone object.</returns>
		public override object Clone()
		{
			// Shallow copy, so reference-type fields would be shared with the original.
			HWCapabilityParameters cloneObj = this.MemberwiseClone() as HWCapabilityParameters;
			cloneObj.m_HWCapabilityParams = cloneObj;

			return cloneObj;
		}



		#endregion Custom methods

		#region ISerializable_Constructor Members

		/// <summary>
		/// Default constructor.
		/// </summary>
		public HWCapabilityParameters()
		{
			// The object serves as its own capability-parameter set, so the property always
			// returns this instance.
			m_HWCapabilityParams=this;
		}

		/// <summary>
		/// This constructor is used to support Serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public HWCapabilityParameters( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Deserialization through ISerializable does not run the default constructor, so the
			// self-reference has to be set here too or HWCapabilityParams would be null.
			m_HWCapabilityParams=this;
		}

		//-----------------------------------------------------------------------------------------------
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			//
			// Needs no extra serialization.
			//
			base.GetObjectData(info, context);
		}

		#endregion
	}
}
