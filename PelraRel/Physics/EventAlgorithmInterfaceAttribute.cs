using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// This attribute is used to define the Event Interface (or base for a partial 
  /// class of an Event Interface) to use with a particular algorithm.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class EventAlgorithmInterfaceAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the EventAlgorithmInterfaceAttribute class.
    /// </summary>
    /// <param name="className">The Event Interface (or partial class base) to use with this algorithm.</param>
    public EventAlgorithmInterfaceAttribute(string className)
    {
      ClassName = className;
    }

    /// <summary>
    /// The public setter allows the class name to be given or replaced as a named argument in
    /// attribute syntax after the constructor argument.
    /// </summary>
    public string ClassName
    {
      get;
      set;
    }
  }
}
