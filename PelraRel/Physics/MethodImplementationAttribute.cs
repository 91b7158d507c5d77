/*
 * Attribute storing one method-implementation string, fixed at construction and read back
 * unchanged.
 */
using System;
namespace PelraRel.Physics 
{
  /// <summary>
  /// Adding Field, Struct and Property to All changes nothing; any target is allowed.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.All)]
  public class MethodImplementationAttribute : Attribute
  {
    string m_MethodImplementation;

    public MethodImplementationAttribute(string methodImplementationIn)
    {
      m_MethodImplementation = methodImplementationIn;
    }

    public string MethodImplementation
    {
      get { return m_MethodImplementation; }
    }
  }
}
