/*
 * Attribute carrying one boolean flag set by its constructor; no setter exists to change it later.
 */
using System;
namespace PelraRel.Physics
{
  [AttributeUsage(AttributeTargets.All)]
  public class PartialClassAttribute : Attribute
  {
    bool m_PartialClass;

    public PartialClassAttribute(bool arg)
    {
      m_PartialClass = arg;
    }

    public bool PartialClass
    {
      get { return m_PartialClass; }
    }
  }
}
