using System;
using System.Runtime.Serialization;

namespace PelraRel.Physics.ParallelBatch
{
    /// <summary>
    /// Arguments of the ParallelBatch Complete event: no results of their own, only the information
    /// (errors, warnings) gathered while the sub requests ran.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ISerializable
    {
        public CompleteEventArgs()
        {
        }

        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
