/*
 * Builds and parses a binary waveform header: a fixed 16-byte base block, then tagged blocks that
 * each hold a type byte, a length byte and a body, closed by two zero bytes. Public properties
 * hold every field. The Header getter calls each Get*Block method to encode its fields into a
 * cached array, with multi-byte numbers in reversed BitConverter order, and copies the arrays at
 * offsets that HeaderLength also sums. The Header setter walks the tags, stores each body, then
 * calls the matching Set*Values to decode it. Optional blocks are written only when their flags
 * are on, and parsing them turns those flags on, so a read-then-write keeps them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PelraRel.BasebandStudio.SybeTix
{
    /// <summary>
    /// Read/Set properties of a WfmHeader
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class WaveformHeader : IWaveformHeader
    {

        #region private static variables
        // feature categories
        private const string Table13Cat = "Table 13 Subscription-based License";
        private const string Table14Cat = "Table 14 Enable-only License";
        #endregion

        #region defaults

        /// <summary>Controls whether to include subscription license block while retrieving header</summary>
        public bool SubscriptionEnabled { get; set; }

        /// <summary>Controls whether to include UXG features block while retrieving header (default = false)</summary>
        public bool UxgBlockEnabled { get; set; }
        
        /// <summary>Controls whether to include RF OBW features block while retrieving header (default = false)</summary>
        public bool RFOccupiedBandwidthEnabled { get; set; }

        #endregion

        /// <summary>
        /// Total bytes each block occupies in the header. Every count except the untagged 16-byte
        /// base block includes the type and length bytes, so each length byte written is the count
        /// minus 2. The Header getter advances by these same counts, so any change here must match
        /// exactly what the Get*Block methods fill.
        /// </summary>
        private int BLOCK_1_LENGTH = 16;
        /// <summary>
        /// The platform body is 118 bytes. The optional RF occupied-bandwidth double adds 8, giving
        /// 128 in total and a length byte of 126, which is the size SetPlatformValues checks for
        /// before reading that field.
        /// </summary>
        private int BLOCK_2_LENGTH { get { return RFOccupiedBandwidthEnabled ? 120 + 8 : 120; } }
        /// <summary>
        /// A type byte, a length byte and a version byte come before the ASCII spec. For a
        /// 3-character spec the block is 6 bytes with length byte 4. A spec longer than 252
        /// characters pushes the length byte past 255, and Convert.ToByte then throws
        /// OverflowException.
        /// </summary>
        private int BLOCK_3_LENGTH { get { return License_Specification.Length + 3; } }
        /// <summary>
        /// Two tag bytes plus a 25-byte body: a 4-byte float, 1 state byte, two 8-byte doubles and
        /// a 4-byte float.
        /// </summary>
        private int BLOCK_4_LENGTH = 27;
        /// <summary>
        /// Two tag bytes plus two 4-byte floats.
        /// </summary>
        private int BLOCK_5_LENGTH = 10;
        /// <summary>
        /// Two tag bytes, an 8-byte clock rate, then the option string with no terminator; an empty
        /// option gives 10 bytes.
        /// </summary>
        private int BLOCK_6_LENGTH { get { return ADS_RequiredOption.Length + 8 + 2; } }
        /// <summary>
        /// Two tag bytes plus a mode byte, a 4-byte float and a 2-byte row value.
        /// </summary>
        private int BLOCK_7_LENGTH = 9;
        /// <summary>
        /// Two tag bytes plus a 4-byte float and a 2-byte row value.
        /// </summary>
        private int BLOCK_8_LENGTH = 8;
        /// <summary>
        /// Two tag bytes plus one 8-byte double.
        /// </summary>
        private int BLOCK_9_LENGTH = 10;
        /// <summary>
        /// Two tag bytes plus one 4-byte unsigned integer.
        /// </summary>
        private int BLOCK_10_LENGTH = 6;
        /// <summary>
        /// Two tag bytes, a type byte, a 4-byte factor and an optimize byte, then the filename; an
        /// empty name gives 8 bytes.
        /// </summary>
        private int BLOCK_11_LENGTH { get { return ModulationFilter_Filename.Length + 8; } }
        /// <summary>
        /// Two tag bytes plus one 8-byte double; the type byte this block carries is 14, not 15.
        /// </summary>
        private int BLOCK_15_LENGTH = 10;

        /// <summary>
        /// Byte offsets of the base-block fields, shared by GetBaseBlock and SetBaseValues. Widths
        /// of 4+4+2+4+2 fill the 16 bytes with no gaps. The ids and option start at fixed values,
        /// which are written unless the properties are set or a parsed header replaces them.
        /// </summary>
        private uint _base_fileId_index = 0;
        private uint _base_fileId = 0x87868584;
        private uint _base_headerId_index = 4;
        private uint _base_headerId = 0xFFFF0001;
        private uint _base_privateBits_index = 8;
        private ushort _base_privateBits = 0x0002;
        private uint _base_uniqueWaveformId_index = 10;
        /// <summary>
        /// Set only by the constructor, the property, or a parsed base block.
        /// </summary>
        private uint _base_uniqueWaveformId;
        private uint _base_requiredOption_index = 14;
        private ushort _base_requiredOption = 0x0060;
        /// <summary>
        /// Cached 16-byte base block. GetBaseBlock reuses it once it exists, and the Header setter
        /// replaces it with the first 16 input bytes.
        /// </summary>
        private byte[] _baseBlock;

        /// <summary>
        /// Platform fields start at the values below and are written as they are when never set;
        /// the seven routing bytes start at 0.
        /// </summary>
        private string _platform_description = "";
        private double _platform_sampleRate = -1.0;
        private byte _platform_event1Routing;
        private byte _platform_event2Routing;
        private byte _platform_event3Routing;
        private byte _platform_event4Routing;
        private byte _platform_alcHoldRouting;
        private byte _platform_altPowerRouting;
        private byte _platform_pulseRouting;
        private double _platform_peakPower = -1.0;
        private double _platform_RMS = -1.0;
        private float _platform_runtimeScaling = -1.0F;
        private ushort _platform_markerPolarity = 0x0080;
        private double _platform_frequencyOffset = 9.0E+99;
        private byte _platform_realtimeNoiseState = 0xFF;
        private float _platform_noiseCnRatio = 1.0E37F;
        private double _platform_carrierBandwidth = -1.0;
        private double _platform_noiseBandwidth = -1.0;
        private double _platform_realtimeNoiseCarrierRmsOverride = -1.0;
        private ushort _platform_optimizedForPlatform = 0xFFFF;
        private byte _platform_dacOverflowProtection = 0xFF;
        private double _platform_carrierBitRate = -1.0;
        private byte _platform_noiseCNRatioFormat = 0xFF;
        private double _platform_rfOccupiedBandwidth = -1.0;
        /// <summary>
        /// Like every cached block array below except the base block, this holds one of two forms.
        /// After Get*Block it is the full encoded block, starting with its two tag bytes. After the
        /// Header setter it is the body only, and the Set*Values methods read offsets for that body
        /// form.
        /// </summary>
        private byte[] _platformBlock;

        private string _license_specification = "";
        /// <summary>
        /// Default version byte, written ahead of the license string.
        /// </summary>
        private byte _license_specification_version = 2;
        private byte[] _licenseBlock;

        private float _galleon_modAttenuation = -1.0F;
        /// <summary>
        /// Signed so that -1 round-trips: it is written as the byte 0xFF and read back through an
        /// sbyte cast.
        /// </summary>
        private sbyte _galleon_phaseNoiseState = -1;
        private double _galleon_phaseNoiseF1 = -1.0;
        private double _galleon_phaseNoiseF2 = -1.0;
        private float _galleon_phaseNoiseLmid = 1.0E+37F;
        private byte[] _galleonBlock;

        private float _esgPsg_IqModFilter = -1.0F;
        private float _esgPsg_IqOutputFilter = -1.0F;
        private byte[] _esgPsgBlock;

        private double _ads_clockRate;
        private string _ads_requiredOption = "";
        private byte[] _adsBlock;

        private byte _esg_highCrestMode = 0xFF;
        private float _esg_modAttenuation = -1.0F;
        private ushort _esg_HwOptTableRow = 0xFFFF;
        private byte[] _esgBlock;

        private float _psg_modAttenuation = -1.0F;
        private ushort _psg_HwOptTableRow = 0xFFFF;
        private byte[] _psgBlock;

        private double _multiChan_waveformPowerRatio = 1.0E37;
        private byte[] _multiChanBlock;

        private uint _aus_GeneratingSoftwareReleaseDate = 0;
        private byte[] _ausBlock;

        private byte _modulationFilter_Type = 0xFF;
        private byte _modulationFilter_Optimize  = 0xFF;
        private float _modulationFilter_Factor = -1.0F;
        private string _modulationFilter_Filename = "";
        private byte[] _modFilterBlock;

        /// <summary>
        /// Neither license-spec string has a cached byte array; their blocks are built fresh on
        /// each call.
        /// </summary>
        private string _subscription_based_license_specification = "";

        private string _enable_only_license_specification = "";

        /// <summary>
        /// Written only when UxgBlockEnabled is true.
        /// </summary>
        private double _uxg_pulseStartTimeOffset = 0.0;
        private byte[] _uxgBlock;

        #region constructors

        public WaveformHeader()
        {
            // Seeds the unique id from the low 32 bits of the local tick count, in 100-nanosecond
            // units, so the masked value always fits UInt32. These bits repeat about every 429
            // seconds, and two instances that read the same tick value get equal ids.
            _base_uniqueWaveformId = Convert.ToUInt32((DateTime.Now.Ticks & 0x00000000ffffffff));
        }

        #endregion

        // bytes go from high to low
        #region convert data to byte routines
        private byte[] swapBytes(ref byte[] data)
        {
            // Returns a new array with the bytes in reverse order and leaves the input unchanged.
            // BitConverter gives bytes in host order, so on a little-endian host the result puts
            // the most significant byte first, the order used throughout this header.
            byte[] ret = new byte[data.Length];
            int start = 0;
            for (int i = ret.Length - 1; i >= 0; i--)
                ret[i] = data[start++];
            return ret;
        }
        /// <summary>
        /// Copies numBytes bytes starting at index into a new array in reverse, so the slice can go
        /// to BitConverter at offset 0. Example: bytes 0x12, 0x34 at index 8 with numBytes 2 give
        /// {0x34, 0x12}. Reading past the end throws, which is why the byte2* readers check bounds
        /// first.
        /// </summary>
        private byte[] swapBytes(ref byte[] data, int index, int numBytes)
        {
            byte[] ret = new byte[numBytes];
            int start = index;
            for (int i = numBytes - 1; i >= 0; i--)
                ret[i] = data[start++];
            return ret;
        }
        /// <summary>
        /// Each of these number writers returns exactly the type's size (4, 2, 4, 8 or 8 bytes),
        /// and the block builders rely on that when they advance their index by the same width.
        /// </summary>
        private byte[] uint2byte(uint inData)
        {
            byte[] ret = BitConverter.GetBytes(inData);
            return swapBytes(ref ret);
        }
        private byte[] ushort2byte(ushort inData)
        {
            byte[] ret = BitConverter.GetBytes(inData);
            return swapBytes(ref ret);
        }
        private byte[] float2byte(float inData)
        {
            byte[] ret = BitConverter.GetBytes(inData);
            return swapBytes(ref ret);
        }
        private byte[] ulong2byte(ulong inData)
        {
            byte[] ret = BitConverter.GetBytes(inData);
            return swapBytes(ref ret);
        }
        private byte[] double2byte(double inData)
        {
            byte[] ret = BitConverter.GetBytes(inData);
            return swapBytes(ref ret);
        }
        /// <summary>
        /// Wraps one byte in a one-element array so it can be copied like the wider values.
        /// </summary>
        private byte[] byte2byte(byte inData)
        {
            byte[] ret = new byte[1];
            ret[0] = inData;
            return ret;
        }
        /// <summary>
        /// Encodes text as ASCII, first padding with spaces up to length when the text is shorter;
        /// "AB" with length 4 becomes the bytes of "AB  ". Encoding.ASCII turns non-ASCII
        /// characters into '?'. Callers that pass the string's own length get its bytes unpadded;
        /// only the platform description uses a fixed width, 32.
        /// </summary>
        private byte[] string2byte(string inData, int length)
        {
            if (inData.Length < length)
                inData = inData.PadRight(length);
            byte[] ret = new byte[inData.Length];
            Encoding.ASCII.GetBytes(inData, 0, length, ret, 0);
            return ret;
        }
        #endregion

        #region convert byte data to value
        /// <summary>
        /// Each byte2* reader returns 0 instead of throwing when the value would run past the end
        /// of the array, so a short body gives zeros for its missing fields. Otherwise it reverses
        /// the slice back into host order before BitConverter decodes it.
        /// </summary>
        private uint byte2uint(byte[] data, int index)
        {
            if (index + 4 > data.Length)
                return 0;
            return BitConverter.ToUInt32(swapBytes(ref data, index, 4), 0);
        }
        private ushort byte2ushort(byte[] data, int index)
        {
            if (index + 2 > data.Length)
                return 0;
            return BitConverter.ToUInt16(swapBytes(ref data, index, 2), 0);
        }
        private float byte2float(byte[] data, int index)
        {
            if (index + 4 > data.Length)
                return 0;
            return BitConverter.ToSingle(swapBytes(ref data, index, 4), 0);
        }
        private ulong byte2ulong(byte[] data, int index)
        {
            if (index + 8 > data.Length)
                return 0;
            return BitConverter.ToUInt64(swapBytes(ref data, index, 8), 0);
        }
        private double byte2double(byte[] data, int index)
        {
            if (index + 8 > data.Length)
                return 0;
            return BitConverter.ToDouble(swapBytes(ref data, index, 8), 0);
        }
        /// <summary>
        /// Returns an empty string when length is zero or negative or runs past the end. Otherwise
        /// it decodes ASCII without trimming, so space padding and zero bytes stay in the result,
        /// and bytes above 127 come back as '?'.
        /// </summary>
        private string byte2string(byte[] data, int index, int length)
        {
            if ((length <= 0) || (length > (data.Length-index)))
                return "";
            return Encoding.ASCII.GetString(data, index, length);
        }

        #endregion

        #region Get Methods
        /// <summary>
        /// Gets a modified WFM file header 
        /// </summary>
        /// <remarks>
        /// Use this to get a modified header that will be merged with the waveform data <para/>
        /// Changes include: Update License Block
        /// </remarks>
        /// <returns></returns>
        public byte [] GetUpdatedHeader()
        {
            // When subscriptions are on and a subscription spec is present, the license spec is
            // overwritten with a fixed 10-character string before building. The change stays on
            // the object, so later Header reads and License_Specification also return it, and the
            // license block becomes 13 bytes.
            if (SubscriptionEnabled && !string.IsNullOrEmpty(this.Subscription_Based_License_Specification))
                this.License_Specification = "N7699A-D##";

            return this.Header;
        }

        /// <summary>
        /// Returns the length of the header
        /// </summary>
        public int HeaderLength
        {
            get
            {
                // Sums every block length plus 2 for the closing pair of zero bytes. With all
                // strings empty and every flag off this is 16+120+3+27+10+10+9+8+10+6+8+2 = 229
                // bytes. String-dependent lengths are re-read on each call, so changing a string
                // property changes the result.
                int returnLength = (BLOCK_1_LENGTH + BLOCK_2_LENGTH + BLOCK_3_LENGTH + BLOCK_4_LENGTH + BLOCK_5_LENGTH + BLOCK_6_LENGTH + BLOCK_7_LENGTH + 
                    BLOCK_8_LENGTH + BLOCK_9_LENGTH + BLOCK_10_LENGTH + BLOCK_11_LENGTH + 2);
                // Each optional license block is its string plus the type and length bytes. Both
                // are counted whenever SubscriptionEnabled is true, even when a string is empty,
                // in which case each takes 2 bytes.
                if (SubscriptionEnabled)
                    returnLength += (Subscription_Based_License_Specification.Length + 2) + (Enable_Only_License_Specification.Length + 2);
                // Adds the 10-byte UXG block.
                if (UxgBlockEnabled)
                    returnLength += BLOCK_15_LENGTH;
                return returnLength;
            }
        }

        /// <summary>
        /// Gets a byte array representing the header
        /// </summary>
        public byte[] Header
        {
            get
            {
                // Sizes the zeroed buffer once from HeaderLength. Each step below advances i by
                // the same count HeaderLength summed, so each Get*Block must return an array of
                // exactly its counted length for the later blocks and the end marker to line up.
                byte[] head = new byte[HeaderLength];
                int i = 0;
                // Blocks are always written in this fixed order, starting with the base block,
                // which has no tag or length byte.
                GetBaseBlock().CopyTo(head, i); // base block (1)
                i += BLOCK_1_LENGTH;
                GetPlatformBlock().CopyTo(head, i); // platform block (2)
                i += BLOCK_2_LENGTH;
                GetLicenseBlock().CopyTo(head, i); // license block (3)
                i += BLOCK_3_LENGTH;
                GetGalleonBlock().CopyTo(head, i); // galleon block (4)
                i += BLOCK_4_LENGTH;
                GetEsgPsgCommonBlock().CopyTo(head, i); // esg/psg common block (5)
                i += BLOCK_5_LENGTH;
                GetAdsBlock().CopyTo(head, i); // ads block (6)
                i += BLOCK_6_LENGTH;
                GetEsgBlock().CopyTo(head, i); // esg block (7)
                i += BLOCK_7_LENGTH;
                GetPsgBlock().CopyTo(head, i); // psg block (8)
                i += BLOCK_8_LENGTH;
                GetMultiBBBlock().CopyTo(head, i); // multichannel block (9)
                i += BLOCK_9_LENGTH;
                GetAUSBlock().CopyTo(head, i); // aus block (10)
                i += BLOCK_10_LENGTH;
                GetModulationFilterBlock().CopyTo(head, i); // modulation Filter block (11)
                i += BLOCK_11_LENGTH;
                // Both license-spec blocks, tags 11 then 12, are written together only when
                // SubscriptionEnabled is true. Each advances i by its string length plus 2,
                // matching HeaderLength.
                if (SubscriptionEnabled)
                {
                    GetSubscriptionBasedLicenseBlock().CopyTo(head, i); 
                    i += (Subscription_Based_License_Specification.Length + 2);

                    GetEnableOnlyLicenseBlock().CopyTo(head, i); 
                    i += (Enable_Only_License_Specification.Length + 2);
                }
                // The UXG block, tag 14, follows the license-spec blocks when enabled.
                if (UxgBlockEnabled)
                {
                    GetUxgBlock().CopyTo(head, i);
                    i += BLOCK_15_LENGTH;
                }
                // Two zero bytes close the block list; the setter treats a 0 type byte followed by
                // 0 as the end.
                head[i++] = 0;
                head[i++] = 0;
                return head;
            }

            set 
            {
                // first read block 1
                int i = 0;
                // j walks the input. The base block is the first 16 bytes with no tag or length,
                // and input shorter than 16 bytes throws IndexOutOfRangeException here.
                int j = 0;
                int sizeBlock = 0;
                _baseBlock = new byte[BLOCK_1_LENGTH];
                for (i = 0; i < BLOCK_1_LENGTH; i++)
                    _baseBlock[i] = value[j++];
                // Decodes the base fields at once from the copied bytes.
                SetBaseValues();
                int bytesLeft = value.Length - j;
                bool endOfBlocks = false;
                // Each pass reads a type byte and a length byte, then skips the block body; bytesLeft
                // drops by body length plus 2 for that tag/length pair.
                while ((bytesLeft > 0) && (!endOfBlocks))
                {
                    // Blocks may come in any order. Each known tag stores the sizeBlock bytes
                    // after its length byte and decodes them at once. A block that claims more
                    // bytes than remain makes Array.Copy throw ArgumentException. Fields of blocks
                    // that never appear keep their current values.
                    switch (value[j++])
                         {
                             case 0: // end
                                 // Only a 0 followed by another 0 counts as the end marker; a 0
                                 // followed by anything else returns at once, which also ends
                                 // parsing.
                                 if (value[j] == 0)
                                 {
                                     endOfBlocks = true;
                                     sizeBlock = 0;
                                 }
                                 else
                                  return;
                                 break;
                             case 1: // platform block
                                 sizeBlock = value[j++];
                                 _platformBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _platformBlock, 0, sizeBlock);
                                 SetPlatformValues();
                                 break;
                             case 2: // license block
                                 sizeBlock = value[j++];
                                 _licenseBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _licenseBlock, 0, sizeBlock);
                                 SetLicenseValues();
                                 break;
                             case 3: // galleon block
                                 sizeBlock = value[j++];
                                 _galleonBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _galleonBlock, 0, sizeBlock);
                                 SetGalleonValues();
                                 break;
                             case 4: // Esg/Psg Common block
                                 sizeBlock = value[j++];
                                 _esgPsgBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _esgPsgBlock, 0, sizeBlock);
                                 SetEsgPsgValues();
                                 break;
                             case 5: // ADS block
                                 sizeBlock = value[j++];
                                 _adsBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _adsBlock, 0, sizeBlock);
                                 SetAdsValues();
                                 break;
                             case 6: // Esg block
                                 sizeBlock = value[j++];
                                 _esgBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _esgBlock, 0, sizeBlock);
                                 SetEsgValues();
                                 break;
                             case 7: // Psg block
                                 sizeBlock = value[j++];
                                 _psgBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _psgBlock, 0, sizeBlock);
                                 SetPsgValues();
                                 break;
                             case 8: // multibasband block
                                 sizeBlock = value[j++];
                                 _multiChanBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _multiChanBlock, 0, sizeBlock);
                                 SetMultiBBValues();
                                 break;
                             case 9: // AUS block
                                 sizeBlock = value[j++];
                                 _ausBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _ausBlock, 0, sizeBlock);
                                 SetAUSValues();
                                 break;
                             case 10: // Modulation Filter block
                                  sizeBlock = value[j++];
                                 _modFilterBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _modFilterBlock, 0, sizeBlock);
                                 SetModulationFilterValues();
                                 break;

                             // Tags 11 and 12 carry a bare ASCII string with no version byte.
                             // Reading either one sets SubscriptionEnabled, so writing the header
                             // back includes both blocks, with a missing one written as an empty
                             // 2-byte block.
                             case 11: // Subscription Based License block
                                 sizeBlock = value[j++];
                                 SetSubscriptionBasedLicenseValues(value.SubArray(j, sizeBlock));
                                 SubscriptionEnabled = true;
                                 break;

                             case 12: // Enable Only License block
                                 sizeBlock = value[j++];
                                 SetEnableOnlyLicenseBlockValues(value.SubArray(j, sizeBlock));
                                 SubscriptionEnabled = true;
                                 break;

                             // Reading tag 14 turns UxgBlockEnabled on, so the block is written
                             // back by the getter.
                             case 14: // UXG features block
                                 sizeBlock = value[j++];
                                 _uxgBlock = new byte[sizeBlock];
                                 Array.Copy(value, j, _uxgBlock, 0, sizeBlock);
                                 SetUxgValues();
                                 UxgBlockEnabled = true;
                                 break;
                             // Tag 13 and any unknown tag end parsing. Blocks after them are
                             // ignored, and the two-zero end marker is then not required.
                             case 13: // end of Feature blocks
                                 return;
                             default:
                                 return;
                         }
                    // Skips the body just copied. For the end marker sizeBlock is 0, so j stays on
                    // the second zero.
                    j += sizeBlock;
                    bytesLeft -= (sizeBlock + 2);
                }
            }
        }
        #endregion

        #region Properties and Block Access Methods

        #region BaseBlock
        #region properties
        public uint Base_FileId
        {
            get { return _base_fileId; }
            set { _base_fileId = value; }
        }
        public uint Base_HeaderId
        {
            get { return _base_headerId; }
            set { _base_headerId = value; }
        }
        public ushort Base_PrivateBits
        {
            get { return _base_privateBits; }
            set { _base_privateBits = value; }
        }
        public uint Base_UniqueWaveformId
        {
            get { return _base_uniqueWaveformId; }
            set { _base_uniqueWaveformId = value; }
        }

        public ushort Base_RequiredOption
        {
            get { return _base_requiredOption; }
            set { _base_requiredOption = value; }
        }
        #endregion

        #region Thread Methods
        /// <summary>
        /// Returns compiled Base Block.
        /// </summary>
        /// <returns></returns>
        public byte [] GetBaseBlock()
        {
            // Allocates the 16-byte array only once, then rewrites all five fields on every call,
            // so every byte is refreshed. The returned array is the cached field itself, the same
            // one SetBaseValues reads.
            if (_baseBlock == null)
            {
                _baseBlock = new byte[BLOCK_1_LENGTH];
            }

            // Offsets come from the index fields; for example, the unique id lands in bytes 10 to
            // 13, most significant byte first on a little-endian host.
            uint2byte(this.Base_FileId).CopyTo(_baseBlock, this._base_fileId_index); // fileID
            uint2byte(this.Base_HeaderId).CopyTo(_baseBlock, this._base_headerId_index);
            ushort2byte(this.Base_PrivateBits).CopyTo(_baseBlock, this._base_privateBits_index);
            uint2byte(this.Base_UniqueWaveformId).CopyTo(_baseBlock, this._base_uniqueWaveformId_index);
            ushort2byte(this.Base_RequiredOption).CopyTo(_baseBlock, this._base_requiredOption_index);

            return _baseBlock;
        }
        /// <summary>
        /// Sets properties from a Base Block
        /// </summary>
        public void SetBaseValues()
        {
            // Does nothing until a base block exists. Otherwise it decodes the same five fields at
            // the same offsets GetBaseBlock writes, so the two round-trip.
            if (_baseBlock == null)
                return;
            this.Base_FileId = byte2uint(_baseBlock, (int)this._base_fileId_index);
            this.Base_HeaderId = byte2uint(_baseBlock, (int)this._base_headerId_index);
            this.Base_PrivateBits = byte2ushort(_baseBlock, (int)this._base_privateBits_index);
            this.Base_UniqueWaveformId = byte2uint(_baseBlock, (int)this._base_uniqueWaveformId_index);
            this.Base_RequiredOption = byte2ushort(_baseBlock, (int)this._base_requiredOption_index);
        }
        #endregion
        #endregion

        #region Platform Block

        #region properties
        public string Platform_Description
        {
            get { return _platform_description; }
            set { _platform_description = value; }
        }
        public double Platform_SampleRate
        {
            get { return _platform_sampleRate; }
            set { _platform_sampleRate = value; }
        }
        public byte Platform_Event1Routing
        {
            get { return _platform_event1Routing; }
            set { _platform_event1Routing = value; }
        }
        public byte Platform_Event2Routing
        {
            get { return _platform_event2Routing; }
            set { _platform_event2Routing = value; }
        }
        public byte Platform_Event3Routing
        {
            get { return _platform_event3Routing; }
            set { _platform_event3Routing = value; }
        }
        public byte Platform_Event4Routing
        {
            get { return _platform_event4Routing; }
            set { _platform_event4Routing = value; }
        }
        public byte Platform_AlcHoldRouting
        {
            get { return _platform_alcHoldRouting; }
            set { _platform_alcHoldRouting = value; }
        }
        public byte Platform_AltPowerRouting
        {
            get { return _platform_altPowerRouting; }
            set { _platform_altPowerRouting = value; }
        }
        public byte Platform_PulseRouting
        {
            get { return _platform_pulseRouting; }
            set { _platform_pulseRouting = value; }
        }
        public double Platform_PeakPower
        {
            get { return _platform_peakPower; }
            set { _platform_peakPower = value; }
        }
        public double Platform_RMS
        {
            get { return _platform_RMS; }
            set { _platform_RMS = value; }
        }
        public float Platform_RuntimeScaling
        {
            get { return _platform_runtimeScaling; }
            set { _platform_runtimeScaling = value; }
        }
        public ushort Platform_MarkerPolarity
        {
            get { return _platform_markerPolarity; }
            set { _platform_markerPolarity = value; }
        }
        public double Platform_FrequencyOffset
        {
            get { return _platform_frequencyOffset; }
            set { _platform_frequencyOffset = value; }
        }
        public byte Platform_RealtimeNoiseState
        {
            get { return _platform_realtimeNoiseState; }
            set { _platform_realtimeNoiseState = value; }
        }
        public float Platform_NoiseCnRatio
        {
            get { return _platform_noiseCnRatio; }
            set { _platform_noiseCnRatio = value; }
        }
        public double Platform_CarrierBandwidth
        {
            get { return _platform_carrierBandwidth; }
            set { _platform_carrierBandwidth = value; }
        }
        public double Platform_NoiseBandwidth
        {
            get { return _platform_noiseBandwidth; }
            set { _platform_noiseBandwidth = value; }
        }
        public double Platform_RealtimeNoiseCarrierRmsOverride
        {
            get { return _platform_realtimeNoiseCarrierRmsOverride; }
            set { _platform_realtimeNoiseCarrierRmsOverride = value; }
        }
        public ushort Platform_OptimizedForPlatform
        {
            get { return _platform_optimizedForPlatform; }
            set { _platform_optimizedForPlatform = value; }
        }
        public byte Platform_DacOverflowProtection
        {
            get { return _platform_dacOverflowProtection; }
            set { _platform_dacOverflowProtection = value; }
        }
        public double Platform_CarrierBitRate
        {
            get { return _platform_carrierBitRate; }
            set { _platform_carrierBitRate = value; }
        }
        public byte Platform_NoiseCNRatioFormat
        {
            get { return _platform_noiseCNRatioFormat; }
            set { _platform_noiseCNRatioFormat = value; }
        }
        public double Platform_RFOccupiedBandwidth
        {
            get { return _platform_rfOccupiedBandwidth; }
            set { _platform_rfOccupiedBandwidth = value; }
        }
        #endregion

        #region thread methods
        public byte[] GetPlatformBlock()
        {
            // Builds a fresh array on every call and replaces the cached one. Fields are written
            // in a fixed order with the widths below, for a 118-byte body, or 126 when the
            // optional double is included.
            _platformBlock = new byte[BLOCK_2_LENGTH];
            int index = 0;
            _platformBlock[index++] = 1;
            // The length byte counts only the body: 120 - 2 = 118, or 126 with the optional field.
            _platformBlock[index++] = Convert.ToByte(BLOCK_2_LENGTH - 2);
            // The description always takes 32 bytes, space-padded when shorter.
            string2byte(_platform_description, 32).CopyTo(_platformBlock, index);
            index += 32;
            double2byte(_platform_sampleRate).CopyTo(_platformBlock, index);
            index += 8;
            // Each of the seven routing values is a single raw byte.
            byte2byte(_platform_event1Routing).CopyTo(_platformBlock, index);
            index += 1;
            byte2byte(_platform_event2Routing).CopyTo(_platformBlock, index);
            index += 1;
            byte2byte(_platform_event3Routing).CopyTo(_platformBlock, index);
            index += 1;
            byte2byte(_platform_event4Routing).CopyTo(_platformBlock, index);
            index += 1;
            byte2byte(_platform_alcHoldRouting).CopyTo(_platformBlock, index);
            index += 1;
            byte2byte(_platform_altPowerRouting).CopyTo(_platformBlock, index);
            index += 1;
            byte2byte(_platform_pulseRouting).CopyTo(_platformBlock, index);
            index += 1;
            double2byte(_platform_peakPower).CopyTo(_platformBlock, index);
            index += 8;
            double2byte(_platform_RMS).CopyTo(_platformBlock, index);
            index += 8;
            float2byte(_platform_runtimeScaling).CopyTo(_platformBlock, index);
            index += 4;
            ushort2byte(_platform_markerPolarity).CopyTo(_platformBlock, index);
            index += 2;
            double2byte(_platform_frequencyOffset).CopyTo(_platformBlock, index);
            index += 8;
            byte2byte(_platform_realtimeNoiseState).CopyTo(_platformBlock, index);
            index += 1;
            float2byte(_platform_noiseCnRatio).CopyTo(_platformBlock, index);
            index += 4;
            double2byte(_platform_carrierBandwidth).CopyTo(_platformBlock, index);
            index += 8;
            double2byte(_platform_noiseBandwidth).CopyTo(_platformBlock, index);
            index += 8;
            double2byte(_platform_realtimeNoiseCarrierRmsOverride).CopyTo(_platformBlock, index);
            index += 8;
            ushort2byte(_platform_optimizedForPlatform).CopyTo(_platformBlock, index);
            index += 2;
            byte2byte(_platform_dacOverflowProtection).CopyTo(_platformBlock, index);
            index += 1;
            double2byte(_platform_carrierBitRate).CopyTo(_platformBlock, index);
            index += 8;
            byte2byte(_platform_noiseCNRatioFormat).CopyTo(_platformBlock, index);
            index += 1;
            // Written only when the flag is on; BLOCK_2_LENGTH has already grown by 8 to leave
            // room for it.
            if (this.RFOccupiedBandwidthEnabled)
            {
                double2byte(_platform_rfOccupiedBandwidth).CopyTo(_platformBlock, index);
                index += 8;
            }
            return _platformBlock;
        }

        public void SetPlatformValues()
        {
            // Needs at least the 106-byte body that ends with the RMS override; a missing or
            // shorter body leaves every platform field unchanged. Later fields are read only when
            // the body can hold them, so a shorter body keeps the current values of the fields it
            // lacks.
            if ((_platformBlock == null) || (_platformBlock.Length < 106))
                return;
            int startIndex = 0;
            // The description comes back with any space padding still attached.
            this._platform_description = byte2string(_platformBlock, startIndex, 32);
            startIndex += 32;
            this._platform_sampleRate = byte2double(_platformBlock, startIndex);
            startIndex += 8;
            this._platform_event1Routing = _platformBlock[startIndex];
            startIndex += 1;
            this._platform_event2Routing = _platformBlock[startIndex];
            startIndex += 1;
            this._platform_event3Routing = _platformBlock[startIndex];
            startIndex += 1;
            this._platform_event4Routing = _platformBlock[startIndex];
            startIndex += 1;
            this._platform_alcHoldRouting = _platformBlock[startIndex];
            startIndex += 1;
            this._platform_altPowerRouting= _platformBlock[startIndex];
            startIndex += 1;
            this._platform_pulseRouting = _platformBlock[startIndex];
            startIndex += 1;
            this._platform_peakPower = byte2double(_platformBlock, startIndex);
            startIndex += 8;
            this._platform_RMS = byte2double(_platformBlock, startIndex);
            startIndex += 8;
            this._platform_runtimeScaling = byte2float(_platformBlock, startIndex);
            startIndex += 4;
            this._platform_markerPolarity = byte2ushort(_platformBlock, startIndex);
            startIndex += 2;
            this._platform_frequencyOffset = byte2double(_platformBlock, startIndex);
            startIndex += 8;
            this._platform_realtimeNoiseState = _platformBlock[startIndex];
            startIndex += 1;
            this._platform_noiseCnRatio = byte2float(_platformBlock, startIndex);
            startIndex += 4;
            this._platform_carrierBandwidth = byte2double(_platformBlock, startIndex);
            startIndex += 8;
            this._platform_noiseBandwidth = byte2double(_platformBlock, startIndex);
            startIndex += 8;
            this._platform_realtimeNoiseCarrierRmsOverride = byte2double(_platformBlock, startIndex);
            startIndex += 8;
            
            // Body thresholds follow the running offsets: 106 + 2 = 108 for the platform row, + 1
            // = 109 for overflow protection, + 9 = 118 for the bit rate and its format byte
            // together, + 8 = 126 for the RF occupied bandwidth.
            if (_platformBlock.Length >= 108)
            {
                this._platform_optimizedForPlatform = byte2ushort(_platformBlock, startIndex);
                startIndex += 2;
            }

            if (_platformBlock.Length >= 109)
            {
                this._platform_dacOverflowProtection = _platformBlock[startIndex];
                startIndex += 1;
            }

            if (_platformBlock.Length >= 118)
            {
                this._platform_carrierBitRate = byte2double(_platformBlock, startIndex);
                startIndex += 8;

                this._platform_noiseCNRatioFormat = _platformBlock[startIndex];
                startIndex += 1;
            }

            // A body long enough for the optional double turns RFOccupiedBandwidthEnabled on, so
            // writing back keeps the 128-byte platform block; a shorter body never turns the flag
            // off.
            if (_platformBlock.Length >= 126)
            {
                RFOccupiedBandwidthEnabled = true;
                this._platform_rfOccupiedBandwidth = byte2double(_platformBlock, startIndex);
                startIndex += 8;
            }
        }
        #endregion
        #endregion

        #region License Block

        #region properties
        public string License_Specification
        {
            get { return _license_specification; }
            set { _license_specification = value; }
        }
        public byte License_Specification_Version
        {
            get { return _license_specification_version; }
            set { _license_specification_version = value; }
        }
        #endregion

        #region thread methods
        public byte[] GetLicenseBlock()
        {

            // The body is the version byte, then the spec as ASCII with no padding or terminator;
            // an empty spec gives a 3-byte block with length byte 1.
            _licenseBlock = new byte[BLOCK_3_LENGTH];
            int index = 0;
            _licenseBlock[index++] = 2;
            _licenseBlock[index++] = Convert.ToByte(BLOCK_3_LENGTH - 2);
            _licenseBlock[index++] = License_Specification_Version;
            string2byte(License_Specification, License_Specification.Length).CopyTo(_licenseBlock, index);
 
            return _licenseBlock;
        }

        public void SetLicenseValues()
        {
            // Expects a stored body of at least one byte, as the Header setter leaves it. The
            // version is the first byte and the rest is the spec, so a 1-byte body gives an empty
            // spec, and an empty body throws IndexOutOfRangeException.
            this._license_specification_version = _licenseBlock[0];
            this._license_specification = byte2string(_licenseBlock, 1, _licenseBlock.Length - 1);
        }

        #endregion
        #endregion

        #region Galleon Block

        #region properties
        /// <summary>
        /// old value for I/Q modulation attenuation; overrides MODATTEN in PLATFORM block.
        /// Value of -1.0 means to use the value from the platform block.        
        /// </summary>
        public float Galleon_ModAttenuation
        {
            get { return _galleon_modAttenuation; }
            set { _galleon_modAttenuation = value; }
        }

        /// <summary>
        /// Flag for enabling or disabling the phase noise. 
        /// Values: 0 = off, 1 = on, 2 = unknown (default).
        /// </summary>
        public sbyte Galleon_PhaseNoiseState
        {
            get { return _galleon_phaseNoiseState; }
            set { _galleon_phaseNoiseState = value; }
        }

        /// <summary>
        /// The frequency in Hertz at which phase noise spectral density will equal Lmid.   
        /// Value of -1.0 means to use the value from the platform block.
        /// </summary>
        public double Galleon_PhaseNoiseF1
        {
            get { return _galleon_phaseNoiseF1; }
            set { _galleon_phaseNoiseF1 = value; }
        }

        /// <summary>
        /// The frequency in Hertz at which the phase noise spectral density begins to degrade below the F1 level.
        /// Value of -1.0 means to use the value from the platform block.
        /// </summary>
        public double Galleon_PhaseNoiseF2
        {
            get { return _galleon_phaseNoiseF2; }
            set { _galleon_phaseNoiseF2 = value; }
        }

        /// <summary>
        /// The phase noise spectral density at F1 in dBc (re the Galleon carrier wave) / Hz. 
        /// Value of 1.0E+37 means to use the value from the platform block.
        /// </summary>
        public float Galleon_PhaseNoiseLmid
        {
            get { return _galleon_phaseNoiseLmid; }
            set { _galleon_phaseNoiseLmid = value; }
        }
        #endregion

        #region thread methods

        public byte[] GetGalleonBlock()
        {
            // Writes the 25-byte body in the order attenuation, state, F1, F2, Lmid, the same
            // order SetGalleonValues reads back.
            _galleonBlock = new byte[BLOCK_4_LENGTH];
            int index = 0;
            _galleonBlock[index++] = 3;
            _galleonBlock[index++] = Convert.ToByte(BLOCK_4_LENGTH - 2);
            float2byte(Galleon_ModAttenuation).CopyTo(_galleonBlock, index);
            index += 4;
            // The sbyte is cast to byte, so the default -1 is written as 0xFF.
            byte2byte((byte)_galleon_phaseNoiseState).CopyTo(_galleonBlock, index);
            index += 1;
            double2byte(_galleon_phaseNoiseF1).CopyTo(_galleonBlock, index);
            index += 8;
            double2byte(_galleon_phaseNoiseF2).CopyTo(_galleonBlock, index);
            index += 8;
            float2byte(_galleon_phaseNoiseLmid).CopyTo(_galleonBlock, index);
            return _galleonBlock;
        }

        public void SetGalleonValues()
        {
            if (_galleonBlock == null)
                return;
            int index = 0;
            // A 4-byte block gives only the attenuation. The phase-noise fields are read only from
            // a full 25-byte body, and any shorter length leaves them unchanged.
            if (_galleonBlock.Length >= 4)
                Galleon_ModAttenuation = byte2float(_galleonBlock, index);
            index += 4;
            // Body of 4+1+8+8+4 = 25 bytes; the tag and length bytes are not part of it.
            if (_galleonBlock.Length >= 25)
            {
                // Casting back to sbyte restores negative values; 0xFF becomes -1.
                _galleon_phaseNoiseState = (sbyte)_galleonBlock[index];
                index += 1;
                _galleon_phaseNoiseF1 = byte2double(_galleonBlock, index);
                index += 8;
                _galleon_phaseNoiseF2 = byte2double(_galleonBlock, index);
                index += 8;
                _galleon_phaseNoiseLmid = byte2float(_galleonBlock, index);
            }
        }
        #endregion
        #endregion

        #region ESG/PSG Common Block

        #region properties
        public float EsgPsg_IqModFilter
        {
            get { return _esgPsg_IqModFilter; }
            set { _esgPsg_IqModFilter = value; }
        }
        public float EsgPsg_IqOutputFilter
        {
            get { return _esgPsg_IqOutputFilter; }
            set { _esgPsg_IqOutputFilter = value; }
        }
        #endregion

        #region thread methods
        public byte[] GetEsgPsgCommonBlock()
        {
            // The body is the mod filter float, then the output filter float, 4 bytes each.
            _esgPsgBlock = new byte[BLOCK_5_LENGTH];
            int index = 0;
            _esgPsgBlock[index++] = 4;
            _esgPsgBlock[index++] = Convert.ToByte(BLOCK_5_LENGTH - 2);
            float2byte(_esgPsg_IqModFilter).CopyTo(_esgPsgBlock, index);
            index += 4;
            float2byte(_esgPsg_IqOutputFilter).CopyTo(_esgPsgBlock, index);
            index += 4;
            return _esgPsgBlock;
        }
        public void SetEsgPsgValues()
        {
            // Only null is checked. A body shorter than 8 bytes sets each float that does not fit
            // to 0, because byte2float returns 0, instead of keeping the previous value.
            if (_esgPsgBlock == null)
                return;
            int index = 0;
            _esgPsg_IqModFilter = byte2float(_esgPsgBlock, index);
            index += 4;
            _esgPsg_IqOutputFilter = byte2float(_esgPsgBlock, index);
            index += 4;
        }
        #endregion

        #endregion

        #region ADS Block

        #region properties
        public double ADS_ClockRate
        {
            get { return _ads_clockRate; }
            set { _ads_clockRate = value; }
        }

        public string ADS_RequiredOption
        {
            get { return _ads_requiredOption; }
            set { _ads_requiredOption = value; }
        }
        #endregion
        #region thread methods
        public byte[] GetAdsBlock()
        {
            // Writes the clock rate, then the option string only when it is non-empty. The array
            // is already sized for the string through BLOCK_6_LENGTH, so an empty option leaves a
            // 10-byte block.
            _adsBlock = new byte[BLOCK_6_LENGTH];
            int index = 0;
            _adsBlock[index++] = 5;
            _adsBlock[index++] = Convert.ToByte(BLOCK_6_LENGTH - 2);
            double2byte(_ads_clockRate).CopyTo(_adsBlock, index);
            index += 8;
            if (this.ADS_RequiredOption.Length > 0)
                string2byte(ADS_RequiredOption, ADS_RequiredOption.Length).CopyTo(_adsBlock, index);
            return _adsBlock;
        }

        public void SetAdsValues()
        {
            // Takes everything after the first 8 body bytes as the option string. An 8-byte body
            // gives an empty option, and a body under 8 bytes gives an empty option and a clock
            // rate of 0.
            this._ads_requiredOption = byte2string(_adsBlock, 8, _adsBlock.Length - 8);
            this._ads_clockRate = byte2double(_adsBlock, 0);
        }
        #endregion
        #endregion

        #region ESG Block

        #region properties
        public byte Esg_HighCrestMode
        {
            get { return _esg_highCrestMode; }
            set { _esg_highCrestMode = value; }
        }
        public float Esg_ModAttenuation
        {
            get { return _esg_modAttenuation; }
            set { _esg_modAttenuation = value; }
        }
        public ushort Esg_HwOptTableRow
        {
            get { return _esg_HwOptTableRow; }
            set { _esg_HwOptTableRow = value; }
        }
        #endregion

        #region thread methods
        public byte[] GetEsgBlock()
        {
            // The body is the mode byte, the 4-byte attenuation and the 2-byte hardware row, 7
            // bytes in all.
            _esgBlock = new byte[BLOCK_7_LENGTH];
            int index = 0;
            _esgBlock[index++] = 6;
            _esgBlock[index++] = Convert.ToByte(BLOCK_7_LENGTH - 2);
            byte2byte(_esg_highCrestMode).CopyTo(_esgBlock, index);
            index += 1;
            float2byte(_esg_modAttenuation).CopyTo(_esgBlock, index);
            index += 4;
            ushort2byte(_esg_HwOptTableRow).CopyTo(_esgBlock, index);
            index += 2;
            return _esgBlock;
        }

        public void SetEsgValues()
        {
            // The mode byte is indexed directly, so an empty body throws IndexOutOfRangeException.
            // The float and the row become 0 when the body is too short to hold them.
            if (_esgBlock == null)
                return;
            int index = 0;
            _esg_highCrestMode = _esgBlock[index];
            index += 1;
            _esg_modAttenuation = byte2float(_esgBlock, index);
            index += 4;
            _esg_HwOptTableRow = byte2ushort(_esgBlock, index);
            index += 2;
        }
        #endregion
        #endregion

        #region PSG Block

        #region properties
        /// <summary>
        /// PSG-specific spec to indicate Soft vs Hard headroom.  Value of -1.0 means to use the value from the platform block.
        /// </summary>
        public float Psg_ModAttenuation
        {
            get { return _psg_modAttenuation; }
            set { _psg_modAttenuation = value; }
        }
        /// <summary>
        /// PSG specific spec to indicate optimal high cost or low cost hardware.  0xFFFF is default meaning do not override.
        /// </summary>
        public ushort Psg_HwOptTableRow
        {
            get { return _psg_HwOptTableRow; }
            set { _psg_HwOptTableRow = value; }
        }
        #endregion

        #region thread methods
        public byte[] GetPsgBlock()
        {
            // The body is the attenuation float, then the hardware row, 6 bytes in all.
            _psgBlock = new byte[BLOCK_8_LENGTH];
            int index = 0;
            _psgBlock[index++] = 7;
            _psgBlock[index++] = Convert.ToByte(BLOCK_8_LENGTH - 2);
            float2byte(_psg_modAttenuation).CopyTo(_psgBlock, index);
            index += 4;
            ushort2byte(_psg_HwOptTableRow).CopyTo(_psgBlock, index);
            index += 2;
            return _psgBlock;
        }

        public void SetPsgValues()
        {
            // A short body gives 0 for the fields that do not fit, not the -1.0 or 0xFFFF
            // defaults.
            if (_psgBlock == null)
                return;
            int index = 0;
            _psg_modAttenuation = byte2float(_psgBlock, index);
            index += 4;
            _psg_HwOptTableRow = byte2ushort(_psgBlock, index);
            index += 2;
        }
        #endregion
        #endregion

        #region Multi Baseband Block

        #region properties
        /// <summary>
        /// units are linear nominal power ratio of Galileo waveform to RF carrier power.
        /// Value of 1.0E37 means use this waveform NOT in a multi-baseband setup.
        /// </summary>
        public double MultiChannelGen_RelativePower
        {
            get { return _multiChan_waveformPowerRatio; }
            set { _multiChan_waveformPowerRatio = value; }
        }
        #endregion

        #region Methods
        public byte[] GetMultiBBBlock()
        {
            // The body is a single 8-byte double.
            _multiChanBlock = new byte[BLOCK_9_LENGTH];
            int index = 0;
            _multiChanBlock[index++] = 8;
            _multiChanBlock[index++] = Convert.ToByte(BLOCK_9_LENGTH - 2);
            double2byte(_multiChan_waveformPowerRatio).CopyTo(_multiChanBlock, index);
            index += 8;
            return _multiChanBlock;
        }

        public void SetMultiBBValues()
        {
            // A body under 8 bytes sets the ratio to 0, not to the 1.0E37 default.
            if (_multiChanBlock == null)
                return;
            int index = 0;
            _multiChan_waveformPowerRatio = byte2double(_multiChanBlock, index);
            index += 8;
        }
        #endregion
        #endregion

        #region AUS Block

        #region properties
        public uint AUS_GeneratingSoftwareReleaseDate
        {
            get { return _aus_GeneratingSoftwareReleaseDate; }
            set { _aus_GeneratingSoftwareReleaseDate = value; }
        }
        #endregion
        #region thread methods
        public byte[] GetAUSBlock()
        {
            // The body is one 4-byte unsigned integer; the default 0 is written when it was never
            // set.
            _ausBlock = new byte[BLOCK_10_LENGTH];
            int index = 0;
            _ausBlock[index++] = 9;
            _ausBlock[index++] = Convert.ToByte(BLOCK_10_LENGTH - 2);
            uint2byte(_aus_GeneratingSoftwareReleaseDate).CopyTo(_ausBlock, index);
            index += 4;
            return _ausBlock;
        }

        public void SetAUSValues()
        {
            // A body under 4 bytes yields 0.
            if (_ausBlock == null)
                return;
            int index = 0;
            _aus_GeneratingSoftwareReleaseDate = byte2uint(_ausBlock, index);
            index += 4;
        }
        #endregion
        #endregion

        #region Modulation Filter Block

        #region properties
        public byte ModulationFilter_Type
        {
            get { return _modulationFilter_Type; }
            set { _modulationFilter_Type = value; }
        }

        public byte ModulationFilter_Optimize
        {
            get { return _modulationFilter_Optimize; }
            set { _modulationFilter_Optimize = value; }
        }

        public float ModulationFilter_Factor
        {
            get { return _modulationFilter_Factor; }
            set { _modulationFilter_Factor = value; }
        }

        public string ModulationFilter_Filename
        {
            get { return _modulationFilter_Filename; }
            set { _modulationFilter_Filename = value; }
        }
        #endregion
        #region thread methods
        public byte[] GetModulationFilterBlock()
        {
            // Writes type, factor and optimize in that order, which is not the property order,
            // then the filename if any, with no padding or terminator; SetModulationFilterValues
            // reads the same order.
            _modFilterBlock = new byte[BLOCK_11_LENGTH];
            int index = 0;
            _modFilterBlock[index++] = 10;
            _modFilterBlock[index++] = Convert.ToByte(BLOCK_11_LENGTH - 2);
            byte2byte(_modulationFilter_Type).CopyTo(_modFilterBlock, index);
            index += 1;
            float2byte(_modulationFilter_Factor).CopyTo(_modFilterBlock, index);
            index += 4;
            byte2byte(_modulationFilter_Optimize).CopyTo(_modFilterBlock, index);
            index += 1;
            if (this.ModulationFilter_Filename.Length > 0)
                string2byte(ModulationFilter_Filename, ModulationFilter_Filename.Length).CopyTo(_modFilterBlock, index);
            return _modFilterBlock;
        }

        public void SetModulationFilterValues()
        {
            if (_modFilterBlock == null)
                return;
            // The filename is everything after the first 6 body bytes, so a 6-byte body gives an
            // empty name. A body under 6 bytes throws IndexOutOfRangeException on one of the
            // single-byte reads.
            int index = 0;
            _modulationFilter_Type = _modFilterBlock[index];
            index += 1;
            _modulationFilter_Factor = byte2float(_modFilterBlock, index);
            index += 4;
            _modulationFilter_Optimize = _modFilterBlock[index];
            index += 1;
            _modulationFilter_Filename = byte2string(_modFilterBlock, index, _modFilterBlock.Length - index);
        }
        #endregion
        #endregion

        #region Subscription Based Feature Block

        #region properties
        public string Subscription_Based_License_Specification
        {
            get { return _subscription_based_license_specification; }
            set { _subscription_based_license_specification = value; }
        }
        #endregion

        #region methods

        public byte[] GetSubscriptionBasedLicenseBlock()
        {
            // Unlike the other tagged blocks, the length byte here is the string length itself,
            // with no version byte. A spec longer than 255 characters makes Convert.ToByte throw
            // OverflowException.
            byte[] _subscription_based_license_block = new byte[this.Subscription_Based_License_Specification.Length + 2];
            int index = 0;
            _subscription_based_license_block[index++] = System.Convert.ToByte(11);
            _subscription_based_license_block[index++] = System.Convert.ToByte(this.Subscription_Based_License_Specification.Length);
            string2byte(this.Subscription_Based_License_Specification, this.Subscription_Based_License_Specification.Length).CopyTo(_subscription_based_license_block, index);
            return _subscription_based_license_block;
        }

        public void SetSubscriptionBasedLicenseValues(byte[] _subscription_based_license_block)
        {          
          // The whole body becomes the spec; an empty body gives an empty string.
          this.Subscription_Based_License_Specification = byte2string(_subscription_based_license_block, 0, _subscription_based_license_block.Length);
        }

        #endregion
        #endregion

        #region enable only license block

        #region properties
        public string Enable_Only_License_Specification
        {
            get { return _enable_only_license_specification; }
            set { _enable_only_license_specification = value; }
        }

        #endregion

        #region methods
        public byte[] GetEnableOnlyLicenseBlock()
        {
            // Same layout as the subscription block, with type byte 12.
            byte[] _enable_only_license_block = new byte[this.Enable_Only_License_Specification.Length + 2];
            int index = 0;
            _enable_only_license_block[index++] = System.Convert.ToByte(12);
            _enable_only_license_block[index++] = System.Convert.ToByte(this.Enable_Only_License_Specification.Length);
            string2byte(this.Enable_Only_License_Specification, this.Enable_Only_License_Specification.Length).CopyTo(_enable_only_license_block, index);
            return _enable_only_license_block;
        }

        public void SetEnableOnlyLicenseBlockValues(byte[] _enable_only_license_block)
        {
            // The whole body becomes the spec, with any trailing bytes kept.
            this.Enable_Only_License_Specification = byte2string(_enable_only_license_block, 0, _enable_only_license_block.Length);
        }
        #endregion
        #endregion

        #region UXG Features Block

        #region properties
        /// <summary>
        /// Symbol pulse start time offset. To be added to PosixTimestamp attribute.
        /// </summary>
        public double Uxg_PulseStartTimeOffset
        {
            get { return _uxg_pulseStartTimeOffset; }
            set { _uxg_pulseStartTimeOffset = value; }
        }

        #endregion

        #region thread methods

        public byte[] GetUxgBlock()
        {
            // Type byte 14 with a single 8-byte double as the body.
            _uxgBlock = new byte[BLOCK_15_LENGTH];
            int index = 0;
            _uxgBlock[index++] = 14;
            _uxgBlock[index++] = Convert.ToByte(BLOCK_15_LENGTH - 2);
            double2byte(_uxg_pulseStartTimeOffset).CopyTo(_uxgBlock, index);
            index += 8;
            return _uxgBlock;
        }

        public void SetUxgValues()
        {
            // A body under 8 bytes sets the offset to 0.
            if (_uxgBlock == null)
                return;
            int index = 0;
            _uxg_pulseStartTimeOffset = byte2double(_uxgBlock, index);
            index += 8;
        }
        #endregion
        #endregion

        #endregion
    }
}
