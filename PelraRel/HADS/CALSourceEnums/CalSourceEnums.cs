namespace HADS
{
    namespace CALSourceEnums
    {
        /// <summary>
        /// Represent the definition of amplitude point
        /// </summary>
        public enum AmpliutdePointEnum
        {
            /// <summary>
            /// Members are zero-based indexes into one amplitude-point row, so the order must stay
            /// fixed; ElementCount equals the row length, 5.
            /// </summary>
            Attenuator,//the attenuation value of amplitude point
            UpperAmplitude,//the upper loop amplitude of amplitude point
            UpperDAC,//the upper DAC value of amplitude point
            LowerAmplitude,//the lower loop amplitude of amplitude point
            LowerDAC,//the lower DAC value of amplitude point
            /// <summary>
            /// ElementCount must remain last, because it serves as the array size rather than as a
            /// real field.
            /// </summary>
            ElementCount,//the upper limit of Amplitude Point
        }

        /// <summary>
        /// Represent the value of attenuator
        /// </summary>
        public enum AttenuatorEnum
        {
            /// <summary>
            /// InvalidValue is -1 and lies outside the 0 to 7 range of valid attenuator indexes, so
            /// code can check for validity with a plain range test.
            /// </summary>
            InvalidValue = -1,
            /// <summary>
            /// The enum value rises as attenuation falls, in 5 dB steps: 35 dB is 0 and 0 dB is 7.
            /// The attenuation in dB equals 35 - 5 * value.
            /// </summary>
            Attenuator35dB = 0,
            Attenuator30dB,
            Attenuator25dB,
            Attenuator20dB,
            Attenuator15dB,
            Attenuator10dB,
            Attenuator5dB,
            Attenuator0dB
        }

        /// <summary>
        /// Represent the definition of calibration point
        /// </summary>
        public enum CalibrationPointEnum
        {
            /// <summary>
            /// Each calibration row holds one frequency column followed by a group of five columns
            /// per attenuator setting, in the same order as AmpliutdePointEnum.
            /// </summary>
            Frequency,
            /// <summary>
            /// The attenuator groups run from 0 dB up to 35 dB, which is the reverse of
            /// AttenuatorEnum. The start column for N dB is 1 + 5 * (N / 5), so 10 dB starts at
            /// column 11.
            /// </summary>
            Atteruator0dB,
            UpperAmplof0dB,
            UpperDACof0dB,
            LowerAmplof0dB,
            LowerDACof0dB,
            Atteruator5dB,
            UpperAmplof5dB,
            UpperDACof5dB,
            LowerAmplof5dB,
            LowerDACof5dB,
            Atteruator10dB,
            UpperAmplof10dB,
            UpperDACof10dB,
            LowerAmplof10dB,
            LowerDACof10dB,
            Atteruator15dB,
            UpperAmplof15dB,
            UpperDACof15dB,
            LowerAmplof15dB,
            LowerDACof15dB,
            Atteruator20dB,
            UpperAmplof20dB,
            UpperDACof20dB,
            LowerAmplof20dB,
            LowerDACof20dB,
            Atteruator25dB,
            UpperAmplof25dB,
            UpperDACof25dB,
            LowerAmplof25dB,
            LowerDACof25dB,
            Atteruator30dB,
            UpperAmplof30dB,
            UpperDACof30dB,
            LowerAmplof30dB,
            LowerDACof30dB,
            Atteruator35dB,
            UpperAmplof35dB,
            UpperDACof35dB,
            LowerAmplof35dB,
            LowerDACof35dB,
            /// <summary>
            /// ElementCount is 1 + 8 * 5 = 41, the width of a row; it must remain last.
            /// </summary>
            ElementCount
        }

        /// <summary>
        /// Represent the options of the 'current_setting' value in register files
        /// </summary>
        public enum CurrentSettingEnum
        {
            InvalidSetting = -1,

            // 5 bits for: current setting = VddA * 25.5 k / (R + 10k) 
            ICP_0pt31mA     = 0x00,// 0b00000;
            /// <summary>
            /// Each step increases the value by 1 and adds about 0.3125 mA, so the current is
            /// roughly (value + 1) * 0.3125 mA. For example, 0x0F gives 5.00 mA.
            /// </summary>
            ICP_0pt63mA     = 0x01,// 0b00001;
            ICP_0pt94mA     = 0x02,// 0b00010;
            ICP_1pt25mA     = 0x03,// 0b00011;
            ICP_1pt57mA     = 0x04,// 0b00100;         
            ICP_1pt88mA     = 0x05,// 0b00101;
            ICP_2pt19mA     = 0x06,// 0b00110;
            ICP_2pt50mA     = 0x07,// 0b00111;
            ICP_2pt81mA     = 0x08,// 0b01000;
            ICP_3pt13mA     = 0x09,// 0b01001;
            ICP_3pt44mA     = 0x0A,// 0b01010;
            ICP_3pt75mA     = 0x0B,// 0b01011;
            ICP_4pt06mA     = 0x0C,// 0b01100;
            ICP_4pt38mA     = 0x0D,// 0b01101;
            ICP_4pt69mA     = 0x0E,// 0b01110;           
            ICP_5pt00mA     = 0x0F,// 0b01111;
        }

        /// <summary>
        /// Represent the options of the 'divider_mode' value in register files
        /// </summary>
        public enum DividerModeEnum
        {
            /// <summary>
            /// From Divide_1 through Divide_8192 the enum value is log2 of the divisor, so
            /// Divide_256 is 8. The last two members fall outside that pattern.
            /// </summary>
            Invalid = -1,
            Divide_1,// 0b000;
            Divide_2,// 0b001;
            Divide_4,// 0b010;
            Divide_8,// 0b011;
            Divide_16,// 0b100;
            Divide_32,// 0b101;
            Divide_64,// 0b110;
            Divide_128,// 0b111;
            Divide_256,// 0b1000;
            Divide_512,// 0b1001;
            Divide_1024,// 0b1010;
            Divide_2048,// 0b1011;
            Divide_4096,// 0b1100;
            Divide_8192,// 0b1101;
            /// <summary>
            /// Divide_LF_1 and Divide_LF_8 take codes 14 and 15 and do not follow the power-of-two
            /// rule.
            /// </summary>
            Divide_LF_1,// 0b1110;
            Divide_LF_8,// 0b1111;
        }

        /// <summary>
        /// Represent the options of the SYNTH_FREQ_PDN value in register files
        /// </summary>
        public enum SFREQPDNEnum
        {
            InvalidState = -1,
            /// <summary>
            /// The codes are not sequential. Each state clears one more bit of the mask, counting
            /// down from the high end: 0111, 0011, 0001, 0000.
            /// </summary>
            PDNState0 = 0x7, // 0b0111
            PDNState1 = 0x3, // 0b0011
            PDNState2 = 0x1, // 0b0001
            PDNState3 = 0x0, // 0b0000
        }
    }
}
