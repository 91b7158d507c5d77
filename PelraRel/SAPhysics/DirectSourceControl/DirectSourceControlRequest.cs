/*
 * Builds a direct source control request on the shared physics request. The constructor creates
 * DirectSourceControlParameters and a ClientEventSupport built from the parameters' Guid, and each
 * property reads and writes those parameters. Complete handlers go to the algorithm under the same
 * Guid, guarded by m_eventLock. ToString and ParsePropertyFromString carry RequestType and
 * SetupCombData as text.
 */
using System;
using System.Threading;

using System.Xml.Serialization;


using PelraRel.SAPhysics.SourceControl;

using PelraRel.SAPhysics;

namespace PelraRel.SAPhysics.DirectSourceControl
{
	public class DirectSourceControlRequest : PelraRel.Physics.PhysicsRequest, IDirectSourceControlRequest1, IDirectSourceControlRequest
	{

   		public bool notifyFlag;

		public DirectSourceControlParameters PhysicsParameters
		{
			get { return (m_Parameters as DirectSourceControlParameters); }
		}



		
		/// <summary>
		/// The algorithm gets a clone of the parameters, and the result is null when it is not a
		/// DirectSourceControl CompleteEventArgs.
		/// </summary>
		public PelraRel.SAPhysics.DirectSourceControl.CompleteEventArgs PreviewSettings()
		{
			return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as
            PelraRel.SAPhysics.DirectSourceControl.CompleteEventArgs;
		
        }


		private Object m_eventLock = new Object();

		public DirectSourceControlRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			m_Parameters = new DirectSourceControlParameters();
			m_Parameters.Algorithm = m_algorithm;
			// This must come after m_Parameters is assigned, because it reads
			// PhysicsParameters.Guid.
			m_CompleteEventClient = new PelraRel.Physics.ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));

		}
		


        #region IDirectSourceControlParams Members


		public PelraRel.SAPhysics.CompatibleSource SelectedSource 
		{
			get { return PhysicsParameters.SelectedSource; }

			set { PhysicsParameters.SelectedSource = value; }
		}

		public PelraRel.Physics.DirectSourceControlRequestType RequestType 
		{
			get { return PhysicsParameters.RequestType; }

			set { PhysicsParameters.RequestType = value; }
		}

		public PelraRel.SAPhysics.SourceControl.SetupCwData SetupCwData 
		{
			get { return PhysicsParameters.SetupCwData; }

			set { PhysicsParameters.SetupCwData = value; }
		}

		public PelraRel.SAPhysics.SourceControl.SetupStepSweepData SetupStepSweepData 
		{
			get { return PhysicsParameters.SetupStepSweepData; }

			set { PhysicsParameters.SetupStepSweepData = value; }
		}

		public PelraRel.SAPhysics.SourceControl.SetupListSweepData SetupListSweepData 
		{
			get { return PhysicsParameters.SetupListSweepData; }

			set { PhysicsParameters.SetupListSweepData = value; }
		}

		public PelraRel.SAPhysics.DirectSourceControl.SetupCombData SetupCombData 
		{
			get { return PhysicsParameters.SetupCombData; }

			set { PhysicsParameters.SetupCombData = value; }
		}




        #endregion

        #region IDirectSourceControlEvents Members

		public event PelraRel.SAPhysics.DirectSourceControl.CompleteEventHandler Complete
		{
			add 
			{
				// Exit is in a finally block, so an exception from the algorithm does not leave
				// m_eventLock held.
				Monitor.Enter(m_eventLock);
				try
				{

					// If the algorithm lacks IDirectSourceControlEventsAlgorithm, adding or
					// removing a handler does nothing.
					IDirectSourceControlEventsAlgorithm algorithm = (m_algorithm as IDirectSourceControlEventsAlgorithm);

					if (algorithm != null)
					{
						algorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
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

					IDirectSourceControlEventsAlgorithm algorithm = (m_algorithm as IDirectSourceControlEventsAlgorithm);

					if (algorithm != null)
					{
						algorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}

				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}
		}



        #endregion
		


      

        public override System.String ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();

			s.AppendLine("RequestType=" + this.RequestType.ToString());

			// SetupCombData's text is packed into one line by turning = into &, newlines into |
			// and commas into %. For example, lines A=1 and B=2,3 become A&1|B&2%3.
			if (this.SetupCombData == null)
				s.AppendLine("SetupCombData=");
			else
				s.AppendLine("SetupCombData=" + SetupCombData.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|").Replace(",", "%"));




            return s.ToString();

		}

		public override void ParsePropertyFromString(System.String name, System.String val)
		{
			// Names other than RequestType and SetupCombData go to the base class parser.
			if (System.String.Compare(name, "RequestType") == 0)
			{
				this.RequestType = ((PelraRel.Physics.DirectSourceControlRequestType)(System.Enum.Parse(typeof(PelraRel.Physics.DirectSourceControlRequestType), val)));
			}
			else if (System.String.Compare(name, "SetupCombData") == 0)
			{
				// A fresh SetupCombData replaces the old one, so fields missing from val keep new
				// defaults instead of previous values.
				this.SetupCombData = new PelraRel.SAPhysics.DirectSourceControl.SetupCombData();
				System.String[] values = val.Split(new char[] {'|'});
				foreach (System.String d in values)
				{
					// This reverses the escaping in ToString. For A&1|B&2%3 it passes (A, 1) and
					// then (B, 2,3) to SetupCombData. Empty pieces or pieces without & fail the
					// match and are skipped, and because the name group is greedy, a piece is
					// split at its last &.
					System.Text.RegularExpressions.Regex myReg = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					System.Text.RegularExpressions.Match om = myReg.Match(d);
					if (om.Success)
					{
						System.String paramName = om.Result(@"${name}");
						System.String paramValue = om.Result(@"${value}").Replace("%", ",");
						this.SetupCombData.ParsePropertyFromString(paramName, paramValue);
					}
				}
            }
			else
				base.ParsePropertyFromString(name, val);
		}

    }
}
