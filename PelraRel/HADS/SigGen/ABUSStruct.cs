/*
 * Holds a fixed static table of analog monitor lines, each pairing a name with a channel code, a
 * scaling slope and offset, an expected range and a unit, plus static lookups into that table.
 * GetABusLineID turns a name into a table index, and GetABusInfo turns an index back into its
 * entry. Because GetABusInfo returns null for -1, the two calls can be chained without a separate
 * not-found check. The table and NUM_ABUS are shared static state, and the lookups depend on their
 * agreeing.
 */
using System;

using HADS ;

namespace HADS.SigGen
{
  /// <summary>
  /// One analog monitor line. The raw reading is scaled by the slope and offset and then checked
  /// against the range from minValue to maxValue, given in unit.
  /// </summary>
  public class ABusStruct
  {
    /// <summary>
    /// Arguments run name, channel, slope, offset, minimum, maximum, unit. A table entry with seven
    /// arguments binds here, for example "+5VA" with slope 1, offset 0 and range 4.9 to 5.1 V.
    /// </summary>
    public ABusStruct ( string _name, UInt16 _configValue, double _scalingSlope, double _scalingOffset, double _minValue, double _maxValue, string _unit )
    {
      // Each value is stored as given, with no reordering or checking of the range.
      name = _name ;
      configValue = _configValue ;
      scalingSlope = _scalingSlope ;
      scalingOffset = _scalingOffset ;

      minValue = _minValue ;
      maxValue = _maxValue ;
      unit = _unit ;
    }

    // unity scaling, the coupling factor is not applied
    public ABusStruct ( string _name, UInt16 _configValue, double _minValue, double _maxValue, string _unit, double _couplingFactor )
    {
      // A six-argument entry binds to this overload because its trailing double follows the unit
      // string. For example, "ABUS_DET_SYNTH_DBM" gets range -200 to 100 dBm, and its 0.172 is
      // dropped.
      name = _name ;
      configValue = _configValue ;

      minValue = _minValue ;
      maxValue = _maxValue ;
      unit = _unit ;

      // These assignments are needed because this overload takes no slope. Without them
      // scalingSlope would keep its default of 0 and every reading would scale to the offset.
      scalingSlope = 1 ;
      scalingOffset = 0 ;

    }

    /// <summary>
    /// The fields are public and mutable. GetABusInfo hands out the shared table objects
    /// themselves, so a caller that changes a field changes it for every later lookup.
    /// </summary>
    public string name ;
    public UInt16 configValue ;
    public double scalingSlope ;
    public double scalingOffset ;
    public double minValue, maxValue ;
    public string unit ;
  }

  /// <summary>
  /// Every member is static, so callers use the one shared table directly without creating an
  /// instance.
  /// </summary>
  public class ABusUtility
  {
    /// <summary>
    /// Looks up a line by exact, case-sensitive name and returns its index in ABusLines, or -1 if
    /// the name is not found.
    /// </summary>
    public static int GetABusLineID ( string name )
    {
      // The scan runs from index 0 upward and stops at the first name that matches. The returned
      // number is the position in ABusLines.
      int i = 0 ;

      ABusStruct abs ;
      // The loop is bounded by NUM_ABUS, not by ABusLines.Length, so that constant decides how
      // many entries are searched.
      for ( i = 0 ; i < NUM_ABUS ; i++ )
      {
        abs = ABusLines [ i ] ;
        // A null name never compares equal to a non-null table name, so null falls through to -1.
        // For example, "+5VA" matches at index 3, after the two CHK entries and "+10VA", while
        // "+5va" finds nothing.
        if ( String.Compare ( name, abs.name ) == 0 )
        {
          // Several names can share one channel, so the index identifies the line exactly where
          // the channel code would not. "ABUS_DET_LO" and "ABUS_DET_LO_DBM" give different indices
          // for the same channel.
          return i ;
        }
      }

      // -1 is the not-found marker, and GetABusInfo accepts it.
      return -1 ;
    }

    /// <summary>
    /// Returns null for an id out of range, so the -1 from GetABusLineID can be passed straight in.
    /// </summary>
    public static ABusStruct GetABusInfo ( int id )
    {
      // The result starts as null, so any id that fails the range test returns null.
      ABusStruct absInfo = null ;
      // Both ends of the range are checked. For example, -1 and 46 each return null, and 0 returns
      // the "ABUS_+32CHK" entry.
      if ( ( id >= 0 ) && ( id < NUM_ABUS ) )
      {
        // The table's own object is returned rather than a copy, so any change a caller makes to
        // it shows in later lookups.
        absInfo = ABusLines [ id ] ;
      }
      return absInfo ;
    }
    /// <summary>
    /// Table order defines the line IDs. Several names share one channel, as with the V and dBm
    /// views of a detector, so configValue does not identify a line on its own.
    /// </summary>
    static private ABusStruct [ ] ABusLines =
    { 	//////////////////////////////////////// CHK ////////////////////////////////////////
      new ABusStruct ( "ABUS_+32CHK",		(UInt16)ABUS_CHANNEL_SET.ABUS_VPOS32CHK,		6.097560975609756, 0, 30.9, 32.9, "V" ),
      new ABusStruct ( "ABUS_+12CHK",		(UInt16)ABUS_CHANNEL_SET.ABUS_VPOS12CHK,		2, 0, 10.8, 13.2, "V" ),

      ////////////////////////////////////////////////////////////////////////////////
      new ABusStruct ( "+10VA",		(UInt16)ABUS_CHANNEL_SET.ABUS_VPOS10A,		1.110232558139535, 0, 9.6, 10.0, "V" ),
      new ABusStruct ( "+5VA",		(UInt16)ABUS_CHANNEL_SET.ABUS_VPOS5A,		1, 0, 4.9, 5.1, "V" ),
      new ABusStruct ( "+3.3VA",		(UInt16)ABUS_CHANNEL_SET.ABUS_VPOS3P3A,		1, 0, 3.2, 3.4, "V" ),
      new ABusStruct ( "ACOM",		(UInt16)ABUS_CHANNEL_SET.ABUS_VCOMA,		1, 0, -0.02, 0.02, "V" ),
      new ABusStruct ( "-3.3VA",		(UInt16)ABUS_CHANNEL_SET.ABUS_VNEG3P3A,		1, 0, -3.4, -3.2, "V" ),
      new ABusStruct ( "-5VA",		(UInt16)ABUS_CHANNEL_SET.ABUS_VNEG5A,		1, 0, -5.1, -4.9, "V" ),
      new ABusStruct ( "-6.1VA",		(UInt16)ABUS_CHANNEL_SET.ABUS_VNEG6P1A,		1, 0, -6.2, -5.7, "V" ),
      new ABusStruct ( "-10VA",		(UInt16)ABUS_CHANNEL_SET.ABUS_VNEG10A,		1.110232558139535, 0, -10.0, -9.8, "V" ),

      new ABusStruct ( "ABUS_AMP_BIAS1",	(UInt16)ABUS_CHANNEL_SET.ABUS_AMP_ALTERN_BIAS1,	-61.7283950617284, 679.0123456790124, 140.0, 180.0, "mA" ),
      new ABusStruct ( "ABUS_AMP_BIAS2",	(UInt16)ABUS_CHANNEL_SET.ABUS_AMP_ALTERN_BIAS2,	-61.7283950617284, 679.0123456790124, 140.0, 180.0, "mA" ),

      new ABusStruct ( "ABUS_-2.5V_REF",	(UInt16)ABUS_CHANNEL_SET.ABUS_BNEG2P5V_REF,	1, 0, -2.52, -2.47, "V" ),
      new ABusStruct ( "ABUS_+2.5V_REF",	(UInt16)ABUS_CHANNEL_SET.ABUS_BPOS2P5V_REF,	1, 0, 2.48, 2.52, "V" ),

      new ABusStruct ( "ABUS_VCO_VTUNE",	(UInt16)ABUS_CHANNEL_SET.ABUS_BLO_VTUNE,	3.4482758620689657, 0, 0.28, 17.0, "V" ),

      new ABusStruct ( "ABUS_DET_SYNTH",	(UInt16)ABUS_CHANNEL_SET.ABUS_DET_SYNTH,	1, 0, 0.0, 6.0, "V" ),
      new ABusStruct ( "ABUS_DET_SYNTH_DBM",	(UInt16)ABUS_CHANNEL_SET.ABUS_DET_SYNTH,	-200.0, 100.0, "dBm", 0.172 ),

      new ABusStruct ( "ABUS_LO_MOD_DRIVE",	(UInt16)ABUS_CHANNEL_SET.ABUS_LO_MOD_DRIVE,	1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_PRE_LEVEL_REF",	(UInt16)ABUS_CHANNEL_SET.ABUS_PRE_LEVEL_REF,	1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_PRE_LEVEL_DET",	(UInt16)ABUS_CHANNEL_SET.ABUS_PRE_LEVEL_DET,	1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_LO_LEVEL_REF_DAC",	(UInt16)ABUS_CHANNEL_SET.ABUS_LO_LEVEL_REF,	1, 0, 0.0, 2.5, "V" ),

      new ABusStruct ( "ABUS_DET_LO",		(UInt16)ABUS_CHANNEL_SET.ABUS_DET_LO,		1, 0, 0.0, 5.0, "V" ),
      new ABusStruct ( "ABUS_DET_LO_DBM",	(UInt16)ABUS_CHANNEL_SET.ABUS_DET_LO,		-200.0, 100.0, "dBm", 0.06 ),

      new ABusStruct ( "ABUS_I_P",		(UInt16)ABUS_CHANNEL_SET.ABUS_I_P,		1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_I_N",		(UInt16)ABUS_CHANNEL_SET.ABUS_I_N,		1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_Q_P",		(UInt16)ABUS_CHANNEL_SET.ABUS_Q_P,		1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_Q_N",		(UInt16)ABUS_CHANNEL_SET.ABUS_Q_N,		1, 0, -10.0, 10.0, "V" ),

      new ABusStruct ( "ABUS_VBLO_DAC",	(UInt16)ABUS_CHANNEL_SET.ABUS_VBLO_DAC,		1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_QUAD_DAC",	(UInt16)ABUS_CHANNEL_SET.ABUS_QUAD_DAC,		1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_QUAD_LOOP",	(UInt16)ABUS_CHANNEL_SET.ABUS_QUAD_LOOP,	2, 0, -4.0, -0.7, "V" ),

      new ABusStruct ( "ABUS_DET_MOD",		(UInt16)ABUS_CHANNEL_SET.ABUS_DET_MOD,		1, 0, 0.0, 0.2, "V" ),
      new ABusStruct ( "ABUS_DET_MOD_DBM",	(UInt16)ABUS_CHANNEL_SET.ABUS_DET_MOD,		-200.0, 100.0, "dBm", 0.11 ),

      new ABusStruct ( "ABUS_TEMP_CTRL_CURR",	(UInt16)ABUS_CHANNEL_SET.ABUS_TEMP_CTRL_CURR,	1, 0, -10.0, 10.0, "V" ),

      //////////////////////////////////////// ALC ////////////////////////////////////////
      new ABusStruct ( "ABUS_ALC_TEMP",	(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_TEMP,		100, 0, 0.0, 100.0, "癈" ),
      new ABusStruct ( "ABUS_ALC_DETECTOR",	(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_DET,		0.19936204146730463, 0, -0.1, 2.0, "V" ),
      new ABusStruct ( "ABUS_ALC_LOG_DET",	(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_LOG_DET,	1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_ALC_REF",		(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_REF,		1, 0, -3.0, 5.0, "V" ),
      new ABusStruct ( "ABUS_-10VPALC",	(UInt16)ABUS_CHANNEL_SET.ABUS_NEG_10V_ALC,	2, 0, -10.2, -9.8, "V" ),
      new ABusStruct ( "ABUS_ALC_LOOP_INT",	(UInt16)ABUS_CHANNEL_SET.ABUS_INTEGRATOR_LOOP,	2, 0, -15.0, 15.0, "V" ),
      new ABusStruct ( "ABUS_ALC_MOD",		(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_MOD,		1, 0, -10.0, 10.0, "V" ),

      new ABusStruct ( "ABUS_ALC_BULK_R_DAC",	(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_BULK_R_DAC,	1, 0, -2.0, 2.0, "V" ),
      new ABusStruct ( "ABUS_ALC_MOD_BIAS_DAC",	(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_MOD_BIAS_DAC,	1, 0, -10.0, 10.0, "V" ),
      new ABusStruct ( "ABUS_ALC_MOD_OFFSET_DAC",	(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_MOD_OFFSET_DAC,	1, 0, -2.0, 2.0, "V" ),
      new ABusStruct ( "ABUS_ALC_LOG_OFFSET_DAC",	(UInt16)ABUS_CHANNEL_SET.ABUS_ALC_LOG_OFFSET_DAC,	1, 0, -10.0, 10.0, "V" ),

      new ABusStruct ( "ABUS_DET_MOD_FLT",	(UInt16)ABUS_CHANNEL_SET.ABUS_FILTERED_DET_MOD,	1, 0, 0.0, 5.0, "V" ),
      new ABusStruct ( "ABUS_DET_MOD_FLT_DBM",	(UInt16)ABUS_CHANNEL_SET.ABUS_FILTERED_DET_MOD,	-200.0, 100.0, "dBm", 0.081 ),

    } ;
    /// <summary>
    /// This constant must equal the number of ABusLines entries. A larger value makes the lookups
    /// index past the end of the array, and a smaller one hides lines.
    /// </summary>
    private const int NUM_ABUS = 46 ;
  }
}
