/*
 * Holds a set of result arrays (double and float sample data for two channels, sample rates,
 * trigger times, over-range and overload flags, chunk indexes and counts, a data format and
 * bit-packing flags) and supports .NET binary serialization. A producer fills the object piece by
 * piece through the Set methods, and consumers read it through the getters or through the
 * ICompleteEventArgs1 and ICompleteEventArgs2 views, which point back at this same object.
 * GetObjectData writes every field under a "CompleteEventArgs+" key, and the serialization
 * constructor reads the same keys back, so the two lists must be kept in step. Only the
 * bit-packing entry is optional on reading, and when it cannot be read the version-2 view is left
 * null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


using PelraRel.Physics;

namespace PelraRel.SAPhysics.BBIQ
{
	[Serializable()]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs2, ISerializable
	{
		#region Construction

		/// <summary>
		/// Both interface views start as this object, and every field stays unset until its Set
		/// method is called.
		/// </summary>
		public CompleteEventArgs()
		{
			m_CompleteEventArgs1 = this;
			m_CompleteEventArgs2 = this;
		}

		/// <summary>
		/// The formatter calls this during deserialization, and the base class restores its own
		/// state first. Each GetValue uses the exact key written in GetObjectData, and a missing
		/// key for any field before the guarded block throws, which ends deserialization.
		/// </summary>
		public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_CompleteEventArgs1 = this;
			m_AcquisitionPoints = (int[])info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int[]));

			m_ReceiverDataChA = (double[])info.GetValue("CompleteEventArgs+m_ReceiverDataChA", typeof(double[]));
			m_ReceiverDataChB = (double[])info.GetValue("CompleteEventArgs+m_ReceiverDataChB", typeof(double[]));
			m_SampleRate = (double[])info.GetValue("CompleteEventArgs+m_SampleRate", typeof(double[]));
			m_TriggerInterpolatorTime = (double[])info.GetValue("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double[]));

			m_ADCOverRange = (bool[])info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool[]));
			m_InputOverload = (bool[])info.GetValue("CompleteEventArgs+m_InputOverload", typeof(bool[]));

			m_ChunkIndex = (int[])info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int[]));
			m_ChunkCount = (int[])info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int[]));

			m_DataFormat = (DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(DataFormat));
			m_ReceiverDataChAFloat = (float[])info.GetValue("CompleteEventArgs+m_ReceiverDataChAFloat", typeof(float[]));
			m_ReceiverDataChBFloat = (float[])info.GetValue("CompleteEventArgs+m_ReceiverDataChBFloat", typeof(float[]));
            // The bit-packing entry is read last and guarded. If reading it fails for any reason,
            // such as a stream with no such entry, CompleteEventArgs2 becomes null, so callers
            // that check it for null can tell the bit-packing data is absent.
            try
            {
                m_BitPacking32Bits = (bool[])info.GetValue("CompleteEventArgs+m_BitPacking32Bits", typeof(bool[]));
                m_CompleteEventArgs2 = this;
            }
            catch
            {
                m_CompleteEventArgs2 = null;
                m_BitPacking32Bits = null;
            }
		}

		/// <summary>
		/// Writes the base state first and then every field under the keys the serialization
		/// constructor reads. A null array is stored as null and reads back as null.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);

			info.AddValue("CompleteEventArgs+m_ReceiverDataChA", m_ReceiverDataChA);
			info.AddValue("CompleteEventArgs+m_ReceiverDataChB", m_ReceiverDataChB);
			info.AddValue("CompleteEventArgs+m_SampleRate", m_SampleRate);
			info.AddValue("CompleteEventArgs+m_TriggerInterpolatorTime", m_TriggerInterpolatorTime);

			info.AddValue("CompleteEventArgs+m_ADCOverRange", m_ADCOverRange);
			info.AddValue("CompleteEventArgs+m_InputOverload", m_InputOverload);

			info.AddValue("CompleteEventArgs+m_ChunkIndex", m_ChunkIndex);
			info.AddValue("CompleteEventArgs+m_ChunkCount", m_ChunkCount);

			info.AddValue("CompleteEventArgs+m_DataFormat", m_DataFormat);
			info.AddValue("CompleteEventArgs+m_ReceiverDataChAFloat", m_ReceiverDataChAFloat);
			info.AddValue("CompleteEventArgs+m_ReceiverDataChBFloat", m_ReceiverDataChBFloat);
            // This entry is written even when it is null, so a round trip through this class
            // leaves CompleteEventArgs2 pointing at the object.
            info.AddValue("CompleteEventArgs+m_BitPacking32Bits", m_BitPacking32Bits);
		}
		#endregion


		#region ICompleteEventArgs Interface



		/// <summary>
		/// The CompleteEventArgs object which matches this
		/// interface version.
		/// </summary>
		private ICompleteEventArgs1 m_CompleteEventArgs1;

		/// <summary>
		/// This is never null, because both constructors set it to this.
		/// </summary>
		public ICompleteEventArgs1 CompleteEventArgs1
		{
			get { return m_CompleteEventArgs1; }
		}



		/// <summary>
		/// The CompleteEventArgs object which matches this
		/// interface version.
		/// </summary>
		private ICompleteEventArgs2 m_CompleteEventArgs2;

		/// <summary>
		/// This is null only after deserializing data whose bit-packing entry could not be read.
		/// Otherwise it is this object.
		/// </summary>
		public ICompleteEventArgs2 CompleteEventArgs2
		{
			get { return m_CompleteEventArgs2; }
		}



		private int[] m_AcquisitionPoints;
		private double[] m_ReceiverDataChA;
		private double[] m_ReceiverDataChB;
		private double[] m_SampleRate;
		private double[] m_TriggerInterpolatorTime;
		private bool[] m_ADCOverRange;
		private bool[] m_InputOverload;
		private int[] m_ChunkIndex;
		private int[] m_ChunkCount;
		private DataFormat m_DataFormat;
		private float[] m_ReceiverDataChAFloat;
		private float[] m_ReceiverDataChBFloat;
        private bool[] m_BitPacking32Bits;

		/// <summary>
		/// Getters return the stored array itself, so element changes a caller makes show up in
		/// this object.
		/// </summary>
		public int[] AcquisitionPoints
		{
			get { return m_AcquisitionPoints; }
		}
		public double[] ReceiverDataChA
		{
			get { return m_ReceiverDataChA; }
		}
		public double[] ReceiverDataChB
		{
			get { return m_ReceiverDataChB; }
		}
		public double[] SampleRate
		{
			get { return m_SampleRate; }
		}
		public double[] TriggerInterpolatorTime
		{
			get { return m_TriggerInterpolatorTime; }
		}
		public bool[] ADCOverRange
		{
			get { return m_ADCOverRange; }
		}
		public bool[] InputOverload
		{
			get { return m_InputOverload; }
		}
		public int[] ChunkIndex
		{
			get { return m_ChunkIndex; }
		}
		public int[] ChunkCount
		{
			get { return m_ChunkCount; }
		}
		public DataFormat DataFormat
		{
			get { return m_DataFormat; }
		}
		public float[] ReceiverDataChAFloat
		{
			get { return m_ReceiverDataChAFloat; }
		}
		public float[] ReceiverDataChBFloat
		{
			get { return m_ReceiverDataChBFloat; }
		}
		public bool[] BitPacking32Bits
		{
			get { return m_BitPacking32Bits; }
		}


		/// <summary>
		/// Set methods store the given reference unchanged, with no copy and no check, and null is
		/// accepted.
		/// </summary>
		public void SetAcquisitionPoints(int[] arg)
		{
			m_AcquisitionPoints = arg;
		}
		public void SetReceiverDataChA(double[] arg)
		{
			m_ReceiverDataChA = arg;
		}
		public void SetReceiverDataChB(double[] arg)
		{
			m_ReceiverDataChB = arg;
		}
		public void SetSampleRate(double[] arg)
		{
			m_SampleRate = arg;
		}
		public void SetTriggerInterpolatorTime(double[] arg)
		{
			m_TriggerInterpolatorTime = arg;
		}
		public void SetADCOverRange(bool[] arg)
		{
			m_ADCOverRange = arg;
		}
		public void SetInputOverload(bool[] arg)
		{
			m_InputOverload = arg;
		}
		public void SetChunkIndex(int[] arg)
		{
			m_ChunkIndex = arg;
		}
		public void SetChunkCount(int[] arg)
		{
			m_ChunkCount = arg;
		}
		public void SetDataFormat(DataFormat arg)
		{
			m_DataFormat = arg;
		}
		public void SetReceiverDataChAFloat(float[] arg)
		{
			m_ReceiverDataChAFloat = arg;
		}
		public void SetReceiverDataChBFloat(float[] arg)
		{
			m_ReceiverDataChBFloat = arg;
		}
		public void SetBitPacking32Bits(bool[] arg)
		{
			m_BitPacking32Bits = arg;
		}

		#endregion    ICompleteEventArgs Interface
	}
}
