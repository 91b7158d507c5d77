/*
 * Attribute holding an array of type-name strings passed to the constructor.
 */
using System;

namespace PelraRel.Physics
{
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.All)]
  public class MergeParametersAttribute : Attribute
  {
    String[] m_Types;


    /// <summary>
    /// The array is stored by reference, not copied.
    /// </summary>
    public MergeParametersAttribute(String[] typesIn)
    {
      m_Types = typesIn;
    }
    public String[] Types
    {
      get { return m_Types; }
    }
  }
}
