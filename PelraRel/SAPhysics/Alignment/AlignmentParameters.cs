/*
 * Holds the alignment settings a physics request carries: an EvalOnly flag plus two opaque object
 * slots, Data and AlignmentHeader. Equality, hashing, text output and string parsing use only
 * EvalOnly. Binary serialization writes all three fields under class-prefixed keys after the base
 * class's entries. Clone copies member-wise, so copies share the Data and AlignmentHeader objects.
 */
using System;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.Alignment
{
	[Serializable]
	public class AlignmentParameters : PelraRel.Physics.PhysicsParameters, IAlignmentParams, ISerializable
	{
		/// <summary>
		/// Both constructors set this to the instance itself, so AlignmentParams returns the object
		/// through its interface.
		/// </summary>
		protected IAlignmentParams m_AlignmentParams;
		public IAlignmentParams AlignmentParams
		{
			get { return m_AlignmentParams; }
		}

		#region m_EvalOnly
		protected bool m_EvalOnly;

		public virtual bool EvalOnly
		{
			get{ return m_EvalOnly; }
			set{ m_EvalOnly = value; }
		}
		#endregion

		#region m_Data
		protected object m_Data;

		public virtual object Data
		{
			get{ return m_Data; }
			set{ m_Data = value; }
		}
		#endregion

		#region m_AlignmentHeader
		protected object m_AlignmentHeader;

		public virtual object AlignmentHeader
		{
			get{ return m_AlignmentHeader; }
			set{ m_AlignmentHeader = value; }
		}
		#endregion

		public static bool operator == ( AlignmentParameters obj1, AlignmentParameters obj2 )
		{ 
			return Equals( obj1, obj2 );
		}

		public static bool operator != ( AlignmentParameters obj1, AlignmentParameters obj2 )
		{
			return !( obj1 == obj2 );
		}

		/// <summary>
		/// A null left side is handled first. With a non-null left side and a null right side, the
		/// both-types check fails, and the instance Equals then returns false.
		/// </summary>
		public static bool Equals ( object o, object o2 )
		{
			if ( o == null ) return ( o2 == null );
			if ( o is AlignmentParameters && o2 is AlignmentParameters ) return ((AlignmentParameters)o ).Equals( (AlignmentParameters)o2 );
			return o.Equals( o2 );
		}
		/// <summary>
		/// Only EvalOnly is compared, so instances that differ in Data or AlignmentHeader still
		/// count as equal. GetHashCode uses the same single field.
		/// </summary>
		public override bool Equals( object obj )
		{
			AlignmentParameters value1 = obj as AlignmentParameters;
			if( obj == null ) return false;				// obj is null
			if( !(obj is AlignmentParameters ) ) return false;	// obj is not AlignmentParameters
			bool status = true;
			status &= EvalOnly == value1.EvalOnly;
			return status;
		}

		public override int GetHashCode( )
		{
			int hashCode = 0;
			hashCode ^= EvalOnly.GetHashCode();
			return hashCode;
		}

		/// <summary>
		/// Only the exact, case-sensitive name EvalOnly is applied, and other names are ignored.
		/// Boolean.Parse accepts true or false in any letter case and throws FormatException for
		/// other text.
		/// </summary>
		public override void ParsePropertyFromString( string name, string val )
		{
			if(string.Compare(name, "EvalOnly")==0)
			{
				EvalOnly = Boolean.Parse(val);
				return;
			}
		}

		public override string ToString( )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendLine( "EvalOnly="+EvalOnly.ToString() );
			return sb.ToString ();
		}

		public override object Clone( )
		{
			return base.MemberwiseClone ();
		}

		#region Constructors
		public AlignmentParameters( )
		{
			this.m_AlignmentParams = this;
		}
		/// <summary>
		/// These keys must match those written in GetObjectData. The class-name prefix keeps them
		/// apart from the base entries in the same SerializationInfo.
		/// </summary>
		public AlignmentParameters ( SerializationInfo info, StreamingContext context ) : base ( info, context )
		{
			this.m_AlignmentParams = this;
			m_EvalOnly  = (bool)info.GetValue( "AlignmentParameters+m_EvalOnly", typeof(bool) );
			m_Data  = info.GetValue("AlignmentParameters+m_Data", typeof(object));
			m_AlignmentHeader  = info.GetValue("AlignmentParameters+m_AlignmentHeader", typeof(object));
		}
		#endregion // Constructors

		public void GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "AlignmentParameters+m_EvalOnly", m_EvalOnly );
			info.AddValue( "AlignmentParameters+m_Data", m_Data );
			info.AddValue( "AlignmentParameters+m_AlignmentHeader", m_AlignmentHeader );
		}
	}
}
