/*
 * Exception type offering a parameterless constructor and one taking only a message.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class AlreadyInitializedException : Exception
    {
        public AlreadyInitializedException() { }
        public AlreadyInitializedException(String message) : base(message) { }
    }
    
}
