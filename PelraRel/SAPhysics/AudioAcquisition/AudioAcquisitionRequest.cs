/*
 * Builds an audio acquisition request on top of the shared physics request. The constructor
 * creates AudioAcquisitionParameters with default values, and every setting on the request reads
 * and writes that object through PhysicsParameters. Complete handlers are not stored here; they
 * are passed to the algorithm with the parameters' Guid, under m_eventLock. ToString writes each
 * setting as a Name=value line, and ParsePropertyFromString sets one setting from such a name and
 * text, so the two form a text round trip.
 */
using System;
using System.Threading;

using System.Xml.Serialization;

using System.ComponentModel;

using PelraRel.SAPhysics.SourceControl;


namespace PelraRel.SAPhysics.AudioAcquisition
{
	public class AudioAcquisitionRequest : PelraRel.Physics.PhysicsRequest, IAudioAcquisitionRequest
	{
   		public bool notifyFlag;

		/// <summary>
		/// This is a typed view of m_Parameters and yields null if m_Parameters ever holds another
		/// type, in which case every property below throws NullReferenceException.
		/// </summary>
		public AudioAcquisitionParameters PhysicsParameters
		{
			get { return (m_Parameters as AudioAcquisitionParameters); }
		}



		
		/// <summary>
		/// The algorithm gets a Clone of the parameters rather than m_Parameters itself. Because
		/// the cast uses as, this returns null when the algorithm's result is not an
		/// AudioAcquisition CompleteEventArgs.
		/// </summary>
		public PelraRel.SAPhysics.AudioAcquisition.CompleteEventArgs PreviewSettings()
		{
			return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as
            PelraRel.SAPhysics.AudioAcquisition.CompleteEventArgs;
		
        }


		/// <summary>
		/// The add and remove accessors of Complete share this private lock, so subscriptions and
		/// removals on one request run one at a time.
		/// </summary>
		private Object m_eventLock = new Object();

		public AudioAcquisitionRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			// m_Parameters must be assigned before any PhysicsParameters access below, because
			// that property casts m_Parameters.
			m_Parameters = new AudioAcquisitionParameters();
			m_Parameters.Algorithm = m_algorithm;
			// With these defaults, a request that is never configured acquires 1024 points from
			// AudioInput1, differential, as doubles, from test.xml with LocationType.Local.
			this.PhysicsParameters.InputChannel = PelraRel.SAPhysics.AudioAcquisition.InputChannel.AudioInput1;
			this.PhysicsParameters.InputChannelConfig = PelraRel.SAPhysics.AudioAcquisition.InputChannelConfig.Differential;
			this.PhysicsParameters.DataFormat = PelraRel.SAPhysics.AudioAcquisition.DataFormat.Double;
			this.PhysicsParameters.DataSourceLocation = "test.xml";
			this.PhysicsParameters.DataSourceLocationType = PelraRel.Physics.DataSource.LocationType.Local;
			this.PhysicsParameters.DCCoupled = true;
			this.PhysicsParameters.PeakRange = 1.0;
			this.PhysicsParameters.AcquisitionTime = 0.0;
			this.PhysicsParameters.AcquisitionPoints = 1024;
			this.PhysicsParameters.AmplitudeScaling = 1.0;
			this.PhysicsParameters.ExternalImpedance = 50.0;
		}
		


        #region IAudioAcquisitionParams Members


		/// <summary>
		/// Each property stores nothing itself and forwards to PhysicsParameters, so a value set
		/// here is the one PreviewSettings clones.
		/// </summary>
		public InputChannel InputChannel 
		{
			get { return PhysicsParameters.InputChannel; }

			set { PhysicsParameters.InputChannel = value; }
		}

		public InputChannelConfig InputChannelConfig 
		{
			get { return PhysicsParameters.InputChannelConfig; }

			set { PhysicsParameters.InputChannelConfig = value; }
		}

		public DataFormat DataFormat 
		{
			get { return PhysicsParameters.DataFormat; }

			set { PhysicsParameters.DataFormat = value; }
		}

		/// <summary>
		/// Category groups this and DataSourceLocationType under DataSource in a property grid.
		/// </summary>
		[Category("DataSource")]
		public string DataSourceLocation 
		{
			get { return PhysicsParameters.DataSourceLocation; }

			set { PhysicsParameters.DataSourceLocation = value; }
		}

		[Category("DataSource")]
		public PelraRel.Physics.DataSource.LocationType DataSourceLocationType 
		{
			get { return PhysicsParameters.DataSourceLocationType; }

			set { PhysicsParameters.DataSourceLocationType = value; }
		}

		public bool DCCoupled 
		{
			get { return PhysicsParameters.DCCoupled; }

			set { PhysicsParameters.DCCoupled = value; }
		}

		public double PeakRange 
		{
			get { return PhysicsParameters.PeakRange; }

			set { PhysicsParameters.PeakRange = value; }
		}

		public double AcquisitionTime 
		{
			get { return PhysicsParameters.AcquisitionTime; }

			set { PhysicsParameters.AcquisitionTime = value; }
		}

		public int AcquisitionPoints 
		{
			get { return PhysicsParameters.AcquisitionPoints; }

			set { PhysicsParameters.AcquisitionPoints = value; }
		}

		public double AmplitudeScaling 
		{
			get { return PhysicsParameters.AmplitudeScaling; }

			set { PhysicsParameters.AmplitudeScaling = value; }
		}

		public double ExternalImpedance 
		{
			get { return PhysicsParameters.ExternalImpedance; }

			set { PhysicsParameters.ExternalImpedance = value; }
		}




        #endregion

        #region IAudioAcquisitionEvents Members

		public event PelraRel.SAPhysics.AudioAcquisition.CompleteEventHandler Complete
		{
			add 
			{
				// The lock is released even if the algorithm call throws, because Exit is in a
				// finally block.
				Monitor.Enter(m_eventLock);
				try
				{

					// If m_algorithm does not implement IAudioAcquisitionEventsAlgorithm, the
					// handler is dropped without error.
					IAudioAcquisitionEventsAlgorithm algorithm = (m_algorithm as IAudioAcquisitionEventsAlgorithm);

					if (algorithm != null)
					{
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

					IAudioAcquisitionEventsAlgorithm algorithm = (m_algorithm as IAudioAcquisitionEventsAlgorithm);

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



        #endregion
		
        public override System.String ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();

			s.AppendLine("InputChannel=" + this.InputChannel.ToString());

			s.AppendLine("InputChannelConfig=" + this.InputChannelConfig.ToString());

			s.AppendLine("DataFormat=" + this.DataFormat.ToString());

			// A null location is written as an empty value, and ParsePropertyFromString turns an
			// empty value back into null, so null survives the round trip.
			if (this.DataSourceLocation == null)
				s.AppendLine("DataSourceLocation=");
			else
				s.AppendLine("DataSourceLocation=" + DataSourceLocation);

			s.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());

			s.AppendLine("DCCoupled=" + this.DCCoupled.ToString());

			// Numbers are written with the current culture, and the Double.Parse calls below also
			// use it, so values read back under the same culture match.
			s.AppendLine("PeakRange=" + this.PeakRange.ToString());

			s.AppendLine("AcquisitionTime=" + this.AcquisitionTime.ToString());

			s.AppendLine("AcquisitionPoints=" + this.AcquisitionPoints.ToString());

			s.AppendLine("AmplitudeScaling=" + this.AmplitudeScaling.ToString());

			s.AppendLine("ExternalImpedance=" + this.ExternalImpedance.ToString());



            return s.ToString();

		}

		/// <summary>
		/// Each name is matched exactly and case-sensitively, and a name that matches nothing is
		/// ignored. Text that does not parse throws before the setting changes.
		/// </summary>
		public override void ParsePropertyFromString(System.String name, System.String val)
		{
			if (System.String.Compare(name, "InputChannel") == 0)
			{
				this.InputChannel = ((InputChannel)(System.Enum.Parse(typeof(InputChannel), val)));
			}
			else if (System.String.Compare(name, "InputChannelConfig") == 0)
			{
				this.InputChannelConfig = ((InputChannelConfig)(System.Enum.Parse(typeof(InputChannelConfig), val)));
			}
			else if (System.String.Compare(name, "DataFormat") == 0)
			{
				this.DataFormat = ((DataFormat)(System.Enum.Parse(typeof(DataFormat), val)));
			}
			else if (System.String.Compare(name, "DataSourceLocation") == 0)
			{
				if (val == null || val.Length == 0)
					this.DataSourceLocation = null;
				else
					this.DataSourceLocation = val;
			}
			else if (System.String.Compare(name, "DataSourceLocationType") == 0)
			{
				this.DataSourceLocationType = ((PelraRel.Physics.DataSource.LocationType)(System.Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val)));
			}
			else if (System.String.Compare(name, "DCCoupled") == 0)
			{
				this.DCCoupled = System.Boolean.Parse(val);
			}
			else if (System.String.Compare(name, "PeakRange") == 0)
			{
				this.PeakRange = System.Double.Parse(val);
			}
			else if (System.String.Compare(name, "AcquisitionTime") == 0)
			{
				this.AcquisitionTime = System.Double.Parse(val);
			}
			else if (System.String.Compare(name, "AcquisitionPoints") == 0)
			{
				this.AcquisitionPoints = System.Int32.Parse(val);
			}
			else if (System.String.Compare(name, "AmplitudeScaling") == 0)
			{
				this.AmplitudeScaling = System.Double.Parse(val);
			}
			else if (System.String.Compare(name, "ExternalImpedance") == 0)
			{
				this.ExternalImpedance = System.Double.Parse(val);
			}
        }

    }
}
