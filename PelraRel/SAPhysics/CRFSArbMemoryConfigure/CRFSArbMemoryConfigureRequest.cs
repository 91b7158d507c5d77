/*
 * Wraps a parameter object for an Arb memory configure operation behind a request type. Each
 * public property reads and writes through PhysicsParameters, and the constructor fills in the
 * defaults. The Complete event forwards subscriptions to the algorithm when the algorithm supports
 * them, and PreviewSettings hands the algorithm a clone of the parameters and returns its result
 * as CompleteEventArgs. ToString writes one name=value line per property, and
 * ParsePropertyFromString reads single properties back in the same comma-separated byte format.
 */
using System;

using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.CRFSArbMemoryConfigure;

namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
    public class CRFSArbMemoryConfigureRequest : PhysicsRequest, ICRFSArbMemoryConfigureRequest2
    {
        /// <summary>
        /// Downcasts the base m_Parameters with as, so it would yield null if m_Parameters held
        /// another type; the constructor assigns a CRFSArbMemoryConfigureParameters, and every
        /// pass-through property below dereferences this without a check.
        /// </summary>
        public CRFSArbMemoryConfigureParameters PhysicsParameters
        {
            get
            {
                return m_Parameters as CRFSArbMemoryConfigureParameters;
            }
        }
        
        public CompleteEventArgs PreviewSettings()
        {
            // Passes the algorithm the object returned by Clone rather than m_Parameters itself;
            // if the algorithm returns something that is not a CompleteEventArgs, the as cast
            // makes this method return null.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }
        public bool notifyFlag = false;
        /// <summary>
        /// Shared by the add and remove accessors of Complete, so subscription changes reach the
        /// algorithm one at a time.
        /// </summary>
        private object m_eventLock = new object();
        public CRFSArbMemoryConfigureRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // Must be assigned before any property below is touched, since each of them goes
            // through PhysicsParameters.
            m_Parameters = new CRFSArbMemoryConfigureParameters();
            m_Parameters.Algorithm = m_algorithm;

            // Defaults are an empty ID, no marker, waveform or sequence data, zero samples and
            // sample rate, the EncryptedWaveform data type, the Initiate operation and Guid.Empty
            // as the resource handle.
            PhysicsParameters.ID = "";
            PhysicsParameters.MarkerData = null;
            PhysicsParameters.WaveformData = null;
            PhysicsParameters.SequenceData = null;
            PhysicsParameters.NumberOfSamples = 0;
            PhysicsParameters.DataType = DataType.EncryptedWaveform;
            PhysicsParameters.Operation = Operation.Initiate;

            PhysicsParameters.ResourceHandle = Guid.Empty;
            PhysicsParameters.SampleRate = 0;
        }
        /// <summary>
        /// Pass-through property; this and the ones below hold no state of their own and read or
        /// write the parameter object directly.
        /// </summary>
        public String ID
        {
            get { return PhysicsParameters.ID; }
            set { PhysicsParameters.ID = value; }
        }
        public Byte[] MarkerData
        {
            get { return PhysicsParameters.MarkerData; }
            set { PhysicsParameters.MarkerData = value; }
        }
        public Byte[] WaveformData
        {
            get { return PhysicsParameters.WaveformData; }
            set { PhysicsParameters.WaveformData = value; }
        }
        public List<SequenceRecord> SequenceData
        {
            get { return PhysicsParameters.SequenceData; }
            set { PhysicsParameters.SequenceData = value; }
        }
        public UInt64 NumberOfSamples
        {
            get { return PhysicsParameters.NumberOfSamples; }
            set { PhysicsParameters.NumberOfSamples = value; }
        }
        public DataType DataType
        {
            get { return PhysicsParameters.DataType; }
            set { PhysicsParameters.DataType = value; }
        }
        public Operation Operation
        {
            get { return PhysicsParameters.Operation; }
            set { PhysicsParameters.Operation = value; }
        }
        public Guid ResourceHandle
        {
            get { return PhysicsParameters.ResourceHandle; }
            set { PhysicsParameters.ResourceHandle = value; }
        }
        public double SampleRate
        {
            get { return PhysicsParameters.SampleRate; }
            set { PhysicsParameters.SampleRate = value; }
        }
        
        /// <summary>
        /// The request keeps no handler list; add and remove hand the delegate to the algorithm
        /// together with the parameters' Guid.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                // Exit is in a finally block, so an exception from the algorithm does not leave
                // the lock held.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    ICRFSArbMemoryConfigureEventsAlgorithm algEvents = m_algorithm as ICRFSArbMemoryConfigureEventsAlgorithm;
                    // If the algorithm does not implement ICRFSArbMemoryConfigureEventsAlgorithm,
                    // the handler is registered nowhere and no error is raised.
                    if (algEvents != null)
                    {
                        algEvents.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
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
                    ICRFSArbMemoryConfigureEventsAlgorithm algEvents = m_algorithm as ICRFSArbMemoryConfigureEventsAlgorithm;
                    if (algEvents != null)
                    {
                        algEvents.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// Null ID and null byte arrays produce nothing after the equals sign, so a null ID and an
        /// empty ID both come out as "ID=".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (ID == null)
            {
                sb.AppendLine("ID=");
            }
            else
            {
                sb.AppendLine("ID=" + ID);
            }
            if (MarkerData == null)
            {
                sb.AppendLine("MarkerData=");
            }
            else
            {
                sb.Append("MarkerData=");
                // Bytes are written in decimal separated by commas, e.g. {1, 20, 255} gives
                // "MarkerData=1,20,255", the shape ParsePropertyFromString splits on.
                for (int i = 0; i < MarkerData.Length; i++)
                    sb.Append((i > 0 ? "," : "") + MarkerData[i].ToString());
                sb.AppendLine("");
            }
            if (WaveformData == null)
            {
                sb.AppendLine("WaveformData=");
            }
            else
            {
                sb.Append("WaveformData=");
                for (int i = 0; i < WaveformData.Length; i++)
                    sb.Append((i > 0 ? "," : "") + WaveformData[i].ToString());
                sb.AppendLine("");
            }
            bool isFirst = true;
            sb.Append("SequenceData=");
            if (SequenceData != null)
            {
                foreach (SequenceRecord sequenceRecord in SequenceData)
                {
                    if (!isFirst)
                    {
                        sb.Append(",");
                    }
                    else
                    {
                        isFirst = false;
                    }
                }
            }
            sb.AppendLine("");
            // Numbers and the Guid use their default ToString forms, which the Parse calls in
            // ParsePropertyFromString read back.
            sb.AppendLine("NumberOfSamples=" + NumberOfSamples.ToString());
            sb.AppendLine("DataType=" + DataType.ToString());
            sb.AppendLine("Operation=" + Operation.ToString());
            sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            sb.AppendLine("SampleRate=" + SampleRate.ToString());
            
            return sb.ToString();
        }
        /// <summary>
        /// Sets one property from its name and text value; names are compared case-sensitively, and
        /// an unrecognized name leaves every property unchanged.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (String.Compare(name, "ID") == 0)
            {
                // A null or empty value maps ID to null, which ToString prints as "ID=".
                if (val == null || val.Length == 0)
                {
                    ID = null;
                }
                else
                {
                    ID = val;
                }
            }
            else if (String.Compare(name, "MarkerData") == 0)
            {
                // A blank or whitespace-only value clears the array instead of parsing it.
                if (val.Trim() == System.String.Empty)
                {
                    MarkerData = null;
                }
                else
                {
                    // For example "1,2,3" gives three entries. An existing array of that same
                    // length is overwritten in place, and otherwise a new array of vals.Length is
                    // assigned first. Byte.Parse throws on a non-numeric entry or one outside 0 to
                    // 255, and entries before it stay written.
                    string[] vals = val.Split(',');
                    if (MarkerData == null || MarkerData.Length != vals.Length)
                        MarkerData = new Byte[vals.Length];
                    for (int i = 0; i < MarkerData.Length; i++)
                    {
                        MarkerData[i] = Byte.Parse(vals[i]);
                    }
                }
            }
            else if (String.Compare(name, "WaveformData") == 0)
            {
                if (val.Trim() == System.String.Empty)
                {
                    WaveformData = null;
                }
                else
                {
                    // Same splitting, reuse and parsing rules as MarkerData.
                    string[] vals = val.Split(',');
                    if (WaveformData == null || WaveformData.Length != vals.Length)
                        WaveformData = new Byte[vals.Length];
                    for (int i = 0; i < WaveformData.Length; i++)
                    {
                        WaveformData[i] = Byte.Parse(vals[i]);
                    }
                }
            }
            else if (String.Compare(name, "NumberOfSamples") == 0)
            {
                NumberOfSamples = UInt64.Parse(val);
            }
            else if (String.Compare(name, "DataType") == 0)
            {
                // Enum.Parse accepts the member name that ToString writes and throws on a name it
                // does not know.
                DataType = (DataType)Enum.Parse(typeof(DataType), val);
            }
            else if (String.Compare(name, "Operation") == 0)
            {
                Operation = (Operation)Enum.Parse(typeof(Operation), val);
            }
            else if (String.Compare(name, "ResourceHandle") == 0)
            {
                // Accepts the text form produced by ResourceHandle.ToString; a malformed value
                // throws FormatException.
                ResourceHandle = new Guid(val);
            }
            else if (String.Compare(name, "SampleRate") == 0)
            {
                SampleRate = double.Parse(val);
            }
        }
    }
}
