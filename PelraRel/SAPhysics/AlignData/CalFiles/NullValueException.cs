/*
 * Declares an exception type that only passes an optional message to Exception.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class NullValueException : Exception
    {
        public NullValueException() : base() { }
        public NullValueException(string message) : base(message) { }
    }
}
