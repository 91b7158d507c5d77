namespace PelraRel.Common.MemoryManager
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception: Thrown if requested size is larger than the available size.
    /// </summary>
    [Serializable]
    public class InsufficientSizeException : Exception
    {
        /// <summary>
        /// Every constructor except the serialization one starts the message with this text, so
        /// callers can rely on it as a prefix. The overloads append " - " and the caller's text,
        /// and a null message still leaves the trailing separator. Deserialization restores the
        /// stored message without adding the prefix again.
        /// </summary>
        private const string _text = "Requested size is larger than the available size.";

        /// <summary>
        /// Initializes a new instance of the <see cref="InsufficientSizeException"/> class.
        /// </summary>
        public InsufficientSizeException()
            : base(_text)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InsufficientSizeException"/> class.
        /// </summary>
        /// <param name="message">Message of exception.</param>
        public InsufficientSizeException(string message)
            : base(_text + " - " + message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InsufficientSizeException"/> class.
        /// </summary>
        /// <param name="message">Message of exception.</param>
        /// <param name="inner">Inner exception.</param>
        public InsufficientSizeException(string message, Exception inner)
            : base(_text + " - " + message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InsufficientSizeException"/> class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected InsufficientSizeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
