/*
 * Programs FPGA configuration data from an .mcs hex file into hardware through an EEPROM latch.
 * UpdateAssembly checks the extension and ParseMcsFile turns the file's records into runs of
 * contiguous-address hex text. GenerateDataChunksHexParsed converts each run to bytes, and each
 * chunk is written at its start address in file order. Both latch fields are public and must be
 * assigned, then Bind called, before version reads or updates can reach the hardware.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace HADS.SigAcq
{
  public class MMRXInputDigitizerFpgaUpdate : FPGAUpdate
  {
    // logical measurement hardware
    public Latch ml_FpgaVersion;
    public EepromLatch ml_FpgaUpdateAddress;

    public MMRXInputDigitizerFpgaUpdate ( )
      : base ( )
    {
    }

    public override void Bind ( HardwareManager hwMgr )
    {
      // Neither field is null-checked here, so both must be assigned before Bind.
      ml_FpgaVersion.Bind ( hwMgr );
      ml_FpgaUpdateAddress.Bind ( hwMgr );
    }

    public override void Init ( )
    {

    }
    public override ushort ControlCodeVersion
    {
      get
      {
        UInt16 val = 0;

        // Reports 0 when the version latch is missing or not yet bound.
        if ( ( ml_FpgaVersion != null ) && ( ml_FpgaVersion.Bound ) )
        {
          ml_FpgaVersion.Get ( ref val );
        }

        return val;
      }
    }

    public override bool IsProgramable ( )
    {
      if ( ( ml_FpgaUpdateAddress != null ) && ml_FpgaUpdateAddress.Bound )
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Requires a name ending in lowercase ".mcs"; the comparison is case-sensitive, so ".MCS" is
    /// rejected.
    /// </summary>
    public override void UpdateAssembly ( string srcFile )
    {
      // ensure correct extension
      if ( !srcFile.EndsWith ( ".mcs" ) )
      {
        throw new Exception ( "Wrong FPGA file extension" );
      }

      // generate data chunks
      List<DataChunk> dataChunks ;
      if ( !GenerateDataChunksHexParsed ( srcFile, out dataChunks ) )
      {
        throw new Exception ( "Could not parse file into data chunks" );
      }

      // send chunks
      foreach ( DataChunk dataChunk in dataChunks )
      {
        // A failure on one chunk stops the update and is passed on to the caller.
        try
        {
          if ( !ml_FpgaUpdateAddress.Set ( dataChunk.Data.Length, dataChunk.Data, (int) dataChunk.Address ) )
            throw new Exception ( "Could not write data chunk" );
        }
        catch ( Exception ex )
        {
          string strED = ex.Message ;
          // The bare throw passes the original exception on with its stack trace intact.
          throw;
        }
      }
    }

    protected static bool GenerateDataChunksHexParsed ( string srcFile, out List<DataChunk> dataChunks )
    {
      // Stays null when parsing fails, so callers must check the return value first.
      dataChunks = null;

      // parse the file
      List<HexChunk> hexChunks;      
      bool bRes = ParseMcsFile ( srcFile, out hexChunks );

      // sort the chunks
      if ( bRes )
      {
        dataChunks = new List<DataChunk> ( );
        foreach ( HexChunk chunk in hexChunks )
        {
          // create data chunk
          DataChunk dataChunk = new DataChunk ( );
          dataChunk.Address = chunk.Address;

          // convert hex string to byte array
          string strHex = String.Concat ( chunk.Lines );
          byte[] byArray = new byte[strHex.Length / 2];
          int i = 0;
          for ( int j = 0; j < strHex.Length; j += 2 )
          {
            string strByteHex = strHex.Substring ( j, 2 );
            uint uShift = Byte.Parse ( strByteHex, NumberStyles.AllowHexSpecifier );

            // assign
            byArray[i] = (byte) uShift;

            i++;
          }
          dataChunk.Data = byArray;

          // assign it
          dataChunks.Add ( dataChunk );
        }
      }
      
      return bRes;
    }

    protected static bool ParseMcsFile ( string srcFile, out List<HexChunk> hexStringSets )
    {
      using ( StreamReader reader = new StreamReader ( srcFile ) )
      {
        // regex match
        Regex regex = new Regex ( @"^:(?<hex>(?<count>[0-9A-F]{2})(?<address>[0-9A-F]{4})(?<type>[0-9A-F]{2})(?<data>([0-9A-F]{2})*?)(?<checksum>[0-9A-F]{2}))$", RegexOptions.ExplicitCapture );

        // array of lines of hex for each chunk in the file
        hexStringSets = new List<HexChunk> ( );

        // we'll add data lines to this guy
        List<string> linesHex = null;

        // used to place hex line data out of order
        UInt32 currBaseAddress = 0 ;
        // Base from the latest type 02 or 04 record, added to each data record's 16-bit address.
        UInt32 incomingLatchBaseAddress = 0 ;
        string line ;
        while ( ( line = reader.ReadLine ( ) ) != null )
        {
          // get line components
          Match match = regex.Match ( line.ToUpper ( ) );
          // Lines are upper-cased before matching, so lowercase hex passes the uppercase-only
          // pattern; any line that fails to match, including a blank one, ends the parse with
          // false.
          if ( match.Success )
          {
            // parse up data
            string hex = match.Groups["hex"].Value;
            // The hex group is every pair after the colon: count, 16-bit address, type, data and
            // checksum. The lazy data group with the end anchor leaves exactly the last pair to
            // the checksum.
            byte count = byte.Parse ( match.Groups["count"].Value, NumberStyles.HexNumber );
            UInt16 address = UInt16.Parse ( match.Groups["address"].Value, NumberStyles.HexNumber );
            byte type = byte.Parse ( match.Groups["type"].Value, NumberStyles.HexNumber );
            string data = match.Groups["data"].Value;

            //Verify checksum.
            if ( !VerifyChecksum ( hex ) )
            {
              // Debug.Fail only reports in builds with DEBUG defined; the false return applies in
              // every build.
              Debug.Fail ( "MCS line checksum failure" );
              return false;
            }

            // check data length
            if ( data.Length != 2 * count )
            {
              Debug.Fail ( "MCS line data length failure" );
              return false;
            }

            switch ( type )
            {
              // data
              case 0x00:
                // A record starting where the previous one ended extends the current chunk;
                // anything else opens a new one. The null test makes the first record open a chunk
                // even at address 0. E.g. 16 bytes at 0x0000 leave currBaseAddress 0x10, so a
                // record at 0x0010 appends and one at 0x0040 starts a new chunk.
                if ( ( address + incomingLatchBaseAddress != currBaseAddress) || ( linesHex == null ) )
                {
                  currBaseAddress = address + incomingLatchBaseAddress ;
                  linesHex = new List<string> ( );
                  hexStringSets.Add ( new HexChunk ( ) { Address = currBaseAddress, Lines = linesHex } );
                }

                linesHex.Add ( data );
                currBaseAddress += count;
                break;

              // extended segment address
              case 0x02:
                if ( count != 2 )
                {
                  Debug.Fail ( "MCS extended segment address length failure" );
                  return false;
                }

                // Segment base is the value times 16: data "1000" gives 0x10000.
                incomingLatchBaseAddress = UInt32.Parse ( data, NumberStyles.HexNumber ) << 4;
                break;

              // extended linear address
              case 0x04:
                if ( count != 2 )
                {
                  Debug.Fail ( "MCS extended linear address length failure" );
                  return false;
                }

                // Linear base supplies the upper 16 bits: data "0001" gives 0x10000.
                incomingLatchBaseAddress = UInt32.Parse ( data, NumberStyles.HexNumber ) << 16;
                break;

              // end of file              
              case 0x01:
                // got it
                return true;

              // something else
              default:
                // Record types other than 00, 01, 02 and 04 fail the whole parse, and nothing
                // after a type 01 record is read.
                Debug.Fail ( "MCS record type not supported" );
                return false;
            }
          }
          else
          {
            Debug.Fail ( "MCS line parse failure" );
            return false;
          }
        }

        // err
        Debug.Fail ( "MCS EOF record not found" );
        return false;
      }
    }

    private static bool VerifyChecksum ( string hex )
    {
      byte checkSum = 0;
      // All bytes of the record, checksum included, must sum to zero modulo 256, since byte
      // addition wraps. E.g. "0100000000FF" sums 0x01+0x00+0x00+0x00+0x00+0xFF = 0x100, which
      // wraps to 0.
      for ( int i = 0; i < hex.Length; i += 2 )
      {
        checkSum += byte.Parse ( hex.Substring ( i, 2 ), NumberStyles.HexNumber );
      }

      if ( checkSum != 0x00 )
      {
        return false;
      }

      return true;
    }


    protected struct DataChunk
    {
      public UInt32 Address
      {
        get;
        set;
      }

      public byte[] Data
      {
        get;
        set;
      }
    }

    protected struct HexChunk
    {
      public UInt32 Address
      {
        get;
        set;
      }

      public List<string> Lines
      {
        get;
        set;
      }
    }
  }
}
