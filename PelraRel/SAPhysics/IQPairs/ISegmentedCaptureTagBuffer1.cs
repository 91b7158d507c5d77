/*
 * Declares the four settable values of a segmented capture tag: start sample, end sample, a 64-bit
 * trigger time and an average power, each with its initial-value string.
 */
namespace PelraRel.SAPhysics.IQPairs
{
  using System;
  using PelraRel.Physics;
  [AutoGenerateClassFromInterface("SegmentedCaptureTagBuffer")]
  public interface ISegmentedCaptureTagBuffer1
  {
    [RequestInitString("0")]
    int StartSample { get; set; }
    [RequestInitString("0")]
    int EndSample { get; set; }
    [RequestInitString("0")]
    Int64 TriggerTime { get; set; }
    [RequestInitString("0.0")]
    double AveragePower { get; set; }
  }
}
