// Stand-in for WMI's System.Management.ObjectQuery (Mono has no WMI): the query text.
namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }
    }
}
