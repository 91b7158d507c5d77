using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// This attribute is used to define the Data Paramter class for a particular algorithm which
  /// has an associated large data section in a shared memory structure.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class RequestDataTypeAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the RequestDataTypeAttribute class.
    /// </summary>
    /// <param name="className">The Data Paramters class in use with this algorithm.</param>
    public RequestDataTypeAttribute(string className)
    {
      ClassName = className;
    }

    /// <summary>
    /// Settable, so attribute syntax can also supply the name as a named argument; the constructor
    /// value is only the starting one.
    /// </summary>
    public string ClassName
    {
      get;
      set;
    }
  }
}
