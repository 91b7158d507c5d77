using System;
using System.Runtime.Remoting.Lifetime;

namespace PelraRel.Physics
{
  /// <summary>
  /// Sponsers singnal Article Objects
  /// </summary>
  public class Sponsor : ISponsor
  {
    /// <summary>
    /// Renews connection for some length of time
    /// </summary>
    /// <param name="leaseInfo">Lease Information</param>
    public TimeSpan Renewal(ILease leaseInfo)
    {
      // Renews for one second at a time while KeepRenewing is true; returning zero grants no
      // renewal, so the lease lapses.
      if (KeepRenewing)
        return TimeSpan.FromSeconds(1);
      else
        return TimeSpan.FromSeconds(0);
    }

    /// <summary>
    /// True if should keep renewing
    /// </summary>
    public bool KeepRenewing = true;
  }

}
