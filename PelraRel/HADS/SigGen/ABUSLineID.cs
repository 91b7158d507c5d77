namespace HADS.SigGen
{
      /// <summary>
      /// Represent all ABUS related measurement lines
      /// </summary>
      public enum ABUSLineID
      {
          /// <summary>
          /// The enum value is the bus line number given in each trailing comment, so members must
          /// not be added, removed or reordered.
          /// </summary>
          ABUS_POS32CHK,  //0 EMPTY
          ABUS_POS11CHK,  //1 EMPTY
          POS10VA,        //2 +10VA ANALOG CIRCUIT POWER SUPPLY VOLTAGE
          POS5VA,         //3 +5VA ANALOG CIRCUIT POWER SUPPLY VOLTAGE
          POS3DOT3VA,     //4 +3.3VA ANALOG CIRCUIT POWER SUPPLY VOLTAGE
          ACOM,           //5 ANALOG GROUND
          NEG3DOT3VA,     //6 -3.3VA ANALOG CIRCUIT POWER SUPPLY VOLTAGE
          NEG5VA,         //7 -5VA ANALOG CIRCUIT POWER SUPPLY VOLTAGE
          NEG6DOT1VA,     //8 -6.1VA ANALOG CIRCUIT POWER SUPPLY VOLTAGE
          NEG10VA,        //9 -10VA ANALOG CIRCUIT POWER SUPPLY VOLTAGE
          ABUS_AMP_BIAS1, //10 AMP_BIAS1
          ABUS_AMP_BIAS2, //11 AMP_BIAS2
          ABUS_NEG2DOT5V_REF,//12 NEG2_5V_REF
          ABUS_POS2DOT5V_REF,//13 POS2_5V_REF
          ABUS_VCO_TUNE,  //14 VCO_TUNE
          ABUS_DET_SYNTH, //15 DET_SYNTH
          ABUS_DET_SYNTH_DBM,     //16 DET_SYNTH_DBM
          ABUS_LO_MOD_DRIVE,//17 LO_MOD_DRIVE
          ABUS_PRE_LEVEL_REF,//18 PRE_LEVEL_REF
          ABUS_PRE_LEVEL_DET,//19 PRE_LEVEL_DET
          ABUS_LO_LEVEL_REF_DAC,//20 LEVEL_REF_DAC
          ABUS_DET_LO,    //21 DET_LO
          ABUS_DET_LO_DBM,//22 DET_LO_DBM
          ABUS_I_P,       //23 I_P
          ABUS_I_N,       //24 I_N
          ABUS_Q_P,       //25 Q_P
          ABUS_Q_N,       //26 Q_N
          ABUS_VBLO_DAC,  //27 VBLO_DAC
          ABUS_QUAD_DAC,  //28 QUAD_DAC
          ABUS_QUAD_LOOP, //29 QUAD_LOOP
          ABUS_DET_MOD,   //30 DET_MOD
          ABUS_DET_MOD_DBM,//31 DET_MOD_DBM
          ABUS_TEMP_CTRL_CURR,//32 TEMP_CTRL_CURR
          ABUS_ALC_TEMP,  //  33 ALC_TEMP
          ABUS_ALC_DETECTOR,//34 ALC_DETECTOR
          ABUS_ALC_LOG_DET,//35 ALC_LOG_DET
          ABUS_ALC_REF,   //36 ALC_REF
          ABUS_NEG10VPAL, //37 NEG10VPAL
          ABUS_ALC_LOOP_INTC,//38 ALC_LOOP_INTC
          ABUS_ALC_MOD,   //39 ALC_MOD
          ABUS_ALC_BULK_R_DAC,//40 ALC_BULK_R_DAC
          ABUS_ALC_MOD_BIAS_DAC,//41 ALC_MOD_BIAS_DAC
          ABUS_ALC_MOD_OFFSET_DAC,//42 ALC_MOD_OFFSET_DAC
          ABUS_ALC_LOG_OFFSET_DAC,//43 ALC_LOG_OFFSET_DAC
          ABUS_DET_MOD_FLT,       //44 DET_MOD_FLT
          ABUS_DET_MOD_FLT_DBM,   //45 DET_MOD_FLT_DBM
          /// <summary>
          /// ABUS_LINE_COUNT equals 46, the number of lines before it, and must remain last so it
          /// stays usable as a count.
          /// </summary>
          ABUS_LINE_COUNT,        // total number of bus lines
      }
}
