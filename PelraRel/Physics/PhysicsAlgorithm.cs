using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Common.MemoryManager;
using IPCLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Diagnostics;

namespace PelraRel.Physics
{
	/// <summary>
	/// PhysicsAlgorithm is the abstract base class for all physics algorithms.  It provides generic 
	/// services that are expected to be supported by all algorithms. In addition, it is the base class providing common services
	/// for all physics level algorithms. These common services are used by physics level algorithms for interfacing
	/// with generic hardware.
	/// 
	/// Its main job is to provide algorithms with a single handle to common physics services: the PhysicsLib
	/// </summary>
	public abstract class PhysicsAlgorithm : MarshalByRefObject, IPhysicsAlgorithm6
	{
		/// <summary>IPC connector used to write data to shared memory. New Client/Server Model.</summary>
		protected static MemoryMappedFile m_SharedMemoryPoolNewMethod = null;

		/// <summary>IPC connector used to write data to shared memory. Old Shared COM Model.</summary>
		protected static MemoryMappedFile m_SharedMemoryPoolOldMethod = null;
		
		/// <summary> Property holds previously executed parameters.</summary>
		protected static IPhysicsParameters m_PreviousParameters = null;
		
		/// <summary> Property used as a lock object for the PreviewSettings method.</summary>
		protected static object sm_PreviewSettingsLock = new object();

		/// <summary> Property used as a lock object to ensure active algorithm finished executing before an alignment sweep happens.</summary>
		protected static ReaderWriterLockSlim sm_AlignmentRequiredAccessLock = new ReaderWriterLockSlim();
		/// <summary>
		/// Blocks previews, alignment and algorithm execution until the returned object is
		/// disposed. Use it in a using block on a single thread; AlgorithmLock sets the order and
		/// thread rules.
		/// </summary>
		public static IDisposable Lock()
		{
			return new AlgorithmLock();
		}

		protected static String m_ServerName;

		/// <summary>
		/// Constructor to initialize a PhysicsAlgorithm instance.
		/// </summary>
		/// <param name="server">Instance of the Physics Server</param>
		public PhysicsAlgorithm (PhysicsServer server)
		{
			// server must not be null, because its port is read further down. The version is built
			// from the concrete subclass's assembly-qualified name, not from this base class.
			m_server = server;
			m_myAbortHandler = new AbortHandler();
			m_ExecutionStatus = ExecutionStatus.IDLE;
			m_AbortSyncLock = new object();

			//Keep track of which version of server
			m_ServerVersion = new Version(GetType().AssemblyQualifiedName);

            // Store server port
            m_Port = server.Port;

			// Default to executing with my abort handler
			m_currentAbortHandler = m_myAbortHandler;
		}

		/// <summary>
		/// Runs once per process before first use, and all instances share the resulting name.
		/// </summary>
		static PhysicsAlgorithm()
		{
			// Get the server name once at startup
			System.Net.NetworkInformation.IPGlobalProperties ipProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
			// Domain and host names are joined with no separator, e.g. domain "lab.example" and
			// host "rf01" give "lab.examplerf01". ClientServerSameMachine compares client names
			// against this exact string.
			m_ServerName = ipProperties.DomainName + ipProperties.HostName;
		}

		/// <summary>
		/// Used to indicate whether particular algorithm supports exclusive hardware locking or not. Defaults to false, i.e. doesn't support exclusive execution.
		/// This should be overridden by subclasses that modify a particular algorithms behavior.
		/// </summary>
		public virtual bool ExclusiveExecution { get { return false; } }

		/// <summary> Property used to keep track of the getting filtering local events started from the hardware</summary>
		public EventFilterLevel EventFilterLevel =  EventFilterLevel.RequestOnly;

		/// <summary> Property used to block the execution of the algorithm if an abort occurs. </summary>
		protected object m_AbortSyncLock;

		/// <summary> Property holding current execution status of the algorithm.</summary>
		protected ExecutionStatus m_ExecutionStatus;
		
		/// <summary> Property containing a reference to the physics server. </summary>
		protected PhysicsServer m_server;
		
		/// <summary> Property containing this algorithms queued request request. </summary>
		protected IPhysicsRequest m_request;
		
		/// <summary> Property holding the current abort handler.</summary>
		protected AbortHandler m_currentAbortHandler;
		
		/// <summary> Property holding my abort handler.</summary>
		protected AbortHandler m_myAbortHandler;
		
		/// <summary> Property containing the Data that will be sent to the calling client.</summary>
		protected object m_returnData;
		
		/// <summary> Builder builds the specific algorithm types.</summary>
		protected PhysicsAlgorithmBuilder m_myBuilder;

		/// <summary> Property used to indicate this algorithm when the physics server machine needs to sync with its hardware.</summary>
		protected bool ForceSyncWithHW = true;

		/// <summary> Property used to indicate this algorithm when the physics server machine needs to always sync with its hardware.</summary>
		protected bool AlwaysSyncWithHW = false;

		protected WaitForTriggerEventHandler m_waitForTriggerHandler;
	
		/// <summary> Property used as a lock object to ensure the thread safe executing of the ExecuteAlgorithm method</summary>
		private static ReaderWriterLockSlim sm_ExecuteAlgorithmLock = new ReaderWriterLockSlim();

		/// <summary> Property used as a lock object to ensure the thread safe firing of the events.</summary>
		private readonly object m_lockobject = new object();

		/// <summary> Property used when ForceSyncWithHW for current algorithm execution.  </summary>
		protected static IPhysicsAlgorithm m_PreviousAlgorithm = null;

		/// <summary> Property used when ForceSyncWithHW for current algorithm execution.  </summary>
		protected InternalExecuteArguments m_InternalExecuteArguments;

		/// <summary> Property to store subscriptions for FireBaseCompleteEvent </summary>
		private Hashtable m_BaseCompleteHT = null;

		/// <summary> Property to store subscriptions for AbortCompleteEvents</summary>
		private Hashtable m_AbortCompleteHT = null;

		/// <summary>
		/// Property require when exclusive execution needed
		/// </summary>
		private bool m_SyncWithHWRequired = false;

		/// <summary>
		/// Lock used to serialize the execution of algorithms.
		/// </summary>
		public static ReaderWriterLockSlim AlgorithmExecutionLock
		{
			// Static, so one lock is shared by every algorithm; AlgorithmLock takes it for write.
			get { return sm_ExecuteAlgorithmLock; }
		}

		/// <summary>
		/// Property to get/set if the server needs to sync their hardware with the current request
		/// </summary>
		public bool SyncWithHWRequired
		{
			get {return m_SyncWithHWRequired; }
			set {m_SyncWithHWRequired = value; }
		}

		private Version m_ServerVersion;

		private int m_Port;

		/// <summary> Request ID of the request currently executing.</summary>
		private Guid m_CurrentRequestID;


		/// <summary>
		/// Server's version
		/// </summary>
		public IVersion ServerVersion
		{
			get { return m_ServerVersion; }
		}

		/// <summary>
		/// Get this physics server's connection port.
		/// </summary>
		public int Port
		{
			get { return m_Port; }
		}

		/// <summary>
		/// Number of points returned per chunk of double data.
		/// </summary>
		public int ChunkSize
		{
			get { return 999; }
		}

		/// <summary>
		/// Number of points returned per chunk of float data.
		/// </summary>
		public int ChunkSizeFloat
		{
			get { return 21243; }
		}

		/// <summary>
		/// Current execution status of the algorithm.
		/// </summary>
		public ExecutionStatus ExecutionStatus
		{
			get { return m_ExecutionStatus; }
			set { m_ExecutionStatus = value; }
		}

		/// <summary>
		/// Builder used to construct the specific algorithm types.
		/// </summary>
		public PhysicsAlgorithmBuilder MyBuilder
		{
			set { m_myBuilder = value; }
		}

		/// <summary>
		/// Algorithm constructed by the builder, or this algorithm if the builder returns none.
		/// </summary>
		protected virtual PhysicsAlgorithm ServerAlgorithm
		{
			get
			{
				// Builds a new algorithm on every access. MyBuilder must have been set first, or
				// this throws NullReferenceException.
				PhysicsAlgorithm algorithm = (PhysicsAlgorithm)m_myBuilder.ConstructAlgorithm(m_server);
				if (algorithm == null)
					algorithm = this;
				return algorithm;
			}
		}

		/// <summary>
		/// Request ID of the request currently executing.
		/// </summary>
		public Guid CurrentRequestID
		{
			get { return m_CurrentRequestID; }
			set { m_CurrentRequestID = value; }
		}

		/// <summary>
		/// Name of the machine hosting this server.
		/// </summary>
		protected string ServerName
		{
			get { return m_ServerName; }
		}
	
		/// <summary>
		/// Method executes the current algorithm.
		/// </summary>
		public virtual void Execute(IPhysicsParameters parameters) { }

		/// <summary>
		/// Interface method to setup for running subclasses.
		/// </summary>
		/// <param name="parameters">An IPhysicsParameters object containing information for running this algorithm.</param>
		/// <returns>Int value containing 1 if successful, -1 if not successful.</returns>
		public virtual int Setup(IPhysicsParameters parameters)
		{
			return 0;
		}

		/// <summary>
		/// Interface method to arm the hardware. This allows scripting languages to arm the hardware when required.
		/// </summary>
		/// <param name="acqID"></param>
		public virtual void Arm(int acqID) { }

      /// <summary>
        /// Method run when acquisition completes.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="acqId"></param>
        /// <returns></returns>
		public virtual bool CompleteAcquisition(IPhysicsParameters parameters, int acqId)
		{
			return true;
		}
       
		protected virtual void DoServerAbort(IPhysicsParameters parameters)
		{
			// Exceptions, including one from a null parameters argument, are traced and swallowed
			// so Abort carries on. With null parameters Abort then fires no event.
			try
			{
				if (parameters.Algorithm == null)
                    parameters.Algorithm = this;
				m_server.AbortParameter(parameters);
			}
			catch (Exception e)
			{
				PhysicsTrace.TraceException(this.ToString() + ".Abort()", e);
			}
		}

		/// <summary>
		/// Method stops the current algorithm.
		/// </summary>
		public virtual void Abort(IPhysicsParameters parameters)
		{
            // stop hardware and remove from queue. 
            DoServerAbort(parameters);

			// FIRE ABORTCOMPLETE Event
			if (parameters != null)
				FireAbort(parameters);
		}

		/// <summary>
		/// Method signals completion of current algorithm execution.
		/// </summary>
		public virtual void FireComplete()
		{
		}
		/// <summary>
		/// Method processes a algorithm request internally on the physics server.
		/// </summary>
		public virtual object InternalExecute(IPhysicsParameters parametersIn, IPhysicsAbortHandler newAbortHandler, bool hwSync = true)
		{
			// hwSync is copied into SyncWithHWRequired before Execute. In PreExecute a true value
			// always forces a sync, while false leaves the choice to the previous-state
			// comparison.
			InternalExecuteArguments arg = new InternalExecuteArguments(parametersIn);
			arg.HWSync = hwSync;
			return InternalExecute(arg, newAbortHandler);
		}

		/// <summary>
		/// Method processes a algorithm request internally on the physics server with an abort handler.
		/// </summary>
		/// <param name="arg">The specification of the "typed" algorithm to run</param>
		/// <param name="newAbortHandler">Custom abort handler allowing external requests to stop execution of this algorithm</param>
		/// <returns>An instance of the "typed" algorithm status object</returns>
		public virtual object InternalExecute(InternalExecuteArguments arg, IPhysicsAbortHandler newAbortHandler)
		{
			// Runs the algorithm synchronously on the calling thread with a caller-supplied abort
			// handler. newAbortHandler must be an AbortHandler and the parameters must clone to a
			// PhysicsParameters, or the casts below throw. The clone receives the handler's
			// running Guid and the handler itself, so the caller's parameters object is left
			// unchanged.
			AbortHandler oldAbortHandler = m_currentAbortHandler;
			IPhysicsParameters clonedParameters = (IPhysicsParameters)arg.Parameters.Clone();

			AbortHandler castHandler = newAbortHandler as AbortHandler;
			clonedParameters.Guid = castHandler.CurrentRunningGuid;
			// hack - it doesn't like the abort handler being cloned
			m_currentAbortHandler = (AbortHandler)newAbortHandler;
			((PhysicsParameters)clonedParameters).SetAbortHandler(newAbortHandler);

			SyncWithHWRequired = arg.HWSync;
			// Cleared before Execute so that GetReturnData yields only what this run produced, or
			// null.
			m_returnData = null;
			// Visible to the subclass only while Execute runs.
			m_InternalExecuteArguments = arg;
			Execute (clonedParameters);
			m_InternalExecuteArguments = null;
			// restore the old handler
			m_currentAbortHandler = oldAbortHandler;
			return GetReturnData ();
		}

		/// <summary>
		/// Method allows HADS to retrieve information when an event is fired.
		/// </summary>
		/// <returns>The event information for the event that was hired.</returns>
		public virtual PhysicsInformation[] RetrieveErrorInfo()
		{
			// HadsErrorBuilder.Instance is shared by all algorithms, so this returns whatever any
			// of them inserted since the last ClearErrors.
			return HadsErrorBuilder.Instance.PhysicsInformation;
		}
 
		/// <summary>
		/// Method retrieves a chunk of data from the current scheduled algorithm.
		/// </summary>
		/// <param name="index">index of data to return.</param>
		/// <param name="pointsToRead">Amount of data to return.</param>
		/// <returns></returns>
		public virtual double[] GetNextChunk(int index, int pointsToRead)
		{
			return null;
		}

 		/// <summary>
		/// Method retrieves the new queue ID of the request after a scheduler move request queue request has been made.
		/// </summary>
		public virtual int GetQueueID(IPhysicsParameters parameters)
		{
			return 0;
		}

        public virtual IList<int> GetQueueIdSet()
        {
            return null;
        }

        /// <summary>
		/// Method fires an ABORT event.
		/// </summary>
		/// <param name="parameters"></param>
		public void FireAbort(IPhysicsParameters parameters)
		{
			// The message depends on the execution status at the time of the abort. BaseComplete
			// is fired from the finally block, so it goes out even when building the information
			// throws. The return in the default case also passes through finally, so an unknown
			// status still fires BaseComplete, with no information set. parameters must not be
			// null, because its Guid is read there.
			lock (m_lockobject) // lock the fire events
			{
				PhysicsResultEventArgs ev = new PhysicsResultEventArgs();
				try
				{
                    // Possible error messages, which do not require a HADS restart.
                    // Command sent to stop execution of current command.
                    PhysicsInformation[] info;
					switch (m_ExecutionStatus)
					{
						case ExecutionStatus.BUSY:
                            info = new PhysicsInformation[] { new PhysicsInformation(100, "Information",
                                                        "Execution cancelled due to an abort.",
                                                        "BaseEvent", InformationType.VALUABLE) };
							break;
						case ExecutionStatus.IDLE:
							info = new PhysicsInformation[] { new PhysicsInformation(100, "Information",
                                                        "Abort Ignored, algorithm idle.",
                                                        "BaseEvent", InformationType.VALUABLE) };
                            break;
						case ExecutionStatus.WAITING: // Server running but waiting for hardware event.
                            info = new PhysicsInformation[] { new PhysicsInformation(100, "Information",
                            "Execution cancelled due to an abort.",
                            "BaseEvent", InformationType.VALUABLE) };
                            break;
                        default:
                            // Unknown.
                            Trace.Assert(false, "invalid Status");
                            return;
					}
                    // set up results
                    ev.setInformation(info);
				}
				catch
				{
				}
				finally
				{
					// Parameters that do not implement IPhysicsParameters3 carry no request ID, so
					// Guid.Empty is sent.
					IPhysicsParameters3 sp = parameters as IPhysicsParameters3;
					if (sp != null)
					    FireBaseComplete(parameters.Guid, ev, sp.RequestID);
                    // Hack: Original Parameters type not based upon IParameters3, but derived type is using old constructor?
					else
                        FireBaseComplete(parameters.Guid, ev, Guid.Empty);
				}
			}
		}

		/// <summary>
		/// Method used to check if an resync of the algorithm is needed after an abort
		/// </summary>
		protected virtual bool ResyncAfterAbortNeeded() { return true; }

		/// <summary>
		/// Method used to preview current algorithm settings for parameter range.
		/// </summary>
		/// <returns>EventArgs containing the preview result</returns>
		public System.EventArgs PreviewSettings(IPhysicsParameters parameters)
		{
			EventArgs ev = null;
			if (parameters.Algorithm == null)
				parameters.Algorithm = this;
			// The lock is static, so previews of all algorithms run one at a time, and
			// AlgorithmLock blocks them entirely. On an exception the error is recorded and null
			// is returned.
			Monitor.Enter(sm_PreviewSettingsLock);
			try 
			{
				ev = LockedPreviewSettings(parameters);	
			} 
			catch (Exception e) 
			{ 
				insertError((int)ReportEnumType.RETURNVALUEEXCEPTION, "PreviewSettings", "Exception", e.Message);
			}
			finally	
			{
				Monitor.Exit(sm_PreviewSettingsLock);
				// Error information is attached after the lock is released and then cleared, so
				// errors from this preview are not carried into the next request.
				if (ev != null && (ev is PhysicsResultEventArgs))
				{
					((PhysicsResultEventArgs)ev).setInformation(RetrieveErrorInfo());
				}
				ClearErrors();
			}
			return ev;
		}		

		/// <summary> 
		/// Method used to preview current algorithm settings for parameter range. 
		/// Reset the guid in case the event has to be passed back to the client.
		/// </summary>
		public System.EventArgs PreviewSettings(IPhysicsParameters parameters, ClientEventSupport client)
		{
			System.EventArgs ev = PreviewSettings(parameters);	
			// Only PhysicsResultEventArgs can carry the client, so any other result is returned
			// without it.
			if (ev is PhysicsResultEventArgs)
				((PhysicsResultEventArgs)ev).SetEventClient(client);
			return ev;
		}

		/// <summary>
		/// Method for scheduling current parameters for execution.  
		/// Execute method will be called within thread of Sched Pool.
		/// WIll not block, can use BaseComplete event for parameter 
		/// completion notification.
		/// </summary>
		public void Schedule(IPhysicsParameters parameters, bool ASAP)
		{	
			// The scheduler runs Execute for parameters.Algorithm, so parameters without one are
			// bound to this instance. An algorithm that is already set is left alone.
			if (parameters.Algorithm == null)
				parameters.Algorithm = this;
			m_server.ProcessAlgorithm(parameters, ASAP);
		}

		/// <summary>
		/// Method for scheduling a list of parameters for execution. 
		/// Execute method will be called within thread of Sched Pool. 
		/// Will not block, can use BaseComplete event for parameter 
		/// completion notification.
		/// If ASAP is true, the parameter list will be Queued to
		/// be run immediately, as soon as possible. Otherwise, NON-ASAP
		/// parameter lists will be queued at the bottom of the request
		/// queue. 
		/// </summary>
		public void Schedule(ArrayList parameters, bool ASAP)
		{
			// Every element must be an IPhysicsParameters, or the foreach cast throws before
			// anything is queued.
			foreach(IPhysicsParameters parameter in parameters)
				if (parameter.Algorithm == null)
					parameter.Algorithm = this;
			m_server.ProcessAlgorithm(parameters, ASAP);
		}

		/// <summary>
		/// Method called in algorithm execution prior to doing work.
		/// Method sets current properties to default states.
		/// </summary>
		public bool PreExecute(IPhysicsParameters parameters)
		{
			return PreExecute(parameters, m_myAbortHandler);
		}

		/// <summary>
		/// Method to be called at pre-execution time
		/// checks ASync abort status.
		/// </summary>
		public bool PreExecute(IPhysicsParameters parameters, IPhysicsAbortHandler newAbortHandler)
		{
			// Returns true when an abort was already requested for these parameters. In that case
			// AbortComplete has already been fired and the own handler restored, so the caller
			// must skip its work. Otherwise the sync flag is recomputed further down. A sync is
			// skipped only when none is already pending, AlwaysSyncWithHW is off, this instance
			// was the previous algorithm, both parameter objects are non-null and the new
			// parameters equal the previous ones. Every other case requires a sync. Equals is
			// reached only after those null checks, because the || short-circuits when its first
			// part is true.
			m_currentAbortHandler = (AbortHandler)newAbortHandler;
			PhysicsParameters parms = (PhysicsParameters)parameters;
			bool abort = parms.SetAbortHandler(m_currentAbortHandler);
			if (abort)
			{
				// Detaches the handler again so the parameters do not keep referring to it after
				// this early return.
				parms.SetAbortHandler(null);
				m_currentAbortHandler = m_myAbortHandler;
				IPhysicsParameters3 ip = parameters as IPhysicsParameters3;
				if (ip != null)
				    FireAbortComplete(parameters.Guid, true, ip.RequestID);
                else
                    FireAbortComplete(parameters.Guid, true, Guid.Empty);
				return true;
			}

			// Only sync when needed
			SyncWithHWRequired = !((!SyncWithHWRequired) && (!AlwaysSyncWithHW) && (m_PreviousAlgorithm == this) &&
                (parameters != null) && (m_PreviousParameters != null)) || (!m_PreviousParameters.Equals(parameters));

			// With multiple queues only the calling thread's segments are cleared, so requests on
			// other queues keep their memory. With a single queue every segment is released.
			if (PhysicsServer.MultiQueueEnabled)
			{
				MemoryManager.ClearAllThreadSegments();
			}
			else
			{
				MemoryManager.ClearAllSegments();
			}
	
			// Errors are global to the server, so clearing them here makes the report after this
			// run hold only its own errors.
			ClearErrors();
			CurrentRequestID = parms.RequestID;
			PrintInputParameters(parms);
			return false;
		}

		/// <summary>
		/// Method called when an algorithm execution is complete
		/// Method sets current properties to default states.
		/// </summary>
		public void PostExecute(IPhysicsParameters parameters)
		{
            // Locking the parameters object serialises completion with any other code that locks
            // the same instance. Exactly one of Complete or AbortComplete is fired, chosen by
            // whether the current abort handler saw an abort request.
            lock(parameters)
            {
				if (!m_currentAbortHandler.abortRequested())
				{
					lock (m_lockobject) // lock the fire events
					{
						FireComplete();
					}

					// Records this run as the previous state, which lets the next PreExecute skip
					// the hardware sync when identical parameters follow.
					SetupPreviousStateDuringAbort(parameters, false);

					// A run that reported errors always forces a sync on the next execution, even
					// with identical parameters.
					if (ForceSyncWithHW)
					{
						// Always sync if there were errors
						if (RetrieveErrorInfo().Length != 0)
						{
							SyncWithHWRequired = true;
						}
					}
				}
				else
				{
					IPhysicsParameters3 ip = parameters as IPhysicsParameters3;
					lock (m_lockobject) // lock the fire events
					{
						if (ip != null)
							FireAbortComplete(parameters.Guid, true, ip.RequestID);
						else
							FireAbortComplete(parameters.Guid, true, Guid.Empty);
					}
					SetupPreviousStateDuringAbort(parameters, true);
				}
			}

			// This reset runs after either branch. The own handler becomes current again, the
			// executing Guid and the handler on the parameters are cleared, and no request ID
			// stays current between runs.
			m_currentAbortHandler = m_myAbortHandler;
			m_currentAbortHandler.setExecutingGuid(Guid.Empty);
			PhysicsParameters parms = (PhysicsParameters)parameters;
			parms.SetAbortHandler(null);
			CurrentRequestID = Guid.Empty;
		}

		/// <summary>
		/// Method to add an error specifying errno, type, text, and optional text.
		/// </summary>
		public void insertError(int eId, string type, string text, string optionalText)
		{
			HadsErrorBuilder.Instance.insertError(eId, type, text, optionalText);
		}

		/// <summary>
		/// Method to add an warning specifying errno, type, text, and optional text.
		/// </summary>
		public void insertWarning(int eId, string type, string text, string optionalText)
		{
			HadsErrorBuilder.Instance.insertWarning(eId, type, text, optionalText);
		}
 
		/// <summary>
		/// Method to add an error specifying report type, and optional text.
		/// </summary>
		public void insertError(ReportEnumType whichReport, string optionalText)
		{
			HadsErrorBuilder.Instance.insertReport(whichReport, optionalText);
		}

		/// <summary>
		/// Method to add an warning specifying report type, and optional text.
		/// </summary>
		public void insertWarning(ReportEnumType whichReport, string optionalText)
		{
			HadsErrorBuilder.Instance.insertReport(whichReport, optionalText);
		}	

		/// <summary>
		/// Method to add an warning specifying report type, and optional text.
		/// </summary>
		public void insertInformation(ReportEnumType whichReport, string optionalText)
		{
			HadsErrorBuilder.Instance.insertInformation(whichReport, optionalText);
		}

		/// <summary>
		/// Method used to clear the error list.
		/// </summary>
		public void ClearErrors()
		{
			HadsErrorBuilder.Instance.Clear();
		}

       
		/// <summary>
		/// Method that determines if an interface is supported by a type.  Note the type here 
		/// is completely determined by its type Name. 
		/// </summary>
		/// <param name="strType">Assembly qualified type name to test for.</param>
		/// <param name="strInterfaceType">Interface to test for type support.</param>
		/// <returns></returns>
		public bool TypeInterfaceSupported(string strType, string strInterfaceType)
		{
			// Type.GetType looks for a name without an assembly only in the calling assembly and
			// mscorlib, and returns null when the type is not found. GetInterface matches by name,
			// and any exception, such as an ambiguous match, yields false.
			try
			{
				//get the Type for strType
				System.Type objType = System.Type.GetType(strType);
				if (objType == null) return false;
				//see if the type supports the interface
				if (objType.GetInterface(strInterfaceType) != null) return true;
				return false; // supported interface not found
			}

			catch // we already have TypeName's value inside the interface.
			{
				return false;
			}
		}

		/// <summary>
		/// Method to retrieve the interfaces supported by the type.  Note the type here 
		/// is completely determined by its type Name. 
		/// </summary>
		/// <param name="strType">Assembly qualified type name to retrieve interface for.</param>
		/// <returns></returns>
		public string[] SupportedInterfaces(string strType)
		{
			try
			{
				string[] sInterfaces;
				// get the Type object for strType
				System.Type objType = System.Type.GetType(strType);
				if (objType == null) return null;

				//get the interface objects for the type
				System.Type[] tarInterfaces;
				// Interfaces are listed by simple name without namespace, and a type with no
				// interfaces yields an empty array.
				tarInterfaces = objType.GetInterfaces();
				if (tarInterfaces != null)
				{
					// convert to a string array and return
					sInterfaces = new string[tarInterfaces.Length];
					for (int i = 0; i < tarInterfaces.Length; i++)
					{
						sInterfaces[i] = tarInterfaces[i].Name;
					}
					return sInterfaces;
				}
				else
					return null; //can't supported anything, no interfaces
			}
			catch 
			{
				return null; // couldn't find Type
			}
        }

		/// <summary>
		/// Method performing the preview of the settings while the preview lock is held.
		/// </summary>
		protected virtual System.EventArgs LockedPreviewSettings(IPhysicsParameters parameters)
		{
			return null;
		}

		/// <summary>
		/// Method returning the data produced by the last execution.
		/// </summary>
		protected virtual object GetReturnData()
		{
			return m_returnData;
		}

        /// <summary>
        /// Returns false and appends a line to errors for each problem; count only numbers the
        /// buffer in the messages. For a list of float segments only the first segment's length is
        /// checked. An empty list throws, which is caught and reported as a failure.
        /// </summary>
        protected bool VerifyClientSideBuffer(ClientSideBuffer clientSideBuffer, int acquisitionLength, int count, ref System.Text.StringBuilder errors)
        {
            bool success = true;
            try
            {
                object clientBuffer = clientSideBuffer.ClientBuffer;
                int length = 0;
                // need to check for type first, BlockManager.IArraySegment inherits IList from System.Collections            
                if (clientBuffer is double[])
                {
                    length = ((double[])clientBuffer).Length;
                }
                else if (clientBuffer is float[])
                {
                    length = ((float[])clientBuffer).Length;
                }
                else if (clientBuffer is ArraySegmentEx<double>)
                {
                    length = ((ArraySegmentEx<double>)clientBuffer).Length;
                }
                else if (clientBuffer is ArraySegmentEx<float>)
                {
                    length = ((ArraySegmentEx<float>)clientBuffer).Length;
                }
                else if (clientBuffer is System.Collections.Generic.List<ArraySegmentEx<float>>)
                {
                    length = ((System.Collections.Generic.List<ArraySegmentEx<float>>)clientBuffer)[0].Length;
                }
                else
                {
                    // An unsupported type leaves length at 0, so the length check below also fails
                    // unless acquisitionLength is 0 or less. A null ClientBuffer throws here on
                    // GetType and is reported through the catch.
                    errors.AppendLine("ClientSideBuffer " + count.ToString() + " - Data type, " + clientBuffer.GetType().ToString() + ", is not currently supported");
                    success = false;
                }
                // make sure buffer is long enough for data
                if (length < acquisitionLength)
                {
                    errors.AppendLine("ClientSideBuffer " + count.ToString() + " - Client buffer length is less than acquisition length");
                    success = false;
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException(this.ToString() + ".VerifyClientSideBuffer()", e);
                insertError(ReportEnumType.RETURNVALUEEXCEPTION, this.ToString() + ".VerifyClientSideBuffer() - " + e.Message.ToString());
                success = false;
            }

            return success;
        }

        protected void AssignClientSideBuffer(Signal signal, Object clientBuffer, int acquisitionLength)
        {
            try
            {
                // Any other buffer type is ignored without an error, and the signal gets no buffer
                // from this call.
                if (clientBuffer is double[])
                {
                    DataBuffer<double> dBuffer = new DataBuffer<double>((double[])clientBuffer, acquisitionLength, 0, false);
                    signal.AssignDataBuffer(dBuffer, acquisitionLength);
                }
                else if (clientBuffer is float[])
                {
                    DataBuffer<float> fBuffer = new DataBuffer<float>((float[])clientBuffer, acquisitionLength, 0, false);
                    signal.AssignDataBuffer(fBuffer, acquisitionLength);
                }
                else if (clientBuffer is ArraySegmentEx<double>)
                {
                    // A segment is wrapped over its inner array starting at InnerLowerBound, so
                    // samples land in the caller's array at that offset. For example, lower bound
                    // 100 and length 500 cover inner indices 100 to 599.
                    ArraySegmentEx<double> dIList = (ArraySegmentEx<double>)clientBuffer;
                    DataBuffer<double> dBuffer = new DataBuffer<double>(dIList.InnerArray(),
                        dIList.Length, dIList.InnerLowerBound, false);
                    signal.AssignDataBuffer(dBuffer, acquisitionLength);
                }
                else if (clientBuffer is ArraySegmentEx<float>)
                {
                    ArraySegmentEx<float> fIList = (ArraySegmentEx<float>)clientBuffer;
                    DataBuffer<float> fBuffer = new DataBuffer<float>(fIList.InnerArray(),
                        fIList.Length, fIList.InnerLowerBound, false);
                    signal.AssignDataBuffer(fBuffer, acquisitionLength);
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException(this.ToString() + ".AssignClientSideBuffer()", e);
                insertError(ReportEnumType.RETURNVALUEEXCEPTION, this.ToString() + ".AssignClientSideBuffer() - " + e.Message.ToString());
            }
        }

        protected void UpdateClientSideBuffer(double[] sourceBuffer, int sourceBufferOffset, 
            Object clientBuffer, int clientBufferOffset, int amountToCopy)
        {
            try
            {
                if (clientBuffer is double[])
                {
                    double[] cBuffer = (double[])clientBuffer;
                    // Only a double[] target is clamped: length 1000, offset 900 and 200 points
                    // copy just 100. Other targets are not clamped, and an out-of-range index
                    // throws, which the catch records as an error.
                    if ((clientBufferOffset + amountToCopy) > cBuffer.Length)
                        amountToCopy = cBuffer.Length - clientBufferOffset;
                    Array.Copy(sourceBuffer, sourceBufferOffset, cBuffer, clientBufferOffset, amountToCopy);
                }
                else if (clientBuffer is float[])
                {
                    float[] cBuffer = (float[])clientBuffer;
                    for (int i = 0; i < amountToCopy; i++)
                    {
                        // Each value is narrowed to float, which rounds to about seven significant
                        // digits; values beyond the float range become infinity.
                        cBuffer[clientBufferOffset+i] = (float)(sourceBuffer[sourceBufferOffset+i]);
                    }
                }
                else if (clientBuffer is ArraySegmentEx<double>)
                {
                    ArraySegmentEx<double> cBuffer = (ArraySegmentEx<double>)clientBuffer;
                    double[] tBuffer = cBuffer.InnerArray();
                    // Offsets are relative to the segment: lower bound 100 and clientBufferOffset
                    // 20 start writing at inner index 120.
                    int nextOffset = cBuffer.InnerLowerBound + clientBufferOffset;
                    Array.Copy(sourceBuffer, sourceBufferOffset, tBuffer, nextOffset, amountToCopy);
                }
                else if (clientBuffer is ArraySegmentEx<float>)
                {
                    ArraySegmentEx<float> cBuffer = (ArraySegmentEx<float>)clientBuffer;
                    float[] tBuffer = cBuffer.InnerArray();
                    int nextOffset = cBuffer.InnerLowerBound + clientBufferOffset;
                    for (int i = 0; i < amountToCopy; i++)
                    {
                        tBuffer[nextOffset+i] = (float)(sourceBuffer[sourceBufferOffset+i]);
                    }
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException(this.ToString() + ".UpdateClientSideBuffer()", e);
                insertError(ReportEnumType.RETURNVALUEEXCEPTION, this.ToString() + ".UpdateClientSideBuffer() - " + e.Message.ToString());
            }
        }

        protected void UpdateClientSideBuffer(float[] sourceBuffer, int sourceBufferOffset, 
            Object clientBuffer, int clientBufferOffset, int amountToCopy)
        {
            try
            {
                if (clientBuffer is double[])
                {
                    double[] cBuffer = (double[])clientBuffer;
                    for (int i = 0; i < amountToCopy; i++)
                    {
                        // float widens to double exactly, so this copy loses nothing.
                        cBuffer[clientBufferOffset + i] = sourceBuffer[sourceBufferOffset + i];
                    }
                }
                else if (clientBuffer is float[])
                {
                    float[] cBuffer = (float[])clientBuffer;
                    Array.Copy(sourceBuffer, sourceBufferOffset, cBuffer, clientBufferOffset, amountToCopy);
                }
                else if (clientBuffer is ArraySegmentEx<double>)
                {
                    ArraySegmentEx<double> cBuffer = (ArraySegmentEx<double>)clientBuffer;
                    double[] tBuffer = cBuffer.InnerArray();
                    int nextOffset = cBuffer.InnerLowerBound + clientBufferOffset;
                    for (int i = 0; i < amountToCopy; i++)
                    {
                        tBuffer[nextOffset + i] = sourceBuffer[sourceBufferOffset + i];
                    }
                }
                else if (clientBuffer is ArraySegmentEx<float>)
                {
                    ArraySegmentEx<float> cBuffer = (ArraySegmentEx<float>)clientBuffer;
                    float[] tBuffer = cBuffer.InnerArray();
                    int nextOffset = cBuffer.InnerLowerBound + clientBufferOffset;
                    Array.Copy(sourceBuffer, sourceBufferOffset, tBuffer, nextOffset, amountToCopy);
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException(this.ToString() + ".UpdateClientSideBuffer()", e);
                insertError(ReportEnumType.RETURNVALUEEXCEPTION, this.ToString() + ".UpdateClientSideBuffer() - " + e.Message.ToString());
            }
        }

        protected void UpdateClientSideBuffer(float[][] sourceBuffer, int sourceBufferOffset, object clientBuffer, int clientBufferOffset, int amountToCopy)
        {
            // Copies channel by channel, using the same offsets for every channel. For array
            // targets the source channel count drives the loop, and for segment lists the client's
            // count does, so the other side must have at least as many channels.
            try
            {
                if (clientBuffer is double[][])
                {
                    double[][] cBuffer = (double[][])clientBuffer;
                    for (int buffer = 0; buffer < sourceBuffer.Length; buffer++)
                    {
                        for (int i = 0; i < amountToCopy; i++)
                        {
                            cBuffer[buffer][clientBufferOffset + i] = sourceBuffer[buffer][sourceBufferOffset + i];
                        }
                    }
                }
                else if (clientBuffer is float[][])
                {
                    float[][] cBuffer = (float[][])clientBuffer;
                    for (int buffer = 0; buffer < sourceBuffer.Length; buffer++)
                    {
                        Array.Copy(sourceBuffer[buffer], sourceBufferOffset, cBuffer[buffer], clientBufferOffset, amountToCopy);
                    }
                }
                else if (clientBuffer is System.Collections.Generic.List<ArraySegmentEx<double>>)
                {
                    System.Collections.Generic.List<ArraySegmentEx<double>> cBuffer = (System.Collections.Generic.List<ArraySegmentEx<double>>)clientBuffer;
                    for (int buffer = 0; buffer < cBuffer.Count; buffer++)
                    {
                        double[] tBuffer = cBuffer[buffer].InnerArray();
                        int nextOffset = cBuffer[buffer].InnerLowerBound + clientBufferOffset;
                        for (int i = 0; i < amountToCopy; i++)
                        {
                            tBuffer[nextOffset + i] = sourceBuffer[buffer][sourceBufferOffset + i];
                        }
                    }
                }
                else if (clientBuffer is System.Collections.Generic.List<ArraySegmentEx<float>>)
                {
                    System.Collections.Generic.List<ArraySegmentEx<float>> cBuffer = (System.Collections.Generic.List<ArraySegmentEx<float>>)clientBuffer;
                    for (int buffer = 0; buffer < cBuffer.Count; buffer++)
                    {
                        float[] tBuffer = cBuffer[buffer].InnerArray();
                        int nextOffset = cBuffer[buffer].InnerLowerBound + clientBufferOffset;
                        Array.Copy(sourceBuffer[buffer], sourceBufferOffset, tBuffer, nextOffset, amountToCopy);
                    }
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException(this.ToString() + ".UpdateClientSideBuffer()", e);
                insertError(ReportEnumType.RETURNVALUEEXCEPTION, this.ToString() + ".UpdateClientSideBuffer() - " + e.Message.ToString());
            }
        }


		/// <summary>
		/// Method to compare client and server hostname (host.networkname) - used to determine
		/// if the server is on the same machine as the client
		/// </summary>
		/// <param name="clientName">The name of the client host</param>
		/// <returns>Boolean value containing true if the client and server are on the same machine, 
		/// false otherwise. </returns>
		protected bool ClientServerSameMachine(String clientName)
		{
			// Make sure the client and server are good
			if (m_ServerName.Equals(String.Empty) || clientName.Equals(String.Empty))
				return false;

			// Make sure you test the server first
			if (m_ServerName.Equals(clientName))
			{
				// The match is exact and case-sensitive, so the client must build its name the
				// same way as the static constructor.
				return true;
			}
			else
			{
				return false;
			}
		}

       
    	/// <summary>
		/// Method to write data to the SharedMemoryPool IPC.
		/// </summary>
		/// <param name="buffer">The buffer to write to the IPC</param>
		/// <param name="bufferOffset">Offset in write buffer to start copy from</param>
		/// <param name="dataOffset">Offset in IPC at which to write</param>
		/// <param name="count">Length of data to write</param>
		/// <param name="usePort">Uses new model where this port is part of unique name</param>
		protected void SharedMemoryPool_Write(double[] buffer, int bufferOffset, int dataOffset, int count, bool usePort = false)
		{
            // The mapping is created before the null check, so a null buffer still initialises it
            // before the exception reaches the caller.
            SharedMemoryPool_Init(usePort);
            if (buffer != null)
            {
                if (usePort)
                {
                    m_SharedMemoryPoolNewMethod.Write(buffer, bufferOffset, dataOffset, count);
                }
                else
                {
                    m_SharedMemoryPoolOldMethod.Write(buffer, bufferOffset, dataOffset, count);
                }
            }
            else
                throw new Exception("PhysicsAlgorithm.SharedMemoryPool_Write() - Write buffer is null");
        }

		/// <summary>
		/// Method to write data to the SharedMemoryPool IPC.
		/// </summary>
		/// <param name="buffer">The buffer to write to the IPC</param>
		/// <param name="bufferOffset">Offset in write buffer to start copy from</param>
		/// <param name="dataOffset">Offset in IPC at which to write</param>
		/// <param name="count">Length of data to write</param>
		/// <param name="usePort">Uses new model where this port is part of unique name</param>
        protected void SharedMemoryPool_Write(float[] buffer, int bufferOffset, int dataOffset, int count, bool usePort = false)
		{
            SharedMemoryPool_Init(usePort);
            if (buffer != null)
            {
                if (usePort)
                {
                    m_SharedMemoryPoolNewMethod.Write(buffer, bufferOffset, dataOffset, count);
                }
                else
                {
                    m_SharedMemoryPoolOldMethod.Write(buffer, bufferOffset, dataOffset, count);
                }
            }
            else
                throw new Exception("PhysicsAlgorithm.SharedMemoryPool_Write() - Write buffer is null");
		}


		private void SharedMemoryPool_Init(bool usePort)
		{			
			// The mappings are static, so each is created once per process and shared by all
			// algorithm instances. The new model puts the port in the name, e.g. port 9000 gives
			// "PhysicsData:9000", so servers on different ports use separate mappings. The old
			// model uses one fixed name for all servers.
			if (m_SharedMemoryPoolNewMethod == null & usePort)
				m_SharedMemoryPoolNewMethod = new MemoryMappedFile(
                    64000000, @"PhysicsData:" + Port.ToString());
			else if (m_SharedMemoryPoolOldMethod == null && !usePort)
				m_SharedMemoryPoolOldMethod = new MemoryMappedFile(
                    64000000, @"PhysicsData");
		}

		private void PrintInputParameters(PhysicsParameters inputs)
		{
			// Every exception is swallowed, so tracing the inputs can never stop an execution.
			try
			{					
				// Verbose & ~Information leaves only the Verbose bit (0x1F & ~0x0F = 0x10). This
				// holds only when verbose tracing is on, not at Information or below.
				if (PhysicsTrace.TraceLevel.HasFlag(SourceLevels.Verbose & ~SourceLevels.Information)) // Give us detailed trace data
				{
					PhysicsTrace.Trace(TraceEventType.Verbose, "--" + this.GetType().Name + " Parameters--");
					PhysicsTrace.Trace(TraceEventType.Verbose, inputs.ToString());
				}

				if (PhysicsTrace.TraceLevel.HasFlag(SourceLevels.Verbose & ~SourceLevels.Information)) // Give us detailed trace data
				{
					// The file name drops "Algorithm" from the type name, e.g. SweepAlgorithm
					// writes c:\temp\Sweep.params. FileMode.Create overwrites the file from the
					// previous run.
					string newFile = @"c:\temp\" + this.GetType().Name.Replace("Algorithm", "") +  @".params";
					TextWriter tw = new StreamWriter(new FileStream(newFile, FileMode.Create));
					tw.WriteLine(inputs.ToString());
                    tw.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Method sets up HW Sync information when aborting / stopping
		/// </summary>
		/// <param name="parameters"></param>
		private void SetupPreviousStateDuringAbort(IPhysicsParameters parameters, bool abort)
		{
			// if there was an abort and algorithm have done hardware changes:
			// HADS won't sync up because the information was not stored in the dataMarshaller, in such cases 
			// we want HADS to sync with the hardware since hardware state may have changed 
			// during the abort, e.g. HCAP centerfrequency will most likely have been 
			// moved by he FMUX during an abort - HADS will verify this and adjust 
			// the HCAP centerfrequency as needed.
			if (abort && ResyncAfterAbortNeeded())
			{
				// Clearing the static previous state makes the next PreExecute find no previous
				// parameters, so the next run of any algorithm syncs with the hardware.
				m_PreviousAlgorithm = null;
				m_PreviousParameters = null;
			}
			else // was a SUCCESSFUL RUN 
			{
				// Only store for next and subsequent runs if forcing Sync
				if (ForceSyncWithHW)
				{
					// This branch is also reached on an abort when ResyncAfterAbortNeeded returns
					// false, so such an aborted run is recorded like a successful one. The fields
					// are static, so running any other algorithm instance in between replaces them
					// and forces a sync.
					m_PreviousAlgorithm = this;
					m_PreviousParameters = parameters;
				}
			}
		}


		/// <summary>
		/// Method fires a BASECOMPLETE event.
		/// </summary>
		public virtual void FireBaseComplete(Guid guid, PhysicsResultEventArgs e, Guid requestId)
		{
			// Handlers are registered per Guid, and only those whose Guid equals the given one are
			// invoked. While no handler has ever been registered the table is null and nothing
			// happens.
			if (m_BaseCompleteHT != null)
			{
                // The request ID is set on the shared event args before any handler sees them.
                e.SetRequestID(requestId);
				IEnumerator ite = m_BaseCompleteHT.Keys.GetEnumerator();
				while (ite.MoveNext())
				{
					BaseCompleteEventHandler h = ite.Current as BaseCompleteEventHandler;
					Guid thisGuid = (Guid)m_BaseCompleteHT[h];
					// Each handler has its own try, so a failing or unreachable client does not
					// stop delivery to the others. Only an inner exception's message is logged.
					try
					{
						if (thisGuid == guid)
						{
							h.Invoke(this, e);
						}
					}
					catch (Exception exc)
					{
						if (exc.InnerException != null)
							Debug.WriteLine(exc.InnerException.Message);
					}
				}
			}
		}

		/// <summary>
		/// Method fires an ABORTCOMPLETE event.
		/// </summary>
		public virtual void FireAbortComplete(Guid guid, bool abortSuccessful, Guid requestGuid)
		{
			// Create AbortCompleteEventArgs for Abort Event
			PhysicsResultEventArgs ev = new PhysicsResultEventArgs();
            PhysicsInformation info;
            // abortSuccessful false reports a warning that the request was not on the queue; true
            // reports that aborting has finished.
            if (abortSuccessful == false)
            {
                info = new PhysicsInformation(100, "Warning",
                    "Abort ignored. Could not find request on the queue",
                    "AbortCompleteEvent", InformationType.WARNING);
            }
            else
            {
                info = new PhysicsInformation(100, "Information",
                    "Abort processed. Server has finished aborting request",
                    "AbortCompleteEvent", InformationType.VALUABLE);
            }
			ev.setInformation(new PhysicsInformation[] { info });
			ev.SetRequestID(requestGuid);

			if (m_AbortCompleteHT != null)
			{
				// Atomically copy the hashtable
				System.Collections.Generic.Dictionary<AbortCompleteEventHandler, Guid> hashCopy = new System.Collections.Generic.Dictionary<AbortCompleteEventHandler,Guid>();
				// The table is copied under the lock and the handlers are invoked on the copy
				// outside it. A slow remote callback therefore does not hold the lock, and
				// handlers may be added or removed meanwhile.
				lock (m_lockobject)
				{
					foreach (DictionaryEntry dent in m_AbortCompleteHT)
					{
						hashCopy.Add((AbortCompleteEventHandler)dent.Key, (Guid)dent.Value);
					}
				}

				foreach (KeyValuePair<AbortCompleteEventHandler, Guid> kvp in hashCopy)
				{
					AbortCompleteEventHandler h = kvp.Key;
					Guid thisGuid = kvp.Value;
					try
					{
						if (thisGuid == guid)
						{
							h.Invoke(this, ev);
						}
					}
					catch (Exception exc)
					{
						if (exc.InnerException != null)
							Debug.WriteLine(exc.InnerException.Message);
					}
				}
			}
		}

		/// <summary>
		/// Handler to add client callback for the base_complete event.
		/// </summary>		
		public void AddBaseCompleteHandler(BaseCompleteEventHandler handler, Guid guid)
		{
			lock (m_lockobject)
			{
				if (m_BaseCompleteHT == null)
					m_BaseCompleteHT = new Hashtable();
				// Hashtable.Add throws ArgumentException for a handler that is already registered,
				// so one delegate can be registered only once, whatever Guid it was first
				// registered with.
				m_BaseCompleteHT.Add(handler, guid );
			}
		}

		/// <summary>
		/// Handler to add client callback for the abortcomplete event.
		/// </summary>		
		public void AddAbortCompleteHandler(AbortCompleteEventHandler handler, Guid guid)
		{
			lock (m_lockobject)
			{
				if (m_AbortCompleteHT == null)
					m_AbortCompleteHT = new Hashtable();
				m_AbortCompleteHT.Add(handler, guid );
			}
		}

		/// <summary>
		/// Handler to remove client callback for the base_complete event.
		/// </summary>		
		public void RemoveBaseCompleteHandler(BaseCompleteEventHandler handler, Guid guid)
		{
			lock (m_lockobject)
			{
				// Removal is by handler only and the guid argument is not used. Removing an
				// unknown handler does nothing.
				if (m_BaseCompleteHT != null && m_BaseCompleteHT.ContainsKey(handler))
				{
					m_BaseCompleteHT.Remove(handler);
				}
			}
		}
		
		/// <summary>
		/// Handler to remove client callback for the abortcomplete event.
		/// </summary>		
		public void RemoveAbortCompleteHandler(AbortCompleteEventHandler handler, Guid guid)
		{
			lock (m_lockobject)
			{
				if (m_AbortCompleteHT != null && m_AbortCompleteHT.ContainsKey(handler))
				{
					m_AbortCompleteHT.Remove(handler);
				}
			}
		}


		/// <summary>
		/// basecompletecallback from remote clients, which removes them if they are inactive
		/// </summary>
		/// <param name="ar"></param>
		private void BaseCompleteCallback(IAsyncResult ar)
		{
			BaseCompleteEventHandler handler = null;
			try
			{
				AsyncResult res = ar as AsyncResult;
				handler = res.AsyncDelegate as BaseCompleteEventHandler;
				handler.EndInvoke(ar);
			}
			catch(Exception exc)
			{
				Debug.WriteLine(exc.Message);
				// Only this exact message, compared case-sensitively, removes the handler; every
				// other failure keeps the subscription.
				if (String.Compare("No connection could be made because the target machine actively refused it", exc.Message) == 0)
					m_BaseCompleteHT.Remove(handler);
			}
		}
		
		/// <summary>
		/// abortcompletecallback from remote clients, which removes them if they are inactive
		/// </summary>
		/// <param name="ar"></param>
		private void AbortCompleteCallback(IAsyncResult ar)
		{
			AbortCompleteEventHandler handler = null;
			try
			{
				AsyncResult res = ar as AsyncResult;
				handler = res.AsyncDelegate as AbortCompleteEventHandler;
				handler.EndInvoke(ar);
			}
			catch(Exception exc)
			{
				Debug.WriteLine(exc.Message);
				if (String.Compare("No connection could be made because the target machine actively refused it", exc.Message) == 0)
					m_AbortCompleteHT.Remove(handler);
			}
		}

		/// <summary>
		/// Method to retrieve data from the physics server.
		/// This method needs to be overrided by the algorithms.
		/// </summary>
		/// <returns>Double Array containing the data read</returns>
		public virtual double[] DataRead(int channel, int offset, int length, Guid resourceHandle)
		{
			return null;
		}

		/// <summary>
		/// Method to retrieve data from the physics server.
		/// This method needs to be overrided by the algorithms.
		/// </summary>
		/// <returns>Float Array containing the data read</returns>
		public virtual float[] DataReadFloat(int channel, int offset, int length, Guid resourceHandle)
		{
			return null;
		}

		/// <summary>
		/// Method to retrieve the data length of the acq buffer.
		/// Needed for ARDS IQ acq streaming clients
		/// </summary>
		/// <returns></returns>
		public virtual int DataReadLength()
		{
			return 0;
		}

		/// <summary>
		/// Method allows to change scheduled request parameters
		/// </summary>
		/// <param name="parameters">New parameters</param>
		public virtual void ChangeParameters(IPhysicsParameters parameters) { }

		/// <summary>
		/// Overriden to keep physics server alive indefinitely.
		/// </summary>
		/// <returns></returns>
		public override object InitializeLifetimeService()
		{
			// this way remote object lives indefinitely.
			return null;
		}

		/// <summary>
		/// Hack until I figure out problem of Remote Disconnect
		/// </summary>
		public void Disconnect()
		{
		}

        protected class AlgorithmLock : IDisposable
        {
            private bool m_disposed = false;

            public AlgorithmLock()
            {
                bool locked = false;
                try
                {
                    // The order is preview lock, then alignment lock, then execution lock. It must
                    // match every other place that takes more than one of them, or two threads can
                    // deadlock. The ref flag is set only when the monitor was actually entered, so
                    // the catch below releases only what was taken.
                    Monitor.Enter(PhysicsAlgorithm.sm_PreviewSettingsLock, ref locked);
                    PhysicsAlgorithm.sm_AlignmentRequiredAccessLock.EnterWriteLock();
                    PhysicsAlgorithm.sm_ExecuteAlgorithmLock.EnterWriteLock();
                }
                catch
                {
                    // Any failure, for example a LockRecursionException when this thread already
                    // holds one of the write locks, releases the locks taken so far before
                    // rethrowing. A failed construction therefore leaves nothing held.
                    if (PhysicsAlgorithm.sm_ExecuteAlgorithmLock.IsWriteLockHeld)
                        PhysicsAlgorithm.sm_ExecuteAlgorithmLock.ExitWriteLock();
                    if (PhysicsAlgorithm.sm_AlignmentRequiredAccessLock.IsWriteLockHeld)
                        PhysicsAlgorithm.sm_AlignmentRequiredAccessLock.ExitWriteLock();
                    if (locked)
                        Monitor.Exit(PhysicsAlgorithm.sm_PreviewSettingsLock);
                    throw;
                }
            }


            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// Releases the locks in the reverse order of acquisition. ReaderWriterLockSlim and
            /// Monitor both require the exit on the thread that entered, so Dispose must run on the
            /// thread that constructed this lock.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                // m_disposed makes a second Dispose do nothing; exiting the locks twice would
                // throw.
                if (!m_disposed)
                {
                    if (disposing)
                    {
                        PhysicsAlgorithm.sm_ExecuteAlgorithmLock.ExitWriteLock();
                        PhysicsAlgorithm.sm_AlignmentRequiredAccessLock.ExitWriteLock();
                        Monitor.Exit(PhysicsAlgorithm.sm_PreviewSettingsLock);
                    }

                    m_disposed = true;
                }
            }
        }
	} // end PhysicsAlgorithm
} // end namespace PelraRel.Physics
