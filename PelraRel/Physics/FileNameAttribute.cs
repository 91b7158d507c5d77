using System;
namespace PelraRel.Physics 
{
  /// <summary>
  /// This custom attribute is used to inform the tools as to the name of the file to produce
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class FileNameAttribute : Attribute
  {
    string m_FileName;

    /// <param name="fileNameIn">the full or relative path to the file, say \path\ClassName.cs</param>
    public FileNameAttribute(string fileNameIn)
    {
      // The path is kept as written, so a relative path depends on where the reading tool resolves
      // it.
      m_FileName = fileNameIn;
    }

    public string FileName
    {
      get { return m_FileName; }
    }
  }
}
