/*
 * Event shim whose shared-memory hook reads completed results into pooled double or float buffers
 * chosen by chunk index. It uses a server port taken from the event args when they provide one.
 * Create binds the delegate to the inherited CompleteEventShim.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.IQPairs
{
	public class EventShim2 : EventShim1
	{
		public static CompleteEventHandler Create(CompleteEventHandler target, int index = 0)
		{
			var shim = new EventShim2( target, index );
			return new CompleteEventHandler( shim.CompleteEventShim );
		}

		protected EventShim2( CompleteEventHandler completeEvent, int index = 0 )
			: base( completeEvent, index )
		{
		}

		/// <summary>
		/// Reads into the slot at m_OutputBufferIndex of the static buffer arrays held by
		/// PhysicsResultShim1.
		/// </summary>
		protected override void RetrieveFromSharedMemory( ICompleteEventArgs eventArgs )
		{
			// The default of -1 is kept when eventArgs does not implement IRemoteEventArgs1.
			Int32 serverPort = -1;
			IRemoteEventArgs1 eventArgsRemoteServerHandle
				= eventArgs as IRemoteEventArgs1;

			if( eventArgsRemoteServerHandle != null )
			{
				serverPort = eventArgsRemoteServerHandle.ServerPort;
			}

			// -1 reads doubles and -2 reads floats, each AcquisitionPoints * 2 long; any other
			// index loads nothing.
			if( eventArgs.ChunkIndex == -1 )
			{
				AllocateOutputBufferDoubleIfNeeded( PhysicsResultShim1.m_OutputBuffersDouble, eventArgs.AcquisitionPoints * 2, m_OutputBufferIndex );

				SharedMemoryPool_Read( PhysicsResultShim1.m_OutputBuffersDouble[ m_OutputBufferIndex ], 0, 0, eventArgs.AcquisitionPoints * 2, serverPort );

				eventArgs.setData( PhysicsResultShim1.m_OutputBuffersDouble[ m_OutputBufferIndex ] );
			}
			else if( eventArgs.ChunkIndex == -2 )
			{
				AllocateOutputBufferFloatIfNeeded( PhysicsResultShim1.m_OutputBuffersFloat, eventArgs.AcquisitionPoints * 2, m_OutputBufferIndex );

				SharedMemoryPool_Read( PhysicsResultShim1.m_OutputBuffersFloat[ m_OutputBufferIndex ], 0, 0, eventArgs.AcquisitionPoints * 2, serverPort );

				eventArgs.setDataFloat( PhysicsResultShim1.m_OutputBuffersFloat[ m_OutputBufferIndex ] );
			}
		}
	}
}
