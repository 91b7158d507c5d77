using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// Mark a class with this attribute if you do not want to generate a "Convert.cs" file for
  /// this parameter class
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
  public class NoTextConversionAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the NoTextConversionAttribute class
    /// </summary>
    /// <param name="skipTextConversion">True when no 'Convert' class is needed</param>
    public NoTextConversionAttribute(bool skipTextConversion)
    {
      // AllowMultiple is false, so a class or interface carries at most one of these. Passing
      // false records that a Convert class is still wanted.
      SkipTextConversion = skipTextConversion;
    }

    /// <summary>
    /// Value that determines when a 'Convert' class is needed
    /// </summary>
    public bool SkipTextConversion
    {
      get;
      set;
    }
  }
}
