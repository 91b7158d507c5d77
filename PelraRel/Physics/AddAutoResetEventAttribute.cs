/*
 * Attribute carrying one read-only boolean flag, fixed at construction; it may be placed on any
 * target.
 */
using System;
namespace PelraRel.Physics
{
  [AttributeUsage(AttributeTargets.All)]
  public class AddAutoResetEventAttribute : Attribute
  {
    bool m_AddAutoResetEventClass;

    public AddAutoResetEventAttribute(bool arg)
    {
      m_AddAutoResetEventClass = arg;
    }

    public bool AddAutoResetEventClass
    {
      get { return m_AddAutoResetEventClass; }
    }
  }
}
