/*
 * Wraps a completion handler so that results arriving from a remoting proxy with ChunkCount -1 are
 * pulled from a shared-memory pool into a pooled buffer before the wrapped handler runs. Other
 * events go to the base shim, and a one-shot flag decides when this class itself invokes the
 * target.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.CapturePlayback;

namespace PelraRel.SAPhysics.CapturePlayback
{
	public class EventShim2 : EventShim1
	{
		/// <summary>
		/// The returned delegate is bound to CompleteEvent2Shim, so the shim object lives as long
		/// as that delegate.
		/// </summary>
		public static CompleteEventHandler Create(CompleteEventHandler target, int index = 0)
		{
			var shim = new EventShim2( target, index );
			return new CompleteEventHandler( shim.CompleteEvent2Shim );
		}

		private bool m_ReadyToSend = false;

		protected EventShim2( CompleteEventHandler completeEvent, int index = 0 )
			: base( completeEvent, index )
		{
		}

        public void CompleteEvent2Shim(object sender, object outputs)
        {
            IRemotedEventArgs remotedEventArgs = outputs as IRemotedEventArgs;

            if (RemotingServices.IsTransparentProxy(sender) && remotedEventArgs.ChunkCount == -1)
            {
                // Stays -1 when the outputs do not carry IRemotedEventArgs2.
                int serverPort = -1;
				IRemotedEventArgs2 remotedEventArgsRemoteServerHandle
					= outputs as IRemotedEventArgs2;

				if( remotedEventArgsRemoteServerHandle != null )
				{
					serverPort = remotedEventArgsRemoteServerHandle.ServerPort;
				}

				// ChunkIndex -1 selects double data and -2 selects float data; each read is
				// AcquisitionPoints * 2 values long, so 512 points read 1024 elements.
				if( remotedEventArgs.ChunkIndex == -1 )
				{
				AllocateOutputBufferDoubleIfNeeded( PhysicsResultShim1.m_OutputBuffersDouble, remotedEventArgs.AcquisitionPoints * 2, m_OutputBufferIndex );

					SharedMemoryPool_Read( PhysicsResultShim1.m_OutputBuffersDouble[ m_OutputBufferIndex ], 0, 0, remotedEventArgs.AcquisitionPoints * 2, serverPort );

				remotedEventArgs.SetRemotedDataToData( PhysicsResultShim1.m_OutputBuffersDouble[ m_OutputBufferIndex ] );
				}
				else if( remotedEventArgs.ChunkIndex == -2 )
				{
				AllocateOutputBufferFloatIfNeeded( PhysicsResultShim1.m_OutputBuffersFloat, remotedEventArgs.AcquisitionPoints * 2, m_OutputBufferIndex );

					SharedMemoryPool_Read( PhysicsResultShim1.m_OutputBuffersFloat[ m_OutputBufferIndex ], 0, 0, remotedEventArgs.AcquisitionPoints * 2, serverPort );

				remotedEventArgs.SetRemotedDataFloatToDataFloat( PhysicsResultShim1.m_OutputBuffersFloat[ m_OutputBufferIndex ] );
            }

                // Set even when ChunkIndex is neither -1 nor -2, so the target still fires without
                // any data being loaded.
                this.m_ReadyToSend = true;
            }
            else
            {
                // On this path the flag is still false, so forwarding is left to
                // CompleteEventShim.
                this.CompleteEventShim( sender, outputs );
            }

            if (this.m_ReadyToSend)
            {
                // Cleared before invoking so the next call starts unarmed.
                this.m_ReadyToSend = false;
                this.m_CompleteEvent( sender, remotedEventArgs );
            }
        }
	}
}
