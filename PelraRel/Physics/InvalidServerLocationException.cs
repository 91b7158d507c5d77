using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// This exception is thrown when a remote acceleration device is attempted to be created but
  /// is unable to successfully communicate with a remote algorithm server.  The acceleration
  /// device is typically given a URL in its "parameter class" and uses this URL to connect to an algorithm
  /// server.  If it is not successfull with the URL is is given, this exception is thrown.
  /// </summary>
  public class InvalidServerLocationException : System.Exception 
  {
    string m_message;
    /// <summary>
    /// Consructs a new InvalidServerLocationException
    /// </summary>
    /// <param name="url">The url that is not valid</param>
    public InvalidServerLocationException(string url) 
      : base("Exception: Server location \"" + url + "\" is not valid.")
    {
      // The url goes between quotes unchanged, so a null or empty url yields a pair of empty
      // quotes in the stored text.
      m_message = "Exception: Server location \"" + url + "\" is not valid.";
    }    
  }
}
