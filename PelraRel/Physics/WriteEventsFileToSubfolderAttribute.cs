using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// This custom attribute is used to inform the tools that the events file needs to be
  /// written into a subfolder
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class WriteEventsFileToSubfolderAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the WriteEventsFileToSubfolderAttribute class.
    /// </summary>
    /// <param name="subfolder">The subfolder in which the events file needs to be written</param>
    public WriteEventsFileToSubfolderAttribute(string subfolder)
    {
      // The subfolder is stored as given; how it is joined to the output path is not decided here.
      Subfolder = subfolder;
    }

    /// <summary>
    /// Name of the subfolder in which the events file needs to be written
    /// </summary>
    public string Subfolder
    {
      get;
      set;
    }
  }
}
