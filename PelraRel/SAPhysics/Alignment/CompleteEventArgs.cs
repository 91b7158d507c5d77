/*
 * Holds an untyped result object for a completion event and carries it, along with the base
 * class's state, through .NET runtime serialization. Both constructors point CompleteEventArgs1 at
 * the instance itself. setData replaces the payload, and GetObjectData writes it under the key the
 * deserialization constructor reads.
 */
using System;

using PelraRel.Physics;
namespace PelraRel.SAPhysics.Alignment
{
  #region CompleteEventArgs
  [Serializable()]
  public class CompleteEventArgs : PhysicsResultEventArgs, 
                                   ICompleteEventArgs, System.Runtime.Serialization.ISerializable
  {
    /// <summary>
    /// Always this instance once either constructor has run; it is not written out but reset on
    /// deserialization.
    /// </summary>
    private ICompleteEventArgs m_CompleteEventArgs1;
    public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
    private object m_Data;
    public object Data { get { return m_Data; } }
    public void setData(object arg)
    {
      m_Data = arg;
    }

    public CompleteEventArgs()
    {
      m_CompleteEventArgs1 = this;
    }

    #region ISerializable Members

    public CompleteEventArgs(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) 
    {
      m_CompleteEventArgs1 = this;

      // The base constructor restores the base fields before the payload is read, and GetValue
      // throws if the key is absent.
      m_Data = info.GetValue("CompleteEventArgs+m_Data", typeof(object));
    }
    /// <summary>
    /// Hides the base method with new; the class re-implements ISerializable so formatters call it; keys must
    /// match the deserialization constructor.
    /// </summary>
    public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
                                  System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("CompleteEventArgs+m_Data", m_Data);
    }
    #endregion
  }
  #endregion
}
