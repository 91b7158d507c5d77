/*
 * Holds the settings for a list-sequence acquisition in a ListSequenceParameters object and
 * exposes each setting as a pass-through property, with the constructor filling in defaults. The
 * request keeps no event delegates of its own. Each event accessor forwards the handler, together
 * with the parameters' Guid, to the algorithm when the algorithm implements the matching events
 * interface. ToString writes one Name=value line per setting, and ParsePropertyFromString reads a
 * single name/value pair back, so together they round-trip the settings as text. PreviewSettings
 * hands the algorithm a Clone of the parameters rather than the request's own object.
 */
using System;
using System.ComponentModel;
using System.Text;

using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.ListSequence
{
	public class ListSequenceRequest : PhysicsRequest, IListSequenceRequest7
	{
		public bool notifyFlag;
		
		/// <summary>
		/// Casts the inherited m_Parameters with "as", so this yields null if m_Parameters ever
		/// holds another type. Every pass-through property below goes through it and would then
		/// throw NullReferenceException.
		/// </summary>
		public ListSequenceParameters PhysicsParameters
		{
			get{ return m_Parameters as ListSequenceParameters;}
		}

		/// <summary>
		/// The algorithm receives the result of Clone, not the live parameter object. Its return
		/// value is cast with "as", so the caller gets null if the algorithm returns anything other
		/// than CompleteEventArgs.
		/// </summary>
		public CompleteEventArgs PreviewSettings()
		{
			return m_algorithm.PreviewSettings((m_Parameters.Clone() as PhysicsParameters)) as CompleteEventArgs;
		}
		
		/// <summary>
		/// Serializes add and remove across all event accessors on this instance. The property
		/// setters do not take it.
		/// </summary>
		private object m_eventLock = new object();
		
		/// <summary>
		/// m_algorithm is set by the base constructor call, which is why it can be copied into the
		/// new parameters here. m_Parameters must be assigned before any PhysicsParameters access
		/// below, or those calls hit null.
		/// </summary>
		public ListSequenceRequest(IPhysicsAlgorithm algorithm) : base( algorithm )
		{
			m_Parameters = new ListSequenceParameters();
			m_Parameters.Algorithm = m_algorithm;
			
			// Initialize member variables with default values
			PhysicsParameters.DataMarshallingObject = new DataMarshallingObject();
			PhysicsParameters.ResourceHandle = System.Guid.Empty;
			PhysicsParameters.MechAttenuation = 10;
			PhysicsParameters.SignalInput = SignalInput.RfInput1;
			PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
			PhysicsParameters.ExternalReferenceFrequency = 10000000;
			PhysicsParameters.DCCoupled = false;
			PhysicsParameters.MechanicalAttenuatorBypass = false;
			PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
			PhysicsParameters.ArbIFOutFreq = 70000000;
			PhysicsParameters.PreFilterBW = 10000000;
			PhysicsParameters.PreFilterEnable = PreFilterEnable.Off;
			PhysicsParameters.IFWideMax = false;
			PhysicsParameters.IFType = IFTypes.NarrowBandIF;
			PhysicsParameters.IFGain = 0;
			PhysicsParameters.SequencedInput = false;
			PhysicsParameters.SequencedOutput = false;
			PhysicsParameters.NumAcquisitions = 0;
			// Starts as an empty array rather than null. ToString writes an empty array and null
			// the same way ("ListSequenceAcquisitionInfo="), and parsing that line back produces
			// null, so a round trip turns this default into null.
			PhysicsParameters.ListSequenceAcquisitionInfo = new ListSequenceAcquisitionInfo[0];
			PhysicsParameters.UseExternalSwitchBox = false;
			PhysicsParameters.UsePreselector = false;
			PhysicsParameters.AutoFeGainMode = false;
			PhysicsParameters.LOMode = LOMode.SLN;

			// Keyed by the same parameters Guid that the event accessors pass to the algorithm. It
			// has to come after the parameters exist, because it reads their Guid.
			m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
		}

		/// <summary>
		/// Like every property down to LOMode, this stores nothing locally and only reads or writes
		/// the parameter object. Values set here are therefore what PreviewSettings clones and what
		/// ToString writes.
		/// </summary>
		public DataMarshallingObject DataMarshallingObject
		{
			get{ return PhysicsParameters.DataMarshallingObject; }
			set{ PhysicsParameters.DataMarshallingObject = value; }
		}
	
		public Guid ResourceHandle
		{
			get{ return PhysicsParameters.ResourceHandle; }
			set{ PhysicsParameters.ResourceHandle = value; }
		}
	
		public double MechAttenuation
		{
			get{ return PhysicsParameters.MechAttenuation; }
			set{ PhysicsParameters.MechAttenuation = value; }
		}
	
		public SignalInput SignalInput
		{
			get{ return PhysicsParameters.SignalInput; }
			set{ PhysicsParameters.SignalInput = value; }
		}
	
		public FrequencyReferenceType FrequencyReferenceSource
		{
			get{ return PhysicsParameters.FrequencyReferenceSource; }
			set{ PhysicsParameters.FrequencyReferenceSource = value; }
		}
	
		public double ExternalReferenceFrequency
		{
			get{ return PhysicsParameters.ExternalReferenceFrequency; }
			set{ PhysicsParameters.ExternalReferenceFrequency = value; }
		}
	
		public bool DCCoupled
		{
			get{ return PhysicsParameters.DCCoupled; }
			set{ PhysicsParameters.DCCoupled = value; }
		}

		public bool MechanicalAttenuatorBypass
		{
			get{ return PhysicsParameters.MechanicalAttenuatorBypass; }
			set{ PhysicsParameters.MechanicalAttenuatorBypass = value; }
		}

        /// <summary>
        /// The System.ComponentModel Category attribute groups this property and ArbIFOutFreq under
        /// one heading in a property grid. It has no effect on behaviour.
        /// </summary>
        [Category("Aux IF Out")]
		public AuxIFOutType AuxIFOutType
		{
			get{ return PhysicsParameters.AuxIFOutType; }
			set{ PhysicsParameters.AuxIFOutType = value; }
		}

        [Category("Aux IF Out")]
        public double ArbIFOutFreq
		{
			get{ return PhysicsParameters.ArbIFOutFreq; }
			set{ PhysicsParameters.ArbIFOutFreq = value; }
		}
	
		public double PreFilterBW
		{
			get{ return PhysicsParameters.PreFilterBW; }
			set{ PhysicsParameters.PreFilterBW = value; }
		}

		public PreFilterEnable PreFilterEnable
		{
			get{ return PhysicsParameters.PreFilterEnable; }
			set{ PhysicsParameters.PreFilterEnable = value; }
		}
	
		public bool IFWideMax
		{
			get{ return PhysicsParameters.IFWideMax; }
			set{ PhysicsParameters.IFWideMax = value; }
		}

		public IFTypes IFType
		{
			get{ return PhysicsParameters.IFType; }
			set{ PhysicsParameters.IFType = value; }
		}
	
		public double IFGain
		{
			get{ return PhysicsParameters.IFGain; }
			set{ PhysicsParameters.IFGain = value; }
		}

        #region IListSequenceParams2 Members

        public bool SequencedInput
        {
            get { return PhysicsParameters.SequencedInput; }
            set { PhysicsParameters.SequencedInput = value; }
        }
	
		public bool SequencedOutput
		{
			get{ return PhysicsParameters.SequencedOutput; }
			set{ PhysicsParameters.SequencedOutput = value; }
		}

		public int NumAcquisitions
		{
			get{ return PhysicsParameters.NumAcquisitions; }
			set{ PhysicsParameters.NumAcquisitions = value; }
		}

		public ListSequenceAcquisitionInfo[] ListSequenceAcquisitionInfo
		{
			get{ return PhysicsParameters.ListSequenceAcquisitionInfo; }
			set{ PhysicsParameters.ListSequenceAcquisitionInfo = value; }
		}
		#endregion

        #region IListSequenceParams3 Members
        public bool UseExternalSwitchBox
        {
            get { return PhysicsParameters.UseExternalSwitchBox; }
            set { PhysicsParameters.UseExternalSwitchBox = value; }
        }
		#endregion

        #region IListSequenceParams4 Members
        public bool UsePreselector
        {
            get { return PhysicsParameters.UsePreselector; }
            set { PhysicsParameters.UsePreselector = value; }
        }
        #endregion

        #region IListSequenceParams5 Members
        public bool AutoFeGainMode
        {
            get { return PhysicsParameters.AutoFeGainMode; }
            set { PhysicsParameters.AutoFeGainMode = value; }
        }
        #endregion
        #region IListSequenceParams6 Members
        public LOMode LOMode
        {
            get { return PhysicsParameters.LOMode; }
            set { PhysicsParameters.LOMode = value; }
        }
        #endregion

		/// <summary>
		/// Adding or removing a handler registers it with the algorithm under this request's
		/// parameters Guid. If the algorithm does not implement IListSequenceEventsAlgorithm, both
		/// add and remove silently do nothing and raise no exception.
		/// </summary>
		public event WaitForTriggerEventHandler WaitForTrigger
		{
			add
			{
				lock(m_eventLock)
				{
					if( m_algorithm is IListSequenceEventsAlgorithm)
					{
                        (m_algorithm as IListSequenceEventsAlgorithm).AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
			remove
			{
				lock(m_eventLock)
				{
					if( m_algorithm is IListSequenceEventsAlgorithm)
					{
						(m_algorithm as IListSequenceEventsAlgorithm).RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
		}
		#region IListSequenceEvents Members
		/// <summary>
		/// Triggered and Complete follow the same rule as WaitForTrigger: they are forwarded only
		/// when the algorithm implements IListSequenceEventsAlgorithm and are dropped otherwise.
		/// </summary>
		public event System.EventHandler Triggered
		{
			add
			{
				lock(m_eventLock)
				{
					if( m_algorithm is IListSequenceEventsAlgorithm)
					{
						(m_algorithm as IListSequenceEventsAlgorithm).AddTriggeredEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
			remove
			{
				lock(m_eventLock)
				{
					if( m_algorithm is IListSequenceEventsAlgorithm)
					{
						(m_algorithm as IListSequenceEventsAlgorithm).RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
		}

		public event CompleteEventHandler Complete
		{
			add
			{
				lock(m_eventLock)
				{
					if( m_algorithm is IListSequenceEventsAlgorithm)
					{
						(m_algorithm as IListSequenceEventsAlgorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
			remove
			{
				lock(m_eventLock)
				{
					if( m_algorithm is IListSequenceEventsAlgorithm)
					{
						(m_algorithm as IListSequenceEventsAlgorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
		}
		#region IListSequenceEvents2 Members
		/// <summary>
		/// Checks IListSequenceEventsAlgorithm2 on its own, so an algorithm can support the events
		/// above while subscriptions to this one are quietly ignored.
		/// </summary>
		public event System.EventHandler SequencePrepared
		{
			add
			{
				lock(m_eventLock)
				{
					if (m_algorithm is IListSequenceEventsAlgorithm2)
					{
						(m_algorithm as IListSequenceEventsAlgorithm2).AddSequencePreparedEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}

			remove
			{
				lock(m_eventLock)
				{
					if (m_algorithm is IListSequenceEventsAlgorithm2)
					{
						(m_algorithm as IListSequenceEventsAlgorithm2).RemoveSequencePreparedEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
		}
		#endregion
        #region IListSequenceEvents3 Members
        /// <summary>
        /// Requires IListSequenceEventsAlgorithm3. As with the other events, the handler is lost if
        /// the algorithm does not implement it.
        /// </summary>
        public event AcquisitionCompleteEventHandler AcquisitionComplete
		{
			add
			{
				lock(m_eventLock)
				{
					if (m_algorithm is IListSequenceEventsAlgorithm3)
					{
						(m_algorithm as IListSequenceEventsAlgorithm3).AddAcquisitionCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}

			remove
			{
				lock(m_eventLock)
				{
					if (m_algorithm is IListSequenceEventsAlgorithm3)
					{
						(m_algorithm as IListSequenceEventsAlgorithm3).RemoveAcquisitionCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				};
			}
		}
		#endregion
		#endregion

		#region IParams Members
		/// <summary>
		/// Each line's name matches a branch in ParsePropertyFromString. DataMarshallingObject is
		/// not written, so it is not restored from this text. Numbers go through the current
		/// culture's ToString and come back through the current culture's Parse, so the text reads
		/// back reliably only under the same culture. For example, with the defaults one line reads
		/// "MechAttenuation=10".
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
			stringBuilder.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
			stringBuilder.AppendLine("SignalInput=" + SignalInput.ToString());
			stringBuilder.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
			stringBuilder.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
			stringBuilder.AppendLine("DCCoupled=" + DCCoupled.ToString());
			stringBuilder.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
			stringBuilder.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
			stringBuilder.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
			stringBuilder.AppendLine("PreFilterBW=" + PreFilterBW.ToString());
			stringBuilder.AppendLine("PreFilterEnable=" + PreFilterEnable.ToString());
			stringBuilder.AppendLine("IFWideMax=" + IFWideMax.ToString());
			stringBuilder.AppendLine("IFType=" + IFType.ToString());
			stringBuilder.AppendLine("IFGain=" + IFGain.ToString());
			stringBuilder.AppendLine("SequencedInput=" + SequencedInput.ToString());
			stringBuilder.AppendLine("SequencedOutput=" + SequencedOutput.ToString());
			stringBuilder.AppendLine("NumAcquisitions=" + NumAcquisitions.ToString());
			// A null array writes the bare name with an empty value, matching the empty-array case
			// handled below.
			if (ListSequenceAcquisitionInfo == null)
				stringBuilder.AppendLine("ListSequenceAcquisitionInfo=");
			else
			{
				stringBuilder.Append("ListSequenceAcquisitionInfo=");
				// Entries are comma-joined on a single line to match the split in
				// ParsePropertyFromString; a null entry is written empty.
				for (int i = 0; i < ListSequenceAcquisitionInfo.Length; i++)
					stringBuilder.Append((i>0?",":"")+ListSequenceAcquisitionInfo[i]);
				stringBuilder.AppendLine("");
			}
			stringBuilder.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
			stringBuilder.AppendLine("UsePreselector=" + UsePreselector.ToString());
			stringBuilder.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
			stringBuilder.AppendLine("LOMode=" + LOMode.ToString());
			return stringBuilder.ToString();

		}

		/// <summary>
		/// Names are matched with case-sensitive string.Compare, and an unrecognized name is
		/// ignored without error. A malformed value makes Guid, double, bool, int or Enum.Parse
		/// throw before the property changes. Enum.Parse is case-sensitive here and also accepts
		/// numeric strings.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if (string.Compare(name, "ResourceHandle")==0)
			{
				ResourceHandle = new Guid(val);
			}
			else if (string.Compare(name, "MechAttenuation")==0)
			{
				MechAttenuation = double.Parse(val);
			}
			else if (string.Compare(name, "SignalInput")==0)
			{
				SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
			}
			else if (string.Compare(name, "FrequencyReferenceSource")==0)
			{
				FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
			}
			else if (string.Compare(name, "ExternalReferenceFrequency")==0)
			{
				ExternalReferenceFrequency = double.Parse(val);
			}
			else if (string.Compare(name, "DCCoupled")==0)
			{
				DCCoupled = bool.Parse(val);
			}
			else if (string.Compare(name, "MechanicalAttenuatorBypass")==0)
			{
				MechanicalAttenuatorBypass = bool.Parse(val);
			}
			else if (string.Compare(name, "AuxIFOutType")==0)
			{
				AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
			}
			else if (string.Compare(name, "ArbIFOutFreq")==0)
			{
				ArbIFOutFreq = double.Parse(val);
			}
			else if (string.Compare(name, "PreFilterBW")==0)
			{
				PreFilterBW = double.Parse(val);
			}
			else if (string.Compare(name, "PreFilterEnable")==0)
			{
				PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val);
			}
			else if (string.Compare(name, "IFWideMax")==0)
			{
				IFWideMax = bool.Parse(val);
			}
			else if (string.Compare(name, "IFType")==0)
			{
				IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);
			}
			else if (string.Compare(name, "IFGain")==0)
			{
				IFGain = double.Parse(val);
			}
			else if (string.Compare(name, "SequencedInput")==0)
			{
				SequencedInput = bool.Parse(val);
			}
			else if (string.Compare(name, "SequencedOutput")==0)
			{
				SequencedOutput = bool.Parse(val);
			}
			else if (string.Compare(name, "NumAcquisitions")==0)
			{
				NumAcquisitions = int.Parse(val);
			}
			else if (string.Compare(name, "ListSequenceAcquisitionInfo")==0)
			{
				// A whitespace-only value also yields null, not an empty array.
				if (val.Trim() == string.Empty)
					ListSequenceAcquisitionInfo = null;
				else
				{
                    // Each entry is the text between commas, so an entry's own text must not
                    // contain a comma. For example, "a,,b" splits into three entries, and the
                    // empty middle one becomes a null element.
                    string[] strList = val.Split(',');
					// When the current array already has the right length it is reused and
					// overwritten in place, so any caller holding that array sees the new
					// contents. Otherwise a new array of strList.Length is made. Either way, the
					// loop below runs strList.Length times.
					if (ListSequenceAcquisitionInfo == null || ListSequenceAcquisitionInfo.Length != strList.Length)
						ListSequenceAcquisitionInfo = new ListSequenceAcquisitionInfo[strList.Length];
					for (int i = 0; i < ListSequenceAcquisitionInfo.Length ; i++)
					{
						// String.Split never produces null entries, so in practice only the length
						// test matters. An empty entry matches ToString writing a null element as
						// nothing between commas.
						if (strList[i] == null || strList[i].Length == 0)
							ListSequenceAcquisitionInfo[i] = null;
						else
						{
							// A fresh object is created for every non-empty entry, even when the
							// array was reused, so no earlier element's state carries over into
							// the parse.
							ListSequenceAcquisitionInfo[i] = new ListSequenceAcquisitionInfo();
							ListSequenceAcquisitionInfo[i].Parse(strList[i]);
						}
					}
				}
			}
			else if (string.Compare(name, "UseExternalSwitchBox")==0)
			{
				UseExternalSwitchBox = bool.Parse(val);
			}
			else if (string.Compare(name, "UsePreselector")==0)
			{
				UsePreselector = bool.Parse(val);
			}
			else if (string.Compare(name, "AutoFeGainMode")==0)
			{
				AutoFeGainMode = bool.Parse(val);
			}
			else if (string.Compare(name, "LOMode")==0)
			{
				LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
			}
		}
		#endregion

	}
	
	#region EventShim Definitions
	/// <summary>
	/// The two Create overloads are chosen at compile time by the delegate type passed in. A
	/// CompleteEventHandler goes to EventShim1.Create and an AcquisitionCompleteEventHandler to
	/// EventShim2.Create, and each returns that call's result unchanged.
	/// </summary>
	public class EventShim : PhysicsResultShim
	{
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return EventShim1.Create( target );
		}
		public static AcquisitionCompleteEventHandler Create(AcquisitionCompleteEventHandler target)
		{
			return EventShim2.Create( target );
		}
	}
	#endregion
}
