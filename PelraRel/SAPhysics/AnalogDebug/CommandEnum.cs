/*
 * Analog debug commands: read one testpoint, or get the testpoint list.
 */
namespace PelraRel.SAPhysics.AnalogDebug
{
    public enum CommandEnum
    {
        ReadTestpoint,
        GetTestpointList
    }
}
