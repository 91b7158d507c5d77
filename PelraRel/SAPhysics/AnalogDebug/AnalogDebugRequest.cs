/*
 * Defines the completion payload for analog debug work, which holds a test point read value and a
 * test point list that survive runtime serialization, and the request that configures that work.
 * The request keeps its settings in an AnalogDebugParameters object stored in the base class.
 * Command and SelectedTestpoint read and write that object, and the constructor sets them to
 * ReadTestpoint and an empty selection. Complete subscriptions go to the algorithm, cast to
 * IAnalogDebugEventsAlgorithm, under a per-instance lock. ToString writes both settings as
 * name=value lines, but ParsePropertyFromString reads back only Command.
 */
using System;
using System.Text;
using System.Threading;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.AnalogDebug
{
  #region CompleteEventArgs
  [Serializable()]
  public class CompleteEventArgs : PhysicsResultEventArgs,
    ICompleteEventArgs, System.Runtime.Serialization.ISerializable
  {
    /// <summary>
    /// Set to this in both constructors rather than serialized, so it still points at the instance
    /// after a round trip.
    /// </summary>
    private ICompleteEventArgs m_CompleteEventArgs1;
    public CompleteEventArgs()
    {
      m_CompleteEventArgs1 = this;
    }

    public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
    private double m_TestpointReadValue;
    public double TestpointReadValue { get { return m_TestpointReadValue; } }
    public void SetTestpointReadValue(double arg)
    {
      m_TestpointReadValue = arg;
    }

    private string[] m_TestpointList;
    public string[] TestpointList { get { return m_TestpointList; } }
    public void SetTestpointList(string[] arg)
    {
      m_TestpointList = arg;
    }

    #region ISerializable Members

    public CompleteEventArgs(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
      m_CompleteEventArgs1 = this;

      // GetDouble throws if the key is absent, so data written without this key cannot be read
      // back here.
      m_TestpointReadValue = info.GetDouble("CompleteEventArgs+m_TestpointReadValue");
      m_TestpointList = (string[])info.GetValue("CompleteEventArgs+m_TestpointList", typeof(string[]));
    }
    /// <summary>
    /// Hides the base method with new; the class re-implements ISerializable so formatters call it.
    /// </summary>
    public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                  System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("CompleteEventArgs+m_TestpointReadValue", m_TestpointReadValue);
      info.AddValue("CompleteEventArgs+m_TestpointList", m_TestpointList);
    }
    #endregion
  }
  #endregion

  public class AnalogDebugRequest : PhysicsRequest,
                                   IAnalogDebugRequest
  {
    public bool notifyFlag = false;
    /// <summary>
    /// Private per-request lock that serializes Complete add and remove on this instance only.
    /// </summary>
    private Object m_eventLock = new Object();

    //Constructor.
    public AnalogDebugRequest(IPhysicsAlgorithm algorithm)
      : base(algorithm)
    {
      // The parameters object must exist before PhysicsParameters is used below, because that
      // property casts m_Parameters with as and would otherwise give null.
      m_Parameters = new AnalogDebugParameters();
      m_Parameters.Algorithm = m_algorithm;

      PhysicsParameters.Command = CommandEnum.ReadTestpoint;
      // Empty rather than null, so by default ToString prints "SelectedTestpoint=" with nothing
      // after it.
      PhysicsParameters.SelectedTestpoint = "";
    }
    /// <summary>
    /// Gives the physics parameters
    /// </summary>
    public AnalogDebugParameters PhysicsParameters
    {
      get { return m_Parameters as AnalogDebugParameters; }
    }

    public CompleteEventArgs PreviewSettings()
    {
      // The as casts give null rather than throwing: a clone that is not PhysicsParameters is
      // passed in as null, and a result of another type comes back as null.
      return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
    }

    // refer to IAnalogDebugParams
    public CommandEnum Command
    {
      get { return PhysicsParameters.Command; }
      set { PhysicsParameters.Command = value; }
    }
    // refer to IAnalogDebugParams
    public string SelectedTestpoint
    {
      get { return PhysicsParameters.SelectedTestpoint; }
      set { PhysicsParameters.SelectedTestpoint = value; }
    }

    /// <summary>
    /// Create the calc complete event.
    /// </summary>
    public event CompleteHandler Complete
    {
      add
      {
        // The cast throws InvalidCastException if the algorithm does not implement
        // IAnalogDebugEventsAlgorithm; the finally block still releases the lock.
        Monitor.Enter(m_eventLock);
        try
        {
          ((IAnalogDebugEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
        }
        finally
        {
          Monitor.Exit(m_eventLock);
        }
      }
      remove
      {
        Monitor.Enter(m_eventLock);
        try
        {
          ((IAnalogDebugEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
        }
        finally
        {
          Monitor.Exit(m_eventLock);
        }
      }
    }
    public override string ToString()
    {
      StringBuilder requestText = new StringBuilder();
      requestText.Append("Command=" + Command.ToString() + Environment.NewLine);
      if (SelectedTestpoint == null)
        requestText.Append("SelectedTestpoint=null" + Environment.NewLine);
      else
        requestText.Append("SelectedTestpoint=" + SelectedTestpoint.ToString() + Environment.NewLine);

      return requestText.ToString();
    }
    public override void ParsePropertyFromString(string name, string val)
    {
      // Only Command is read back, and every other name, SelectedTestpoint included, is ignored.
      // Enum.Parse throws on text that names no CommandEnum member.
      if (String.Compare(name, "Command") == 0) Command = (CommandEnum)Enum.Parse(typeof(CommandEnum), val);
    }
  }

  // The shim.
  public class AnalogDebugShim : PhysicsResultShim
  {
    public static CompleteHandler Create(CompleteHandler target)
    {
      return AnalogDebugShim1.Create(target);
    }
  }
}
