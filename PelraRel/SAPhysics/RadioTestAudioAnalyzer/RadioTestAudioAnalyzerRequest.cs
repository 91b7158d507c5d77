/*
 * Exposes the settings of a radio test audio analyzer request as properties and lets clients
 * subscribe to its events. Every property reads and writes the RadioTestAudioAnalyzerParameters
 * object held in m_Parameters, which the constructor creates and fills with defaults, so the
 * request keeps no copy of its own. Event subscriptions are forwarded to the algorithm together
 * with the parameters' Guid. PreviewSettings hands the algorithm a clone of the parameters.
 * ToString and ParsePropertyFromString turn the settings into Name=value lines and back again.
 */
using System;
using PelraRel.Physics;
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace PelraRel.SAPhysics.RadioTestAudioAnalyzer
{
	#pragma warning disable 0108
	#pragma warning disable 0105
	#pragma warning disable 0219
	#pragma warning disable 0168 
	#pragma warning disable 0414
	// Warning CS0414 indicates assigned, but unused.
	// Warning CS0219 indicates declared only and not used.
	
	public class RadioTestAudioAnalyzerRequest: PhysicsRequest, IRadioTestAudioAnalyzerRequest
	{	
		public Boolean notifyFlag; 
		
		//Constructors and parameter holders
		//**********************************
		public new RadioTestAudioAnalyzerParameters PhysicsParameters 
		{
			// Gives a typed view of the inherited parameters. The as cast yields null if
			// m_Parameters holds another type, and then every property below throws
			// NullReferenceException.
			get { return m_Parameters as RadioTestAudioAnalyzerParameters; }
		}
		/// <summary>
		/// Serializes the add and remove calls of the four events below for this request. Each
		/// accessor pairs Monitor.Enter with Monitor.Exit in a finally block, so an exception
		/// thrown by the algorithm still releases the lock.
		/// </summary>
		private Object m_eventLock = new Object();
		
		
		public CompleteEventArgs PreviewSettings()
		{
			// The algorithm receives a clone rather than the live parameters. Because the result
			// is cast with as, this returns null when the algorithm returns anything other than
			// CompleteEventArgs.
			return m_algorithm.PreviewSettings((m_Parameters.Clone() as PhysicsParameters)) as CompleteEventArgs;
		}
				
		public RadioTestAudioAnalyzerRequest(IPhysicsAlgorithm algorithm)
			:base(algorithm)
		{
			// This must run before any PhysicsParameters access, because that property only casts
			// m_Parameters. The next line links the new parameters to the algorithm held in
			// m_algorithm.
			m_Parameters = new RadioTestAudioAnalyzerParameters();
			m_Parameters.Algorithm = m_algorithm;
			
			// These are the defaults for a new request, and each can be changed later through the
			// properties or ParsePropertyFromString. DataSourceLocation starts as a local file
			// name and ResourceHandle as Guid.Empty.
			PhysicsParameters.AcquisitionPoints = 1024; 
			PhysicsParameters.DataFormat = DataFormat.Float; 
			PhysicsParameters.SampleRate = 1.0E4; 
			PhysicsParameters.InputChannel = InputChannel.AudioInput1; 
			PhysicsParameters.InputType = InputType.Differential; 
			PhysicsParameters.InputImpedance = InputImpedance.Impedance50Ohm; 
			PhysicsParameters.InputRange = 10.0; 
			PhysicsParameters.DCCoupled = false; 
			PhysicsParameters.TriggerSource = TriggerType.Free; 
			PhysicsParameters.LoopbackEnable = false; 
			PhysicsParameters.LoopbackSourceChannel = LoolbackSourceChannel.Channel1; 
			PhysicsParameters.ResourceHandle = Guid.Empty; 
			PhysicsParameters.DataSourceLocation = "WaveformData.txt"; 
			PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Local; 
			PhysicsParameters.DataSourceSimulationType =DataSource.SimulationType.Normal; 
			
			// Built last because it needs the parameters' Guid, which exists only once
			// m_Parameters has been created. It is keyed by that Guid and the CompleteEventArgs
			// type.
			m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
		}
		//***********************
		
		public Int32 AcquisitionPoints
		{
			// Each property below only forwards to the member of PhysicsParameters with the same
			// name. A change is therefore visible to anything else holding that parameters object,
			// including a later PreviewSettings clone.
			get { return PhysicsParameters.AcquisitionPoints;}
			set { PhysicsParameters.AcquisitionPoints = value;}
		}
		public DataFormat DataFormat 
		{
			get { return PhysicsParameters.DataFormat;}
			set { PhysicsParameters.DataFormat = value;}
		}
		public Double SampleRate 
		{
			get { return PhysicsParameters.SampleRate;}
			set { PhysicsParameters.SampleRate = value;}
		}
		public InputChannel InputChannel 
		{
			get { return PhysicsParameters.InputChannel;}
			set { PhysicsParameters.InputChannel = value;}
		}
		public InputType InputType 
		{
			get { return PhysicsParameters.InputType;}
			set { PhysicsParameters.InputType = value;}
		}
		public InputImpedance InputImpedance 
		{
			get { return PhysicsParameters.InputImpedance;}
			set { PhysicsParameters.InputImpedance = value;}
		}
		public Double InputRange 
		{
			get { return PhysicsParameters.InputRange;}
			set { PhysicsParameters.InputRange = value;}
		}
		public Boolean DCCoupled 
		{
			get { return PhysicsParameters.DCCoupled;}
			set { PhysicsParameters.DCCoupled = value;}
		}
		public TriggerType TriggerSource 
		{
			get { return PhysicsParameters.TriggerSource;}
			set { PhysicsParameters.TriggerSource = value;}
		}
		public Boolean LoopbackEnable 
		{
			get { return PhysicsParameters.LoopbackEnable;}
			set { PhysicsParameters.LoopbackEnable = value;}
		}
		public LoolbackSourceChannel LoopbackSourceChannel 
		{
			get { return PhysicsParameters.LoopbackSourceChannel;}
			set { PhysicsParameters.LoopbackSourceChannel = value;}
		}
		public Guid ResourceHandle 
		{
			get { return PhysicsParameters.ResourceHandle;}
			set { PhysicsParameters.ResourceHandle = value;}
		}
		/// <summary>
		/// The Category attribute groups these three data source properties under "DataSource" in a
		/// property browser.
		/// </summary>
		[Category("DataSource")]
		public String DataSourceLocation 
		{
			get { return PhysicsParameters.DataSourceLocation;}
			set { PhysicsParameters.DataSourceLocation = value;}
		}
		[Category("DataSource")]
		public DataSource.LocationType DataSourceLocationType 
		{
			get { return PhysicsParameters.DataSourceLocationType;}
			set { PhysicsParameters.DataSourceLocationType = value;}
		}
		[Category("DataSource")]
		public DataSource.SimulationType DataSourceSimulationType 
		{
			get { return PhysicsParameters.DataSourceSimulationType;}
			set { PhysicsParameters.DataSourceSimulationType = value;}
		}
		
		public event CompleteEventHandler Complete
		{
			add
			{
				Monitor.Enter(m_eventLock);
				try
				{
					// If the algorithm does not implement the events interface, the subscription
					// is dropped without an error. The same holds for every add and remove below.
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						// The handler is registered under the parameters' Guid, and the matching
						// remove passes that same Guid.
						algorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
			remove
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
		}
		
		/// <summary>
		/// Uses the same lock-and-forward pattern as Complete, with the WaitForTrigger registration
		/// methods.
		/// </summary>
		public event WaitForTriggerEventHandler WaitForTrigger
		{
			add
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
			remove
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
		}
		public event EventHandler Triggered
		{
			add
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.AddTriggeredEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
			remove
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
		}
		public event WaitingToArmTriggerEventHandler WaitingToArmTrigger
		{
			add
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.AddWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
			remove
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IRadioTestAudioAnalyzerEventsAlgorithm algorithm = m_algorithm as IRadioTestAudioAnalyzerEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.RemoveWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);			
				}
			}
		}
		
		public override String ToString()
		{
			// Writes one Name=value line per setting, using exactly the names
			// ParsePropertyFromString accepts, so each line's name and value can be passed back to
			// it. With the defaults, for example, the SampleRate line reads SampleRate=10000.
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
			sb.AppendLine("DataFormat="+DataFormat.ToString()); 
			sb.AppendLine("SampleRate="+SampleRate.ToString()); 
			sb.AppendLine("InputChannel="+InputChannel.ToString()); 
			sb.AppendLine("InputType="+InputType.ToString()); 
			sb.AppendLine("InputImpedance="+InputImpedance.ToString()); 
			sb.AppendLine("InputRange="+InputRange.ToString()); 
			sb.AppendLine("DCCoupled="+DCCoupled.ToString()); 
			sb.AppendLine("TriggerSource="+TriggerSource.ToString()); 
			sb.AppendLine("LoopbackEnable="+LoopbackEnable.ToString()); 
			sb.AppendLine("LoopbackSourceChannel="+LoopbackSourceChannel.ToString()); 
			sb.AppendLine("ResourceHandle="+ResourceHandle.ToString()); 
			// A null location is written as an empty value, which ParsePropertyFromString turns
			// back into null.
			if (DataSourceLocation == null)
			{
				sb.AppendLine("DataSourceLocation=");
			}
			else
			{
				sb.AppendLine("DataSourceLocation="+DataSourceLocation); 
			}
			sb.AppendLine("DataSourceLocationType="+DataSourceLocationType.ToString()); 
			sb.AppendLine("DataSourceSimulationType="+DataSourceSimulationType.ToString()); 
			return sb.ToString();
		}

		public override void ParsePropertyFromString(String name, String val)
		{
			// Names are matched case-sensitively with String.Compare, and an unknown name falls
			// through every branch and is ignored. A malformed value throws from the parse call or
			// the Guid constructor before the assignment, so the setting keeps its old value.
			if (String.Compare(name, "AcquisitionPoints") == 0)
			{
				AcquisitionPoints = Int32.Parse(val);
			}
			else
			if (String.Compare(name, "DataFormat") == 0)
			{
				// Enum.Parse is case-sensitive here and also accepts a numeric string such as "0".
				// The same holds for every enum setting below.
				DataFormat = (DataFormat) Enum.Parse(typeof(DataFormat), val);
			}
			else
			if (String.Compare(name, "SampleRate") == 0)
			{
				// Double.Parse and Double.ToString both use the current culture, so a value
				// written by ToString parses back under the same culture settings.
				SampleRate = Double.Parse(val);
			}
			else
			if (String.Compare(name, "InputChannel") == 0)
			{
				InputChannel = (InputChannel) Enum.Parse(typeof(InputChannel), val);
			}
			else
			if (String.Compare(name, "InputType") == 0)
			{
				InputType = (InputType) Enum.Parse(typeof(InputType), val);
			}
			else
			if (String.Compare(name, "InputImpedance") == 0)
			{
				InputImpedance = (InputImpedance) Enum.Parse(typeof(InputImpedance), val);
			}
			else
			if (String.Compare(name, "InputRange") == 0)
			{
				InputRange = Double.Parse(val);
			}
			else
			if (String.Compare(name, "DCCoupled") == 0)
			{
				DCCoupled = Boolean.Parse(val);
			}
			else
			if (String.Compare(name, "TriggerSource") == 0)
			{
				TriggerSource = (TriggerType) Enum.Parse(typeof(TriggerType), val);
			}
			else
			if (String.Compare(name, "LoopbackEnable") == 0)
			{
				LoopbackEnable = Boolean.Parse(val);
			}
			else
			if (String.Compare(name, "LoopbackSourceChannel") == 0)
			{
				LoopbackSourceChannel = (LoolbackSourceChannel) Enum.Parse(typeof(LoolbackSourceChannel), val);
			}
			else
			if (String.Compare(name, "ResourceHandle") == 0)
			{
				// The Guid constructor accepts the format Guid.ToString produces, so the
				// ResourceHandle line written by ToString parses back.
				ResourceHandle = new Guid(val);
			}
			else
			if (String.Compare(name, "DataSourceLocation") == 0)
			{
				// A null or empty value stores null, matching the empty value ToString writes for
				// a null location.
				if ((val == null) || (val.Length == 0))
				{
					DataSourceLocation = null;
				}
				else
				{
					DataSourceLocation = val;
				}
			}
			else
			if (String.Compare(name, "DataSourceLocationType") == 0)
			{
				DataSourceLocationType = (DataSource.LocationType) Enum.Parse(typeof(DataSource.LocationType), val);
			}
			else
			if (String.Compare(name, "DataSourceSimulationType") == 0)
			{
				DataSourceSimulationType = (DataSource.SimulationType) Enum.Parse(typeof(DataSource.SimulationType), val);
			}
		}	
	}
#pragma warning restore 0219
#pragma warning restore 0168
#pragma warning restore 0414
}//namespace
