/*
 * Configures a fast burst count request. It stores a FastBurstCountParameters instance in the base
 * class's m_Parameters, and each public property reads or writes straight through to it. Handlers
 * added to or removed from Complete are forwarded, under a lock, to the algorithm and keyed by the
 * parameters' Guid. PreviewSettings passes the algorithm a clone of the parameters rather than the
 * live instance. ToString and ParsePropertyFromString form a text round trip of name=value lines,
 * one per property.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;
using System;
using System.Text;
using System.Threading;
namespace PelraRel.SAPhysics.FastBurstCount
{
    public class FastBurstCountRequest :
        PhysicsRequest,
        IFastBurstCountRequest
    {
        public bool notifyFlag;

        /// <summary>
        /// This is an as-cast of the base field, so it yields null for any other parameter type;
        /// the constructor assigns a FastBurstCountParameters before any property is used.
        /// </summary>
        public FastBurstCountParameters PhysicsParameters { get { return  m_Parameters as FastBurstCountParameters; } }

        /// <summary>
        /// Serializes adding and removing Complete handlers on this request.
        /// </summary>
        private object m_eventLock = new object();

        public FastBurstCountRequest(IPhysicsAlgorithm algorithm) :
            base(algorithm)
        {
            // The parameters must exist before the defaults below and before the event client,
            // since both go through m_Parameters. The defaults are a 3 GHz center, a 10 MHz
            // external reference, and one burst of at most one packet.
            m_Parameters = new FastBurstCountParameters();
            m_Parameters.Algorithm  = m_algorithm;
            PhysicsParameters.CenterFrequency = 3.0E+9;
            PhysicsParameters.FrontEndSetup = null;
            PhysicsParameters.NumberOfBursts = 1;
            PhysicsParameters.MaxPacketsPerBurst = 1;
            PhysicsParameters.ExternalReferenceFrequency = 10.0E+6;
            // Ties the event client to this request's parameter Guid, with CompleteEventArgs as
            // its result type.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }
        /// <summary>
        /// Returns null if the algorithm's preview result is not this namespace's
        /// CompleteEventArgs.
        /// </summary>
        public CompleteEventArgs PreviewSettings() { return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs; }
        public double CenterFrequency 
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value;}
        }
        public IFrontEndSetup FrontEndSetup 
        {
            get { return PhysicsParameters.FrontEndSetup; }
            set { PhysicsParameters.FrontEndSetup = value;}
        }
        public event CompleteEventHandler Complete 
        { 
            add
            {
                // Enter and Exit inside try/finally act like a lock block: the monitor is released
                // even if the algorithm's add call throws.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // If the algorithm does not implement IFastBurstCountEventsAlgorithm, the
                    // handler is dropped without any error.
                    IFastBurstCountEventsAlgorithm eventAlgorithm = m_algorithm as IFastBurstCountEventsAlgorithm;
                    if (eventAlgorithm != null) eventAlgorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
                    IFastBurstCountEventsAlgorithm eventAlgorithm = m_algorithm as IFastBurstCountEventsAlgorithm;
                    // Removal passes the same Guid used when adding, so the algorithm can match
                    // the handler to this request.
                    if (eventAlgorithm != null) eventAlgorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        public double BurstTriggerLevel
        {
            get { return PhysicsParameters.BurstTriggerLevel; }
            set { PhysicsParameters.BurstTriggerLevel = value;}
        }
        public int NumberOfBursts
        {
            get { return PhysicsParameters.NumberOfBursts; }
            set { PhysicsParameters.NumberOfBursts = value;}
        }
        public int MaxPacketsPerBurst
        {
            get { return PhysicsParameters.MaxPacketsPerBurst; }
            set { PhysicsParameters.MaxPacketsPerBurst = value;}
        }
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get { return PhysicsParameters.FrequencyReferenceSource; }
            set { PhysicsParameters.FrequencyReferenceSource = value;}
        }
        public double ExternalReferenceFrequency
        {
            get { return PhysicsParameters.ExternalReferenceFrequency; }
            set { PhysicsParameters.ExternalReferenceFrequency = value;}
        }
        public override string ToString()
        {
            StringBuilder strb = new StringBuilder();
            // Numbers are written with ToString and read back with Double.Parse or Int32.Parse in
            // the current culture, so a saved string round-trips only under the same culture.
            strb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            // A null setup is written with an empty value.
            if (FrontEndSetup == null) strb.AppendLine("FrontEndSetup="); else
            strb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            strb.AppendLine("BurstTriggerLevel=" + BurstTriggerLevel.ToString());
            strb.AppendLine("NumberOfBursts=" + NumberOfBursts.ToString());
            strb.AppendLine("MaxPacketsPerBurst=" + MaxPacketsPerBurst.ToString());
            strb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
            strb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
            return strb.ToString();
        }
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names must match exactly, including case, and unknown names are ignored. A malformed
            // value throws from the Parse call.
            if (String.Compare(name, "CenterFrequency") == 0) {CenterFrequency = Double.Parse(val);} else 
            if (String.Compare(name, "FrontEndSetup") == 0) {FrontEndSetup = IFrontEndSetup.Parse(val);} else 
            if (String.Compare(name, "BurstTriggerLevel") == 0) {BurstTriggerLevel = Double.Parse(val);} else 
            if (String.Compare(name, "NumberOfBursts") == 0) {NumberOfBursts = Int32.Parse(val);} else 
            if (String.Compare(name, "MaxPacketsPerBurst") == 0) {MaxPacketsPerBurst = Int32.Parse(val);} else 
            if (String.Compare(name, "FrequencyReferenceSource") == 0) {FrequencyReferenceSource = (FrequencyReferenceType) Enum.Parse(typeof(FrequencyReferenceType), val);} else 
            if (String.Compare(name, "ExternalReferenceFrequency") == 0) {ExternalReferenceFrequency = Double.Parse(val);}
        }
    }
}
