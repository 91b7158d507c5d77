/*
 * Attribute pairing a skip flag with an initializer string, both fixed at construction.
 */
using System;

namespace PelraRel.Physics
{
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.All)]
  public class SkipSerializationAttribute : Attribute
  {
    bool m_Skip;
    string m_Initializer;

    /// <summary>
    /// This overload always sets the skip flag to true.
    /// </summary>
    public SkipSerializationAttribute(string initializerIn)
    {
      this.m_Skip = true;
      this.m_Initializer = initializerIn;
    }
    /// <summary>
    /// Here the caller decides the flag, so false is possible.
    /// </summary>
    public SkipSerializationAttribute(string initializerIn, bool stateIn)
    {
      this.m_Skip = stateIn;
      this.m_Initializer = initializerIn;
    }
    public bool Skip
    {
      get { return m_Skip; }
    }
    public string Initializer
    {
      get { return m_Initializer; }
    }
  }
}
