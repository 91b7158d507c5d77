using System.ServiceProcess;

namespace ServiceHelper
{
    /// <summary>
    /// Base of the program's main class, so that it can also be hosted as a Windows service.
    /// </summary>
    public class CustomServiceBase : ServiceBase
    {
    }
}
