using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelraRel.Physics
{
  /// <summary>
  /// this attribute is used to tell the serlization routines the proper
  /// name for a given physics property.
  /// </summary>
  public class RequestInitStringAttribute : Attribute
  {
    private String m_Name;
    private String m_DeserializeName;
    public RequestInitStringAttribute(String name)
    {
      m_Name = name;
      m_DeserializeName = name;
    }
    public RequestInitStringAttribute(String name, String deserializeName)
    {
      m_Name = name;
      m_DeserializeName = deserializeName;
    }
    public String Name { get { return m_Name; } }
    public String DeserializeName { get { return m_DeserializeName; }}
  }

  /// <summary>
  /// this attribute is use to help to group the properties in 
  /// a physics request
  /// </summary>
  public class RequestCategoryAttribute : Attribute
  {
    private String m_Name;
    public RequestCategoryAttribute(String name)
    {
      m_Name = name;
    }
    public String Name { get { return m_Name; } }
  }

  [Serializable()]
  public class PhysicsParameters : IPhysicsParameters4, ISerializable
  {
    private Guid m_Guid;
    /// <summary>
    /// GetObjectData writes this flag explicitly, so it still crosses the wire despite the
    /// attribute. SerializeAlgorithm is not written and is false after deserialization.
    /// </summary>
    [NonSerialized()]
    private bool m_AbortRequested;
    private IPhysicsAbortHandler m_AbortHandler;
    private Version m_ClientVersion;
    private int m_CurrentIndex;
    private int m_TotalCount;
    [NonSerialized()]
    private IPhysicsAlgorithm m_Algorithm;
    private Guid m_RequestID;
    private String m_ClientName;

    [NonSerialized()]
    protected CheckForInterface m_InterfaceChecker;

    /// <summary>
    /// this boolean tells the serlization algorithm if it
    /// should serlize the algorithm object to the output stream.
    /// this is only valid with new style serlizers and
    /// interface PelraRel.Physics.ISerlizeAlgorithmFlag
    /// </summary>
    [NonSerialized()]
    protected bool m_SerializeAlgorithm;

    //default c'tor sets the Guid, this is the OLD_STYLE constructor.
    public PhysicsParameters()            
    {
      m_Guid = Guid.NewGuid();
      m_ClientVersion = new Version(GetType().AssemblyQualifiedName);
      m_AbortHandler = null;
      m_RequestID = Guid.Empty;
      m_ClientName = String.Empty;

      // m_Algorithm is still null here. The checker only learns the algorithm later through the
      // Algorithm setter.
      m_InterfaceChecker = new CheckForInterface(m_Algorithm, this);

    }

    public IVersion ClientVersion { get { return m_ClientVersion; } }
    public Guid Guid
    {
      get { return m_Guid; }
      // The abort handler is given the Guid current at registration, while doAbort receives the
      // Guid current at abort time.
      set { m_Guid = value; }   //NOTE: some x-platform communications use this
    }

    public bool AbortRequested
    {
      get { lock (this) { return m_AbortRequested; } }
      set
      {
        // doAbort runs while this lock is held. Every assignment of true calls it again, and
        // setting false never calls it.
        lock (this)
        {
          m_AbortRequested = value;
          if (value)
            if (m_AbortHandler != null)
              m_AbortHandler.doAbort(m_Guid);
        }
      }
    }

    public IPhysicsAlgorithm Algorithm 
    { 
      get { return m_Algorithm; } 
      set 
      {
        m_Algorithm = value;
        // Assigning null leaves the checker holding the previous algorithm.
        if (m_Algorithm != null && m_InterfaceChecker != null)
          m_InterfaceChecker.Algorithm = m_Algorithm;
      } 
    }                  //NOTE: this would be an interesting item to serialize over the wire

    public int CurrentIndex { get { return m_CurrentIndex; } set { m_CurrentIndex = value; } }       //NOTE: some x-platform communications use this
    public int TotalCount { get { return m_TotalCount; } set { m_TotalCount = value; } }         //NOTE: some x-platform communications use this
    public bool SerializeAlgorithm { get { return m_SerializeAlgorithm; } set { m_SerializeAlgorithm = value; } }   //NOTE: some x-platform communications use this
    public Guid RequestID { get { return m_RequestID; } set { m_RequestID = value; } }      //NOTE: some x-platform communications use this
    public string ClientName { get { return m_ClientName; } set { m_ClientName = value; } }      //NOTE: some x-platform communications use this


    /// <summary>
    /// this routine provides a polymorphic way to set the requestOptions
    /// from a string value.  I know it is primitive, but it works.
    /// </summary>
    public virtual void ParsePropertyFromString(string name, string val)
    {
    }
    public virtual Object Clone()
    {
      // This is a shallow copy, so the clone shares the abort handler, algorithm and interface
      // checker with the original.
      return this.MemberwiseClone();
    }

    /// <summary>
    /// this tells us that we are ready to abort.  provide the physics routine with an object 
    /// to execute when the AbortRequested property is set
    /// </summary>
    /// <returns>true if an abort is ready, false if not</returns>
    public bool SetAbortHandler(IPhysicsAbortHandler newHandler)
    {
      bool isReady = false; //its not ready yet

      lock (this)
      {
        if (newHandler != null)
        {
          m_AbortHandler = newHandler;

          //if it can abort, then its ready.
          isReady = newHandler.setExecutingGuid(m_Guid);
        }
        else
        {
          m_AbortHandler = null;
        }

        //if the abort flag is set, then we are aborting,
        //how we do that is a physics dependent thing.
        isReady |= m_AbortRequested;
      }

      //return the value as an error flag.
      return isReady;
    }


    #region ISerializable Members and Methods

    public PhysicsParameters(SerializationInfo info, StreamingContext context)
    {
      // These five entries are required. A stream without one of them makes the constructor throw
      // before the optional entries are read.
      m_Guid = (Guid)info.GetValue("PhysicsParameters+m_Guid", typeof(Guid));
      m_AbortRequested = info.GetBoolean("PhysicsParameters+m_AbortRequested");
      m_ClientVersion = (Version)info.GetValue("PhysicsParameters+m_ClientVersion", typeof(Version));
      m_CurrentIndex = info.GetInt32("PhysicsParameters+m_CurrentIndex");
      m_TotalCount = info.GetInt32("PhysicsParameters+m_TotalCount");
      m_AbortHandler = null;
      m_Algorithm = null;
      m_RequestID = Guid.Empty;
      m_ClientName = String.Empty;

      // The algorithm, client name and request ID are optional entries, so streams written without
      // them still load and keep the defaults set above. Any failure while reading them is only
      // written to debug output and never thrown.
      try
      {
        //get all the values and check them.
        SerializationInfoEnumerator e = info.GetEnumerator();
        while (e.MoveNext())
        {
          SerializationEntry val = e.Current;
          switch (val.Name)
          {
            case "PhysicsParameters+m_Algorithm":
              m_Algorithm = (IPhysicsAlgorithm)info.GetValue("PhysicsParameters+m_Algorithm", typeof(IPhysicsAlgorithm));
              break;
            case "PhysicsParameters+m_ClientName":
              m_ClientName = (String)info.GetValue("PhysicsParameters+m_ClientName", typeof(String));
              break;
            case "PhysicsParameters+m_RequestID":
              m_RequestID = (Guid)info.GetValue("PhysicsParameters+m_RequestID", typeof(Guid));
              break;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.WriteLine(ex.ToString());
      }

      // The checker is not part of the stream, so it must be rebuilt here. GetObjectData
      // dereferences it without a null check.
      m_InterfaceChecker = new CheckForInterface(m_Algorithm, this);

    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("PhysicsParameters+m_Guid", m_Guid);
      info.AddValue("PhysicsParameters+m_AbortRequested", m_AbortRequested);
      info.AddValue("PhysicsParameters+m_ClientVersion", m_ClientVersion);
      info.AddValue("PhysicsParameters+m_CurrentIndex", m_CurrentIndex);
      info.AddValue("PhysicsParameters+m_TotalCount", m_TotalCount);
      info.AddValue("PhysicsParameters+m_RequestID", m_RequestID);
      info.AddValue("PhysicsParameters+m_ClientName", m_ClientName);

      // The algorithm is written unless the checker reports a new-style serializer and
      // SerializeAlgorithm is off. When it is omitted, the receiving side gets a null Algorithm.
      if (!m_InterfaceChecker.NewStyleAlgorithmSerialzer || m_SerializeAlgorithm)
        info.AddValue("PhysicsParameters+m_Algorithm", m_Algorithm);
    }
    #endregion

    public void Recall(String filename)
    {
      //make sure the path is legal.
      if (!File.Exists(filename))
        throw new Exception(string.Format("{0} does not exist", filename));

      //open the file, and start reading it.
      StreamReader reader = File.OpenText(filename);
      String line;

      while ((line = reader.ReadLine()) != null)
      {
        //parse the line.
        Regex r = new Regex("(?<name>.+)=(?<value>.+)", RegexOptions.IgnoreCase);
        Match m = r.Match(line);

        if (m.Success)
        {
          String name = m.Result("${name}");
          String val = m.Result("${value}");
          ParsePropertyFromString(name, val);
        }
      }
      reader.Close();
    }
  }
}
