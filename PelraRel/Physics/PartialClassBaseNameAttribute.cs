using System;
namespace PelraRel.Physics
{
  /// <summary>
  /// This custom attribute is used to inform the tools as to the name of the intended class generated.
  /// For example: If we've got an interface called 'MyNeatSettings" we want the class for the tools to be 'MyNeatSettings', but we 
  /// also want to inherit from part of it called 'MyNeatSettingsPartial', which will have some stuff we don't want machine generated.
  /// This attribute is attached to the interface, defining the name of the class to be 'MyNeatSettings'.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Interface | AttributeTargets.All)]
  public class PartialClassBaseNameAttribute : Attribute
  {
    string m_ClassName;

    /// <summary>
    /// Holds the generated class name, say MyNeatSettings. The hand-written part is meant to be
    /// that name plus Partial, here MyNeatSettingsPartial.
    /// </summary>
    public PartialClassBaseNameAttribute(string classNameIn)
    {
      m_ClassName = classNameIn;
    }

    public string ClassName
    {
      get { return m_ClassName; }
    }
  }
}
