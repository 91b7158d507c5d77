// Stand-in for WMI's System.Management.SelectQuery: "select * from CLASS"; ClassName is CLASS.
namespace System.Management
{
    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string queryString) : base(queryString)
        {
            string[] words = queryString.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int from = Array.FindIndex(words, w => w.Equals("from", StringComparison.OrdinalIgnoreCase));
            // A bare class name gives an empty ClassName here, whereas the library's SelectQuery
            // takes such a string as the class name.
            ClassName = from >= 0 && from + 1 < words.Length ? words[from + 1] : string.Empty;
        }

        public string ClassName { get; }
    }
}
