using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// This custom attribute is used to inform the tools as to the name of the class that our class should inherit from
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class BaseEventArgsClassAttribute : Attribute
  {
    string m_BaseEventArgsClass;

    public BaseEventArgsClassAttribute(string baseEventArgsClassIn)
    {
      // Names the base class the generated class inherits from, stored as plain text rather than a
      // type reference.
      m_BaseEventArgsClass = baseEventArgsClassIn;
    }

    public string BaseEventArgsClass
    {
      get { return m_BaseEventArgsClass; }
    }
  }
}
