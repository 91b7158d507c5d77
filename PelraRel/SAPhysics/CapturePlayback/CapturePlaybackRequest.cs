/*
 * Builds a capture-playback request whose properties all read and write one
 * CapturePlaybackParameters object held in m_Parameters, which the constructor fills with
 * defaults. PreviewSettings hands a clone of those parameters to the algorithm and returns its
 * answer as CompleteEventArgs. The Complete event registers handlers with the algorithm rather
 * than storing them here, choosing the method by which capture-playback event interfaces the
 * algorithm implements. The client event shim made in the constructor goes only to version-2
 * methods. ToString and ParsePropertyFromString write and read the same "Name=value" text form of
 * the properties.
 */
#define PLATFORM_IS_WINDOWS

using System;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using System.Threading;


using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.BBIQ;


#pragma warning disable 1591

namespace PelraRel.SAPhysics.CapturePlayback
{
	public class CapturePlaybackRequest : PhysicsRequest, ICapturePlaybackRequest4
	{
		/// <summary>
		/// Serializes the Complete event's add and remove on this request, so only one registration
		/// with the algorithm runs at a time.
		/// </summary>
		protected object m_eventLock = new object();


		#region Construction

		/// <summary>
		/// The parameters must be created first, because every property goes through
		/// PhysicsParameters, which casts m_Parameters. The client shim is created last because it
		/// needs the parameters' Guid.
		/// </summary>
		public CapturePlaybackRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			// Create parameters
			m_Parameters = new CapturePlaybackParameters();

			// Assign algorithm to parameters
			m_Parameters.Algorithm = m_algorithm;

			// Assign default values
			PhysicsParameters.CaptureID = Guid.Empty;
			// The defaults are a read operation on channel 0 with zero offset and length, float
			// data, and empty Guids for both the capture and the resource handle.
			PhysicsParameters.CaptureName = "";
			PhysicsParameters.DataFormat = DataFormatEnum.Float;
			PhysicsParameters.Operation = OperationEnum.ReadData;
			PhysicsParameters.Channel = 0;
			PhysicsParameters.Offset = 0;
			PhysicsParameters.Length = 0;
			PhysicsParameters.ResourceHandle = Guid.Empty;

			// Provide a marshalling object
			PhysicsParameters.DataMarshallingObject = new DataMarshallingObject();

			// Create client event shim
			m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
		}

		#endregion


		#region Properties


		/// <summary>
		/// Returns null if m_Parameters is not a CapturePlaybackParameters, and then every property
		/// below throws NullReferenceException.
		/// </summary>
		public CapturePlaybackParameters PhysicsParameters
		{
			get { return m_Parameters as CapturePlaybackParameters; }
		}



		/// <summary>
		/// Each property from here on keeps no state of its own and reads or writes the matching
		/// field of PhysicsParameters.
		/// </summary>
		public Guid CaptureID
		{
			get { return PhysicsParameters.CaptureID; }
			set { PhysicsParameters.CaptureID = value; }
		}


		public string CaptureName
		{
			get { return PhysicsParameters.CaptureName; }
			set { PhysicsParameters.CaptureName = value; }
		}


		public DataFormatEnum DataFormat
		{
			get { return PhysicsParameters.DataFormat; }
			set { PhysicsParameters.DataFormat = value; }
		}


		public OperationEnum Operation
		{
			get { return PhysicsParameters.Operation; }
			set { PhysicsParameters.Operation = value; }
		}


		public int Channel
		{
			get { return PhysicsParameters.Channel; }
			set { PhysicsParameters.Channel = value; }
		}


		public long Offset
		{
			get { return PhysicsParameters.Offset; }
			set { PhysicsParameters.Offset = value; }
		}


		public long Length
		{
			get { return PhysicsParameters.Length; }
			set { PhysicsParameters.Length = value; }
		}


		public Guid ResourceHandle
		{
			get { return PhysicsParameters.ResourceHandle; }
			set { PhysicsParameters.ResourceHandle = value; }
		}


		public DataMarshallingObject DataMarshallingObject
		{
			get { return PhysicsParameters.DataMarshallingObject; }
			set { PhysicsParameters.DataMarshallingObject = value; }
		}


		public bool UsePortInSharedMemoryMap
		{
			get { return PhysicsParameters.UsePortInSharedMemoryMap; }
			set { PhysicsParameters.UsePortInSharedMemoryMap = value; }
		}

		#endregion    Properties



		/// <summary>
		/// Preview settings without actually starting the algorithm
		/// </summary>
		public CompleteEventArgs PreviewSettings()
		{
            // A version-2 algorithm also receives the client shim, while any other algorithm gets
            // only the cloned parameters. Either answer passes through an as cast, so a result of
            // another type comes back as null.
            if (m_algorithm is ICapturePlaybackEventsAlgorithm2)
            {
                var algo = m_algorithm as ICapturePlaybackEventsAlgorithm2;
                return algo.PreviewSettings(m_Parameters.Clone() as PhysicsParameters, m_CompleteEventClient) as CompleteEventArgs;
            }
            else
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
		}





		#region Events

		/// <summary>
		/// Handle complete event
		/// </summary>
		public event CompleteEventHandler Complete
		{
			// The version-2 check runs only inside the version-1 check. An algorithm with both
			// interfaces registers the handler with the client shim, and one with only the first
			// interface keys it by the parameters' Guid. With neither interface, the handler is
			// not registered and no error is raised.
			add
			{
				// Monitor.Exit is in a finally block, so the lock is released even if handler
				// registration throws.
				Monitor.Enter(m_eventLock);
				try
				{

                    ICapturePlaybackEventsAlgorithm capturePlaybackEventsAlgorithm = m_algorithm as ICapturePlaybackEventsAlgorithm;
					if (capturePlaybackEventsAlgorithm != null)
					{
                        ICapturePlaybackEventsAlgorithm2 capturePlaybackEventsAlgorithm2 = capturePlaybackEventsAlgorithm as ICapturePlaybackEventsAlgorithm2;
                        if (capturePlaybackEventsAlgorithm2 != null)
                        {
                            capturePlaybackEventsAlgorithm2.AddCompleteEventHandler(value, m_CompleteEventClient);
                        }
                        else
                        {
                            capturePlaybackEventsAlgorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                        }
					}

				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}

			// Removal always uses the Guid-keyed method of ICapturePlaybackEventsAlgorithm,
			// whichever method registration used.
			remove
			{
				Monitor.Enter(m_eventLock);
				try
				{

                    ICapturePlaybackEventsAlgorithm capturePlaybackEventsAlgorithm = m_algorithm as ICapturePlaybackEventsAlgorithm;
					if (capturePlaybackEventsAlgorithm != null)
					{
                        capturePlaybackEventsAlgorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}

				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}
		}

		#endregion    Events







		#region Class Overrides

		/// <summary>
		/// Emits one "Name=value" line per property, using the names ParsePropertyFromString
		/// accepts. For example, the defaults give "Channel=0", and a null CaptureName gives
		/// "CaptureName=" with nothing after it.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.AppendLine("CaptureID=" + CaptureID.ToString());
			if (CaptureName == null)
			{
				sb.AppendLine("CaptureName=");
			}
			else
			{
				sb.AppendLine("CaptureName=" + CaptureName);
			}
			sb.AppendLine("DataFormat=" + DataFormat.ToString());
			sb.AppendLine("Operation=" + Operation.ToString());
			sb.AppendLine("Channel=" + Channel.ToString());
			sb.AppendLine("Offset=" + Offset.ToString());
			sb.AppendLine("Length=" + Length.ToString());
			sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
			sb.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap.ToString());

			return sb.ToString();
		}

		/// <summary>
		/// Sets one property from a name and its text value. Names compare case-sensitively, so
		/// "channel" is not matched and is passed to the base class. Errors from the Guid
		/// constructor, Enum.Parse or the numeric Parse calls propagate to the caller. For example,
		/// ("Offset", "1024") sets Offset to 1024.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if (String.Compare(name, "CaptureID") == 0)
			{
				CaptureID = new Guid(val);
			}
			else if (String.Compare(name, "CaptureName") == 0)
			{
				// An empty value maps to null, so the "CaptureName=" line that ToString writes for
				// a null name restores null.
				if (val == null || val.Length == 0)
				{
					CaptureName = null;
				}
				else
				{
					CaptureName = val;
				}
			}
			else if (String.Compare(name, "DataFormat") == 0)
			{
				DataFormat = (DataFormatEnum)Enum.Parse(typeof(DataFormatEnum), val);
			}
			else if (String.Compare(name, "Operation") == 0)
			{
				Operation = (OperationEnum)Enum.Parse(typeof(OperationEnum), val);
			}
			else if (String.Compare(name, "Channel") == 0)
			{
				Channel = Int32.Parse(val);
			}
			else if (String.Compare(name, "Offset") == 0)
			{
				Offset = Int64.Parse(val);
			}
			else if (String.Compare(name, "Length") == 0)
			{
				Length = Int64.Parse(val);
			}
			else if (String.Compare(name, "ResourceHandle") == 0)
			{
				ResourceHandle = new Guid(val);
			}
			else if (String.Compare(name, "UsePortInSharedMemoryMap") == 0)
			{
				UsePortInSharedMemoryMap = Boolean.Parse(val);
			}
			else
			{
				// Pass onwards
				base.ParsePropertyFromString(name, val);
			}
		}
        public bool notifyFlag = false;
		#endregion
	}
}
