/*
 * Defines two serializable payloads for a packet-network physics component: event arguments
 * carrying a byte array result, and parameters carrying a byte array plus a command. Each type
 * holds an interface field that points back at the instance itself, set in its constructors and,
 * for the parameters, in Clone. Serialization lets the base class write its state first, then adds
 * this class's fields under keys prefixed with the class name. The parameters type also
 * round-trips through text: ToString writes "Data=" and "Command=" lines whose name/value pairs
 * ParsePropertyFromString accepts.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using PelraRel.Physics;
namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs1, ISerializable
	{
		/// <summary>
		/// Points at this instance, or is null when the deserialization constructor failed to read
		/// m_Data, so null here marks a failed read.
		/// </summary>
		private ICompleteEventArgs1 m_CompleteEventArgs1;
		private Byte[] m_Data;
		public ICompleteEventArgs1 CompleteEventArgs1
		{
			get
			{
				return m_CompleteEventArgs1;
			}
		}
		public Byte[] Data
		{
			get
			{
				return m_Data;
			}
		}
		public void SetData(Byte[] arg)
		{
			m_Data = arg;
		}
		public CompleteEventArgs()
		{
			m_CompleteEventArgs1 = this;
		}
		/// <summary>
		/// Only the read of this class's own entry is guarded: if it throws, m_Data stays null and
		/// the self reference is cleared. An exception from the base constructor is not caught.
		/// </summary>
		public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			try
			{
				m_CompleteEventArgs1 = this;
				m_Data = (Byte[]) info.GetValue("CompleteEventArgs+m_Data", typeof(Byte[]));
			}
			catch
			{
				m_CompleteEventArgs1 = null;
			}
		}
		/// <summary>
		/// Because the class lists ISerializable again, the interface maps to this public method
		/// even though it hides the base one with new. The key must match the one read in the
		/// deserialization constructor.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CompleteEventArgs+m_Data", m_Data);
		}
	}
	[Serializable]
	public class Aif255PacketNetworkParameters : PhysicsParameters, IAif255PacketNetworkParams, ISerializable
	{
		protected IAif255PacketNetworkParams m_Aif255PacketNetworkParams;
		protected Byte[] m_Data;
		protected PacketNetworkCommands m_Command;
		public IAif255PacketNetworkParams Aif255PacketNetworkParams
		{
			get
			{
				return m_Aif255PacketNetworkParams;
			}
		}
		public virtual Byte[] Data
		{
			get
			{
				return m_Data;
			}
			set
			{
				m_Data = value;
			}
		}
		public virtual PacketNetworkCommands Command
		{
			get
			{
				return m_Command;
			}
			set
			{
				m_Command = value;
			}
		}
		
		
		/// <summary>
		/// Both operators go through the static Equals, so a null operand never has an instance
		/// method called on it.
		/// </summary>
		public static bool operator ==(Aif255PacketNetworkParameters obj1, Aif255PacketNetworkParameters obj2)
		{
			return Aif255PacketNetworkParameters.Equals(obj1,obj2);
		}
		public static bool operator !=(Aif255PacketNetworkParameters obj1, Aif255PacketNetworkParameters obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// A null on the left equals only null. Two parameter objects compare by content, and any
		/// other pair falls back to o.Equals(o2).
		/// </summary>
		public new static bool Equals(object o, object o2)
		{
			if (object.ReferenceEquals(o,null))
						return (object.ReferenceEquals(o2,null));
				else if ((o is Aif255PacketNetworkParameters) && (o2 is Aif255PacketNetworkParameters))
					return ((Aif255PacketNetworkParameters) o).Equals((Aif255PacketNetworkParameters) o2);
				else
					return o.Equals(o2);
		}
	/// <summary>
	/// Equal when both Data arrays are null, or hold the same bytes in the same order, and the
	/// commands match. For example, {1,2} against {1,2} gives true, while {1,2} against {2,1} gives
	/// false.
	/// </summary>
	public override bool Equals(object obj)
	{
	Aif255PacketNetworkParameters ParamObj = obj as Aif255PacketNetworkParameters;
	if (object.ReferenceEquals(obj,null))
	return false;
	  	else if (!(obj is Aif255PacketNetworkParameters))
	  	return false;
	    else	  	
	{
	      	bool result = true;
            if ((Data == null && ParamObj.Data != null) || (Data != null && ParamObj.Data == null))
            {
            	return false;
            }
            else if (Data != null && Data.Length != ParamObj.Data.Length)
            	return false;
            else
            {
				if (Data != null)
				{
	            	for (int i = 0; i < Data.Length; i++)
		            {
		            	result &= Data[i] == ParamObj.Data[i];
		            }
				}
            }
            result &= Command == ParamObj.Command;
	
	      	return result == true;
     	}
	
	}
	  
	   /// <summary>
	   /// XORs each byte's hash with the command's hash, so byte order is lost and repeated bytes
	   /// cancel. For example, {5,5} hashes the same as null Data. Objects that are equal still
	   /// hash alike.
	   /// </summary>
	   public override int GetHashCode()
		{
		   int returnvalue = 0;
		   if (Data != null)
		   {
         for (int i = 0; i < Data.Length; i++)
         {
         returnvalue ^= Data[i].GetHashCode();
         }
		   }

		   returnvalue ^= Command.GetHashCode();
		   
		   return returnvalue;
		}
		/// <summary>
		/// Names other than Data and Command are ignored. Data takes a comma-separated decimal
		/// list, so "1,2,255" gives three bytes, and a blank value sets Data to null. byte.Parse
		/// throws on text that is not a number or on values outside 0-255.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{

            if (string.Compare(name, "Data") == 0) 
            {
            	if (val.Trim() == string.Empty)
            	{
            		Data = null;
            	}
            	else
            	{
	                string[] vals = val.Split(new char[] { ',' });
    	            // An array of matching length is reused and overwritten in place, so any other
    	            // holder of that array sees the new bytes.
    	            if (Data == null || Data.Length != vals.Length)
        	        {
        	        Data = new byte[vals.Length];

        	        }
        	   		for (int i= 0; i < Data.Length; i++)
        	   		{
        	   			Data[i] = byte.Parse(vals[i]);
        	   		}
            	}
            }
			else if (string.Compare(name,"Command") == 0)
			{
				// Enum.Parse here is case-sensitive and accepts either a member name or a numeric
				// string.
				this.Command = (PacketNetworkCommands) Enum.Parse(typeof(PacketNetworkCommands),val);
			}
			
		}
		
		
		
        /// <summary>
        /// Data {1,2} gives "Data=1,2" followed by the "Command=" line. Both null and empty Data
        /// print "Data=", which parsing turns back into null.
        /// </summary>
        public override string ToString() 
        {
            StringBuilder builder = new StringBuilder();
            if (Data == null) 
            {
            	builder.AppendLine("Data=");
            }
            else
            {
            	builder.Append("Data=");
            	for (int i = 0; i < Data.Length; i++)
            	{
            		builder.Append((i > 0? ",":"") + Data[i].ToString());
            	}
            	builder.AppendLine("");
          	}
            builder.AppendLine("Command=" + this.Command.ToString());
            return builder.ToString();
          }

        /// <summary>
        /// MemberwiseClone shares field references, so the self pointer is redirected to the copy
        /// and Data gets its own array. Without this, an in-place parse on the clone would change
        /// the original's bytes.
        /// </summary>
        public override object Clone() 
        {
            Aif255PacketNetworkParameters obj = MemberwiseClone() as Aif255PacketNetworkParameters;
            obj.m_Aif255PacketNetworkParams = obj;
            if (Data != null) 
            {
				obj.Data = new byte[Data.Length];
            	Array.Copy(Data,obj.Data,Data.Length);
            }
            return obj;
        }
		public Aif255PacketNetworkParameters()
		{
			m_Aif255PacketNetworkParams = this;
		}
		/// <summary>
		/// This constructor has no try/catch, so a missing key throws out of it.
		/// </summary>
		public Aif255PacketNetworkParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_Aif255PacketNetworkParams = this;
			m_Data = (Byte[]) info.GetValue("Aif255PacketNetworkParameters+m_Data", typeof(Byte[]));
			m_Command = (PacketNetworkCommands) info.GetValue("Aif255PacketNetworkParameters+m_Command", typeof(PacketNetworkCommands));
		}
		/// <summary>
		/// As with the event arguments, re-listing ISerializable makes this new method the one the
		/// interface calls.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Aif255PacketNetworkParameters+m_Data", m_Data);
			info.AddValue("Aif255PacketNetworkParameters+m_Command", m_Command);
		}
	}
}
