/*
 * Parses command-line arguments into a table of names and values.
 */
using System;
using System.Collections.Generic;

namespace ObreTra.MainThread
{
    /// <summary>
    /// Command-line parser: "-name value", "--name=value", "/name:value"; a name given without a
    /// value reads as "true". Indexing a name that was not given returns null.
    /// </summary>
    public class Arguments
    {
        /// <summary>
        /// Names compare ignoring case, and a repeated name keeps its last value.
        /// </summary>
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Arguments(string[] args)
        {
            string name = null;
            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(arg)) continue;
                if (arg.StartsWith("-") || arg.StartsWith("/"))
                {
                    // A name still waiting for a value when the next name arrives was a flag, so
                    // it is stored as "true".
                    if (name != null) parameters[name] = "true";
                    string text = arg.TrimStart('-', '/');
                    // Requiring split > 0 keeps a leading separator from splitting: "--port=5025"
                    // trims to "port=5025", splits at 4 and gives port → "5025".
                    int split = text.IndexOfAny(new[] { '=', ':' });
                    if (split > 0)
                    {
                        parameters[text.Substring(0, split)] = text.Substring(split + 1).Trim('"');
                        name = null;
                    }
                    else
                    {
                        name = text;
                    }
                }
                else if (name != null)
                {
                    parameters[name] = arg.Trim('"');
                    name = null;
                }
            }
            // A name that ends the list had no value, so it is a flag.
            if (name != null) parameters[name] = "true";
        }

        public string this[string name]
        {
            get { return parameters.TryGetValue(name, out string value) ? value : null; }
        }
    }
}
