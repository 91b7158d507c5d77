/*
 * Describes one FEC self-test request, holding a test type and an array of doubles inside
 * FECSelfTestParameters. Subscriptions to Complete are handed to the algorithm, keyed by the
 * parameters' Guid. ToString and ParsePropertyFromString turn the two properties into "Name=value"
 * lines and back. Each property reads through the PhysicsParameters cast, so the constructor must
 * create the parameters object first.
 */
using System;
using System.Text;
using System.Globalization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.FECSelfTest
{
    public class FECSelfTestRequest: PhysicsRequest, IFECSelfTestRequest, IPhysicsRequest, IFECSelfTestParams, IFECSelfTestEvents
    {
        public FECSelfTestParameters PhysicsParameters
        {
            // This is null if m_Parameters has been replaced by another type, and then TestType
            // and Parameters throw a NullReferenceException.
            get { return m_Parameters as FECSelfTestParameters; }
        }

        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm gets a clone rather than the live parameters object. The result is
            // null if the algorithm returns some other type.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        public bool notifyFlag;

        /// <summary>
        /// Makes add and remove run one at a time, so registrations with the algorithm never
        /// interleave across threads.
        /// </summary>
        private object m_eventLock = new object();

        public FECSelfTestRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            m_Parameters = new FECSelfTestParameters();
            m_Parameters.Algorithm = m_algorithm;
        }

        #region FEC_SelfTest Parameters

        public FECSelfTestType TestType
        {
            get { return PhysicsParameters.TestType; }
            set { PhysicsParameters.TestType = value; }
        }

        public double[] Parameters
        {
            get { return PhysicsParameters.Parameters; }
            set { PhysicsParameters.Parameters = value; } //TX-519
        }
        #endregion

        #region IFECSelfTestEvents interface members
        public event CompleteEventHandler Complete
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // If the algorithm lacks IFECSelfTestEventsAlgorithm, subscribing silently
                    // does nothing.
                    IFECSelfTestEventsAlgorithm eventAlgorithm = m_algorithm as IFECSelfTestEventsAlgorithm;
                    if (eventAlgorithm != null)
                    {
                        // Handlers are registered by this request's Guid, so remove must use the
                        // same Guid to find them.
                        eventAlgorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IFECSelfTestEventsAlgorithm eventAlgorithm = m_algorithm as IFECSelfTestEventsAlgorithm;
                    if (eventAlgorithm != null)
                    {
                        eventAlgorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        #endregion

        #region Implements the automation logic
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("TestType=" + TestType);
            if (Parameters == null)
            {
                sb.AppendLine("Parameters=");
            }
            else
            {
                sb.Append("Parameters=");
                for (int i = 0; i < Parameters.Length; i++)
                {
                    // Invariant culture keeps a decimal point such as "1.5" instead of "1,5",
                    // which would clash with the comma separator. For example, {1.5, 2} gives
                    // "Parameters=1.5,2".
                    sb.Append((i > 0 ? "," : "") + Parameters[i].ToString(CultureInfo.InvariantCulture));
                }
                sb.AppendLine("");
            }
            return sb.ToString();
        }

        public override void ParsePropertyFromString(string name, string val)
        {
            // The match is case-sensitive, and unknown names are ignored.
            if (string.Compare(name, "TestType") == 0)
            {
                // Accepts an enum member name or a numeric string, and throws an ArgumentException
                // for anything else.
                TestType = (FECSelfTestType)Enum.Parse(typeof(FECSelfTestType), val);
            }
            else if (string.Compare(name, "Parameters") == 0)
            {
                // Blank or whitespace-only text sets Parameters to null, which matches the bare
                // "Parameters=" line that ToString writes for null.
                if (val.Trim() == string.Empty)
                {
                    Parameters = null;
                }
                else
                {
                    var bvals = val.Split(',');
                    // An array of the same length is reused and filled in place; otherwise a new
                    // one is made. For example, "1.5,2" with an existing length-3 array gives a
                    // new double[2].
                    if (Parameters == null || Parameters.Length != bvals.Length)
                        Parameters = new double[bvals.Length];
                    // An empty piece such as the one in "1,,2" makes double.Parse throw a
                    // FormatException, and the entries written before it stay changed.
                    for (var i = 0; i < Parameters.Length; i++)
                        Parameters[i] = double.Parse(bvals[i], CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion
    }
}
