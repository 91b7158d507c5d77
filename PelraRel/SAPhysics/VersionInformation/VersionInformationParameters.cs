/*
 * Holds the settings for reading version information from instruments: a command, an optional
 * hardware assembly and a PCI-locations flag. It exposes itself through two interface-typed
 * properties. Equality, hashing and text output work over the three settings. Serialization writes
 * the flag only when the server side reports support for IVersionInformationParams2.
 * Deserialization treats a stream without the flag as older, clearing the second interface
 * reference and the flag.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using PelraRel.Physics;

using System.Linq;


namespace PelraRel.SAPhysics.VersionInformation
{
	/// <summary>
	/// VersionInformationParameters configures the Version Information algorithm to read Product, algorithm, and hardware 
	/// version information from instruments.
	/// </summary>
	/// <remarks>
	/// VersionInformationParameters configures the Version Information algorithm to read Product, algorithm, and hardware 
	/// version information from instruments.
	/// </remarks>
	[Serializable]
	public class VersionInformationParameters : PhysicsParameters, IVersionInformationParams2, ISerializable
	{
		protected IVersionInformationParams m_VersionInformationParams;
		protected CommandEnum m_Command;
		protected HardwareAssembly m_UpdatedAssembly;

		public IVersionInformationParams VersionInformationParams
		{
			get { return m_VersionInformationParams; }
		}

		public virtual CommandEnum Command
		{
			get { return m_Command; }
			set { m_Command = value; }
		}

		public virtual HardwareAssembly UpdatedAssembly
		{
			get { return m_UpdatedAssembly; }
			set { m_UpdatedAssembly = value; }
		}

		/// <summary>
		/// Points to this instance when the PCI flag is available, and is null after deserializing
		/// a stream that lacked it, so callers can test it before using IVersionInformationParams2
		/// members.
		/// </summary>
		protected IVersionInformationParams2 m_VersionInformationParams2;

		public IVersionInformationParams2 VersionInformationParams2
		{
			get { return m_VersionInformationParams2; }
		}


		protected bool m_EnablePciLocations;

		public virtual bool EnablePciLocations
		{
			get { return m_EnablePciLocations; }
			set { m_EnablePciLocations = value; }
		}




		public static bool operator ==(VersionInformationParameters obj1, VersionInformationParameters obj2)
		{
			return (VersionInformationParameters.Equals(obj1, obj2));
		}

		public static bool operator !=(VersionInformationParameters obj1, VersionInformationParameters obj2)
		{
			return !(obj1 == obj2);
		}

		public static new bool Equals(object o, object o2)
		{
			// A null first argument equals only a null second; two instances go through the
			// instance Equals; any other pair falls back to o.Equals(o2).
			if (o == null)
				return (o2 == null);
			else
				if ((o is VersionInformationParameters) && (o2 is VersionInformationParameters))
					return ((VersionInformationParameters)o).Equals((VersionInformationParameters)o2);
				else
					return o.Equals(o2);
		}

		public override bool Equals(object obj)
		{
			VersionInformationParameters val = obj as VersionInformationParameters;
			if (obj == null) return false;
			if (!(obj is VersionInformationParameters)) return false;
			bool ret = true;

			ret &= this.Command == val.Command;
			// The assembly is compared only when at least one side has one, so two null assemblies
			// count as equal.
			if (this.UpdatedAssembly != null || val.UpdatedAssembly != null)
				ret &= UpdatedAssembly == val.UpdatedAssembly;
			ret &= this.EnablePciLocations == val.EnablePciLocations;
			return ret;
		}

		public override int GetHashCode()
		{
			int ret = 0;
			// Fields are combined by XOR; a null assembly adds nothing, matching Equals treating
			// two nulls as equal.
			ret ^= this.Command.GetHashCode();
			if (this.UpdatedAssembly != null)
				ret ^= this.UpdatedAssembly.GetHashCode();
			ret ^= this.EnablePciLocations.GetHashCode();
			return ret;
		}

		/// <summary>
		/// ParsePropertyFromString
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="val">val</param>
		public override void ParsePropertyFromString(string name, string val)
		{
			// Matching is case-sensitive and unknown names are ignored; UpdatedAssembly cannot be
			// set here. Bad text such as "yes" makes Enum.Parse or bool.Parse throw.
			if (String.Compare(name, "Command") == 0)
			{
				this.Command = (CommandEnum)Enum.Parse(typeof(CommandEnum), val);
			}
			else if (String.Compare(name, "EnablePciLocations") == 0)
			{
				this.EnablePciLocations = bool.Parse(val);
			}
		}

		public override string ToString()
		{
			StringBuilder strBld = new StringBuilder();
			strBld.Append("Command=" + this.Command.ToString() + Environment.NewLine);
			if (this.UpdatedAssembly == null)
			{
				strBld.Append("UpdatedAssembly=" + Environment.NewLine);
			}
			else
			{
				strBld.Append("UpdatedAssembly=" + this.UpdatedAssembly.ToString() + Environment.NewLine);
			}
			strBld.Append("EnablePciLocations=" + this.EnablePciLocations.ToString() + Environment.NewLine);
			return strBld.ToString();
		}

		public override object Clone()
		{
			VersionInformationParameters cSettings = base.MemberwiseClone() as VersionInformationParameters;
			// MemberwiseClone copies the self-references, which would still point at the original,
			// so they are redirected to the clone. The second one stays null if the original's was
			// null.
			cSettings.m_VersionInformationParams = cSettings;
			cSettings.m_VersionInformationParams2 = m_VersionInformationParams2 == null ? null : cSettings;
			if (cSettings.UpdatedAssembly != null)
				cSettings.UpdatedAssembly = this.UpdatedAssembly.Clone() as HardwareAssembly;
			return cSettings;
		}

		public VersionInformationParameters()
		{
			m_VersionInformationParams = this;
			m_VersionInformationParams2 = this;
		}

		public VersionInformationParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_VersionInformationParams = this;
			m_Command = (CommandEnum)info.GetValue("VersionInformationParameters+m_Command", typeof(CommandEnum));
			m_UpdatedAssembly = (HardwareAssembly)info.GetValue("VersionInformationParameters+m_UpdatedAssembly", typeof(HardwareAssembly));

			// GetValue throws when the entry is absent, and the catch treats that as an older
			// stream.
			try
			{
				m_EnablePciLocations = (bool)info.GetValue("VersionInformationParameters+m_EnablePciLocations", typeof(bool));
				m_VersionInformationParams2 = this;
			}
			catch
			{
				m_VersionInformationParams2 = null;
				m_EnablePciLocations = false;
			}
		}

		/// <summary>
		/// Because the class header relists ISerializable, this public method, hidden with new, is
		/// the interface implementation for this type.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			string number = this.ClientVersion.ToString();
			string numberRep = this.Algorithm.ServerVersion.Major.ToString() + "." + this.Algorithm.ServerVersion.Minor.ToString() + ".0.0";
			string type = this.GetType().AssemblyQualifiedName.Replace(number, numberRep);

			base.GetObjectData(info, context);
			info.AddValue("VersionInformationParameters+m_Command", m_Command);
			info.AddValue("VersionInformationParameters+m_UpdatedAssembly", m_UpdatedAssembly);

			// When the server type lacks the interface, the flag entry is left out, producing the
			// stream the deserializing constructor's catch path handles.
			if (this.Algorithm.TypeInterfaceSupported(type, "IVersionInformationParams2"))
			{
				info.AddValue("VersionInformationParameters+m_EnablePciLocations", m_EnablePciLocations);
			}
		}
	}

}
