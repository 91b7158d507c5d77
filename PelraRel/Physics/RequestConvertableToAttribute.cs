using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// AttributeTargets.All already covers the other flags, so this attribute can be placed on any
  /// element.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.All)]
  public class RequestConvertableToAttribute : Attribute
  {
    string m_ConvertClass;

    public RequestConvertableToAttribute(string convertClass)
    {
      m_ConvertClass = convertClass;
    }

    /// <summary>
    /// The class name that the results can be converted to.
    /// </summary>
    public string ConvertClass
    {
      get { return m_ConvertClass; }
    }
  }
}
