/*
 * External USB device kinds the program tells apart, numbered from zero with ExternalMixer first.
 */
namespace PelraRel.Physics
{
    public enum USBDeviceType
    {
        ExternalMixer,
        ExternalSwitchBox,
        ExternalUsbPreamp,
        ExternalNoiseSource,
        ExternalOScope,
        ExternalmmwHead,
        ExternalCombCalibrator
    }
}
