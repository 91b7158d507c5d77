/*
 * Attribute storing one serialization name string given at construction; the getter returns it
 * unchanged and nothing can reassign it afterwards.
 */
using System;
namespace PelraRel.Physics 
{
  [AttributeUsage(AttributeTargets.All)]
  public class FullSerializationNameAttribute : Attribute
  {
    string m_FullSerializationName;

    public FullSerializationNameAttribute(string fullSerializationNameIn)
    {
      m_FullSerializationName = fullSerializationNameIn;
    }

    public string FullSerializationName
    {
      get { return m_FullSerializationName; }
    }
  }
}
