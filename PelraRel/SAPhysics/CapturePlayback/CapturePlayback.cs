/*
 * Capture holds one capture's per-channel settings and serializes them under fixed "Capture+"
 * keys, and its typed constructors fill the int and long forms of acquisition points and offsets
 * from whichever form is given. EventShim1 wraps a CompleteEventHandler. Before calling that
 * handler, it rebuilds result data that a transparent-proxy sender delivers whole or in chunks, or
 * that arrives through the shared memory pool. The data goes into static output buffers inherited
 * from PhysicsResultShim1, chosen by an index. The enum, delegate and interfaces are the types
 * these two classes exchange.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using PelraRel.Physics;
namespace PelraRel.SAPhysics.CapturePlayback
{
	/// <summary>
	/// Serialization is custom so the two 64-bit arrays can be optional when reading: a stream that
	/// lacks them still loads, with both left null.
	/// </summary>
	[Serializable]
	public class Capture : ISerializable
	{
		/// <summary>
		/// The int and long pairs are kept in step only by the typed constructors; the property
		/// setters write one field and leave its counterpart unchanged.
		/// </summary>
		private int[] m_AcquisitionPoints;
		private int[] m_Offset;
		private long[] m_AcquisitionPoints64;
		private long[] m_Offset64;
		private double[] m_GainCompensation;
		private bool[] m_EnabledChannels;
		private CapturePlaybackDataSourceEnum m_DataSource;
		private Guid m_CaptureID;
		private string m_CaptureName;
		private Guid m_ResourceHandle;
		public int[] AcquisitionPoints
		{
			get 
			{ 
				return m_AcquisitionPoints;  
			}
			set 
			{ 
				m_AcquisitionPoints = value;  
			}
		}
		public int[] Offset
		{
			get 
			{ 
				return m_Offset; 
			}
			set 
			{
				m_Offset = value; 
			}
		}
		public long[] AcquisitionPoints64
		{
			get
			{
				return this.m_AcquisitionPoints64;
			}
			set
			{
				this.m_AcquisitionPoints64 = value;
			}
		}
		public long[] Offset64
		{
			get
			{
				return this.m_Offset64;
			}
			set
			{
				this.m_Offset64 = value;
			}
		}
		public double[] GainCompensation
		{
			get 
			{ 
				return m_GainCompensation;  
			}
			set 
			{
				m_GainCompensation = value;  
			}
		}
		public bool[] EnabledChannels
		{
			get 
			{ 
				return m_EnabledChannels; 
			}
			set 
			{ 
				m_EnabledChannels = value; 
			}
		}
		public CapturePlaybackDataSourceEnum DataSource
		{
			get 
			{
				return m_DataSource;  
			}
			set 
			{
				m_DataSource = value;  
			}
		}
		public Guid CaptureID
		{
			get 
			{
				return m_CaptureID;  
			}
			set 
			{
				m_CaptureID = value;  
			}
		}
		public string CaptureName
		{
			get 
			{ 
				return m_CaptureName;  
			}
			set 
			{ 
				m_CaptureName = value; 
			}
		}
		public Guid ResourceHandle
		{
			get 
			{ 
				return m_ResourceHandle; 
			}
			set 
			{ 
				m_ResourceHandle = value; 
			}
		}
		// Constructor
		public Capture(int[] acquisitionPoints, int[] offset, double[] gainCompensation, bool[] enabledChannels, 
			CapturePlaybackDataSourceEnum dataSource, Guid captureID, string captureName, Guid resourceHandle)
		{

			// The setters run first so that PopulateLongArray reads the stored fields;
			// acquisitionPoints and offset must be non-null, because PopulateLongArray reads their
			// Length.
			AcquisitionPoints = acquisitionPoints;
			Offset = offset;
			GainCompensation = gainCompensation;
			EnabledChannels = enabledChannels;
			DataSource = dataSource;
			CaptureID = captureID;
			CaptureName = captureName;
			ResourceHandle = resourceHandle;
			// Passed by ref so the helper can replace the null 64-bit field with a new array of
			// the same length.
			PopulateLongArray(ref this.m_AcquisitionPoints64, this.m_AcquisitionPoints);
			PopulateLongArray(ref this.m_Offset64, this.m_Offset);
		}
		public Capture(long[] acquisitionPoints, long[] offset, double[] gainCompensation, bool[] enabledChannels, CapturePlaybackDataSourceEnum dataSource, Guid captureID, string captureName, Guid resourceHandle)
		{
			
			this.AcquisitionPoints64 = acquisitionPoints;
			this.Offset64 = offset;
			this.GainCompensation = gainCompensation;
			this.EnabledChannels = enabledChannels;
			this.DataSource = dataSource;
			this.CaptureID = captureID;
			this.CaptureName = captureName;
			this.ResourceHandle = resourceHandle;
			// Narrowing clamps large values: 3,000,000,000 becomes int.MaxValue (2,147,483,647),
			// so the int view never exceeds the long one for positive inputs.
			PopulateIntArray(ref this.m_AcquisitionPoints, this.m_AcquisitionPoints64);
			PopulateIntArray(ref this.m_Offset, this.m_Offset64);
		}
		/// <summary>
		/// Leaves every array null and the Guids empty; callers must set the properties they need.
		/// </summary>
		public Capture()
		{

		}
		/// <summary>
		/// Reads the eight original keys unconditionally; a missing one among them makes GetValue
		/// throw, and construction fails.
		/// </summary>
		public Capture(SerializationInfo info, StreamingContext context)
		{
			this.m_AcquisitionPoints = (int[])info.GetValue("Capture+m_AcquisitionPoints", typeof(int[]));
			this.m_Offset = (int[])info.GetValue("Capture+m_Offset", typeof(int[]));
			this.m_GainCompensation = (double[])info.GetValue("Capture+m_GainCompensation", typeof(double[]));
			this.m_EnabledChannels = (bool[])info.GetValue("Capture+m_EnabledChannels", typeof(bool[]));
			this.m_DataSource = (CapturePlaybackDataSourceEnum)info.GetValue("Capture+m_DataSource", typeof(CapturePlaybackDataSourceEnum));
			this.m_CaptureID = (Guid)info.GetValue("Capture+m_CaptureID", typeof(Guid));
			this.m_CaptureName = (string)info.GetValue("Capture+m_CaptureName", typeof(string));
			this.m_ResourceHandle = (Guid)info.GetValue("Capture+m_ResourceHandle", typeof(Guid));
			// The 64-bit keys may be absent, so their lookup failure is caught and both arrays
			// become null rather than being rebuilt from the int arrays.
			try
			{
				this.m_AcquisitionPoints64 = (long[])info.GetValue("Capture+m_AcquisitionPoints64", typeof(long[]));
				this.m_Offset64 = (long[])info.GetValue("Capture+m_Offset64", typeof(long[]));
			}
			catch
			{
				this.m_AcquisitionPoints64 = null;
				this.m_Offset64 = null;
			}
		}
		/// <summary>
		/// Writes all ten values, including null 64-bit arrays, so the deserialization constructor
		/// normally finds every key.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Capture+m_AcquisitionPoints", this.m_AcquisitionPoints);
			info.AddValue("Capture+m_Offset", this.m_Offset);
			info.AddValue("Capture+m_GainCompensation", this.m_GainCompensation);
			info.AddValue("Capture+m_EnabledChannels", this.m_EnabledChannels);
			info.AddValue("Capture+m_DataSource", this.m_DataSource);
			info.AddValue("Capture+m_CaptureID", this.m_CaptureID);
			info.AddValue("Capture+m_CaptureName", this.m_CaptureName);
			info.AddValue("Capture+m_ResourceHandle", this.m_ResourceHandle);
			info.AddValue("Capture+m_AcquisitionPoints64", this.m_AcquisitionPoints64);
			info.AddValue("Capture+m_Offset64", this.m_Offset64);
		}
		/// <summary>
		/// Reuses intArray when its length already matches; otherwise it allocates a new one, so
		/// values beyond the source length are never kept.
		/// </summary>
		private void PopulateIntArray(ref int[] intArray, long[] longArray)
		{
			int length = longArray.Length;
			if (intArray == null || !(intArray.Length == length))
			{
				intArray = new int[length];
			}
			for (int i = 0; i < length; i++)
			{
				// A value equal to int.MaxValue takes the else branch, which yields the same
				// number.
				if (longArray[i] < int.MaxValue)
				{
					intArray[i] = (int)longArray[i];
				}
				else
				{
					intArray[i] = int.MaxValue;
				}
			}
		}
		private void PopulateLongArray(ref long[] longArray, int[] intArray)
		{
			int length = intArray.Length;
			if (longArray == null || !(longArray.Length == length))
			{
				longArray = new long[length];
			}
			for (int i = 0; i < length; i++)
			{
				longArray[i] = intArray[i];
			}
		}
	}
	public interface ICapturePlaybackEventsAlgorithm
	{
		void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
		void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
	}
	public enum CapturePlaybackDataSourceEnum
	{
		BBIQ_DIF,
		Toronado2_DIF,
		WideBand_DIF,
		WideBand_RAID,
		WideBand_RTSA,
		AuxWideBand_DIF,
		ExternalWideBand
	}
	public delegate void CompleteEventHandler(object sender, object outputs);
	public interface IRemotedEventArgs
	{
		double[] RemotedData { get; }
		float[] RemotedDataFloat { get; }
		int AcquisitionPoints { get; }
		int ChunkCount { get; }
		int ChunkIndex { get; }
		void SetRemotedData(double[] arg);
		void SetRemotedDataFloat(float[] arg);
		void SetAcquisitionPoints(int arg);
		void SetChunkCount(int arg);
		void SetChunkIndex(int arg);
		[MethodImplementation("SetData(arg);")]
		void SetRemotedDataToData(double[] arg);
		[MethodImplementation("SetDataFloat(arg);")]
		void SetRemotedDataFloatToDataFloat(float[] arg);
	}
	/// <summary>
	/// Create is the way in, because the constructors are protected; each call makes a fresh shim,
	/// so each returned delegate has its own chunk cursors and buffer index.
	/// </summary>
	public class EventShim1 : PhysicsResultShim1
	{
		/// <summary>
		/// This flag is thread-static, so each thread sees its own copy. It is reset
		/// before invoking so the next event starts cleared.
		/// </summary>
		[ThreadStatic]
		private static bool m_ReadyToSend;
		/// <summary>
		/// The wrapped handler, called with the original sender and outputs once the data is
		/// complete.
		/// </summary>
		protected CompleteEventHandler m_CompleteEvent;
		/// <summary>
		/// Selects a slot in the static output buffer arrays; shims created with the same index
		/// write to the same buffer.
		/// </summary>
		protected int m_OutputBufferIndex;
		// Chunking
		private int m_DestinationIndex;
		private int m_DestinationIndexFloat;
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			EventShim1 shim = new EventShim1(target);
			return new CompleteEventHandler(shim.CompleteEventShim);
		}
		public static CompleteEventHandler Create(CompleteEventHandler target, int index)
		{
			EventShim1 shim = new EventShim1(target, index);
			return new CompleteEventHandler(shim.CompleteEventShim);
		}
		protected EventShim1(CompleteEventHandler completeEvent)
		{
			this.m_CompleteEvent += completeEvent;
		}
		protected EventShim1(CompleteEventHandler completeEvent, int index)
		{
			this.m_CompleteEvent += completeEvent;
			this.m_OutputBufferIndex = index;
		}
		public void CompleteEventShim(object sender, object outputs)
		{
			IRemotedEventArgs remotedEventArgs = outputs as IRemotedEventArgs;
			// Only proxied senders carry RemotedData or RemotedDataFloat needing reassembly; a
			// local sender skips both of the first two branches.
			bool isRemote = System.Runtime.Remoting.RemotingServices.IsTransparentProxy(sender);
			if (isRemote && remotedEventArgs.RemotedData != null)
			{
				// The buffer holds AcquisitionPoints * 2 values, for example 2,000 doubles for
				// 1,000 points, matching the copy length used on the last chunk.
				base.AllocateOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, remotedEventArgs.AcquisitionPoints * 2, this.m_OutputBufferIndex);
				// With more than one chunk, the handler fires only after the final chunk; earlier
				// calls just copy data and return without forwarding.
				if (remotedEventArgs.ChunkCount > 1)
				{
					this.ChunkDoubles(sender, remotedEventArgs);
				}
				else
				{
					remotedEventArgs.SetRemotedDataToData(remotedEventArgs.RemotedData);
					EventShim1.m_ReadyToSend = true;
				}
			}
			else if (isRemote && remotedEventArgs.RemotedDataFloat != null)
			{
				base.AllocateOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, remotedEventArgs.AcquisitionPoints * 2, this.m_OutputBufferIndex);
				if (remotedEventArgs.ChunkCount > 1)
				{
					this.ChunkFloats(sender, remotedEventArgs);
				}
				else
				{
					remotedEventArgs.SetRemotedDataFloatToDataFloat(remotedEventArgs.RemotedDataFloat);
					EventShim1.m_ReadyToSend = true;
				}
			}
			else if (remotedEventArgs.ChunkCount == -1)
			{
				// get data from SharedMemoryPool and copy into our remote event args
				if (remotedEventArgs.ChunkIndex == -1)
				{
					base.AllocateOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, remotedEventArgs.AcquisitionPoints * 2, this.m_OutputBufferIndex);
					base.SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersDouble[this.m_OutputBufferIndex], 0, 0, remotedEventArgs.AcquisitionPoints * 2);
					remotedEventArgs.SetRemotedDataToData(PhysicsResultShim1.m_OutputBuffersDouble[this.m_OutputBufferIndex]);
				}
				else if (remotedEventArgs.ChunkIndex == -2)
				{
					base.AllocateOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, remotedEventArgs.AcquisitionPoints * 2, this.m_OutputBufferIndex);
					base.SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersFloat[this.m_OutputBufferIndex], 0, 0, remotedEventArgs.AcquisitionPoints * 2);
					remotedEventArgs.SetRemotedDataFloatToDataFloat(PhysicsResultShim1.m_OutputBuffersFloat[this.m_OutputBufferIndex]);
				}
				EventShim1.m_ReadyToSend = true;
			}
			else
			{
				EventShim1.m_ReadyToSend = true;
			}
			// Intermediate chunks leave the flag false, so the wrapped handler is skipped for
			// them.
			if (EventShim1.m_ReadyToSend)
			{
				EventShim1.m_ReadyToSend = false;
				this.m_CompleteEvent(sender, outputs);
			}
		}
		private void ChunkDoubles(object sender, IRemotedEventArgs eventArgs)
		{
			// Chunk 0 restarts the cursor, so a sequence that begins again overwrites the buffer
			// from its start.
			if (eventArgs.ChunkIndex == 0)
			{
				this.m_DestinationIndex = 0;
			}
			if (eventArgs.ChunkIndex == eventArgs.ChunkCount - 1)
			{
				// The last chunk fills only the remainder. With 500 points (1,000 doubles) and
				// 400-value chunks, the cursor is 800 after chunks 0 and 1, so 200 values are
				// copied from the start of the last chunk.
				int length = eventArgs.AcquisitionPoints * 2 - this.m_DestinationIndex;
				Array.Copy(eventArgs.RemotedData, 0, PhysicsResultShim1.m_OutputBuffersDouble[this.m_OutputBufferIndex], this.m_DestinationIndex, length);
				// The args are pointed at the shared output buffer itself, not a copy.
				eventArgs.SetRemotedDataToData(PhysicsResultShim1.m_OutputBuffersDouble[this.m_OutputBufferIndex]);
				EventShim1.m_ReadyToSend = true;
			}
			else
			{
				// Non-final chunks are copied whole, and their length advances the cursor.
				Array.Copy(eventArgs.RemotedData, 0, PhysicsResultShim1.m_OutputBuffersDouble[this.m_OutputBufferIndex], this.m_DestinationIndex, eventArgs.RemotedData.Length);
				this.m_DestinationIndex += eventArgs.RemotedData.Length;
			}
		}
		private void ChunkFloats(object sender, IRemotedEventArgs eventArgs)
		{
			// The float path mirrors ChunkDoubles but keeps its own cursor, so double and float
			// sequences do not disturb each other's positions.
			if (eventArgs.ChunkIndex == 0)
			{
				this.m_DestinationIndexFloat = 0;
			}
			if (eventArgs.ChunkIndex == eventArgs.ChunkCount - 1)
			{
				// The remainder is computed in floats, following the same AcquisitionPoints * 2
				// total as the double path.
				int length = eventArgs.AcquisitionPoints * 2 - this.m_DestinationIndexFloat;
				Array.Copy(eventArgs.RemotedDataFloat, 0, PhysicsResultShim1.m_OutputBuffersFloat[this.m_OutputBufferIndex], this.m_DestinationIndexFloat, length);
				eventArgs.SetRemotedDataFloatToDataFloat(PhysicsResultShim1.m_OutputBuffersFloat[this.m_OutputBufferIndex]);
				EventShim1.m_ReadyToSend = true;
			}
			else
			{
				Array.Copy(eventArgs.RemotedDataFloat, 0, PhysicsResultShim1.m_OutputBuffersFloat[this.m_OutputBufferIndex], this.m_DestinationIndexFloat, eventArgs.RemotedDataFloat.Length);
				this.m_DestinationIndexFloat += eventArgs.RemotedDataFloat.Length;
			}
		}
	}
}
