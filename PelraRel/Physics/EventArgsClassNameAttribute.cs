using System;
namespace PelraRel.Physics 
{
  /// <summary>
  /// This custom attribute is used to inform the tools as to the name of the classd
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class EventArgsClassNameAttribute : Attribute
  {
    string m_ClassName;

    /// <param name="classNameIn">name of intended class, say ClassName</param>
    public EventArgsClassNameAttribute(string classNameIn)
    {
      // A bare class name is expected here, say ClassName, not a file name.
      m_ClassName = classNameIn;
    }

    public string ClassName
    {
      get { return m_ClassName; }
    }
  }
}
