using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;

namespace HADS
{
    /// <summary>
    /// Reads Intel-hex MCS images into address-tagged chunks of contiguous bytes, used for hashing
    /// and programming the flash.
    /// </summary>
    public class McsFpgaUpdate : FPGAUpdate
    {
        /// <summary>
        /// One run of contiguous data records; Address is the linear address of the first byte,
        /// Lines holds each record's data field as hex text in file order.
        /// </summary>
        protected struct HexChunk
        {
            public uint Address { get; set; }
            public List<string> Lines { get; set; }
        };

        /// <summary>
        /// A contiguous block of binary data decoded from one HexChunk, starting at the linear
        /// flash Address.
        /// </summary>
        public struct DataChunk
        {
            public uint Address { get; set; }
            public byte[] Data { get; set; }
        };

        protected struct FileChunk
        {
            public uint Address { get; set; }
            public string Filename { get; set; }
        }

        /// <summary>
        /// Reads 0 when the version latch is absent or unbound, so callers cannot tell that case
        /// from a real version 0.
        /// </summary>
        public override ushort ControlCodeVersion
        {
            get
            {
                ushort versionIn = 0;
                if (m_FPGAVersion != null && m_FPGAVersion.Bound)
                {
                    m_FPGAVersion.Get(ref versionIn);
                }
                return versionIn;
            }
        }

        /// <summary>
        /// Returns false on the first malformed line, bad checksum, length mismatch or unsupported
        /// record type, or when no EOF record (type 01) appears; hexStringSets may then be partly
        /// filled. Lines after the EOF record are never read.
        /// </summary>
        protected bool ParseMcsFile(string srcFile, out List<HexChunk> hexStringSets)
        {
            using (StreamReader sr = new StreamReader(srcFile))
            {
                /** regex for mcs
                * ^:(?<hex>
                *      (?<arrayByteCount>[0-9A-F]{2})  //03 03 hex chars of byte count
                *      (?<address>[0-9A-F]{4})         //04 04 hex chars of address
                *      (?<type>[0-9A-F]{2})            //01 02 hex chars of type
                *      (?<data>([0-9A-F]{2})*?)        //## min 00 hex chars of data
                *      (?<checksum>[0-9A-F]{2})        //02 02 hex chars of checksum                *  
                * )$
                */

                Regex intelHex = new Regex("^:(?<hex>(?<count>[0-9A-F]{2})(?<address>[0-9A-F]{4})(?<type>[0-9A-F]{2})(?<data>([0-9A-F]{2})*?)(?<checksum>[0-9A-F]{2}))$",
                                           RegexOptions.ExplicitCapture);

                hexStringSets = new List<HexChunk>();

                List<string> currentList = null;
                uint currentAddress = 0;
                uint extendedAddress = 0;

                string strLine;
                while ((strLine = sr.ReadLine()) != null)
                {
                    // Upper-casing lets lower-case hex digits match the upper-case-only character
                    // classes.
                    Match m = intelHex.Match(strLine.ToUpper());
                    if (m.Success)
                    {
                        string hex = m.Groups["hex"].Value;
                        byte count = byte.Parse(m.Groups["count"].Value, System.Globalization.NumberStyles.HexNumber);
                        ushort address = ushort.Parse(m.Groups["address"].Value, System.Globalization.NumberStyles.HexNumber);
                        byte type = byte.Parse(m.Groups["type"].Value, System.Globalization.NumberStyles.HexNumber);
                        string data = m.Groups["data"].Value;

                        if (!VerifyChecksum(hex))
                        {
                            Debug.Fail("MCS line checksum failure");
                            return false;
                        }

                        // The lazy data group can swallow a wrong number of byte pairs, so the
                        // declared count is checked against the captured length.
                        if (data.Length != 2 * count)
                        {
                            Debug.Fail("MCS line data length failure");
                            return false;
                        }

                        switch (type)
                        {
                            case 0x00: // 00 is record types (for storing data list)
                                // A new chunk starts whenever a record does not begin exactly
                                // where the previous one ended, e.g. after an address-extension
                                // record moves the base.
                                if ((address + extendedAddress != currentAddress) ||
                                    (currentList == null))
                                {
                                    // discontinuity in data so start new list
                                    currentAddress = address + extendedAddress;
                                    currentList = new List<string>();
                                    hexStringSets.Add(new HexChunk { Address = currentAddress, Lines = currentList });
                                }
                                currentList.Add(data);                          // assumption is that data should be hex cast byte array for onward transmission
                                // Tracks the next expected address, e.g. a 0x10 byte record at
                                // 0x00010000 makes 0x00010010 expected next.
                                currentAddress = currentAddress + count;
                                break;

                            case 0x02: // 02 is record type for extended segment address
                                if (count != 2)
                                {
                                    Debug.Fail("MCS extended segment address length failure");
                                    return false;
                                }
                                // Segment form, e.g. data "1000" gives base 0x10000.
                                extendedAddress = uint.Parse(data, System.Globalization.NumberStyles.HexNumber) << 4; // multiply by 16 for segment address to lin address
                                break;

                            case 0x04: // 04 is record type for extended linear address
                                if (count != 2)
                                {
                                    Debug.Fail("MCS extended linear address length failure");
                                    return false;
                                }
                                // Linear form, e.g. data "0001" gives base 0x10000.
                                extendedAddress = uint.Parse(data, System.Globalization.NumberStyles.HexNumber) << 16; // multiply by 65536 for linear address
                                break;

                            case 0x01: // 01is reserved for EOF
                                //Finished parsing the file
                                return true;
                            default: // 03 or 05 record types as given in app note, not part of MCS standard - so shouldn't appear
                                Debug.Fail("MCS record type not supported");
                                return false;
                        }
                    }
                    else
                    {
                        Debug.Fail("MCS line parse failure");
                        return false;
                    }
                }
                // reached end of file without EOF record
                Debug.Fail("MCS EOF record not found");
                return false;
            }
        }
        /// <summary>
        /// Adds every byte, including the trailing checksum, modulo 256; a valid record sums to
        /// zero. Expects an even-length hex string with no leading colon.
        /// </summary>
        protected bool VerifyChecksum(string hex)
        {
            /*checksum calc is hexsum of binary values + hex checksum = 0
             e.g. 10010000214601360121470136007EFE09D2190140 - verify hex checksum zero
             e.g. :10 0108 00 21460136 0121470136007E  FE  09                               - check component fields:
                 where byte count is 16 0x10 == 2 * nDataLength where a data bytes are 2 hex chars
                       address is 0108
                       record type is 00
                       data values are binary values
                       checksum is FE
                       crlf is end of line
               so need to read each hex byte and check sum of all bytes = 0
            */
            byte checksum = 0;

            //read all values including checksum
            for (int i = 0; i < hex.Length; i += 2)
            {
                checksum = (byte)(checksum + byte.Parse(hex.Substring(i, 2), System.Globalization.NumberStyles.HexNumber));
            }

            if (checksum != 0)
            {
                return false;
            }

            return true;
        }

        override public string UpdateFormat()
        {
            return "mcs";
        }

        /// <summary>
        /// Joins each chunk's hex lines and decodes them into bytes; the Address is kept unchanged.
        /// </summary>
        protected List<DataChunk> ConvertHexChunks(IList<HexChunk> dataStringSets)
        {
            var chunks = new List<DataChunk>();
            foreach (var hexChunk in dataStringSets)
            {
                DataChunk chunk = new DataChunk();
                chunk.Address = hexChunk.Address;

                string fullData = string.Concat(hexChunk.Lines);
                // Two hex characters make one byte; the parser already guaranteed an even length.
                var bytes = new byte[fullData.Length / 2];

                int j = 0;
                for (int i = 0; i < fullData.Length; i += 2)
                {
                    var byteHex = fullData.Substring(i, 2);
                    bytes[j] = byte.Parse(byteHex, System.Globalization.NumberStyles.AllowHexSpecifier);
                    j++;
                }
                chunk.Data = bytes;
                chunks.Add(chunk);
            }

            return chunks;
        }
    };
}
