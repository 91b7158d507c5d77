using System;

namespace HADS
{
    // Uses latches to 
    // control the attenuation on the AIF attenuator
    //
    // Solid State Attenuator.
    //
    public class AifVarAttenuatorLite : AifVarAttenuator
    {
        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);

            // Map indices to DB to Latch settings.
            // Here we map latch.Key value to LatchSetting.
            // Type of atten value = double, type of table value = int
            InitValueMap(0.0, 0 | 0x00, true);
            // Each dB value maps to the latch code with its four bits reversed, so 1 dB sets 0x08
            // and 8 dB sets 0x01; 15 dB sets all four bits (0x0F).
            InitValueMap(1.0, 0 | 0x08, true);
            InitValueMap(2.0, 0 | 0x04, true);
            InitValueMap(3.0, 0 | 0x0C, true);
            InitValueMap(4.0, 0 | 0x02, true);
            InitValueMap(5.0, 0 | 0x0A, true);
            InitValueMap(6.0, 0 | 0x06, true);
            InitValueMap(7.0, 0 | 0x0E, true);
            InitValueMap(8.0, 0 | 0x01, true);
            InitValueMap(9.0, 0 | 0x09, true);
            InitValueMap(10.0, 0 | 0x05, true);
            InitValueMap(11.0, 0 | 0x0D, true);
            InitValueMap(12.0, 0 | 0x03, true);
            InitValueMap(13.0, 0 | 0x0B, true);
            InitValueMap(14.0, 0 | 0x07, true);
            InitValueMap(15.0, 0 | 0x0F, true);

            // Set the default dB_Atten values based on the latch values:
            MinValueInDB = MinAttenInDB;
            // The usable range and step come from the configured attenuation settings, not from
            // this table, so they must agree with the sixteen entries above.
            MaxValueInDB = MaxAttenInDB;
            HwMinValueInDB = HwMinAttenInDB;
            HwMaxValueInDB = HwMaxAttenInDB;
            RefValueInDB = RefAttenInDB;
            StepValueInDB = AttenStepInDB;
        }
    }
}
