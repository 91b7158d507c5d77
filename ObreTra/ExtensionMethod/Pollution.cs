using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace ObreTra.ExtensionMethod
{
    /// <summary>
    /// JSON and ASCII extensions used on the TCP path.
    /// </summary>
    public static class Pollution
    {
        /// <summary>
        /// Text that is not valid JSON for T gives default(T), which callers answer as a bad request.
        /// </summary>
        public static T JsonDeserialize<T>(this string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        public static string JsonSerialize(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static byte[] GetBytesByAscii(this string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items) action(item);
        }
    }
}
