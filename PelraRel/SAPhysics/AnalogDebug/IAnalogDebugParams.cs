/*
 * Analog debug request: the command, defaulting to ReadTestpoint, and the selected testpoint name,
 * empty by default.
 */
namespace PelraRel.SAPhysics.AnalogDebug
{
    using PelraRel.Physics;

    public interface IAnalogDebugParams
    {
        [RequestInitString("CommandEnum.ReadTestpoint")]
        CommandEnum Command { get; set; }

        [RequestInitString("\"\"")]
        string SelectedTestpoint { get; set; }
    }
}
