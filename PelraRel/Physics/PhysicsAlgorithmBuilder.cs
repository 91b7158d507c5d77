using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using PelraRel.Physics.Batch;
using PelraRel.Physics.ParallelBatch;
using PelraRel.Physics.RequestTypesList;
using PelraRel.Physics.Logging;

namespace PelraRel.Physics
{
	/// <summary>
	/// This attribute is used for identifying which concrete algorithms are part of a 
	/// particular alignment group.
	/// </summary>
	public class AlignmentGroupAttribute : System.Attribute 
	{
		/// <summary>
		/// Stored as given with no check, so a null or empty group name is kept as is.
		/// </summary>
		private string m_Group;

		/// <summary>
		/// This overloaded constructor takes the given name string and stores
		/// it in the m_Group member which may be later retrieved by the Group property.
		/// </summary>
		/// <param name="group">The string name of the group to which the attached alignment algorithm belongs.</param>
		public AlignmentGroupAttribute(string group)
		{
			m_Group = group;
		}

		/// <summary>
		/// This Group property returns the string of the alignment group with which the attached
		/// alignment algorithm is associated.
		/// </summary>
		public string Group
		{
			get
			{
				return m_Group;
			}
		}
	}

	/// <summary>
	/// This attribute is used for identifying which concrete algorithms are part of a 
	/// particular alignment group. A second attribute, such as this one, is required
	/// for naming the appropriate alignment instance that is attached with a given
	/// alignment algorithm.
	/// </summary>
	public class AlignmentInstanceAttribute : System.Attribute 
	{
		/// <summary>
		/// Stored as given with no check, so a null or empty instance name is kept as is.
		/// </summary>
		private string m_InstanceType;

		/// <summary>
		/// This overloaded constructor takes the given name string and stores
		/// it in the m_InstanceType member which may be later retrieved by the InstanceType property.
		/// </summary>
		/// <param name="instanceType">The string name of the instance to which the attached concrete algorithm uses or accesses.</param>
		public AlignmentInstanceAttribute(string instanceType)
		{
			m_InstanceType = instanceType;
		}

		/// <summary>
		/// This InstanceType property returns the string of the alignment instance with which 
		/// the attached alignment algorithm interacts or second attribute is designating.
		/// </summary>
		public string InstanceType
		{
			get
			{
				return m_InstanceType;
			}
		}
	}

	/// <summary>
	/// This attribute is used for enabling runtime alignment requests.  A given alignment with
	/// a given idenfifing key string will be part of this special set if the alignment attached has
	/// this attribute along with its priority value and if it is given alignment type that is
	/// different than HADS.MOST.
	/// </summary>
	public class AlignAllNowAttribute : System.Attribute 
	{
		/// <summary>
		/// There is no range check, so any int is kept, including negative and repeated values. The
		/// attribute itself does not decide the order of two alignments with the same priority.
		/// </summary>
		private int m_Priority;

		/// <summary>
		/// Constructs an AlignAllNowaAttribute object.
		/// This overloaded constructor takes the given priority value and stores
		/// it in the m_Priority member which may be later retrieved by the Priority property.
		/// </summary>
		/// <param name="priority">The priority value indicating the position of this alignment within the alignment list passed to the Physics Server.</param>
		public AlignAllNowAttribute(int priority)
		{
			m_Priority = priority;
		}

		/// <summary>
		/// Whether the attached alignment takes part (Do) or is left out (DoNot).
		/// </summary>
		public enum DoOrNot
		{
			DoNot = 0,
			Do = 1,
		}

		/// <summary>
		/// False when the alignment is marked DoNot: it carries the attribute but is not part of the set.
		/// </summary>
		private bool m_Enabled = true;

		/// <summary>
		/// Marks the alignment as part of the set (Do, priority 1) or not (DoNot).
		/// </summary>
		public AlignAllNowAttribute(DoOrNot doOrNot)
			: this((int)doOrNot)
		{
			m_Enabled = doOrNot == DoOrNot.Do;
		}

		/// <summary>
		/// True unless the attribute was given DoOrNot.DoNot.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return m_Enabled;
			}
		}

		/// <summary>
		/// This Priority property returns the priority of an alignment algorithm.  Those marked as such are added to an execution list within the Physics Server.
		/// </summary>
		public int Priority
		{
			get
			{
				return m_Priority;
			}
		}
	}

	/// <summary>
	/// This attribute is used for enabling power-up alignment requests.  A given alignment with
	/// a given idenfifing key string will be part of this set if the alignment attached has
	/// this attribute along with its priority value and if it is given alignment type that is
	/// different than HADS.MOST.
	/// </summary>
	public class PowerUpAlignAttribute : System.Attribute
	{
		/// <summary>
		/// There is no range check, so any int is kept, including negative and repeated values.
		/// </summary>
		private int m_Priority;

		/// <summary>
		/// Constructs an PowerUpAlignAttribute object.
		/// This overloaded constructor takes the given priority value and stores
		/// it in the m_Priority member which may be later retrieved by the Priority property.
		/// </summary>
		/// <param name="priority">The priority value indicating the position of this alignment within the alignment list passed to the Physics Server.</param>
		public PowerUpAlignAttribute(int priority)
		{
			m_Priority = priority;
		}

		/// <summary>
		/// Whether the attached alignment takes part (Do) or is left out (DoNot).
		/// </summary>
		public enum DoOrNot
		{
			DoNot = 0,
			Do = 1,
		}

		/// <summary>
		/// False when the alignment is marked DoNot: it carries the attribute but is not part of the set.
		/// </summary>
		private bool m_Enabled = true;

		/// <summary>
		/// Marks the alignment as part of the set (Do, priority 1) or not (DoNot).
		/// </summary>
		public PowerUpAlignAttribute(DoOrNot doOrNot)
			: this((int)doOrNot)
		{
			m_Enabled = doOrNot == DoOrNot.Do;
		}

		/// <summary>
		/// True unless the attribute was given DoOrNot.DoNot.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return m_Enabled;
			}
		}

		/// <summary>
		/// This Priority property returns the priority of an alignment algorithm.  Those marked as such are added to an execution list within the Physics Server.
		/// </summary>
		public int Priority
		{
			get
			{
				return m_Priority;
			}
		}
	}

	/// <summary>
	/// This attribute is used for enabling scheduled alignment requests.  A given alignment with
	/// a given idenfifing key string will be part of this set if the alignment attached has
	/// this attribute along with its priority value and if it is given alignment type that is
	/// different than HADS.MOST.
	/// </summary>
	public class ScheduledAlignmentAttribute : System.Attribute 
	{
		/// <summary>
		/// There is no range check, so any int is kept, including negative and repeated values.
		/// </summary>
		private int m_Priority;

		/// <summary>
		/// Constructs an ScheduledAlignmentAttribute object.
		/// This overloaded constructor takes the given priority value and stores
		/// it in the m_Priority member which may be later retrieved by the Priority property.
		/// </summary>
		/// <param name="priority">The priority value indicating the position of this alignment within the alignment list passed to the Physics Server.</param>
		public ScheduledAlignmentAttribute(int priority)
		{
			m_Priority = priority;
		}

		/// <summary>
		/// Whether the attached alignment takes part (Do) or is left out (DoNot).
		/// </summary>
		public enum DoOrNot
		{
			DoNot = 0,
			Do = 1,
		}

		/// <summary>
		/// False when the alignment is marked DoNot: it carries the attribute but is not part of the set.
		/// </summary>
		private bool m_Enabled = true;

		/// <summary>
		/// Marks the alignment as part of the set (Do, priority 1) or not (DoNot).
		/// </summary>
		public ScheduledAlignmentAttribute(DoOrNot doOrNot)
			: this((int)doOrNot)
		{
			m_Enabled = doOrNot == DoOrNot.Do;
		}

		/// <summary>
		/// True unless the attribute was given DoOrNot.DoNot.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return m_Enabled;
			}
		}

		/// <summary>
		/// This Priority property returns the priority of an alignment algorithm.  Those marked as such are added to an execution list within the Physics Server.
		/// </summary>
		public int Priority
		{
			get
			{
				return m_Priority;
			}
		}
	}

	/// <summary>
	/// This attribute is used for providing a way to mark alignments as REQUIRED during
	/// powerup.  This means that if a given alignment is part of the Power-Up alignment list,
	/// the IsRequired flag will cause the PAC to return false if the alignment has
	/// failed.
	/// </summary>
	public class RequiredPowerUpAlignAttribute : System.Attribute 
	{
		/// <summary>
		/// An alignment carrying this attribute with false counts as not required, the same as one
		/// without it.
		/// </summary>
		private bool m_isRequired;

		/// <summary>
		/// Constructs an RequiredPowerUpAlignAttribute object.
		/// This overloaded constructor takes the given flag and stores
		/// it in the m_isRequired member which may be later retrieved by the IsRequired property.
		/// </summary>
		/// <param name="isRequired">Whether the alignment must pass during Power-Up alignments.</param>
		public RequiredPowerUpAlignAttribute(bool isRequired)
		{
			m_isRequired = isRequired;
		}

		/// <summary>
		/// This IsRequired returns whether the given alignment must pass for HADS
		/// to consider Physics successful during Power-Up alignments.
		/// </summary>
		public bool IsRequired
		{
			get
			{
				return m_isRequired;
			}
		}
	}
    /// <summary>
    /// Base class for the PhysicsAlgorithmBuilder. The abstract method factory methods must be
    /// implemented by the derived class.
    /// </summary>
    public abstract class PhysicsAlgorithmBuilder
    {
        /// <summary>
        /// This Factory Method creates a new algorithm object to process a requested algorithm
        /// that was sent to the process server.
        /// </summary>
        /// <param name="server">A reference to the physics server that we need to send events</param>
        /// <returns>An algorithm derived from the IPhysicsAlgorithm interface</returns>
        public abstract IPhysicsAlgorithm ConstructAlgorithm( PhysicsServer server );

        /// <summary>
        /// This Factory Method creates a new algorithm object to process a requested algorithm
        /// that was sent to the process server.
        /// </summary>
        /// <param name="server">A reference to the physics server that we need to send events</param>
        /// <returns>An algorithm derived from the IPhysicsAlgorithm interface</returns>
        public abstract IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args);

        /// <summary>
        /// This virtual Factory Method creates a new algorithm object to process a requested algorithm
        /// that was sent to the process server. In this generic PhysicsAlgorithmBuilder the default parameter
        /// queue has a value of '0' and no algorithm is created.
        /// </summary>
        /// <param name="server">A reference to the physics server that we need to send events</param>
        /// <param name="queue">A queue specifier used by certain PhysicsAlgorithmBuilder's to choose between different
        /// implementations.
        /// </param>
        /// <returns>
        /// An algorithm derived from the IPhysicsAlgorithm interface
        /// </returns>
        public virtual IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, int queue = 0)
        {
            // Returns null unless a derived builder overrides it. InitializeAlgorithm calls this
            // overload only when queue is 1.
            return null;
        }
    };

    /// <summary>
    /// In addition to the methods required to build PhysicsAlgorithms, this derived class of
    /// PhysicsAlgorithmBuilder supplies additional methods for Algorithms which themselves
    /// contain predefined requests or alignments that that comprise of a group.  In addition,
    /// the Groups property is mandatory for this builder type.
    /// </summary>
    public abstract class PhysicsAlignmentAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        //Factory Methods
		/// <summary>
		/// This Factory Method creates a new IPhysicsAlgorithm with a given string identifying key.
		/// </summary>
		/// <param name="server">A reference to the physics server that we need to send events</param>
		/// <param name="s">Representative key().  For a method that accepts such a key, this key is used to retrieved that method from the overall structure of the underlying data structure which holds such methods.</param>
		/// <returns>An algorithm derived from the IPhysicsAlgorithm interface.</returns>
		public abstract IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, string s);

		/// <summary>
		/// This Factory Method creates a new IPhysicsAlgorithm with a given string identifying key.
		/// </summary>
		/// <param name="server">A reference to the physics server that we need to send events</param>
		/// <param name="s">Representative key().  For a method that accepts such a key, this key is used to retrieved that method from the overall structure of the underlying data structure which holds such methods.</param>
		/// <returns>An algorithm derived from the IPhysicsAlgorithm interface.</returns>
		public abstract IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, string s, Hashtable args);

		/// <summary>
		/// This virtual Property is used for retrieving a SortedList representing a list of 
		/// alignments that offers the flexibility of sorting prior to exposure to the algorithm
		/// attempting to iterate through the list.
		/// </summary>
		public virtual SortedList<int, string> SortedGroupsList
		{
			get
			{
				// A new empty list is built on every read, so a caller may change what it gets
				// without affecting later reads.
				return new SortedList<int, string>();
			}
		}

		/// <summary>
		/// This abstract Property is used for retrieving an ArrayList representing a list of 
		/// strings(s) representing strings used during runtime.
		/// </summary>
		public abstract ArrayList GroupsList { get; }

		/// <summary>
		/// This virtual Property is used for retrieving a Dictionary containing several SortedList
		/// instances for the purpose of identifying the specific ordering of Alignments contained
		/// within the AlignDich.dll library.  Each SortedList is mapped to a GroupName that allows
		/// the EditAlignment GUI to properly order the list of algorithms.
		/// </summary>
		public virtual Dictionary<string, SortedList<int, Tuple<string, Type>>> AlignmentsDictionary
		{
			get
			{
				// A new empty dictionary is built on every read, so a caller may change it without
				// affecting later reads.
				return new Dictionary<string, SortedList<int, Tuple<string, Type>>>();
			}
		}

		/// <summary>
		/// This abstract Property is used for retrieving a HashTable representing a list of string
		/// labels and Priority ArrayLists of Hashtables containing label/type pairs that express
		/// at least two groups(s) representing AlignAllNow, ScheduledAlign, and other unique
		/// groupings.
		/// </summary>
		public abstract Hashtable AlignmentsHT { get; }
    };

    /// <summary>
    /// Subclass of EventArgs with data pertaining to a new physics request.
    /// </summary>
    public class NewRequestEventArgs : EventArgs
    {
        private IPhysicsParameters2 m_Parameters;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pIn">IPhysicsParameters2 object associated with the request</param>
        public NewRequestEventArgs(IPhysicsParameters2 pIn)
        {
            // The value may be null, because FireNewRequest passes the request through an "as
            // IPhysicsParameters2" cast.
            m_Parameters = pIn;
        }

        /// <summary>
        /// Property for getting the parameters that give
        /// additional information for the specific request.
        /// </summary>
        public IPhysicsParameters2 Parameters
        {
            get { return m_Parameters; }
        }
    }

    /// <summary>
    /// This class is responsible for making the Physics Library available
    /// as a Windows Process. This server accepts all incoming calls, stores them in
    /// a queue and sends an acknowledgment back to the client. Clients can fire a
    /// PauseRequest() , Continue() or Step() to control the flow of the Server.
    /// When a Continue is passed, the first followed by all the requests in the
    /// queue at that time are processed and the Algorithm completed events are all
    /// fired from this class.The Stop Request will shut down the queue and reset
    /// internal settings.
    /// </summary>
    public class PhysicsServer : MarshalByRefObject, IPhysicsServer
    {
        //Delegate Declaration
        public delegate void NewRequestEventHandler(object sender, NewRequestEventArgs args);

        //Event Declaration
        public event NewRequestEventHandler  NewRequest;

        /// <summary>
        /// Constructs a PhysicsServer object using the given Hashtable of algorithm builders.
        /// </summary>
        /// <param name="algorithmBuilders">A Hashtable of algorithm builders to use when constructing PhysicsServer</param>
        public PhysicsServer(Hashtable algorithmBuilders)
        {
            m_Version = new Version(this.GetType().AssemblyQualifiedName);
            // Hashtable.Clone is a shallow copy, so the entries added below do not change the
            // caller's table, but the builders themselves are shared with it. A null table throws
            // here.
            m_AlgorithmBuilders = algorithmBuilders.Clone() as Hashtable;
            m_RequestTypeMap = new Dictionary<Type, string>();

            //Hard add ParallelBatch and Batch, everything else from configuration file
            m_AlgorithmBuilders["ParallelBatch"] = new ParallelBatchAlgorithmBuilder();
            // Indexer assignment replaces any configured builder with the same key instead of
            // throwing, so Batch and ParallelBatch always use these two builders.
            m_AlgorithmBuilders["Batch"] = new BatchAlgorithmBuilder();

            //Construct the request types inside a list, skip alignment keys
            //Add the request types list built from configuration
            //Build the list of alignments using SortedGroupsList and AlignmentsDictionary
            //from the Alignment builder and add the alignments list

            List<string> RequestTypesStrings = new List<string>();

            // The keys read here already include Batch and ParallelBatch. RequestTypesList and
            // AlignmentsList are not among them because they are added afterwards. Hashtable key
            // order is not defined, so neither is the order of the resulting list.
            foreach (string str in m_AlgorithmBuilders.Keys)
            {
                // The comparison is case-sensitive, so only the exact key "Alignment" is left out.
                if (String.Compare(str, "Alignment") != 0)
                {
                    RequestTypesStrings.Add(str);
                }
            }

			RequestTypesListAlgorithmBuilder RequestsListBuilder = new RequestTypesListAlgorithmBuilder();		

			RequestsListBuilder.Requests = RequestTypesStrings.ToArray();

            // This is registered after the array has been built, so the array does not name
            // RequestTypesList itself.
            m_AlgorithmBuilders["RequestTypesList"] = RequestsListBuilder;

            AlignmentsListAlgorithmBuilder AlignmentListBuilder = new AlignmentsListAlgorithmBuilder();			

            // Precondition: the configuration must register "Alignment" with a builder derived
            // from PhysicsAlignmentAlgorithmBuilder. Any other type throws InvalidCastException
            // here. A missing entry gives null, which then throws on the next line.
            PhysicsAlignmentAlgorithmBuilder AlignmentBuilder = (PhysicsAlignmentAlgorithmBuilder)m_AlgorithmBuilders["Alignment"];

            AlignmentListBuilder.AlignmentsHT = AlignmentBuilder.AlignmentsDictionary;
			AlignmentListBuilder.GroupsList = AlignmentBuilder.SortedGroupsList;

            // Like RequestTypesList, this entry is added after the request-type array was taken,
            // so it is not listed there either.
            m_AlgorithmBuilders["AlignmentsList"] = AlignmentListBuilder;

            // The capacity of 4 is only a starting size. The map grows as
            // InitAlternateQueueServers adds queue ids.
            m_QueueMap = new Dictionary<int, int>(4);

            // add mapping for main queue id == 0
            m_QueueMap.Add(MainQueueId, 0);

            // This lock guards additions to m_QueueMap and m_QueueServers when alternate queues
            // are created.
            m_QueueSetLock = new object();

            // initial server for queue id == 0
            QueueServer queueServer = new QueueServer(this);
            m_QueueServers = new List<QueueServer>(4);
            // Index 0 is always the main queue. Its worker thread does not start until Init is
            // called.
            m_QueueServers.Add(queueServer);
        }


		#region Public Methods

        private enum QueueServerStates
        {
            Undefined = 0,
            ShuttingDown = 1,
            Running = 2,
            Paused = 3
        };

        /// <summary>
        /// this property controls whether machine will be executing requests using more than the highest queue
        /// this is a static class property
        /// </summary>
        public static bool MultiQueueEnabled
        {
            get{ return sm_MultiQueueEnabled; }
            // sm_initialized is static and becomes true in the first Init of any instance. After
            // that, writes to this property are silently ignored for the rest of the process.
            set { if (!sm_initialized) sm_MultiQueueEnabled = value; }
        }

        public IVersion Version { get { return m_Version; } }

        /// <summary>
        /// Gets and sets the port number on which to connect from the Physics Client.
        /// </summary>
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>
        /// Gets or Sets the .net ProcessPriority of the underlying Childprocess 
        /// this process must be set before Init() of server is called
        /// </summary>
        public System.Threading.ThreadPriority ThreadPriority
        {
            get { return m_QueueServerThreadPriority; }
            set 
            { 
                m_QueueServerThreadPriority = value;
                // Each queue applies its ThreadPriority at the top of its loop, so a change
                // reaches a running worker before it takes its next request. QueueServer.Init sets
                // its own value to Highest, so a value set before Init does not last past it.
                foreach (QueueServer queue in m_QueueServers)
                {
                    queue.ThreadPriority = value;
                }
            }
        }                    


        /// <summary>
        /// This method is needed to override the lifetime of the
        /// remote object
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Returning null gives the remoted object an unlimited lease, so it is not collected
            // while clients hold a proxy.
            return null;
        }

        /// <summary>
        /// This method creates the queue and starts processing the same.
        /// Call this method first after instantiating a PhysicsServer Object.
        /// </summary>
        public void Init()
        {
            // This freezes MultiQueueEnabled for every PhysicsServer in the process, because the
            // flag is static.
            sm_initialized = true;


            m_QueueServers[0].ThreadPriority = ThreadPriority;
            // Only the main queue is started here. Alternate queues start when an algorithm type
            // with queue ids is first recorded.
            m_QueueServers[0].Init(MainQueueId);

        }

        /// <summary>
        /// Is called when Client wishes to pause all communications and Algorithm execution.
        /// </summary>
        public void Pause()
        {
            // Each queue only sets a flag. A request that is already executing runs to completion
            // before that queue stops.
            foreach (QueueServer queue in m_QueueServers)
            {
                queue.Pause();
            }
        }

        /// <summary>
        /// Is called when Client wishes to pause all communications and Algorithm execution.  
        /// Additionally causes the process to wait until pausing is complete on all threads.
        /// </summary>
        public void PauseAndWait()
        {
            // All queues are told to pause before any wait, so they wind down together rather than
            // one after another.
            foreach (QueueServer queue in m_QueueServers)
            {
                queue.Pause();
            }
            foreach (QueueServer queue in m_QueueServers)
            {
                queue.WaitForPause();
            }
        }

        /// <summary>
        /// Is called when Client wishes to resume communications and Algorithm execution after
        /// PauseRequest() is called.
        /// </summary>
        public void Continue()
        {
            foreach (QueueServer queue in m_QueueServers)
            {
                queue.Continue();
            }
        }

        /// <summary>
        /// Is called when client wishes to execute just one request manually.
        /// Continue() should not be called prior to invoking this method
        /// </summary>
        public void Step()
        {
            //calling step on just one queue because calls to step on multiple queues are almost certainly
            //generated by someone not realizing how multiqueue works
            m_QueueServers[0].Step();
        }

        /// <summary>
        /// Is called by Client to abort execution of the server.
        /// queue must be initialized again before accepting further requests.
        /// </summary>
        public void Stop()
        {
            // All queues are told to stop before any join, so they shut down together. Each Join
            // blocks until that worker leaves its loop.
            foreach (QueueServer queue in m_QueueServers)
            {
                queue.Stop();
            }
            foreach (QueueServer queue in m_QueueServers)
            {
                queue.Thread.Join();
            }
        }

        /// <summary>
        /// This affects only the request each queue is executing now. Requests still queued are
        /// left in place.
        /// </summary>
        public void ForceAbort()
        {
            foreach (QueueServer queue in m_QueueServers)
            {
                queue.ForceAbort();
            }
        }

        /// <summary>
        /// Attempts to remove parameters from any queue
        /// </summary>
        /// <param name="parameters">parameters matching request to abort</param>
        /// <returns>whether parameters were successfully removed from a queue</returns>

        public bool AbortParameter(IPhysicsParameters parameters)
        {
            // The search stops at the first queue that hands the request back, and returns false
            // if none does. Each queue that does not remove it fires an abort-complete event for
            // it. A request held by a later queue can therefore produce such events from the
            // queues checked before it.
            bool abortResult = false;
            foreach (QueueServer queue in m_QueueServers)
            {
                abortResult = queue.AbortParameter(parameters);
                if (abortResult)
                {
                    break;
                }
            }
            return abortResult;
        }

        /// <summary>
        /// Is called by the Client for each algorithm to be executed.
        /// </summary>
        /// <param name="parameters">List of IPhysicsParameters to be executed</param>
        /// <param name="ASAP">
        /// True if these algorithms should be executed immediately
        /// </param>
        public void ProcessAlgorithm(ArrayList parameters, bool ASAP)
        {
            // We have to lock the calls to this method because of the potential
            // for multiple threads to have access to this object while
            // manipulating the PhysicsServer.Queue member.
            // For all intensive purposes, ProcessAlgorithm should be considered a critical section
            lock (this)
            {
                // If we want these algorithms to be executed immediately
                // we are going to front load the list in reverse
                // so we will ultimately maintain the same order, just with higher priority.
                if (ASAP)
                {
                    // Each item is pushed to the front, so walking backwards keeps the caller's
                    // order. For example, [A, B, C] is sent C, then B, then A, and the queue then
                    // starts A, B, C. The lock is reentrant, so the nested calls do not deadlock.
                    for (int i = parameters.Count - 1; i >= 0; i--)
                    {
                        IPhysicsParameters p = parameters[i] as IPhysicsParameters;
                        ProcessAlgorithm(p, ASAP);
                    }
                }
                else
                {
                    // The single-request overload takes no lock of its own. This lock keeps the
                    // requests of one list together only against other calls of this overload.
                    foreach (IPhysicsParameters p in parameters)
                    {
                        ProcessAlgorithm(p, ASAP);
                    }
                }
            }
        } //endof ProcessAlgorithm

        /// <summary>
        /// Is called by the Client for each algorithm to be executed.
        /// </summary>
        /// <param name="parameters">
        /// IPhysicsParameters to be executed
        /// </param>
        /// <param name="ASAP">
        /// True if this algorithm should be executed immediately
        /// </param>
        public void ProcessAlgorithm(IPhysicsParameters parameters, bool ASAP)
        {
            // Without multi-queue, or for an algorithm that is not a PhysicsAlgorithm, every
            // request goes to the main queue at index 0.
            int queueServerIndex = 0;
            int queueID = MainQueueId;
            if (sm_MultiQueueEnabled)
            {
                PhysicsAlgorithm algorithm = parameters.Algorithm as PhysicsAlgorithm;
                if (algorithm != null)
                {
                    queueID = algorithm.GetQueueID(parameters);
                    // Queue ids of 0 or below always route to the main queue.
                    if (queueID > 0)
                    {
                        lock (m_QueueSetLock)
                        {
                            // On a miss, TryGetValue sets the index to 0, so an id with no queue
                            // server falls back to the main queue.
                            m_QueueMap.TryGetValue(queueID, out queueServerIndex);
                        }
                    }
                }
            }
            // The list is read outside the lock. InitAlternateQueueServers adds a server before
            // its map entry, so any index found in the map already exists in the list.
            m_QueueServers[queueServerIndex].ProcessAlgorithm(parameters, ASAP);
        } //endof ProcessAlgorithm

		/// <summary>
		/// Relay NewRequest event to all subscribers.
		/// </summary>
		/// <param name="parameters">Parameters associated with the request</param>
        internal void FireNewRequest(
            IPhysicsParameters parameters)
        {
            // Subscribers receive null Parameters when the request does not implement
            // IPhysicsParameters2.
            if (NewRequest != null)                            	
                NewRequest(this, new NewRequestEventArgs(parameters as IPhysicsParameters2));
        }

        /// <summary>
        /// Creates a physics algorithm to process. Called by Physics Client prior to
        /// queueing request in ProcessAlgorithm method. The algorithms are contained in
        /// the assembly provided in the config file and the sequence of algorithms
        /// to be processed in the algorithms to be processed.
        /// </summary>
        /// <param name="algorithmType">Algorithm is the name of the class in string form.
        /// This is used by the physics Server process to instantiate the physics Algorithm .
        /// </param>
        /// <returns>A fully populated PhysicsAlgorithm instance</returns>
        public IPhysicsAlgorithm InitializeAlgorithm(string algorithmType)
        {
            // Queue 0 selects the single-argument factory in the overload below.
            return InitializeAlgorithm(algorithmType, 0);
        }

        /// <summary>
        /// Creates a physics algorithm to process. Called by Physics Client prior to
        /// queueing request in ProcessAlgorithm method. The algorithms are contained in
        /// the assembly provided in the config file and the sequence of algorithms
        /// to be processed in the algorithms to be processed.
        /// </summary>
        /// <param name="algorithmType">Algorithm is the name of the class in string form.
        /// This is used by the physics Server process to instantiate the physics Algorithm .
        /// </param>
        /// <param name="queue">A queue specifier used by certain PhysicsAlgorithmBuilder's to choose between different
        /// implementations.
        /// </param>
        /// <returns>A fully populated PhysicsAlgorithm instance</returns>
        public IPhysicsAlgorithm InitializeAlgorithm(string algorithmType, int queue)
        {            
            // An unknown algorithmType gives a null builder. The method then returns null and
            // records nothing. An entry that is not a PhysicsAlgorithmBuilder throws
            // InvalidCastException.
            PhysicsAlgorithmBuilder Builder =
                (PhysicsAlgorithmBuilder)m_AlgorithmBuilders[algorithmType];

            IPhysicsAlgorithm PhysAlg = null;
            if (Builder != null)
            {                
                // Only queue 1 uses the queue-aware factory. Every other value, such as 0 or 2,
                // uses the plain one.
                if (queue == 1) { PhysAlg = Builder.ConstructAlgorithm(this, queue); }
                else            { PhysAlg = Builder.ConstructAlgorithm(this); }

                ((PhysicsAlgorithm)PhysAlg).MyBuilder = Builder;
            }

            // Record the request type
            RecordRequestType(PhysAlg, algorithmType);

            return PhysAlg;
        }


        /// <summary>
        /// Creates a physics algorithm to process. This method is used for internal testing.
        /// </summary>
        /// <param name="algorithmType">Algorithm is the name of the class in string form.
        /// This is used by the physics Server process to instantiate the physics Algorithm .
        /// </param>
        /// <returns>A fully populated PhysicsAlgorithm instance</returns>
        public IPhysicsAlgorithm InitializeAlgorithmForInternalUse(string algorithmType)
        {
            return InitializeAlgorithmForInternalUse(algorithmType, null);
        }

        /// <summary>
        /// Creates a physics algorithm to process. This method is used for internal testing.
        /// </summary>
        /// <param name="algorithmType">Algorithm is the name of the class in string form.
        /// This is used by the physics Server process to instantiate the physics Algorithm .
        /// </param>
        /// <returns>A fully populated PhysicsAlgorithm instance</returns>
        public IPhysicsAlgorithm InitializeAlgorithmForInternalUse(string algorithmType, Hashtable args)
        {
            PhysicsAlgorithmBuilder Builder =
                (PhysicsAlgorithmBuilder)m_AlgorithmBuilders[algorithmType];

            IPhysicsAlgorithm PhysAlg = null;
            // An unknown algorithmType gives null and records nothing. args may be null when
            // called from the overload above.
            if (Builder != null)
            {
                PhysAlg = Builder.ConstructAlgorithmForInternalUse(this, args);

				((PhysicsAlgorithm)PhysAlg).MyBuilder = Builder;
            }

            RecordRequestType(PhysAlg, algorithmType);

            return PhysAlg;
        }

        /// <summary>
        /// Creates a physics alignment algorithm to process. Called by physics server prior to
        /// queueing request in ProcessAlgorithm method. The algorithms are contained in
        /// the assembly provided in the config file.
        /// </summary>
        /// <param name="algorithmType">The type of alignment algorithm which we plan to instantiate.
        /// This is used by the physics Server process to instantiate the physics Alignment Algorithm .
        /// </param>
        /// <returns>A fully populated PhysicsAlgorithm instance</returns>
        public IPhysicsAlgorithm InitializeAlignmentAlgorithm(string algorithmType)
        {
            // The "Alignment" key always exists and has this type here, because the constructor
            // already required it.
            PhysicsAlignmentAlgorithmBuilder builder =
                    (PhysicsAlignmentAlgorithmBuilder)m_AlgorithmBuilders["Alignment"];

			IPhysicsAlgorithm newAlgorithm = builder.ConstructAlgorithm(this, algorithmType);

			// If the builder returns null for an unknown key, nothing is recorded and null is
			// returned.
			if (newAlgorithm != null) 
			{
				((PhysicsAlgorithm)newAlgorithm).MyBuilder = builder;
			}

            // Record the request type
            RecordRequestType(newAlgorithm, algorithmType);

            return newAlgorithm;
        }

		/// <summary>
		/// This method is used for internal testing purposes and allows an PhysicsAlignmentAlgorithmBuilder to be 
		/// constructed via passing of it's string name without accessing the IPhysicsServer->PhysicsServer class.
		/// </summary>
		/// <param name="algorithmType"></param>
		/// <returns></returns>
		public IPhysicsAlgorithm InitializeAlignmentAlgorithmForInternalUse(string algorithmType)
		{
			return InitializeAlignmentAlgorithmForInternalUse(algorithmType, null);
		}

		/// <summary>
		/// This overloaded method is used for internal testing purposes and allows an PhysicsAlignmentAlgorithmBuilder 
		/// to be constructed via passing of it's string name without accessing the IPhysicsServer->PhysicsServer class.
		/// This overloaded method also adds some capability to customize the constructed physics alignment
		/// algorithm due to the arguments that may be passed via the hashtable.
		/// </summary>
		/// <param name="algorithmType"></param>
		/// <returns></returns>
		public IPhysicsAlgorithm InitializeAlignmentAlgorithmForInternalUse(string algorithmType, Hashtable args)
		{
			PhysicsAlignmentAlgorithmBuilder Builder =
				(PhysicsAlignmentAlgorithmBuilder)m_AlgorithmBuilders["Alignment"];

			// args is null when called from the single-argument overload.
			IPhysicsAlgorithm PhysAlg = Builder.ConstructAlgorithmForInternalUse(this, algorithmType, args);

			if (PhysAlg != null)
			{
				((PhysicsAlgorithm)PhysAlg).MyBuilder = Builder;
			}

			RecordRequestType(PhysAlg, algorithmType);

			return PhysAlg;
		}

        /// <summary>
        /// Get the request type string that corresponds to the given algorithm.
        /// </summary>
        /// <param name="algorithm">Physics Algorithm for which we wish to ascertain a request type descriptor string</param>
        /// <returns>Physics Algorithm string type descriptor</returns>
        public string GetRequestName(IPhysicsAlgorithm algorithm)
        {
            // Returns an empty string for an algorithm type never created through this server's
            // Initialize methods. A null algorithm throws.
            string type = "";
            if (m_RequestTypeMap.ContainsKey(algorithm.GetType()))
                type = m_RequestTypeMap[algorithm.GetType()];
            return type;
        }


        #endregion

		#region Private Methods

        /// <summary>
        /// The map is keyed by runtime type, and the first name recorded for a type is kept.
        /// Alternate queue servers are therefore checked only once per algorithm type, the first
        /// time it is created.
        /// </summary>
        private void RecordRequestType(IPhysicsAlgorithm algorithm, string algorithmType)
        {
            Type t = null;
            if (algorithm != null)
            {
                t = algorithm.GetType();
                if (!m_RequestTypeMap.ContainsKey(t))
                {
                    m_RequestTypeMap.Add(t, algorithmType);

                    // if this algorithm has a queue id set, check if a queue server has already been launched for this queue id,
                    // and if not, create one for it
                    if (PhysicsServer.MultiQueueEnabled)
                        InitAlternateQueueServers(algorithm);
                }
            }
        }

        /// <summary>
        /// New queue ids get the next free index in the order they first appear. For example, if
        /// the first ids seen are {2, 1}, then id 2 maps to index 1 and id 1 maps to index 2.
        /// </summary>
        private void InitAlternateQueueServers(IPhysicsAlgorithm algorithm)
        {
            PhysicsAlgorithm physAlgorithm = algorithm as PhysicsAlgorithm;
            if (physAlgorithm != null)
            {
                IList<int> queueIDs = physAlgorithm.GetQueueIdSet();
                if (queueIDs != null)
                {
                    lock (m_QueueSetLock)
                    {
                        foreach (int queueID in queueIDs)
                        {
                            // Ids of 0 or below are skipped, because 0 is the main queue and is
                            // always mapped.
                            if (queueID > 0)
                            {
                                if (!m_QueueMap.ContainsKey(queueID))
                                {
                                    QueueServer queueServer = new QueueServer(this);
                                    queueServer.ThreadPriority = ThreadPriority;
                                    // The server is started and added to the list before its map
                                    // entry exists. Lock-free readers in ProcessAlgorithm
                                    // therefore never look up an index that the list does not have
                                    // yet.
                                    queueServer.Init(queueID);
                                    m_QueueServers.Add(queueServer);
                                    // After Add, Count - 1 is the index of the server just added.
                                    m_QueueMap.Add(queueID, m_QueueServers.Count - 1);
                                }
                            }
                        }
                    }
                }
            }
        }

		#endregion

        #region Private Members

        List<QueueServer> m_QueueServers; 
        private Hashtable m_AlgorithmBuilders;
        private Dictionary<Type, string> m_RequestTypeMap; // maps PhysicsAlgorithm types to a request name
        private Version m_Version;
        private int m_Port;
        /// <summary>
        /// Both flags are static and shared by every PhysicsServer in the process.
        /// </summary>
        private static bool sm_initialized = false;
        private static bool sm_MultiQueueEnabled = false;

        // Map queue ids to index in m_QueueServers. In the current implementation queueID = 1 ->  m_QueueServers[1] etc.
        // m_QueueMap provides the flexibility to add more queue servers on the fly in the future. 
        // For example, this approach would support having queueID = 1 ->  m_QueueServers[1], queueID = 2 ->  m_QueueServers[4] etc.
        Dictionary<int, int> m_QueueMap;

        // used to control access when maintaining the invariants necessary in the member data
        // unsynchronized members : m_QueueServers, m_QueueMap
        // unsynchronized members can be read (see QueueServer.ProcessAlgorithm) without concern for race conditions
        object m_QueueSetLock;
        #region ConstDeclarations...
        /// <summary>
        /// The constructor maps this id to index 0 of m_QueueServers.
        /// </summary>
        public const int MainQueueId = 0;
        #endregion
        #endregion


        /// <summary>
        /// Normal is used until a caller sets ThreadPriority.
        /// </summary>
        private System.Threading.ThreadPriority m_QueueServerThreadPriority = System.Threading.ThreadPriority.Normal;
    }

    /// <summary>
    /// This class processes the queues that provides synchronized to and from queuing of
    /// requests between the Client and the PhysicsEngine.
    /// </summary>
    class QueueServer
    {

        /// <summary>
        /// The constructor initializes the message queue class to its default values
        /// Reset the active algorithm to null and set the QueueServerState to Undefined.
        /// </summary>
        /// <param name="server">PhysicsServer that will do the Queue Processing</param>
        internal QueueServer(PhysicsServer server)
        {
            m_Server = server;
			m_RequestQueue = new MessageQueue();
            m_ActiveAlgorithm = null;
            // The worker loop only runs while the state is Running, so nothing is processed until
            // Init.
            m_QueueServerState = QueueServerStates.Undefined;
            m_QueueServerPaused = false;
            m_PauseAutoResetEvent = new AutoResetEvent(false);
            m_QueueIsPausedAutoResetEvent = new AutoResetEvent(false);
            this.ThreadPriority = server.ThreadPriority;
        }

        /// <summary>
        /// This function creates a child thread to runs the Physics process, sets the shell process state to
        /// Running and starts the internal handler that processes the Physics requests.
        /// </summary>
        internal void Init(int id)
        {
            // This must come before Thread.Start, because the loop exits at once on any state
            // other than Running.
            m_QueueServerState = QueueServerStates.Running;
            Thread = new System.Threading.Thread(new ThreadStart(ProcessRequest));
            Thread.Priority = ThreadPriority;
            // The worker formats and parses with PhysicsCulture.DefaultCulture instead of the
            // machine's culture.
            Thread.CurrentCulture = PhysicsCulture.DefaultCulture;
            // For example, id 0 gives "QueueServer" and id 2 gives "QueueServer2".
            Thread.Name = (id == PhysicsServer.MainQueueId) ? "QueueServer" : "QueueServer" + id.ToString();
            Thread.Priority = System.Threading.ThreadPriority.Highest;
            // Both the thread and the stored value end up Highest, whatever was requested. The
            // loop check then keeps the thread there until ThreadPriority is set again.
            ThreadPriority = System.Threading.ThreadPriority.Highest;
            Thread.Start();
        }

        /// <summary>
        /// This function pause the child process that passes requests to the Physics Engine after
        /// the currently executing request has been complete.
        /// </summary>
        internal void Pause()
        {
            // The worker only notices the flag at the top of its next iteration, so the request in
            // progress finishes first.
            m_QueueServerPaused = true;
            m_RequestQueue.Pulse();
        }

        /// <summary>
        /// This function waits until the queueserver is paused(called after calling Pause)
        /// </summary>
        internal void WaitForPause()
        {
            // The state is checked again after each wake, because the event may still be signalled
            // from an earlier pause.
            while (m_QueueServerState != QueueServerStates.Paused)
            {
                m_QueueIsPausedAutoResetEvent.WaitOne();
            }
        }

         /// <summary>
        /// This function resumes the process by releasing the lock on the AutoResetEvent
        /// that causes the child thread that passes requests to the underlying MessageQueue
        /// to be halted.
        /// </summary>
        internal void Continue()
        {
            // The flag is cleared before signalling, so the worker does not pause again as soon as
            // it wakes.
            m_QueueServerPaused = false;
            m_PauseAutoResetEvent.Set();
        }

        /// <summary>
        /// This function resumes the process by releasing the lock on the AutoResetEvent
        /// that causes the child thread that passes requests to the underlying MessageQueue
        /// to be halted. It only does this exactly one time until Continue is called again.
        /// </summary>
        internal void Step()
        {
            // The paused flag stays set, so the worker runs one request and then pauses again. If
            // this is called while the worker is not paused, the signal stays set and lets the
            // next pause pass through once.
            m_PauseAutoResetEvent.Set();
        }

        /// <summary>
        /// This function shuts down the message queue before closing the Physics Server object
        /// since the server runs in an external process to the Shell.
        /// </summary>
        internal void Stop()
        {
            // The state is set first, so the loop ends after the current iteration. The queue is
            // then emptied so nothing further is taken.
            m_QueueServerState = QueueServerStates.ShuttingDown;
            m_PauseAutoResetEvent.Set();

            m_RequestQueue.Clear();

            if (m_ActiveAlgorithm != null)
            {
                m_ActiveAlgorithm.Abort(null);
            }
        }

        internal void ForceAbort()
        {
            // Between requests there is no active algorithm, so this does nothing. The parameters
            // are flagged before Abort is called.
            if (m_ActiveAlgorithm != null && m_ActiveParameters != null)
            {
                m_ActiveParameters.AbortRequested = true;
                m_ActiveAlgorithm.Abort(m_ActiveParameters);
            }
        }

        /// <summary>
        /// Removes the parameter from the message queue
        /// </summary>
        /// <param name="parameters">The parameters to remove</param>
        /// <returns>Whether the parameters were successfully removed</returns>
        internal bool AbortParameter(IPhysicsParameters parameters)
        {
            bool requestRemoved = false;
            bool requestExecuting = false;
            IPhysicsParameters param = m_RequestQueue.FindAndRemove(parameters, ref requestExecuting) as IPhysicsParameters;

            requestRemoved = param != null ? true : false;

            // The abort-complete event is fired here only when the request is not the one this
            // queue is executing.
            if( !requestExecuting)
            {
                PhysicsAlgorithm algorithm = parameters.Algorithm as PhysicsAlgorithm;
                if (algorithm != null)
                {
                    IPhysicsParameters3 parameters3 = parameters as IPhysicsParameters3;
                    if (parameters3 != null)
                    {
                        algorithm.FireAbortComplete(parameters.Guid, requestRemoved, parameters3.RequestID);
                    }
                    else
                    {
                        algorithm.FireAbortComplete(parameters.Guid, requestRemoved, Guid.Empty);
                    }
                }                
            }
            return requestRemoved;
        }

        /// <summary>
        /// Is called by the Client for each algorithm to be executed.
        /// </summary>
        /// <param name="parameters">
        /// IPhysicsParameters to be executed
        /// </param>
        /// <param name="ASAP">
        /// True if this algorithm should be executed immediately
        /// </param>
        internal void ProcessAlgorithm(IPhysicsParameters parameters, bool ASAP)
        {
            // The front is taken next, so of several single ASAP sends, the last one runs first.
            if (ASAP)
            {
                m_RequestQueue.SendToFront(parameters);
            }
            else
            {
                m_RequestQueue.Send(parameters);
            }
        }//endof ProcessAlgorithm

        /// <summary>
        /// This method goes though the process of dequeueing messages from 
        /// the message queue until the queue server is not running
        /// The first wait(_queue.Recieve()) in processRequestor thread is released when a new message enters
        /// the incoming request queue message is a service request(image request to some tool).
        /// No wait routine for basic information routines, placed in high speed queue.
        /// Note: we have created two separate methods for processing requests because GetVersion() and GetServerPath()
        /// are RPC calls that we require to process regardless of weather or not the acquisition is in the middle of
        /// executing a request.  Imaging requests however must be indexed based on the order in which they are sent
        /// to the server which are what we eventually perform the priority dequeueing.
        /// </summary>
        internal void ProcessRequest()
        {
            while (m_QueueServerState == QueueServerStates.Running) //Loop while state  is Running
            {
                try
                {
                    //Enable pausing between requests
                    //Support locking should be implemented at the message queue level.
                    if (m_QueueServerPaused)
                    {
                        // The state is set before the event is signalled, so WaitForPause sees
                        // Paused when it wakes.
                        m_QueueServerState = QueueServerStates.Paused;
                        m_QueueIsPausedAutoResetEvent.Set();
                        m_PauseAutoResetEvent.WaitOne();
                        if (m_QueueServerState != QueueServerStates.Paused)
                        {
                            continue;
                        }
                        m_QueueServerState = QueueServerStates.Running;
                    }

                    // Only the owning thread changes its own priority. This picks up
                    // PhysicsServer.ThreadPriority changes once per request.
                    if (Thread.CurrentThread == Thread && Thread.CurrentThread.Priority != ThreadPriority)
                    {
                        Thread.CurrentThread.Priority = ThreadPriority;
                    }
                    //Blocks on MessageQueue access
                    object message = m_RequestQueue.Receive();

                    //Get the requested algorithm
                    if (message is IPhysicsParameters) // service request
                    {
                        IPhysicsParameters parameters = message as IPhysicsParameters;
                        // An algorithm that is not a PhysicsAlgorithm throws InvalidCastException
                        // here. The catch below logs it and moves on.
                        m_ActiveAlgorithm = (PhysicsAlgorithm)parameters.Algorithm;
                        m_ActiveParameters = parameters;

                        // Exclusive algorithms take the write lock, so no other queue is executing
                        // an algorithm at the same time. Others share the read lock and may run
                        // concurrently on different queues.
                        if (m_ActiveAlgorithm.ExclusiveExecution)
                        {
                            PhysicsAlgorithm.AlgorithmExecutionLock.EnterWriteLock();

                            try
                            {
                                ExecuteAlgorithm(parameters);
                            }
                            finally
                            {
                                PhysicsAlgorithm.AlgorithmExecutionLock.ExitWriteLock();
                            }
                        }
                        else
                        {
                            PhysicsAlgorithm.AlgorithmExecutionLock.EnterReadLock();
                            try
                            {
                                ExecuteAlgorithm(parameters);
                            }
                            finally
                            {
                                PhysicsAlgorithm.AlgorithmExecutionLock.ExitReadLock();
                            }
                        }
                        // Completed is also set when PreExecute returned true and Execute was
                        // skipped. After an exception it is not reached.
                        m_ActiveAlgorithm.ExecutionStatus = ExecutionStatus.Completed;
                    }
                    else
                    {
                        // Objects that are not parameters are dropped without touching the active
                        // algorithm.
                        continue;
                    }

                    m_ActiveAlgorithm = null;
                }
                catch (Exception e) //Exception occur capture them etc
                {
                    // A failing request is logged and cleared, and the loop goes on to the next
                    // one, so one error does not stop the queue.
                    String ActiveName = "";
                    if (m_ActiveAlgorithm != null)
                        ActiveName = m_ActiveAlgorithm.GetType().ToString();
                    PhysicsTrace.TraceException("QueueServer.ProcessRequest() - Error thrown by " + ActiveName + " caught by Physics server :", e);
                    m_ActiveAlgorithm = null; //Reset active algorithm

                    m_RequestQueue.ClearCurrent();
                }
            }
        }//endof ProcessRequest

        private void ExecuteAlgorithm(IPhysicsParameters parameters)
        {
            // If PreExecute returns true, the request is cleared without running. In that case no
            // NewRequest event fires and PostExecute is not called.
            if (m_ActiveAlgorithm.PreExecute(parameters))
            {
                m_RequestQueue.ClearCurrent();
            }
            else
            {
                // Just before execute fire new request event
                m_Server.FireNewRequest(parameters);

                // Active is set before Execute, so status readers see the request as running for
                // its whole execution.
                m_ActiveAlgorithm.ExecutionStatus = ExecutionStatus.Active;
                m_ActiveAlgorithm.Execute(parameters);
                m_RequestQueue.ClearCurrent();

                m_ActiveAlgorithm.PostExecute(parameters);
            }    
        }
    
        /// <summary>
        /// This property gets the thread that the QueueServer runs on
        /// </summary>
        internal Thread Thread { get; private set; }

		/// <summary>
		/// This property gets/sets the priority used for the child thread process passes
		/// requests to the underlying Physics Engine.
		/// </summary>
        internal ThreadPriority ThreadPriority { get; set; }

        private enum QueueServerStates
        {
            Undefined = 0,
            ShuttingDown = 1,
            Running = 2,
            Paused = 3
        };

        private QueueServerStates m_QueueServerState;            //Child thread's state value
        private MessageQueue m_RequestQueue;                     //Queue that catches all incoming request
        private AutoResetEvent m_PauseAutoResetEvent;           //Used to pause the physics process.
        private AutoResetEvent m_QueueIsPausedAutoResetEvent;     //Used to make sure we are paused before trying to move on
        private bool m_QueueServerPaused; //True if user has paused the physics
        private PhysicsServer m_Server;                          //Parent physics server process
        private PhysicsAlgorithm m_ActiveAlgorithm;                //Algorithm being processed
        private IPhysicsParameters m_ActiveParameters;
    }//endof QueueServer

}
