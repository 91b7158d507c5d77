using System;
using System.Text;
using System.Runtime.Serialization;

namespace PelraRel.Physics
{
  /// <summary>
  /// Stores information about an information notification during a calculation
  /// </summary>
  [Serializable]
  public class PhysicsInformation : ISerializable
  {
    /// <summary>
    /// Contains Informational Number 
    /// </summary>
    private int m_number;

    /// <summary>
    /// Contains Informational Type                        
    /// </summary>
    private string m_type;

    /// <summary>
    /// contains Informational Text
    /// </summary>
    private string m_text;

    /// <summary>
    /// contains Informational OptionalText
    /// </summary>
    private string m_OptionalText;

    /// <summary>
    /// contains Informational Severity
    /// </summary>
    private InformationType m_severity;

    /// <summary>
    /// Informational Number
    /// </summary>
    public int Number
    {
      get { return m_number; }
    }
    /// <summary>
    /// Informational Type
    /// </summary>
    public string Type
    {
      get { return m_type; }
    }
    /// <summary>
    /// Actual Informational Text
    /// </summary>
    public string Text
    {
      get { return m_text; }
    }
    /// <summary>
    /// Actual Informational OptionalText
    /// </summary>
    public string OptionalText
    {
      get { return m_OptionalText; }
    }
    /// <summary>
    /// Informational Severity
    /// </summary>
    public InformationType Severity
    {
      get { return m_severity; }
    }

    /// <summary>
    /// Constructor for serialization
    /// </summary>
    /// <param name="number">Informational Number </param>
    /// <param name="type">Informational Type</param>
    /// <param name="text">Informational Text</param>
    /// <param name="optionalText">Informational OptionalText</param>
    /// <param name="severity">Informational Severity</param>
    public PhysicsInformation(int number, string type, string text, 
      string optionalText, InformationType severity) 
    {
      // Values are stored as given with no check, so null strings pass through unchanged.
      m_number = number;
      m_type = type;
      m_text = text;
      m_severity = severity;
      m_OptionalText = optionalText;
    }

    /// <summary>
    /// This override allows PhysicsInformation to be convertable to string - Needed by serialization
    /// </summary>
    public override string ToString()
    {
      // Every field is followed by a colon, including the last, and Severity is left out. For
      // example, 5, "Warn", "Hot" and "" give "5:Warn:Hot::".
      System.Text.StringBuilder str = new System.Text.StringBuilder();
      str.Append(Number.ToString());
      str.Append(":");
      str.Append(Type);
      str.Append(":");
      str.Append(Text);
      str.Append(":");
      str.Append(OptionalText);
      str.Append(":");
      return str.ToString();
    }

    #region ISerializable Members
    /// <summary>
    /// Constructor used to deserialize
    /// </summary>
    public PhysicsInformation()
    {
    }

    /// <summary>
    /// Constructor used to deserialize
    /// </summary>
    public PhysicsInformation(SerializationInfo info, StreamingContext context)
    {
      // Keys carry the class-name prefix and must match GetObjectData exactly. A key renamed on
      // only one side makes deserialization throw SerializationException for the missing entry.
      m_number = info.GetInt32("PhysicsInformation+m_number");
      m_type = info.GetString("PhysicsInformation+m_type");
      m_text = info.GetString("PhysicsInformation+m_text");
      m_OptionalText = info.GetString("PhysicsInformation+m_OptionalText");
      // The enum is stored as an object value, so it is read back with GetValue and its type
      // rather than a typed getter.
      m_severity = (InformationType)info.GetValue(
        "PhysicsInformation+m_severity", typeof(InformationType));
    }

    /// <summary>
    /// This function stores all the physical information as an object
    /// that can be serialized
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("PhysicsInformation+m_number", m_number);
        info.AddValue("PhysicsInformation+m_type", m_type);
        info.AddValue("PhysicsInformation+m_text", m_text);
        info.AddValue("PhysicsInformation+m_OptionalText", m_OptionalText);
        info.AddValue("PhysicsInformation+m_severity", m_severity);
    }

    #endregion
  }
};
