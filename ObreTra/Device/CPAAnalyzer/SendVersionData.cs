/*
 * Describes version information as strings: top-level Server, SN and Physics values plus a list of
 * per-part Version records.
 */
using System;
using System.Collections.Generic;

namespace ObreTra.Device.CPAAnalyzer
{
    public class SendVersionData
    {
        public string Server { get; set; }

        public string SN { get; set; }

        public string Physics { get; set; }

        /// <summary>
        /// One Version entry per listed part. The list may be null or empty, since nothing here
        /// creates it.
        /// </summary>
        public List<Version> Versions { get; set; }
    }

    /// <summary>
    /// Every field is a string, so revisions, IDs and addresses are kept exactly as text and never
    /// parsed.
    /// </summary>
    public class Version
    {
        public string AssemblyName { get; set; }

        public string PartName { get; set; }

        public string SerialNum { get; set; }

        public string MaterialRev { get; set; }

        public string BoardRev { get; set; }

        public string OFRev { get; set; }

        public string HWId { get; set; }

        public string FPGAAddress { get; set; }

        public string FPGACurrent { get; set; }

        public string FPGAHWID { get; set; }
    }
}
