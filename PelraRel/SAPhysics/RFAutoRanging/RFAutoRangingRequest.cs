/*
 * Carries the per-segment results of RF autoranging and the request that starts it.
 * CompleteEventArgs holds four result arrays (front-end gain, MPA Rx preamp state, noise floor,
 * success flags). It writes and reads them through ISerializable under
 * "CompleteEventArgs+"-prefixed keys, on top of what the base class stores. RFAutoRangingRequest
 * owns an RFAutoRangingParameters object and exposes its fields as pass-through properties. It
 * forwards Complete subscriptions to the algorithm, keyed by the parameters' Guid, and turns the
 * parameters into Name=value text and back.
 */
using System;
using System.Text;
using PelraRel.Physics;
using System.Runtime.Serialization;
using System.Globalization;

namespace PelraRel.SAPhysics.RFAutoRanging
{
    /// <summary>
    /// Autoranging complete result
    /// </summary>
    [Serializable()]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        /// <summary>
        /// Both constructors set this to the instance itself, so CompleteEventArgs1 always returns
        /// this same object seen through its ICompleteEventArgs interface.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs1;
        public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }

        /// <summary>
        /// The setters store the caller's array reference as is, and the getters return that same
        /// reference, so changing the array afterwards changes this result.
        /// </summary>
        private double[] m_AutoFeGain;
        public double[] AutoFeGain
        {
            get { return m_AutoFeGain; }
        }

        public void SetAutoFeGain(double[] arg)
        {
            m_AutoFeGain = arg;
        }

        private bool[] m_MPARxPreampOn;
        public bool[] MPARxPreampOn
        {
            get { return m_MPARxPreampOn; }
        }

        public void SetMPARxPreampOn(bool[] arg)
        {
            m_MPARxPreampOn = arg;
        }

        private double[] m_NoiseFloor;
        public double[] NoiseFloor
        {
            get { return m_NoiseFloor; }
        }

        public void SetNoiseFloor(double[] arg)
        {
            m_NoiseFloor = arg;
        }

        private bool[] m_Success;
        public bool[] Success
        {
            get { return m_Success; }
        }

        public void SetSuccess(bool[] arg)
        {
            m_Success = arg;
        }

        public CompleteEventArgs()
        {
            m_CompleteEventArgs1 = this;
        }

#region ISerializable Members

        /// <summary>
        /// Serializable class constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The self-reference is not written by GetObjectData, so it has to be set again here.
            m_CompleteEventArgs1 = this;

            // Each key must match the one written in GetObjectData exactly. GetValue throws
            // SerializationException for a key that is absent from the stream.
            m_AutoFeGain = (double[])info.GetValue("CompleteEventArgs+m_AutoFeGain", typeof(double[]));
            m_MPARxPreampOn = (bool[])info.GetValue("CompleteEventArgs+m_MPARxPreampOn", typeof(bool[]));
            m_NoiseFloor = (double[])info.GetValue("CompleteEventArgs+m_NoiseFloor", typeof(double[]));
            m_Success = (bool[])info.GetValue("CompleteEventArgs+m_Success", typeof(bool[]));
        }

        /// <summary>
        /// Serialization method
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The class lists ISerializable again in its base list, so this public "new" method,
            // not the base one, is mapped to the interface for this type. It writes the base
            // entries first and then the four arrays.
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_AutoFeGain", m_AutoFeGain);
            info.AddValue("CompleteEventArgs+m_MPARxPreampOn", m_MPARxPreampOn);
            info.AddValue("CompleteEventArgs+m_NoiseFloor", m_NoiseFloor);
            info.AddValue("CompleteEventArgs+m_Success", m_Success);
        }

#endregion
    }
    /// <summary>
    /// Request object for RF Ranging
    /// </summary>
    public class RFAutoRangingRequest : PhysicsRequest, IRFAutoRangingRequest
    {
        public bool notifyFlag;
        /// <summary>
        /// Get the parameters as a typed object
        /// </summary>
        public RFAutoRangingParameters PhysicsParameters
        {
            // This yields null if m_Parameters is not an RFAutoRangingParameters. Every property
            // below dereferences it, so they would throw in that case.
            get { return m_Parameters as RFAutoRangingParameters; }
        }

        /// <summary>
        /// A convenience routine that allows access to what
        /// the resulting arguments would look like if the user
        /// were to execute the request without causing a change
        /// in the instrument state.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm gets a clone rather than the request's own parameters object. The "as"
            // cast returns null if the algorithm's result is not this namespace's
            // CompleteEventArgs.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        // object used for synchronizing access to event delegates
        private object m_eventLock = new object();

        /// <summary>
        /// Constructor generates a new PhysicsRequest used to communicate with the algorithm
        /// </summary>
        public RFAutoRangingRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // m_algorithm was stored by the base constructor, so the new parameters are bound to
            // the same algorithm as this request.
            m_Parameters = new RFAutoRangingParameters();
            m_Parameters.Algorithm = m_algorithm;
        }

        #region IRFAutoRangingRequest Members

        #region IRFAutoRangingParams Members

        /// <summary>
        /// When auto-ranging RF algorithm runs. To maximize range, it would auto RF switch step atteneator,
        /// and auto turn on/off MPA Rx preamp. To minimize range, this would always turn on MPA Rx preamp.
        /// </summary>
        public AutoRangingMode RFRangingMode
        {
            // These accessors forward straight to the parameters object without any validation.
            get { return PhysicsParameters.RFRangingMode; }
            set { PhysicsParameters.RFRangingMode = value; }
        }

        /// <summary>
        /// Number of acquistion used to estimate noise floor
        /// </summary>
        public int NumAcquisitions
        {
            get { return PhysicsParameters.NumAcquisitions; }
            set { PhysicsParameters.NumAcquisitions = value; }
        }

        /// <summary>
        /// Specifies the Peak Power for each frequency segment
        /// </summary>
        public double[] PeakPower
        {
            // The array reference is shared with the parameters object, not copied.
            get { return PhysicsParameters.PeakPower; }
            set { PhysicsParameters.PeakPower = value; }
        }

        /// <summary>
        /// Specifies the Center Frequency for each frequency segment
        /// </summary>
        public double[] CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }

        #endregion

        #region IRFAutoRangingEvents Members

        /// <summary>
        /// Fires when complete arguments
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                // The lock serializes add and remove on this request only. If the algorithm does
                // not implement IRFAutoRangingEventsAlgorithm, the subscription is silently
                // dropped. Handlers are registered against the parameters' Guid, so removal must
                // use the same delegate while the parameters object is unchanged.
                lock (m_eventLock)
                {
                    IRFAutoRangingEventsAlgorithm eventsAlgorithm = m_algorithm as IRFAutoRangingEventsAlgorithm;
                    if (eventsAlgorithm != null) eventsAlgorithm.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
                }
            }
            remove
            {
                lock (m_eventLock)
                {
                    IRFAutoRangingEventsAlgorithm eventsAlgorithm = m_algorithm as IRFAutoRangingEventsAlgorithm;
                    if (eventsAlgorithm != null) eventsAlgorithm.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);
                }
            }
        }

        #endregion

        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Writes one Name=value line per property, with arrays comma-joined in the invariant
            // culture and a null array written as an empty value. For example, PeakPower {-10,
            // 2.5} gives "PeakPower=-10,2.5", which ParsePropertyFromString reads back.
            sb.AppendLine("RFRangingMode=" + RFRangingMode.ToString());
            sb.AppendLine("NumAcquisitions=" + NumAcquisitions.ToString());
            if (PeakPower == null) sb.AppendLine("PeakPower="); else
            {
                sb.Append("PeakPower=");
                for (int j = 0; j < PeakPower.Length; j++) sb.Append((j > 0 ? "," : "") + PeakPower[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (CenterFrequency == null) sb.AppendLine("CenterFrequency="); else
            {
                sb.Append("CenterFrequency=");
                for (int j = 0; j < CenterFrequency.Length; j++) sb.Append((j > 0 ? "," : "") + CenterFrequency[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            return sb.ToString();
        }

        public override void ParsePropertyFromString(string name, string val)
        {
            // The comparison is case-sensitive and unknown names are ignored. Enum.Parse and
            // int.Parse throw on text they cannot read, and int.Parse uses the current culture.
            if (string.Compare(name, "RFRangingMode") == 0) RFRangingMode = (AutoRangingMode)Enum.Parse(typeof(AutoRangingMode), val);
            else if (string.Compare(name, "NumAcquisitions") == 0) NumAcquisitions = int.Parse(val);
            else if (string.Compare(name, "PeakPower") == 0) {
                // An empty or whitespace-only value maps back to null, which mirrors how ToString
                // writes a null array.
                if (val.Trim() == string.Empty) PeakPower = null;
                else
                {
                    string[] ss = val.Split(new char[] { ',' });
                    // An existing array of the right length is reused and overwritten in place;
                    // otherwise a new one is assigned through the setter. For example, "1,2,3"
                    // against a current length of 2 allocates three slots. A malformed item makes
                    // double.Parse throw partway, which can leave earlier elements already
                    // replaced.
                    if (PeakPower == null || (PeakPower.Length != ss.Length)) PeakPower = new double[ss.Length];
                    for (int i = 0; i < PeakPower.Length; i++) PeakPower[i] = double.Parse(ss[i], CultureInfo.InvariantCulture);
                }
            }
            else if (string.Compare(name, "CenterFrequency") == 0) {
                // CenterFrequency follows the same rules as PeakPower: blank text gives null, a
                // same-length array is reused, and otherwise a new array is allocated before
                // parsing in the invariant culture.
                if (val.Trim() == string.Empty) CenterFrequency = null;
                else
                {
                    string[] ss = val.Split(new char[] { ',' });
                    if (CenterFrequency == null || (CenterFrequency.Length != ss.Length)) CenterFrequency = new double[ss.Length];
                    for (int i = 0; i < CenterFrequency.Length; i++) CenterFrequency[i] = double.Parse(ss[i], CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
