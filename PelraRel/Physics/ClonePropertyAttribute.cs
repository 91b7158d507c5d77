using System;
namespace PelraRel.Physics
{
  /// <summary>
  /// This custom attribute is used to label properties in parameter classes that have a 
  /// constructor which has a symetric opposite. For example a class SpecialParams with a
  /// constructor SpecialParams(OtherSpecialParams o) and a method OtherSpecialParams
  /// ToOtherSpecialParams() would label the method with ClonePropertyAttribute("OtherSpecialParams",
  /// new object[]{o})
  /// </summary>
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.All)]
  public class ClonePropertyAttribute : Attribute
  {
    string m_CloneName;

    /// <summary>
    /// Stores only the name of the counterpart class, say OtherSpecialParams, as plain text; no
    /// type check happens when the attribute is applied.
    /// </summary>
    public ClonePropertyAttribute(string cloneNameIn)
    {
      m_CloneName = cloneNameIn;
    }

    public string CloneName
    {
      get { return m_CloneName; }
    }
  }
}
