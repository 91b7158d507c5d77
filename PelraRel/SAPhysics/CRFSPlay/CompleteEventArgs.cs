/*
 * Carries completion results as a serializable event argument and exposes three interface views
 * that each refer back to this same object. The settle time array, output attenuation and switch
 * box flag are set through setter methods after construction. GetObjectData writes them, and the
 * serialization constructor reads them back. If the attenuation or switch box entry is missing,
 * the matching interface view is left null and its field takes a default value.
 */
using System;
using PelraRel.Physics;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.CRFSPlay
{
	[Serializable()]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs2, ICompleteEventArgs1, ICompleteEventArgs, ISerializable
		{
			
			//  Declare member fields
			private ICompleteEventArgs m_CompleteEventArgs1;
			private float[] m_SourceSettleTime;
			
			private ICompleteEventArgs1 m_CompleteEventArgs2;
			private int m_ActualOutputAtten;
			
			private ICompleteEventArgs2 m_CompleteEventArgs3;
			private bool m_ExternalSwitchBoxUsed;
			
			//  Public Members
			public ICompleteEventArgs CompleteEventArgs1
			{
				get
				{
					return m_CompleteEventArgs1;
				}
			}
			
			public float[] SourceSettleTime
			{
				get
				{
					return m_SourceSettleTime;
				}
			}
			
			public void SetSourceSettleTime(float[] arg)
			{
				m_SourceSettleTime = arg;
			}
			
			public ICompleteEventArgs1 CompleteEventArgs2
			{
				get
				{
					return m_CompleteEventArgs2;
				}
			}
			
			public int ActualOutputAtten
			{
				get
				{
					return m_ActualOutputAtten;
				}
			}
			
			public void SetActualOutputAtten(int arg)
			{
				m_ActualOutputAtten = arg;
			}
			
			public ICompleteEventArgs2 CompleteEventArgs3
			{
				get
				{
					return m_CompleteEventArgs3;
				}
			}
			
			public bool ExternalSwitchBoxUsed
			{
				get
				{
					return m_ExternalSwitchBoxUsed;
				}
			}
			
			public void SetExternalSwitchBoxUsed(bool arg)
			{
				m_ExternalSwitchBoxUsed = arg;
			}
			
			//  Serialization
			public CompleteEventArgs()
			{
				// All three interface views point at this instance, so callers reach the same
				// object through each one.
				m_CompleteEventArgs1 = this;
				m_CompleteEventArgs2 = this;
				m_CompleteEventArgs3 = this;
			}
			
			public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				m_CompleteEventArgs1 = this;
				m_SourceSettleTime = (float[])info.GetValue("CompleteEventArgs+m_SourceSettleTime", typeof(float[]));
				
				// A missing attenuation entry makes GetInt32 throw, so the catch nulls the second
				// view and stores -3 instead.
				try
				{
					m_ActualOutputAtten = info.GetInt32("CompleteEventArgs+m_ActualOutputAtten");
					m_CompleteEventArgs2 = this;
				}
				catch
				{
					m_CompleteEventArgs2 = null;
					m_ActualOutputAtten = -3;
				}
				try
				{
					// The third view is set before the read, so the catch must reset it to null if
					// the read fails.
					m_CompleteEventArgs3 = this;
					m_ExternalSwitchBoxUsed = (bool)info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
				}
				catch
				{
					m_CompleteEventArgs3 = null;
					m_ExternalSwitchBoxUsed = false;
				}
			}
			
			public new void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				// Base data is written first, then the three fields under the same keys the
				// serialization constructor reads.
				base.GetObjectData(info, context);
				
				info.AddValue("CompleteEventArgs+m_SourceSettleTime", m_SourceSettleTime);
				
				info.AddValue("CompleteEventArgs+m_ActualOutputAtten", m_ActualOutputAtten);
				
				info.AddValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", m_ExternalSwitchBoxUsed);
				
			}
		}
}
