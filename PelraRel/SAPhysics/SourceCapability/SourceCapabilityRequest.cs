/*
 * Holds the selected compatible source in a SourceCapabilityParameters object and forwards
 * Complete handler registration to the algorithm, keyed by the parameters' Guid and guarded by
 * m_eventLock. Unlike the CRFS self-test request, PreviewSettings runs while holding the shared
 * PhysicsRequest.m_ProcessLock, so it waits for and blocks any other code that locks it. ToString
 * writes only the SelectedSource line.
 */
using System;
using System.Threading;

using PelraRel.Physics;
using PelraRel.SAPhysics;

namespace PelraRel.SAPhysics.SourceCapability
{
	/// <summary>
	/// Concrete Spectrum Analyzer SourceCapability request class
	/// </summary>
	public class SourceCapabilityRequest : PhysicsRequest, 
		ISourceCapabilityRequest,IPhysicsRequest
	{
		#region Fields
		#endregion

		#region Luxor
		public SourceCapabilityParameters PhysicsParameters
		{
			get{return this.m_Parameters as SourceCapabilityParameters;}
		}
		public CompleteEventArgs PreviewSettings()
		{
			lock(PhysicsRequest.m_ProcessLock)
			{
				// The algorithm receives the clone rather than m_Parameters itself; the as-cast
				// gives null if the algorithm returns another args type.
				return this.m_algorithm.PreviewSettings(
                    m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as CompleteEventArgs;
			}
		}
		public bool notifyFlag;
		#endregion
		
		#region Events
		private Object m_eventLock = new Object();
		#endregion

		
		public SourceCapabilityRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			this.m_Parameters = new SourceCapabilityParameters();
			// The parameters carry the same algorithm reference that the request uses.
			this.m_Parameters.Algorithm = this.m_algorithm;
		}
		// property visible to interface
		public CompatibleSource SelectedSource
		{
			get{return PhysicsParameters.SelectedSource;}
			set{PhysicsParameters.SelectedSource = value;}
		}

		public event PelraRel.SAPhysics.SourceCapability.CompleteEventHandler Complete
		{
			add
			{
				// The algorithm is cast directly, so an algorithm without
				// ISourceCapabilityEventsAlgorithm throws InvalidCastException; the finally block
				// still releases the lock.
				Monitor.Enter(m_eventLock);
				try
				{
					((ISourceCapabilityEventsAlgorithm)this.m_algorithm).AddCompleteEventHandler(
						value, PhysicsParameters.Guid);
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
					((ISourceCapabilityEventsAlgorithm)this.m_algorithm).
						RemoveCompleteEventHandler(
						value, PhysicsParameters.Guid);
				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}
		}
		#region File Format
		/// <summary>
		/// Storage to string
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// A null source is written as the literal text "SelectedSource=null"; otherwise the
			// source's own ToString supplies the value.
			if (this.SelectedSource==null) sb.Append("SelectedSource=null" + Environment.NewLine);
			else sb.Append("SelectedSource=" + this.SelectedSource.ToString() + Environment.NewLine);
			return sb.ToString();
		}
		/// <summary>
		/// storage property to object
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
		}
		#endregion
	}
}
