/*
 * Wraps a LatchAccessParameters object and exposes its five collections through pass-through
 * properties. The constructor creates the parameters, links them to the algorithm and calls Clear,
 * which gives each collection a fresh empty instance. Complete subscriptions are forwarded to the
 * algorithm under a private lock, keyed by the parameters' Guid. PreviewSettings gives the
 * algorithm a clone of the parameters, and ToString writes one line per collection.
 */
using System;
using System.Text;
using System.Collections;
using System.Threading;
using PelraRel;
using PelraRel.Physics;


namespace PelraRel.SAPhysics.LatchAccess
{
	public class LatchAccessRequest:PhysicsRequest,ILatchAccessRequest
	{
		public LatchAccessParameters PhysicsParameters
		{
			// The as cast yields null if m_Parameters holds some other PhysicsParameters type, so
			// every property below would then throw NullReferenceException.
			get{return this.m_Parameters as LatchAccessParameters;}
		}

		public CompleteEventArgs PreviewSettings()
		{
			// The algorithm receives a clone rather than the live parameters, and a result that is
			// not CompleteEventArgs comes back as null.
			return m_algorithm.PreviewSettings(
				this.m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
		}

		//
		// Used to lock the EventHandler list during modifications
		//
		private object m_eventLock=new Object();

		//
		// Public constructor
		//
		public LatchAccessRequest(IPhysicsAlgorithm algorithm):base(algorithm)
		{
			// The parameters must exist before Clear runs, because Clear writes through
			// PhysicsParameters.
			m_Parameters=new LatchAccessParameters();
			m_Parameters.Algorithm=m_algorithm;
			Clear();
		}

		//
		// Clears all data to restore default values. Default constructor
		// also makes use of this method.
		//
		public void Clear()
		{
			// New instances replace the old ones, so a caller still holding a previous collection
			// keeps its contents.
			PhysicsParameters.SetValueTable=new Hashtable();
			PhysicsParameters.ReadValueArrayList=new ArrayList();
			PhysicsParameters.SetLockStateTable=new Hashtable();
			PhysicsParameters.ReadLockStateArrayList=new ArrayList();
			PhysicsParameters.SetValuePriority=new ArrayList();
		}

		
		#region ILatchAccessParams Members

		public Hashtable SetValueTable
		{
			get
			{
				return PhysicsParameters.SetValueTable;
			}
			set
			{
				PhysicsParameters.SetValueTable=value;
			}
		}

		public ArrayList ReadValueArrayList
		{
			get
			{
				return PhysicsParameters.ReadValueArrayList;
			}
			set
			{
				PhysicsParameters.ReadValueArrayList=value;
			}
		}

		public Hashtable SetLockStateTable
		{
			get
			{
				return PhysicsParameters.SetLockStateTable;
			}
			set
			{
				PhysicsParameters.SetLockStateTable=value;
			}
		}

		public ArrayList ReadLockStateArrayList
		{
			get
			{
				return PhysicsParameters.ReadLockStateArrayList;
			}
			set
			{
				PhysicsParameters.ReadLockStateArrayList=value;
			}
		}

		public ArrayList SetValuePriority
		{
			get
			{
				return PhysicsParameters.SetValuePriority;
			}
			set
			{
				PhysicsParameters.SetValuePriority=value;
			}
		}
		#endregion

		#region ILatchAccessEvents Members

		public event CompleteEventHandler Complete
		{
			add
			{
				// The try/finally releases the lock even when the cast to
				// ILatchAccessEventsAlgorithm or the algorithm call throws.
				Monitor.Enter(m_eventLock);
				try
				{
					((ILatchAccessEventsAlgorithm)m_algorithm).AddCompleteEventHandler(
						value,PhysicsParameters.Guid);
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
					((ILatchAccessEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(
						value,PhysicsParameters.Guid);
				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}
		}

		#endregion

		#region Automation Members

		public override string ToString()
		{
			System.Text.StringBuilder s=new System.Text.StringBuilder();
			// Callers can set any collection to null through its setter, so each one is checked
			// first. Hashtable and ArrayList do not override ToString, so only the type name is
			// written, not the entries.
			if (this.SetValueTable==null)
				s.Append("SetValueTable=null" + Environment.NewLine);
			else
				s.Append("SetValueTable=" + SetValueTable.ToString() + Environment.NewLine);

			if (this.ReadValueArrayList==null)
				s.Append("ReadValueArrayList=null" + Environment.NewLine);
			else
				s.Append("ReadValueArrayList=" + ReadValueArrayList.ToString() + Environment.NewLine);

			if (this.SetLockStateTable==null)
				s.Append("SetLockStateTable=null" + Environment.NewLine);
			else
				s.Append("SetLockStateTable=" + SetLockStateTable.ToString() + Environment.NewLine);

			if (this.ReadLockStateArrayList==null)
				s.Append("ReadLockStateArrayList=null" + Environment.NewLine);
			else
				s.Append("ReadLockStateArrayList=" + ReadLockStateArrayList.ToString() + Environment.NewLine);

			if (this.SetValuePriority==null)
				s.Append("SetValuePriority=null" + Environment.NewLine);
			else
				s.Append("SetValuePriority=" + SetValuePriority.ToString() + Environment.NewLine);

			return s.ToString();
		}

		public override void ParsePropertyFromString(String name, String val)
		{
			// Every name and value is ignored, so nothing can be set from a string.
			return;
		}
		#endregion

		public bool notifyFlag;
    }
}
