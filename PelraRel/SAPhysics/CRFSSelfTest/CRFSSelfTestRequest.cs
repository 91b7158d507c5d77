/*
 * Keeps a self-test request's settings in a CRFSSelfTestParameters object, exposing its test type
 * and numeric parameters and saving them as "name=value" lines that ParsePropertyFromString reads
 * back. The Complete event stores no handlers here: add and remove pass each handler to the
 * algorithm, keyed by the parameters' Guid, while holding m_eventLock.
 */
using System;
using System.Text;
using System.Threading;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.CRFSSelfTest
{
	public class CRFSSelfTestRequest : PelraRel.Physics.PhysicsRequest,
		ICRFSSelfTestRequest, IPhysicsRequest
	{
		#region Fields
		#endregion

		#region Luxor
		public CRFSSelfTestParameters PhysicsParameters
		{
			get { return m_Parameters as CRFSSelfTestParameters; }
		}
		public CompleteEventArgs PreviewSettings()
		{
			PelraRel.Physics.PhysicsParameters crfsSelfTestParameters =
                m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters;
			// The algorithm receives the clone rather than m_Parameters itself; the as-cast yields
			// null if the algorithm returns another args type.
			return m_algorithm.PreviewSettings(crfsSelfTestParameters) as CompleteEventArgs;
		}
		public bool notifyFlag;
		#endregion
		
		#region Events
		private Object m_eventLock = new Object();
		#endregion

		
		public CRFSSelfTestRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			m_Parameters = new CRFSSelfTestParameters();
			m_Parameters.Algorithm = m_algorithm;
		}
		// property visible to interface
		public CRFSSelfTestType TestType
		{
			get
			{
				return PhysicsParameters.TestType;
			}
			set
			{
				PhysicsParameters.TestType = value;
			}
		}

		public double[] Parameters
		{
			get
			{
				return PhysicsParameters.Parameters;
			}
			set
			{
				PhysicsParameters.Parameters = value;
			}
		}

		public event PelraRel.SAPhysics.CRFSSelfTest.CompleteEventHandler Complete
		{
			add
			{
				Monitor.Enter(m_eventLock);
				try
				{
					ICRFSSelfTestEventsAlgorithm ie = this.m_algorithm as ICRFSSelfTestEventsAlgorithm;
					// If the algorithm does not implement ICRFSSelfTestEventsAlgorithm, add and
					// remove silently do nothing.
					if (ie != null)
					{
						ie.AddCompleteEventHandler(value,PhysicsParameters.Guid);
					}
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
					ICRFSSelfTestEventsAlgorithm ie = this.m_algorithm as ICRFSSelfTestEventsAlgorithm;
					if (ie != null)
					{
						ie.RemoveCompleteEventHandler(value,PhysicsParameters.Guid);
					}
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
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("TestType=" + TestType.ToString());
			// A null array and an empty array both give "Parameters=", which parses back to null.
			if (Parameters == null)
				sb.AppendLine("Parameters=");
			else
			{
				sb.Append("Parameters=");
				for (int i = 0; i < Parameters.Length; i++)
				{
					// Invariant culture keeps '.' as the decimal mark, so ',' only separates
					// items: {1.5, 2} gives "Parameters=1.5,2".
					sb.Append((i > 0 ? "," : "") + Parameters[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				sb.AppendLine("");
			}

			return sb.ToString();
		}
		/// <summary>
		/// storage property to object
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			// Names match case-sensitively and unknown names are ignored; Enum.Parse throws on an
			// unrecognized value.
			if (String.Compare(name, "TestType") == 0)
			{
				this.TestType = (CRFSSelfTestType)Enum.Parse(
					typeof(CRFSSelfTestType), val);
			}
			else if (String.Compare(name, "Parameters") == 0)
			{
				if (val.Trim() == string.Empty)
				{
					Parameters = null;
				}
				else
				{
					string[] parameters = val.Split(new char[] { ',' });
					// The current array is filled in place when its length matches the item count;
					// otherwise a new one is assigned first. "1.5,2" yields {1.5, 2.0}, while an
					// empty item makes double.Parse throw.
					if (Parameters == null ||
						Parameters.Length != parameters.Length)
					{
						Parameters = new double[parameters.Length];
					}
					for (int i = 0; i < Parameters.Length; i++)
					{
						Parameters[i] =  double.Parse(parameters[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			
		}
		#endregion
	}
}
