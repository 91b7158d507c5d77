using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Reflection;
using PelraRel.Physics;
using System.Diagnostics;

namespace PelraRel.Physics
{
	/// <summary>
	/// Summary description for PhysicsRequestFactory.
	/// </summary>
	public class PhysicsRequestFactory
	{
        /// <summary>
        /// Null until a constructor connects; every request and alignment call goes through this
        /// proxy.
        /// </summary>
        private IPhysicsServer m_server = null;
        private Version m_serverVersion;
        /// <summary>
        /// Servers at or above this version accept a queue argument in InitializeAlgorithm; older
        /// servers get the one-argument call.
        /// </summary>
        private Version m_initializeWithQueueServer = new Version("36.12.0.0");

		///<overloads>
		///<summary>
		///Constructs a PhysicsRequestFactory.
		///</summary>
		///<param name="hostnameAndPort">The host/port of the server. To specify a particular port, use "hostname:port"; hostname only will use the default port. 
		///</param>
		/// <seealso cref="IPhysicsServer"></seealso>
		///</overloads>
        public PhysicsRequestFactory(string hostnameAndPort)
		{
            int port;
			string hostname;
			// Splits "host:port"; a bare host gets the default port, so "lab1" connects on 3574.
			ParseHostnamePort(hostnameAndPort, out hostname, out port);
			BuildPhysicsRequest(hostname, port);
			// The shared memory pool is keyed by port, so it is set up only after the port is
			// known.
			PhysicsResultShim1.SharedMemoryPool_Init(port);

            m_Port = port;
            
            if (m_server != null)
                m_serverVersion = (Version)m_server.Version;
            
		}

        /// <summary>
        /// Same as the string constructor, but json selects the JSON transport instead of remoting.
        /// </summary>
        public PhysicsRequestFactory(string hostnameAndPort, bool json)
        {
            int port;
            string hostname;
            ParseHostnamePort(hostnameAndPort, out hostname, out port);
            BuildPhysicsRequest(hostname, port, json);
            PhysicsResultShim1.SharedMemoryPool_Init(port);

            m_Port = port;
            
            if (m_server != null)
                m_serverVersion = (Version)m_server.Version;

        }


		/// <summary>
		/// Constructs a PhysicsRequestFactory.
		/// </summary>
		/// <param name="hostName">The hostname of the physics server.</param>
		/// <param name="port">The port of the physics server.</param>
		/// <seealso cref="IPhysicsServer"></seealso>
		public PhysicsRequestFactory(string hostName, int port)
		{
			BuildPhysicsRequest(hostName, port);
			PhysicsResultShim1.SharedMemoryPool_Init(port);
			
            m_Port = port;
            
            if (m_server != null)
                m_serverVersion = (Version)m_server.Version;
            
		}

        public PhysicsRequestFactory(string hostName, int port, bool json)
        {
            BuildPhysicsRequest(hostName, port, json);
            PhysicsResultShim1.SharedMemoryPool_Init(port);
            
            m_Port = port;

            if (m_server != null)
                m_serverVersion = (Version)m_server.Version;
        }

		/// <summary>
		/// Constructs a PhysicsRequestFactory using the supplied IPhysicsServer.
		/// </summary>
		/// <param name="server">An instance of a class that implements IPhysicsServer.</param>
		/// <seealso cref="IPhysicsServer"></seealso>
		/// <exception name="ArgumentNullException">Thrown if the parameter is null</exception>
		public PhysicsRequestFactory(IPhysicsServer server)
		{
			try
			{
                // Assigned before the null check so the same field is used throughout; a null
                // server throws at once.
                m_server = server;
                if (m_server == null)
                    throw new ArgumentNullException();

                // -1 marks an unknown port when the proxy's channel data cannot be read.
                m_Port = -1;
                try
                {
                    MarshalByRefObject obj = (MarshalByRefObject)server;
                    ObjRef objRef = obj.CreateObjRef(typeof(IPhysicsServer));
                    // Index 1 of the channel data is assumed to hold the TCP channel store.
                    ChannelDataStore channelData = (ChannelDataStore)objRef.ChannelInfo.ChannelData[1];
                    string channelUri = channelData.ChannelUris[0].Replace("tcp://", "");
                    string[] channelValues = channelUri.Split(':');
                    if (channelValues.Length > 1)
                        m_Port = int.Parse(channelValues[1]);
                }
                catch(Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine("Exception during PhysicsRequestFactory consctruction: " + ex.Message);
                }
                
                // The server is told the port the client resolved, even when that is -1.
                server.Port = m_Port;
                PhysicsResultShim1.SharedMemoryPool_Init(m_Port);
			}
			catch(Exception e)
			{
				string msg = e.Message;
				throw e;
			}

            if (m_server != null)
                m_serverVersion = (Version)m_server.Version;
		}

        public Version ServerVersion
        {
            get
            {
                return m_serverVersion;
            }
        }

		private void BuildPhysicsRequest(string hostname, int port)
		{
            BuildPhysicsRequest(hostname, port, false);
		}

        /// <summary>
        /// Both transports must leave m_server set, or throw; the callers check it only for null.
        /// </summary>
        private void BuildPhysicsRequest(string hostname, int port, bool json)
        {
            try
            {
                if (json)
                {
                    // The JSON assembly is loaded once by name and cached in a static field for
                    // all instances.
                    if (m_physicsJsonAssembly == null)
                        m_physicsJsonAssembly = Assembly.Load("Keysight.PhysicsJson,Version=36.12.0.0,Culture=neutral");

                    string type = m_physicsJsonAssembly.GetName().Name + ".PhysicsJsonServerFactory";
                    Type classType = ConstructType(m_physicsJsonAssembly, type);

                    MethodInfo connectMethod = classType.GetMethod("Connect", BindingFlags.Static | BindingFlags.Public);
                    // The static Connect is invoked by reflection, so its signature must be
                    // (string, int).
                    m_server = (IPhysicsServer)connectMethod.Invoke(null, new object[] { hostname, port });
                }
                else
                {
                    String connectionString = String.Format("tcp://{0}:{1}/{2}", hostname, port, typeof(IPhysicsServer).ToString());
                    m_server = (IPhysicsServer)RemotingServices.Connect(typeof(IPhysicsServer), connectionString);

                    if (m_server == null)
                        throw new InvalidServerLocationException(connectionString);
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                throw e;
            }
        }

        static PhysicsRequestFactory()
        {
            // The request types are compiled into this library, so every non-built-in request
            // type is resolved in it.
            m_Assembly = typeof(PhysicsRequestFactory).Assembly;
        }

		public void ParseHostnamePort(String hostnameAndPort, out string hostname, out int port)
		{
			if(null == hostnameAndPort)
				throw new ArgumentNullException();

			// Only the first two parts after splitting on ':' are used, so "h:1:2" gives port 1.
			String[] args = hostnameAndPort.Split(':');
			hostname = args[0];
			try
			{
				if(args.Length > 1) 
					port = int.Parse(args[1]);
				else
					port = m_defaultPort;
			}
			catch(FormatException)
			{
				throw new ArgumentException("'hostnameAndPort' parameter 'Port' component not a valid integer numeric");
			}
			catch(OverflowException)
			{
				throw new ArgumentException("'hostnameAndPort' parameter 'Port' component overflow");
			}
		}

		/// <summary>
		/// Constructs an IPhysicsRequest based on the given requestType.
		/// </summary>
		/// <param name="requestType">Name of the request to construct.</param>
		/// <returns>A PhysicsRequest object based on the given request type.</returns>
		/// <example>
		/// <code>
		/// WaveformRequest req = requestFactory.ConstructRequest("Waveform") as WaveformRequest;
		/// </code>
		/// </example>
		/// <seealso cref="IPhysicsRequest"></seealso>
		/// <exception name="ArgumentException">Thrown if the specified request type doesn't exist.</exception>
		public IPhysicsRequest ConstructRequest(String requestType)
		{
            // Queue 0 is the default queue.
            return ConstructRequest(requestType, 0);
		}
        
		/// <summary>
		/// Constructs an IPhysicsRequest based on the given requestType.
		/// </summary>
		/// <param name="requestType">Name of the request to construct.</param>
        /// <param name="queue">
        ///   Queue used to process the request. May be a specific number, or the following constants:
        ///     Default (all requests except operations from Expression Core, which perform a lot of combining and thus run in the Service queue)
        ///     Acquisition (requests that manipulate captured data)
        ///     Simulation (requests that must analyze the actual waveform produced by their paired Expression Core)
        ///     Operations (requests that must operate on an actual waveform buffer)
        ///     DAC (operations that must write to hardware)
        ///     Service (service operations such as enumeration in Expression Core)
        /// </param>
		/// <returns>A PhysicsRequest object based on the given request type.</returns>
		/// <example>
		/// <code>
		/// WaveformRequest req = requestFactory.ConstructRequest("Waveform") as WaveformRequest;
		/// </code>
		/// </example>
		/// <seealso cref="IPhysicsRequest"></seealso>
		/// <exception name="ArgumentException">Thrown if the specified request type doesn't exist.</exception>
        public IPhysicsRequest ConstructRequest(String requestType, int queue)
		{
			IPhysicsRequest request;
			try
			{
				IPhysicsAlgorithm algorithm = null;

                // A null version counts as an old server and uses the overload without a queue.
                if (m_serverVersion != null && m_serverVersion >= m_initializeWithQueueServer)
                {
                    algorithm = m_server.InitializeAlgorithm(requestType, queue);
                }
                else
                {
                    algorithm = m_server.InitializeAlgorithm(requestType);
                }

                if (algorithm == null)
				{
					throw new InvalidRequestTypeException(requestType);
				}

                Assembly executingAssembly;
                string namespaceName = "";
                // These four types are in the PelraRel.Physics namespace; all others in
                // PelraRel.SAPhysics.
                if (((requestType.Equals("RequestTypesList") || requestType.Equals("Batch") || requestType.Equals("ParallelBatch")) || requestType.Equals("AlignmentsList")))
                {
                    executingAssembly = Assembly.GetExecutingAssembly();
                    namespaceName = "PelraRel.Physics";
                }
                else
                { 
                    executingAssembly = m_Assembly;
                    namespaceName = "PelraRel.SAPhysics";
                }
					
                namespaceName += ".";

                StringBuilder sb = new StringBuilder(namespaceName);

                // MixerSetup lives in the ExternalMixing namespace. Other types follow
                // Namespace.Type.TypeRequest, for example "Waveform" gives
                // "PelraRel.SAPhysics.Waveform.WaveformRequest".
                if (requestType.Equals("MixerSetup"))
                {
                    sb.Append("ExternalMixing");
                }
                else
                {
                    sb.Append(requestType);
                }
				sb.Append(".");
				sb.Append(requestType);
				sb.Append("Request");
				string fullyQualifiedTypeName = sb.ToString();

                Type type = ConstructType(executingAssembly, fullyQualifiedTypeName);
				request = (IPhysicsRequest)ConstructRequestInstance(type, algorithm);
			}
			catch (Exception e)
			{
				// Every failure, including an unknown type, is passed on to the caller.
				request = null;
				string msg = e.Message;
				throw;
			}
			return request;
        }

        public IPhysicsRequest ConstructAlignment(string alignmentType)
        {
            IPhysicsRequest request;
            try
            {
                IPhysicsAlgorithm algorithm = m_server.InitializeAlignmentAlgorithm(alignmentType);

                if (algorithm == null)
                {
                    return null;
                }

                string namespaceName = "PelraRel.SAPhysics";

                // "FooAlgorithm" becomes "Foo", so the name looked up is
                // PelraRel.SAPhysics.Foo.FooRequest.
                string strippedName = alignmentType.Replace("Algorithm", "");

                string fullyQualifiedTypeName = namespaceName + "." + strippedName + "." + strippedName + "Request";
                string abstractTypeName = namespaceName + ".Alignment.AlignmentRequest";

                Type requestType = ConstructType(m_Assembly, fullyQualifiedTypeName, false);
                Type abstractType = ConstructType(m_Assembly, abstractTypeName, false);

                if (abstractType == null)
                {
                    return null;
                }

                Type type;

                // A specific request type is used only if it derives from AlignmentRequest;
                // otherwise the generic AlignmentRequest is built.
                if ((requestType != null) && (requestType.IsSubclassOf(abstractType)))
                {
                    type = requestType;
                }
                else
                {
                    type = abstractType;
                }

                request = (IPhysicsRequest)ConstructRequestInstance(type, algorithm);

                // The data object's class is named by an attribute on the algorithm's runtime
                // type, not on the request.
                RequestDataTypeAttribute attr = (RequestDataTypeAttribute)Attribute.GetCustomAttribute(algorithm.GetType(), typeof(RequestDataTypeAttribute));

                if (attr != null)
                {
                    String dataClassName = attr.ClassName;

                    Type dataType = ConstructType(m_Assembly, dataClassName);

                    Object dataInstance = ConstructRequestInstance(dataType);

                    System.Reflection.PropertyInfo DataProperty = type.GetProperty("Data");
                    if (DataProperty != null)
                    {
                        // The data is attached only when the chosen type exposes a Data property.
                        DataProperty.SetValue(request, dataInstance, null);
                    }
                }
            }
            catch (Exception)
            {
                request = null;
            }

            return request;
        }

        protected Type ConstructType(Assembly expressionAssembly, string requestType, bool throwOnFail = true)
        {
            Type[] assemblyTypes = expressionAssembly.GetExportedTypes();
            // A leading "Agilent" in the name also matches the same name beginning with
            // "Keysight".
            string keysightRequestType = Regex.Replace(requestType, "^Agilent", "Keysight");

            bool foundRequestType = false;
            Type retVal = null;

            foreach (Type exportedType in assemblyTypes)
            {
                if (exportedType.IsClass)
                {
                    // Matching is on the full type name, and the first exported class that matches
                    // wins.
                    if (exportedType.ToString().Equals(requestType) || exportedType.ToString().Equals(keysightRequestType))
                    {
                        foundRequestType = true;
                        retVal = exportedType;
                        break;
                    }
                }
            }

            if (!foundRequestType && throwOnFail)
                throw new InvalidRequestTypeException(requestType);
            return retVal;
        }

        protected object ConstructRequestInstance(Type t, IPhysicsAlgorithm arg)
        {
            // should only have one constructor for expressions
            ConstructorInfo[] constructorInfoArray = t.GetConstructors();
            // Request types must have exactly one public constructor, taking the algorithm as its
            // only argument.
            Trace.Assert(constructorInfoArray.Length == 1, "There is only one constructors allowed in the Expression " + t?.ToString());

            ConstructorInfo constructorInfo = constructorInfoArray[0];
            ParameterInfo[] parameterInfo = constructorInfo.GetParameters();

            return constructorInfo.Invoke(new object[1] { arg });
        }

        protected object ConstructRequestInstance(Type t)
        {
            ConstructorInfo constructorInfo = t.GetConstructor(Type.EmptyTypes);

            if (constructorInfo != null)
            {
                // Returns null when the type has no parameterless constructor.
                return constructorInfo.Invoke(Type.EmptyTypes);
            }

            return null;
        }

        public int Port
        {
            get
            {
                return m_Port;
            }
        }

        #region privates and statics
        int m_Port;
        private static Assembly m_Assembly;
        private static Assembly m_physicsJsonAssembly;
		private const int m_defaultPort = 3574;
        #endregion
    }
}
