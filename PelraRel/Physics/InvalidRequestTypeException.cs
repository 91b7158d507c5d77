using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// This exception is thrown when a parameter class of one type is attempted to be given to an algorithm or device
  /// with which it is not compatable.
  /// </summary>
  public class InvalidRequestTypeException : System.Exception
  {
    string m_message;

    public override string Message { get { return m_message; } }

    public InvalidRequestTypeException(string type)
    {
      // The type name is quoted as given; a null name gives empty quotes.
      m_message = "Exception: Request type \"" + type + "\" is not valid.";
    }
  }
}
