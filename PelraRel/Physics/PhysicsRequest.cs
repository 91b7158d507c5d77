using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.Remoting;
using System.Net.NetworkInformation;

namespace PelraRel.Physics
{
  /// <summary>
  /// Provides a base for management of base communication.<br/>
  /// Maintains a list of assigned handlers and assures that tey are all complete before allowing excution.
  /// Sends event arguments back to all BaseCompleteEventHandlers at the appropriate time.
  /// </summary>
  /// <example>
  /// public delegate void PlieniumCompleteEventHandler(object sender, ChannelCompleteEventArgs e);
  /// 
  /// public class PlieniumCombinedIntegral : ChannelPhysicsRequest
  /// {
  ///   public PlieniumCompleteEventHandler Plienium = null;
  /// }
  /// </example>
  [DesignTimeVisible(true)]
  public abstract class PhysicsRequest :
    IPhysicsRequest, IDisposable
  {
    /// <summary>
    /// Used to prevent different threads from calling the Process() method at the same time.
    /// </summary>
    protected static readonly object m_ProcessLock = new object();
    /// <summary>
    /// Parameters to performed by a particular device
    /// </summary>
    protected IPhysicsParameters m_Parameters;
    
    /// <summary>
    /// The algorithm interface used for performing this request
    /// </summary>
    protected IPhysicsAlgorithm m_algorithm;

    /// <summary>
    /// The version of the algorithm that is being used.
    /// </summary>
    protected Version m_serverVersion;

    /// <summary>
    /// The version of the algorithm using this parameter class
    /// </summary>
    protected Version m_clientVersion;

    /// <summary>
    /// The instance of ClientEventSupport used for `Complete' events.
    /// </summary>
    protected ClientEventSupport m_CompleteEventClient;

    /// <summary>
    /// Delegates the BaseComplete event to the PhysicsAlgorithm to return
    /// information about the completion of the calculation
    /// </summary>
    public event BaseCompleteEventHandler BaseComplete
    {
      add {
        // Handlers are registered on the algorithm under the parameters' Guid. Both m_algorithm
        // and m_Parameters must be set before subscribing, or a NullReferenceException follows.
        m_algorithm.AddBaseCompleteHandler(value, PhysicsParameters.Guid);
      }
      remove {
        m_algorithm.RemoveBaseCompleteHandler(value, PhysicsParameters.Guid);
      }
    }


    /// <summary>
    /// Delegates the AbortComplete event to the PhysicsAlgorithm to return
    /// information about an aborted calculation
    /// </summary>
    public event AbortCompleteEventHandler AbortComplete
    {
      add
      {
        // Abort notifications exist only on IPhysicsAlgorithm4. For other algorithms, subscribing
        // and unsubscribing silently do nothing, so the handler never fires.
        if (m_algorithm is IPhysicsAlgorithm4)
        {
          ((IPhysicsAlgorithm4)m_algorithm).AddAbortCompleteHandler(value, PhysicsParameters.Guid);
        }
      }
      remove
      {
        if(m_algorithm is IPhysicsAlgorithm4)
        {
          ((IPhysicsAlgorithm4)m_algorithm).RemoveAbortCompleteHandler(value, PhysicsParameters.Guid);
        }
      }
    }

    /// <summary>
    /// Default Constructor 
    /// </summary>
    public PhysicsRequest()
      : base()
    {
    }


    /// <summary>
    /// Constructor for use with only an existing IPhysicsAlgorithm.<br/>
    /// Dynamically binds to an `Algorithm' If Contained
    /// </summary>
    /// <param name="algorithm">
    /// An interface to an algorithm, this can exist as part of the request or be external to it;<br/>
    /// it can do all processing itself or through interaction with hardware depending on how it was created
    /// </param>
    public PhysicsRequest(IPhysicsAlgorithm algorithm)
      : this()
    {
      this.m_algorithm = algorithm;
      if (m_algorithm != null)
      {
        // A null algorithm leaves the server version null.
        m_serverVersion = (Version)m_algorithm.ServerVersion;
      }
      // Built from the assembly-qualified name of the runtime type, so each subclass reports its
      // own assembly rather than this base class.
      m_clientVersion = new Version(this.GetType().AssemblyQualifiedName);
    }

    /// <summary>
    /// Gets the parameter class to be used for this algorithm request.
    /// </summary>
    public IPhysicsParameters PhysicsParameters
    {
      get { return m_Parameters; }
    }

    /// <summary>
    /// The version of the algorithm using this parameter class
    /// </summary>
    public Version ClientVersion
    {
      get { return m_clientVersion; }
    }

    /// <summary>
    /// The version of the algorithm that is being used.
    /// </summary>
    public Version ServerVersion
    {
      get { return m_serverVersion; }
    }

    /// <summary>
    /// The actual algorithm interface to use to perform this calculation.
    /// </summary>
    public IPhysicsAlgorithm Algorithm
    {
      get { return m_algorithm; }
    }


    /// <summary>
    /// The request ID
    /// </summary>
    public Guid RequestID
    {
      get
      {
        // Parameters that are null or not IPhysicsParameters3 report Guid.Empty, and the setter
        // ignores the value for them.
        Guid rc = Guid.Empty;
        if (m_Parameters != null && m_Parameters is IPhysicsParameters3)
        {
          rc = (m_Parameters as IPhysicsParameters3).RequestID;
        }
        return rc;
      }
      set
      {
        if (m_Parameters != null && m_Parameters is IPhysicsParameters3)
        {
          (m_Parameters as IPhysicsParameters3).RequestID = value;
        }
      }
    }

    /// <summary>
    /// This performs the physics calculation as detailed by the parameter class and URI.
    /// </summary>
    /// <exception cref="System.NotSupportedException">
    /// The algorithm is not supported on the current version.
    /// </exception>
    public virtual void Process()
    {
      Process(false);
    }

    /// <summary>
    /// Computes the algorith described, hands it to the server using the algorithgms
    /// algorithm object
    /// </summary>
    /// <param name="ASAP">If true then this is schedule as soon as possible</param>
    public virtual void Process(Boolean ASAP)
    {
      // The lock is static, so Process and Abort are serialized across every request instance. A
      // slow Schedule, with its retries, blocks all other requests.
      lock (m_ProcessLock)
      {
        // initialize progress
        this.PhysicsParameters.CurrentIndex = 0;
        // Progress restarts at 0 of 1 and any earlier abort flag is cleared, so a request can be
        // processed again after Abort.
        this.PhysicsParameters.TotalCount = 1;
        this.PhysicsParameters.AbortRequested = false;
        // initialize client if applicable
        IPhysicsParameters4 param4 = this.PhysicsParameters as IPhysicsParameters4;
        // Only an empty ClientName is filled in; a null ClientName makes Equals throw
        // NullReferenceException.
        if (param4 != null &&
          param4.ClientName.Equals(string.Empty))
        {
          // default to network name
          IPGlobalProperties ip = IPGlobalProperties.GetIPGlobalProperties();
          // Domain and host are joined with no separator. For example, domain lab.local and host
          // pc1 give lab.localpc1; with no domain it is just the host name.
          param4.ClientName = ip.DomainName + ip.HostName;
        }
        if (m_algorithm != null)
        {
          // Six attempts in all, with a 2 ms sleep after each of the first five failures, about 10
          // ms of waiting. Setting tryCount to MaxTryCount on success ends the loop.
          int tryCount = 0, MaxTryCount = 6;
          do
          {
            try
            {
              // A clone is scheduled instead of the live object. A cast failure here also lands in
              // the catch and is retried like a scheduling failure. If the clone is not a
              // PhysicsParameters, the "as" yields null and null is scheduled.
              m_algorithm.Schedule(PhysicsParameters.Clone() as PhysicsParameters, ASAP);
              tryCount = MaxTryCount;
            }
            catch (System.Exception exc)
            {
              System.Diagnostics.Debug.WriteLine(exc.Message);
              // Only the last failure escapes to the caller; the earlier ones are just written to
              // debug output.
              if (tryCount == MaxTryCount - 1)
              {
                throw exc;
              }
              else
              {
                Thread.Sleep(2);
              }
              tryCount++;
            }
          } while (tryCount < MaxTryCount);
        }
      }
    }

    /// <summary>
    /// Aborts the algorithm.
    /// </summary>
    public virtual void Abort()
    {
      // Shares the static lock with Process, so Abort waits until any scheduling in progress,
      // including its retries, has finished.
      lock (m_ProcessLock)
      {
        // signal
        this.PhysicsParameters.AbortRequested = true;
        // command
        try
        {
          // AbortRequested is set before this check, so it is raised even without an algorithm,
          // and code polling the flag still sees it.
          if (m_algorithm != null)
          {
            m_algorithm.Abort(m_Parameters);
          }
        }
        catch (System.Exception exc)
        {
          // Only socket failures are passed on; every other error from the algorithm's Abort is
          // swallowed.
          if (exc is System.Net.Sockets.SocketException) throw;
        }
      }
    }

    /// <summary>
    /// Gets the PhysicsRequest for this request
    /// </summary>
    /// <param name="interfaceType">The type describing the interface request</param>
    /// <returns>The specific IPhysicsRequest, else null if no support for the interface</returns>
    public virtual object GetRequestInterface(Type interfaceType)
    {
      // The runtime type's assembly-qualified name serves as the client name. m_Parameters and its
      // Algorithm must both be non-null.
      string clientName = GetType().AssemblyQualifiedName;
      if (m_Parameters.Algorithm.TypeInterfaceSupported(clientName, interfaceType.ToString()))
      {
        return this;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Parse a property from a string
    /// </summary>
    /// <param name="name">Property name to set</param>
    /// <param name="val">String containing the value from which
    /// the property should be set</param>
    public virtual void ParsePropertyFromString(string name, string val)
    {
    }


    /// <summary>
    /// Makes the changes go through.  Often required if the parameters change after the
    /// algorithm has been initialized.
    /// </summary>
    public virtual void ChangeParameters()
    {
      try
      {
        // Any error from the algorithm is swallowed, so a failed change gives the caller no
        // signal.
        if (m_algorithm != null)
        {
          m_algorithm.ChangeParameters(m_Parameters);
        }
      }
      catch { }
    }

    /// <summary>
    /// </summary>
    /// <returns>Returns a nonoperational result</returns>
    public EventArgs PreviewSettings()
    {
      // Always null in this base class.
      return null;
    }

    /// <summary>
    /// Saves the paramters set in this algorithm in the specified file.
    /// </summary>
    /// <param name="filename">The tagged file to save the paramters in</param>
    public void Save(string filename)
    {
      // A null or empty filename saves nothing and raises no error.
      if (filename != null && filename != "")
      {
        // FileMode.Create overwrites an existing file. The whole content is whatever ToString
        // returns.
        TextWriter file = new StreamWriter(new FileStream(filename, FileMode.Create));
        file.WriteLine(ToString());
        file.Close();
      }
    }


    /// <summary>
    /// Reads parameters from the specified file.
    /// </summary>
    /// <param name="filename">The tagged file containing parameters to read in.</param>
    public void Recall(string filename)
    {
      // A missing file raises a plain System.Exception naming the path, not FileNotFoundException.
      if (!File.Exists(filename))
      {
        throw new System.Exception(string.Format("{0} does not exist", filename));
      }
      StreamReader s = File.OpenText(filename);
      string input;
      while ((input = s.ReadLine()) != null)
      {
        // The greedy name group runs up to the last '=', so "a=b=c" gives name "a=b" and value
        // "c". The value may be empty, and lines without '=' after the first character are
        // skipped.
        Regex lineParser = new Regex("(?<name>.+)=(?<value>.*)", RegexOptions.IgnoreCase);
        Match matchLineParser = lineParser.Match(input);
        if (matchLineParser.Success)
        {
          string name = matchLineParser.Result("${name}");
          string val = matchLineParser.Result("${value}");
          // This base version of ParsePropertyFromString ignores every pair, so Recall changes
          // nothing unless a subclass overrides it.
          ParsePropertyFromString(name, val);
        }
      }
      s.Close();
    }

    /// <summary>
    /// Disposes the physics request
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// Passes read requests from a COM device directly to the .NET device
    /// </summary>
    /// <param name="channel">The channel to read from</param>
    /// <param name="offset">The offset into the channel to read from</param>
    /// <param name="length">The length of data to read</param>
    /// <param name="resourceHandle">A token that identifies an outstanding data access request.</param>
    /// <returns>An array of doubles of the requested data.</returns>
    public double[] DataRead(int channel, int offset, int length, Guid resourceHandle)
    {
      // Always null here, so callers must handle a null array.
      return null;
    }

    /// <summary>
    /// Passes read requests from a COM device directly to the .NET device
    /// </summary>
    /// <param name="channel">The channel to read from</param>
    /// <param name="offset">The offset into the channel to read from</param>
    /// <param name="length">The length of data to read</param>
    /// <param name="resourceHandle">A token that identifies an outstanding data access request.</param>
    /// <returns>An array of floats of the requested data.</returns>
    public float[] DataReadFloat(int channel, int offset, int length, Guid resourceHandle)
    {
      return null;
    }

    /// <summary>
    /// Determine the length of the data
    /// </summary>
    public int DataReadLength()
    {
      // Always 0 in this base class.
      return 0;
    }
  }
}
