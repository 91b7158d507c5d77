/*
 * Defines serializable location and completion types for version-information requests, plus a
 * request class that drives a physics algorithm. SerialBusLocation, UsbLocation and
 * CompleteEventArgs each write the base class's data first and then their own fields under
 * class-prefixed keys; a matching constructor reads those keys back. VersionInformationRequest
 * keeps its settings in a VersionInformationParameters held in the inherited m_Parameters, exposes
 * them as pass-through properties, forwards data reads to the algorithm when it supports
 * IPhysicsAlgorithm2, and registers Complete handlers with the algorithm under the parameters'
 * Guid. VersionInformationShim hands handler wrapping to VersionInformationShim1.
 */
using System;
using System.Collections;
using PelraRel.Physics;
using System.Threading;

namespace PelraRel.SAPhysics.VersionInformation
{
	/// <summary>
	/// Holds a bus, slot and sub-address; the self-reference returned by SerialBusLocation1 is set
	/// in both constructors because it is never written to or read from the serialized data.
	/// </summary>
	[System.Serializable] 
	public class SerialBusLocation:AssemblyLocation,ISerialBusLocation,System.Runtime.Serialization.ISerializable
	{
		//---------------------------------------------------------------------------
		//  ISerialBusLocation
		//---------------------------------------------------------------------------
		public ISerialBusLocation SerialBusLocation1 { get { return m_SerialBusLocation1;} }
		public  int Bus
		{
			get {return m_Bus;}
			set {m_Bus = value;}
		}//Bus
		public  int Slot
		{
			get {return m_Slot;}
			set {m_Slot = value;}
		}//Slot
		public  int SubAddress
		{
			get {return m_SubAddress;}
			set {m_SubAddress = value;}
		}//SubAddress
		public SerialBusLocation()
		{
			m_SerialBusLocation1 = this;
		}
		public SerialBusLocation(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			:base(info,context)
		{
			m_SerialBusLocation1 = this;
	
			// Key strings must match those in GetObjectData exactly, or GetInt32 throws
			// SerializationException; the class prefix keeps them apart from keys the base class
			// writes.
			m_Bus = info.GetInt32("SerialBusLocation+"+"m_Bus");
			m_Slot = info.GetInt32("SerialBusLocation+"+"m_Slot");
			m_SubAddress = info.GetInt32("SerialBusLocation+"+"m_SubAddress");
		}
		/// <summary>
		/// Declared with new, so it hides the base method rather than overriding it; because the
		/// class lists ISerializable again, interface calls map here, and calling the base first
		/// keeps the inherited fields in the stream.
		/// </summary>
		public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("SerialBusLocation+"+"m_Bus", m_Bus);
			info.AddValue("SerialBusLocation+"+"m_Slot", m_Slot);
			info.AddValue("SerialBusLocation+"+"m_SubAddress", m_SubAddress);
		}
		#region Private Class Members
		ISerialBusLocation m_SerialBusLocation1;
		private int m_Bus;
		private int m_Slot;
		private int m_SubAddress;
		#endregion
	}//SerialBusLocation
	/// <summary>
	/// Same serialization pattern as SerialBusLocation, with a device name and an instance number.
	/// </summary>
	[System.Serializable] 
	public class UsbLocation:AssemblyLocation,IUsbLocation,System.Runtime.Serialization.ISerializable
	{
		//---------------------------------------------------------------------------
		//  IUsbLocation
		//---------------------------------------------------------------------------
		public IUsbLocation UsbLocation1 { get { return m_UsbLocation1;} }
		public  string DeviceName
		{
			get {return m_DeviceName;}
			set {m_DeviceName = value;}
		}//DeviceName
		public  int Instance
		{
			get {return m_Instance;}
			set {m_Instance = value;}
		}//Instance
		public UsbLocation()
		{
			m_UsbLocation1 = this;
		}
		public UsbLocation(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			:base(info,context)
		{
			m_UsbLocation1 = this;
	
			// A null DeviceName is stored as null and comes back as null here.
			m_DeviceName = info.GetString("UsbLocation+"+"m_DeviceName");
			m_Instance = info.GetInt32("UsbLocation+"+"m_Instance");
		}
		public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("UsbLocation+"+"m_DeviceName", m_DeviceName);
			info.AddValue("UsbLocation+"+"m_Instance", m_Instance);
		}
		#region Private Class Members
		IUsbLocation m_UsbLocation1;
		private string m_DeviceName;
		private int m_Instance;
		#endregion
	}//UsbLocation
	/// <summary>
	/// Completion data whose payload is an ArrayList of hardware assemblies, serialized under a
	/// class-prefixed key.
	/// </summary>
	[System.Serializable] 
	public class CompleteEventArgs :PhysicsResultEventArgs, ICompleteEventArgs, System.Runtime.Serialization.ISerializable
	{
		//---------------------------------------------------------------------------
		//  ICompleteEventArgs
		//---------------------------------------------------------------------------
		public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1;} }
		public  ArrayList HardwareAssemblies
		{
			get {return m_HardwareAssemblies;}
		}//HardwareAssemblies
		/// <summary>
		/// Stores the caller's list reference, so the getter returns that same list and later
		/// changes to it are seen here.
		/// </summary>
		public void SetHardwareAssemblies(ArrayList arg)
		{
			m_HardwareAssemblies = arg;
		}
		public CompleteEventArgs()
		{
			m_CompleteEventArgs1 = this;
		}
		public CompleteEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			:base(info,context)
		{
			m_CompleteEventArgs1 = this;
	
			m_HardwareAssemblies = (ArrayList)info.GetValue("CompleteEventArgs+"+"m_HardwareAssemblies", typeof (ArrayList));
		}
		public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CompleteEventArgs+"+"m_HardwareAssemblies", m_HardwareAssemblies);
		}
		#region Private Class Members
		ICompleteEventArgs m_CompleteEventArgs1;
		private ArrayList m_HardwareAssemblies;
		#endregion
	}//CompleteEventArgs
		/// <summary>
		/// VersionInformationRequest
		/// </summary>
		public class VersionInformationRequest:PhysicsRequest,IVersionInformationRequest2,IVersionInformationRequest
		{
			public bool notifyFlag;

			public VersionInformationParameters PhysicsParameters
			{
				get {return m_Parameters as VersionInformationParameters;}
			}
			
			/// <summary>
			/// Returns null when the algorithm does not implement IPhysicsAlgorithm2, so callers
			/// must check before indexing.
			/// </summary>
			public double[] DataRead(int channel, int offset, int length,System.Guid resourceHandle)
			{
				double[] dataRead = null;
				if (m_algorithm is IPhysicsAlgorithm2)
				{
					dataRead = ((IPhysicsAlgorithm2)m_algorithm).DataRead(channel, offset, length,resourceHandle);
				}
				return dataRead;
			}
			public float[] DataReadFloat(int channel, int offset, int length,System.Guid resourceHandle)
			{
				float[] dataRead = null;
				if (m_algorithm is IPhysicsAlgorithm2)
				{
					dataRead = ((IPhysicsAlgorithm2)m_algorithm).DataReadFloat(channel, offset, length,resourceHandle);
				}
				return dataRead;
			}
			/// <summary>
			/// Gives 0 under the same condition in which DataRead returns null.
			/// </summary>
			public int  DataReadLength( )
			{
				int size = 0; ;
				if (m_algorithm is IPhysicsAlgorithm2)
				{
					size = ((IPhysicsAlgorithm2)m_algorithm).DataReadLength();
				}
				return size;
			}
			#region PreviewSettings
				
			/// <summary>
			/// Parse request values without performing builds.
			/// </summary>
			public  new CompleteEventArgs  PreviewSettings()
			{
				// The algorithm receives a clone rather than m_Parameters itself; the result is
				// cast with as, so it is null if the algorithm returns another type.
				return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters)
					as CompleteEventArgs;
			}	//PreviewSettings(
			#endregion // PreviewSettings

			object m_eventLock = new object();
			
			#region Constructors
			/// <summary>
			/// constructor.
			/// </summary>
            public VersionInformationRequest(IPhysicsAlgorithm algorithm):base(algorithm)
            {
                // m_Parameters must be assigned first, since PhysicsParameters is only a cast of
                // it; defaults are ReadAssemblies, a new HardwareAssembly and PCI locations
                // enabled.
                m_Parameters = new VersionInformationParameters();
			    m_Parameters.Algorithm = m_algorithm;
			    PhysicsParameters.Command = CommandEnum.ReadAssemblies;
			    PhysicsParameters.UpdatedAssembly = new HardwareAssembly();
			    PhysicsParameters.EnablePciLocations = true;
            }//VersionInformationRequest

            /// <summary>
            /// These properties store nothing themselves; values live in the parameters object, so
            /// PreviewSettings sees them through its clone.
            /// </summary>
            public CommandEnum Command
        {
            get { return PhysicsParameters.Command; } 
            set { PhysicsParameters.Command = value; } 
        }//Command
            public HardwareAssembly UpdatedAssembly
        {
            get { return PhysicsParameters.UpdatedAssembly; } 
            set { PhysicsParameters.UpdatedAssembly = value; } 
        }//UpdatedAssembly
            public bool EnablePciLocations
        {
            get { return PhysicsParameters.EnablePciLocations; } 
            set { PhysicsParameters.EnablePciLocations = value; } 
        }//EnablePciLocations
		
			/// <summary>
			/// register for algorithm event
			/// </summary>
			public event CompleteHandler Complete
			{
				// The handler is registered under PhysicsParameters.Guid; if the algorithm does
				// not implement IVersionInformationEventsAlgorithm the cast throws
				// InvalidCastException, and finally still releases the lock.
				add
				{
					// Exit is in a finally block, so an exception from the algorithm's handler call
					// does not leave the lock held.
					Monitor.Enter(m_eventLock);
					try
					{
						((IVersionInformationEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
					}
					finally
					{
						Monitor.Exit(m_eventLock);
					}
				}
				remove
				{
					// Uses the same lock as add, so an add and a remove for this request never
					// reach the algorithm at the same time.
					Monitor.Enter(m_eventLock);
					try
					{
						((IVersionInformationEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}
					finally
					{
						Monitor.Exit(m_eventLock);
					}
				}
			}
			
			#endregion // Constructors

			#region Operations
			/// <summary>
			/// Writes one "Name=value" line per property, for example "Command=ReadAssemblies" then
			/// "UpdatedAssembly=..." then "EnablePciLocations=True"; a null UpdatedAssembly leaves
			/// its value empty.
			/// </summary>
			public override string ToString( )
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				builder.Append("Command="+Command.ToString()+System.Environment.NewLine);
				if (UpdatedAssembly == null) 
				{
					builder.Append("UpdatedAssembly="+System.Environment.NewLine);
				}
				else
				{
					builder.Append("UpdatedAssembly="+UpdatedAssembly.ToString()+System.Environment.NewLine);
				}
				builder.Append("EnablePciLocations="+EnablePciLocations.ToString()+System.Environment.NewLine);
				return builder.ToString();
			}//to string

			/// <summary>
			/// Matching is case-sensitive and unknown names are ignored; UpdatedAssembly cannot be
			/// set this way.
			/// </summary>
			public override void ParsePropertyFromString(string name, string val)
			{
			if (string.Compare(name, "Command") == 0)
			{
			// Enum.Parse throws ArgumentException when val names no CommandEnum member.
			Command = (CommandEnum) System.Enum.Parse(typeof(CommandEnum), val);
			}
			else if (string.Compare(name, "EnablePciLocations") == 0)
			{
			// bool.Parse accepts "True" or "false" in any case and throws FormatException
			// otherwise.
			EnablePciLocations = bool.Parse(val);
			}
			}//ParsePropertyFromString
			#endregion //Operations
		}//end VersionInformationRequest


    /// <summary>
    /// Exposes only a static Create that passes the target handler to
    /// VersionInformationShim1.Create and returns its result.
    /// </summary>
    public class VersionInformationShim: PhysicsResultShim
    {
        public static CompleteHandler Create(CompleteHandler target)
        {
            return VersionInformationShim1.Create(target);
        }
    }
}
