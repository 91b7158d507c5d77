// Stand-in for WMI's System.Management.ManagementException: a query for a class WMI doesn't know.
namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
