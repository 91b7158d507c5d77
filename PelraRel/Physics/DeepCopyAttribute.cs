using System;

namespace PelraRel.Physics
{
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.All)]
  public class DeepCopyAttribute : Attribute
  {
    bool m_DeepCopy;
    
    /// <summary>
    /// There is no parameterless constructor, so every use must pass true or false explicitly.
    /// </summary>
    public DeepCopyAttribute(bool arg)
    {
      m_DeepCopy = arg;
    }
    /// <summary>
    /// True if when cloning, data will be deep copied, False if it will be assigned.
    /// It defaults to true.  If false, it must be set in each possible overriding class.
    /// </summary>
    public bool DeepCopy
    {
      get { return m_DeepCopy; }
    }
  }
}
