using System;
using System.Text;
using System.Globalization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RFIOSelfTest
{
    /// <summary>
    /// Request object for RF IO self test
    /// </summary>
    public class RFIOSelfTestRequest : PhysicsRequest, IRFIOSelfTestRequest
    {
        public bool notifyFlag;

        /// <summary>
        /// Get the parameters as a typed object
        /// </summary>
        public RFIOSelfTestParameters PhysicsParameters
        {
            get { return m_Parameters as RFIOSelfTestParameters; }
        }

        /// <summary>
        /// A convenience routine that allows access to what
        /// the resulting arguments would look like if the user
        /// were to execute the request without causing a change
        /// in the instrument state.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The parameters are cloned before being handed over, so anything the algorithm does
            // to them during the preview never reaches this request's own settings.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        // object used for synchronizing access to event delegates
        private object m_eventLock = new object();

        /// <summary>
        /// Constructor generates a new PhysicsRequest used to communicate with the algorithm
        /// </summary>
        public RFIOSelfTestRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // The typed parameter object is created here, so PhysicsParameters is non-null for the
            // life of the request and every property below can dereference it directly.
            m_Parameters = new RFIOSelfTestParameters();
            // Reads m_algorithm after the base constructor has run, so the parameters point at the
            // same algorithm this request talks to.
            m_Parameters.Algorithm = m_algorithm;
        }

        #region IRFIOSelfTestRequest Members

        #region IRFIOSelfTestParams Members

        /// <summary>
        /// RF IO Loopback Test Mode
        /// There are at least three lookback test modes.  For more information about
        /// the different cable configurations, please refer to the User's Guide.
        ///       Value              Meaning              Cable Configuration
        ///       ========              ========                =============
        ///          0               None                    None
        ///          1               Short method            "wrap-around" cable
        ///          2               Mathmatical method      No cables
        ///          3               CrossChannel method     Two cables connected between channel 1 output and channel 2 input.
        /// </summary>
        public RFIOSelfTestType TestType
        {
            get { return PhysicsParameters.TestType; }
            set { PhysicsParameters.TestType = value; }
        }

        /// <summary>
        /// Specifies the number of parameters sent to hardware and their values.
        /// For Cross Channel and Short Method loopback tests:
        ///   Index  Description       Data Hint
        ///     0    Start Frequency   Frequency
        ///     1    Stop Frequency    Frequency
        ///     2    Num Acquisition   int value
        /// For Mathematical method:
        ///   Index  Description       Data Hint
        ///     0    Tx Frequency      Frequency
        ///     1    Rx Frequency      Frequency
        /// For ADC/DAC:
        ///   Index  Description       Data Hint
        ///     0    Low Frequency     Frequency
        ///       1    High Frequency     Frequency
        /// For BC loopback:
        ///   Index  Description       Data Hint
        ///         0        DAC1/ADC4 Frequency Frequency
        /// </summary>
        public double[] Parameters
        {
            get { return PhysicsParameters.Parameters; }
            set { PhysicsParameters.Parameters = value; }
        }

        #endregion

        #region IRFIOSelfTestEvents Members

        /// <summary>
        /// Fires when complete arguments
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                // Subscribing and unsubscribing share one lock, so concurrent add and remove calls
                // reach the algorithm one at a time.
                lock (m_eventLock)
                {
                    IRFIOSelfTestEventsAlgorithm eventsAlgorithm = m_algorithm as IRFIOSelfTestEventsAlgorithm;
                    // Handlers are keyed by this request's parameter Guid. If the algorithm does
                    // not support completion events, the subscription is silently dropped.
                    if (eventsAlgorithm != null) eventsAlgorithm.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
                }
            }
            remove
            {
                lock (m_eventLock)
                {
                    IRFIOSelfTestEventsAlgorithm eventsAlgorithm = m_algorithm as IRFIOSelfTestEventsAlgorithm;
                    if (eventsAlgorithm != null) eventsAlgorithm.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);
                }
            }
        }

        #endregion

        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("TestType=" + TestType.ToString());
            // A null array is written as an empty value. ParsePropertyFromString turns an empty or
            // blank value back into null, so null survives a round trip.
            if (Parameters == null) sb.AppendLine("Parameters="); else
            {
                sb.Append("Parameters=");
                // Values are joined with commas and no spaces, the same separator the parser
                // splits on. For example, {1.5, 2} becomes "1.5,2".
                for (int j = 0; j < Parameters.Length; j++) sb.Append((j > 0 ? "," : "") + Parameters[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Names are matched by exact, case-sensitive comparison. Any unknown name is ignored
        /// without error.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (string.Compare(name, "TestType") == 0) TestType = (RFIOSelfTestType)Enum.Parse(typeof(RFIOSelfTestType), val);
            else if (string.Compare(name, "Parameters") == 0)
            {
                if (val.Trim() == string.Empty) Parameters = null;
                else
                {
                    string[] ss = val.Split(new char[] { ',' });
                    // The existing array is reused only when its length matches the text.
                    // Otherwise it is replaced, so the element count always follows the parsed
                    // text.
                    if (Parameters == null || (Parameters.Length != ss.Length)) Parameters = new double[ss.Length];
                    // double.Parse uses the invariant culture and throws on a malformed item, which
                    // can leave the array partly overwritten.
                    for (int i = 0; i < Parameters.Length; i++) Parameters[i] = double.Parse(ss[i], CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
