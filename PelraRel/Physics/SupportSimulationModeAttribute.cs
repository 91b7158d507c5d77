using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// Mark a class with this attribute if you can run it in "Simulation Mode", i.e. you use
  /// the data provided in the request instead of actually communicating with any hardware
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
  public class SupportSimulationModeAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the SupportSimulationModeAttribute
    /// </summary>
    /// <param name="isSupported">Value that determines whether "Simulation Mode" is supported</param>
    public SupportSimulationModeAttribute(bool isSupported)
    {
      // Restricted to classes and single use, so an explicit false on a subclass replaces a true
      // inherited from its base class.
      IsSupported = isSupported;
    }

    /// <summary>
    /// Value that determines is "Simulation Mode" is supported
    /// </summary>
    public bool IsSupported
    {
      get;
      set;
    }
  }
}
