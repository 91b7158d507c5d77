/*
 * Internal noise source contract: mode and power control, validity and temperature readouts, and
 * calibration data read by format or written as index plus data blocks.
 */
using PelraRel.SAPhysics.NoiseSource;
using System;
using System.Collections;

namespace HADS
{
    interface INoiseSource
    {
        NoiseSourceType NoiseSourceMode { get; set; }
        bool PowerOn { get; set; }
        bool ValidHardware { get; }
        double SnsTemperature { get; }
        Hashtable GetSnsCalData(EepromFormatType format);
        void SetSnsCalData(Byte[] indexBlock, Byte[] dataBlock);
        void SettleAdditionalBasedOnFreq(double lowFreq);

    }
}
