/*
 * Holds settings for an analog debug request: a Command value and an optional SelectedTestpoint.
 * Equality, hashing and ToString use both fields. Serialization writes both under class-prefixed
 * keys after the base entries, and Clone copies member-wise.
 */
using System;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.AnalogDebug
{
	[Serializable]
	public class AnalogDebugParameters : PelraRel.Physics.PhysicsParameters, IAnalogDebugParams, ISerializable
	{
		protected IAnalogDebugParams m_AnalogDebugParams;
		public IAnalogDebugParams AnalogDebugParams
		{
			get { return m_AnalogDebugParams; }
		}
		#region m_Command
		protected CommandEnum m_Command;

		public virtual CommandEnum Command
		{
			get{ return m_Command; }
			set{ m_Command = value; }
		}
		#endregion

		#region m_SelectedTestpoint
		protected string m_SelectedTestpoint;

		public virtual string SelectedTestpoint
		{
			get{ return m_SelectedTestpoint; }
			set{ m_SelectedTestpoint = value; }
		}
		#endregion

		public static bool operator == ( AnalogDebugParameters obj1, AnalogDebugParameters obj2 )
		{ 
			return Equals( obj1, obj2 );
		}

		public static bool operator != ( AnalogDebugParameters obj1, AnalogDebugParameters obj2 )
		{
			return !( obj1 == obj2 );
		}

		/// <summary>
		/// A null left side equals only a null right side. A non-null left side with a null right
		/// side falls through to the instance Equals, which returns false.
		/// </summary>
		public static bool Equals ( object o, object o2 )
		{
			if ( o == null ) return ( o2 == null );
			if ( o is AnalogDebugParameters && o2 is AnalogDebugParameters ) return ((AnalogDebugParameters)o ).Equals( (AnalogDebugParameters)o2 );
			return o.Equals( o2 );
		}
		/// <summary>
		/// SelectedTestpoint is compared only when this instance's value is non-null. With equal
		/// Commands, a null here against any text in obj gives true. Reversed, the string
		/// comparison of text against null gives false.
		/// </summary>
		public override bool Equals( object obj )
		{
			AnalogDebugParameters value1 = obj as AnalogDebugParameters;
			if( obj == null ) return false;				// obj is null
			if( !(obj is AnalogDebugParameters ) ) return false;	// obj is not AnalogDebugParameters
			bool status = true;
			status &= Command == value1.Command;
			if ( SelectedTestpoint != null ) status &= SelectedTestpoint == value1.SelectedTestpoint;
			return status;
		}

		/// <summary>
		/// XORs the Command hash with the testpoint hash, and a null testpoint leaves just the
		/// Command hash.
		/// </summary>
		public override int GetHashCode( )
		{
			int hashCode = 0;
			hashCode ^= Command.GetHashCode();
			if ( SelectedTestpoint != null ) hashCode ^= SelectedTestpoint.GetHashCode();
			return hashCode;
		}

		public override string ToString( )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append( "Command=" + Command.ToString() + System.Environment.NewLine );
			if ( SelectedTestpoint == null ) sb.Append( "SelectedTestpoint=null" + System.Environment.NewLine );
			else sb.Append( "SelectedTestpoint=" + SelectedTestpoint.ToString() + System.Environment.NewLine );
			return sb.ToString ();
		}

		/// <summary>
		/// string.Clone returns the same instance, so both copies refer to the same immutable text.
		/// </summary>
		public override object Clone( )
		{
			AnalogDebugParameters ret = base.MemberwiseClone () as AnalogDebugParameters;
			if( ret.SelectedTestpoint != null ) ret.SelectedTestpoint = ret.SelectedTestpoint.Clone () as string;
			return ret;
		}

		#region Constructors
		public AnalogDebugParameters( )
		{
			this.m_AnalogDebugParams = this;
		}
		public AnalogDebugParameters ( SerializationInfo info, StreamingContext context ) : base ( info, context )
		{
			this.m_AnalogDebugParams = this;
			m_Command  = (CommandEnum)info.GetValue( "AnalogDebugParameters+m_Command", typeof(CommandEnum) );
			m_SelectedTestpoint  = (string)info.GetValue( "AnalogDebugParameters+m_SelectedTestpoint", typeof(string) );
		}
		#endregion // Constructors

		/// <summary>
		/// Base entries come first. The key names here must match the ones the deserializing
		/// constructor reads.
		/// </summary>
		public void GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "AnalogDebugParameters+m_Command", m_Command );
			info.AddValue( "AnalogDebugParameters+m_SelectedTestpoint", m_SelectedTestpoint );
		}
	}
}
