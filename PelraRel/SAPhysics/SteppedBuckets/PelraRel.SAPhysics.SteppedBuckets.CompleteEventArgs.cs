/*
 * Extends the new-data event arguments with two doubles, an automatic sweep time and an actual
 * resolution bandwidth. Serialization is layered: the base constructor and the base GetObjectData
 * handle the inherited fields before these two keys are read or written.
 */
using System; 
using System.Runtime.Serialization;


namespace PelraRel.SAPhysics.SteppedBuckets
{
	[Serializable()]
	public class CompleteEventArgs : NewDataEventArgs, ISteppedBucketsCompleteEventArgs, ICompleteEventArgs, ISerializable
	{
	    /// <summary>
	    /// Both constructors set this to the object itself. The deserializing constructor sets it
	    /// to null when either of its two keys is missing, so callers can test it for null.
	    /// </summary>
	    private ICompleteEventArgs m_CompleteEventArgs01;
	    private ISteppedBucketsCompleteEventArgs m_SteppedBucketsCompleteEventArgs;






		
		private double m_AutoSweepTimeSec;
		private double m_ActualResolutionBW;
		
		public ICompleteEventArgs CompleteEventArgs01 { get { return m_CompleteEventArgs01; } }
		public ISteppedBucketsCompleteEventArgs SteppedBucketsCompleteEventArgs { get { return m_SteppedBucketsCompleteEventArgs; } }
		
		public double AutoSweepTimeSec { get{ return m_AutoSweepTimeSec; } }
		public void SetAutoSweepTimeSec(double arg) { m_AutoSweepTimeSec = arg; }
		
		public double ActualResolutionBW { get{ return m_ActualResolutionBW; } }
		public void SetActualResolutionBW(double arg) { m_ActualResolutionBW = arg; }
		

		public CompleteEventArgs()
		{
		    m_CompleteEventArgs01 = this;
			
			m_AutoSweepTimeSec = 0.0;
			m_ActualResolutionBW = 0.0;
		    m_SteppedBucketsCompleteEventArgs = this;
		}

		
		public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			try
			{
				m_CompleteEventArgs01 = this;
			
	         	m_AutoSweepTimeSec = (double) info.GetValue("CompleteEventArgs+m_AutoSweepTimeSec", typeof(System.Double));
	         	// If this key is missing, the catch also resets the AutoSweepTimeSec already read
	         	// to 0.0. The two values are therefore restored together or not at all.
	         	m_ActualResolutionBW = (double) info.GetValue("CompleteEventArgs+m_ActualResolutionBW", typeof(System.Double));
	  
    		} 
    		catch
    		{
				m_CompleteEventArgs01 = null;
	         	m_AutoSweepTimeSec = 0.0;
	         	m_ActualResolutionBW = 0.0;
			}
			
			try
			{
				m_SteppedBucketsCompleteEventArgs = this;
			}
			catch
			{
				m_SteppedBucketsCompleteEventArgs = null;
			}
		}
		
		/// <summary>
		/// Because the class lists ISerializable again, this public method, not the hidden base
		/// one, implements the interface for this type.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

	        info.AddValue("CompleteEventArgs+m_AutoSweepTimeSec", m_AutoSweepTimeSec);
	        info.AddValue("CompleteEventArgs+m_ActualResolutionBW", m_ActualResolutionBW);
		}
	}
}
