using System;
using System.Collections;

namespace PelraRel.Physics
{
  /// <summary>
  /// This class is intended as a utility for algorithms and devices to
  /// use.  The code in this class can be used to perform various tests on
  /// interfaces supported by the request class.
  /// </summary>
  public class CheckForInterface
  {
    IPhysicsAlgorithm m_Algorithm;
    string serverParametersQualifiedName;
    /// <summary>
    /// Maps an interface name to its supported flag. Positive and negative answers are both cached
    /// and reused.
    /// </summary>
    Hashtable m_InterfaceSupport;
    object m_Params;
    string m_ClientVersion;
    bool m_NewStyleAlgorithmSerializer;
    public bool NewStyleAlgorithmSerialzer
    {
      get { return m_NewStyleAlgorithmSerializer; }
    }

    /// <summary>
    /// With every instanation of an algorithm for a device, the server algorithm is bound
    /// to this data member.  This is then used to check if interfaces are supported.
    /// </summary>
    public IPhysicsAlgorithm Algorithm
    {
      get
      {
        return m_Algorithm;
      }
      set
      {
        if (value != null)
        {
          //--Builds the Version from the PhysicsRequest          
          if (m_Algorithm != null && m_Algorithm == value) //If it's the same algorithm, don't add again
          {
            return;
          }
          m_Algorithm = value;
          string AlgorithmVersion = Algorithm.ServerVersion.Major.ToString() + "." +
            Algorithm.ServerVersion.Minor.ToString() + ".0.0";
          // Swaps the client version for the server's inside the parameters' type name. The
          // replace is plain text, so if the client version text does not occur, the name is left
          // unchanged. m_Params must be non-null here.
          serverParametersQualifiedName = m_Params.GetType().AssemblyQualifiedName.Replace(
            m_ClientVersion, AlgorithmVersion);

          //if the algorithm supports our new function get supported interfaces
          IPhysicsAlgorithm5 newAlgorithm = Algorithm as IPhysicsAlgorithm5;
          m_InterfaceSupport.Clear();
          m_NewStyleAlgorithmSerializer = false;
          if (newAlgorithm != null)
          {
            // Newer algorithms supply the full list up front. The cache is cleared first so
            // entries from an earlier algorithm do not linger, and a duplicate name in the list
            // makes Hashtable.Add throw.
            string[] interfaces = newAlgorithm.SupportedInterfaces(serverParametersQualifiedName);
            m_InterfaceSupport.Clear();
            foreach (string supportedInterface in interfaces)
            {
              m_InterfaceSupport.Add(supportedInterface, true);
            }
            m_NewStyleAlgorithmSerializer = true;
          }
        }
        else //if new algorithm is equeal to null then just set 
        {
          m_Algorithm = value;
          serverParametersQualifiedName = null;
        }
      }
    }

    /// <param name="interfaceName">The type of the interface</param>
    /// <returns>yes or no</returns>
    public bool TypeInterfaceSupported(string interfaceName)
    {
      //if the dictionary contains the supported interface then return the value
      if (m_InterfaceSupport.ContainsKey(interfaceName))
      {
        return (bool)m_InterfaceSupport[interfaceName];
      }
      else
      {
        //Default to supported interface if an algorithm is not bound
        if (Algorithm == null || Algorithm.TypeInterfaceSupported(serverParametersQualifiedName, interfaceName))
        {
          m_InterfaceSupport.Add(interfaceName, true);
          return true; //the interface is supported
        }
      }
      // The negative answer is cached too, so the server is asked at most once per interface name.
      m_InterfaceSupport.Add(interfaceName, false);
      return false;
    }

    /// <summary>
    /// Standard Constructor
    /// </summary>
    /// <param name="algorithm">The default algorithm to perform physics calculations</param>
    /// <param name="parameters">The parameter set used when constructing versions</param>
    public CheckForInterface(IPhysicsAlgorithm algorithm, IPhysicsParameters parameters)
    {
      // parameters must not be null; its own ClientVersion is used.
      Init(algorithm, parameters, parameters.ClientVersion);
    }

    public CheckForInterface(IPhysicsAlgorithm AlgorithmIn, object client, IVersion clientVersion)
    {
      Init(AlgorithmIn, client, clientVersion);
    }

    public void UpdateClientVersion(IVersion clientVersion)
    {
      // Only the stored text changes. The server type name built at bind time is not rebuilt until
      // a different algorithm is assigned.
      m_ClientVersion = clientVersion.ToString();
    }
    
    private void Init(IPhysicsAlgorithm AlgorithmIn, object paramIn, IVersion clientVersion)
    {
      // m_Params and m_ClientVersion must be set before Algorithm is assigned, because the setter
      // builds the server type name from them.
      m_NewStyleAlgorithmSerializer = false;
      m_InterfaceSupport = new Hashtable();
      m_Params = paramIn;
      m_ClientVersion = clientVersion.ToString();
      this.Algorithm = AlgorithmIn;
    }
  }
}
