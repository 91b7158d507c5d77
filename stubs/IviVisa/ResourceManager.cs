// Stand-in for the VISA COM library (Ivi.Visa.Interop): the resource manager. It opens
// sessions to the instruments attached to the stand-in bus (SimulatedInstrument.Attach) and
// lists their addresses. Like VISA, an address with no instrument or a search with no match
// throws (VI_ERROR_RSRC_NFOUND).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Ivi.Visa.Interop
{
    public class ResourceManager
    {
        internal const int VI_ERROR_RSRC_NFOUND = unchecked((int)0xBFFF0011);

        public IVisaSession Open(string resourceName, AccessMode mode, int openTimeout, string optionString)
        {
            SimulatedInstrument instrument = SimulatedInstrument.Find(resourceName);
            if (instrument == null)
            {
                throw new COMException("VI_ERROR_RSRC_NFOUND: Insufficient location information or resource not present in the system.", VI_ERROR_RSRC_NFOUND);
            }
            return new MessageSession(instrument);
        }

        /// <summary>
        /// Addresses matching a VISA search expression: '?' matches one character, '*' any
        /// run of characters, case ignored.
        /// </summary>
        public string[] FindRsrc(string expression)
        {
            string pattern = "^" + Regex.Escape(expression).Replace(@"\?", ".").Replace(@"\*", ".*") + "$";
            List<string> found = new List<string>();
            foreach (string address in SimulatedInstrument.Addresses())
            {
                if (Regex.IsMatch(address, pattern, RegexOptions.IgnoreCase))
                {
                    found.Add(address);
                }
            }
            if (found.Count == 0)
            {
                throw new COMException("VI_ERROR_RSRC_NFOUND: Insufficient location information or resource not present in the system.", VI_ERROR_RSRC_NFOUND);
            }
            return found.ToArray();
        }
    }
}
