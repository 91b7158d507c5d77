using System;
namespace PelraRel.Physics
{
  /// <summary>
  /// This custom attribute is used to label properties in parameter classes that should have a specific serialization name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.All)]
  public class SerializationNameAttribute : Attribute
  {
    string m_SerializationName;

      public SerializationNameAttribute(string serializationNameIn)
    {
        // The name is stored unchecked; a null or empty string is accepted as is.
        m_SerializationName = serializationNameIn;
    }

    public string SerializationName
    {
        get { return m_SerializationName; }
    }
  }
}
