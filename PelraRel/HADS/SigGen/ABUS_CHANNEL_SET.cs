namespace HADS.SigGen
{
    /// <summary>
    /// Analog bus mux channels of the signal generator board, the configValue of each ABusStruct
    /// line. Codes chosen (nothing in the tree gives them): consecutive in the order of the line
    /// table, where the dBm views of a detector share the channel of its volt view.
    /// </summary>
    public enum ABUS_CHANNEL_SET : ushort
    {
        ABUS_VPOS32CHK = 0,
        ABUS_VPOS12CHK = 1,
        ABUS_VPOS10A = 2,
        ABUS_VPOS5A = 3,
        ABUS_VPOS3P3A = 4,
        ABUS_VCOMA = 5,
        ABUS_VNEG3P3A = 6,
        ABUS_VNEG5A = 7,
        ABUS_VNEG6P1A = 8,
        ABUS_VNEG10A = 9,
        ABUS_AMP_ALTERN_BIAS1 = 10,
        ABUS_AMP_ALTERN_BIAS2 = 11,
        ABUS_BNEG2P5V_REF = 12,
        ABUS_BPOS2P5V_REF = 13,
        ABUS_BLO_VTUNE = 14,
        ABUS_DET_SYNTH = 15,
        ABUS_LO_MOD_DRIVE = 16,
        ABUS_PRE_LEVEL_REF = 17,
        ABUS_PRE_LEVEL_DET = 18,
        ABUS_LO_LEVEL_REF = 19,
        ABUS_DET_LO = 20,
        ABUS_I_P = 21,
        ABUS_I_N = 22,
        ABUS_Q_P = 23,
        ABUS_Q_N = 24,
        ABUS_VBLO_DAC = 25,
        ABUS_QUAD_DAC = 26,
        ABUS_QUAD_LOOP = 27,
        ABUS_DET_MOD = 28,
        ABUS_TEMP_CTRL_CURR = 29,
        ABUS_ALC_TEMP = 30,
        ABUS_ALC_DET = 31,
        ABUS_ALC_LOG_DET = 32,
        ABUS_ALC_REF = 33,
        ABUS_NEG_10V_ALC = 34,
        ABUS_INTEGRATOR_LOOP = 35,
        ABUS_ALC_MOD = 36,
        ABUS_ALC_BULK_R_DAC = 37,
        ABUS_ALC_MOD_BIAS_DAC = 38,
        ABUS_ALC_MOD_OFFSET_DAC = 39,
        ABUS_ALC_LOG_OFFSET_DAC = 40,
        ABUS_FILTERED_DET_MOD = 41,
    }
}
