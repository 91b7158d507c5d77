/*
 * Alignment data request: a command, defaulting to Read, addressed by file number and index, with
 * a single double input; every numeric field starts at zero.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    using System;
    using PelraRel.Physics;

    public interface IAlignmentDataParams
    {
        [RequestInitString("CommandType.Read")]
        CommandType Command { get; set; }

        [RequestInitString("0")]
        int FileNumber { get; set; }

        [RequestInitString("0")]
        int Index { get; set; }

        [RequestInitString("0.0")]
        double InputData { get; set; }
    }
}
