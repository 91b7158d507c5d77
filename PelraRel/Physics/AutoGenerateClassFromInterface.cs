using System;
namespace PelraRel.Physics 
{
  /// <summary>
  /// This custom attribute is used to inform the tools as to the name of the classd
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class AutoGenerateClassFromInterface : Attribute
  {
    string m_ClassName;

    /// <param name="classNameIn">name of intended class, say ClassName</param>
    public AutoGenerateClassFromInterface(string classNameIn)
    {
      // The name of the class to generate, say ClassName; nothing checks that it is a valid
      // identifier.
      m_ClassName = classNameIn;
    }

    public string ClassName
    {
      get { return m_ClassName; }
    }
  }
}
