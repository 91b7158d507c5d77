/*
 * BBIQ sample format: double, float, or a client-side buffer.
 */
namespace PelraRel.SAPhysics.BBIQ
{
    using System;

    public enum DataFormat
    {
        Double,
        Float,
        ClientSideBuffer
    }
}
