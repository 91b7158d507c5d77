/*
 * Calibration output choices, from Off through square waves to CalibratorLight.
 */
namespace PelraRel.SAPhysics.BBIQ
{
    public enum CalOutputEnum
    {
        Off,
        SquareWave1kHz,
        SquareWave55_49kHz,
        SquareWave250kHz,
        CalibratorLight
    }
}
