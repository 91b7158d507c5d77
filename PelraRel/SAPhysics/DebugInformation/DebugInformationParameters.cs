using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.DebugInformation
{
    /// <summary>
    /// Parameters of a DebugInformation request. A debug information query takes no settings of
    /// its own: the request carries only the base physics parameters.
    /// </summary>
    [Serializable]
    public class DebugInformationParameters : PhysicsParameters, ISerializable
    {
        public DebugInformationParameters()
        {
        }

        public DebugInformationParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
