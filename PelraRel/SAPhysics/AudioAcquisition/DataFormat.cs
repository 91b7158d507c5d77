/*
 * Sample format for audio acquisition results; Double is zero and the request default.
 */
namespace PelraRel.SAPhysics.AudioAcquisition
{
    using System;

    public enum DataFormat
    {
        Double,
        Float
    }
}
