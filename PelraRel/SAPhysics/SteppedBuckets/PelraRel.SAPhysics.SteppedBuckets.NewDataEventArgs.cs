/*
 * Event arguments that hold the data of a sweep: three double and three float arrays, bucket
 * counts, timing values, flags and a sweep Guid, each set through a Set method and read through a
 * property. The fields fall into three groups, one per interface. Each group is restored from a
 * SerializationInfo in its own try block. A group whose keys are missing leaves its self-reference
 * property null instead of failing the whole object, so readers check NewDataEventArgs01,
 * NewDataEventArgs1 or NewDataEventArgs2 before using that group's values.
 */
using System; 
using System.Runtime.Serialization;
using PelraRel.Physics;





namespace PelraRel.SAPhysics.SteppedBuckets
{
	[Serializable()]
	public class NewDataEventArgs : PhysicsResultEventArgs, INewDataEventArgs2, INewDataEventArgs1, INewDataEventArgs, ISerializable
	{
	    /// <summary>
	    /// Each of these holds the object itself while its group is valid. One becomes null only
	    /// when the deserializing constructor fails to read that group's keys.
	    /// </summary>
	    private INewDataEventArgs m_NewDataEventArgs01;
	    private INewDataEventArgs1 m_NewDataEventArgs1;
	    private INewDataEventArgs2 m_NewDataEventArgs2;






		private double m_EquivalentSweepTime;
		/// <summary>
		/// Arrays are stored and returned by reference. A caller that changes an array after
		/// passing it to a Set method, or after reading it through a property, changes what this
		/// object holds.
		/// </summary>
		private double[] m_Data1;
		private double[] m_Data2;
		private double[] m_Data3;
		private float[] m_Data1Float;
		private float[] m_Data2Float;
		private float[] m_Data3Float;
		private int m_NumberOfBuckets;
		private bool m_ADCOverRange;
		private System.Guid m_SweepIdentifier;
		private double m_MaximumSweepRateInHzPerSec;
		private bool m_NoiseFactorBucketsReturned;
		private float[] m_NoiseFactorBuckets;

		private int m_NumberOfBackgroundBuckets;
		private double m_EstimatedTotalSweepTime;
		private bool m_MultiSegmentSweep;
		private bool m_SoftwarePreselected;
		
		private double m_MaxCaptureTime;
		private double m_MinCaptureTime;
		
		
		public INewDataEventArgs NewDataEventArgs01 { get { return m_NewDataEventArgs01; } }
		public INewDataEventArgs1 NewDataEventArgs1 { get { return m_NewDataEventArgs1; } }
		public INewDataEventArgs2 NewDataEventArgs2 { get { return m_NewDataEventArgs2; } }
		
		public double EquivalentSweepTime { get{ return m_EquivalentSweepTime; } }
		public void SetEquivalentSweepTime(double arg) { m_EquivalentSweepTime = arg; }
		
		public double[] Data1 { get{ return m_Data1; } }
		public void SetData1(double[] arg) { m_Data1 = arg; }
		
		public double[] Data2 { get{ return m_Data2; } }
		public void SetData2(double[] arg) { m_Data2 = arg; }
		
		public double[] Data3 { get{ return m_Data3; } }
		public void SetData3(double[] arg) { m_Data3 = arg; }
		
		public float[] Data1Float { get{ return m_Data1Float; } }
		public void SetData1Float(float[] arg) { m_Data1Float = arg; }
		
		public float[] Data2Float { get{ return m_Data2Float; } }
		public void SetData2Float(float[] arg) { m_Data2Float = arg; }
		
		public float[] Data3Float { get{ return m_Data3Float; } }
		public void SetData3Float(float[] arg) { m_Data3Float = arg; }
		
		public int NumberOfBuckets { get{ return m_NumberOfBuckets; } }
		public void SetNumberOfBuckets(int arg) { m_NumberOfBuckets = arg; }
		
		public bool ADCOverRange { get{ return m_ADCOverRange; } }
		public void SetADCOverRange(bool arg) { m_ADCOverRange = arg; }
		
		public System.Guid SweepIdentifier { get{ return m_SweepIdentifier; } }
		public void SetSweepIdentifier(System.Guid arg) { m_SweepIdentifier = arg; }
		
		public double MaximumSweepRateInHzPerSec { get{ return m_MaximumSweepRateInHzPerSec; } }
		public void SetMaximumSweepRateInHzPerSec(double arg) { m_MaximumSweepRateInHzPerSec = arg; }
		
		public bool NoiseFactorBucketsReturned { get{ return m_NoiseFactorBucketsReturned; } }
		public void SetNoiseFactorBucketsReturned(bool arg) { m_NoiseFactorBucketsReturned = arg; }
		
		public float[] NoiseFactorBuckets { get{ return m_NoiseFactorBuckets; } }
		public void SetNoiseFactorBuckets(float[] arg) { m_NoiseFactorBuckets = arg; }
		
		
		public int NumberOfBackgroundBuckets { get{ return m_NumberOfBackgroundBuckets; } }
		public void SetNumberOfBackgroundBuckets(int arg) { m_NumberOfBackgroundBuckets = arg; }
		
		public double EstimatedTotalSweepTime { get{ return m_EstimatedTotalSweepTime; } }
		public void SetEstimatedTotalSweepTime(double arg) { m_EstimatedTotalSweepTime = arg; }
		
		public bool MultiSegmentSweep { get{ return m_MultiSegmentSweep; } }
		public void SetMultiSegmentSweep(bool arg) { m_MultiSegmentSweep = arg; }
		
		public bool SoftwarePreselected { get{ return m_SoftwarePreselected; } }
		public void SetSoftwarePreselected(bool arg) { m_SoftwarePreselected = arg; }
		
		public double MaxCaptureTime { get{ return m_MaxCaptureTime; } }
		public void SetMaxCaptureTime(double arg) { m_MaxCaptureTime = arg; }
		
		public double MinCaptureTime { get{ return m_MinCaptureTime; } }
		public void SetMinCaptureTime(double arg) { m_MinCaptureTime = arg; }
		

		/// <summary>
		/// Only the first group is assigned here. The other fields keep the runtime defaults of
		/// zero, false or null, and all three self-references point at the object itself.
		/// </summary>
		public NewDataEventArgs() : base ()
		{
		    m_NewDataEventArgs01 = this;

			m_EquivalentSweepTime = 0.0;
			m_Data1 = null;
			m_Data2 = null;
			m_Data3 = null;
			m_Data1Float = null;
			m_Data2Float = null;
			m_Data3Float = null;
			m_NumberOfBuckets = 0;
			m_ADCOverRange = false;
		    m_NewDataEventArgs1 = this;
		    m_NewDataEventArgs2 = this;
		}

		
		/// <summary>
		/// The base constructor restores the inherited fields before any of these keys are read.
		/// Each GetValue throws when its key is absent, which ends that group's try block at that
		/// point.
		/// </summary>
		public NewDataEventArgs( SerializationInfo info, StreamingContext context) : base (info, context)
		{
			try
			{
				m_NewDataEventArgs01 = this;
			
	         	m_EquivalentSweepTime = (double) info.GetValue("NewDataEventArgs+m_EquivalentSweepTime", typeof(System.Double));
	         	m_Data1 = (double[]) info.GetValue("NewDataEventArgs+m_Data1", typeof(double[]));
	         	m_Data2 = (double[]) info.GetValue("NewDataEventArgs+m_Data2", typeof(double[]));
	         	m_Data3 = (double[]) info.GetValue("NewDataEventArgs+m_Data3", typeof(double[]));
	         	m_Data1Float = (float[]) info.GetValue("NewDataEventArgs+m_Data1Float", typeof(float[]));
	         	m_Data2Float = (float[]) info.GetValue("NewDataEventArgs+m_Data2Float", typeof(float[]));
	         	m_Data3Float = (float[]) info.GetValue("NewDataEventArgs+m_Data3Float", typeof(float[]));
	         	m_NumberOfBuckets = (int) info.GetValue("NewDataEventArgs+m_NumberOfBuckets", typeof(System.Int32));
	         	m_ADCOverRange = (bool) info.GetValue("NewDataEventArgs+m_ADCOverRange", typeof(System.Boolean));
	         	m_SweepIdentifier = (System.Guid) info.GetValue("NewDataEventArgs+m_SweepIdentifier", typeof(System.Guid));
	         	m_MaximumSweepRateInHzPerSec = (double) info.GetValue("NewDataEventArgs+m_MaximumSweepRateInHzPerSec", typeof(System.Double));
	         	m_NoiseFactorBucketsReturned = (bool) info.GetValue("NewDataEventArgs+m_NoiseFactorBucketsReturned", typeof(System.Boolean));
	         	m_NoiseFactorBuckets = (float[]) info.GetValue("NewDataEventArgs+m_NoiseFactorBuckets", typeof(float[]));
	  
    		} 
    		catch
    		{
				// The catch resets the equivalent sweep time, the six arrays, the bucket count and
				// the overrange flag. The sweep identifier, maximum sweep rate and noise-factor
				// fields keep whatever was read before the failure, or their defaults. For
				// example, if only the noise-factor buckets key is missing, the sweep identifier
				// read just before it is kept, while Data1 goes back to null.
				m_NewDataEventArgs01 = null;
				
				m_EquivalentSweepTime = 0.0;
				m_Data1 = null;
				m_Data2 = null;
				m_Data3 = null;
				m_Data1Float = null;
				m_Data2Float = null;
				m_Data3Float = null;
				m_NumberOfBuckets = 0;
				m_ADCOverRange = false;
			}
			
			// A failure here does not undo the first group; only NewDataEventArgs1 becomes null.
			// Fields read before the missing key keep their values. For example, if only the
			// software-preselected key is missing, the background bucket count, the estimated
			// total sweep time and the multi-segment flag stay as read.
			try
			{
			    m_NewDataEventArgs1 = this;
				
				m_NumberOfBackgroundBuckets = (int) info.GetValue("NewDataEventArgs+m_NumberOfBackgroundBuckets", typeof(System.Int32));
				m_EstimatedTotalSweepTime = (double) info.GetValue("NewDataEventArgs+m_EstimatedTotalSweepTime", typeof(System.Double));
				m_MultiSegmentSweep = (bool) info.GetValue("NewDataEventArgs+m_MultiSegmentSweep", typeof(System.Boolean));
				m_SoftwarePreselected = (bool) info.GetValue("NewDataEventArgs+m_SoftwarePreselected", typeof(System.Boolean));
			}
			catch
			{
			    m_NewDataEventArgs1 = null;
			}
			
			try
			{
			    m_NewDataEventArgs2 = this;
				
				// The third group is handled the same way. A missing minimum capture time nulls
				// NewDataEventArgs2 but keeps the maximum capture time already read.
				m_MaxCaptureTime = (double) info.GetValue("NewDataEventArgs+m_MaxCaptureTime", typeof(System.Double));
				m_MinCaptureTime = (double) info.GetValue("NewDataEventArgs+m_MinCaptureTime", typeof(System.Double));
			}
			catch
			{
			    m_NewDataEventArgs2 = null;
			}
		}
		
		/// <summary>
		/// Writes every field of all three groups under keys prefixed NewDataEventArgs+, after the
		/// base has written its own. SerializationInfo rejects duplicate names, so the prefix keeps
		/// these keys apart from the base and derived keys. Because the class lists ISerializable
		/// itself, this hiding method is the one the interface calls for a NewDataEventArgs
		/// instance. An object written here carries every key and deserializes with all three
		/// self-references set.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

	        info.AddValue("NewDataEventArgs+m_EquivalentSweepTime", m_EquivalentSweepTime);
	        info.AddValue("NewDataEventArgs+m_Data1", m_Data1);
	        info.AddValue("NewDataEventArgs+m_Data2", m_Data2);
	        info.AddValue("NewDataEventArgs+m_Data3", m_Data3);
	        info.AddValue("NewDataEventArgs+m_Data1Float", m_Data1Float);
	        info.AddValue("NewDataEventArgs+m_Data2Float", m_Data2Float);
	        info.AddValue("NewDataEventArgs+m_Data3Float", m_Data3Float);
	        info.AddValue("NewDataEventArgs+m_NumberOfBuckets", m_NumberOfBuckets);
	        info.AddValue("NewDataEventArgs+m_ADCOverRange", m_ADCOverRange);
	        info.AddValue("NewDataEventArgs+m_SweepIdentifier", m_SweepIdentifier);
	        info.AddValue("NewDataEventArgs+m_MaximumSweepRateInHzPerSec", m_MaximumSweepRateInHzPerSec);
	        info.AddValue("NewDataEventArgs+m_NoiseFactorBucketsReturned", m_NoiseFactorBucketsReturned);
	        info.AddValue("NewDataEventArgs+m_NoiseFactorBuckets", m_NoiseFactorBuckets);

	        info.AddValue("NewDataEventArgs+m_NumberOfBackgroundBuckets", m_NumberOfBackgroundBuckets);
	        info.AddValue("NewDataEventArgs+m_EstimatedTotalSweepTime", m_EstimatedTotalSweepTime);
	        info.AddValue("NewDataEventArgs+m_MultiSegmentSweep", m_MultiSegmentSweep);
	        info.AddValue("NewDataEventArgs+m_SoftwarePreselected", m_SoftwarePreselected);

	        info.AddValue("NewDataEventArgs+m_MaxCaptureTime", m_MaxCaptureTime);
	        info.AddValue("NewDataEventArgs+m_MinCaptureTime", m_MinCaptureTime);
		}
		
        /// <summary>
        /// Explicit interface implementation. Reading RequestID through INewDataEventArgs returns
        /// the inherited RequestID, and SetRequestID forwards to the base class setter.
        /// </summary>
        System.Guid INewDataEventArgs.RequestID { get{ return this.RequestID; } }
        void INewDataEventArgs.SetRequestID(System.Guid arg) { base.SetRequestID(arg); }
	}
}
