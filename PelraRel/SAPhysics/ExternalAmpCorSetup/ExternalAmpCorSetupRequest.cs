/*
 * Exposes an ExternalAmpCorSetupParameters object through flat properties, routes Complete event
 * subscriptions to the algorithm, and converts the values to and from name=value text. The
 * constructor creates the parameter object, attaches the algorithm and fills defaults, so every
 * property, PreviewSettings, ToString and ParsePropertyFromString then work on that same object.
 * Complete handlers are registered with the algorithm under the parameters' Guid, inside a private
 * lock. ToString writes one line per value, with arrays comma-joined in the invariant culture, and
 * ParsePropertyFromString reads one such name/value pair back.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
	using GeneratedCode;

	[PhysicsResultShimType(typeof(EventShim))] 
	[PelraRel.Instruments.PropertyGridSurrogate(typeof(ExternalAmpCorSetupRequestSurrogate))]
	public class ExternalAmpCorSetupRequest : 
		PhysicsRequest,
		IExternalAmpCorSetupRequest2
	{
		/// <summary>
		/// Casts the base m_Parameters with as, so this yields null if m_Parameters holds another
		/// type, and every wrapper property below would then throw NullReferenceException.
		/// </summary>
		public ExternalAmpCorSetupParameters PhysicsParameters
		{
			get
			{
				return this.m_Parameters as ExternalAmpCorSetupParameters;
			}
		}
		
		public bool notifyFlag = false;

		public CompleteEventArgs PreviewSettings()
		{
			// Hands the algorithm a Clone of the parameters rather than m_Parameters itself; the
			// as-cast returns null if the algorithm answers with another result type.
			return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
		}

		/// <summary>
		/// Guards both the add and remove accessors of Complete, so registrations with the
		/// algorithm are serialized per request.
		/// </summary>
		object m_eventLock = new object();

		public ExternalAmpCorSetupRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			this.m_Parameters = new ExternalAmpCorSetupParameters();
			// m_algorithm is already set here because the base(algorithm) constructor runs before
			// this body.
			this.m_Parameters.Algorithm = this.m_algorithm;
			this.PhysicsParameters.ID = "";
			this.PhysicsParameters.Description = "";
			this.PhysicsParameters.Frequency = new double[0];
			this.PhysicsParameters.Amplitude = new double[0];
			this.PhysicsParameters.GUID = System.Guid.Empty;
			// Phase starts null while Frequency and Amplitude start as empty arrays; ToString
			// prints a bare "Phase=" for null and an empty Frequency= line for an empty array.
			this.PhysicsParameters.Phase = null;

			this.m_CompleteEventClient = new ClientEventSupport(this.PhysicsParameters.Guid, typeof(PelraRel.SAPhysics.ExternalAmpCorSetup.CompleteEventArgs));
		}

		public string ID
		{
			get { return this.PhysicsParameters.ID; }
			set { this.PhysicsParameters.ID = value; }
		}
		public string Description
		{
			get { return this.PhysicsParameters.Description; }
			set { this.PhysicsParameters.Description = value; }
		}
		public double[] Frequency
		{
			get { return this.PhysicsParameters.Frequency; }
			set { this.PhysicsParameters.Frequency = value; }
		}
		public double[] Amplitude
		{
			get { return this.PhysicsParameters.Amplitude; }
			set { this.PhysicsParameters.Amplitude = value; }
		}
		public System.Guid GUID
		{
			get { return this.PhysicsParameters.GUID; }
			set { this.PhysicsParameters.GUID = value;; }
		}
		public PelraRel.Physics.ExtAmpCorRequestMode RequestMode
		{
			get { return this.PhysicsParameters.RequestMode; }
			set { this.PhysicsParameters.RequestMode = value; }
		}
		public double[] Phase
		{
			get { return this.PhysicsParameters.Phase; }
			set { this.PhysicsParameters.Phase = value; }
		}
		
		public event CompleteEventHandler Complete
		{
			add 
			{                
				lock(m_eventLock)
				{
					// If the algorithm does not implement the events interface, the handler is
					// dropped without any error.
					IExternalAmpCorSetupEventsAlgorithm algEvents = this.m_algorithm as IExternalAmpCorSetupEventsAlgorithm;
					if(algEvents != null)
						algEvents.AddCompleteEventHandler(value,this.PhysicsParameters.Guid);
				}
			}
			remove 
			{                
				lock(m_eventLock)
				{
					IExternalAmpCorSetupEventsAlgorithm algEvents = this.m_algorithm as IExternalAmpCorSetupEventsAlgorithm;
					if(algEvents != null)
						algEvents.RemoveCompleteEventHandler(value,this.PhysicsParameters.Guid);
				}
			}
		}

		public override string ToString()
		{
			StringBuilder strout = new StringBuilder();
			if(ID == null) 
				strout.AppendLine("ID="); 
			else
				strout.AppendLine("ID=" + ID.ToString()); 
			if(Description == null) 
				strout.AppendLine("Description="); 
			else
				strout.AppendLine("Description=" + Description.ToString()); 
			// Example: Frequency {1.5, 2} prints "Frequency=1.5,2"; the invariant culture keeps
			// '.' as the decimal mark, so the line parses back in ParsePropertyFromString.
			if(Frequency == null) 
				strout.AppendLine("Frequency="); 
			else
			{
				strout.Append("Frequency="); for(int ii=0; ii<Frequency.Length;ii++) { strout.Append((ii>0?",":"") + Frequency[ii].ToString(System.Globalization.CultureInfo.InvariantCulture)); } strout.AppendLine(""); 
			};
			if(Amplitude == null) 
				strout.AppendLine("Amplitude="); 
			else
			{
				strout.Append("Amplitude="); for(int ii=0; ii<Amplitude.Length;ii++) { strout.Append((ii>0?",":"") + Amplitude[ii].ToString(System.Globalization.CultureInfo.InvariantCulture)); } strout.AppendLine(""); 
			};
			strout.AppendLine("GUID=" + GUID.ToString()); 
			strout.AppendLine("RequestMode=" + RequestMode.ToString()); 
			if(Phase == null) 
				strout.AppendLine("Phase="); 
			else
			{
				strout.Append("Phase="); for(int ii=0; ii<Phase.Length;ii++) { strout.Append((ii>0?",":"") + Phase[ii].ToString(System.Globalization.CultureInfo.InvariantCulture)); } strout.AppendLine(""); 
			};
			return strout.ToString();
		}

		/// <summary>
		/// Each name is tested by its own if, with no else, so unrecognized names change nothing;
		/// string.Compare here is case-sensitive.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if(string.Compare(name,"ID")==0)
			{
				// An empty value stores null, so ID and Description never keep an empty string
				// from text.
				if(val == null || val.Length==0)
					this.ID = null;
				else
					this.ID = val;
			}
			if(string.Compare(name,"Description")==0)
			{
				if(val == null || val.Length==0)
					this.Description = null;
				else
					this.Description = val;
			}
			if(string.Compare(name,"Frequency")==0)
			{
				// Unlike ID, a null val throws here; blank or whitespace text stores null instead
				// of an empty array.
				if(val.Trim() == string.Empty)
					this.Frequency = null;
				else
				{
					string[] vals = val.Split(new char[] {','});
					// Example: "1.5,2" splits into two parts; an existing two-element array is
					// overwritten in place, so anyone still holding that array sees the new
					// values, otherwise a new array is allocated.
					if (this.Frequency == null || this.Frequency.Length != vals.Length)
					this.Frequency = new double[vals.Length];
					for(int ii=0; ii<this.Frequency.Length;ii++ ) 
						this.Frequency[ii] = double.Parse(vals[ii], System.Globalization.CultureInfo.InvariantCulture);
				} 
			}
			if(string.Compare(name,"Amplitude")==0)
			{
				if(val.Trim() == string.Empty)
					this.Amplitude = null;
				else
				{
					string[] vals = val.Split(new char[] {','});
					if (this.Amplitude == null || this.Amplitude.Length != vals.Length)
					this.Amplitude = new double[vals.Length];
					for(int ii=0; ii<this.Amplitude.Length;ii++ ) 
						this.Amplitude[ii] = double.Parse(vals[ii], System.Globalization.CultureInfo.InvariantCulture);
				} 
			}
			if(string.Compare(name,"GUID")==0)
				this.GUID = new Guid(val);
			if(string.Compare(name,"RequestMode")==0)
				this.RequestMode = (ExtAmpCorRequestMode)Enum.Parse(typeof(ExtAmpCorRequestMode),val);
			if(string.Compare(name,"Phase")==0)
			{
				if(val.Trim() == string.Empty)
					this.Phase = null;
				else
				{
					string[] vals = val.Split(new char[] {','});
					if (this.Phase == null || this.Phase.Length != vals.Length)
					this.Phase = new double[vals.Length];
					for(int ii=0; ii<this.Phase.Length;ii++ ) 
						this.Phase[ii] = double.Parse(vals[ii], System.Globalization.CultureInfo.InvariantCulture);
				} 
			}
		}
	}

	[Serializable]
	public class EventShim : PhysicsResultShim
	{
		/// <summary>
		/// Wraps a Complete handler by forwarding it to EventShim1.Create and returning that
		/// result.
		/// </summary>
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return EventShim1.Create(target);
		}
	}
}
